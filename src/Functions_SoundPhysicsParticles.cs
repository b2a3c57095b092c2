/*
 * Audio, physics and particle helpers for the game engine, all working through the shared Data and
 * Pool state. Music is started by Music_Play at zero volume and then ramped each frame by
 * Music_Fade, while sound effects get their volume, pitch and sometimes a fresh instance in
 * Soundfx_Play. Physics runs one Verlet-style step: velocity comes from the current and last
 * positions, and accelerations are added, damped and then cleared. Particles come from a fixed
 * pool. Spawn_Particle takes the first inactive slot and configures it through Particle_SetType,
 * and Particle_Update ages it and adds per-type accelerations that Physics consumes on its next
 * step.
 */
namespace BeautifulDemo
{
    using System;

    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Graphics;

    /// <summary>
    /// The various functions used by the game engine, conveniently uh... organized in a nice well decorated class. ;)
    /// </summary>
    public static partial class Functions
    {
        /// <summary>
        /// Does nothing: Game1.Draw draws the render target to the window.
        /// </summary>
        /// <param name="rt2d">The render target.</param>
        public static void Draw(RenderTarget2D rt2d)
        {
        }

        /// <summary>
        /// Fades the title music; Game1.Update calls it every frame.
        /// </summary>
        public static void Music_Update()
        {
            // Only the title instance is faded here. When Data.music_current points to another
            // instance, the title fades out and stops; when it is the title, it fades in.
            Music_Fade(Data.music_Title);
        }

        /// <summary>
        /// Fades the music instance up to the music volume while it is current, else down until it stops.
        /// </summary>
        /// <param name="SFI">The sound effect instance.</param>
        public static void Music_Fade(SoundEffectInstance SFI)
        {
            // Clamps the shared music volume to 0..1 before using it as the fade target. Any
            // out-of-range value written elsewhere is corrected on the next frame.
            if (Data.musicVolume < 0)
            {
                Data.musicVolume = 0;
            }
            else if (Data.musicVolume > 1)
            {
                Data.musicVolume = 1;
            }

            // An instance that is no longer current is faded down. Once it gets close to silence
            // it is stopped rather than pushed further.
            if (Data.music_current != SFI)
            {
                // The 0.001 margin keeps the subtraction from taking Volume below zero. With
                // fadeSpeed 0.05, a volume of 0.052 drops to 0.002, and on the next frame 0.002
                // fails the test, so the instance is stopped.
                if (SFI.Volume > Data.fadeSpeed + 0.001f)
                {
                    SFI.Volume -= Data.fadeSpeed;
                }
                else
                {
                    SFI.Stop();
                }
            }
            else
            {
                // Steps up while more than one fadeSpeed below the target, then snaps to it. With
                // musicVolume 0.8 and fadeSpeed 0.05, a volume of 0.77 is not below 0.75, so it is
                // set to 0.8. A target lowered below the current volume is also reached in one
                // snap.
                if (SFI.Volume < Data.musicVolume - Data.fadeSpeed)
                {
                    SFI.Volume += Data.fadeSpeed;
                }
                else
                {
                    SFI.Volume = Data.musicVolume;
                }
            }
        }

        /// <summary>
        /// Begins playback of the provided sound effect instance and handles various checking in Data.
        /// </summary>
        /// <param name="SFI">The sound effect instance to play.</param>
        public static void Music_Play(SoundEffectInstance SFI)
        {
            // With music disabled, nothing is started and music_current is left unchanged.
            if (!Data.PlayMusic)
            {
                return;
            }

            SFI.IsLooped = true;
            Data.music_current = SFI;
            Data.music_current.IsLooped = true;
            // Starting at zero volume lets Music_Fade ramp the new current instance up to
            // musicVolume over later frames.
            Data.music_current.Volume = 0;
            Data.music_current.Play();
        }

