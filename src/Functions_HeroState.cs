/*
 * Advances the hero's state machine by one step. It first collapses the input direction and resets
 * the per-call flags. It then applies the current state's movement, animation, particles and
 * sounds to the shared Pool.Hero object, and next handles the A, B, X and Y buttons, which can
 * change state or start jumps, dashes and shots. Finally it reclassifies ground and air states
 * from vertical velocity and advances the jump and laser cooldowns. Movement is mostly written as
 * changes to physics.accX and accY rather than to positions, except on a rope, and negative Y
 * means upward, since every jump subtracts from accY.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
namespace BeautifulDemo
{
    public static partial class Functions
    {
        #region Hero
        /// <summary>
        /// Each call is one tick: the hit, dash, punch, cloth, jump and laser counters advance by
        /// one per call, so durations such as dashTime, punchTotal or laserWait are counted in
        /// calls. The method returns early from the Dead branch and from the jump, dash and laser
        /// guard checks; an early return also skips the later state reclassification and cooldown
        /// counting for that call.
        /// </summary>
        public static void Hero_UpdateState()
        {
            // cardinalInput is a shared field, not a local, so everything below that reads it sees
            // the collapsed direction. GameInput.input_direction keeps the diagonal, and the dash
            // steering, dash pose and jump pre-turn read that raw value, so they still see all
            // eight directions.
            cardinalInput = GameInput.input_direction;

            // Avoid diagonal ducking for now; also greatly simplifies hero's state-handling behavior
            if (cardinalInput == Direction.DownRight || cardinalInput == Direction.UpRight)
            {
                // Example: DownRight or UpRight becomes Right, so pressing down-right while idle
                // walks instead of ducking; pure Up and Down are left as they are.
                cardinalInput = Direction.Right;
            }
            else if (cardinalInput == Direction.DownLeft || cardinalInput == Direction.UpLeft)
            {
                cardinalInput = Direction.Left;
            }

            // These two flags last exactly one call: they are cleared here and set again further
            // down only while X is held, so anything reading them sees this call's input only.
            Pool.Hero.grabbing = false;
            Pool.Hero.interacting = false;

            // Reset to prepare for collisions
            Pool.Hero.hitbox.active = true;
            // Default animation speed for this call; branches override it (Jumping 6, Hit 8,
            // Moving 3, dash transition 4, dashing 8), and branches that don't, such as Falling or
            // Idle, run at 5.
            Pool.Hero.anim.speed = 5;

            #region Handle each state (movement and animation)

            // Dead always ends with a return, so while dead no button is handled, no airborne
            // reclassification happens and no cooldown advances.
            if (Pool.Hero.state == HeroState.Dead)
            {
                // Replace a number of frames with Dead frames
                if (Pool.Hero.anim.Frames != AnimationFrames.Hero_Dead_Blank)
                {
                    // Reassigned on every call until the frames are switched to Hero_Dead_Blank;
                    // until then the sparkle, fire particles and camera jitter below repeat each
                    // call.
                    Pool.Hero.anim.Frames = AnimationFrames.Hero_Dead;
                    Pool.Hero.anim.speed = 6;
                    Pool.Hero.anim.loops = false;

                    // Particles
                    Spawn_Particle(Pool.Hero.sprite.X + 5 + Rand.Next(-9, 9), Pool.Hero.sprite.Y + 26, ParticleID.Dot_WhiteSparkle, 30, 0, Rand.Next(-7, -4) * 0.4f);
                    // Rand.Next(-1, 2) yields -1, 0 or 1, so the camera jitters by at most one
                    // pixel per axis on each call.
                    Camera2D.currentPosition.X += Rand.Next(-1, 2);
                    Camera2D.currentPosition.Y += Rand.Next(-1, 2);

                    // Fire drifts sideways at -0.5, 0 or 0.5 and upward at Rand.Next(-6, -2) *
                    // 0.3, which is -1.8 to -0.9; the sparkle above rises at -2.8 to -2.0.
                    Spawn_Particle(Pool.Hero.sprite.X + 5 + Rand.Next(-9, 9), Pool.Hero.sprite.Y + 20, ParticleID.Fire, 100, Rand.Next(-1, 2) * 0.5f, Rand.Next(-6, -2) * 0.3f);
                }

                // In play, Close is only requested while the level's displayState is Opened.
                if (ScreenManager.activeScreen == ScreenManager.Level)
                {
                    if (ScreenManager.Level.displayState == DisplayState.Opened)
                    {
                        ScreenManager.Level.Close(ExitAction.CloseLevel_HeroDied);
                    }
                }
                else if (ScreenManager.activeScreen == ScreenManager.Editor)
                {
                    // In the editor the hero is revived instead: moved to its spawn point, swapped
                    // via SwapToAndroid and set Idle, so the next call runs normally.
                    Teleport_Hero(Pool.Hero.spawnX, Pool.Hero.spawnY);
                    Pool.Hero.SwapToAndroid();
                    Pool.Hero.state = HeroState.Idle;
                }
                return;
            }
            else if (Pool.Hero.state == HeroState.Hit)
            {
                // Use Hit animation
                Pool.Hero.anim.Frames = AnimationFrames.Hero_Hit;
                // Hit plays once at speed 8. hitCounter is only incremented here, so whatever puts
                // the hero into Hit has to set its starting value; the hero returns to Idle once
                // it reaches hitTotal.
                Pool.Hero.anim.speed = 8;
                Pool.Hero.anim.loops = false;

                // Camera shake
                Camera2D.currentPosition.X += Rand.Next(-1, 2);
                Camera2D.currentPosition.Y += Rand.Next(-1, 2);

                // Flickering
                Spawn_Particle(Pool.Hero.sprite.X + 5, Pool.Hero.sprite.Y + 18, ParticleID.Dot_WhiteSparkle, 100, Rand.Next(-10, 11) * 0.2f, Rand.Next(-10, 11) * 0.2f);

                // The flicker sparkle above moves at Rand.Next(-10, 11) * 0.2, which is -2.0 to
                // 2.0 on each axis.
                Pool.Hero.hitCounter++;
                if (Pool.Hero.hitCounter >= Pool.Hero.hitTotal)
                {
                    // The test after this block starts a new if rather than continuing the else-if
                    // chain, so a hero leaving Hit here is handled by the Idle branch in this same
                    // call; a hero still in Hit matches no branch of that chain.
                    Pool.Hero.state = HeroState.Idle;
                }
            }
            if (Pool.Hero.state == HeroState.Jumping)
            {
                // Jumping plays once at speed 6, and shooting swaps in the shooting frames.
                Pool.Hero.anim.Frames = AnimationFrames.Hero_Jumping;
                Pool.Hero.anim.loops = false;
                Pool.Hero.anim.speed = 6;

                if (Pool.Hero.shootingLaser)
                {
                    Pool.Hero.anim.Frames = AnimationFrames.Hero_Jumping_Shooting;
                }

                // Aerial movement
                if (cardinalInput == Direction.Right)
                {
                    // Air control is a fixed inputAcceleration_Air push per call, and the facing
                    // follows the held side.
                    Pool.Hero.physics.accX += Data.inputAcceleration_Air;
                    Pool.Hero.sprite.flipHorizontally = true;
                }
                else if (cardinalInput == Direction.Left)
                {
                    Pool.Hero.physics.accX -= Data.inputAcceleration_Air;
                    Pool.Hero.sprite.flipHorizontally = false;
                }
            }
            else if (Pool.Hero.state == HeroState.Falling)
            {
                // Falling loops at the default speed 5; its shooting check comes after air
                // control, which gives the same result as the Jumping order.
                Pool.Hero.anim.Frames = AnimationFrames.Hero_Falling;
                Pool.Hero.anim.loops = true;

                // Aerial movement
                if (cardinalInput == Direction.Right)
                {
                    Pool.Hero.physics.accX += Data.inputAcceleration_Air;
                    Pool.Hero.sprite.flipHorizontally = true;
                }
                else if (cardinalInput == Direction.Left)
                {
                    Pool.Hero.physics.accX -= Data.inputAcceleration_Air;
                    Pool.Hero.sprite.flipHorizontally = false;
                }

                if (Pool.Hero.shootingLaser)
                {
                    Pool.Hero.anim.Frames = AnimationFrames.Hero_Falling_Shooting;
                }
            }
            else if (Pool.Hero.state == HeroState.Dashing || Pool.Hero.state == HeroState.Dashing_Transition)
            {
                // The transition plays its frames once at speed 4 and becomes Dashing when the
                // index reaches the last frame; the B handler sets the index to 0 on entry, so the
                // whole transition plays. Dashing then loops at speed 8.
                if (Pool.Hero.state == HeroState.Dashing_Transition)
                {
                    Pool.Hero.anim.speed = 4;
                    Pool.Hero.anim.loops = false;

                    if (Pool.Hero.anim.index == Pool.Hero.anim.Frames.Count - 1)
                    {
                        Pool.Hero.state = HeroState.Dashing;
                    }
                }
                else
                {
                    Pool.Hero.anim.speed = 8;
                    Pool.Hero.anim.loops = true;
                }

                // Both dash phases share one timer: dashTimeCounter starts at 0 when the dash
                // begins, and Hero_EndDash runs once it reaches dashTime, whichever phase is
                // active.
                Pool.Hero.dashTimeCounter += 1;
                if (Pool.Hero.dashTimeCounter >= Pool.Hero.dashTime)
                {
                    Hero_EndDash();
                }

                // Particles
                for (int i = 0; i < 4; i++)
                {
                    // Four trail particles per call, each moving against the current acceleration:
                    // with accX at 2 the base horizontal velocity is -3, plus jitter of
                    // Rand.Next(-8, 9) * 0.05, which is -0.4 to 0.4.
                    Spawn_Particle(Pool.Hero.sprite.X + 4 + Rand.Next(-4, 5), Pool.Hero.sprite.Y + 20 + Rand.Next(-4, 5), ParticleID.Dot_WhiteSparkle, 100,
                                   (Pool.Hero.physics.accX * -1) * 1.5f + (Rand.Next(-8, 9) * 0.05f),
                                   (Pool.Hero.physics.accY * -1) * 1.5f + (Rand.Next(-8, 9) * 0.05f));
                }

                // Steering uses the raw direction, so diagonals push on both axes. Every direction
                // with an upward or purely horizontal part also cancels half of Data.gravity.
                // Down, DownLeft and DownRight push down at half dash strength and get no gravity
                // relief.
                if (GameInput.input_direction == Direction.Right)
                {
                    Pool.Hero.physics.accX += Data.inputAcceleration_Dash;
                    Pool.Hero.physics.accY -= Data.gravity * 0.5f;
                    Pool.Hero.sprite.flipHorizontally = true;
                }
                else if (GameInput.input_direction == Direction.Left)
                {
                    Pool.Hero.physics.accX -= Data.inputAcceleration_Dash;
                    Pool.Hero.physics.accY -= Data.gravity * 0.5f;
                    Pool.Hero.sprite.flipHorizontally = false;
                }
                else if (GameInput.input_direction == Direction.Up)
                {
                    Pool.Hero.physics.accY -= Data.inputAcceleration_Dash;
                    Pool.Hero.physics.accY -= Data.gravity * 0.5f;
                }
                else if (GameInput.input_direction == Direction.Down)
                {
                    Pool.Hero.physics.accY += Data.inputAcceleration_Dash * 0.5f;
                }
                else if (GameInput.input_direction == Direction.DownLeft)
                {
                    Pool.Hero.physics.accY += Data.inputAcceleration_Dash * 0.5f;
                    Pool.Hero.physics.accX -= Data.inputAcceleration_Dash;
                    Pool.Hero.sprite.flipHorizontally = false;
                }
                else if (GameInput.input_direction == Direction.DownRight)
                {
                    Pool.Hero.physics.accY += Data.inputAcceleration_Dash * 0.5f;
                    Pool.Hero.physics.accX += Data.inputAcceleration_Dash;
                    Pool.Hero.sprite.flipHorizontally = true;
                }
                else if (GameInput.input_direction == Direction.UpLeft)
                {
                    Pool.Hero.physics.accY -= Data.inputAcceleration_Dash;
                    Pool.Hero.physics.accY -= Data.gravity * 0.5f;
                    Pool.Hero.physics.accX -= Data.inputAcceleration_Dash;
                    Pool.Hero.sprite.flipHorizontally = false;
                }
                else if (GameInput.input_direction == Direction.UpRight)
                {
                    Pool.Hero.physics.accY -= Data.inputAcceleration_Dash;
                    Pool.Hero.physics.accY -= Data.gravity * 0.5f;
                    Pool.Hero.physics.accX += Data.inputAcceleration_Dash;
                    Pool.Hero.sprite.flipHorizontally = true;
                }

                // Runs after the phase switch and steering above, so it sees this call's state and
                // facing.
                Hero_SetDashingAnim();
            }
            else if (Pool.Hero.state == HeroState.Sliding)
            {
                if (Pool.Hero.shootingLaser)
                {
                    Pool.Hero.anim.Frames = AnimationFrames.Hero_Shooting_Sliding;
                }
                else
                {
                    Pool.Hero.anim.Frames = AnimationFrames.Hero_Sliding;
                }

                Pool.Hero.anim.loops = true;

                // The slide reuses the dash timer. The B handler starts it at dashTime - 20, so a
                // slide lasts 20 calls before returning to Idle; for example, a dashTime of 30
                // starts the counter at 10, and it reaches 30 after 20 calls.
                Pool.Hero.dashTimeCounter += 1;
                if (Pool.Hero.dashTimeCounter >= Pool.Hero.dashTime)
                {
                    Pool.Hero.state = HeroState.Idle;
                }

                if (cardinalInput == Direction.Right)
                {
                    Pool.Hero.physics.accX += Data.inputAcceleration_Dash;
                    Pool.Hero.sprite.flipHorizontally = true;
                    // Each call that holds the slide direction adds dash acceleration and drops a
                    // Dash particle at a fixed offset on that side.
                    Spawn_Particle(Pool.Hero.physics.currentX + 14, Pool.Hero.physics.currentY + 27, ParticleID.Dash, 40);
                }
                else if (cardinalInput == Direction.Left)
                {
                    Pool.Hero.physics.accX -= Data.inputAcceleration_Dash;
                    Pool.Hero.sprite.flipHorizontally = false;
                    Spawn_Particle(Pool.Hero.physics.currentX - 8, Pool.Hero.physics.currentY + 27, ParticleID.Dash, 40);
                }
                else if (cardinalInput == Direction.Down && Pool.Hero.anim.Frames == AnimationFrames.Hero_Sliding)
                {
                    // Shortcut the 'crouched' state by directly beginning to crouch
                    if (Pool.Hero.anim.Frames != AnimationFrames.Hero_Duck)
                    {
                        // Down only takes effect on the non-shooting slide frames. It enters the
                        // duck animation at index 2, so the crouch shows at once instead of
                        // playing from its first frame. The state stays Sliding until the timer
                        // runs out.
                        Pool.Hero.anim.index = 2;
                    }

                    Pool.Hero.anim.Frames = AnimationFrames.Hero_Duck;
                    Pool.Hero.anim.loops = false;
                }
            }
            else if (Pool.Hero.state == HeroState.Punching)
            {
                // Punching sets no frames of its own, so the frames present when the punch started
                // play once.
                Pool.Hero.anim.loops = false;

                // punchCounter is only incremented here, so whatever starts a punch has to reset
                // it. The Idle switch comes before the projectile check, so the projectile still
                // spawns on the call where the counter equals 10, even if that is the last call of
                // the punch.
                Pool.Hero.punchCounter++;
                if (Pool.Hero.punchCounter >= Pool.Hero.punchTotal)
                {
                    Pool.Hero.state = HeroState.Idle;
                }

                // Spawn projectile on the tenth tick of the punch
                if (Pool.Hero.punchCounter == 10)
                {
                    // Throughout this method flipHorizontally true means facing right, since Right
                    // input always sets it true, so the punch spawns 10 pixels toward the facing
                    // side.
                    if (Pool.Hero.sprite.flipHorizontally)
                    {
                        Spawn_Projectile(Pool.Hero.sprite.X + 10, Pool.Hero.sprite.Y + 15, ProjectileID.Punch_Hero, Direction.Right);
                    }
                    else
                    {
                        Spawn_Projectile(Pool.Hero.sprite.X - 10, Pool.Hero.sprite.Y + 15, ProjectileID.Punch_Hero, Direction.Left);
                    }
                }
            }
            else if (Pool.Hero.state == HeroState.Moving)
            {
                Pool.Hero.anim.loops = true;

                // Beginning to move
                if (cardinalInput == Direction.Right)
                {
                    Pool.Hero.anim.speed = 3;

                    // Frame choice for this direction: shooting takes priority; otherwise, if
                    // velocity still points left, the turning frames play with the turn-around
                    // sound; otherwise the running frames. The walk sound is requested on every
                    // call.
                    if (Pool.Hero.shootingLaser)
                    {
                        Pool.Hero.anim.Frames = AnimationFrames.Hero_Running_Shooting;
                    }
                    else if (Pool.Hero.physics.velX < 0)
                    {
                        Pool.Hero.anim.Frames = AnimationFrames.Hero_Turning;
                        Soundfx_Play(Data.sfx_hero_turnAround);
                    }
                    else
                    {
                        Pool.Hero.anim.Frames = AnimationFrames.Hero_Running;
                    }

                    Pool.Hero.physics.accX += Data.inputAcceleration_Ground;
                    Pool.Hero.sprite.flipHorizontally = true;
                    Soundfx_Play(Data.sfx_hero_walk);

                    // Running particles
                    if ((Pool.Hero.anim.index == 3 || Pool.Hero.anim.index == 9) && Pool.Hero.anim.counter == 0)
                    {
                        // Dust spawns only on the first tick of frames 3 and 9 (counter 0), so
                        // footfalls appear twice per run cycle instead of on every call.
                        Spawn_Particle(Pool.Hero.sprite.X + 12, Pool.Hero.sprite.Y + 26, ParticleID.Dash, 100);
                    }
                }
                else if (cardinalInput == Direction.Left)
                {
                    Pool.Hero.anim.speed = 3;

                    if (Pool.Hero.shootingLaser)
                    {
                        Pool.Hero.anim.Frames = AnimationFrames.Hero_Running_Shooting;
                    }
                    else if (Pool.Hero.physics.velX > 0)
                    {
                        // Mirror of the right-hand case: a positive velX means the hero is still
                        // moving right, which triggers the turn.
                        Pool.Hero.anim.Frames = AnimationFrames.Hero_Turning;
                        Soundfx_Play(Data.sfx_hero_turnAround);
                    }
                    else
                    {
                        Pool.Hero.anim.Frames = AnimationFrames.Hero_Running;
                    }

                    Pool.Hero.physics.accX -= Data.inputAcceleration_Ground;
                    Pool.Hero.sprite.flipHorizontally = false;
                    Soundfx_Play(Data.sfx_hero_walk);

                    // Running particles
                    if ((Pool.Hero.anim.index == 3 || Pool.Hero.anim.index == 9) && Pool.Hero.anim.counter == 0)
                    {
                        Spawn_Particle(Pool.Hero.sprite.X - 8, Pool.Hero.sprite.Y + 26, ParticleID.Dash, 100);
                    }
                }
                else if (cardinalInput == Direction.Down)
                {
                    // Down stops the run and hands control to Idle, which starts ducking on the
                    // next call.
                    Pool.Hero.state = HeroState.Idle;
                    Pool.Hero.anim.index = 0;
                }
                else
                {
                    // No horizontal input (None or Up) also returns to Idle. The duck check keeps
                    // the Duck frames while that animation has not reached its last frame, so an
                    // unfinished crouch is not cut off; otherwise the Idle frames are shown.
                    Pool.Hero.state = HeroState.Idle;
                    Pool.Hero.anim.index = 0;

                    if (Pool.Hero.shootingLaser)
                    {
                        Pool.Hero.anim.Frames = AnimationFrames.Hero_Shooting_Idle;
                    }
                    // Skip transition animation (shouldn't toggle frames)
                    else if (!(Pool.Hero.anim.Frames == AnimationFrames.Hero_Duck && Pool.Hero.anim.index < Pool.Hero.anim.Frames.Count - 1))
                    {
                        Pool.Hero.anim.Frames = AnimationFrames.Hero_Idle;
                    }
                }
            }
            else if (Pool.Hero.state == HeroState.Idle)
            {
                // Idle plays each animation once; input here mainly chooses frames or starts
                // movement.
                Pool.Hero.anim.loops = false;

                if (cardinalInput == Direction.Right)
                {
                    if (!Pool.Hero.sprite.flipHorizontally)
                    {
                        // Facing left (flip false) and pressing Right shows the first front-facing
                        // frame at once as a turn pose. The Moving branch picks running or turning
                        // frames from the next call, after this call sets Moving, the first push
                        // and the right facing.
                        Pool.Hero.sprite.currentFrame = AnimationFrames.Hero_FacingFront[0];
                        Pool.Hero.anim.Frames = AnimationFrames.Hero_FacingFront;
                    }

                    Spawn_Particle(Pool.Hero.sprite.X - 4, Pool.Hero.sprite.Y + 27, ParticleID.Dash, 100);
                    Pool.Hero.state = HeroState.Moving;
                    Pool.Hero.physics.accX += Data.inputAcceleration_Ground;
                    Pool.Hero.sprite.flipHorizontally = true;
                    Pool.Hero.anim.index = 0;
                }
                else if (cardinalInput == Direction.Left)
                {
                    if (Pool.Hero.sprite.flipHorizontally)
                    {
                        // Mirror of the case above: facing right and pressing Left.
                        Pool.Hero.sprite.currentFrame = AnimationFrames.Hero_FacingFront[0];
                        Pool.Hero.anim.Frames = AnimationFrames.Hero_FacingFront;
                    }

                    Spawn_Particle(Pool.Hero.sprite.X + 10, Pool.Hero.sprite.Y + 27, ParticleID.Dash, 100);
                    Pool.Hero.state = HeroState.Moving;
                    Pool.Hero.physics.accX -= Data.inputAcceleration_Ground;
                    Pool.Hero.sprite.flipHorizontally = false;
                    Pool.Hero.anim.index = 0;
                }
                else if (cardinalInput == Direction.Down)
                {
                    if (Pool.Hero.shootingLaser)
                    {
                        Pool.Hero.anim.Frames = AnimationFrames.Hero_Shooting_Crouched;
                    }
                    else
                    {
                        // Leaving the crouched-shooting frames for Duck resumes at index 2. Coming
                        // from any other non-duck frames starts at 0. Staying in Duck keeps the
                        // index, so the crouch finishes and then holds on its last frame.
                        if (Pool.Hero.anim.Frames == AnimationFrames.Hero_Shooting_Crouched)
                        {
                            Pool.Hero.anim.index = 2;
                        }
                        else if (Pool.Hero.anim.Frames != AnimationFrames.Hero_Duck)
                        {
                            Pool.Hero.anim.index = 0;
                        }

                        Pool.Hero.anim.Frames = AnimationFrames.Hero_Duck;
                        Pool.Hero.anim.loops = false;
                    }
                }
                else if (cardinalInput == Direction.Up)
                {
                    if (Pool.Hero.shootingLaser)
                    {
                        Pool.Hero.anim.Frames = AnimationFrames.Hero_Shooting_LookingUp;
                    }
                    else
                    {
                        Pool.Hero.anim.Frames = AnimationFrames.Hero_LookingUp;
                    }
                }
                else if (Pool.Hero.shootingLaser)
                {
                    // With no direction that changes the pose, shooting shows the shooting idle
                    // frames; otherwise the Idle frames are used unless the duck transition is
                    // still unfinished, as in the Moving branch.
                    Pool.Hero.anim.Frames = AnimationFrames.Hero_Shooting_Idle;
                }
                // Skip transition animation (shouldn't toggle frames)
                else if (!(Pool.Hero.anim.Frames == AnimationFrames.Hero_Duck && Pool.Hero.anim.index < Pool.Hero.anim.Frames.Count - 1))
                {
                    Pool.Hero.anim.Frames = AnimationFrames.Hero_Idle;
                }
            }
            else if (Pool.Hero.state == HeroState.Climbing_Wall)
            {
                // Half of gravity is cancelled on every call on the wall. Up or Down adds a
                // further 0.11 in that direction, which moves the hero along the wall.
                Pool.Hero.physics.accY -= Data.gravity * 0.5f;
                Pool.Hero.anim.Frames = AnimationFrames.Hero_Holding_Peek;
                Pool.Hero.anim.loops = true;

                if (cardinalInput == Direction.Up)
                {
                    Pool.Hero.physics.accY -= 0.11f;
                    Pool.Hero.anim.Frames = AnimationFrames.Hero_Climbing_Wall;

                    if (!Pool.Hero.sprite.flipHorizontally)
                    {
                        // Climb particles appear on the side the sprite faces (X - 4 facing left,
                        // X + 10 facing right), and the climb sound is requested every call while
                        // moving.
                        Spawn_Particle(Pool.Hero.sprite.X - 4, Pool.Hero.sprite.Y + 20, ParticleID.WallClimb, 10);
                    }
                    else
                    {
                        Spawn_Particle(Pool.Hero.sprite.X + 10, Pool.Hero.sprite.Y + 20, ParticleID.WallClimb, 10);
                    }

                    Soundfx_Play(Data.sfx_hero_climb);
                }
                else if (cardinalInput == Direction.Down)
                {
                    Pool.Hero.physics.accY += 0.11f;
                    Pool.Hero.anim.Frames = AnimationFrames.Hero_Climbing_Wall;

                    if (!Pool.Hero.sprite.flipHorizontally)
                    {
                        Spawn_Particle(Pool.Hero.sprite.X - 4, Pool.Hero.sprite.Y + 24, ParticleID.WallClimb, 10);
                    }
                    else
                    {
                        Spawn_Particle(Pool.Hero.sprite.X + 10, Pool.Hero.sprite.Y + 24, ParticleID.WallClimb, 10);
                    }

                    Soundfx_Play(Data.sfx_hero_climb);
                }
                else
                {
                    if (Pool.Hero.physics.accY > 0)
                    {
                        // With no vertical input, any downward acceleration is cleared, so the
                        // hero holds its height; shooting replaces the peek frames.
                        Pool.Hero.physics.accY = 0;
                    }

                    if (Pool.Hero.shootingLaser)
                    {
                        Pool.Hero.anim.Frames = AnimationFrames.Hero_Shooting_OnWall;
                    }
                }

                // Disable dashing for a brief moment
                Pool.Hero.dashWaitCounter = Pool.Hero.dashWait;

                // Slide along the wall
                if (!Pool.Hero.sprite.flipHorizontally)
                {
                    // Facing left pushes left by 0.5 and facing right pushes right, so the hero is
                    // pressed toward the side it faces on every call.
                    Pool.Hero.physics.accX -= 0.5f;
                }
                else
                {
                    Pool.Hero.physics.accX += 0.5f;
                }
            }
            else if (Pool.Hero.state == HeroState.Climbing_Rope)
            {
                Pool.Hero.anim.loops = true;
                // clothMoveCounter cycles from 0 to clothMoveTotal - 1, and the steps below only
                // happen when it is 0. The hero therefore moves at most one point mass every
                // clothMoveTotal calls; for example, a total of 6 allows one step per 6 calls
                // while a direction is held.
                Pool.Hero.clothMoveCounter++;
                if (Pool.Hero.clothMoveCounter >= Pool.Hero.clothMoveTotal)
                {
                    Pool.Hero.clothMoveCounter = 0;
                }

                // As long as he's holding something, keep him stuck to it
                if (Pool.Hero.grabbedPointMass == null)
                {
                    // With no point mass held, for example after a dash cleared it, the hero drops
                    // to Falling and the rest of this branch is skipped.
                    Pool.Hero.state = HeroState.Falling;
                }
                else
                {
                    // default to climbing animation; swinging has a turn-around effect
                    if (Pool.Hero.anim.Frames == AnimationFrames.Hero_Swinging)
                    {
                        // Every call starts from the climbing frames; Swinging is chosen again
                        // below only when there is no input or the way is blocked.
                        Pool.Hero.anim.Frames = AnimationFrames.Hero_ClimbCloth_A;
                    }

                    if (cardinalInput == Direction.Right)
                    {
                        // Right reaches neighbors[1], Left neighbors[3], Up neighbors[0] and Down
                        // neighbors[2]. Horizontal steps kick the new point mass down by 10 and 1
                        // sideways; vertical steps kick it up by 10 with a sideways nudge of -1, 0
                        // or 1.
                        if (Pool.Hero.grabbedPointMass.neighbors[1] != null)
                        {
                            if (Pool.Hero.clothMoveCounter == 0)
                            {
                                // Move far enough to reach a neighbor
                                Pool.Hero.grabbedPointMass = Pool.Hero.grabbedPointMass.neighbors[1];
                                Pool.Hero.grabbedPointMass.physics.accY += 10;
                                Pool.Hero.grabbedPointMass.physics.accX += 1;
                                Soundfx_Play(Data.sfx_hero_climb);

                                Hero_AnimateClothClimb();
                            }
                        }
                        else
                        {
                            // Nothing to climb
                            Pool.Hero.grabbedPointMass.physics.accX += 2;
                            // At the right edge the held point mass is pushed right by 2 on each
                            // call, and the hero turns and swings.
                            Pool.Hero.anim.Frames = AnimationFrames.Hero_Swinging;
                            Pool.Hero.sprite.flipHorizontally = true;
                        }
                    }
                    else if (cardinalInput == Direction.Left)
                    {
                        if (Pool.Hero.grabbedPointMass.neighbors[3] != null)
                        {
                            if (Pool.Hero.clothMoveCounter == 0)
                            {
                                Pool.Hero.grabbedPointMass = Pool.Hero.grabbedPointMass.neighbors[3];
                                Pool.Hero.grabbedPointMass.physics.accY += 10;
                                Pool.Hero.grabbedPointMass.physics.accX -= 1;
                                Soundfx_Play(Data.sfx_hero_climb);

                                Hero_AnimateClothClimb();
                            }
                        }
                        else
                        {
                            Pool.Hero.grabbedPointMass.physics.accX -= 2;
                            Pool.Hero.anim.Frames = AnimationFrames.Hero_Swinging;
                            Pool.Hero.sprite.flipHorizontally = false;
                        }
                    }
                    else if (cardinalInput == Direction.Up)
                    {
                        // Climbing up or down always sets the facing to left.
                        Pool.Hero.sprite.flipHorizontally = false;

                        if (Pool.Hero.grabbedPointMass.neighbors[0] != null)
                        {
                            if (Pool.Hero.clothMoveCounter == 0)
                            {
                                Pool.Hero.grabbedPointMass = Pool.Hero.grabbedPointMass.neighbors[0];
                                Pool.Hero.grabbedPointMass.physics.accY -= 10;
                                Pool.Hero.grabbedPointMass.physics.accX += Rand.Next(-1, 2);
                                Soundfx_Play(Data.sfx_hero_climb);

                                Hero_AnimateClothClimb();
                            }
                        }
                        else
                        {
                            // At the top edge the held point mass is pulled up by 1 on each call
                            // instead.
                            Pool.Hero.grabbedPointMass.physics.accY -= 1;
                        }
                    }
                    else if (cardinalInput == Direction.Down)
                    {
                        Pool.Hero.sprite.flipHorizontally = false;

                        if (Pool.Hero.grabbedPointMass.neighbors[2] != null)
                        {
                            if (Pool.Hero.clothMoveCounter == 0)
                            {
                                Pool.Hero.grabbedPointMass = Pool.Hero.grabbedPointMass.neighbors[2];
                                Pool.Hero.grabbedPointMass.physics.accY -= 10;
                                Pool.Hero.grabbedPointMass.physics.accX += Rand.Next(-1, 2);
                                Soundfx_Play(Data.sfx_hero_climb);

                                Hero_AnimateClothClimb();
                            }
                        }
                        else
                        {
                            Pool.Hero.grabbedPointMass.physics.accY += 1;
                        }
                    }
                    else if (cardinalInput == Direction.None)
                    {
                        // Only None selects Swinging here; Up or Down at an edge keeps the
                        // climbing frames.
                        Pool.Hero.anim.Frames = AnimationFrames.Hero_Swinging;
                    }

                    if (Pool.Hero.shootingLaser)
                    {
                        Pool.Hero.anim.Frames = AnimationFrames.Hero_Swinging_Shooting;
                    }

                    // Stick to grabbed cloth pointMass
                    Pool.Hero.physics.currentX = Pool.Hero.grabbedPointMass.physics.currentX;
                    // The hero is snapped to the point mass position directly, and the hitbox is
                    // recomputed from its offsets so the collision test below uses the new place.
                    Pool.Hero.physics.currentY = Pool.Hero.grabbedPointMass.physics.currentY;
                    Pool.Hero.hitbox.X = Pool.Hero.physics.currentX + Pool.Hero.hitbox.offsetX;
                    Pool.Hero.hitbox.Y = Pool.Hero.physics.currentY + Pool.Hero.hitbox.offsetY;

                    // Stop climbing if close enough to a non-transparent tile
                    if (CheckStationaryObjCollisions(Pool.Hero.hitbox))
                    {
                        // When blocked, the hero goes back to the last accepted position stored
                        // below, drops to Falling and shows a pop on the facing side. Falling then
                        // causes grabbedPointMass to be cleared at the end of this method.
                        Pool.Hero.physics.currentX = Pool.Hero.physics.lastX;
                        Pool.Hero.physics.currentY = Pool.Hero.physics.lastY;
                        Pool.Hero.hitbox.X = Pool.Hero.physics.currentX + Pool.Hero.hitbox.offsetX;
                        Pool.Hero.hitbox.Y = Pool.Hero.physics.currentY + Pool.Hero.hitbox.offsetY;
                        Pool.Hero.state = HeroState.Falling;

                        if (!Pool.Hero.sprite.flipHorizontally)
                        {
                            Spawn_Particle(Pool.Hero.sprite.X - 6, Pool.Hero.sprite.Y + 16, ParticleID.Pop, 100);
                        }
                        else
                        {
                            Spawn_Particle(Pool.Hero.sprite.X + 7, Pool.Hero.sprite.Y + 16, ParticleID.Pop, 100);
                        }
                    }
                    else
                    {
                        // lastX and lastY keep the last collision-free rope position, which a
                        // later blocked call falls back to.
                        Pool.Hero.physics.lastX = Pool.Hero.grabbedPointMass.physics.currentX;
                        Pool.Hero.physics.lastY = Pool.Hero.grabbedPointMass.physics.currentY;
                    }

                    // Disable dashing for a brief moment
                    Pool.Hero.dashWaitCounter = Pool.Hero.dashWait;
                }
            }

            #endregion

            #region Handle possible inputs

            // Handle 'holding A' bonus (higher flight for long press)
            if (GameInput.input_Abutton && Pool.Hero.state == HeroState.Jumping)
            {
                // While A is held in Jumping, each call subtracts 0.0579 before the 0.06 decay
                // below, so the net change is +0.0021 and the upward bonus barely fades. Once
                // released it fades by 0.06 per call, so a -0.4 bonus reaches zero after about
                // seven calls.
                Pool.Hero.jumpBonus -= 0.0579f;
            }

            // Decelerate jump bonus
            if (Pool.Hero.jumpBonus < 0)
            {
                // A bonus that is already zero or above is cleared to 0 rather than decayed.
                Pool.Hero.jumpBonus += 0.06f;
            }
            else { Pool.Hero.jumpBonus = 0; }
            // The bonus is added on every call that reaches this point, after this call's decay; a
            // jump below lowers it further, and that takes effect from the next call.
            Pool.Hero.physics.accY += Pool.Hero.jumpBonus;


            // A Button: Jump
            if (GameInput.input_Abutton && !GameInput.input_AbuttonPrev)
            {
                // Do nothing if still waiting to re-jump
                if (Pool.Hero.jumpCounter < Pool.Hero.jumpWait) { return; }

                // Do nothing when hurt
                if (Pool.Hero.state == HeroState.Hit) { return; }

                // Pre-turn before jumping
                if (GameInput.input_direction == Direction.Left || GameInput.input_direction == Direction.DownLeft || GameInput.input_direction == Direction.UpLeft)
                {
                    // The guards above return from the whole method, so a blocked or hurt press
                    // also skips dash, grab and laser handling, the airborne update and cooldown
                    // counting for that call. Past them, the facing follows any left or right
                    // component of the raw direction, diagonals included, even in states where no
                    // jump follows.
                    Pool.Hero.sprite.flipHorizontally = false;
                }
                else if (GameInput.input_direction == Direction.Right || GameInput.input_direction == Direction.DownRight || GameInput.input_direction == Direction.UpRight)
                {
                    Pool.Hero.sprite.flipHorizontally = true;
                }

                // Wall jump
                if (Pool.Hero.state == HeroState.Climbing_Wall)
                {
                    // A wall jump zeroes acceleration and vertical velocity, so its height does
                    // not depend on how fast the hero was sliding. It then applies -4.6 upward,
                    // sets (not adds) the bonus to -0.4, and kicks 4 sideways only if Left or
                    // Right is held.
                    Pool.Hero.physics.accY = 0;
                    Pool.Hero.physics.accX = 0;
                    Pool.Hero.physics.velY = 0;
                    Pool.Hero.physics.accY -= 4.6f;
                    Pool.Hero.jumpBonus = -0.4f;
                    if (cardinalInput == Direction.Left)
                    {
                        Pool.Hero.physics.accX -= 4;
                    }
                    else if (cardinalInput == Direction.Right)
                    {
                        Pool.Hero.physics.accX += 4;
                    }
                    Hero_FinalizeJump();
                }
                // Normal jump on the ground
                else if (Pool.Hero.state == HeroState.Idle || Pool.Hero.state == HeroState.Moving || Pool.Hero.state == HeroState.Climbing_Rope ||
                         Pool.Hero.state == HeroState.Jumping || Pool.Hero.state == HeroState.Sliding)
                {
                    // Ground, rope and sliding states, and an already-Jumping hero, all get the
                    // full jump: -4.6 upward and the bonus lowered by 0.4, which stacks with any
                    // bonus left over.
                    Pool.Hero.physics.accY = 0;
                    Pool.Hero.physics.accX = 0;
                    Pool.Hero.physics.velY = 0;
                    Pool.Hero.physics.accY -= 4.6f;
                    Pool.Hero.jumpBonus -= 0.4f;

                    // On a rope the held point mass is pushed down by 5 as the hero leaves it; the
                    // cleanup at the end of this method releases it once the state is no longer
                    // Climbing_Rope.
                    if (Pool.Hero.grabbedPointMass != null) { Pool.Hero.grabbedPointMass.physics.accY += 5; } // kick cloth being held

                    Hero_FinalizeJump();
                }
                // Double jump
                else if (Pool.Hero.state == HeroState.Falling)
                {
                    // A double jump from Falling is weaker: -3 upward and a 0.2 bonus.
                    Pool.Hero.physics.accY = 0;
                    Pool.Hero.physics.accX = 0;
                    Pool.Hero.physics.velY = 0;
                    Pool.Hero.physics.lastY = Pool.Hero.physics.currentY;
                    Pool.Hero.physics.accY -= 3f;
                    Pool.Hero.jumpBonus -= 0.2f;

                    Hero_FinalizeJump();
                }
                // Dash cancel
                else if (Pool.Hero.state == HeroState.Dashing)
                {
                    // Only the Dashing phase can be cancelled into a jump; a press during
                    // Dashing_Transition or Punching matches no case and does nothing.
                    Hero_EndDash();
                    Pool.Hero.physics.accY = 0;
                    Pool.Hero.physics.accX = 0;
                    Pool.Hero.physics.velY = 0;
                    Pool.Hero.physics.accY -= 4.6f;
                    Pool.Hero.jumpBonus -= 0.4f;

                    Hero_FinalizeJump();
                }
            }

            // B Button: Dash
            if (GameInput.input_Bbutton && !GameInput.input_BbuttonPrev)
            {
                // Wait before re-dashing
                if (Pool.Hero.dashWaitCounter < Pool.Hero.dashWait) { return; }

                // Do nothing when hurt
                if (Pool.Hero.state == HeroState.Hit) { return; }

                // dashWaitCounter is zeroed by each dash or slide and set to dashWait on every
                // call while on a wall or rope, so the cooldown check above passes in those two
                // states. A running hero turns the press into a slide.
                if (Pool.Hero.state == HeroState.Moving)
                {
                    Pool.Hero.state = HeroState.Sliding;
                    Soundfx_Play(Data.sfx_hero_slide);
                    if (cardinalInput == Direction.Right)
                    {
                        Pool.Hero.physics.accX += 1;
                        Pool.Hero.sprite.flipHorizontally = true;
                    }
                    else if (cardinalInput == Direction.Left)
                    {
                        Pool.Hero.physics.accX -= 1;
                        Pool.Hero.sprite.flipHorizontally = false;
                    }
                    // The slide timer starts 20 short of dashTime; the Sliding branch counts it up
                    // to dashTime.
                    Pool.Hero.dashTimeCounter = (byte)(Pool.Hero.dashTime - 20);
                    Pool.Hero.dashWaitCounter = 0;
                }
                else if (Pool.Hero.state == HeroState.Jumping || Pool.Hero.state == HeroState.Falling || Pool.Hero.state == HeroState.Climbing_Rope || Pool.Hero.state == HeroState.Climbing_Wall)
                {
                    // Airborne or climbing heroes start a dash from the transition's first frame.
                    // The level's dashCounter counts only dashes started here, not slides, and
                    // ScreenManager.Level is used whichever screen is active.
                    Pool.Hero.state = HeroState.Dashing_Transition;
                    Pool.Hero.anim.index = 0;
                    Soundfx_Play(Data.sfx_hero_dash);

                    ScreenManager.Level.dashCounter += 1;

                    Pool.Hero.dashTimeCounter = 0;
                    Pool.Hero.dashWaitCounter = 0;
                    // Clearing the point mass releases any rope; the Climbing_Rope branch would
                    // also treat a null grab as falling.
                    Pool.Hero.grabbedPointMass = null; // disengage from cloth/rope

                    // Dash preturn/pose
                    if (GameInput.input_direction == Direction.Right)
                    {
                        // An initial nudge of 1 per axis in the raw direction; the sustained dash
                        // force comes from the Dashing branch on later calls.
                        Pool.Hero.physics.accX += 1;
                        Pool.Hero.sprite.flipHorizontally = true;
                    }
                    else if (GameInput.input_direction == Direction.Left)
                    {
                        Pool.Hero.physics.accX -= 1;
                        Pool.Hero.sprite.flipHorizontally = false;
                    }
                    else if (GameInput.input_direction == Direction.Up)
                    {
                        Pool.Hero.physics.accY -= 1;
                    }
                    else if (GameInput.input_direction == Direction.Down)
                    {
                        Pool.Hero.physics.accY += 1;
                    }
                    else if (GameInput.input_direction == Direction.DownLeft)
                    {
                        Pool.Hero.physics.accY += 1;
                        Pool.Hero.physics.accX -= 1;
                        Pool.Hero.sprite.flipHorizontally = false;
                    }
                    else if (GameInput.input_direction == Direction.DownRight)
                    {
                        Pool.Hero.physics.accY += 1;
                        Pool.Hero.physics.accX += 1;
                        Pool.Hero.sprite.flipHorizontally = true;
                    }
                    else if (GameInput.input_direction == Direction.UpLeft)
                    {
                        Pool.Hero.physics.accY -= 1;
                        Pool.Hero.physics.accX -= 1;
                        Pool.Hero.sprite.flipHorizontally = false;
                    }
                    else if (GameInput.input_direction == Direction.UpRight)
                    {
                        Pool.Hero.physics.accY -= 1;
                        Pool.Hero.physics.accX += 1;
                        Pool.Hero.sprite.flipHorizontally = true;
                    }

                    // Runs after the state and facing have been set for this press.
                    Hero_SetDashingAnim();
                }
            }

            // Grab new pointMass
            if (GameInput.input_Xbutton && GameInput.input_XbuttonPrev)
            {
                // Unlike A and B, this needs X down on this call and the previous one, so a fresh
                // press sets grabbing from its second call onward; it applies only in the air or
                // while dashing.
                if (Pool.Hero.state == HeroState.Jumping || Pool.Hero.state == HeroState.Falling || Pool.Hero.state == HeroState.Dashing)
                {
                    Pool.Hero.grabbing = true;
                }
            }
            // Stick to and climb pointMass (or just hold it)
            if (GameInput.input_Xbutton)
            {
                // interacting is set whenever X is down in the listed states; Hit, Dead, Punching
                // and Dashing_Transition never set it.
                if (Pool.Hero.state == HeroState.Idle || Pool.Hero.state == HeroState.Jumping || Pool.Hero.state == HeroState.Falling || Pool.Hero.state == HeroState.Climbing_Rope || Pool.Hero.state == HeroState.Climbing_Wall || Pool.Hero.state == HeroState.Moving || Pool.Hero.state == HeroState.Sliding || Pool.Hero.state == HeroState.Dashing)
                {
                    Pool.Hero.interacting = true;
                }
            }

            // Y Button: Shoot Laser (wait before re-shooting)
            if (GameInput.input_Ybutton && Pool.Hero.laserCounter >= Pool.Hero.laserWait)
            {
                // The cooldown restarts before the Hit check, so a press while hurt uses up the
                // cooldown without firing. Shooting is level-triggered, so holding Y fires about
                // once every laserWait calls.
                Pool.Hero.laserCounter = 0;

                // Do nothing when hurt
                if (Pool.Hero.state == HeroState.Hit) { return; }

                // On a wall the shot goes opposite to the facing flag (flip true fires Left), away
                // from the side the hero is pressed toward; holding Up or Down blocks the shot.
                if (Pool.Hero.state == HeroState.Climbing_Wall)
                {
                    if (cardinalInput == Direction.Left || cardinalInput == Direction.Right || cardinalInput == Direction.None)
                    {
                        Pool.Hero.shootingLaser = true;

                        if (Pool.Hero.sprite.flipHorizontally)
                        {
                            Spawn_Projectile(Pool.Hero.physics.currentX - 3, Pool.Hero.physics.currentY + 10, ProjectileID.Laser_Hero, Direction.Left);
                        }
                        else
                        {
                            Spawn_Projectile(Pool.Hero.physics.currentX + 4, Pool.Hero.physics.currentY + 10, ProjectileID.Laser_Hero, Direction.Right);
                        }
                    }
                }
                else if (Pool.Hero.state == HeroState.Climbing_Rope)
                {
                    // On a rope only Left or Right fires, in the held direction, and there is no
                    // shot with no input.
                    if (cardinalInput == Direction.Left)
                    {
                        Pool.Hero.shootingLaser = true;
                        Spawn_Projectile(Pool.Hero.physics.currentX - 8, Pool.Hero.physics.currentY + 10, ProjectileID.Laser_Hero, Direction.Left);
                    }
                    else if (cardinalInput == Direction.Right)
                    {
                        Pool.Hero.shootingLaser = true;
                        Spawn_Projectile(Pool.Hero.physics.currentX + 8, Pool.Hero.physics.currentY + 10, ProjectileID.Laser_Hero, Direction.Right);
                    }
                }
                else if (Pool.Hero.state == HeroState.Jumping || Pool.Hero.state == HeroState.Falling)
                {
                    // In the air the shot follows the facing, not the input, and fires only when
                    // no vertical direction is held.
                    if (cardinalInput == Direction.Left || cardinalInput == Direction.Right || cardinalInput == Direction.None)
                    {
                        Pool.Hero.shootingLaser = true;

                        if (Pool.Hero.sprite.flipHorizontally)
                        {
                            Spawn_Projectile(Pool.Hero.physics.currentX + 8, Pool.Hero.physics.currentY + 10, ProjectileID.Laser_Hero, Direction.Right);
                        }
                        else
                        {
                            Spawn_Projectile(Pool.Hero.physics.currentX - 8, Pool.Hero.physics.currentY + 10, ProjectileID.Laser_Hero, Direction.Left);
                        }
                    }
                }
                else if (Pool.Hero.state == HeroState.Sliding)
                {
                    // Sliding shots leave from 17 below the position, lower than the standing
                    // offset of 10.
                    if (cardinalInput == Direction.Left || cardinalInput == Direction.Right || cardinalInput == Direction.None)
                    {
                        Pool.Hero.shootingLaser = true;

                        if (Pool.Hero.sprite.flipHorizontally)
                        {
                            Spawn_Projectile(Pool.Hero.physics.currentX + 8, Pool.Hero.physics.currentY + 17, ProjectileID.Laser_Hero, Direction.Right);
                        }
                        else
                        {
                            Spawn_Projectile(Pool.Hero.physics.currentX - 8, Pool.Hero.physics.currentY + 17, ProjectileID.Laser_Hero, Direction.Left);
                        }
                    }
                }
                else if (Pool.Hero.state == HeroState.Dashing)
                {
                    // While dashing, shootingLaser is left as it is, so the dashing frames are not
                    // replaced. The shot goes in the held cardinal direction, and none spawns with
                    // no input.
                    if (cardinalInput == Direction.Left)
                    {
                        Spawn_Projectile(Pool.Hero.physics.currentX - 8, Pool.Hero.physics.currentY + 16, ProjectileID.Laser_Hero, Direction.Left);
                    }
                    else if (cardinalInput == Direction.Right)
                    {
                        Spawn_Projectile(Pool.Hero.physics.currentX + 8, Pool.Hero.physics.currentY + 16, ProjectileID.Laser_Hero, Direction.Right);
                    }
                    else if (cardinalInput == Direction.Down)
                    {
                        Spawn_Projectile(Pool.Hero.physics.currentX - 10, Pool.Hero.physics.currentY + 10, ProjectileID.Laser_Hero, Direction.Down);
                    }
                    else if (cardinalInput == Direction.Up)
                    {
                        Spawn_Projectile(Pool.Hero.physics.currentX - 9, Pool.Hero.physics.currentY - 4, ProjectileID.Laser_Hero, Direction.Up);
                    }
                }
                else
                {
                    // Every other state (Idle, Moving, Punching, Dashing_Transition, Climbing_Wall
                    // excluded) takes the shooting pose even when no shot spawns.
                    Pool.Hero.shootingLaser = true;

                    if (cardinalInput == Direction.Left)
                    {
                        Spawn_Projectile(Pool.Hero.physics.currentX - 8, Pool.Hero.physics.currentY + 10, ProjectileID.Laser_Hero, Direction.Left);
                    }
                    else if (cardinalInput == Direction.Right)
                    {
                        Spawn_Projectile(Pool.Hero.physics.currentX + 8, Pool.Hero.physics.currentY + 10, ProjectileID.Laser_Hero, Direction.Right);
                    }
                    else if (cardinalInput == Direction.Down)
                    {
                        // Down fires a low horizontal shot only while the duck frames are showing;
                        // otherwise nothing spawns.
                        if (Pool.Hero.anim.Frames == AnimationFrames.Hero_Duck)
                        {
                            if (!Pool.Hero.sprite.flipHorizontally)
                            {
                                Spawn_Projectile(Pool.Hero.physics.currentX - 8, Pool.Hero.physics.currentY + 17, ProjectileID.Laser_Hero, Direction.Left);
                            }
                            else
                            {
                                Spawn_Projectile(Pool.Hero.physics.currentX + 8, Pool.Hero.physics.currentY + 17, ProjectileID.Laser_Hero, Direction.Right);
                            }
                        }
                    }
                    else if (cardinalInput == Direction.Up)
                    {
                        // Upward shots start 4 above the position, with an X offset of -10 facing
                        // left or -7 facing right.
                        if (!Pool.Hero.sprite.flipHorizontally)
                        {
                            Spawn_Projectile(Pool.Hero.physics.currentX - 10, Pool.Hero.physics.currentY - 4, ProjectileID.Laser_Hero, Direction.Up);
                        }
                        else
                        {
                            Spawn_Projectile(Pool.Hero.physics.currentX - 7, Pool.Hero.physics.currentY - 4, ProjectileID.Laser_Hero, Direction.Up);
                        }
                    }
                    else if (cardinalInput == Direction.None)
                    {
                        if (!Pool.Hero.sprite.flipHorizontally)
                        {
                            Spawn_Projectile(Pool.Hero.physics.currentX - 8, Pool.Hero.physics.currentY + 10, ProjectileID.Laser_Hero, Direction.Left);
                        }
                        else
                        {
                            Spawn_Projectile(Pool.Hero.physics.currentX + 8, Pool.Hero.physics.currentY + 10, ProjectileID.Laser_Hero, Direction.Right);
                        }
                    }
                }

                // While falling, hold briefly in the air
                if (Pool.Hero.state == HeroState.Falling)
                {
                    // A shot while falling adds 3 upward for this call.
                    Pool.Hero.physics.accY -= 3;
                }
            }

            #endregion

            // If falling or jumping, update state accordingly
            if (Pool.Hero.state != HeroState.Climbing_Wall && Pool.Hero.state != HeroState.Climbing_Rope &&
                Pool.Hero.state != HeroState.Dashing && Pool.Hero.state != HeroState.Dashing_Transition && Pool.Hero.state != HeroState.Punching && Pool.Hero.state != HeroState.Hit && Pool.Hero.state != HeroState.Dead)
            {
                // Only the remaining states are reclassified, with a dead band: a vertical speed
                // between -1 and 1 leaves the state unchanged. For example, a velY of 1.5 makes
                // even an Idle or Sliding hero Falling.
                if (Pool.Hero.physics.velY > 1)
                {
                    Pool.Hero.state = HeroState.Falling;
                }
                else if (Pool.Hero.physics.velY < -1)
                {
                    Pool.Hero.state = HeroState.Jumping;
                }
            }

            // Handle cooldown counting
            if (Pool.Hero.jumpCounter < Pool.Hero.jumpWait) { Pool.Hero.jumpCounter++; }
            // shootingLaser stays on until laserCounter climbs back to laserWait, so the shooting
            // frames last about laserWait calls after a shot.
            if (Pool.Hero.laserCounter < Pool.Hero.laserWait) { Pool.Hero.laserCounter++; } else { Pool.Hero.shootingLaser = false; }
            // Any state other than Climbing_Rope drops the held point mass, including a call in
            // which the rope branch has just switched to Falling.
            if (Pool.Hero.state != HeroState.Climbing_Rope) { Pool.Hero.grabbedPointMass = null; } // detach optimization

            // Low hp effects
            if (Pool.Hero.HP == 1)
            {
                // At 1 HP a sparkle leaves the hero on every call; Rand.Next(-5, 5) * 0.4 gives
                // velocities from -2.0 to 1.6.
                Spawn_Particle(Pool.Hero.sprite.X + 5 + Rand.Next(-2, 3), Pool.Hero.sprite.Y + 18 + Rand.Next(-2, 3), ParticleID.Dot_WhiteSparkle, 20, Rand.Next(-5, 5) * 0.4f, Rand.Next(-5, 5) * 0.4f);
            }
        }

        #endregion
    }
}
