/*
 * Moves the hero through one physics step and handles the hero's other state changes.
 * Hero_CheckCollisions checks the projected position against active stationary objects and commits
 * the full move, only the vertical or horizontal part, or none. It then reacts to wall contact,
 * ceiling bumps and landings. The other methods set jump, dash, climb and damage state, keep the
 * hero inside the level, and teleport or kill the hero. All of them read and write the shared
 * Pool.Hero record, so the order of calls within a frame decides which write wins.
 */
using System;

namespace BeautifulDemo
{
    public static partial class Functions
    {
        public static void Hero_CheckCollisions()
        {
            // The three flags are cleared at the start of each call, so they only reflect the
            // current frame's candidate moves.
            collision_Xaxis = false;
            collision_Yaxis = false;
            collision_XYaxis = false;

            // Copy the hitbox.
            hitbox_X.Width = Pool.Hero.hitbox.Width;
            // Each of the three test boxes takes the hero's size. Only their positions differ:
            // X-only move, Y-only move, and both together.
            hitbox_X.Height = Pool.Hero.hitbox.Height;
            hitbox_Y.Width = Pool.Hero.hitbox.Width;
            hitbox_Y.Height = Pool.Hero.hitbox.Height;
            hitbox_XY.Width = Pool.Hero.hitbox.Width;
            hitbox_XY.Height = Pool.Hero.hitbox.Height;

            // Offset current copy's projections, depending on facing direction.
            if (!Pool.Hero.sprite.flipHorizontally)
            {
                // The horizontal projection is floored when facing unflipped and ceiled when
                // flipped. The box snaps to whole pixels, rounded differently depending on facing;
                // vertical projections are always ceiled. Example: projectedX + offsetX = 40.6
                // gives 40 unflipped and 41 flipped.
                hitbox_X.X = (float)Math.Floor(Pool.Hero.physics.projectedX + Pool.Hero.hitbox.offsetX);
                hitbox_X.Y = Pool.Hero.hitbox.Y;

                // The Y-only box keeps the current hitbox X (rounded), so it tests vertical motion
                // alone.
                hitbox_Y.X = (float)Math.Floor(Pool.Hero.hitbox.X);
                hitbox_Y.Y = (float)Math.Ceiling(Pool.Hero.physics.projectedY + Pool.Hero.hitbox.offsetY);

                hitbox_XY.X = (float)Math.Floor(Pool.Hero.physics.projectedX + Pool.Hero.hitbox.offsetX);
                hitbox_XY.Y = (float)Math.Ceiling(Pool.Hero.physics.projectedY + Pool.Hero.hitbox.offsetY);
            }
            else
            {
                hitbox_X.X = (float)Math.Ceiling(Pool.Hero.physics.projectedX + Pool.Hero.hitbox.offsetX);
                hitbox_X.Y = Pool.Hero.hitbox.Y;

                hitbox_Y.X = (float)Math.Ceiling(Pool.Hero.hitbox.X);
                hitbox_Y.Y = (float)Math.Ceiling(Pool.Hero.physics.projectedY + Pool.Hero.hitbox.offsetY);

                hitbox_XY.X = (float)Math.Ceiling(Pool.Hero.physics.projectedX + Pool.Hero.hitbox.offsetX);
                hitbox_XY.Y = (float)Math.Ceiling(Pool.Hero.physics.projectedY + Pool.Hero.hitbox.offsetY);
            }

            // Check for collisions with Stationary Objs.
            for (c = 0; c < Pool.Objects_StationaryCount; c++)
            {
                // An object is tested only when both the object and its hitbox are active. The
                // counter c is not declared here, so it is shared state rather than a local.
                if (Pool.Objects_Stationary[c].active && Pool.Objects_Stationary[c].hitbox.active)
                {
                    if (Intersects(hitbox_X, Pool.Objects_Stationary[c].hitbox))
                    {
                        collision_Xaxis = true;
                    }
                    if (Intersects(hitbox_Y, Pool.Objects_Stationary[c].hitbox))
                    {
                        collision_Yaxis = true;

                        // When several objects block vertically, this holds the Y of the last one
                        // in pool order. The landing-versus-ceiling test below uses that value.
                        Y_Axis_Collision_ObjPos = Pool.Objects_Stationary[c].hitbox.Y;
                    }
                    if (Intersects(hitbox_XY, Pool.Objects_Stationary[c].hitbox))
                    {
                        collision_XYaxis = true;
                    }
                }
            }

            // Resolution priority is full move, then vertical only, then horizontal only, then no
            // move. A diagonal move into a wall therefore still lets the hero fall or rise along
            // it.
            if (collision_XYaxis == false)
            {
                // No collision after applying projection: apply projection
                Pool.Hero.hitbox.X = hitbox_XY.X;
                Pool.Hero.hitbox.Y = hitbox_XY.Y;
                Pool.Hero.physics.lastX = Pool.Hero.physics.currentX;
                Pool.Hero.physics.currentX = Pool.Hero.physics.projectedX;
                Pool.Hero.physics.lastY = Pool.Hero.physics.currentY;
                Pool.Hero.physics.currentY = Pool.Hero.physics.projectedY;
            }
            else if (collision_Yaxis == false)
            {
                Pool.Hero.hitbox.X = hitbox_Y.X;
                Pool.Hero.hitbox.Y = hitbox_Y.Y;
                Pool.Hero.physics.lastY = Pool.Hero.physics.currentY;
                Pool.Hero.physics.currentY = Pool.Hero.physics.projectedY;
                // Horizontal motion is cancelled by rewinding projectedX to the previous lastX
                // before lastX is updated to the unchanged currentX.
                Pool.Hero.physics.projectedX = Pool.Hero.physics.lastX;
                Pool.Hero.physics.lastX = Pool.Hero.physics.currentX;
                if (Pool.Hero.grabbedPointMass != null)
                {
                    // Releasing the grabbed point mass whenever a move is partly or fully blocked
                    // means a blocked hero lets go of what it holds.
                    Pool.Hero.grabbedPointMass = null;
                }
            }
            else if (collision_Xaxis == false)
            {
                Pool.Hero.hitbox.X = hitbox_X.X;
                Pool.Hero.hitbox.Y = hitbox_X.Y;
                Pool.Hero.physics.lastX = Pool.Hero.physics.currentX;
                Pool.Hero.physics.currentX = Pool.Hero.physics.projectedX;
                // Vertical motion is cancelled by pulling projectedY back to the unchanged
                // currentY.
                Pool.Hero.physics.projectedY = Pool.Hero.physics.currentY;
                Pool.Hero.physics.lastY = Pool.Hero.physics.currentY;
                if (Pool.Hero.grabbedPointMass != null)
                {
                    Pool.Hero.grabbedPointMass = null;
                }
            }
            else
            {
                // No move.
                Pool.Hero.physics.projectedX = Pool.Hero.physics.lastX;
                // currentX and currentY are left as they were. Only the projections and last
                // positions are reset, so the next step starts from the same spot.
                Pool.Hero.physics.projectedY = Pool.Hero.physics.currentY;
                Pool.Hero.physics.lastX = Pool.Hero.physics.currentX;
                Pool.Hero.physics.lastY = Pool.Hero.physics.currentY;

                if (Pool.Hero.grabbedPointMass != null)
                {
                    Pool.Hero.grabbedPointMass = null;
                }
            }

            // Wall-slide particles spawn only while falling. The X offset switches side with
            // facing so the dust appears at the touched wall.
            if (collision_Xaxis)
            {
                if (Pool.Hero.state == HeroState.Falling)
                {
                    if (!Pool.Hero.sprite.flipHorizontally)
                    {
                        Spawn_Particle(Pool.Hero.sprite.X - 5, Pool.Hero.sprite.Y + 30, ParticleID.WallSlide, 50);
                    }
                    else
                    {
                        Spawn_Particle(Pool.Hero.sprite.X + 10, Pool.Hero.sprite.Y + 30, ParticleID.WallSlide, 50);
                    }
                }
            }

            if (collision_Yaxis)
            {
                // The obstacle's Y is compared with the hitbox Y, which was just moved by the
                // resolution above. A smaller Y counts as hitting an underside; anything else
                // counts as a landing.
                if (Y_Axis_Collision_ObjPos < Pool.Hero.hitbox.Y)
                {
                    // Has bumped the hero against a platform's underside.
                    if (!(Pool.Hero.state == HeroState.Dead) & !(Pool.Hero.state == HeroState.Hit))
                    {
                        Pool.Hero.state = HeroState.Falling;
                    }
                }
                else
                {
                    // Has collided with a platform (has landed).
                    Hero_ResetJump();
                    Hero_ResetDash();
                    // Hero_ResetDash, called just above, already sets this counter to dashWait.
                    // The effect is to refill the dash wait on each landing.
                    Pool.Hero.dashWaitCounter = Pool.Hero.dashWait;
                    if (Pool.Hero.state != HeroState.Sliding)
                    {
                        if (Pool.Hero.state == HeroState.Dashing)
                        {
                            // Hero_EndDash sets Falling and spawns its particles. The state is
                            // overwritten to Idle right after, so a dash that hits ground ends
                            // grounded.
                            Hero_EndDash();
                            Pool.Hero.state = HeroState.Idle;
                            Pool.Hero.anim.index = 0;
                        }
                        else if (Pool.Hero.state != HeroState.Idle && Pool.Hero.state != HeroState.Moving && Pool.Hero.state != HeroState.Punching)
                        {
                            if (Pool.Hero.state != HeroState.Dead)
                            {
                                if (Pool.Hero.state != HeroState.Hit)
                                {
                                    Pool.Hero.state = HeroState.Idle;
                                    // Index 1 rather than 0 starts the idle animation one frame in
                                    // after a landing.
                                    Pool.Hero.anim.index = 1;

                                    Spawn_Particle(Pool.Hero.sprite.X - 1, Pool.Hero.sprite.Y + 27, ParticleID.Smoke, 100);
                                    Spawn_Particle(Pool.Hero.sprite.X + 7, Pool.Hero.sprite.Y + 27, ParticleID.Smoke, 100);
                                    Soundfx_Play(Data.sfx_hero_land);
                                }
                            }
                        }
                    }
                }
            }

            // The grab box follows the resolved position. The int cast truncates toward zero
            // before the offset is added.
            Pool.Hero.grabBox.X = (int)Pool.Hero.physics.currentX + Pool.Hero.grabBox.offsetX;
            Pool.Hero.grabBox.Y = (int)Pool.Hero.physics.currentY + Pool.Hero.grabBox.offsetY;
        }