        /// <summary>
        /// Plays a sound effect instance at the sound effect volume, picking a new instance for explosions, bullets and enemy lasers.
        /// </summary>
        /// <param name="Ins">The sound effect instance.</param>
        public static void Soundfx_Play(SoundEffectInstance Ins)
        {
            // Sound effects are muted globally by this flag. A null instance is also ignored
            // further down.
            if (!Data.PlaySoundfx)
            {
                return;
            }
            
            if (Ins != null)
            {
                // Jump and slide reuse their shared instance and only get a random pitch step in
                // multiples of 0.1, starting at 0.
                if ((Ins == Data.sfx_hero_jump) || (Ins == Data.sfx_hero_slide))
                {
                    Ins.Pitch = Rand.Next(0, 4) * 0.1f;                  
                }
                // The explosion, bullet and enemy laser instances act as markers. A new instance
                // is created from a source effect, so overlapping shots and explosions play side
                // by side instead of restarting one shared instance.
                if (Ins == Data.sfx_explosion)
                {
                    // The draw picks one of three explosion sources for the values 1, 2 or 3. The
                    // pitch is then set on the newly created instance.
                    int randpick = Rand.Next(1, 4);

                    if (randpick == 1)
                    {
                        Ins = Data.sfx_explosion_A_Src.CreateInstance();
                    }
                    else if (randpick == 2)
                    {
                        Ins = Data.sfx_explosion_B_Src.CreateInstance();
                    }
                    else if (randpick == 3)
                    {
                        Ins = Data.sfx_explosion_C_Src.CreateInstance();
                    }

                    Ins.Pitch = Rand.Next(0, 10) * 0.1f;
                }
                else if (Ins == Data.sfx_bullet)
                {
                    Ins = Data.sfx_bulletSrc.CreateInstance();
                }
                else if (Ins == Data.sfx_enemyLaser)
                {
                    Ins = Data.sfx_enemyLaserSrc.CreateInstance();
                }

                Ins.IsLooped = false;

                // Clamps the shared effect volume to 0..1, the same way Music_Fade clamps the
                // music volume, before it is applied.
                if (Data.sfxVolume < 0)
                {
                    Data.sfxVolume = 0;
                }
                else if (Data.sfxVolume > 1)
                {
                    Data.sfxVolume = 1;
                }

                Ins.Volume = Data.sfxVolume;
                Ins.Play();
            }
        }

        /// <summary>
        /// Handles the actual physics calculations for ComponentPhysics and is typically called within the ComponentPhysics class function for accessibility.
        /// </summary>
        /// <param name="Comp">The component physics container.</param>
        public static void Physics(ComponentPhysics Comp)
        {
            // A pinned component is held in place. Setting last and projected to current means the
            // velocity derived from current minus last is zero when it is later unpinned, so it
            // does not jump.
            if (Comp.pinned)
            {
                Comp.projectedX = Comp.lastX = Comp.currentX;
                Comp.projectedY = Comp.lastY = Comp.currentY;
                return;
            }

            // Gravity is scaled by mass, so a mass of 0.001 barely falls while a mass of 1 gets
            // the full Data.gravity. Particle types that subtract Data.gravity themselves cancel
            // it exactly only at mass 1.
            Comp.accY += Comp.mass * Data.gravity;
            Comp.accX += 0 / Comp.mass; ////Not used but added for future use.

            // Velocity is not stored between steps. It is derived from the distance moved since
            // the last position, as in Verlet integration.
            Comp.velX = Comp.currentX - Comp.lastX;
            Comp.velY = Comp.currentY - Comp.lastY;

            // Friction damps both the accumulated forces and the derived velocity each step.
            Comp.accX *= Data.friction;
            Comp.accY *= Data.friction;
            Comp.velX *= Data.friction;
            Comp.velY *= Data.friction;

            // The terminal velocity cap is compared only against positive values on each axis.
            if (Comp.velX > Data.terminalVelocity)
            {
                Comp.velX = Data.terminalVelocity;
            }

            if (Comp.velY > Data.terminalVelocity)
            {
                Comp.velY = Data.terminalVelocity;
            }

            // Snaps tiny velocities to zero so near-resting objects stop creeping. For example,
            // with friction 0.8, a velX of 0.1 becomes 0.08, which is under 0.09 and is cleared.
            if (Math.Abs(Comp.velX) < 0.09f)
            {
                Comp.velX = 0;
            }

            if (Math.Abs(Comp.velY) < 0.09f)
            {
                Comp.velY = 0;
            }

            // Only the projected position is computed here; current and last are not moved in this
            // method.
            Comp.projectedX = Comp.currentX + Comp.velX + Comp.accX;
            Comp.projectedY = Comp.currentY + Comp.velY + Comp.accY;

            // Accelerations last a single step, so forces such as the particle drifts in
            // Particle_Update must be added again every frame.
            Comp.accX = 0;
            Comp.accY = 0;
        }

