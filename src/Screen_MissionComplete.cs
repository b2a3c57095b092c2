/*
 * Runs the mission-complete screen. A black cover fades out, menu panels and a portrait slide in
 * from off screen, and then the mission title, run totals, a time grade and four per-level records
 * fade in on a staggered frame schedule. Open resets every piece to its hidden start and fills the
 * texts from the four level records. Update drives a state machine through Opening, Opened,
 * Closing and Closed, easing or fading values toward fixed targets each frame; the A button
 * appears after a delay and starts the fade to black and the hand-off to the next screen. Draw
 * paints everything in one sprite batch, with the black cover last.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace BeautifulDemo
{
    public class Screen_MissionComplete : Screen
    {
        Rectangle
            foregroundFadeRec = new Rectangle(0, 0, Data.GameWidth, Data.GameHeight);

        /// <summary>
        /// These are the rest positions of the sliding pieces and match the coordinates given in
        /// the constructor; Open moves each piece off screen and Update eases it back to these
        /// values.
        /// </summary>
        float 
            foregroundFadeAlpha, 
            menuTop_Ypos = (Data.GameHeight / 2) - 60 - 3,
            menuMidRight_Xpos = (Data.GameWidth / 2) + 32,
            menuBottomRight_Xpos = (Data.GameWidth / 2) + 32,
            menuMidLeft_Xpos = 40,
            menuBottomLeft_Xpos = 120,
            portrait_Xpos = 45;

        ScrollingCityBackground
            cityBkg = new ScrollingCityBackground();

        AbuttonAnimated 
            aButton = new AbuttonAnimated();

        ComponentSprite
            menu_top,
            menu_mid_right,
            menu_bottom_right,
            menu_mid_left,
            menu_bottom_left,
            menu_title;

        ComponentAnimation
            anim_menuTitle;

        ComponentText
            text_missionName,
            text_missionTime,
            text_missionSummary,
            text_missionKills,
            text_missionDeaths,
            text_missionDamage,
            text_missionSecrets;

        ComponentSprite
            menu_grade;

        LevelRecord_View
            levelRecord_level1,
            levelRecord_level2,
            levelRecord_level3,
            levelRecord_level4;

        /// <summary>
        /// openWaitTotal is the number of Opening frames the panels hold still before they start
        /// sliding; openingAnimCounter counts Opened frames, schedules every fade-in and is capped
        /// at 200.
        /// </summary>
        int
            openWaitTimer,
            openWaitTotal = 23,
            openingAnimCounter;

        ComponentSprite
            portrait;

        ComponentAnimation
            anim_portrait;

        /// <summary>
        /// Builds every piece at its final layout once. The time, kills, deaths, damage and secrets
        /// strings are placeholders that Open overwrites, while the mission name and summary
        /// heading keep these texts.
        /// </summary>
        public Screen_MissionComplete()
        {
            cityBkg.Initialize();
            aButton.Initialize();

            menu_title = new ComponentSprite(Data.Assets_missionCompleteSheet, Data.GameHeight / 2 + 93, 28, new AnimFrame(0, 0, false), new Point(32 * 7, 32));
            anim_menuTitle = new ComponentAnimation();
            anim_menuTitle.speed = 10;
            // Frame 0 is listed twice, so the title shows its first frame for two of every three
            // steps.
            anim_menuTitle.Frames = new List<AnimFrame>()
            {
                new AnimFrame(0, 0, false),
                new AnimFrame(0, 0, false),
                new AnimFrame(1, 0, false),
            };

            menu_top = new ComponentSprite(Data.Assets_missionCompleteSheet, Data.GameWidth / 2, (Data.GameHeight / 2) - 60 - 3, new AnimFrame(0, 4, false), new Point(320, 48));
            menu_mid_right = new ComponentSprite(Data.Assets_missionCompleteSheet, (Data.GameWidth / 2) + 32, (Data.GameHeight / 2) - 24 - 3, new AnimFrame(0, 5, false), new Point(32 * 8, 32));
            menu_bottom_right = new ComponentSprite(Data.Assets_missionCompleteSheet, (Data.GameWidth / 2) +32, (Data.GameHeight / 2) + 40 - 3 - 3, new AnimFrame(0, 3, false), new Point(32 * 8, 32 * 7/2));
            menu_mid_left = new ComponentSprite(Data.Assets_missionCompleteSheet, 40, Data.GameHeight / 2 + 2 - 3, new AnimFrame(4, 2, false), new Point(32 * 10/4, 32 * 9/2));
            menu_bottom_left = new ComponentSprite(Data.Assets_missionCompleteSheet, 120, (Data.GameHeight / 2) + 54 - 3, new AnimFrame(0, 3, false), new Point(32 * 15/2, 32 * 5/2));

            text_missionName = new ComponentText("humacorp research facility", new Vector2((Data.GameWidth/2) - 62, (Data.GameHeight / 2) - 44 + 9), Data.Color_Text_Pink);
            text_missionTime = new ComponentText("total time:09:32.54", new Vector2((Data.GameWidth/2) - 12 - 50 + 31 - 7 + 90, (Data.GameHeight / 2) - 44 + 9), Color.White);

            text_missionSummary = new ComponentText("mission summary:", new Vector2((Data.GameWidth / 2) - 62, (Data.GameHeight / 2) - 9), Data.Color_Text_Pink);
            text_missionKills = new ComponentText("kills: 002", new Vector2((Data.GameWidth / 2) - 62 + 4, (Data.GameHeight / 2) - 9 + 7), Data.Color_Text_PinkSubText);
            text_missionDeaths = new ComponentText("deaths: 019", new Vector2((Data.GameWidth / 2) - 62 + 4, (Data.GameHeight / 2) - 9 + 14), Data.Color_Text_PinkSubText);
            text_missionDamage = new ComponentText("damage: 095", new Vector2((Data.GameWidth / 2) - 62 + 55, (Data.GameHeight / 2) - 9 + 7), Data.Color_Text_PinkSubText);
            text_missionSecrets = new ComponentText("secrets: 24/25", new Vector2((Data.GameWidth / 2) - 62 + 55, (Data.GameHeight / 2) - 9 + 14), Data.Color_Text_PinkSubText);

	        levelRecord_level1 = new LevelRecord_View();
            levelRecord_level1.MoveTo((Data.GameWidth / 2) - 62, (Data.GameHeight / 2) - 9 + 25);

            levelRecord_level2 = new LevelRecord_View();
            levelRecord_level2.MoveTo((Data.GameWidth / 2) - 62 + 100 +6, (Data.GameHeight / 2) - 9 + 25);

            levelRecord_level3 = new LevelRecord_View();
            levelRecord_level3.MoveTo((Data.GameWidth / 2) - 62, (Data.GameHeight / 2) - 9 + 27 + 23);

            levelRecord_level4 = new LevelRecord_View();
            levelRecord_level4.MoveTo((Data.GameWidth / 2) - 62 + 100 +6, (Data.GameHeight / 2) - 9 + 27 + 23);

            menu_grade = new ComponentSprite(Data.Assets_missionCompleteSheet, Data.GameHeight / 2 + 166, 94, new AnimFrame(4, 11, false), new Point(32*5/2, 16));

            portrait = new ComponentSprite(Data.Assets_portraitSheet, 0, 0, new AnimFrame(0, 0, false), new Point(128, 128));
            anim_portrait = new ComponentAnimation();
            anim_portrait.Frames = AnimationFrames.Portrait_Lazr_Blink;
            anim_portrait.speed = 5;

            // The portrait is drawn with the first frame of the blink animation until Update
            // triggers a blink.
            portrait.currentFrame = anim_portrait.Frames[0];
            
            aButton.sprite.X = 290;
            aButton.sprite.Y = 167;

        }

        /// <summary>
        /// Open must run before each showing, because Update only moves pieces toward their targets
        /// and never puts them back.
        /// </summary>
        public override void Open()
        {
            cityBkg.Open();

            foregroundFadeAlpha = 1.0f;

            displayState = DisplayState.Opening;
            aButton.sprite.visible = false;
            // Each panel starts past the screen edge it slides in from; menu_bottom_right starts
            // at 448 and moves left, and the others move right or down.
            menu_top.Y = -24;
            menu_mid_right.X = -128;
            menu_bottom_right.X = 32 * 14;
            menu_mid_left.X = -40;
            menu_bottom_left.X = -120;

            openWaitTimer = 0;

            menu_title.alpha = 0;
            text_missionName.alpha = 0;
            text_missionTime.alpha = 0;
            menu_grade.alpha = 0;
            text_missionSummary.alpha = 0;
            text_missionKills.alpha = 0;
            text_missionDeaths.alpha = 0;
            text_missionDamage.alpha = 0;
            text_missionSecrets.alpha = 0;


            levelRecord_level1.Hide();
            levelRecord_level2.Hide();
            levelRecord_level3.Hide();
            levelRecord_level4.Hide();

            // Both headings start white so FadeTextToPink in Update can lower them toward pink;
            // the level times are set to white for the same reason.
            text_missionName.color = Color.White;
            text_missionSummary.color = Color.White;

            levelRecord_level1.text_time.color = Color.White;
            levelRecord_level2.text_time.color = Color.White;
            levelRecord_level3.text_time.color = Color.White;
            levelRecord_level4.text_time.color = Color.White;

            openingAnimCounter = 0;

            // When the game boots straight to this screen the records are filled with
            // SetDummyData, otherwise with SetData; either way the totals below are summed from
            // the same four Data records.
            if (Data.bootTo == BootRoutine.MissionComplete)
            {
                levelRecord_level1.SetDummyData(Data.record_level1);
                levelRecord_level2.SetDummyData(Data.record_level2);
                levelRecord_level3.SetDummyData(Data.record_level3);
                levelRecord_level4.SetDummyData(Data.record_level4);
            }
            else
            {
                levelRecord_level1.SetData(Data.record_level1);
                levelRecord_level2.SetData(Data.record_level2);
                levelRecord_level3.SetData(Data.record_level3);
                levelRecord_level4.SetData(Data.record_level4);
            }

            portrait.X = -64;
            portrait.Y = 91;
            portrait.alpha = 1;

            // Pool_Reset runs before any frame of Update, and Update spawns sparkle and pop
            // particles into that pool.
            Functions.Pool_Reset();

            TimeSpan totalTime = new TimeSpan(0, 0, 0);
            totalTime = totalTime.Add(Data.record_level1.totalTime);
            totalTime = totalTime.Add(Data.record_level2.totalTime);
            totalTime = totalTime.Add(Data.record_level3.totalTime);
            totalTime = totalTime.Add(Data.record_level4.totalTime);

            // The custom format shows only the minutes component, so a total of 1 h 2 min 3.5 s
            // displays as 02:03.500 and the hour drops out.
            text_missionTime.text = "total time: " + totalTime.ToString("mm\\:ss\\.fff");

            int grandTotalKills = 0;
            grandTotalKills += Data.record_level1.totalKills;
            grandTotalKills += Data.record_level2.totalKills;
            grandTotalKills += Data.record_level3.totalKills;
            grandTotalKills += Data.record_level4.totalKills;
            text_missionKills.text = "kills: " + grandTotalKills;

            int grandTotalDeaths = 0;
            grandTotalDeaths += Data.record_level1.totalDeaths;
            grandTotalDeaths += Data.record_level2.totalDeaths;
            grandTotalDeaths += Data.record_level3.totalDeaths;
            grandTotalDeaths += Data.record_level4.totalDeaths;
            text_missionDeaths.text = "deaths: " + grandTotalDeaths;

            int grandTotalDamage = 0;
            grandTotalDamage += Data.record_level1.totalDamage;
            grandTotalDamage += Data.record_level2.totalDamage;
            grandTotalDamage += Data.record_level3.totalDamage;
            grandTotalDamage += Data.record_level4.totalDamage;
            text_missionDamage.text = "damage: " + grandTotalDamage;

            int grandTotalMaxSecrets = 0;
            grandTotalMaxSecrets += Data.record_level1.totalSecrets;
            grandTotalMaxSecrets += Data.record_level2.totalSecrets;
            grandTotalMaxSecrets += Data.record_level3.totalSecrets;
            grandTotalMaxSecrets += Data.record_level4.totalSecrets;
            int grandTotalCurrentSecrets = 0;
            grandTotalCurrentSecrets += Data.record_level1.secretsFound;
            grandTotalCurrentSecrets += Data.record_level2.secretsFound;
            grandTotalCurrentSecrets += Data.record_level3.secretsFound;
            grandTotalCurrentSecrets += Data.record_level4.secretsFound;
            // Shows secrets found over secrets available across all four levels, so 6, 5, 7 and 6
            // found out of 25 in total gives secrets: 24/25.
            text_missionSecrets.text = "secrets: " + grandTotalCurrentSecrets + "/" + grandTotalMaxSecrets;

            // The first threshold that totalTime falls below picks the grade row on the sheet,
            // from 10 for S down to 12 for B; a time not below any of them gets row 13.
            if (totalTime < Data.grade_mission_S)
            {
                menu_grade.currentFrame.Y = 10;
            }
            else if (totalTime < Data.grade_mission_A)
            {
                menu_grade.currentFrame.Y = 11;
            }
            else if (totalTime < Data.grade_mission_B)
            {
                menu_grade.currentFrame.Y = 12;
            }
            else 
            {
                menu_grade.currentFrame.Y = 13;
            }
        }

        /// <summary>
        /// Does nothing; the fade out and the hand-off to the next screen happen in Update's
        /// Closing and Closed states.
        /// </summary>
        public override void Close(ExitAction EA)
        {

        }

        public override void Update()
        {
            cityBkg.Update();
            aButton.Update();

            Functions.Animation_Update(anim_menuTitle, menu_title);

            if (displayState == DisplayState.Opening)
            {
                //MOVE IN FRAME
                if (foregroundFadeAlpha > 0)
                {
                    // Starting from 1.0 at 0.03 per frame, the cover goes below zero on about the
                    // 34th frame and is snapped to exactly 0 on the next, which the arrival test
                    // below needs.
                    foregroundFadeAlpha -= 0.03f;
                }
                else { foregroundFadeAlpha = 0; }

                //WAIT FOR FRAME TO MOVE IN
                if (openWaitTimer < openWaitTotal)
                {
                    // This return also skips the portrait blink and particle updates at the end of
                    // Update, so during the first 23 Opening frames only the background, A button,
                    // title animation and fade advance.
                    openWaitTimer++;
                    return;
                }
                else
                {
                    if (menu_top.Y < menuTop_Ypos)
                    {
                        // Each frame moves a fraction of the remaining distance rounded up to a
                        // whole pixel, so the step never drops below the fraction itself and the
                        // piece arrives in a finite number of frames. For the portrait, going from
                        // -64 to 45, the gap of 109 gives a move of 8.72 to -55.28; the next gap
                        // of 100.28 rounds to 101 and gives 8.08. A last step may pass the target,
                        // and the else branch then snaps it exactly.
                        menu_top.Y += (float)Math.Ceiling(menuTop_Ypos - menu_top.Y) * 0.08f;
                    }
                    else { menu_top.Y = menuTop_Ypos; }

                    if (menu_mid_right.X < menuMidRight_Xpos)
                    {
                        menu_mid_right.X += (float)Math.Ceiling(menuMidRight_Xpos - menu_mid_right.X) * 0.1f;
                    }
                    else { menu_mid_right.X = menuMidRight_Xpos; }

                    if (menu_bottom_right.X > menuBottomRight_Xpos)
                    {
                        menu_bottom_right.X -= (float)Math.Ceiling(menu_bottom_right.X - menuBottomRight_Xpos) * 0.1f;
                    }
                    else { menu_bottom_right.X = menuBottomRight_Xpos; }

                    if (menu_mid_left.X < menuMidLeft_Xpos)
                    {
                        menu_mid_left.X += (float)Math.Ceiling(menuMidLeft_Xpos - menu_mid_left.X) * 0.1f;
                    }
                    else { menu_mid_left.X = menuMidLeft_Xpos; }

                    if (menu_bottom_left.X < menuBottomLeft_Xpos)
                    {
                        menu_bottom_left.X += (float)Math.Ceiling(menuBottomLeft_Xpos - menu_bottom_left.X) * 0.12f;
                    }
                    else { menu_bottom_left.X = menuBottomLeft_Xpos; }

                    if (portrait.X < portrait_Xpos)
                    {
                        portrait.X += (float)Math.Ceiling(portrait_Xpos - portrait.X) * 0.08f;
                    }
                    else { portrait.X = portrait_Xpos; }

                    // Exact float equality works here only because every branch above snaps its
                    // value to the target once it reaches or passes it.
                    if (foregroundFadeAlpha == 0 &
                        menu_top.Y == menuTop_Ypos &
                        menu_mid_right.X == menuMidRight_Xpos &
                        menu_bottom_right.X == menuBottomRight_Xpos &
                        menu_mid_left.X == menuMidLeft_Xpos &
                        menu_bottom_left.X == menuBottomLeft_Xpos &
                        portrait.X == portrait_Xpos)
                    {
                        displayState = DisplayState.Opened;
                    }
                }
            }
            else if (displayState == DisplayState.Opened)
            {
                if (menu_title.alpha < 1)
                {
                    menu_title.alpha += 0.05f;
                }
                else { menu_title.alpha = 1; }

                // Fades are chained: the name starts once the title passes 0.5, about 11 frames at
                // 0.05, and the time starts once the name passes 0.8. The remaining pieces start
                // at fixed counter values 5 frames apart.
                if (menu_title.alpha > 0.5f)
                {
                    if (text_missionName.alpha < 1)
                    {
                        text_missionName.alpha += 0.07f;
                        // Setting white on every fade-in frame undoes the pink shift applied
                        // further down, so the name only turns pink after it is fully opaque.
                        text_missionName.color = Color.White;
                    }
                    else { text_missionName.alpha = 1; }
                }

                if (text_missionName.alpha > 0.8f)
                {
                    if (text_missionTime.alpha < 1)
                    {
                        text_missionTime.alpha += 0.07f;
                    }
                    else { text_missionTime.alpha = 1; }
                }

                openingAnimCounter++;

                if (openingAnimCounter > 40)
                {
                    if (text_missionSummary.alpha < 1)
                    {
                        text_missionSummary.alpha += 0.07f;
                    }
                    else { text_missionSummary.alpha = 1; }
                }

                if (openingAnimCounter > 45)
                {
                    if (text_missionKills.alpha < 1)
                    {
                        text_missionKills.alpha += 0.07f;
                    }
                    else { text_missionKills.alpha = 1; }
                }

                if (openingAnimCounter > 50)
                {
                    if (text_missionDeaths.alpha < 1)
                    {
                        text_missionDeaths.alpha += 0.07f;
                    }
                    else { text_missionDeaths.alpha = 1; }
                }

                if (openingAnimCounter > 55)
                {
                    if (text_missionDamage.alpha < 1)
                    {
                        text_missionDamage.alpha += 0.07f;
                    }
                    else { text_missionDamage.alpha = 1; }
                }

                if (openingAnimCounter > 60)
                {
                    if (text_missionSecrets.alpha < 1)
                    {
                        text_missionSecrets.alpha += 0.07f;
                    }
                    else { text_missionSecrets.alpha = 1; }
                }

                if (openingAnimCounter > 60)
                {
                    // Rises quickly to 0.8 and then slowly by 0.006; on reaching 1 it drops back
                    // to 0.75 and climbs again, so the grade pulses instead of settling.
                    if (menu_grade.alpha < 0.8f)
                    {
                        menu_grade.alpha += 0.07f;
                    }
                    else if (menu_grade.alpha < 1)
                    {
                        menu_grade.alpha += 0.006f;
                    }
                    else
                    {
                        menu_grade.alpha = 0.75f;
                    }
                }

                // Each level record fades in its time first, then deaths and kills, then damage
                // and grade, 5 frames apart; each record starts 15 frames after the one before it.
                if (openingAnimCounter > 65)
                {
                    levelRecord_level1.FadeTextCompIn(levelRecord_level1.text_time);
                }

                if (openingAnimCounter > 70)
                {
                    levelRecord_level1.FadeTextCompIn(levelRecord_level1.text_deaths);
                    levelRecord_level1.FadeTextCompIn(levelRecord_level1.text_kills);
                }

                if (openingAnimCounter > 75)
                {
                    levelRecord_level1.FadeTextCompIn(levelRecord_level1.text_damage);
                    levelRecord_level1.FadeTextCompIn(levelRecord_level1.text_grade);
                }


                if (openingAnimCounter > 80)
                {
                    levelRecord_level2.FadeTextCompIn(levelRecord_level2.text_time);
                }

                if (openingAnimCounter > 85)
                {
                    levelRecord_level2.FadeTextCompIn(levelRecord_level2.text_deaths);
                    levelRecord_level2.FadeTextCompIn(levelRecord_level2.text_kills);
                }

                if (openingAnimCounter > 90)
                {
                    levelRecord_level2.FadeTextCompIn(levelRecord_level2.text_damage);
                    levelRecord_level2.FadeTextCompIn(levelRecord_level2.text_grade);
                }

                if (openingAnimCounter > 95)
                {
                    levelRecord_level3.FadeTextCompIn(levelRecord_level3.text_time);
                }

                if (openingAnimCounter > 100)
                {
                    levelRecord_level3.FadeTextCompIn(levelRecord_level3.text_deaths);
                    levelRecord_level3.FadeTextCompIn(levelRecord_level3.text_kills);
                }

                if (openingAnimCounter > 105)
                {
                    levelRecord_level3.FadeTextCompIn(levelRecord_level3.text_damage);
                    levelRecord_level3.FadeTextCompIn(levelRecord_level3.text_grade);
                }

                if (openingAnimCounter > 110)
                {
                    levelRecord_level4.FadeTextCompIn(levelRecord_level4.text_time);
                }

                if (openingAnimCounter > 115)
                {
                    levelRecord_level4.FadeTextCompIn(levelRecord_level4.text_deaths);
                    levelRecord_level4.FadeTextCompIn(levelRecord_level4.text_kills);
                }

                if (openingAnimCounter > 120)
                {
                    levelRecord_level4.FadeTextCompIn(levelRecord_level4.text_damage);
                    levelRecord_level4.FadeTextCompIn(levelRecord_level4.text_grade);
                }

                // Four passes per frame lower each channel that is above the pink target by up to
                // 4, so a channel 40 above the target needs 10 frames. Each level time starts
                // shifting 25 frames after its own fade-in begins.
                for (int i = 0; i < 4; i++)
                {
                    FadeTextToPink(text_missionName);

                    if (openingAnimCounter > 55)
                        FadeTextToPink(text_missionSummary);

                    if (openingAnimCounter > 90)
                        FadeTextToPink(levelRecord_level1.text_time);

                    if (openingAnimCounter > 105)
                        FadeTextToPink(levelRecord_level2.text_time);

                    if (openingAnimCounter > 120)
                        FadeTextToPink(levelRecord_level3.text_time);

                    if (openingAnimCounter > 135)
                        FadeTextToPink(levelRecord_level4.text_time);
                }

                // The equality fires only once, because the counter is capped at 200 just below
                // and Open resets it. The A button check further down needs the sprite visible, so
                // input is ignored until this frame.
                if (openingAnimCounter == 150)
                {
                    aButton.sprite.visible = true;
                    Functions.Spawn_Particle(aButton.sprite.X + 0, aButton.sprite.Y + 8, ParticleID.Pop, 100);
                }

                if (openingAnimCounter > 200) openingAnimCounter = 200;

                // Hiding the button at once makes this condition false on later frames, so a held
                // press starts the close only once.
                if (GameInput.input_Abutton & aButton.sprite.visible)
                {
                    displayState = DisplayState.Closing;
                    aButton.sprite.visible = false;
                    Functions.Spawn_Particle(aButton.sprite.X + 0, aButton.sprite.Y + 8, ParticleID.Pop, 100);
                }
            }
            else if (displayState == DisplayState.Closing)
            {
                if (foregroundFadeAlpha < 1)
                {
                    foregroundFadeAlpha += 0.05f;
                }
                else { foregroundFadeAlpha = 1; displayState = DisplayState.Closed; }
            }
            else if (displayState == DisplayState.Closed)
            {
                // When the game boots straight to this screen it loads itself again and repeats;
                // otherwise it loads the Mode7City screen.
                if (Data.bootTo == BootRoutine.MissionComplete)
                {
                    ScreenManager.ExitAndLoad(ScreenManager.MissionComplete);
                }
                else
                {
                    ScreenManager.ExitAndLoad(ScreenManager.Mode7City);
                }

                
            }

            // Next excludes its upper bound, so the values 994 to 1000 trigger a blink, which is 7
            // chances in 1001 per frame.
            if (Functions.Rand.Next(0, 1000+1) > 993)
            {
                anim_portrait.index = 1;
            }

            // The blink animation advances only while its index is above 0. Otherwise the portrait
            // emits one white sparkle per frame at offset 24, 8, passing one random value from
            // -1.2 to 2.4 in 0.4 steps and another from -0.3 to 0.3 in 0.1 steps.
            if (anim_portrait.index > 0 )
            {
                Functions.Animation_Update(anim_portrait, portrait);
            }
            else
            {
                Functions.Spawn_Particle(portrait.X + 24, portrait.Y + 8, ParticleID.Dot_WhiteSparkle, 100,
                    Functions.Rand.Next(-3, 4 + 3) * 0.4f,
                    Functions.Rand.Next(-3, 3 + 1) * 0.1f);
            }
            
            

            // Each active particle goes through animation, its own update and physics. Unpinned
            // particles then move their current position into last and take the projected one as
            // current, before the sprite is aligned to the physics position.
            for (int i = 0; i < Pool.ParticlesCount; i++)
            {
                if (Pool.Particles[i].active)
                {
                    Functions.Animation_Update(Pool.Particles[i].anim, Pool.Particles[i].sprite);
                    Functions.Particle_Update(Pool.Particles[i]);

                    Functions.Physics(Pool.Particles[i].physics);

                    //lock down actor position to game pixels 
                    if (!Pool.Particles[i].physics.pinned)
                    {
                        Pool.Particles[i].physics.lastX = Pool.Particles[i].physics.currentX;
                        Pool.Particles[i].physics.lastY = Pool.Particles[i].physics.currentY;

                        Pool.Particles[i].physics.currentX = Pool.Particles[i].physics.projectedX;
                        Pool.Particles[i].physics.currentY = Pool.Particles[i].physics.projectedY;
                    }

                    Functions.Align(Pool.Particles[i].sprite, Pool.Particles[i].physics);
                }
            }
        }

        public override void Draw()
        {
            // Deferred sorting draws in call order, so the sequence below is the layer order;
            // point sampling keeps scaled pixels sharp.
            Data.SB.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.PointClamp, null, null, null, null);

            cityBkg.Draw();

            Functions.Draw(menu_mid_right);
            Functions.Draw(menu_bottom_left);
            Functions.Draw(menu_mid_left);
            Functions.Draw(menu_top);
            Functions.Draw(menu_bottom_right);
            Functions.Draw(menu_title);

            Functions.Draw(text_missionName);
            Functions.Draw(text_missionTime);
            Functions.Draw(menu_grade);

            Functions.Draw(text_missionSummary);

            Functions.Draw(text_missionKills);
            Functions.Draw(text_missionDeaths);
            Functions.Draw(text_missionDamage);
            Functions.Draw(text_missionSecrets);

            levelRecord_level1.Draw();
            levelRecord_level2.Draw();
            levelRecord_level3.Draw();
            levelRecord_level4.Draw();

            Functions.Draw(portrait);

            for (int i = 0; i < Pool.ParticlesCount; i++)
            {
                if (Pool.Particles[i].active)
                {
                    Functions.Draw(Pool.Particles[i].sprite);
                }
            }

            aButton.Draw();

            // Drawn last so the black cover lies over everything, with foregroundFadeAlpha as its
            // opacity; at 0 it is invisible.
            Data.SB.Draw(Data.lineTexture, foregroundFadeRec, Color.Black * foregroundFadeAlpha);

            Data.SB.End();
        }

        /// <summary>
        /// Lowers each RGB channel by 1 where it is above the matching channel of
        /// Data.Color_Text_Pink and leaves channels at or below it unchanged, so repeated calls
        /// reach pink only for channels that start above it, as white does. Alpha is left
        /// unchanged.
        /// </summary>
        public void FadeTextToPink(ComponentText TextComp)
        {
            if (TextComp.color.R > Data.Color_Text_Pink.R)
                TextComp.color.R -= 1;
            if (TextComp.color.G > Data.Color_Text_Pink.G)
                TextComp.color.G -= 1;
            if (TextComp.color.B > Data.Color_Text_Pink.B)
                TextComp.color.B -= 1;
        }
    }
}