        public static void Hero_AlignSprite()
        {
            // The sprite takes the committed position with fractions truncated. It should run
            // after collision resolution so the drawn position matches the physics.
            Pool.Hero.sprite.X = (int)Pool.Hero.physics.currentX;
            Pool.Hero.sprite.Y = (int)Pool.Hero.physics.currentY;
        }

        /// <summary>
        /// Zeroing jumpCounter marks the jump as used until Hero_ResetJump sets it back to jumpWait
        /// on landing.
        /// </summary>
        public static void Hero_FinalizeJump()
        {
            Pool.Hero.jumpCounter = 0;
            // A jump from Idle or Moving shows the ground jump particle. Any other state, such as
            // a mid-air jump, shows the dash particle slightly lower.
            if (Pool.Hero.state == HeroState.Idle || Pool.Hero.state == HeroState.Moving)
            {
                Spawn_Particle(Pool.Hero.sprite.X, Pool.Hero.sprite.Y + 17, ParticleID.Jump, 100);
            }
            else
            {
                Spawn_Particle(Pool.Hero.sprite.X, Pool.Hero.sprite.Y + 22, ParticleID.Dash, 100);
            }
            Pool.Hero.state = HeroState.Jumping;
            Pool.Hero.sprite.currentFrame = AnimationFrames.Hero_Jumping[0];
            Pool.Hero.anim.Frames = AnimationFrames.Hero_Jumping;
            Pool.Hero.anim.index = 0;
            Soundfx_Play(Data.sfx_hero_jump);
        }

