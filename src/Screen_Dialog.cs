/*
 * A dialog overlay screen that plays a scripted conversation as a series of two-line chunks, each
 * spoken by one of four portraits. Open builds the chunk list for a DialogID and calls
 * Update_Dialog to load the first chunk. Update runs a fade-in, play, fade-out and closed state
 * machine, types text one character per frame and advances on the A button. Draw renders the box,
 * text, portrait, button and particles each frame at the shared fadeAlpha. When it sits above the
 * level or editor screen, it keeps updating that screen with input turned off, then hands input
 * back when it removes itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Functions = BeautifulDemo.Functions;

namespace BeautifulDemo
{
    public class Screen_Dialog : Screen
    {
        /// <summary>
        /// Selects which scripted conversation Open loads; any value other than WelcomeToLazrBlast
        /// gets the single fallback chunk.
        /// </summary>
        public DialogID current_DialogID;

        public List<DialogChunk> dialogChunk_List; //Every two lines of text, there's a new chunk.
        /// <summary>
        /// Position in dialogChunk_List of the chunk being shown; Update advances it, and reaching
        /// Count starts the fade-out.
        /// </summary>
        public int dialogChunk_index;

        /// <summary>
        /// Open resets this to PortraitID.Init so that the first chunk always differs from it and
        /// triggers a slide-in.
        /// </summary>
        public PortraitID current_PortraitID; //Everytime a new chunk is loaded with a different portrait, this updates
        ComponentSprite portrait; //The actual reference to the portrait entity or component
        ComponentAnimation anim_portrait; //The portrait animation that moves it around the screen or makes it glitch, every portrait has one
        /// <summary>
        /// Counts frames on the held frames of the soldier's smirk animation; Update_Dialog resets
        /// it for each chunk.
        /// </summary>
        private int portraitAnimTimer;
        /// <summary>
        /// Static because the rectangle field initializers below read it, and C# field initializers
        /// cannot read instance fields.
        /// </summary>
        private static int yPos = 122; //y-position of dialog box
        /// <summary>
        /// Shared opacity for everything Draw renders. It runs from 0 up to 1 while opening and
        /// back down to 0 while closing.
        /// </summary>
        private float fadeAlpha = 1f;
        /// <summary>
        /// Set by Update_Dialog only when the speaker changes: 64 for the left-side speakers and
        /// 256 for the right-side ones.
        /// </summary>
        public int portrait_target_xpos; //The x-position the portrait slides to while in view

        /// <summary>
        /// Drawn and animated only when the game boots straight into this screen.
        /// </summary>
        ScrollingCityBackground cityBkg = new ScrollingCityBackground();

        /// <summary>
        /// The prompt icon. Update_Dialog moves it and recolours it per speaker, and Update hides
        /// it until the typing finishes.
        /// </summary>
        AbuttonAnimated aButton = new AbuttonAnimated();

        //DIALOG BOX
        Rectangle dialogBox_topLine = new Rectangle(0, yPos, Data.GameWidth, 1);
        /// <summary>
        /// The box is a stack of five full-width rows starting at yPos 122: a 1px line at 122, its
        /// shadow at 123, a 41px body from 124 to 164, a shadow at 165, and a line at 166.
        /// </summary>
        Rectangle dialogBox_topLine_shadow = new Rectangle(0, yPos + 1, Data.GameWidth, 1);
        Rectangle dialogBox_centerRec = new Rectangle(0, yPos + 2, Data.GameWidth, 41);
        Rectangle dialogBox_bottomLine_shadow = new Rectangle(0, yPos + 43, Data.GameWidth, 1);
        Rectangle dialogBox_bottomLine = new Rectangle(0, yPos + 44, Data.GameWidth, 1);

        //Android's dialog look
        Color dialogBox_line_color_android = Data.color_Abutton_Pink;
        /// <summary>
        /// Per-speaker palettes. Update_Dialog copies one set into the three current-colour fields
        /// and the text components.
        /// </summary>
        Color dialogBox_line_color_shadow_android = new Color(32, 4, 88, 255);
        Color dialogBox_center_color_android = new Color(80, 40, 158, 255);
        Color dialogBox_text_color_android = new Color(255, 215, 249, 255);

        //Scientist's dialog look
        Color dialogBox_line_color_scientist = Data.color_Abutton_BlueNeon;
        Color dialogBox_line_color_shadow_scientist = new Color(32, 4, 88, 255);
        Color dialogBox_center_color_scientist = new Color(80, 40, 158, 255);
        /// <summary>
        /// Static so the detective's text colour initializer below can reuse it; an instance field
        /// could not be referenced there.
        /// </summary>
        private static Color dialogBox_text_color_scientist = new Color(170, 240, 255, 255);

        //Detective's dialog look
        Color dialogBox_line_color_detective = Data.color_Abutton_BlueDark;
        Color dialogBox_line_color_shadow_detective = new Color(5, 28, 58, 255);
        Color dialogBox_center_color_detective = new Color(7, 40, 82, 255);
        /// <summary>
        /// The soldier has no palette of its own; Update_Dialog gives it this detective set.
        /// </summary>
        Color dialogBox_text_color_detective = dialogBox_text_color_scientist;

        /// <summary>
        /// The palette in use, written by Update_Dialog and read by Draw for the box rows.
        /// </summary>
        Color dialogBox_line_color;
        Color dialogBox_line_color_shadow;
        Color dialogBox_center_color;

        /// <summary>
        /// Each visible line has a black twin drawn 1px right and down first, which gives a drop
        /// shadow; every text change is applied to both.
        /// </summary>
        ComponentText dialog_text_line1; //Actual reference to dialog box text line 1
        ComponentText dialog_text_line2; //Actual reference to dialog box text line 2
        ComponentText dialog_text_line1_shadow; //Shadow version
        ComponentText dialog_text_line2_shadow;
        //These strings are what we strip characters off one char per frame to make the typewriter effect
        private string dialog_text1_ToStrip;
        /// <summary>
        /// Holds the characters of each line that are not yet shown. Update moves one from the
        /// front to the visible text each frame, and both being empty means the chunk is fully
        /// typed.
        /// </summary>
        private string dialog_text2_ToStrip;


        /// <summary>
        /// A fixed pool of 256 particles reused by flagging them active, so spawning never
        /// allocates during play.
        /// </summary>
        List<Particle> pool_particle;

        // When a new dialog screen is added, initialize it and store it, so we only have to initialize these screen once.
        public Screen_Dialog()
        {
            //WHITE TEXT
            int initXpos = 106;
            dialog_text_line1 = new ComponentText("line 1", new Vector2(initXpos, yPos + 8), Color.White);
            dialog_text_line1.font = Data.Assets_font_Dialog;

            dialog_text_line2 = new ComponentText("line 2", new Vector2(initXpos, yPos + 8 + 16), Color.White);
            dialog_text_line2.font = Data.Assets_font_Dialog;

            //BLACK SHADOW TEXT
            dialog_text_line1_shadow = new ComponentText("line 1", new Vector2(initXpos + 1, yPos + 8 + 1), Color.Black);
            dialog_text_line1_shadow.font = Data.Assets_font_Dialog;

            dialog_text_line2_shadow = new ComponentText("line 2", new Vector2(initXpos + 1, yPos + 8 + 16 + 1), Color.Black);
            dialog_text_line2_shadow.font = Data.Assets_font_Dialog;

            // Single portrait sprite shared by all speakers; only its animation frames and
            // position change.
            portrait = new ComponentSprite(Data.Assets_portraitSheet, 1024, 117, new AnimFrame(0, 0, false), new Point(128, 128));

            //Portrait animation
            anim_portrait = new ComponentAnimation();
            // The starting frames here are replaced on every chunk by Update_Dialog.
            anim_portrait.speed = 5;
            anim_portrait.Frames = AnimationFrames.Portrait_Lazr_Blink;
            // Shows the first frame right away, so the portrait is not blank before any animation
            // update.
            portrait.currentFrame = anim_portrait.Frames[0];

            // Background and button are initialized once here; Open only calls cityBkg.Open and
            // does not re-initialize them.
            cityBkg.Initialize();

            aButton.Initialize();
            // Starting position only; Update_Dialog sets X per speaker, while Y stays 165.
            aButton.sprite.X = 232;
            aButton.sprite.Y = 165;

            // All 256 particles are created up front; the loops below assume exactly this many
            // entries.
            pool_particle = new List<Particle>();
            for (int i = 0; i < 256; ++i)
            {
                pool_particle.Add(new Particle());
            }
        }

        /// <summary>
        /// Parameterless entry point for the screen manager, which falls back to the test dialog
        /// set in Data.
        /// </summary>
        public override void Open()
        {
            Open(Data.dialogToTest); //go to default dialog set if none is specified
        }

        //When it opens, load all the dialog chunks
        public void Open(DialogID TheDialogID)
        {
            // Starts the fade-in from fully transparent; Update raises fadeAlpha until it reaches
            // 1 and then switches to Opened.
            cityBkg.Open();

            displayState = DisplayState.Opening;
            fadeAlpha = 0;

            //Test whole dialog screen here**
            dialogChunk_List = new List<DialogChunk>();
            // Rebuilds the list on each open, so reopening the same screen object starts the
            // conversation over.
            dialogChunk_index = 0;
            current_DialogID = TheDialogID;

            // Both branches add at least one chunk, which Update_Dialog needs because it reads
            // index 0 at once.
            if (current_DialogID == DialogID.WelcomeToLazrBlast)
            {
                dialogChunk_List.Add(new DialogChunk(PortraitID.Android, "finally got the dialog", " screen working..."));

                dialogChunk_List.Add(new DialogChunk(PortraitID.Scientist, "that's nice! how many", "dialogs can it show?"));
                dialogChunk_List.Add(new DialogChunk(PortraitID.Scientist, "how many characters?", ""));

                dialogChunk_List.Add(new DialogChunk(PortraitID.Detective, "as many as it needs to..", "   it's well built!"));

                dialogChunk_List.Add(new DialogChunk(PortraitID.Soldier, "is there room for me?", "...i'm a big guy..."));
                dialogChunk_List.Add(new DialogChunk(PortraitID.Soldier, "...for you!!!", "ahahahahahahahaha!"));
                dialogChunk_List.Add(new DialogChunk(PortraitID.Android, "i don't have time for", " your stupid memes.."));

                dialogChunk_List.Add(new DialogChunk(PortraitID.Android, "now go away!! there's", " work to be done..."));
                dialogChunk_List.Add(new DialogChunk(PortraitID.Soldier, "she's grumpy today..", ""));
                dialogChunk_List.Add(new DialogChunk(PortraitID.Detective, "you would be too...", "   if your todo list..."));
                dialogChunk_List.Add(new DialogChunk(PortraitID.Detective, "was over 9000 lines", "   long... ahahahaha!"));
                dialogChunk_List.Add(new DialogChunk(PortraitID.Android, "i sincerely hate", " both of you..."));
            }
            else
            {
                //Find a Dialog to grab from Dialog into dialog chunk list
                dialogChunk_List.Add(new DialogChunk(PortraitID.Android, "i've got to reach the", "top of the level..."));
            }

            //Start on the initial portrait, which probably won't be the first chunk, this handles switching portraits
            current_PortraitID = PortraitID.Init;

            // Loads chunk 0: colours, positions, slide-in and the strings to type. The particle
            // reset after it clears particles left from an earlier opening.
            Update_Dialog();

            //Reset particles
            for (int i = 0; i < 256; ++i) { pool_particle[i].active = false; }
        }

        /// <summary>
        /// Only stores the action and starts the fade-out; the screen is removed later, once Update
        /// reaches Closed.
        /// </summary>
        public override void Close(ExitAction EA)
        {
            exitAction = EA;
            displayState = DisplayState.Closing;
        }

        /// <summary>
        /// Called once per frame. Every fade, slide, typing and particle step advances by a fixed
        /// amount per call, so all timing is counted in frames.
        /// </summary>
        public override void Update()
        {
            //Check if this is being opened on top of the level screen, so we're also updating the level screen
            if (ScreenManager.screens.Count > 1)
            {
                // Screen 0 is the bottom of the stack. If it is the level or editor, that screen
                // keeps running underneath with its input off; the Closed state turns input back
                // on.
                if (ScreenManager.screens[0] == ScreenManager.Level || ScreenManager.screens[0] == ScreenManager.Editor)
                {
                    ScreenManager.Level.processInput = false;
                    ScreenManager.Level.Update(); //Continue to update the level screen even though this screen is on top
                }
            }

            //Only update background animation on main menu attract mode
            if (Data.bootTo == BootRoutine.DialogScreen)
            {
                // The background scrolls only in the boot-to-dialog mode, matching the condition
                // in Draw.
                cityBkg.Update();
            }

            // The button is updated every frame even while hidden, so its animation keeps running.
            aButton.Update();

            //**********************************************
            //**********************************************
            //STATE: OPENING
            if (displayState == DisplayState.Opening)
            {
                aButton.sprite.visible = false;

                // At 0.05 per frame, the fade from 0 to 1 takes about 20 frames. The else branch
                // clamps any float overshoot to exactly 1.
                if (fadeAlpha < 1)
                {
                    fadeAlpha += 0.05f;
                }
                else
                {
                    fadeAlpha = 1;
                    displayState = DisplayState.Opened;
                }
            }
            //**********************************************
            //**********************************************
            //STATE: OPENED
            else if (displayState == DisplayState.Opened)
            {
                //Slide the portrait in
                if (portrait.X < portrait_target_xpos)
                {
                    // Eases toward the target by 20% of the remaining gap each frame, so it slows
                    // as it gets close. From -64 toward 64 the first frames go -38.4, then -17.9,
                    // then -1.5.
                    portrait.X += (portrait_target_xpos - portrait.X) * 0.2f;
                }
                else if (portrait.X > portrait_target_xpos)
                {
                    portrait.X -= (portrait.X - portrait_target_xpos) * 0.2f;
                }

                //Strip a character, one character per frame, for a typewriter effect
                if (dialog_text1_ToStrip.Count() > 0)
                {
                    // Both lines type at the same time, one character each per frame, and the
                    // write sound plays once for each character added.
                    dialog_text_line1.text += dialog_text1_ToStrip[0].ToString();
                    dialog_text_line1_shadow.text += dialog_text1_ToStrip[0].ToString(); //output to both text objects
                    dialog_text1_ToStrip = dialog_text1_ToStrip.Remove(0, 1); //Toss that character away
                    Functions.Soundfx_Play(Data.sfx_writeDialog);
                }

                if (dialog_text2_ToStrip.Count() > 0)
                {
                    dialog_text_line2.text += dialog_text2_ToStrip[0].ToString();
                    dialog_text_line2_shadow.text += dialog_text2_ToStrip[0].ToString();
                    dialog_text2_ToStrip = dialog_text2_ToStrip.Remove(0, 1);
                    Functions.Soundfx_Play(Data.sfx_writeDialog);
                }

                //Show the A button once done, so the player knows to hit it
                if (dialog_text1_ToStrip.Count() == 0 & dialog_text2_ToStrip.Count() == 0)
                {
                    // The prompt shows only when both lines are fully typed, which is also the
                    // condition for advancing.
                    aButton.sprite.visible = true;
                }
                else
                {
                    aButton.sprite.visible = false;
                }


                //If player hits the A button, move to the next chunk
                if (GameInput.input_Abutton == true)
                {
                    //CREATE PARTICLE SHOCKWAVE
                    for (int i = 0; i < 256; ++i)
                    {
                        // Takes the first inactive particle, if any, and then leaves the loop. If
                        // all 256 are active, no shockwave is spawned. This happens on every A
                        // press, even while the text is still typing.
                        if (!pool_particle[i].active)
                        {
                            pool_particle[i].active = true;
                            Functions.Particle_SetType(pool_particle[i], ParticleID.Pop);
                            pool_particle[i].lifeCounter = 0;
                            pool_particle[i].anim.counter = 0;
                            pool_particle[i].anim.index = 0;
                            // The particle is placed relative to the button's current X, which
                            // Update_Dialog changes per speaker.
                            Functions.Align(pool_particle[i].physics, aButton.sprite.X + 0, aButton.sprite.Y + 8);
                            Functions.Align(pool_particle[i].sprite, pool_particle[i].physics);
                            // Setting i to 256 ends the for loop after this one particle.
                            i = 256; //exit the loop
                        }
                    }

                    //Only move on to the next dialog chunk once done typing.
                    if (dialog_text1_ToStrip.Count() == 0 & dialog_text2_ToStrip.Count() == 0)
                    {
                        // Presses made while text is still typing are ignored here, so A cannot
                        // skip the typewriter.
                        Functions.Soundfx_Play(Data.sfx_cursorMoveSelect);
                        dialogChunk_index += 1;

                        // Going past the last chunk starts the fade-out directly rather than
                        // through Close, so exitAction is left unchanged.
                        if (dialogChunk_index >= dialogChunk_List.Count)
                        {
                            displayState = DisplayState.Closing;
                        }
                        else
                        {
                            Update_Dialog();
                        }
                    }
                }

                // B skips the rest of the conversation at any time while Opened, including in the
                // middle of typing.
                if (GameInput.input_Bbutton == true)
                {
                    displayState = DisplayState.Closing;
                    Functions.Soundfx_Play(Data.sfx_exitScreen);
                }
            }
            //**********************************************
            //**********************************************
            //STATE: CLOSING
            else if (displayState == DisplayState.Closing)
            {
                aButton.sprite.visible = false;

                // The mirror of the opening fade: about 20 frames, then a clamp to 0 and the
                // Closed state.
                if (fadeAlpha > 0)
                {
                    fadeAlpha -= 0.05f;
                }
                else
                {
                    fadeAlpha = 0;
                    displayState = DisplayState.Closed;
                }
            }
            //**********************************************
            //**********************************************
            //STATE: CLOSED
            else if (displayState == DisplayState.Closed)
            {
                //If this is titlescreen attract mode stuff, bring back titlescreen
                if (Data.bootTo == BootRoutine.DialogScreen && !Data.RELEASE) //only when not on release
                {
                    // In the non-release boot-to-dialog mode, the screen reloads the dialog screen
                    // itself, so the conversation loops.
                    ScreenManager.ExitAndLoad(ScreenManager.Dialog); //go back to main menu
                }
                else
                {
                    //reset level timer for screen like getting powerup or leaving other screens
                    ScreenManager.Level.levelTimer.Restart();
                    // Hands input back to the level that was disabled while this screen was on
                    // top, then takes this screen off the stack.
                    ScreenManager.Level.processInput = true;
                    ScreenManager.RemoveScreen(this);
                }
            }
            //**********************************************
            //**********************************************

            //Portrait Animation
            if (anim_portrait.Frames == AnimationFrames.Portrait_Lazr_Blink)
            {
                //Anim is by default "idle", which is still.
                //leave anim frames at one and do a random blink once in a while
                if (Functions.Rand.Next(0, 1001) > 993) { anim_portrait.index = 1; }
                // Index 0 is the still idle frame. A random draw above 993 from 0–1000 starts a
                // blink by setting index 1, and the animation runs only while the index is
                // non-zero.
                if (anim_portrait.index > 0)
                {
                    // The blink runs through Animation_Update, which is expected to bring the
                    // index back to 0 for the idle check to work again.
                    Functions.Animation_Update(anim_portrait, portrait);
                }
                else if (portrait.alpha >= 0.8f)
                {
                    //Spawn particle
                    for (int i = 0; i < 256; ++i)
                    {
                        // While idle and nearly opaque, the android portrait spawns one sparkle
                        // per frame while any pool slot is free. portrait.alpha here is the value
                        // Draw set from fadeAlpha on the previous frame.
                        if (!pool_particle[i].active)
                        {
                            pool_particle[i].active = true;
                            Functions.Particle_SetType(pool_particle[i], ParticleID.Dot_WhiteSparkle);
                            pool_particle[i].lifeCounter = 0;
                            pool_particle[i].anim.counter = 0;
                            pool_particle[i].anim.index = 0;
                            // The sparkle starts at offset (24, 8) from the portrait's corner.
                            Functions.Align(pool_particle[i].physics, portrait.X + 24, portrait.Y + 8);
                            Functions.Align(pool_particle[i].sprite, pool_particle[i].physics);
                            // Next(-3, 7) gives -3 to 6, so accX ranges from -1.2 to 2.4 and leans
                            // rightward; accY ranges from -0.3 to 0.3.
                            pool_particle[i].physics.accX = (Functions.Rand.Next(-3, 7) * 0.4f);
                            pool_particle[i].physics.accY = (Functions.Rand.Next(-3, 4) * 0.1f);
                            i = 256; //exit the loop
                        }
                    }
                }
            }
            else if (anim_portrait.Frames == AnimationFrames.Portrait_Jada_Blink)
            {
                // Same random blink as the android portrait, without the sparkles.
                if (Functions.Rand.Next(0, 1001) > 993) { anim_portrait.index = 1; }
                if(anim_portrait.index > 0) { Functions.Animation_Update(anim_portrait, portrait); }
            }
            else if (anim_portrait.Frames == AnimationFrames.Portrait_Detective_Blink)
            {
                //Do nothing
            }
            else if (anim_portrait.Frames == AnimationFrames.Portrait_Guard_Smirk)
            {
                // Frames 0 and 3 are holds. The animation waits on them for at least 120 frames
                // and a random chance, then jumps to frames 1 and 4. All other frames play through
                // normally.
                if (anim_portrait.index == 0)
                {
                    portraitAnimTimer += 1;
                    // The non-short-circuit & means the random draw is taken every frame, even
                    // before the 120-frame wait has passed.
                    if (portraitAnimTimer > 120 & Functions.Rand.Next(0, 1001) > 993)
                    {
                        anim_portrait.index = 1; //blink
                        portraitAnimTimer = 0;
                    }
                }
                else if (anim_portrait.index == 3)
                {
                    portraitAnimTimer += 1;
                    if (portraitAnimTimer > 120 & Functions.Rand.Next(0, 1001) > 993)
                    {
                        anim_portrait.index = 4; //blink
                        portraitAnimTimer = 0;
                    }
                }
                else { Functions.Animation_Update(anim_portrait, portrait); }
            }

            //Update particles
            for (int i = 0; i < 256; ++i)
            {
                // Only active particles are animated, moved and drawn; Particle_Update is the call
                // that can retire them.
                if (pool_particle[i].active == true)
                {
                    Functions.Animation_Update(pool_particle[i].anim, pool_particle[i].sprite);
                    Functions.Particle_Update(pool_particle[i]);
                    // Physics fills in the projected position, and the block below commits it
                    // unless the particle is pinned.
                    Functions.Physics(pool_particle[i].physics);

                    if (pool_particle[i].physics.pinned == false)
                    {
                        // Before moving, the current position is saved as last, so the pair keeps
                        // the previous and new positions for the next step.
                        pool_particle[i].physics.lastX = pool_particle[i].physics.currentX;
                        pool_particle[i].physics.lastY = pool_particle[i].physics.currentY;
                        pool_particle[i].physics.currentX = pool_particle[i].physics.projectedX;
                        pool_particle[i].physics.currentY = pool_particle[i].physics.projectedY;
                    }

                    // Moves the sprite to the committed physics position so that Draw shows where
                    // the particle ended up this frame.
                    Functions.Align(pool_particle[i].sprite, pool_particle[i].physics);
                }
            }
        } //end Update

        /// <summary>
        /// Everything is drawn in one batch with point sampling, which keeps pixel art sharp, and
        /// in draw order, so later calls appear on top.
        /// </summary>
        public override void Draw()
        {
            // Deferred sort means the order of the calls below decides the layering: box, then
            // text, portrait, button, and particles on top.
            Data.SB.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.PointClamp, null, null);

            if(Data.bootTo == BootRoutine.DialogScreen)
            {
                cityBkg.Draw();
            }

            //Line Box
            Data.SB.Draw(Data.lineTexture, dialogBox_topLine, dialogBox_line_color * fadeAlpha);
            Data.SB.Draw(Data.lineTexture, dialogBox_topLine_shadow, dialogBox_line_color_shadow * fadeAlpha);
            // The body uses fadeAlpha minus 0.1, so at full fade it is drawn at 0.9, slightly
            // see-through, while the lines stay solid.
            Data.SB.Draw(Data.lineTexture, dialogBox_centerRec, dialogBox_center_color * (fadeAlpha - 0.1f));
            Data.SB.Draw(Data.lineTexture, dialogBox_bottomLine, dialogBox_line_color * fadeAlpha);
            Data.SB.Draw(Data.lineTexture, dialogBox_bottomLine_shadow, dialogBox_line_color_shadow * fadeAlpha);

            //Text
            dialog_text_line1_shadow.alpha = fadeAlpha;
            dialog_text_line2_shadow.alpha = fadeAlpha;
            dialog_text_line1.alpha = fadeAlpha;
            dialog_text_line2.alpha = fadeAlpha;
            // Setting the portrait alpha here is also what the sparkle check in the next Update
            // reads.
            portrait.alpha = fadeAlpha;

            // Shadows are drawn before the coloured lines, so each colour line covers its shadow
            // except for the 1px offset.
            Functions.Draw(dialog_text_line1_shadow);
            Functions.Draw(dialog_text_line2_shadow);
            Functions.Draw(dialog_text_line1);
            Functions.Draw(dialog_text_line2);

            //Portrait + Animation
            Functions.Draw(portrait);

            // The button draws itself, and whether it shows is decided by the visibility Update
            // set.
            aButton.Draw();

            //Particles
            for (int i = 0; i < 256; ++i)
            {
                if (pool_particle[i].active == true)
                {
                    // Particles are drawn last, so the shockwave and sparkles appear over the
                    // portrait and the button.
                    Functions.Draw(pool_particle[i].sprite);
                }
            }

            Data.SB.End();
        }

        //When dialogChunk_index updates, this updates all the relevant settings for the dialog box + new chunk.
        public void Update_Dialog()
        {
            //Switch anim outside of the if statement, so switching back to a portrait+anim you've seen already still works fine
            if (dialogChunk_List[dialogChunk_index].portraitID == PortraitID.Android)
            {
                // The frames are set even when the speaker has not changed. This keeps the
                // animation right after a return to a speaker seen earlier, since only the slide
                // is tied to a change.
                anim_portrait.Frames = AnimationFrames.Portrait_Lazr_Blink;

                // The portrait jumps off-screen and slides in only when the speaker changes.
                // Consecutive chunks by the same speaker keep it in place.
                if (current_PortraitID != dialogChunk_List[dialogChunk_index].portraitID)
                {
                    current_PortraitID = dialogChunk_List[dialogChunk_index].portraitID;
                    // Left-side speakers enter from X -64 and stop at 64; right-side ones enter
                    // from 384 and stop at 256.
                    portrait_target_xpos = 64; //in front of left box
                    portrait.X = -64; //off screen
                }

                //text position x align
                dialog_text_line1.position.X = 106;
                // With the portrait on the left, the text starts at X 106 to clear it. The shadow
                // copies sit 1px further right.
                dialog_text_line2.position.X = 106;
                dialog_text_line1_shadow.position.X = 107;
                dialog_text_line2_shadow.position.X = 107;

                //text settings
                dialog_text_line1.color = dialogBox_text_color_android;
                dialog_text_line2.color = dialogBox_text_color_android;
                // The shadow text uses the palette's line-shadow colour instead of black, which
                // replaces the black set in the constructor.
                dialog_text_line1_shadow.color = dialogBox_line_color_shadow_android;
                dialog_text_line2_shadow.color = dialogBox_line_color_shadow_android;
                dialogBox_line_color = dialogBox_line_color_android;
                dialogBox_line_color_shadow = dialogBox_line_color_shadow_android;
                dialogBox_center_color = dialogBox_center_color_android;

                // Android and detective put the prompt at X 296; the scientist uses 232 and the
                // soldier 196.
                aButton.sprite.X = 296;
                aButton.color = Data.color_Abutton_Pink; //Default there, just in case.
            }
            else if (dialogChunk_List[dialogChunk_index].portraitID == PortraitID.Detective)
            {
                // The detective branch needs no blink logic, because Update does nothing for these
                // frames and the portrait stays on frame 0.
                anim_portrait.Frames = AnimationFrames.Portrait_Detective_Blink;

                if (current_PortraitID != dialogChunk_List[dialogChunk_index].portraitID)
                {
                    current_PortraitID = dialogChunk_List[dialogChunk_index].portraitID;
                    portrait_target_xpos = 64; //in front of left box
                    portrait.X = -64; //off screen
                }

                //text position x align
                dialog_text_line1.position.X = 104;
                // The detective's text starts 2px further left than the android's, at 104.
                dialog_text_line2.position.X = 104;
                dialog_text_line1_shadow.position.X = 105;
                dialog_text_line2_shadow.position.X = 105;

                //text settings
                dialog_text_line1.color = dialogBox_text_color_detective;
                dialog_text_line2.color = dialogBox_text_color_detective;
                dialog_text_line1_shadow.color = dialogBox_line_color_shadow_detective;
                dialog_text_line2_shadow.color = dialogBox_line_color_shadow_detective;
                dialogBox_line_color = dialogBox_line_color_detective;
                dialogBox_line_color_shadow = dialogBox_line_color_shadow_detective;
                dialogBox_center_color = dialogBox_center_color_detective;

                aButton.sprite.X = 296;
                aButton.color = Data.color_Abutton_BlueDark;
            }
            else if (dialogChunk_List[dialogChunk_index].portraitID == PortraitID.Scientist)
            {
                // The scientist uses the frames whose random blink is handled in Update.
                anim_portrait.Frames = AnimationFrames.Portrait_Jada_Blink;

                if (current_PortraitID != dialogChunk_List[dialogChunk_index].portraitID)
                {
                    current_PortraitID = dialogChunk_List[dialogChunk_index].portraitID;
                    // The scientist and soldier appear on the right, so their text starts at X 16
                    // on the left side of the box.
                    portrait_target_xpos = 256; //in front of right box
                    portrait.X = 384; //off screen
                }

                //text position align
                dialog_text_line1.position.X = 16;
                // Shadow lines keep the 1px rightward offset, at 17.
                dialog_text_line2.position.X = 16;
                dialog_text_line1_shadow.position.X = 17;
                dialog_text_line2_shadow.position.X = 17;

                //text settings
                dialog_text_line1.color = dialogBox_text_color_scientist;
                dialog_text_line2.color = dialogBox_text_color_scientist;
                dialog_text_line1_shadow.color = dialogBox_line_color_shadow_scientist;
                dialog_text_line2_shadow.color = dialogBox_line_color_shadow_scientist;
                dialogBox_line_color = dialogBox_line_color_scientist;
                dialogBox_line_color_shadow = dialogBox_line_color_shadow_scientist;
                dialogBox_center_color = dialogBox_center_color_scientist;

                aButton.sprite.X = 232;
                aButton.color = Data.color_Abutton_BlueNeon;
            }
            else if (dialogChunk_List[dialogChunk_index].portraitID == PortraitID.Soldier)
            {
                // The soldier's smirk frames use the timed hold logic in Update.
                anim_portrait.Frames = AnimationFrames.Portrait_Guard_Smirk;

                if (current_PortraitID != dialogChunk_List[dialogChunk_index].portraitID)
                {
                    current_PortraitID = dialogChunk_List[dialogChunk_index].portraitID;
                    portrait_target_xpos = 256; //in front of right box
                    portrait.X = 384; //off screen
                }

                //text position align
                dialog_text_line1.position.X = 16;
                dialog_text_line2.position.X = 16;
                dialog_text_line1_shadow.position.X = 17;
                dialog_text_line2_shadow.position.X = 17;

                //text settings
                dialog_text_line1.color = dialogBox_text_color_detective;
                // The soldier reuses the whole detective palette for text, shadow and box colours.
                dialog_text_line2.color = dialogBox_text_color_detective;
                dialog_text_line1_shadow.color = dialogBox_line_color_shadow_detective;
                dialog_text_line2_shadow.color = dialogBox_line_color_shadow_detective;
                dialogBox_line_color = dialogBox_line_color_detective;
                dialogBox_line_color_shadow = dialogBox_line_color_shadow_detective;
                dialogBox_center_color = dialogBox_center_color_detective;

                // The soldier's prompt sits further left, at 196, than the scientist's 232.
                aButton.sprite.X = 196;
                aButton.color = Data.color_Abutton_BlueDark;
            }

            //Apply new strings
            dialog_text1_ToStrip = dialogChunk_List[dialogChunk_index].text_line1;
            // Update moves these pending strings into the visible text one character per frame. An
            // empty second line counts as finished from the start.
            dialog_text2_ToStrip = dialogChunk_List[dialogChunk_index].text_line2;
            // Visible text and shadows are cleared, so the typewriter starts from nothing for each
            // chunk.
            dialog_text_line1.text = "";
            dialog_text_line1_shadow.text = "";
            dialog_text_line2.text = "";
            dialog_text_line2_shadow.text = "";

            // Resetting the timer and showing frame 0 makes every chunk start with the idle frame
            // and a fresh hold count.
            portraitAnimTimer = 0;
            portrait.currentFrame = anim_portrait.Frames[0];
        } //end Update_Dialog()
    }
}