        /// <summary>
        /// Resets the object pools. This should be called once upon starting the game level.
        /// </summary>
        public static void Pool_Reset()
        {
            // Each pool is a fixed array whose slots are reused. Resetting only clears the active
            // flags, so Spawn_Particle and similar code will find them free again.
            for (int i = 0; i < Pool.Objects_StationaryCount; i++)
            {
                Pool.Objects_Stationary[i].active = false;
            }

            for (int i = 0; i < Pool.Objects_MobileCount; i++)
            {
                Pool.Objects_Mobile[i].active = false;
            }

            for (int i = 0; i < Pool.ParticlesCount; i++)
            {
                Pool.Particles[i].active = false;
            }

            for (int i = 0; i < Pool.SpriteObjsCount; i++)
            {
                Pool.SpriteObjs[i].active = false;
            }

            for (int i = 0; i < Pool.ProjectilesCount; i++)
            {
                Pool.Projectiles[i].active = false;
            }

            // Point masses and lines are not pooled. They are replaced with new empty lists
            // instead of being deactivated.
            Pool.PointMassList = new System.Collections.Generic.List<System.Collections.Generic.List<PointMass>>();
            Pool.Lines = new System.Collections.Generic.List<Line>();
        }

        /// <summary>
        /// Centers the origin.
        /// </summary>
        /// <param name="Sprite">The component sprite.</param>
        public static void Sprite_CenterOrigin(ComponentSprite Sprite)
        {
            // Sets the origin to half the draw rectangle, so a 16 by 16 rectangle gets origin (8,
            // 8). drawRec must already be sized for this to be correct.
            Sprite.origin.X = Sprite.drawRec.Width * 0.5f;
            Sprite.origin.Y = Sprite.drawRec.Height * 0.5f;
        }

        /// <summary>
        /// Toggles Hero invincibility.
        /// </summary>
        public static void InvincibilityToggle()
        {
            if (Data.Invincible)
            {
                Data.Invincible = false;
            }
            else
            {
                Data.Invincible = true;
            }
        }

        /// <summary>
        /// Toggles the DrawDebug functionality.
        /// </summary>
        public static void DebugToggle()
        {
            if (Data.DrawDebug)
            {
                Data.DrawDebug = false;
            }
            else
            {
                Data.DrawDebug = true;
            }
        }

        /// <summary>
        /// Toggles Hero hitbox's being drawn.
        /// </summary>
        public static void DrawHitboxesToggle()
        {
            if (Data.DrawHitboxes)
            {
                Data.DrawHitboxes = false;
            }
            else
            {
                Data.DrawHitboxes = true;
            }
        }