        public static void Teleport_Hero(float X, float Y)
        {
            // Setting current, projected and last to the same point leaves no implied motion. The
            // next collision check then sees a zero-length move.
            Pool.Hero.physics.currentX = X;
            Pool.Hero.physics.currentY = Y;
            Pool.Hero.physics.projectedX = X;
            Pool.Hero.physics.projectedY = Y;
            Pool.Hero.physics.lastX = X;
            Pool.Hero.physics.lastY = Y;
            // Align syncs the sprite and hitbox to the new physics position. Motion is zeroed so
            // the hero arrives at rest in Idle.
            Align(Pool.Hero.sprite, Pool.Hero.hitbox, Pool.Hero.physics);
            Pool.Hero.hitbox.active = true;
            Pool.Hero.state = HeroState.Idle;
            Pool.Hero.physics.accX = 0;
            Pool.Hero.physics.accY = 0;
            Pool.Hero.physics.velX = 0;
            Pool.Hero.physics.velY = 0;
        }

        public static void Hero_AnimateClothClimb()
        {
            // The current frame set is compared by reference and swapped between the two climb
            // sets. Any other set switches to set A.
            if (Pool.Hero.anim.Frames == AnimationFrames.Hero_ClimbCloth_A)
            {
                Pool.Hero.anim.Frames = AnimationFrames.Hero_ClimbCloth_B;
            }
            else
            {
                Pool.Hero.anim.Frames = AnimationFrames.Hero_ClimbCloth_A;
            }
        }

