/*
 * Runs the level-complete overlay as a state machine driven by Open, Update and Close. Open resets
 * the fades, sprite positions and both particle pools. Update advances the fades and slide-ins
 * each frame and moves the state from Opening to Opened to Closing to Closed, and Draw layers
 * everything between two black fades. While the overlay is open it sets the slow-motion value,
 * stops level input and keeps updating the level behind it unless the boot routine is
 * LevelComplete. Pressing A while Opened calls Close, and once the foreground fade is full the
 * Closed state reloads either this screen or the level.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BeautifulDemo
{
    /// <summary>
    /// Each instance owns its sprites, texts, A button and a private particle pool; Open resets the
    /// values that Update then animates.
    /// </summary>
    public class Screen_LevelComplete : Screen
    {
        /// <summary>
        /// Both fade rectangles cover the whole game area; Draw paints the background one first and
        /// the foreground one last.
        /// </summary>
        private Rectangle backgroundFadeRec = new Rectangle(0, 0, Data.GameWidth, Data.GameHeight);
        /// <summary>
        /// Rises to 0.8 while opening and then to 1 while closing.
        /// </summary>
        private float backgroundFadeAlpha;
        private Rectangle foregroundFadeRec = new Rectangle(0, 0, Data.GameWidth, Data.GameHeight);
        /// <summary>
        /// Rises only during Closing; reaching 1 is what ends that state.
        /// </summary>
        private float foregroundFadeAlpha;

        private ComponentSprite sprite_textLevelComplete;
        private ComponentAnimation anim_textComplete;
        private ComponentSprite sprite_top;
        private ComponentSprite sprite_leftBottom;
        private ComponentSprite sprite_rightBottom;        
        public List<ComponentText> Texts = new List<ComponentText>();
        private AbuttonAnimated aButton = new AbuttonAnimated();

		private List<Particle> pool_particle;
		
        public Screen_LevelComplete()
        {
            sprite_textLevelComplete = new ComponentSprite(Data.Assets_levelCompleteSheet,
                158,
                70,
                new AnimFrame(0, 0, false), new Point(224, 32));

            // Speed 3 over 25 frames: ten copies of frame (0,0) hold the first image before the
            // run through (0,1) to (0,9) and then (1,1) to (1,6).
            anim_textComplete = new ComponentAnimation();
            anim_textComplete.speed = 3;
            anim_textComplete.Frames = new List<AnimFrame>() {
            new AnimFrame(0,0,false),
            new AnimFrame(0,0,false),
            new AnimFrame(0,0,false),
            new AnimFrame(0,0,false),
            new AnimFrame(0,0,false),
            new AnimFrame(0,0,false),
            new AnimFrame(0,0,false),
            new AnimFrame(0,0,false),
            new AnimFrame(0,0,false),
            new AnimFrame(0,0,false),

            new AnimFrame(0,1,false),
            new AnimFrame(0,2,false),
            new AnimFrame(0,3,false),
            new AnimFrame(0,4,false),
            new AnimFrame(0,5,false),
            new AnimFrame(0,6,false),
            new AnimFrame(0,7,false),
            new AnimFrame(0,8,false),
            new AnimFrame(0,9,false),

            new AnimFrame(1,1,false),
            new AnimFrame(1,2,false),
            new AnimFrame(1,3,false),
            new AnimFrame(1,4,false),
            new AnimFrame(1,5,false),
            new AnimFrame(1,6,false),
            };

            // Open overwrites the top panel's Y and the bottom panels' X, so the slide-in start
            // positions come from there and not from these constructor values.
            sprite_top = new ComponentSprite(Data.Assets_levelCompleteSheet,
                160,
                48,
                new AnimFrame(0, 4, false), new Point(320, 80)
                );

            sprite_leftBottom = new ComponentSprite(Data.Assets_levelCompleteSheet,
                96,
                131,
                new AnimFrame(0, 5, false), new Point(160, 80)
                );

            sprite_rightBottom = new ComponentSprite(Data.Assets_levelCompleteSheet,
                256,
                131,
                new AnimFrame(1, 5, false), new Point(160, 80)
                );

            // The stats are fixed strings, not values computed from play; all six texts share one
            // colour and the dialog font.
            Color textColor = new Color(244, 0, 174, 255);
            ComponentText text = new ComponentText("time 02:24.53", new Vector2(43, 100), textColor);
            text.font = Data.Assets_font_Dialog;
            Texts.Add(text);
            ComponentText text2 = new ComponentText("secrets 1/3", new Vector2(170, 100), textColor);
            text2.font = Data.Assets_font_Dialog;
            Texts.Add(text2);
            ComponentText text3 = new ComponentText("dashes 27", new Vector2(67, 115), textColor);
            text3.font = Data.Assets_font_Dialog;
            Texts.Add(text3);
            ComponentText text4 = new ComponentText("lasers 15", new Vector2(170, 115), textColor);
            text4.font = Data.Assets_font_Dialog;
            Texts.Add(text4);
            ComponentText text5 = new ComponentText("play", new Vector2(109, 130), textColor);
            text5.font = Data.Assets_font_Dialog;
            Texts.Add(text5);
            ComponentText text6 = new ComponentText("again?", new Vector2(171, 130), textColor);
            text6.font = Data.Assets_font_Dialog;
            Texts.Add(text6);

            aButton.Initialize();

			// All 256 particles are created once here; SpawnParticle reuses inactive ones and
			// never allocates.
			pool_particle = new List<Particle>();
            for (int i = 0; i < 256; i++)
            {
                pool_particle.Add(new Particle());
            }
        }

        public override void Open()
        {
            foregroundFadeAlpha = 0;
            backgroundFadeAlpha = 0;
            displayState = DisplayState.Opening;

            // Start points for the slide-ins: the top panel begins 90 above its target y of 58,
            // the left panel 64 left of x 80, and the right panel 96 right of x 240.
            sprite_top.Y = -32;
            sprite_leftBottom.X = 16;
            sprite_rightBottom.X = 336;
            sprite_top.alpha = 0;
            sprite_leftBottom.alpha = 0;
            sprite_rightBottom.alpha = 0;
            // A negative start alpha delays the title: at 0.02 per frame it reaches 0 after 40
            // frames and 1 after 90.
            sprite_textLevelComplete.alpha = -0.8f;

            for (int i = 0; i < Texts.Count; i++)
            {
                Texts[i].alpha = 0;
            }

            // Slow motion and blocked level input last until Close sets slowMoSpeed back to 0 and
            // processInput back to true.
            Data.slowMoSpeed = 6;
            ScreenManager.Level.processInput = false;

            // The global particles are cleared so that leftovers from the level stop behind the
            // overlay, and the private pool is cleared so that a reopened screen starts empty.
            for (int i = 0; i < Pool.ParticlesCount; i++)
            {
                Pool.Particles[i].active = false;
            }

            for (int i = 0; i < 256; i++)
            {
                pool_particle[i].active = false;
            }

            aButton.sprite.X = 160;
            aButton.sprite.Y = 150;

            Functions.Soundfx_Play(Data.sfx_heroEnterExit);
        }

        public override void Close(ExitAction EA)
        {
            // foregroundFadeAlpha restarts at 0 so the closing fade always runs in full, while the
            // background fade carries on from where Opening left it.
            exitAction = EA;
            foregroundFadeAlpha = 0;
            displayState = DisplayState.Closing;
            Data.slowMoSpeed = 0;
            ScreenManager.Level.processInput = true;
        }

        public override void Update()
        {
            // From 0, adding 0.03 per frame passes 0.8 after about 27 frames; the next frame
            // clamps it to 0.8 and switches to Opened.
            if (displayState == DisplayState.Opening)
            {
                if (backgroundFadeAlpha < 0.8f) { backgroundFadeAlpha += 0.03f; }
                else
                {
                    backgroundFadeAlpha = 0.8f;
                    displayState = DisplayState.Opened;                    
                }
                aButton.sprite.visible = false;
            }
            else if (displayState == DisplayState.Opened)
            {
                aButton.sprite.visible = true;
                // After Close the state is Closing, so this branch cannot fire again even while A
                // stays held.
                if (GameInput.input_Abutton)
                {
                    Close(ExitAction.ExitScreen);                    
                    Functions.Soundfx_Play(Data.sfx_ui_Select);
                    SpawnParticle(aButton.sprite.X - 1, aButton.sprite.Y + 8, 0,0,ParticleID.Pop);
                }
            }
            else if (displayState == DisplayState.Closing)
            {
                // Both fades rise together, but the foreground needs about 50 frames at 0.02
                // against the background's 20 at 0.05, so the foreground alone decides when Closed
                // is reached.
                if (backgroundFadeAlpha < 1) { backgroundFadeAlpha += 0.05f; }
                else
                {
                    backgroundFadeAlpha = 1;                   
                }

                if (foregroundFadeAlpha < 1) { foregroundFadeAlpha += 0.02f; }
                else
                {
                    foregroundFadeAlpha = 1;
                    displayState = DisplayState.Closed;
                }
                aButton.sprite.visible = false;
            }
            else if (displayState == DisplayState.Closed)
            {
                // Clears the pause flag, then reloads this screen when the game was booted
                // straight to it, and the level otherwise.
                Data.Paused = false;                

                if (Data.bootTo == BootRoutine.LevelComplete)
                {
                    ScreenManager.ExitAndLoad(ScreenManager.LevelComplete);                    
                }
                else
                {
                    ScreenManager.ExitAndLoad(ScreenManager.Level);
                }                
            }

            // The title and panels keep fading in across both Opening and Opened, because Opening
            // ends after about 28 frames while these fades need 50 to 90.
            if (displayState == DisplayState.Opening || displayState == DisplayState.Opened)
            {
                if (sprite_textLevelComplete.alpha < 1) { sprite_textLevelComplete.alpha += 0.02f; }
                else { sprite_textLevelComplete.alpha = 1; }

                if (sprite_top.alpha < 1) { sprite_top.alpha += 0.02f; }
                else { sprite_top.alpha = 1; }
                // The bottom panels copy the top panel's alpha, so all three fade as one.
                sprite_leftBottom.alpha = sprite_top.alpha;
                sprite_rightBottom.alpha = sprite_top.alpha;
            }

            // The slide-ins run in every state. Each step is a tenth of the remaining distance
            // rounded up, so from -32 the first step is 9, taking the panel to -23. Once the panel
            // is under 1 away, the step stays at 0.1 instead of shrinking, so it passes the target
            // and is clamped.
            float topTargetY = 58;
            if (sprite_top.Y < topTargetY)
            {
                sprite_top.Y += (float)Math.Ceiling(topTargetY - sprite_top.Y) * 0.1f;
            }
            else
            {
                sprite_top.Y = topTargetY;
            }

            float bottomLeftTargetX = 80;
            if (sprite_leftBottom.X < bottomLeftTargetX)
            {
                // The same easing moves the left panel from 16 to 80, and the branch below mirrors
                // it to move the right panel from 336 down to 240.
                sprite_leftBottom.X += (float)Math.Ceiling(bottomLeftTargetX - sprite_leftBottom.X) * 0.1f;
            }
            else { sprite_leftBottom.X = bottomLeftTargetX; }

            float bottomRightTargetX = 240;
            if (sprite_rightBottom.X > bottomRightTargetX)
            {
                sprite_rightBottom.X -= (float)Math.Ceiling(sprite_rightBottom.X - bottomRightTargetX) * 0.1f;
            }
            else { sprite_rightBottom.X = bottomRightTargetX; }

            // The text fade runs only while Opened. Alpha rises by 0.02 up to 0.8, gains a random
            // 0.001 to 0.005 each frame while under 1, and snaps back to 0.8 on reaching 1, so the
            // text brightens slowly and drops again.
            for (int i = 0; i < Texts.Count; i++)
            {
                if (displayState == DisplayState.Opened)
                {
                    if (Texts[i].alpha < 0.8f)
                    { Texts[i].alpha += 0.02f; }

                    if (Texts[i].alpha < 1)
                    {
                        Texts[i].alpha += Functions.Rand.Next(1, 6) * 0.001f;
                    }
                    else { Texts[i].alpha = 0.8f; }
                }
            }

            aButton.Update();

            Functions.Animation_Update(anim_textComplete, sprite_textLevelComplete);

            // When the game was booted straight to this screen, the level is not updated behind
            // it.
            if (Data.bootTo != BootRoutine.LevelComplete)
            {
                ScreenManager.Level.Update();
            }

            // Once the top panel's alpha passes 0.8, four sparkles spawn per frame, two from each
            // of two points. The first point's accX ranges from -1.2 to 6.0 and the second's from
            // -6.0 to 1.2, so they lean right and left respectively, and both take an accY from
            // -0.3 to 0.3.
            if (sprite_top.alpha > 0.8f)
            {
                for (int i = 0; i < 2; i++)
                {
                    SpawnParticle((Data.GameWidth / 2) + 16, (Data.GameHeight / 2) - 32 - 2, Functions.Rand.Next(-3, 16) * 0.4f, Functions.Rand.Next(-3, 4) * 0.1f, ParticleID.Dot_WhiteSparkle);
                    SpawnParticle((Data.GameWidth / 2) - 32 + 18, (Data.GameHeight / 2) - 32 - 2, Functions.Rand.Next(-15, 4) * 0.4f, Functions.Rand.Next(-3, 4) * 0.1f, ParticleID.Dot_WhiteSparkle);
                }
            }

            // Physics computes projected positions, which are then committed unless the particle
            // is pinned: current moves to last and projected moves to current. The sprite is
            // aligned afterwards so it draws at the committed position.
            for (int i = 0; i < pool_particle.Count; i++)
            {
                if (pool_particle[i].active)
                {
                    Functions.Animation_Update(pool_particle[i].anim, pool_particle[i].sprite);
                    Functions.Particle_Update(pool_particle[i]);
                    Functions.Physics(pool_particle[i].physics);
                    if (!pool_particle[i].physics.pinned)
                    {
                        pool_particle[i].physics.lastX = pool_particle[i].physics.currentX;
                        pool_particle[i].physics.lastY = pool_particle[i].physics.currentY;
                        pool_particle[i].physics.currentX = pool_particle[i].physics.projectedX;
                        pool_particle[i].physics.currentY = pool_particle[i].physics.projectedY;
                    }
                    Functions.Align(pool_particle[i].sprite, pool_particle[i].physics);
                }
            }
        }

        public override void Draw()
        {
            // Draw order sets the layering, from the background fade at the bottom up to the
            // foreground fade at the top.
            Data.SB.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.PointClamp, null, null);

            //backgroundFade
            Data.SB.Draw(Data.lineTexture, backgroundFadeRec, Color.Black * backgroundFadeAlpha);

            //Background
            Functions.Draw(sprite_top);
            Functions.Draw(sprite_leftBottom);
            Functions.Draw(sprite_rightBottom);

            Functions.Draw(sprite_textLevelComplete);

            for (int i = 0; i < Texts.Count; i++)
            {
                Functions.Draw(Texts[i]);
            }

            for (int i = 0; i < pool_particle.Count; i++)
            {
                if (pool_particle[i].active)
                {
                    Functions.Draw(pool_particle[i].sprite);
                }
            }

            aButton.Draw();

            //foregroundFade
            Data.SB.Draw(Data.lineTexture, foregroundFadeRec, Color.Black * foregroundFadeAlpha);

            // The foreground fade just above is the last draw before End, so at alpha 1 it covers
            // every earlier layer.
            Data.SB.End();
        }

        /// <summary>
        /// Takes the first inactive particle in index order, and does nothing if all 256 are
        /// active. The type is set before the counters and animation are reset, so a reused
        /// particle starts fresh. accX and accY are written after Align places the physics and
        /// sprite at X, Y, and setting i to Count ends the loop after one spawn.
        /// </summary>
        public void SpawnParticle(float X, float Y, float accX, float accY, ParticleID ID)
        {
            for (int i = 0; i < pool_particle.Count; i++)
            {
                if (!pool_particle[i].active)
                {
                    pool_particle[i].active = true;
                    Functions.Particle_SetType(pool_particle[i], ID);
                    pool_particle[i].lifeCounter = 0;
                    pool_particle[i].anim.counter = 0;
                    pool_particle[i].anim.index = 0;
                    Functions.Align(pool_particle[i].physics, X, Y);
                    Functions.Align(pool_particle[i].sprite, pool_particle[i].physics);
                    pool_particle[i].physics.accX = accX;
                    pool_particle[i].physics.accY = accY;
                    i = pool_particle.Count;
                }
            }
        }
    }
}