        /// <summary>
        /// Orthogonal to physics for particles. Used to clean up the Update method for Particle objects.
        /// </summary>
        /// <param name="Part">The particle object.</param>
        public static void Particle_Update(Particle Part)
        {
            // The particle is deactivated once lifeCounter reaches life, but the type-specific
            // code below still runs for that final frame.
            Part.lifeCounter++;
            if (Part.lifeCounter >= Part.life)
            {
                Part.active = false;
            }

            if (Part.ID == ParticleID.Bullet_Casing)
            {
                // Casings start with alpha 3 (from Particle_SetType), so they stay above 1 for
                // about 20 frames before visibly fading. An alpha pushed slightly below zero is
                // reset to 0 on the next frame.
                if (Part.sprite.alpha > 0)
                {
                    Part.sprite.alpha -= 0.1f;
                }
                else
                {
                    Part.sprite.alpha = 0;
                }
            }
            else if (Part.ID == ParticleID.Dot_WhiteSparkle)
            {
                // Sparkles start at alpha 2.5 and lose 0.1 per frame, reaching zero around frame
                // 25 of their 30-frame life.
                if (Part.sprite.alpha > 0)
                {
                    Part.sprite.alpha -= 0.1f;
                }
                else
                {
                    Part.sprite.alpha = 0;
                }
            }
            else if (Part.ID == ParticleID.Dot_WhiteRain)
            {
                if (Part.sprite.alpha > 0)
                {
                    Part.sprite.alpha -= 0.01f;
                }
                else
                {
                    Part.sprite.alpha = 0;
                }

                // About one frame in ten adds a random sideways push of up to 0.2 either way,
                // scaled by 0.02 steps.
                if (Functions.Rand.Next(0, 101) > 90)
                {
                    Part.physics.accX += Functions.Rand.Next(-10, 10 + 1) * 0.02f;
                }

                // With mass 1, this cancels the gravity that Physics adds, so only the random
                // upward or downward terms move the rain dot vertically.
                Part.physics.accY -= Data.gravity;

                if (Functions.Rand.Next(0, 101) > 50)
                {
                    Part.physics.accY += Functions.Rand.Next(5, 10) * 0.005f;
                }
            }
            else if (Part.ID == ParticleID.Fire)
            {
                // Fire starts at alpha 3 and loses 0.06 per frame, so it reaches zero after 50
                // frames, matching its life of 50.
                if (Part.sprite.alpha > 0)
                {
                    Part.sprite.alpha -= 0.06f;
                }
                else
                {
                    Part.sprite.alpha = 0;
                }              

                // Roughly one frame in ten gives a negative vertical kick of up to 0.9, making
                // flames flicker. Their mass of 0.001 leaves gravity almost nil.
                if (Functions.Rand.Next(0, 101) > 90)
                {
                    Part.physics.accY -= Functions.Rand.Next(1, 10) * 0.1f;
                }                
            }
            else if (Part.ID == ParticleID.Debris)
            {
                // Every frame, debris tries to spawn a Fire particle at its position, at 40
                // percent chance and with a small random push, leaving a trail. Each flame uses
                // another free pool slot.
                float randOffsetX = Functions.Rand.Next(-1, 2) * 0.5f;
                float randOffsetY = Functions.Rand.Next(-6, -2) * 0.3f;

                Functions.Spawn_Particle(Part.sprite.X + 0, Part.sprite.Y + 0, ParticleID.Fire, 40, randOffsetX, randOffsetY);
            }
            else if (Part.ID == ParticleID.Dot_Pink_DigiCrawl)
            {
                // This type deactivates itself when alpha runs out. A start of 0.5 empties after
                // about 167 frames, before the 255-frame life, while a start of 1.0 would need
                // about 333 frames, so life ends it first.
                if (Part.sprite.alpha > 0)
                {
                    Part.sprite.alpha -= 0.003f;
                }
                else
                {
                    Part.sprite.alpha = 0;
                    Part.active = false;
                }

                // Shrinks from its spawn scale of 2 by 0.02 per frame, reaching 1 after 50 frames,
                // then holds at 1.
                if (Part.sprite.scale > 1)
                {
                    Part.sprite.scale -= 0.02f;
                }
                else
                {
                    Part.sprite.scale = 1;
                }                

                Part.physics.accY -= Data.gravity;

                // accX is assigned rather than added, pushing the dot further in whichever
                // direction it already moves. A velX of exactly zero leaves accX untouched, so any
                // push set earlier is still applied by Physics.
                if (Part.physics.velX > 0)
                {
                    Part.physics.accX = Rand.Next(1, 10) * 0.007f;
                }
                else if (Part.physics.velX < 0)
                {
                    Part.physics.accX = Rand.Next(1, 10) * 0.007f * -1.0f;
                }

                // About one frame in twenty gives a vertical kick of 0.4, upward or downward with
                // even odds.
                if (Functions.Rand.Next(0, 101) > 95)
                {
                    if (Functions.Rand.Next(0, 101) > 50)
                    {
                        Part.physics.accY += 0.4f;
                    }
                    else
                    {
                        Part.physics.accY += -0.4f;
                    }
                }
            }
        }

