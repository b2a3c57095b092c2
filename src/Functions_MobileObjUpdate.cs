/*
 * Runs one update step for a single mobile level object, picking its behavior from Obj.ID in one
 * if/else chain so only one branch runs per call. Most branches read the shared Pool.Hero position
 * and animation, nudge the object's physics acceleration, swap its animation frame set, and spawn
 * particles, projectiles or further objects through the Spawn_ helpers. The heavier decisions run
 * only on updates where anim.counter equals anim.speed - 1, while Obj.counter serves as a
 * per-object timer for firing, fuses and lifetimes. Rope movers push their position into a linked
 * pointMassReference, mines pull theirs from one, and the dog branch scans Pool.Objects_Mobile for
 * treats before reacting to the hero.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using BeautifulDemo;

namespace BeautifulDemo
{
    static public partial class Functions
    {
        /// <summary>
        /// Takes any mobile object; an ID with no matching branch is left untouched. Most behavior
        /// is expressed as acceleration changes and frame-set swaps, so position fields are written
        /// directly only for rope movers' linked masses, mines, and the dog's Align call.
        /// </summary>
        static public void LevelObj_Mobile_Update(LevelObject Obj)
        {
            // Drone: homes toward the hero reference point (hero X - 2, hero Y + 12) that most
            // branches below also use.
            if (Obj.ID == ObjID.Enemy_Drone)
            {
                // Applied on every call, outside the animation gate, so the drone's vertical
                // acceleration is offset by the gravity constant on each update.
                Obj.physics.accY -= Data.gravity;

                // Steering runs only when the animation counter sits at speed minus one, so course
                // changes happen at animation pace; e.g. with speed 6 the block runs on updates
                // where counter is 5.
                if (Obj.anim.counter == (Obj.anim.speed - 1))
                {
                    // Two independent rolls, each passing on draws above 50, add a small jitter of
                    // Rand.Next(-2, 3) tenths to each axis so the drone wobbles; e.g. a draw of -2
                    // subtracts 0.2.
                    if (Rand.Next(0, 101) > 50) Obj.physics.accX += (Rand.Next(-2, 3) * 0.1F);
                    if (Rand.Next(0, 101) > 50) Obj.physics.accY += (Rand.Next(-2, 3) * 0.1F);

                    // Compares against hero X minus 2. E.g. hero at 100 gives 98: a drone at 110
                    // tilts left and loses 0.4 of X acceleration, a drone at 90 tilts right and
                    // gains 0.4, and a drone at exactly 98 keeps its frames and acceleration.
                    if ((Pool.Hero.physics.currentX - 2F) < Obj.physics.currentX)
                    {
                        Obj.physics.accX -= 0.4F;
                        Obj.anim.Frames = AnimationFrames.Enemy_Drone_Tilt_Left;
                    }
                    else if ((Pool.Hero.physics.currentX - 2F) > Obj.physics.currentX)
                    {
                        Obj.physics.accX += 0.4F;
                        Obj.anim.Frames = AnimationFrames.Enemy_Drone_Tilt_Right;
                    }

                    // Vertical homing aims at hero Y plus 12 with a step of 1 either way; equal
                    // values change nothing.
                    if ((Pool.Hero.physics.currentY + 12F) < Obj.physics.currentY)
                    {
                        Obj.physics.accY--;
                    }
                    else if ((Pool.Hero.physics.currentY + 12F) > Obj.physics.currentY)
                    {
                        Obj.physics.accY++;
                    }

                    // Trail particle placed relative to the hitbox corner, once per gated tick.
                    Spawn_Particle(Obj.hitbox.X + 18F, Obj.hitbox.Y + 20F, ParticleID.WallClimb, 75);
                }
            }
            else if (Obj.ID == ObjID.Enemy_Soldier)
            {
                // Counted on every call, not only gated ones, so the fire interval below is
                // measured in updates; it is reset only when a shot is fired.
                Obj.counter++;

                if (Obj.anim.counter == (Obj.anim.speed - 1))
                {
                    // Once the death frames are set the soldier only waits: each gated tick passes
                    // only on a draw above 99, which removes it and leaves a pop particle.
                    if (Obj.anim.Frames == AnimationFrames.Enemy_Soldier_Death)
                    {
                        if (Rand.Next(0, 101) > 99)
                        {
                            Obj.active = false;
                            Spawn_Particle(Obj.sprite.X + 0F, Obj.sprite.Y + 20F, ParticleID.Pop, 100);
                        }
                    }
                    else
                    {
                        // Every non-death state is made to loop its frames.
                        Obj.anim.loops = true;

                        // Reacting to the hero needs nearly the same height, within 32 units of
                        // hero Y plus 12; outside that band the soldier runs its idle cycle
                        // instead.
                        if (Math.Abs((Pool.Hero.physics.currentY + 12F) - Obj.physics.currentY) < 32)
                        {
                            // FireGun is the combat state: the soldier shoots, may throw a grenade
                            // and keeps its distance.
                            if (Obj.anim.Frames == AnimationFrames.Enemy_Soldier_Armed_FireGun)
                            {
                                // A draw above 99 drops back to Idle, but the grenade, shot and
                                // retreat steps below still run on this same tick.
                                if (Rand.Next(0, 101) > 99) Obj.anim.Frames = AnimationFrames.Enemy_Soldier_Armed_Idle;

                                // Draws above 96 throw a grenade, preceded by an exclamation
                                // particle and a sound effect.
                                if (Rand.Next(0, 101) > 96)
                                {
                                    Spawn_Particle(Obj.sprite.X, Obj.sprite.Y + 16F, ParticleID.ExclamationPoint, 100, 0f, -3.75f);

                                    Soundfx_Play(Data.sfx_hero_climb);

                                    // flipHorizontally true means facing right throughout this
                                    // method, so the grenade gets X velocity +8, otherwise -8; its
                                    // Y value is a Rand.Next(-70, -55) draw scaled by 0.2, e.g.
                                    // -60 gives -12.
                                    if (Obj.sprite.flipHorizontally)
                                    {
                                        Spawn_LevelObj_Mobile(Obj.sprite.X + 8F, Obj.sprite.Y + 16F, ObjID.Grenade, 8F, (Rand.Next(-70, -55) * 0.2F));
                                    }
                                    else
                                    {
                                        Spawn_LevelObj_Mobile(Obj.sprite.X + 8F, Obj.sprite.Y + 16F, ObjID.Grenade, -8F, (Rand.Next(-70, -55) * 0.2F));
                                    }
                                }

                                // Because counter keeps growing while the soldier is outside the
                                // band or not in FireGun, the first FireGun tick after a long
                                // pause fires at once.
                                if (Obj.counter > 8)
                                {
                                    Obj.counter = 0;

                                    // The shot side decides facing; the casing particle gets an X
                                    // velocity opposite the shot (a non-negative draw in tenths
                                    // for a left shot, a negative one for a right shot) and a
                                    // negative Y velocity, e.g. a draw of -30 gives -3.
                                    if (Pool.Hero.physics.currentX < Obj.physics.currentX)
                                    {
                                        Obj.sprite.flipHorizontally = false;
                                        Spawn_Projectile(Obj.sprite.X - 8F, Obj.sprite.Y + 16F, ProjectileID.Bullet, Direction.Left);
                                        Spawn_Particle(Obj.sprite.X + 3F, Obj.sprite.Y + 19F, ParticleID.Bullet_Casing, 60, (Rand.Next(0, 30) * 0.1F), (Rand.Next(-45, -25) * 0.1F));
                                    }
                                    else
                                    {
                                        Obj.sprite.flipHorizontally = true;
                                        Spawn_Projectile(Obj.sprite.X + 8F, Obj.sprite.Y + 16F, ProjectileID.Bullet, Direction.Right);
                                        Spawn_Particle(Obj.sprite.X + 6F, Obj.sprite.Y + 19F, ParticleID.Bullet_Casing, 60, (Rand.Next(-30, 0) * 0.1F), (Rand.Next(-45, -25) * 0.1F));
                                    }
                                }

                                // Within 32 units the soldier backs off: a hero on the left adds
                                // 0.25, on the right subtracts 0.25. The side test uses raw hero X
                                // while the distance uses hero X minus 2.
                                if (Math.Abs((Pool.Hero.physics.currentX - 2F) - Obj.physics.currentX) < 32F)
                                {
                                    if (Pool.Hero.physics.currentX < Obj.physics.currentX)
                                    {
                                        Obj.physics.accX += 0.25F;
                                    }
                                    else
                                    {
                                        Obj.physics.accX -= 0.25F;
                                    }
                                }
                            }
                            else
                            {
                                // Outside FireGun, a close soldier switches to firing and a
                                // distant one walks toward the hero at 0.5 per gated tick, facing
                                // its walk direction.
                                if (Math.Abs((Pool.Hero.physics.currentX - 2F) - Obj.physics.currentX) < 32F)
                                {
                                    Obj.anim.Frames = AnimationFrames.Enemy_Soldier_Armed_FireGun;
                                }
                                else
                                {
                                    if ((Pool.Hero.physics.currentX - 2F) < Obj.physics.currentX)
                                    {
                                        Obj.physics.accX -= 0.5F;
                                        Obj.anim.Frames = AnimationFrames.Enemy_Soldier_Armed_Move;
                                        Obj.sprite.flipHorizontally = false;
                                    }
                                    else if ((Pool.Hero.physics.currentX - 2F) > Obj.physics.currentX)
                                    {
                                        Obj.physics.accX += 0.5F;
                                        Obj.anim.Frames = AnimationFrames.Enemy_Soldier_Armed_Move;
                                        Obj.sprite.flipHorizontally = true;
                                    }

                                    // Dust particle at the feet on each such tick; it also spawns
                                    // when hero X - 2 equals the soldier's X and no walk step is
                                    // taken.
                                    Spawn_Particle(Obj.hitbox.X + 10F, Obj.hitbox.Y + 28F, ParticleID.Dash, 20);
                                }

                                // Draws above 75 force FireGun even from a distance, replacing a
                                // Move just set, so a walking soldier often stops to shoot.
                                if (Rand.Next(0, 101) > 75) Obj.anim.Frames = AnimationFrames.Enemy_Soldier_Armed_FireGun;
                            }
                        }
                        else
                        {
                            // Off-band idle cycle: Attention goes to Idle with a random facing on
                            // a draw above 99, Idle returns to Attention on draws above 97, and
                            // any other state, such as Move or FireGun left from combat, snaps to
                            // Attention.
                            if (Obj.anim.Frames == AnimationFrames.Enemy_Soldier_Armed_Attention)
                            {
                                if (Rand.Next(0, 101) > 99)
                                {
                                    Obj.anim.Frames = AnimationFrames.Enemy_Soldier_Armed_Idle;
                                    if (Rand.Next(0, 101) > 50) { Obj.sprite.flipHorizontally = true; } else { Obj.sprite.flipHorizontally = false; }
                                }
                            }
                            else if (Obj.anim.Frames == AnimationFrames.Enemy_Soldier_Armed_Idle)
                            {
                                if (Rand.Next(0, 101) > 97) Obj.anim.Frames = AnimationFrames.Enemy_Soldier_Armed_Attention;
                            }
                            else
                            {
                                Obj.anim.Frames = AnimationFrames.Enemy_Soldier_Armed_Attention;
                            }
                        }
                    }
                }
            }
            else if (Obj.ID == ObjID.Enemy_Scientist)
            {
                // Scientist: everything waits for a gated tick and stops for good once the death
                // frames are set.
                if ((Obj.anim.counter == (Obj.anim.speed - 1)) && (Obj.anim.Frames != AnimationFrames.Enemy_Scientist_Death))
                {
                    // Squat is left for Idle only when the hero is within 100 units across and 32
                    // vertically and shows the LookingUp frames; otherwise the scientist stays
                    // crouched.
                    if (Obj.anim.Frames == AnimationFrames.Enemy_Scientist_Squat)
                    {
                        if ((Math.Abs((Pool.Hero.physics.currentX - 2F) - Obj.physics.currentX) < 100) && (Math.Abs((Pool.Hero.physics.currentY + 12) - Obj.physics.currentY) < 32) && (Pool.Hero.anim.Frames == AnimationFrames.Hero_LookingUp)) Obj.anim.Frames = AnimationFrames.Enemy_Scientist_Idle;
                    }
                    else
                    {
                        Obj.anim.loops = true;

                        // Flee zone: within 128 units across and 32 vertically of the hero
                        // reference point.
                        if ((Math.Abs((Pool.Hero.physics.currentX - 2F) - Obj.physics.currentX) < 128) && (Math.Abs((Pool.Hero.physics.currentY + 12) - Obj.physics.currentY) < 32))
                        {
                            // The scientist runs away: a hero on the left adds 0.3 and faces
                            // right, a hero on the right subtracts 0.3 and faces left; equal
                            // positions leave acceleration and frames unchanged.
                            if ((Pool.Hero.physics.currentX - 2F) < Obj.physics.currentX)
                            {
                                Obj.physics.accX += 0.3F;
                                Obj.anim.Frames = AnimationFrames.Enemy_Scientist_Move;
                                Obj.sprite.flipHorizontally = true;
                            }
                            else if ((Pool.Hero.physics.currentX - 2F) > Obj.physics.currentX)
                            {
                                Obj.physics.accX -= 0.3F;
                                Obj.anim.Frames = AnimationFrames.Enemy_Scientist_Move;
                                Obj.sprite.flipHorizontally = false;
                            }

                            Spawn_Particle(Obj.hitbox.X + 10F, Obj.hitbox.Y + 28F, ParticleID.Dash, 20);

                            // Checked after the flee step, so a ducking hero turns this tick's
                            // Move into Squat.
                            if (Pool.Hero.anim.Frames == AnimationFrames.Hero_Duck) Obj.anim.Frames = AnimationFrames.Enemy_Scientist_Squat;
                        }
                        else
                        {
                            // Outside the zone the scientist wanders between Idle, FacingAway and
                            // Move, each change passing only on a draw above 99.
                            if (Obj.anim.Frames == AnimationFrames.Enemy_Scientist_Idle)
                            {
                                // Two separate draws: if both pass on one tick the second wins, so
                                // the scientist ends up moving rather than turned away.
                                if (Rand.Next(0, 101) > 99) Obj.anim.Frames = AnimationFrames.Enemy_Scientist_FacingAway;
                                if (Rand.Next(0, 101) > 99)
                                {
                                    Obj.anim.Frames = AnimationFrames.Enemy_Scientist_Move;
                                    if (Rand.Next(0, 101) > 50) { Obj.sprite.flipHorizontally = true; } else { Obj.sprite.flipHorizontally = false; }
                                }
                            }
                            else if (Obj.anim.Frames == AnimationFrames.Enemy_Scientist_FacingAway)
                            {
                                if (Rand.Next(0, 101) > 99)
                                {
                                    Obj.anim.Frames = AnimationFrames.Enemy_Scientist_Move;
                                    if (Rand.Next(0, 101) > 50) { Obj.sprite.flipHorizontally = true; } else { Obj.sprite.flipHorizontally = false; }
                                }
                            }
                            else if (Obj.anim.Frames == AnimationFrames.Enemy_Scientist_Move)
                            {
                                // Move patrols up to 32 units either side of spawnPos. E.g. spawn
                                // X 200 facing right: it gains 0.2 per tick until X reaches 232,
                                // then goes Idle; facing left it stops at 168.
                                if (Obj.sprite.flipHorizontally)
                                {
                                    if (Obj.physics.currentX < (Obj.spawnPos.X + 32)) Obj.physics.accX += 0.2F; else Obj.anim.Frames = AnimationFrames.Enemy_Scientist_Idle;
                                }
                                else
                                {
                                    if (Obj.physics.currentX > (Obj.spawnPos.X - 32)) Obj.physics.accX -= 0.2F; else Obj.anim.Frames = AnimationFrames.Enemy_Scientist_Idle;
                                }
                                // Draws above 97 also end a move early with a random facing, even
                                // mid-patrol.
                                if (Rand.Next(0, 101) > 97)
                                {
                                    Obj.anim.Frames = AnimationFrames.Enemy_Scientist_Idle;
                                    if (Rand.Next(0, 101) > 50) { Obj.sprite.flipHorizontally = true; } else { Obj.sprite.flipHorizontally = false; }
                                }
                            }
                            else
                            {
                                // Any other frame set found here is reset to Idle.
                                Obj.anim.Frames = AnimationFrames.Enemy_Scientist_Idle;
                            }
                        }
                    }
                }
            }
            else if (Obj.ID == ObjID.Boss_CopCar)
            {
                // Cop car: the gravity offset and a vertical jitter of Rand.Next(-2, 3) times 0.2
                // apply on every call, outside the gate.
                Obj.physics.accY -= (Data.gravity * 1F);
                Obj.physics.accY += Rand.Next(-2, 3) * 0.2F;

                if (Obj.anim.counter == (Obj.anim.speed - 1))
                {
                    // Reassigned on each gated tick so the car always shows its own frame set.
                    Obj.anim.Frames = AnimationFrames.Enemy_CopCar;

                    // Half the gated ticks (draws above 50) add a larger vertical jolt, e.g. a
                    // draw of 10 adds 2.0.
                    if (Rand.Next(0, 101) > 50) Obj.physics.accY += (Rand.Next(-10, 11) * 0.2F);

                    // Vertical homing toward hero Y plus 12 at 1.8 per gated tick; this branch has
                    // no horizontal steering.
                    if ((Pool.Hero.physics.currentY + 12F) < Obj.physics.currentY)
                    {
                        Obj.physics.accY -= 1.8F;
                    }
                    else if ((Pool.Hero.physics.currentY + 12F) > Obj.physics.currentY)
                    {
                        Obj.physics.accY += 1.8F;
                    }
                }

                // Firing is checked on every call, not only gated ones: within 192 units across
                // and 32 vertically, each call shoots on draws above 80.
                if ((Math.Abs((Pool.Hero.physics.currentX - 2F) - (Obj.physics.currentX)) < 192) && (Math.Abs((Pool.Hero.physics.currentY + 12F) - Obj.physics.currentY) < 32))
                {
                    // The hero counts as on the left until hero X reaches the car's X plus 64;
                    // right-hand shots and casings leave from sprite X plus 75.
                    if (Pool.Hero.physics.currentX < (Obj.physics.currentX + 64))
                    {
                        Obj.sprite.flipHorizontally = false;
                        if (Rand.Next(0, 101) > 80)
                        {
                            Spawn_Projectile(Obj.sprite.X - 8F, Obj.sprite.Y + 16F, ProjectileID.Bullet, Direction.Left);
                            Spawn_Particle(Obj.sprite.X + 3F, Obj.sprite.Y + 19F, ParticleID.Bullet_Casing, 100, (Rand.Next(0, 30) * 0.1F), (Rand.Next(-45, -25) * 0.1F));
                        }
                    }
                    else
                    {
                        Obj.sprite.flipHorizontally = true;
                        if (Rand.Next(0, 101) > 80)
                        {
                            Spawn_Projectile(Obj.sprite.X + 75F, Obj.sprite.Y + 16F, ProjectileID.Bullet, Direction.Right);
                            Spawn_Particle(Obj.sprite.X + 75F, Obj.sprite.Y + 19F, ParticleID.Bullet_Casing, 100, (Rand.Next(-30, 0) * 0.1F), (Rand.Next(-45, -25) * 0.1F));
                        }
                    }
                }

                // Four sparkle particles per call along a row at sprite X + 20, 32, 44 and 56,
                // each one unit higher than the last (Y + 26 down to + 23), with horizontal
                // position and velocity jitter and a positive Y velocity in tenths.
                Spawn_Particle(Obj.sprite.X + 20 + Rand.Next(-5, 4), Obj.sprite.Y + 16 + 10, ParticleID.Dot_WhiteSparkle, 100, (Rand.Next(-5, 4) * 0.1F), (Rand.Next(10, 20) * 0.1F));
                Spawn_Particle(Obj.sprite.X + 32 + Rand.Next(-5, 4), Obj.sprite.Y + 16 + 9, ParticleID.Dot_WhiteSparkle, 100, (Rand.Next(-5, 4) * 0.1F), (Rand.Next(10, 20) * 0.1F));
                Spawn_Particle(Obj.sprite.X + 44 + Rand.Next(-5, 4), Obj.sprite.Y + 16 + 8, ParticleID.Dot_WhiteSparkle, 100, (Rand.Next(-5, 4) * 0.1F), (Rand.Next(10, 20) * 0.1F));
                Spawn_Particle(Obj.sprite.X + 56 + Rand.Next(-5, 4), Obj.sprite.Y + 16 + 7, ParticleID.Dot_WhiteSparkle, 100, (Rand.Next(-5, 4) * 0.1F), (Rand.Next(10, 20) * 0.1F));
            }
            else if (Obj.ID == ObjID.Enemy_Minitank)
            {
                // The minitank's counter runs on every call and times the laser.
                Obj.counter++;

                if (Obj.anim.counter == (Obj.anim.speed - 1))
                {
                    // Hit frames play out as a death: smoke on each gated tick, and on the last
                    // frame index the tank is removed and an explosion object spawned at its
                    // sprite position offset by -6 and -4.
                    if (Obj.anim.Frames == AnimationFrames.Enemy_Minitank_Hit)
                    {
                        Spawn_Particle((Obj.sprite.X + 9F) + Rand.Next(-12, 13), (Obj.sprite.Y + 20F) + Rand.Next(-5, 8), ParticleID.Smoke, 95);

                        if (Obj.anim.index == (Obj.anim.Frames.Count - 1))
                        {
                            Obj.active = false;
                            Spawn_LevelObj_Stationary(Obj.sprite.X - 6, Obj.sprite.Y - 4, ObjID.Object_Explosion);
                        }
                    }
                    else
                    {
                        // Any state other than Hit is forced back to IdleMove on each gated tick.
                        Obj.anim.Frames = AnimationFrames.Enemy_Minitank_IdleMove;

                        // Engagement box: 192 units across and 128 vertically, much taller than
                        // the soldier's band.
                        if ((Math.Abs((Pool.Hero.physics.currentX - 2F) - (Obj.physics.currentX)) < 192) && (Math.Abs((Pool.Hero.physics.currentY + 12F) - Obj.physics.currentY) < 128))
                        {
                            if (Pool.Hero.physics.currentX < (Obj.physics.currentX))
                            {
                                Obj.sprite.flipHorizontally = false;
                                // Fires once counter exceeds 92, i.e. about every 93 updates while
                                // engaged; since only a shot resets it, the counter keeps climbing
                                // out of range and the first gated tick back in range fires at
                                // once.
                                if (Obj.counter > 92)
                                {
                                    Obj.counter = 0;
                                    Spawn_Projectile(Obj.sprite.X - 14F, Obj.sprite.Y + 8, ProjectileID.Laser_Enemy, Direction.Left);
                                }
                            }
                            else
                            {
                                Obj.sprite.flipHorizontally = true;
                                if (Obj.counter > 92)
                                {
                                    Obj.counter = 0;
                                    Spawn_Projectile(Obj.sprite.X + 30F, Obj.sprite.Y + 8, ProjectileID.Laser_Enemy, Direction.Right);
                                }
                            }

                            // Within 64 units the tank retreats at 0.25; farther away it closes in
                            // at 0.5, and the facing set there (using hero X minus 2) replaces the
                            // one set above.
                            if (Math.Abs((Pool.Hero.physics.currentX - 2F) - Obj.physics.currentX) < 64F)
                            {
                                if (Pool.Hero.physics.currentX < Obj.physics.currentX)
                                {
                                    Obj.physics.accX += 0.25F;
                                }
                                else
                                {
                                    Obj.physics.accX -= 0.25F;
                                }
                            }
                            else
                            {
                                if ((Pool.Hero.physics.currentX - 2F) < Obj.physics.currentX)
                                {
                                    Obj.physics.accX -= 0.5F;
                                    Obj.sprite.flipHorizontally = false;
                                }
                                else if ((Pool.Hero.physics.currentX - 2F) > Obj.physics.currentX)
                                {
                                    Obj.physics.accX += 0.5F;
                                    Obj.sprite.flipHorizontally = true;
                                }

                                // Dust particle placed lower than the soldier's (hitbox Y + 38).
                                Spawn_Particle(Obj.hitbox.X + 10F, Obj.hitbox.Y + 38F, ParticleID.Dash, 40);
                            }
                        }
                    }
                }
            }
            else if ((Obj.ID == ObjID.RopeMover_RightThenLeft) || (Obj.ID == ObjID.RopeMover_LeftThenRight))
            {
                // Rope movers: the gravity offset runs on every call; the push happens once per
                // gated tick.
                Obj.physics.accY -= Data.gravity;

                if (Obj.anim.counter == (Obj.anim.speed - 1))
                {
                    // Each gated tick pushes 5 along the held direction, then stores the opposite
                    // direction and frames for the next tick, so pushes alternate. Both IDs run
                    // this same code and differ only in the direction the object already holds; a
                    // vertical direction here gets no push and never changes.
                    if (Obj.direction == Direction.Right)
                    {
                        Obj.physics.accX += 5F;
                        Obj.direction = Direction.Left;
                        Obj.anim.Frames = AnimationFrames.Object_RopeMover_Left;
                    }
                    else if (Obj.direction == Direction.Left)
                    {
                        Obj.physics.accX -= 5F;
                        Obj.direction = Direction.Right;
                        Obj.anim.Frames = AnimationFrames.Object_RopeMover_Right;
                    }
                }

                // Pins the linked point mass to the mover. Writing current, projected and last to
                // the same point leaves no gap between its last and current positions, so it
                // carries no motion of its own into the next step.
                if (Obj.pointMassReference != null)
                {
                    Obj.pointMassReference.physics.currentX = Obj.physics.currentX;
                    Obj.pointMassReference.physics.currentY = Obj.physics.currentY;
                    Obj.pointMassReference.physics.projectedX = Obj.physics.currentX;
                    Obj.pointMassReference.physics.projectedY = Obj.physics.currentY;
                    Obj.pointMassReference.physics.lastX = Obj.physics.currentX;
                    Obj.pointMassReference.physics.lastY = Obj.physics.currentY;
                }
            }
            else if ((Obj.ID == ObjID.RopeMover_UpThenDown) || (Obj.ID == ObjID.RopeMover_DownThenUp))
            {
                // Vertical movers repeat the same scheme, with Up adding -5 and Down adding +5 to
                // Y acceleration.
                Obj.physics.accY -= Data.gravity;

                if (Obj.anim.counter == (Obj.anim.speed - 1))
                {
                    if (Obj.direction == Direction.Up)
                    {
                        Obj.physics.accY -= 5F;
                        Obj.direction = Direction.Down;
                        Obj.anim.Frames = AnimationFrames.Object_RopeMover_Down;
                    }
                    else if (Obj.direction == Direction.Down)
                    {
                        Obj.physics.accY += 5F;
                        Obj.direction = Direction.Up;
                        Obj.anim.Frames = AnimationFrames.Object_RopeMover_Up;
                    }
                }

                // Same pinning of the linked point mass as the horizontal movers.
                if (Obj.pointMassReference != null)
                {
                    Obj.pointMassReference.physics.currentX = Obj.physics.currentX;
                    Obj.pointMassReference.physics.currentY = Obj.physics.currentY;
                    Obj.pointMassReference.physics.projectedX = Obj.physics.currentX;
                    Obj.pointMassReference.physics.projectedY = Obj.physics.currentY;
                    Obj.pointMassReference.physics.lastX = Obj.physics.currentX;
                    Obj.pointMassReference.physics.lastY = Obj.physics.currentY;
                }
            }
            else if (Obj.ID == ObjID.RopeMover_ClockwiseUp)
            {
                // Clockwise cycle Up, Right, Down, Left: each gated tick pushes 5 along the held
                // direction and advances to the next, so four ticks complete one loop.
                Obj.physics.accY -= Data.gravity;

                if (Obj.anim.counter == (Obj.anim.speed - 1))
                {
                    if (Obj.direction == Direction.Up)
                    {
                        Obj.physics.accY -= 5F;
                        Obj.direction = Direction.Right;
                        Obj.anim.Frames = AnimationFrames.Object_RopeMover_Right;
                    }
                    else if (Obj.direction == Direction.Right)
                    {
                        Obj.physics.accX += 5F;
                        Obj.direction = Direction.Down;
                        Obj.anim.Frames = AnimationFrames.Object_RopeMover_Down;
                    }
                    else if (Obj.direction == Direction.Down)
                    {
                        Obj.physics.accY += 5F;
                        Obj.direction = Direction.Left;
                        Obj.anim.Frames = AnimationFrames.Object_RopeMover_Left;
                    }
                    else if (Obj.direction == Direction.Left)
                    {
                        Obj.physics.accX -= 5F;
                        Obj.direction = Direction.Up;
                        Obj.anim.Frames = AnimationFrames.Object_RopeMover_Up;
                    }
                }

                if (Obj.pointMassReference != null)
                {
                    Obj.pointMassReference.physics.currentX = Obj.physics.currentX;
                    Obj.pointMassReference.physics.currentY = Obj.physics.currentY;
                    Obj.pointMassReference.physics.projectedX = Obj.physics.currentX;
                    Obj.pointMassReference.physics.projectedY = Obj.physics.currentY;
                    Obj.pointMassReference.physics.lastX = Obj.physics.currentX;
                    Obj.pointMassReference.physics.lastY = Obj.physics.currentY;
                }
            }
            else if (Obj.ID == ObjID.RopeMover_CounterClockwiseUp)
            {
                // Counter-clockwise cycle Up, Left, Down, Right, with the same push size and
                // timing as the clockwise mover.
                Obj.physics.accY -= Data.gravity;

                if (Obj.anim.counter == (Obj.anim.speed - 1))
                {
                    if (Obj.direction == Direction.Up)
                    {
                        Obj.physics.accY -= 5F;
                        Obj.direction = Direction.Left;
                        Obj.anim.Frames = AnimationFrames.Object_RopeMover_Left;
                    }
                    else if (Obj.direction == Direction.Left)
                    {
                        Obj.physics.accX -= 5F;
                        Obj.direction = Direction.Down;
                        Obj.anim.Frames = AnimationFrames.Object_RopeMover_Down;
                    }
                    else if (Obj.direction == Direction.Down)
                    {
                        Obj.physics.accY += 5F;
                        Obj.direction = Direction.Right;
                        Obj.anim.Frames = AnimationFrames.Object_RopeMover_Right;
                    }
                    else if (Obj.direction == Direction.Right)
                    {
                        Obj.physics.accX += 5F;
                        Obj.direction = Direction.Up;
                        Obj.anim.Frames = AnimationFrames.Object_RopeMover_Up;
                    }
                }

                if (Obj.pointMassReference != null)
                {
                    Obj.pointMassReference.physics.currentX = Obj.physics.currentX;
                    Obj.pointMassReference.physics.currentY = Obj.physics.currentY;
                    Obj.pointMassReference.physics.projectedX = Obj.physics.currentX;
                    Obj.pointMassReference.physics.projectedY = Obj.physics.currentY;
                    Obj.pointMassReference.physics.lastX = Obj.physics.currentX;
                    Obj.pointMassReference.physics.lastY = Obj.physics.currentY;
                }
            }
            else if (Obj.ID == ObjID.Mine_Unarmed)
            {
                // An unarmed mine rides on its linked point mass: its position is the mass's
                // projected position with Y shifted by 8 and rounded up (e.g. projectedY 100.3
                // becomes 109), and it copies the mass's acceleration. All three position pairs
                // get the same values, so the mine has no motion of its own.
                if (Obj.pointMassReference != null)
                {
                    Obj.physics.projectedX = Obj.pointMassReference.physics.projectedX;
                    Obj.physics.projectedY = (float)Math.Ceiling(Obj.pointMassReference.physics.projectedY + 8f);
                    Obj.physics.currentX = Obj.physics.projectedX;
                    Obj.physics.currentY = Obj.physics.projectedY;
                    Obj.physics.lastX = Obj.physics.projectedX;
                    Obj.physics.lastY = Obj.physics.projectedY;
                    Obj.physics.accY = Obj.pointMassReference.physics.accY;
                    Obj.physics.accX = Obj.pointMassReference.physics.accX;
                }

                // Arms when the hero is within 32 units on both axes, measured with raw hero X and
                // hero Y plus 12 against the mine's projected position.
                if ((Math.Abs(Pool.Hero.physics.currentX - Obj.physics.projectedX) < 32) && (Math.Abs((Pool.Hero.physics.currentY + 12F) - Obj.physics.projectedY) < 32)) Mine_Arm(Obj);
            }
            else if (Obj.ID == ObjID.Mine_Armed)
            {
                if (Obj.pointMassReference != null)
                {
                    Obj.physics.projectedX = Obj.pointMassReference.physics.projectedX;
                    Obj.physics.projectedY = (float)Math.Ceiling(Obj.pointMassReference.physics.projectedY + 8f);
                    Obj.physics.currentX = Obj.physics.projectedX;
                    Obj.physics.currentY = Obj.physics.projectedY;
                    Obj.physics.lastX = Obj.physics.projectedX;
                    Obj.physics.lastY = Obj.physics.projectedY;
                    Obj.physics.accY = Obj.pointMassReference.physics.accY;
                    Obj.physics.accX = Obj.pointMassReference.physics.accX;
                }

                // Fuse: counter grows on each call and the mine explodes once it reaches 64 (e.g.
                // 64 updates after it is 0), removing itself and spawning an explosion offset by
                // -16 on both axes.
                Obj.counter++;

                if (Obj.counter >= 64)
                {
                    Obj.active = false;
                    Spawn_LevelObj_Stationary(Obj.sprite.X - 16, Obj.sprite.Y - 16, ObjID.Object_Explosion);
                }
            }
            else if (Obj.ID == ObjID.DigiDog)
            {
                // Flicker: draws above 95 drop alpha to 0.6, then it climbs 0.03 per call and
                // reaches 1 or more after 14 calls (0.6 plus 13 steps is still 0.99).
                if (Rand.Next(0, 101) > 95) Obj.sprite.alpha = 0.6f;
                if (Obj.sprite.alpha < 1F) Obj.sprite.alpha += 0.03f;

                // Treats come first: the first active treat whose counter exceeds 20 is chased,
                // and the method returns before any hero logic runs.
                for (int treatIter = 0; treatIter < Pool.Objects_MobileCount; treatIter++)
                {
                    if ((Pool.Objects_Mobile[treatIter].active) && (Pool.Objects_Mobile[treatIter].ID == ObjID.DigiDog_Treat) && (Pool.Objects_Mobile[treatIter].counter > 20))
                    {
                        if (Rand.Next(0, 101) > 95) Obj.sprite.alpha = 0.6f;

                        // Faces the treat and runs toward it at 0.145 per call; this branch is not
                        // gated, so the push applies on every update.
                        if (Pool.Objects_Mobile[treatIter].physics.currentX < Obj.physics.currentX)
                        {
                            Obj.sprite.flipHorizontally = false;
                        }
                        else
                        {
                            Obj.sprite.flipHorizontally = true;
                        }

                        Obj.anim.Frames = AnimationFrames.DigiDog_Run;
                        Obj.anim.speed = 4;
                        Obj.anim.loops = true;
                        Obj.hitbox.active = true;

                        if (Obj.sprite.flipHorizontally)
                        {
                            Obj.physics.accX += 0.145F;
                        }
                        else
                        {
                            Obj.physics.accX -= 0.145F;
                        }

                        // When treat Y minus 12 is less than the dog's Y, the dog switches to
                        // non-looping DeRez, drops its hitbox and gets -0.145 plus the gravity
                        // offset on Y, replacing the Run frames set just above in the same call.
                        if ((Pool.Objects_Mobile[treatIter].physics.currentY - 12F) < Obj.physics.currentY)
                        {
                            Obj.anim.Frames = AnimationFrames.DigiDog_DeRez;
                            Obj.anim.loops = false;
                            Obj.physics.accY -= 0.145F;
                            Obj.physics.accY -= Data.gravity;
                            Obj.hitbox.active = false;
                        }

                        // Touching hitboxes remove the treat.
                        if (Intersects(Pool.Objects_Mobile[treatIter].hitbox, Obj.hitbox))
                        {
                            Pool.Objects_Mobile[treatIter].active = false;
                        }

                        // The frame row comes from 12 plus the dog's counter, cast to byte so
                        // values above 255 wrap; the counter itself is not changed in this branch.
                        Obj.sprite.currentFrame.Y = (byte)(12 + Obj.counter);

                        return;
                    }
                }

                // With no treat to chase, the dog faces the hero by raw X on every call.
                if (Pool.Hero.physics.currentX < Obj.physics.currentX)
                {
                    Obj.sprite.flipHorizontally = false;
                }
                else
                {
                    Obj.sprite.flipHorizontally = true;
                }

                // Presence band: 192 units across but only 16 vertically; leaving it sends the dog
                // into DeRez.
                if ((Math.Abs((Pool.Hero.physics.currentX - 2F) - Obj.physics.currentX) < 192F) && (Math.Abs((Pool.Hero.physics.currentY + 12F) - Obj.physics.currentY) < 16F))
                {
                    // A finished Rez (last frame index reached) becomes a looping Idle with the
                    // hitbox on.
                    if ((Obj.anim.Frames == AnimationFrames.DigiDog_Rez) && (Obj.anim.index == Obj.anim.Frames.Count - 1))
                    {
                        Obj.anim.Frames = AnimationFrames.DigiDog_Idle;
                        Obj.anim.loops = true;
                        Obj.hitbox.active = true;
                    }
                    else
                    {
                        // A ducking hero starts tail wagging from any state inside the band,
                        // including a Rez still playing; wagging lasts until the hero shows
                        // LookingUp.
                        if (Pool.Hero.anim.Frames == AnimationFrames.Hero_Duck)
                        {
                            Obj.anim.Frames = AnimationFrames.DigiDog_TailWag;
                            Obj.anim.loops = true;
                            Obj.anim.speed = 7;
                        }

                        if (Obj.anim.Frames == AnimationFrames.DigiDog_TailWag)
                        {
                            if (Pool.Hero.anim.Frames == AnimationFrames.Hero_LookingUp)
                            {
                                Obj.anim.Frames = AnimationFrames.DigiDog_Idle;
                            }
                        }
                        else if ((Obj.anim.Frames == AnimationFrames.DigiDog_Idle) || (Obj.anim.Frames == AnimationFrames.DigiDog_Bark) || (Obj.anim.Frames == AnimationFrames.DigiDog_Run))
                        {
                            // More than 32 units from the hero by raw X, Idle, Bark and Run all
                            // become Run at speed 4 toward the hero; within 32, Run settles to
                            // Idle, and Idle and Bark swap on draws above 99. DeRez matches none
                            // of these, so a dematerialized dog inside the band stays in DeRez.
                            if (Math.Abs(Pool.Hero.physics.currentX - Obj.physics.currentX) > 32)
                            {
                                Obj.anim.Frames = AnimationFrames.DigiDog_Run;
                                Obj.anim.speed = 4;
                                Obj.anim.loops = true;

                                if (Obj.sprite.flipHorizontally)
                                {
                                    Obj.physics.accX += 0.145F;
                                }
                                else
                                {
                                    Obj.physics.accX -= 0.145F;
                                }
                            }
                            else
                            {
                                Obj.anim.speed = 7;
                                Obj.anim.loops = true;

                                if (Obj.anim.Frames == AnimationFrames.DigiDog_Run)
                                {
                                    Obj.anim.Frames = AnimationFrames.DigiDog_Idle;
                                }
                                else if (Obj.anim.Frames == AnimationFrames.DigiDog_Idle)
                                {
                                    if (Rand.Next(0, 101) > 99) Obj.anim.Frames = AnimationFrames.DigiDog_Bark;
                                }
                                else if (Obj.anim.Frames == AnimationFrames.DigiDog_Bark)
                                {
                                    if (Rand.Next(0, 101) > 99) Obj.anim.Frames = AnimationFrames.DigiDog_Idle;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Index and speed are reset only when first entering DeRez, so a DeRez already
                    // playing continues rather than restarting on each call.
                    if (Obj.anim.Frames != AnimationFrames.DigiDog_DeRez)
                    {
                        Obj.anim.index = 0;
                        Obj.anim.speed = 6;
                    }

                    Obj.anim.Frames = AnimationFrames.DigiDog_DeRez;
                    Obj.anim.loops = false;
                }

                // While in DeRez the dog trails the hero with its hitbox off: 0.3 sideways when
                // more than 8 units apart, the gravity offset, and a vertical push toward hero Y
                // plus 10 when more than 8 apart, +0.5 toward larger Y or -0.3 toward smaller.
                if (Obj.anim.Frames == AnimationFrames.DigiDog_DeRez)
                {
                    if (Math.Abs(Pool.Hero.physics.currentX - Obj.physics.currentX) > 8)
                    {
                        if (Pool.Hero.physics.currentX < Obj.physics.currentX)
                        {
                            Obj.physics.accX -= 0.3F;
                        }
                        else
                        {
                            Obj.physics.accX += 0.3F;
                        }
                    }

                    Obj.physics.accY -= Data.gravity;

                    if (Math.Abs((Pool.Hero.physics.currentY + 10F) - Obj.physics.currentY) > 8)
                    {
                        if ((Pool.Hero.physics.currentY + 10F) > Obj.physics.currentY)
                        {
                            Obj.physics.accY += 0.5F;
                        }
                        else
                        {
                            Obj.physics.accY -= 0.3F;
                        }
                    }

                    Obj.hitbox.active = false;

                    // The only way back from DeRez: the hero must be in HeroState.Idle with zero
                    // velocity on both axes and within 16 units on both axes; the dog is then
                    // aligned to the hero and Rez restarts from frame 0 at speed 6.
                    if ((Pool.Hero.physics.velX == 0) && (Pool.Hero.physics.velY == 0) && (Pool.Hero.state == HeroState.Idle) && (Math.Abs(Pool.Hero.physics.currentX - Obj.physics.currentX) < 16) && (Math.Abs((Pool.Hero.physics.currentY + 10F) - Obj.physics.currentY) < 16))
                    {
                        Align(Obj.physics, Pool.Hero.physics.currentX, Pool.Hero.sprite.Y + 9);

                        Obj.anim.Frames = AnimationFrames.DigiDog_Rez;
                        Obj.anim.loops = false;
                        Obj.anim.index = 0;
                        Obj.hitbox.active = true;
                        Obj.anim.speed = 6;
                    }
                }

                // Same frame-row rule as the treat path, applied after all hero-driven changes.
                Obj.sprite.currentFrame.Y = (byte)(12 + Obj.counter);
            }
            else if (Obj.ID == ObjID.DigiDog_Treat)
            {
                // Treat lifetime: removed once counter passes 250, and the dog only chases it
                // after 20, so a treat is chased only while its counter is between 21 and 250.
                Obj.counter++;

                if (Obj.counter > 250) Obj.active = false;

                // Same flicker as the dog: an occasional drop to 0.6 alpha, then a climb of 0.03
                // per call.
                if (Rand.Next(0, 101) > 95) Obj.sprite.alpha = 0.6f;
                if (Obj.sprite.alpha < 1F) Obj.sprite.alpha += 0.03f;
            }
            else if (Obj.ID == ObjID.Block_1x1_Mobile)
            {
                // A mobile block gets only the flicker effect in this method.
                if (Rand.Next(0, 101) > 95) Obj.sprite.alpha = 0.6f;
                if (Obj.sprite.alpha < 1F) Obj.sprite.alpha += 0.03f;
            }
        }
    }
}
