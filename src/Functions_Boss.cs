/*
 * Runs the single boss held in Pool.Boss: per-frame movement, animation, particles and weapon
 * placement, its health bar and face UI, and what happens when it is hit. Boss_Update chooses
 * forces and frames from the boss state (Idle, Hit, Attacking or Defeated), then animates, runs
 * Physics, commits the projected position, aligns the hitbox and moves the three weapon objects
 * onto the sprite. Boss_DealDamage lowers HP_target, flashes the bar white and puts the boss in
 * Hit. Boss_Update then counts 30 frames back to Attacking, or moves to Defeated once HP_target
 * reaches zero. Boss_DrawUI draws the bar layers and two face sprites using the values Boss_Update
 * eases each frame.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace BeautifulDemo
{
    public static partial class Functions
    {
        public static void Boss_Update()
        {
            // This check runs first, so the frame after the last point of damage goes straight
            // into the Defeated branch, even if DealDamage has just set Hit.
            if (Pool.Boss.HP_target <= 0)
            {
                Pool.Boss.HP_target = 0;
                Pool.Boss.state = BossState.Defeated;
            }

            // Sprite Rotation
            if (Pool.Hero.physics.currentX < Pool.Boss.physics.currentX + 0)
            {
                // Left unflipped while the hero is to the left. This flag also picks the weapon
                // side further down and the direction of the push while Attacking.
                Pool.Boss.sprite.flipHorizontally = false;
            }
            else
            {
                Pool.Boss.sprite.flipHorizontally = true;
            }
            
            // Bounds Checking
            if (Pool.Boss.physics.currentX < 272) { Pool.Boss.physics.accX += 0.5f; }
            // The X ranges overlap, so the boss is drawn toward the 224–272 band. Below 224 it
            // gets only +0.5 and above 272 only -0.5. Between them both checks fire and cancel,
            // e.g. at X 250 the net change is 0.
            if (Pool.Boss.physics.currentX > 224) { Pool.Boss.physics.accX -= 0.5f; }
            if (Pool.Boss.physics.currentY > 900) { Pool.Boss.physics.accY -= 0.5f; }
            if (Pool.Boss.physics.currentY < 64) { Pool.Boss.physics.accY += 0.5f; }

            // DEFEATED
            if (Pool.Boss.state == BossState.Defeated)
            {
                // Only 85 percent of Data.gravity is subtracted here, while the Idle and Hit
                // branches subtract the full amount.
                Pool.Boss.physics.accY -= Data.gravity * 0.85f;                     // Floating

                // Rand.Next excludes its upper bound, so the X offsets run from -40 to 39. Three
                // particles are emitted every frame while Defeated.
                Spawn_Particle(Pool.Boss.sprite.X + Rand.Next(-40, 40), Pool.Boss.sprite.Y + Rand.Next(-10, 30), ParticleID.Smoke, 100);
            
                Spawn_Particle(Pool.Boss.sprite.X + Rand.Next(-40, 40), Pool.Boss.sprite.Y + Rand.Next(-10, 30), ParticleID.LaserBlast, 100);

                Spawn_Particle(Pool.Boss.sprite.X + Rand.Next(-40, 40), Pool.Boss.sprite.Y + Rand.Next(-12, 20), ParticleID.Fire, 100);

                // Frames
                Pool.Boss.anim.Frames = AnimationFrames.Enemy_Hovertank_Hit;

                // Capping at 255 means the counter passes 128 only once, so the level-close check
                // below fires on a single frame.
                if (Pool.Boss.DeathCounter < 255)
                {
                    Pool.Boss.DeathCounter += 1;
                }

                if (Pool.Boss.DeathCounter == 128)
                {
                    // Close is requested only when the level is not already Closing or Closed, so
                    // it is never started twice.
                    if (ScreenManager.Level.displayState != DisplayState.Closing && ScreenManager.Level.displayState != DisplayState.Closed)
                    {
                        ScreenManager.Level.Close(ExitAction.CloseLevel_HeroWon);
                    }
                }
                
                // The weapons are hidden while Defeated. This and the weapon placement below
                // expect levelObjects to hold at least three entries.
                Pool.Boss.levelObjects[0].sprite.visible = false;
                Pool.Boss.levelObjects[1].sprite.visible = false;
                Pool.Boss.levelObjects[2].sprite.visible = false;

                // face Animation
                Pool.Boss.faceAnim.Frames = AnimationFrames.UI_BossFace_Hit;
        
            }

            else
            {

                // IDLE
                if (Pool.Boss.state == BossState.Idle)
                {
                    Pool.Boss.physics.accY -= Data.gravity * 1.0f;                     // Floating
                    // The forward frames are used when the hero is within 40 units either side.
                    // For example, with the boss at X 250, any hero X from 211 to 289 matches.
                    if (Pool.Hero.physics.currentX > (Pool.Boss.physics.currentX - 40) & Pool.Hero.physics.currentX < (Pool.Boss.physics.currentX + 40))
                    {
                        Pool.Boss.anim.Frames = AnimationFrames.Enemy_Hovertank_Forward;
                    }
                    else
                    {
                        Pool.Boss.anim.Frames = AnimationFrames.Enemy_Hovertank;
                    }
                    // Animation
                    Pool.Boss.faceAnim.Frames = AnimationFrames.UI_BossFace_Idle;
                    // Steering runs only on ticks where anim.counter equals speed - 1, not on
                    // every frame.
                    if (Pool.Boss.anim.counter == Pool.Boss.anim.speed - 1)
                    {
                        // STALKING - ANYWHERE X

                        #region ----- X -----

                        if ((Pool.Hero.physics.currentX - 2) < Pool.Boss.physics.currentX)
                        {
                            // A 2-unit margin is applied to the hero X. The boss drifts left by
                            // 0.3 only when it is past 272 and right by 0.3 only when below 224,
                            // so it never chases outside the bounds band.
                            if (Pool.Boss.physics.currentX > 272) { Pool.Boss.physics.accX -= 0.3f; }
                        }
                        else if ((Pool.Hero.physics.currentX - 2) > Pool.Boss.physics.currentX && Pool.Boss.physics.currentX < 224)
                        {
                            Pool.Boss.physics.accX += 0.3f;
                        }

                        #endregion
                        // Health: Threat - Player visibly damaged

                        if (Pool.Boss.HP_target < 4)
                        {
                            // With HP_target below 4, each steering tick adds one smoke and ten
                            // fire particles to show damage.
                            Spawn_Particle(Pool.Boss.sprite.X + Rand.Next(-40, 40), Pool.Boss.sprite.Y + Rand.Next(-10, 32), ParticleID.Smoke, 100);
                            for (int i = 0; i < 10; i++)
                            {
                                Spawn_Particle(Pool.Boss.sprite.X + Rand.Next(-40, 40), Pool.Boss.sprite.Y + Rand.Next(-10, 32), ParticleID.Fire, 100);
                            }
                        }
                    }
                }

                // Hit
                if (Pool.Boss.state == BossState.Hit)
                {
                    // Flight
                    Pool.Boss.physics.accY -= Data.gravity * 1.0f;

                    // Frames
                    if (Pool.Hero.physics.currentX > (Pool.Boss.physics.currentX - 40) & Pool.Hero.physics.currentX < (Pool.Boss.physics.currentX + 40))
                    {
                        Pool.Boss.anim.Frames = AnimationFrames.Enemy_Hovertank_Forward_Hit;
                    }
                    else
                    {
                        Pool.Boss.anim.Frames = AnimationFrames.Enemy_Hovertank_Hit;
                    }

                    if (Pool.Boss.anim.counter == Pool.Boss.anim.speed - 1)
                    {
                        // STALKING - ANYWHERE X
                        if ((Pool.Hero.physics.currentX - 2) < Pool.Boss.physics.currentX)
                        {
                            // These pushes point the opposite way from the Idle steering: +0.5
                            // when the hero is to the left and -1.2 when the hero is to the right,
                            // so a hit knocks the boss away from the hero.
                            if (Pool.Boss.physics.currentX > 224) { Pool.Boss.physics.accX += 0.5f; }
                        }
                        else if  ((Pool.Hero.physics.currentX - 2) > Pool.Boss.physics.currentX && Pool.Boss.physics.currentX < 336)
                        {
                            Pool.Boss.physics.accX -= 1.2f;
                        }
                    }
                                
                    // Smoke while hit
                    Spawn_Particle(Pool.Boss.sprite.X + Rand.Next(-40, 40), Pool.Boss.sprite.Y + Rand.Next(-10, 32), ParticleID.Smoke, 100);

                    // HitCounter counts frames spent in Hit. At 30 it resets to 0 and the state
                    // becomes Attacking.
                    Pool.Boss.HitCounter++;

                    // Back to Attacking
                    if (Pool.Boss.HitCounter >= 30)
                    {
                        Pool.Boss.HitCounter = 0;
                        Pool.Boss.state = BossState.Attacking;
                    }

                    // Animation
                    Pool.Boss.faceAnim.Frames = AnimationFrames.UI_BossFace_Hit;
                    
                    // HitCounter has already been incremented, so the shake covers counts 1 to 14
                    // plus the frame it resets to 0. Each axis moves by -3 to 3 per frame.
                    if (Pool.Boss.HitCounter < 15)
                    {
                        // Shaking camera
                        Camera2D.currentPosition.X += Rand.Next(-3, 4);
                        Camera2D.currentPosition.Y += Rand.Next(-3, 4);
                    }
                }

                if (Pool.Boss.state == BossState.Hit || Pool.Boss.state == BossState.Idle)
                {
                    // STALKING - ANYWHERE Y
                    if (Pool.Boss.anim.counter == Pool.Boss.anim.speed - 1)
                    {
                        // With the boss at Y 300, a hero at Y 270 gives -1.4 and a hero at Y 296
                        // gives +1.4. A hero from 280 to 295 gets no push, only the jitter.
                        if ((Pool.Hero.physics.currentY + 20) < Pool.Boss.physics.currentY)
                        {
                            Pool.Boss.physics.accY -= 1.4f;
                        }
                        else if ((Pool.Hero.physics.currentY + 5) > Pool.Boss.physics.currentY)
                        {
                            Pool.Boss.physics.accY += 1.4f;
                        }
                        // Rand.Next(-2, 3) returns -2 to 2, so the jitter is between -0.4 and 0.4.
                        Pool.Boss.physics.accY += Rand.Next(-2, 3) * 0.2f;
                    }
                }

                // Non-short-circuit & is used, so both sides are evaluated. The attack logic runs
                // only while the Forward frames are not showing.
                if (Pool.Boss.state == BossState.Attacking & Pool.Boss.anim.Frames != AnimationFrames.Enemy_Hovertank_Forward)
                {
                    // Because | is used, this is false only when the hero sprite is at X 40 or
                    // less and at Y 512 or more.
                    if (Pool.Hero.sprite.X > 40 | Pool.Hero.sprite.Y < 512)
                    {
                        for (int i = 0; i < Pool.Boss.levelObjects.Count; i++)
                        {
                            // Manage the LevelObjects
                            LevelObj_Stationary_Update(Pool.Boss.levelObjects[i]);
                            // The push goes against the facing direction, which tracks the hero's
                            // side. Each weapon whose counter is over 60 adds 0.5, so three
                            // weapons give up to 1.5 per frame.
                            if (Pool.Boss.levelObjects[i].counter > 60)
                            {
                                if (Pool.Boss.sprite.flipHorizontally)
                                {
                                    Pool.Boss.physics.accX -= 0.5f;
                                }
                                else
                                {
                                    Pool.Boss.physics.accX += 0.5f;
                                }
                            }
                        }
                    }
                }
            }

            // Animate Mobile Enemy Sprite
            Animation_Update(Pool.Boss.anim, Pool.Boss.sprite);
            // Both face sprites are driven from the same faceAnim.
            Animation_Update(Pool.Boss.faceAnim, Pool.Boss.faceUI_1);
            Animation_Update(Pool.Boss.faceAnim, Pool.Boss.faceUI_2);

            // Manage Physics
            Physics(Pool.Boss.physics);
            // Physics fills projectedX/Y. The last values must be saved before the current values
            // are overwritten, or the previous position is lost.
            Pool.Boss.physics.lastX = Pool.Boss.physics.currentX;
            Pool.Boss.physics.currentX = Pool.Boss.physics.projectedX;
            Pool.Boss.physics.lastY = Pool.Boss.physics.currentY;
            Pool.Boss.physics.currentY = Pool.Boss.physics.projectedY;

            // Manager Hitbox
            Align(Pool.Boss.sprite, Pool.Boss.hitbox, Pool.Boss.physics);

            // Particles
            Spawn_Particle(Pool.Boss.sprite.X - 27 + Rand.Next(-5, 5), Pool.Boss.sprite.Y + 32 - 3, ParticleID.Dot_WhiteSparkle, 60, Rand.Next(-5, 4) * 0.1f, Rand.Next(10, 20) * 0.1f);
            // Four sparkle emitters sit at fixed X offsets of -27, -6, 15 and 36 from the sprite,
            // 29 below it. They have -5 to 4 of X jitter, X velocity from -0.5 to 0.3 and Y
            // velocity from 1.0 to 1.9.
            Spawn_Particle(Pool.Boss.sprite.X - 6 + Rand.Next(-5, 5), Pool.Boss.sprite.Y + 32 - 3, ParticleID.Dot_WhiteSparkle, 60, Rand.Next(-5, 4) * 0.1f, Rand.Next(10, 20) * 0.1f);
            Spawn_Particle(Pool.Boss.sprite.X + 15 + Rand.Next(-5, 5), Pool.Boss.sprite.Y + 32 - 3, ParticleID.Dot_WhiteSparkle, 60, Rand.Next(-5, 4) * 0.1f, Rand.Next(10, 20) * 0.1f);
            Spawn_Particle(Pool.Boss.sprite.X + 36 + Rand.Next(-5, 5), Pool.Boss.sprite.Y + 32 - 3, ParticleID.Dot_WhiteSparkle, 60, Rand.Next(-5, 4) * 0.1f, Rand.Next(10, 20) * 0.1f);

            // Manage Weapons
            if (Pool.Boss.sprite.flipHorizontally == false)
            {
                // The weapons are repositioned every frame after physics, so they follow the boss.
                // When unflipped they sit on the left with Left IDs; the else branch mirrors them
                // to the right.
                Pool.Boss.levelObjects[0].sprite.flipHorizontally = false;
                Pool.Boss.levelObjects[0].ID = ObjID.Laser_Blaster_Left;
                Pool.Boss.levelObjects[0].sprite.X = Pool.Boss.sprite.X - 38;
                Pool.Boss.levelObjects[0].sprite.Y = Pool.Boss.sprite.Y + 2;
                Pool.Boss.levelObjects[1].sprite.flipHorizontally = false;
                Pool.Boss.levelObjects[1].ID = ObjID.Laser_Blaster_Left;
                Pool.Boss.levelObjects[1].sprite.X = Pool.Boss.sprite.X - 31;
                Pool.Boss.levelObjects[1].sprite.Y = Pool.Boss.sprite.Y + 11;
                Pool.Boss.levelObjects[2].sprite.flipHorizontally = false;
                Pool.Boss.levelObjects[2].ID = ObjID.Laser_Blaster_Left;
                Pool.Boss.levelObjects[2].sprite.X = Pool.Boss.sprite.X - 32;
                Pool.Boss.levelObjects[2].sprite.Y = Pool.Boss.sprite.Y + 24;
            }
            else
            {
                Pool.Boss.levelObjects[0].sprite.flipHorizontally = true;
                Pool.Boss.levelObjects[0].ID = ObjID.Laser_Blaster_Right;
                Pool.Boss.levelObjects[0].sprite.X = Pool.Boss.sprite.X + 32;
                Pool.Boss.levelObjects[0].sprite.Y = Pool.Boss.sprite.Y + 2;
                Pool.Boss.levelObjects[1].sprite.flipHorizontally = true;
                Pool.Boss.levelObjects[1].ID = ObjID.Laser_Blaster_Right;
                Pool.Boss.levelObjects[1].sprite.X = Pool.Boss.sprite.X + 23;
                Pool.Boss.levelObjects[1].sprite.Y = Pool.Boss.sprite.Y + 11;
                Pool.Boss.levelObjects[2].sprite.flipHorizontally = true;
                Pool.Boss.levelObjects[2].ID = ObjID.Laser_Blaster_Right;
                Pool.Boss.levelObjects[2].sprite.X = Pool.Boss.sprite.X + 24;
                Pool.Boss.levelObjects[2].sprite.Y = Pool.Boss.sprite.Y + 24;
            }


            // Lower the Health - Bring to Targets
            if (Pool.Boss.HP_current > Pool.Boss.HP_target)
            {
                // The bar shrinks by one unit per frame while HP_current is above the target.
                Pool.Boss.HP_bar.Width -= 1;
            }

            // Each HP point is 16 bar units. For example, if the target drops from 5 to 4 with the
            // bar at 80, it shrinks to 64 over 16 frames and then HP_current snaps to 4.
            if (Pool.Boss.HP_bar.Width <= (Pool.Boss.HP_target * 16))
            {
                Pool.Boss.HP_current = Pool.Boss.HP_target;
            }

            // Change Colours
            if (Pool.Boss.HP_Bar_Color_Current.R > Pool.Boss.HP_Bar_Color_Target.R)
            {
                // Each channel fades by 5 per frame from the white flash down to its target. A gap
                // under 5 can undershoot by a few for one frame before the else branch snaps the
                // channel to the target. For example, 102 against 100 goes to 97, then to 100.
                Pool.Boss.HP_Bar_Color_Current.R -= 5;
            }
            else
            {
                Pool.Boss.HP_Bar_Color_Current.R = Pool.Boss.HP_Bar_Color_Target.R;
            }
            if (Pool.Boss.HP_Bar_Color_Current.G > Pool.Boss.HP_Bar_Color_Target.G)
            {
                Pool.Boss.HP_Bar_Color_Current.G -= 5;
            }
            else
            {
                Pool.Boss.HP_Bar_Color_Current.G = Pool.Boss.HP_Bar_Color_Target.G;
            }
            if (Pool.Boss.HP_Bar_Color_Current.B > Pool.Boss.HP_Bar_Color_Target.B)
            {
                Pool.Boss.HP_Bar_Color_Current.B -= 5;
            }
            else
            {
                Pool.Boss.HP_Bar_Color_Current.B = Pool.Boss.HP_Bar_Color_Target.B;
            }
        }
        /// <summary>
        /// The layers are drawn in call order: outline, background, shadow, then the coloured bar
        /// on top, followed by both face sprites.
        /// </summary>
        public static void Boss_DrawUI()
        {
            Data.SB.Draw(Data.lineTexture, Pool.Boss.HP_bar_Outline, Data.color_Boss_darkBlue);
            Data.SB.Draw(Data.lineTexture, Pool.Boss.HP_bar_Bkg, Color.Black);
            Data.SB.Draw(Data.lineTexture, Pool.Boss.HP_bar_Shadow, Data.color_Boss_darkBlue);
            Data.SB.Draw(Data.lineTexture, Pool.Boss.HP_bar, Pool.Boss.HP_Bar_Color_Current);

            Draw(Pool.Boss.faceUI_1);
            Draw(Pool.Boss.faceUI_2);
        }
        /// <summary>
        /// Hits are ignored for the whole Hit window. At zero HP the target stays at 0 but the
        /// state still becomes Hit, and the next Boss_Update sets Defeated again.
        /// </summary>
        public static void Boss_DealDamage()
        {
            // return if already hit
            if (Pool.Boss.state == BossState.Hit) { return; }

            if (Pool.Boss.HP_target > 0)
            {
                // Only HP_target drops here. HP_current and the bar width catch up gradually in
                // Boss_Update.
                Pool.Boss.HP_target -= 1;

                // Set health to bright
                Pool.Boss.HP_Bar_Color_Current.R = 255;
                // All three channels are set to 255 so the bar flashes white before fading back
                // toward HP_Bar_Color_Target.
                Pool.Boss.HP_Bar_Color_Current.G = 255;
                Pool.Boss.HP_Bar_Color_Current.B = 255;
            }

            Pool.Boss.anim.Frames = AnimationFrames.Enemy_Hovertank_Hit;
            // Resetting the counter also restarts the timing of the speed - 1 steering check in
            // Boss_Update.
            Pool.Boss.anim.counter = 0;
            Pool.Boss.state = BossState.Hit;

            // Spawn destroyed part
            Spawn_LevelObj_Mobile(Pool.Boss.sprite.X, Pool.Boss.sprite.Y + 16, ObjID.Enemy_Drone);

            // Each accepted hit also spawns an Enemy_Drone object 16 units below the boss sprite
            // before the sound plays.
            Soundfx_Play(Data.sfx_enemyHit);
        }
    }
}