        /// <summary>
        /// Primarily used by the Spawn_Particle function but can be called on any Particle object. This sets it's ID then initializes all the variables idea for it based on it's given ID.
        /// </summary>
        /// <param name="Part">The particle object.</param>
        /// <param name="ID">The id.</param>
        public static void Particle_SetType(Particle Part, ParticleID ID)
        {
            // Pooled particles keep the values from their last use, so the common fields are reset
            // first. Pinned defaults to true, and only types that set pinned false are moved by
            // Physics.
            Part.ID = ID;
            Part.sprite.texture = Data.Assets_mainSheet;
            Part.physics.accY = Part.physics.accX = 0;
            Part.physics.velX = Part.physics.velY = 0;
            Part.physics.mass = 1;
            Part.physics.pinned = true;
            Part.sprite.layer = Data.Layer_Particle_BehindHero;
            Part.sprite.alpha = 1;
            Part.sprite.flipHorizontally = false;
            Part.sprite.rotation = Rotation.None;
            Part.anim.index = 0;
            Part.anim.loops = false;
            Part.sprite.scale = 1;

            if (Part.ID == ParticleID.Pop)
            {
                 Part.anim.Frames = AnimationFrames.Particle_Pop;
                 Part.sprite.drawRec.Width = 16;
                 Part.sprite.drawRec.Height = 16;
                 Part.anim.speed = 5;
                 Part.life = 10;  
            }
            else if (Part.ID == ParticleID.Smoke)
            {
                Part.anim.Frames = AnimationFrames.Particle_Smoke;
                Part.sprite.drawRec.Width = 8;
                Part.sprite.drawRec.Height = 8;
                Part.anim.index = 0;
                Part.anim.speed = 5;

                // A 50/50 draw picks animation speed 3 or 5. The life is tied to it (speed times
                // 4, giving 12 or 20), and the sprite is flipped at random for variety.
                if (Functions.Rand.Next(0, 101) > 50)
                {
                    Part.anim.speed = 3;
                }

                Part.life = (byte)(Part.anim.speed * 4);
                if (Functions.Rand.Next(0, 101) > 50)
                {
                    Part.sprite.flipHorizontally = true;
                }
                else
                {
                    Part.sprite.flipHorizontally = false;
                }

                Part.sprite.layer = Data.Layer_Particle_InFrontHero;
            }
            else if (Part.ID == ParticleID.Dash)
            {
                Part.anim.Frames = AnimationFrames.Particle_Dash;
                Part.sprite.drawRec.Width = 8;
                Part.sprite.drawRec.Height = 8;
                Part.anim.speed = 6;
                Part.life = 4 * 6;
            }
            else if (Part.ID == ParticleID.Stars)
            {
                Part.anim.Frames = AnimationFrames.Particle_Stars;
                Part.sprite.drawRec.Width = 8;
                Part.sprite.drawRec.Height = 8;
                Part.anim.speed = 6;
                Part.life = 4 * 6;
                Part.sprite.layer = Data.Layer_Particle_InFrontHero;
            }
            else if (Part.ID == ParticleID.BloodSpatter_Green)
            {
                Part.anim.Frames = AnimationFrames.Particle_BloodSpatter_Green;
                Part.sprite.drawRec.Width = 16;
                Part.sprite.drawRec.Height = 16;
                Part.anim.speed = 5;
                Part.life = (byte)(Part.anim.speed * 12);
                Part.sprite.layer = Data.Layer_Particle_InFrontHero;
            }
            else if (Part.ID == ParticleID.BloodSpatter_Red)
            {
                Part.anim.Frames = AnimationFrames.Particle_BloodSpatter_Red;
                Part.sprite.drawRec.Width = 16;
                Part.sprite.drawRec.Height = 16;
                Part.anim.speed = 5;
                Part.life = (byte)(Part.anim.speed * 12);
                Part.sprite.layer = Data.Layer_Particle_InFrontHero;
            }
            else if (Part.ID == ParticleID.Bullet_Impact)
            {
                Part.anim.Frames = AnimationFrames.Particle_BulletImpact;
                Part.sprite.drawRec.Width = 8;
                Part.sprite.drawRec.Height = 8;
                Part.anim.speed = 6;
                Part.life = 2 * 6;
                Part.sprite.layer = Data.Layer_Particle_InFrontHero;
            }
            else if (Part.ID == ParticleID.Bullet_Casing)
            {
                Part.anim.Frames = AnimationFrames.Particle_BulletCasing;
                Part.sprite.layer = Data.Layer_Particle_InFrontHero;
                Part.sprite.drawRec.Width = 8;
                Part.sprite.drawRec.Height = 8;
                Part.anim.speed = 4;
                Part.life = (byte)(Part.anim.speed * 20);
                Part.anim.loops = true;
                // Alpha above 1 buys a delay before the fade in Particle_Update becomes visible.
                // Fire and the white sparkle use the same trick.
                Part.sprite.alpha = 3;
                Part.physics.pinned = false;
                Part.physics.mass = 0.25f;
            }
            else if (Part.ID == ParticleID.LaserBlast)
            {
                Part.anim.Frames = AnimationFrames.Particle_LaserBlast;
                Part.sprite.drawRec.Width = 16;
                Part.sprite.drawRec.Height = 16;
                Part.anim.speed = 2;
                Part.life = (byte)(Part.anim.speed * 5);
                Part.sprite.layer = Data.Layer_Particle_InFrontHero;
            }
            else if (Part.ID == ParticleID.Dot_WhiteSparkle)
            {
                Part.anim.Frames = AnimationFrames.Particle_WhiteDot;
                Part.sprite.drawRec.Width = 8;
                Part.sprite.drawRec.Height = 8;
                Part.sprite.layer = Data.Layer_Particle_InFrontHero;
                Part.anim.speed = 3;
                Part.sprite.alpha = 2.5f;
                Part.physics.pinned = false;
                Part.physics.mass = 0.001f;
                Part.life = (byte)(Part.anim.speed * 10);
                Part.anim.loops = true;
            }
            else if (Part.ID == ParticleID.Dot_WhiteRain)
            {
                Part.anim.Frames = AnimationFrames.Particle_WhiteDot;
                Part.sprite.drawRec.Width = 8;
                Part.sprite.drawRec.Height = 8;
                Part.sprite.layer = Data.Layer_Particle_InFrontHero;
                Part.anim.speed = 6;
                Part.sprite.alpha = 1;
                Part.physics.pinned = false;
                Part.physics.mass = 1.0f;
                Part.life = 100;
                Part.anim.loops = true;
            }
            else if (Part.ID == ParticleID.Dot_Pink_DigiCrawl)
            {
                Part.anim.Frames = AnimationFrames.Particle_PinkDot;
                Part.sprite.drawRec.Width = 8;
                Part.sprite.drawRec.Height = 8;
                Part.sprite.layer = Data.Layer_Particle_InFrontHero;
                Part.anim.speed = 10;
                // The starting alpha varies per dot in 0.1 steps from 0.5. This sets how long the
                // fade in Particle_Update takes before the dot deactivates itself.
                Part.sprite.alpha = Functions.Rand.Next(5, 13) * 0.1f;
                Part.physics.pinned = false;
                Part.physics.mass = 1.0f;
                Part.life = 255;
                Part.anim.loops = true;
                Part.sprite.scale = 2.0f;
            }
            else if (Part.ID == ParticleID.Jump)
            {
                Part.anim.Frames = AnimationFrames.Particle_Jump;
                Part.sprite.drawRec.Width = 16;
                Part.sprite.drawRec.Height = 16;
                Part.anim.speed = 5;
                Part.life = 4 * 5;
            }
            else if (Part.ID == ParticleID.WallClimb)
            {
                Part.anim.Frames = AnimationFrames.Particle_WallClimb;
                Part.sprite.drawRec.Width = 8;
                Part.sprite.drawRec.Height = 8;
                Part.anim.index = 0;
                Part.sprite.layer = Data.Layer_Particle_InFrontHero;
                Part.anim.speed = 6;

                // Like smoke, the speed is 6 or 3 at even odds, and the life is twice the speed.
                if (Functions.Rand.Next(0, 101) > 50)
                {
                    Part.anim.speed = 3;
                }

                Part.life = (byte)(Part.anim.speed * 2);
                if (Functions.Rand.Next(0, 101) > 50)
                {
                    Part.sprite.flipHorizontally = true;
                }
                else
                {
                    Part.sprite.flipHorizontally = false;
                }
            }
            else if (Part.ID == ParticleID.WallSlide)
            {
                Part.anim.Frames = AnimationFrames.Particle_WallSliding;
                Part.sprite.drawRec.Width = 8;
                Part.sprite.drawRec.Height = 8;
                Part.anim.index = 0;
                Part.anim.speed = 5;
                Part.life = 4 * 5;
                Part.sprite.layer = Data.Layer_Particle_InFrontHero;
            }
            else if (Part.ID == ParticleID.Fire)
            {
                Part.anim.Frames = AnimationFrames.Particle_Fire;
                Part.sprite.drawRec.Width = 8;
                Part.sprite.drawRec.Height = 8;
                Part.sprite.layer = Data.Layer_Particle_InFrontHero;
                Part.anim.speed = 5;
                Part.sprite.alpha = 3;
                Part.physics.pinned = false;
                Part.physics.mass = 0.001f;
                Part.life = 50;
                Part.anim.loops = false;
            }
            else if (Part.ID == ParticleID.Debris)
            {
                Part.anim.Frames = AnimationFrames.Particle_Debris;
                Part.sprite.drawRec.Width = 8;
                Part.sprite.drawRec.Height = 8;
                Part.sprite.layer = Data.Layer_Particle_InFrontHero;
                Part.anim.speed = 5;
                Part.sprite.alpha = 1;
                Part.physics.pinned = false;
                Part.physics.mass = 0.3f;
                // The random life gives each piece of debris a different duration, and with it the
                // length of its fire trail.
                Part.life = (byte)Rand.Next(45, 70);              
                Part.anim.loops = true;
            }
            else if (Part.ID == ParticleID.ExclamationPoint)
            {
                Part.anim.Frames = AnimationFrames.Particle_ExclamationPoint;
                Part.sprite.drawRec.Width = 16;
                Part.sprite.drawRec.Height = 16;
                Part.life = 30;
                Part.physics.mass = 0.1f;
                Part.physics.pinned = false;
            }

            // Shows the first frame of the chosen animation right away, before any animation
            // update runs.
            Part.sprite.currentFrame = Part.anim.Frames[0];
        }