        public static void Hero_CheckLevelBounds()
        {
            // Height.
            if (Pool.Hero.physics.currentY > Data.levelHeight - 48)
            {
                if (Data.bootTo != BootRoutine.Editor)
                {
                    // The death path runs only while the level screen reports Opened. This keeps
                    // it from repeating while the level is closing.
                    if (ScreenManager.Level.displayState == DisplayState.Opened)
                    {
                        ScreenManager.Level.Close(ExitAction.CloseLevel_HeroDied);
                        Hero_InstaKill();
                    }
                }
                else
                {
                    // In the editor, falling out respawns the hero at its spawn point instead of
                    // ending the level.
                    Teleport_Hero(Pool.Hero.spawnX, Pool.Hero.spawnY);
                }
            }

            if (Pool.Hero.physics.currentY < 0)
            {
                Pool.Hero.physics.velY = 0;
                // At the top edge all Y positions clamp to 0. The small positive accY starts the
                // hero moving back down.
                Pool.Hero.physics.accY = 0.5f;
                Pool.Hero.physics.currentY = 0;
                Pool.Hero.physics.projectedY = 0;
                Pool.Hero.physics.lastY = 0;

                if (Pool.Hero.grabbedPointMass != null)
                {
                    Pool.Hero.grabbedPointMass = null;
                }
            }

            // Width.
            if (Pool.Hero.physics.currentX > 512)
            {
                Pool.Hero.physics.velX = 0;
                Pool.Hero.physics.accX = 0;
                Pool.Hero.physics.lastX = 512;
                Pool.Hero.physics.currentX = 512;
                Pool.Hero.physics.projectedX = 512;

                if (Pool.Hero.grabbedPointMass != null)
                {
                    Pool.Hero.grabbedPointMass = null;
                }
            }
            else if (Pool.Hero.physics.currentX < 16)
            {
                Pool.Hero.physics.velX = 0;
                Pool.Hero.physics.accX = 0;
                Pool.Hero.physics.lastX = 16;
                Pool.Hero.physics.currentX = 16;
                Pool.Hero.physics.projectedX = 16;

                if (Pool.Hero.grabbedPointMass != null)
                {
                    Pool.Hero.grabbedPointMass = null;
                }
            }
        }

        public static void Hero_PopInteractionXDisplay()
        {
            Spawn_Particle(Pool.Hero.xButton_display.X, Pool.Hero.xButton_display.Y + 8, ParticleID.Pop, 100);
        }

        public static void Hero_SetDashingAnim()
        {
            if (Pool.Hero.state == HeroState.Dashing_Transition)
            {
                Pool.Hero.anim.Frames = AnimationFrames.Hero_Dashing_Transition;
            }
            else
            {
                // The sideways and diagonal dash frames are drawn facing left, so rightward
                // directions set flipHorizontally. Up, Down and no direction keep the current
                // facing.
                if (Direction.Right == GameInput.input_direction)
                {
                    Pool.Hero.sprite.flipHorizontally = true;
                    Pool.Hero.anim.Frames = AnimationFrames.Hero_Dashing_Left;
                }
                else if (Direction.Left == GameInput.input_direction)
                {
                    Pool.Hero.sprite.flipHorizontally = false;
                    Pool.Hero.anim.Frames = AnimationFrames.Hero_Dashing_Left;
                }
                else if (Direction.Up == GameInput.input_direction)
                {
                    Pool.Hero.anim.Frames = AnimationFrames.Hero_Dashing_Up;
                }
                else if (Direction.Down == GameInput.input_direction)
                {
                    Pool.Hero.anim.Frames = AnimationFrames.Hero_Dashing_Down;
                }
                else if (Direction.DownLeft == GameInput.input_direction)
                {
                    Pool.Hero.sprite.flipHorizontally = false;
                    Pool.Hero.anim.Frames = AnimationFrames.Hero_Dashing_LeftDown;
                }
                else if (Direction.DownRight == GameInput.input_direction)
                {
                    Pool.Hero.sprite.flipHorizontally = true;
                    Pool.Hero.anim.Frames = AnimationFrames.Hero_Dashing_LeftDown;
                }
                else if (Direction.UpLeft == GameInput.input_direction)
                {
                    Pool.Hero.sprite.flipHorizontally = false;
                    Pool.Hero.anim.Frames = AnimationFrames.Hero_Dashing_LeftUp;
                }
                else if (Direction.UpRight == GameInput.input_direction)
                {
                    Pool.Hero.sprite.flipHorizontally = true;
                    Pool.Hero.anim.Frames = AnimationFrames.Hero_Dashing_LeftUp;
                }
                else
                {
                    Pool.Hero.anim.Frames = AnimationFrames.Hero_Dashing_NoDirection;
                }
            }
        }

