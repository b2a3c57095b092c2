/*
 * Runs one playable level screen. Open empties the pools, clamps the level index to 0 or 1, loads
 * that level, gives all background and foreground sprites the chosen sheet, and places the camera
 * on the hero's spawn. Update fades the screen in, reads input, then advances projectiles,
 * stationary and mobile objects, cloth point masses and lines, the boss, the hero, the camera and
 * particles in that order. Close sets the exit action and fade, and on a win fills the
 * level-complete texts. Draw renders the world in an alpha pass and an additive pass, then the UI
 * and a black fade overlay on top. The static Pool and Data state connects the steps, and
 * fadeAlpha and displayState carry the fade from Close into Update and Draw.
 */
using System.Diagnostics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace BeautifulDemo
{
    public class Screen_Level : Screen
    {
        /// <summary>
        /// Measure the simulation part of each Update and the world passes of each Draw, for the
        /// debug display.
        /// </summary>
        private Stopwatch updateTimer = new Stopwatch();
        private Stopwatch drawTimer = new Stopwatch();
        /// <summary>
        /// Loop counters shared by every loop in this class, including Close, Update and Draw, so a
        /// loop over i must not sit inside another loop over i.
        /// </summary>
        private static int i, g;
        /// <summary>
        /// Recounted on each Update while Data.DrawDebug is on and shown as active/capacity in
        /// debug2.
        /// </summary>
        private static int activeObjs_Stationary, activeObjs_Mobile, activeParticles, activeSprites, activeLasers;

        /// <summary>
        /// Covers the whole screen and is drawn last in black scaled by fadeAlpha.
        /// </summary>
        private Rectangle blackFadeRec = new Rectangle(0, 0, Data.GameWidth, Data.GameHeight);
        public DebugDisplay debug1, debug2;
        /// <summary>
        /// Opacity of the black overlay: 1 is fully black and 0 is clear. Close can set it to -4 so
        /// a fade-out takes longer to reach 1.
        /// </summary>
        public float fadeAlpha;
        /// <summary>
        /// Step added to fadeAlpha on each Update while closing after a death. Open sets it to
        /// 0.05, so a fade from -4 to 1 takes 100 updates.
        /// </summary>
        public float fadeOutSpeed;
        /// <summary>
        /// Counts updates between simulation steps. Update only runs the simulation once the count
        /// reaches Data.slowMoSpeed.
        /// </summary>
        public int delayCounter;
        public bool processInput;
        /// <summary>
        /// Play time. It is started in Update when this screen is active, stopped on pause and on
        /// close, and reset by Open and after a death.
        /// </summary>
        public Stopwatch levelTimer;
        /// <summary>
        /// Set by Open so the first Update teleports the hero to the spawn point.
        /// </summary>
        private bool justLoaded;
        /// <summary>
        /// The shadow sits one pixel right and two down, and Draw draws it before the green text so
        /// the text lies on top.
        /// </summary>
        private ComponentText totalTime_greenText, totalTime_greenTextShadow;
        /// <summary>
        /// dashCounter is reset by Open. deathCounter is only ever incremented in this class, so it
        /// keeps counting across reloads of this screen.
        /// </summary>
        public int dashCounter, deathCounter;
        public static ComponentText text_watermark;


        /// <summary>
        /// Open sets fadeAlpha and fadeOutSpeed again, so these are only starting values. debug2 is
        /// placed 50 below debug1 with its box height set to 46.
        /// </summary>
        public Screen_Level()
        {
            debug1 = new DebugDisplay(272, 0);
            debug2 = new DebugDisplay(272, 50); debug2.menuRec.size.Y = 46;
            fadeAlpha = 1f;
            fadeOutSpeed = 0.01f;
            processInput = true;
            delayCounter = 0;
            levelTimer = new Stopwatch();

            totalTime_greenText = new ComponentText("00:00:00", new Vector2(240, 9), Data.color_hero_android);
            totalTime_greenText.font = Data.Assets_font_Dialog;
            totalTime_greenTextShadow = new ComponentText("00:00:00", new Vector2(241, 11), Color.Black);
            totalTime_greenTextShadow.font = Data.Assets_font_Dialog;

            text_watermark = new ComponentText("@_demo_author", new Vector2(15, 6), Data.color_hero_android);
        }

        public override void Open()
        {
            // Emptying the pools first means the level load below spawns into empty pools and
            // nothing from the previous run stays active.
            Functions.Pool_Reset();
            levelTimer.Reset();

            Pool.Boss.active = false;
            ControlUI.drawHP = true;

            // Default layers. Level 1 moves both background sprites to a foreground layer below.
            Pool.background.layer = Data.Layer_Bkg_Sprite;
            Pool.Sprite_Bkg_2.sprite.layer = Data.Layer_Bkg_2;
            Pool.Sprite_Bkg_1.sprite.layer = Data.Layer_Bkg_1;
            Data.Assets_currLvlSheet = Data.Assets_sheet_level3;
            Pool.Hero.SwapToAndroid();
            Data.current_curtainColor = Data.curtainColor_Blue;

            // Clamps the index to 0..1: for example 3 becomes 1 and -2 becomes 0. After this, the
            // two branches below cover every value.
            if (Data.levelIndex > 1)
            {
                Data.levelIndex = 1;
            }
            else if (Data.levelIndex < 0)
            {
                Data.levelIndex = 0;
            }

            Data.current_curtainColor = Data.curtainColor_Blue;
            // Load level
            if (Data.levelIndex <= 0)
            {
                Data.Assets_currLvlSheet = Data.Assets_sheet_level0;
                Level_0.Load();
            }
            else if (Data.levelIndex == 1)
            {
                Data.Assets_currLvlSheet = Data.Assets_sheet_level1;
                Level_1.Load();

                // Level 1 moves both background sprites to the first foreground layer and sets
                // their y positions and the foreground y.
                Pool.Sprite_Bkg_2.sprite.layer = Data.Layer_Foreground_1;
                Data.Bkg_Sprite_2_Ypos = 2048;
                Pool.Sprite_Bkg_1.sprite.layer = Data.Layer_Foreground_1;
                Data.Bkg_Sprite_1_Ypos = 2048;
                Data.Foreground_Sprites_Ypos = 890;

                Functions.Music_Play(Data.music_Title);

                // The dialog screen is added above the level. Update only starts levelTimer while
                // ScreenManager.activeScreen is this screen.
                ScreenManager.Dialog.Open(DialogID.Level1_DemoIntro);
                ScreenManager.AddScreen(ScreenManager.Dialog);
            }

            // Assigned after the branch so every layer uses the sheet the loaded level picked.
            Pool.background.texture = Data.Assets_currLvlSheet;
            Pool.Sprite_Bkg_1.sprite.texture = Data.Assets_currLvlSheet;
            Pool.Sprite_Bkg_2.sprite.texture = Data.Assets_currLvlSheet;
            Pool.Sprite_Fore_1.sprite.texture = Data.Assets_currLvlSheet;
            Pool.Sprite_Fore_2.sprite.texture = Data.Assets_currLvlSheet;
            Pool.Sprite_Fore_3.sprite.texture = Data.Assets_currLvlSheet;
            Pool.Sprite_Fore_4.sprite.texture = Data.Assets_currLvlSheet;

            Camera2D.SetBounds_Level();

            // Current and target positions are set to the same point 48 above the spawn, so the
            // camera starts there instead of panning from its old position.
            Camera2D.currentPosition.X = Pool.Hero.spawnX;
            Camera2D.currentPosition.Y = Pool.Hero.spawnY - 48;
            Camera2D.targetPosition.X = Pool.Hero.spawnX;
            Camera2D.targetPosition.Y = Pool.Hero.spawnY - 48;

            Functions.Camera_SetView();

            // The screen opens fully black, and the Opening state in Update lowers fadeAlpha by
            // 0.05 per update, which clears it in about 20 updates.
            fadeAlpha = 1f;
            fadeOutSpeed = 0.05f;
            Data.Paused = false;
            justLoaded = true;
            displayState = DisplayState.Opening;
            dashCounter = 0;

            // Called after the level load, which in Level_0 spawns a curtain.
            Functions.Setup_PointMassReferences();
            // With slowMoSpeed at 0, the delay gate in Update lets every update through.
            Data.slowMoSpeed = 0;
        }

        public override void Close(ExitAction EA)
        {
            // Stopping the timer first keeps the fade and the results screen out of the recorded
            // time.
            levelTimer.Stop();
            exitAction = EA;
            displayState = DisplayState.Closing;

            if (EA == ExitAction.CloseLevel_HeroDied)
            {
                // Starting at -4 makes the death fade-out take 100 updates at 0.05 before it
                // reaches 1 and the level reloads.
                fadeAlpha = -4f;
                deathCounter++;
            }
            else if (EA == ExitAction.Load_Level)
            {
                fadeAlpha = -4f;
            }
            else if (EA == ExitAction.CloseLevel_HeroWon)
            {
                fadeAlpha = 0f;
                ScreenManager.LevelComplete.Open();
                // For example, 83.456 seconds shows as "time 01:23.45". mm is only the minutes
                // part, so hours are not shown.
                ScreenManager.LevelComplete.Texts[0].text = "time " + levelTimer.Elapsed.ToString(@"mm\:ss\.ff");

                int totalSecrets = 0, totalSecretsFound = 0;
                // Secret terminals still active are counted by ID: Off ones are unfound and On
                // ones are found. For example, 3 Off and 2 On give "secrets 2/5".
                for (i = 0; i < Pool.Objects_StationaryCount; i++)
                {
                    if (Pool.Objects_Stationary[i].active)
                    {
                        if (Pool.Objects_Stationary[i].ID == ObjID.Interactive_Obj_SecretTerminal_Off)
                        {
                            totalSecrets++;
                        }
                        else if (Pool.Objects_Stationary[i].ID == ObjID.Interactive_Obj_SecretTerminal_On)
                        {
                            totalSecretsFound++;
                        }
                    }
                }
                ScreenManager.LevelComplete.Texts[1].text = "secrets " + totalSecretsFound + "/" + (totalSecrets + totalSecretsFound);
                ScreenManager.LevelComplete.Texts[2].text = "dashes " + dashCounter;
                ScreenManager.LevelComplete.Texts[3].text = "deaths " + deathCounter;

                ScreenManager.AddScreen(ScreenManager.LevelComplete);
            }
        }

        public override void Update()
        {
            // Runs before the pause check, so the hero is teleported on the first Update after
            // Open even while paused.
            if (justLoaded)
            {
                justLoaded = false;
                Functions.Teleport_Hero(Pool.Hero.spawnX, Pool.Hero.spawnY);
            }
            if (Data.Paused)
            {
                return;
            }
            // Restarts the timer after a pause, or once a dialog over the level is gone, because
            // it only runs while this screen is active.
            if (!levelTimer.IsRunning && ScreenManager.activeScreen == this)
            {
                levelTimer.Start();
            }
            // Only formats the timer text from level 1 up, matching Draw, which shows it for
            // levels 1 to 3.
            if (Data.levelIndex >= 1)
            {
                totalTime_greenText.text = levelTimer.Elapsed.ToString(@"mm\:ss\.ff");
                totalTime_greenTextShadow.text = levelTimer.Elapsed.ToString(@"mm\:ss\.ff");
            }

            // Gates the rest of Update. With slowMoSpeed 3 the count goes 1 and 2 (return), then 3
            // (run and reset), so the simulation runs once every three updates. With 0 it runs
            // every time.
            delayCounter++;
            if (delayCounter >= Data.slowMoSpeed)
            {
                delayCounter = 0;
            }
            else
            {
                return; // dont update
            }

            // Process input
            if (processInput)
            {
                // 1) Pressing Start Will Pause
                if (GameInput.input_startButton)
                {
                    levelTimer.Stop();
                    Data.Paused = true;
                    ScreenManager.AddScreen(ScreenManager.Pause);
                    ScreenManager.Pause.Open();
                }
                // Debug Input
                if (!Data.RELEASE)
                {
                    if (Input.IsNewKeyPress(Keys.F1))
                    {
                        Functions.DrawHitboxesToggle();
                    }
                    if (Input.IsNewKeyPress(Keys.F2))
                    {
                        Functions.DebugToggle();
                    }
                    if (Input.IsNewKeyPress(Keys.F3))
                    {
                        if (Data.DrawSprites)
                        {
                            Data.DrawSprites = false;
                        }
                        else
                        {
                            Data.DrawSprites = true;
                        }
                    }
                }

                // Each pressed input lights its control-UI slot: 0 up, 1 down, 2 left, 3 right, 4
                // A, 5 B, 6 Start, 7 Y. Diagonals light two arrows.
                if (GameInput.input_direction == Direction.Up || GameInput.input_direction == Direction.UpLeft || GameInput.input_direction == Direction.UpRight)
                {
                    ControlUI.alphas[0] = 2f;
                }
                if (GameInput.input_direction == Direction.Down || GameInput.input_direction == Direction.DownLeft || GameInput.input_direction == Direction.DownRight)
                {
                    ControlUI.alphas[1] = 2f;
                }
                if (GameInput.input_direction == Direction.Left || GameInput.input_direction == Direction.DownLeft || GameInput.input_direction == Direction.UpLeft)
                {
                    ControlUI.alphas[2] = 2f;
                }
                if (GameInput.input_direction == Direction.Right || GameInput.input_direction == Direction.DownRight || GameInput.input_direction == Direction.UpRight)
                {
                    ControlUI.alphas[3] = 2f;
                }
                if (GameInput.input_Abutton)
                {
                    ControlUI.alphas[4] = 2f;
                }
                if (GameInput.input_Bbutton)
                {
                    ControlUI.alphas[5] = 2f;
                }
                if (GameInput.input_Ybutton)
                {
                    ControlUI.alphas[7] = 2f;
                }
                // Start is read straight from gamepad 1 rather than through GameInput.
                if (Input.GamePad1State_curr.IsButtonDown(Buttons.Start))
                {
                    ControlUI.alphas[6] = 2f;
                }

                // Each lit slot decays by 0.2 per update, so a value of 2 fades out in about 10
                // updates. This sits inside processInput, so the alphas stay where they are while
                // input is off.
                for (i = 0; i < 8; i++)
                {
                    if (ControlUI.alphas[i] > 0)
                    {
                        ControlUI.alphas[i] -= 0.2f;
                    }
                }
            }
            // Update Display State
            if (displayState == DisplayState.Opening)
            {
                // Once fadeAlpha is no longer above 0, it is clamped to 0 and the screen counts as
                // opened.
                if (fadeAlpha > 0)
                {
                    fadeAlpha -= 0.05f;
                }
                else
                {
                    fadeAlpha = 0;
                    displayState = DisplayState.Opened;
                }
            }
            else if (displayState == DisplayState.Opened)
            {


            }
            else if (displayState == DisplayState.Closing)
            {
                // Screen_Level was closed because the Hero died
                if (exitAction == ExitAction.CloseLevel_HeroDied)
                {
                    // Only a death fade-out is advanced here. For any other exit action, fadeAlpha
                    // and the state stay as they are and the simulation below keeps running.
                    if (fadeAlpha < 1f)
                    {
                        fadeAlpha += fadeOutSpeed;
                    }
                    else
                    {
                        fadeAlpha = 1f;
                        displayState = DisplayState.Closed;
                    }
                }
            }
            else if (displayState == DisplayState.Closed)
            {
                // After a death the level screen is reloaded with a zeroed timer. The return below
                // stops all simulation in Closed for every exit action.
                if (exitAction == ExitAction.CloseLevel_HeroDied)
                {
                    // Reset the globaltimer to zero for next run
                    levelTimer.Reset();
                    // Load the next screen
                    ScreenManager.ExitAndLoad(ScreenManager.Level);
                }

                return; // we just dont want to update anything in the Closed state
            }


            // Restarted after the pause, slow-motion and state gates, so it times only the
            // simulation steps below.
            updateTimer.Restart(); // record the update time


            // Projectiles
            for (g = 0; g < Pool.ProjectilesCount; g++)
            {
                if (Pool.Projectiles[g].active)
                {
                    Functions.Animation_Update(Pool.Projectiles[g].anim, Pool.Projectiles[g].sprite);
                    Functions.Update_Projectile(Pool.Projectiles[g]);
                }
            }

            // Stationary Level Objects
            for (g = 0; g < Pool.Objects_StationaryCount; g++)
            {
                if (Pool.Objects_Stationary[g].active)
                {
                    Functions.Animation_Update(Pool.Objects_Stationary[g].anim, Pool.Objects_Stationary[g].sprite);

                    // Make changes to the object depending on its type
                    Functions.LevelObj_Stationary_Update(Pool.Objects_Stationary[g]);

                    // After each object's type update, its position is held inside 0..levelHeight
                    // vertically and 0..512 horizontally.
                    if (Pool.Objects_Stationary[g].physics.currentY > Data.levelHeight)
                    {
                        Pool.Objects_Stationary[g].physics.currentY = Data.levelHeight;
                    }
                    else if (Pool.Objects_Stationary[g].physics.currentY < 0)
                    {
                        Pool.Objects_Stationary[g].physics.currentY = 0;
                    }

                    if (Pool.Objects_Stationary[g].physics.currentX > 512f)
                    {
                        Pool.Objects_Stationary[g].physics.currentX = 512f;
                    }
                    else if (Pool.Objects_Stationary[g].physics.currentX < 0)
                    {
                        Pool.Objects_Stationary[g].physics.currentX = 0;
                    }
                }
            }

            // Enemies and Mobile level objects
            for (g = 0; g < Pool.Objects_MobileCount; g++)
            {
                if (Pool.Objects_Mobile[g].active)
                {
                    Functions.Animation_Update(Pool.Objects_Mobile[g].anim, Pool.Objects_Mobile[g].sprite);

                    // Update the position of the mobile object using it's AI
                    Functions.LevelObj_Mobile_Update(Pool.Objects_Mobile[g]);

                    // y grows downward, since levelHeight is the bottom. Setting the acceleration
                    // to +0.5 pushes an object below the ceiling, and ±0.5 pushes it back inside
                    // 16..512 horizontally. This happens before Physics so this update's step uses
                    // it.
                    if (Pool.Objects_Mobile[g].physics.projectedY < 0) // bounce on ceiling
                    {
                        Pool.Objects_Mobile[g].physics.accY = 0;
                        Pool.Objects_Mobile[g].physics.accY += 0.5f;
                    }

                    if (Pool.Objects_Mobile[g].physics.projectedX > 512f) // bounce on walls
                    {
                        Pool.Objects_Mobile[g].physics.accX = 0;
                        Pool.Objects_Mobile[g].physics.accX -= 0.5f;
                    }
                    else if (Pool.Objects_Mobile[g].physics.projectedX < 16) // bounce on walls
                    {
                        Pool.Objects_Mobile[g].physics.accX = 0;
                        Pool.Objects_Mobile[g].physics.accX += 0.5f;
                    }

                    // Physics
                    if (!Pool.Objects_Mobile[g].physics.pinned)
                    {
                        Functions.Physics(Pool.Objects_Mobile[g].physics);
                        // Collision
                        if (Pool.Objects_Mobile[g].ID == ObjID.Block_1x1_Mobile || Pool.Objects_Mobile[g].ID == ObjID.Mine_Unarmed || Pool.Objects_Mobile[g].ID == ObjID.Mine_Armed || Pool.Objects_Mobile[g].ID == ObjID.Enemy_Soldier || Pool.Objects_Mobile[g].ID == ObjID.Enemy_Scientist || Pool.Objects_Mobile[g].ID == ObjID.Enemy_Minitank || Pool.Objects_Mobile[g].ID == ObjID.Grenade)
                        {
                            Functions.Check_Mobile_Vs_StationaryMobileAndPM_Objs(Pool.Objects_Mobile[g]);
                        }
                        else
                        {
                            Functions.Check_MobileVsStationary_Objs(Pool.Objects_Mobile[g]);
                        }
                        // Aligning after collision makes the sprite and hitbox follow the final
                        // position.
                        Functions.Align(Pool.Objects_Mobile[g].sprite, Pool.Objects_Mobile[g].hitbox, Pool.Objects_Mobile[g].physics);
                    }
                    // Remove past 'water'
                    if (Pool.Objects_Mobile[g].physics.currentY > Data.levelHeight)
                    {
                        Pool.Objects_Mobile[g].active = false;
                    }

                }
            }


            // update point masses
            for (g = 0; g < Pool.PointMassList.Count; g++)
            {
                for (i = 0; i < Pool.PointMassList[g].Count; i++)
                {
                    Functions.Cloth_Physics(Pool.PointMassList[g][i]);
                }
            }

            for (g = 0; g < Pool.PointMassList.Count; g++)
            {
                for (i = 0; i < Pool.PointMassList[g].Count; i++)
                {
                    Functions.Cloth_RelaxPM(Pool.PointMassList[g][i]);
                }
            }

            for (g = 0; g < Pool.PointMassList.Count; g++)
            {
                for (i = 0; i < Pool.PointMassList[g].Count; i++)
                {
                    Functions.Cloth_CollisionCheck(Pool.PointMassList[g][i]);
                    Functions.Cloth_PM_UpdateState(Pool.PointMassList[g][i]);
                }
            }

            // Drops any line whose endpoint is marked for deletion. i-- makes the loop revisit
            // index i, which now holds the next line. For example, removing index 2 moves the old
            // index 3 into slot 2, and it is checked next.
            for (i = 0; i < Pool.Lines.Count; i++)
            {
                if (Pool.Lines[i].P1.markedForDeletion || Pool.Lines[i].P2.markedForDeletion)
                {
                    Pool.Lines.RemoveAt(i);
                    i--;
                    continue;
                }
                else
                {
                    Functions.Cloth_UpdateLine(Pool.Lines[i]);
                }
            }

            // BOSS UPDATE **************************************************
            if (Pool.Boss.active)
            {
                Functions.Boss_Update();
            }

            // Hero
            Functions.Hero_UpdateState();
            Functions.Hero_CheckInteractions();
            Functions.Hero_CheckBossInteractions();
            Functions.Hero_ApplyPhysics();
            Functions.Hero_CheckCollisions();
            // update animations
            Functions.Animation_Update(Pool.Hero.anim, Pool.Hero.sprite);
            Functions.Hero_AlignSprite();
            Functions.Hero_CheckLevelBounds();
            Functions.Hero_CheckHP();
            Functions.Animation_Update(Pool.Hero.xButton_anim, Pool.Hero.xButton_display);

            // Camera follows the hero
            Camera2D.targetPosition.X = Pool.Hero.physics.currentX;
            Camera2D.targetPosition.Y = Pool.Hero.physics.currentY;
            Functions.Camera_Update();
            Functions.LevelSprites_Update();
            // Update all particles
            Pool.Update_Particles();

            // Stopped before the debug text is built, so that work is not counted in the update
            // time.
            updateTimer.Stop();
            if (Data.DrawDebug)
            {
                debug1.stringBuilder.Clear();
                debug1.stringBuilder.Append("u: " + updateTimer.ElapsedMilliseconds + "ms");
                // Shows the duration of the previous Draw, since Draw runs after this.
                debug1.stringBuilder.Append("\nd: " + drawTimer.ElapsedMilliseconds + "ms");
                debug1.stringBuilder.Append("\n" + Pool.Hero.state);
                debug1.stringBuilder.Append("\nXV: " + Pool.Hero.physics.velX.ToString("0.##"));
                debug1.stringBuilder.Append("\nYV: " + Pool.Hero.physics.velY.ToString("0.##"));

                activeObjs_Stationary = 0;
                for (i = 0; i < Pool.Objects_StationaryCount; i++)
                {
                    if (Pool.Objects_Stationary[i].active)
                    {
                        activeObjs_Stationary++;
                    }
                }
                activeObjs_Mobile = 0;
                for (i = 0; i < Pool.Objects_MobileCount; i++)
                {
                    if (Pool.Objects_Mobile[i].active)
                    {
                        activeObjs_Mobile++;
                    }
                }
                activeParticles = 0;
                for (i = 0; i < Pool.ParticlesCount; i++)
                {
                    if (Pool.Particles[i].active)
                    {
                        activeParticles++;
                    }
                }
                activeSprites = 0;
                for (i = 0; i < Pool.SpriteObjsCount; i++)
                {
                    if (Pool.SpriteObjs[i].active)
                    {
                        activeSprites++;
                    }
                }
                activeLasers = 0;
                for (i = 0; i < Pool.ProjectilesCount; i++)
                {
                    if (Pool.Projectiles[i].active)
                    {
                        activeLasers++;
                    }
                }

                debug2.stringBuilder.Clear();
                // Each line shows active/capacity, for example "obj:12/200".
                debug2.stringBuilder.Append("obj:" + activeObjs_Stationary + "/" + Pool.Objects_StationaryCount);
                debug2.stringBuilder.Append("\nenm:" + activeObjs_Mobile + "/" + Pool.Objects_MobileCount);
                debug2.stringBuilder.Append("\npar:" + activeParticles + "/" + Pool.ParticlesCount);
                debug2.stringBuilder.Append("\nspr:" + activeSprites + "/" + Pool.SpriteObjsCount);
                debug2.stringBuilder.Append("\nproj:" + activeLasers + "/" + Pool.ProjectilesCount);
            }
        }
        public override void Draw()
        {
            // Times only the world passes. It is stopped before the UI pass.
            drawTimer.Restart(); // record the draw time
            // With BackToFront, the depth each draw passes, not the call order, decides what
            // overlaps.
            Data.SB.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend, SamplerState.PointClamp, null, null, null, Camera2D.view);
            // SpriteBatch holds sorted draws until End, so clearing after Begin still happens
            // before any sprite is drawn.
            Data.GDM.GraphicsDevice.Clear(Color.Black);
            Functions.Draw(Pool.background);
            Functions.Draw(Pool.Sprite_Bkg_1.sprite);
            Functions.Draw(Pool.Sprite_Bkg_2.sprite);

            // When F3 has turned this off, only the background layers and, if on, the hitboxes are
            // drawn.
            if (Data.DrawSprites)
            {
                for (g = 0; g < Pool.PointMassList.Count; g++)
                {
                    for (i = 0; i < Pool.PointMassList[g].Count; i++)
                    {
                        Functions.Draw(Pool.PointMassList[g][i]);
                    }

                }
                for (i = 0; i < Pool.Lines.Count; i++)
                {
                    Functions.Draw(Pool.Lines[i]);
                }
                Pool.Draw_Stationary();
                Pool.Draw_Mobile();
                Pool.Draw_Particles();
                Pool.Draw_Projectiles();
                if (Pool.Boss.active)
                {
                    Functions.Draw(Pool.Boss.sprite);
                }
                
                Functions.Draw(Pool.Hero.sprite);
                Functions.Draw(Pool.Hero.xButton_display);
                Functions.Draw(Pool.Sprite_Fore_1.sprite);
                Functions.Draw(Pool.Sprite_Fore_2.sprite);
                Functions.Draw(Pool.Sprite_Fore_3.sprite);
                Functions.Draw(Pool.Sprite_Fore_4.sprite);
            }

            // Hitboxes
            if (Data.DrawHitboxes)
            {
                for (i = 0; i < Pool.SpriteObjsCount; i++)
                {
                    if (Pool.SpriteObjs[i].ID != SpriteID.Background_Sprite_1 && Pool.SpriteObjs[i].ID != SpriteID.Background_Sprite_2 && Pool.SpriteObjs[i].active)
                    {
                        Functions.Draw(Pool.SpriteObjs[i].hitbox);
                    }
                }

                for (i = 0; i < Pool.Objects_StationaryCount; i++)
                {
                    if (Pool.Objects_Stationary[i].active)
                    {
                        if (Pool.Objects_Stationary[i].ID == ObjID.Collision_Obj)
                        {
                            Data.SB.Draw(Data.lineTexture, new Rectangle((int)Pool.Objects_Stationary[i].hitbox.X, (int)Pool.Objects_Stationary[i].hitbox.Y, Pool.Objects_Stationary[i].hitbox.Width, Pool.Objects_Stationary[i].hitbox.Height), Color.Blue * 0.3f);
                        }
                        else
                        {
                            Data.SB.Draw(Data.lineTexture, new Rectangle((int)Pool.Objects_Stationary[i].hitbox.X, (int)Pool.Objects_Stationary[i].hitbox.Y, Pool.Objects_Stationary[i].hitbox.Width, Pool.Objects_Stationary[i].hitbox.Height), Color.Red * 0.3f);
                        }
                    }

                }

                for (i = 0; i < Pool.Objects_MobileCount; i++)
                {
                    if (Pool.Objects_Mobile[i].active)
                    {
                        Data.SB.Draw(Data.lineTexture, new Rectangle((int)Pool.Objects_Mobile[i].hitbox.X, (int)Pool.Objects_Mobile[i].hitbox.Y, Pool.Objects_Mobile[i].hitbox.Width, Pool.Objects_Mobile[i].hitbox.Height), Color.Green * 0.3f);
                    }
                }
                for (i = 0; i < Pool.ProjectilesCount; i++)
                {
                    if (Pool.Projectiles[i].active)
                    {
                        Functions.Draw(Pool.Projectiles[i].hitbox);
                    }
                }
                if (Pool.Boss.active)
                {
                    Functions.Draw(Pool.Boss.hitbox);
                    for (i = 0; i < Pool.Boss.levelObjects.Count; i++)
                    {
                        Functions.Draw(Pool.Boss.levelObjects[i].hitbox);
                    }
                }
                Functions.Draw(Pool.Hero.hitbox);
                Functions.DrawHerosGrabBox();

            }
            Data.SB.End();

            // Sprites With Additive
            if (Data.DrawSprites)
            {
                // Sprite objects get a second batch with additive blending, drawn after the first
                // batch has ended, so they add light over the world.
                Data.SB.Begin(SpriteSortMode.BackToFront, BlendState.Additive, SamplerState.PointClamp, null, null, null, Camera2D.view);
                for (i = 0; i < Pool.SpriteObjsCount; i++)
                {
                    if (Pool.SpriteObjs[i].active)
                    {
                        Functions.Draw(Pool.SpriteObjs[i].sprite);
                    }
                }
                Data.SB.End();
            }


            drawTimer.Stop();

            // Draw UI
            Data.SB.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.PointClamp, null, null, null, null);

            ControlUI.Draw();
            if (Pool.Boss.active)
            {
                Functions.Boss_DrawUI();
            }

            // Open clamps the index to 0..1, so of these only level 1 reaches this check.
            if (Data.levelIndex == 1 || Data.levelIndex == 2 || Data.levelIndex == 3)
            {
                Functions.Draw(totalTime_greenTextShadow);
                Functions.Draw(totalTime_greenText);
            }

            if (Data.DrawDebug)
            {
                debug1.Print();
                Functions.Draw(debug1);
                debug2.Print();
                Functions.Draw(debug2);
            }
            Functions.Draw(text_watermark);
            
            // fadeAlpha sets the overlay's opacity: 1 hides the whole screen while opening or
            // after a death fade, and 0 leaves it clear.
            Data.SB.Draw(Data.lineTexture, blackFadeRec, Color.Black * fadeAlpha);
            Data.SB.End();
        }

    } 

} 