        /// <summary>
        /// Spawns a particle of a given ID at the specified coordinates and given random chance of spawning.
        /// </summary>
        /// <param name="X">The x position to spawn it.</param>
        /// <param name="Y">The y position to spawn it.</param>
        /// <param name="ID">The particle ID.</param>
        /// <param name="ChanceOfSpawning">The chance of spawning.</param>
        public static void Spawn_Particle(float X, float Y, ParticleID ID, int ChanceOfSpawning)
        {
            // ChanceOfSpawning acts as a percentage: the spawn is skipped when the random draw
            // exceeds it. Particle_Update spawns fire from debris with 40.
            if (Rand.Next(0, 101) > ChanceOfSpawning)
            {
                return;
            }

            // Takes the first inactive slot. When every slot is active, the call returns without
            // spawning anything.
            for (int i = 0; i < Pool.ParticlesCount; i++)
            {
                if (!Pool.Particles[i].active)
                {
                    Pool.Particles[i].active = true;
                    // The type is set before the position, since Particle_SetType resets the
                    // physics fields. The physics is aligned to the point first and the sprite is
                    // then aligned to the physics.
                    Particle_SetType(Pool.Particles[i], ID);
                    Pool.Particles[i].lifeCounter = 0;
                    Pool.Particles[i].anim.counter = 0;
                    Pool.Particles[i].anim.index = 0;
                    Align(Pool.Particles[i].physics, X, Y);
                    Align(Pool.Particles[i].sprite, Pool.Particles[i].physics);
                    return;
                }
            }
        }