        public static void Hero_ResetDash()
        {
            Pool.Hero.dashWaitCounter = Pool.Hero.dashWait;
        }

        public static void Hero_ResetJump()
        {
            Pool.Hero.jumpCounter = Pool.Hero.jumpWait;
        }

        public static void Hero_HandleEnemyBottomCollision()
        {
            // Being struck from below pushes the hero with +2 on accY and cancels any jump bonus.
            Pool.Hero.physics.accY = Pool.Hero.physics.accY + 2;
            Pool.Hero.jumpBonus = 0;
            // The sideways knock is a random integer scaled by 0.1, so for example -15 gives -1.5
            // added to accX.
            Pool.Hero.physics.accX += Rand.Next(-20, 21) * 0.1f;
            Hero_TakeDamage(1);
            Spawn_Particle(Pool.Hero.hitbox.X + 8, Pool.Hero.hitbox.Y + 0, ParticleID.Pop, 100);
        }

        public static void Hero_TakeDamage(byte damage)
        {
            // Damage is ignored while invincible and while already Dead or Hit, which gives the
            // hero immunity during the hit state.
            if (!Data.Invincible)
            {
                if (!(Pool.Hero.state == HeroState.Dead || Pool.Hero.state == HeroState.Hit))
                {
                    Pool.Hero.HP = (byte)(Pool.Hero.HP - damage);
                    // HP is a byte, so subtracting more than remains wraps around. Any result
                    // above 3 is treated as underflow and clamped to 0. Example: HP 1 with damage
                    // 2 wraps to 255, then becomes 0.
                    if (Pool.Hero.HP > 3)
                    {
                        Pool.Hero.HP = 0;
                    }
                    // At this point the state is neither Dead nor Hit, so Hero_CheckHP can switch
                    // to Dead. The hit state is set only if that didn't happen.
                    Hero_CheckHP();
                    if (!(Pool.Hero.state == HeroState.Dead))
                    {
                        Pool.Hero.hitCounter = 0;
                        Pool.Hero.state = HeroState.Hit;
                        Pool.Hero.anim.index = 0;
                    }
                    // The hit effect screen opens on every accepted hit, including a fatal one.
                    ScreenManager.AddScreen(ScreenManager.HitEffect);
                    ScreenManager.HitEffect.Open();
                }
            }
        }

        public static void Hero_CheckHP()
        {
            // Death is applied only when HP is 0 and the hero is neither Dead nor Hit. A hero at 0
            // HP in the Hit state is left alive until a later call finds it out of Hit.
            if (Pool.Hero.HP == 0 & !(Pool.Hero.state == HeroState.Dead))
            {
                if (Pool.Hero.state != HeroState.Hit)
                {
                    Pool.Hero.state = HeroState.Dead;
                    Pool.Hero.anim.index = 0;
                    Spawn_LevelObj_Stationary(Pool.Hero.sprite.X - 14, Pool.Hero.sprite.Y - 4, ObjID.Object_Explosion);
                }
            }
        }

        /// <summary>
        /// Unlike Hero_TakeDamage, this ignores invincibility and the current state. It pins
        /// physics so the hero stays where the explosion spawns.
        /// </summary>
        public static void Hero_InstaKill()
        {
            Pool.Hero.HP = 0;
            Pool.Hero.state = HeroState.Dead;
            Pool.Hero.anim.Frames = AnimationFrames.Hero_Dead_Blank;
            Pool.Hero.anim.index = 0;
            Pool.Hero.physics.pinned = true;
            Spawn_LevelObj_Stationary(Pool.Hero.sprite.X - 14, Pool.Hero.sprite.Y - 4, ObjID.Object_Explosion);
        }

        public static void Hero_EndDash()
        {
            // Ending a dash hands the hero back to Falling. Callers that know the hero is grounded
            // overwrite this afterwards.
            Pool.Hero.state = HeroState.Falling;
            Spawn_Particle(Pool.Hero.sprite.X + 0, Pool.Hero.sprite.Y + 16, ParticleID.Pop, 100);
            for (int p = 0; p < 30; p++)
            {
                // Thirty sparkles spawn with a small random position jitter and random velocities
                // scaled by 0.2 on each axis.
                Spawn_Particle(Pool.Hero.sprite.X + 4 + Rand.Next(-2, 3), Pool.Hero.sprite.Y + 20 + Rand.Next(-2, 3), ParticleID.Dot_WhiteSparkle, 100, Rand.Next(-10, 11) * .2f, Rand.Next(-10, 11) * .2f);
            }
        }
    }
}