        /// <summary>
        /// Spawns a particle with a defined/defining acceleration value to it's velocity in the X and Y direction.
        /// </summary>
        /// <param name="X">The x position to spawn it.</param>
        /// <param name="Y">The y position to spawn it.</param>
        /// <param name="ID">The particle ID.</param>
        /// <param name="ChanceOfSpawning">The chance of spawning.</param>
        /// <param name="accX">The acc x.</param>
        /// <param name="accY">The acc y.</param>
        public static void Spawn_Particle(float X, float Y, ParticleID ID, int ChanceOfSpawning, float accX, float accY)
        {
            if (Rand.Next(0, 101) > ChanceOfSpawning)
            {
                return;
            }

            for (int i = 0; i < Pool.ParticlesCount; i++)
            {
                if (!Pool.Particles[i].active)
                {
                    Pool.Particles[i].active = true;
                    Particle_SetType(Pool.Particles[i], ID);
                    Pool.Particles[i].lifeCounter = 0;
                    Pool.Particles[i].anim.counter = 0;
                    Pool.Particles[i].anim.index = 0;
                    Align(Pool.Particles[i].physics, X, Y);
                    Align(Pool.Particles[i].sprite, Pool.Particles[i].physics);
                    // The acceleration is written after Particle_SetType, because that call zeroes
                    // it. Physics applies it on one step and then clears it, so it works as an
                    // initial push rather than a lasting force.
                    Pool.Particles[i].physics.accX = accX;
                    Pool.Particles[i].physics.accY = accY;
                    return;
                }
            }
        }
    }
}
