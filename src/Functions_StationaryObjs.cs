/*
 * Runs the per-update behaviour of stationary level objects and spawns them from a fixed pool.
 * LevelObj_Stationary_Update branches on the object's ID. Most branches are small state machines:
 * the current animation frame list is the state, and reaching the last frame index triggers a
 * switch to the next list. Branches read the shared Pool (hero, boss, mobile objects, point
 * masses), spawn projectiles, particles and soldiers, and shake Camera2D.
 * Spawn_LevelObj_Stationary fills the first free pool slot, and Spawn_Platform and CreateSpawnObjs
 * are built on it. Setup_PointMassReferences links rope movers and unarmed mines to point masses,
 * so it needs both the mobile pool and PointMassList filled first.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;

namespace BeautifulDemo
{
    public static partial class Functions
    {
        /// <summary>
        /// Called with one stationary object per update. The meaning of Obj.counter depends on the
        /// ID: it is a shot timer for blasters and guns and an open-time timer for automated doors.
        /// Only one ID branch runs per call.
        /// </summary>
        public static void LevelObj_Stationary_Update(LevelObject Obj)
        {
            if (Obj.ID == ObjID.ExitDoor)
            {
                // Both distance tests always run because & does not short-circuit. The hero's
                // position is offset by -2 in X and +12 in Y before comparing. Example: hero X 100
                // and door X 50 give |100 - 2 - 50| = 48, which is under 96, so the door counts as
                // near on that axis.
                if (Math.Abs(Pool.Hero.physics.currentX - 2.0F - Obj.physics.currentX) < 96.0F &
                    Math.Abs((Pool.Hero.physics.currentY + 12.0F) - Obj.physics.currentY) < 64.0F)
                {
                    // Partway through opening, the frame list is left alone. Only at its last
                    // frame does it switch to the held open list.
                    if (Obj.anim.Frames == AnimationFrames.Object_ExitDoor_Closed_To_Open)
                    {
                        if (Obj.anim.index == (Obj.anim.Frames.Count - 1))
                        {
                            Obj.anim.Frames = AnimationFrames.Object_ExitDoor_Open;
                        }
                    }
                    else if (Obj.anim.Frames != AnimationFrames.Object_ExitDoor_Open)
                    {
                        // This covers a closed door or one that is mid-close. It restarts the
                        // opening animation from frame 0, so a closing door jumps to the start of
                        // opening rather than reversing in place.
                        Obj.anim.Frames = AnimationFrames.Object_ExitDoor_Closed_To_Open;
                        Obj.anim.index = 0;
                    }
                }
                else
                {
                    // This mirrors the near case. A finished closing animation becomes the held
                    // closed list, and any other non-closed state restarts closing from frame 0.
                    if (Obj.anim.Frames == AnimationFrames.Object_ExitDoor_Open_To_Closed)
                    {
                        if (Obj.anim.index == (Obj.anim.Frames.Count - 1))
                        {
                            Obj.anim.Frames = AnimationFrames.Object_ExitDoor_Closed;
                        }
                    }
                    else if (Obj.anim.Frames != AnimationFrames.Object_ExitDoor_Closed)
                    {
                        Obj.anim.Frames = AnimationFrames.Object_ExitDoor_Open_To_Closed;
                        Obj.anim.index = 0;
                    }
                }
            }
            else if (Obj.ID == ObjID.Laser_Blaster_Left | Obj.ID == ObjID.Laser_Blaster_Right)
            {
                // The counter rises once per update and fires when it exceeds 64, that is, on the
                // 65th update. It is then reset, which gives one laser every 65 updates no matter
                // where the hero is.
                Obj.counter++;
                if (Obj.counter > 64)
                {
                    Obj.counter = 0;

                    if (Obj.ID == ObjID.Laser_Blaster_Left)
                    {
                        // The muzzle offset depends on facing. A left blaster fires from 8 left of
                        // its sprite, and a right blaster from 18 right, both 5 above the sprite
                        // Y.
                        Spawn_Projectile(Obj.sprite.X - 8F, (Obj.sprite.Y - 5F), ProjectileID.Laser_Enemy, Direction.Left);
                    }
                    else if (Obj.ID == ObjID.Laser_Blaster_Right)
                    {
                        Spawn_Projectile(Obj.sprite.X + 18F, (Obj.sprite.Y - 5F), ProjectileID.Laser_Enemy, Direction.Right);
                    }
                }
            }
            else if (Obj.ID == ObjID.GuardDoor)
            {
                // Guard doors do nothing at all while the editor screen is active and
                // Data.levelIndex is above zero.
                if (ScreenManager.activeScreen == ScreenManager.Editor & Data.levelIndex > 0) { return; }


                if (Obj.anim.Frames == AnimationFrames.Object_GuardDoor_Closed)
                {
                    // Rand.Next(0, 201) yields 0 to 200, so > 195 passes only for 196 to 200, a
                    // 5-in-201 chance per update. The hero must also be within 192 horizontally
                    // and 32 vertically, with the same +12 Y offset used by the exit door.
                    if (Rand.Next(0, 201) > 195 & Math.Abs(Pool.Hero.physics.currentX - Obj.physics.currentX) < 192.0F &
                        Math.Abs((Pool.Hero.physics.currentY + 12.0F) - Obj.physics.currentY) < 32)
                    {
                        // If any active scientist or soldier already overlaps the door, the method
                        // returns and the door stays closed. Another roll is needed on a later
                        // update.
                        for (int i = 0; i < Pool.Objects_MobileCount; i++)
                        {
                            if (Pool.Objects_Mobile[i].active)
                            {
                                if (Pool.Objects_Mobile[i].ID == ObjID.Enemy_Scientist | Pool.Objects_Mobile[i].ID == ObjID.Enemy_Soldier)
                                {
                                    if (Intersects(Pool.Objects_Mobile[i].hitbox, Obj.hitbox)) { return; }
                                }
                            }
                        }

                        // Opening starts without resetting anim.index.
                        Obj.anim.Frames = AnimationFrames.Object_GuardDoor_Opening;
                    }
                }
                else if (Obj.anim.Frames == AnimationFrames.Object_GuardDoor_Opening)
                {
                    // On the last opening frame the door switches to closing from frame 0 before
                    // the overlap check. So even when an overlapping enemy causes the early
                    // return, the door still closes; only the soldier spawn is skipped.
                    if (Obj.anim.index == (Obj.anim.Frames.Count - 1))
                    {
                        Obj.anim.Frames = AnimationFrames.Object_GuardDoor_Closing;
                        Obj.anim.index = 0;

                        for (int i = 0; i < Pool.Objects_MobileCount; i++)
                        {
                            if (Pool.Objects_Mobile[i].active)
                            {
                                if (Pool.Objects_Mobile[i].ID == ObjID.Enemy_Scientist | Pool.Objects_Mobile[i].ID == ObjID.Enemy_Soldier)
                                {
                                    if (Intersects(Pool.Objects_Mobile[i].hitbox, Obj.hitbox)) { return; }
                                }
                            }
                        }

                        // A new soldier appears at the door's sprite position, once per opening
                        // cycle.
                        Spawn_LevelObj_Mobile(Obj.sprite.X, Obj.sprite.Y, ObjID.Enemy_Soldier);
                    }
                }
                else if (Obj.anim.Frames == AnimationFrames.Object_GuardDoor_Closing)
                {
                    if (Obj.anim.index == (Obj.anim.Frames.Count - 1))
                    {
                        // Returning to the closed list puts the door back to waiting for its
                        // random trigger on the first branch.
                        Obj.anim.Frames = AnimationFrames.Object_GuardDoor_Closed;
                        Obj.anim.index = 0;
                    }
                }
            }
            else if (Obj.ID == ObjID.Barrier_Horizontal_Closed)
            {
                // Two sparkles per update spread along the barrier. Rand.Next(-23, 20) gives -23
                // to 19, so X runs from sprite.X - 1 to sprite.X + 41. X velocity is -3 to 1 times
                // 0.1 (-0.3 to 0.1), and Y velocity is -1.0 to 0.9.
                Spawn_Particle(Obj.sprite.X + 22 + Rand.Next(-23, 20), Obj.sprite.Y + 5, ParticleID.Dot_WhiteSparkle, 100, Rand.Next(-3, 2) * 0.1F, Rand.Next(-10, 10) * 0.1F);
                Spawn_Particle(Obj.sprite.X + 22 + Rand.Next(-23, 20), Obj.sprite.Y + 5, ParticleID.Dot_WhiteSparkle, 100, Rand.Next(-3, 2) * 0.1F, Rand.Next(-10, 10) * 0.1F);
            }
            else if (Obj.ID == ObjID.Barrier_Vertical_Closed)
            {
                // This is the vertical version: Y spans sprite.Y + 0 to sprite.Y + 42 and X
                // velocity is -0.8 to 0.8. Rand.Next(-3, -2) can only return -3, so Y velocity is
                // always -0.3.
                Spawn_Particle(Obj.sprite.X + 3, Obj.sprite.Y + 23 + Rand.Next(-23, 20), ParticleID.Dot_WhiteSparkle, 100, Rand.Next(-8, 9) * 0.1F, Rand.Next(-3, -2) * 0.1F);
                Spawn_Particle(Obj.sprite.X + 3, Obj.sprite.Y + 23 + Rand.Next(-23, 20), ParticleID.Dot_WhiteSparkle, 100, Rand.Next(-8, 9) * 0.1F, Rand.Next(-3, -2) * 0.1F);
            }
            else if (Obj.ID == ObjID.Object_Explosion)
            {
                // Each burst is keyed on anim.index, so it runs on every update in which the index
                // holds that value. Index 0 and index 4 have no burst; they only get the camera
                // shake below.
                if (Obj.anim.index == 1) //1ST BURST
                {
                    for (int i = 0; i < 5; i++)
                    {
                        // Five debris pieces, each with X velocity -10 to 10 times 0.5 (-5.0 to
                        // 5.0) and Y velocity -28 to -16 times 0.5 (-14.0 to -8.0), so they all
                        // fly upward.
                        Spawn_Particle(Obj.sprite.X + 20, Obj.sprite.Y + 20, ParticleID.Debris, 100, Rand.Next(-10, 11) * 0.5F, Rand.Next(-28, -15) * 0.5F);
                    }

                    Spawn_Particle(Obj.sprite.X + 20, Obj.sprite.Y + 20, ParticleID.Stars, 100);
                    Soundfx_Play(Data.sfx_explosion);
                }
                else if (Obj.anim.index == 2) //2ND BURST
                {
                    // The second burst hurts every active mobile object whose hitbox overlaps the
                    // explosion. Soldiers, scientists and minitanks are killed. Mobile 1x1 blocks
                    // are thrown instead: accY drops by 7.0 to 8.9 and accX shifts by -4.0 to 4.0.
                    for (int i = 0; i < Pool.Objects_MobileCount; i++)
                    {
                        if (Pool.Objects_Mobile[i].active)
                        {
                            if (Intersects(Obj.hitbox, Pool.Objects_Mobile[i].hitbox))
                            {
                                if (Pool.Objects_Mobile[i].ID == ObjID.Enemy_Soldier) { Kill_Soldier_NPC(Pool.Objects_Mobile[i], Direction.None); }
                                else if (Pool.Objects_Mobile[i].ID == ObjID.Enemy_Scientist) { Kill_Scientist_NPC(Pool.Objects_Mobile[i], Direction.None); }
                                else if (Pool.Objects_Mobile[i].ID == ObjID.Enemy_Minitank) { Kill_Minitank(Pool.Objects_Mobile[i]); }
                                else if (Pool.Objects_Mobile[i].ID == ObjID.Block_1x1_Mobile)
                                {
                                    Pool.Objects_Mobile[i].physics.accY -= Rand.Next(70, 90) * 0.1F;
                                    Pool.Objects_Mobile[i].physics.accX += Rand.Next(-40, 41) * 0.1F;
                                }
                            }
                        }
                    }

                    // A boss overlap deals damage and adds accX of -1.0 to 0.9 and accY of 0.2 to
                    // 0.9.
                    if (Intersects(Obj.hitbox, Pool.Boss.hitbox))
                    {
                        Boss_DealDamage();

                        Pool.Boss.physics.accX += Rand.Next(-10, 10) * 0.1F;
                        Pool.Boss.physics.accY += Rand.Next(2, 10) * 0.1F;
                    }
                }
                else if (Obj.anim.index == 3) //3RD BURST - PLUME
                {
                    // The third burst cuts the point-mass mesh. Slots 0/2 and 1/3 are treated as
                    // opposite pairs, so clearing a neighbour's opposite slot removes the link
                    // from both ends. Each neighbour that is cut off is also set to Burning.
                    for (int i = 0; i < Pool.PointMassList.Count; i++)
                    {
                        for (int j = 0; j < Pool.PointMassList[i].Count; j++)
                        {
                            if (Intersects(Obj.hitbox, Pool.PointMassList[i][j]))
                            {
                                if (Pool.PointMassList[i][j].neighbors[0] != null)
                                {
                                    Pool.PointMassList[i][j].neighbors[0].state = PM_State.Burning;
                                    Pool.PointMassList[i][j].neighbors[0].neighbors[2] = null;
                                }

                                if (Pool.PointMassList[i][j].neighbors[2] != null)
                                {
                                    Pool.PointMassList[i][j].neighbors[2].state = PM_State.Burning;
                                    Pool.PointMassList[i][j].neighbors[2].neighbors[0] = null;
                                }

                                if (Pool.PointMassList[i][j].neighbors[1] != null)
                                {
                                    Pool.PointMassList[i][j].neighbors[1].state = PM_State.Burning;
                                    Pool.PointMassList[i][j].neighbors[1].neighbors[3] = null;
                                }

                                if (Pool.PointMassList[i][j].neighbors[3] != null)
                                {
                                    Pool.PointMassList[i][j].neighbors[3].state = PM_State.Burning;
                                    Pool.PointMassList[i][j].neighbors[3].neighbors[1] = null;
                                }

                                // The point mass's own links are cleared only after the four
                                // blocks above, because those blocks read these references to
                                // reach the neighbours.
                                Pool.PointMassList[i][j].neighbors[0] = null;
                                Pool.PointMassList[i][j].neighbors[1] = null;
                                Pool.PointMassList[i][j].neighbors[2] = null;
                                Pool.PointMassList[i][j].neighbors[3] = null;

                                // The severed mass is unpinned so it can fall. It also gets a
                                // random kick: X from -10 to 10 times 0.4 (-4.0 to 4.0) and Y from
                                // -15 to -6 times 0.6 (-9.0 to -3.6).
                                Pool.PointMassList[i][j].markedForDeletion = true;
                                Pool.PointMassList[i][j].physics.pinned = false;
                                Pool.PointMassList[i][j].physics.accX = Rand.Next(-10, 11) * 0.4F;
                                Pool.PointMassList[i][j].physics.accY = Rand.Next(-15, -5) * 0.6F;
                                Pool.PointMassList[i][j].state = PM_State.Burning;
                            }
                        }
                    }
                }
                else if (Obj.anim.index == 5) //5TH BURST
                {
                    // The fifth burst chains the explosion. Any overlapping small or big explosive
                    // stationary object is detonated through its own explode routine.
                    for (int i = 0; i < Pool.Objects_StationaryCount; i++)
                    {
                        if (Pool.Objects_Stationary[i].active)
                        {
                            if (Intersects(Obj.hitbox, Pool.Objects_Stationary[i].hitbox))
                            {
                                if (Pool.Objects_Stationary[i].ID == ObjID.Object_Explosive_Sm) { Explode_Sm_Obj(Pool.Objects_Stationary[i]); }
                                else if (Pool.Objects_Stationary[i].ID == ObjID.Object_Explosive_Big) { Explode_Big_Obj(Pool.Objects_Stationary[i]); }
                            }
                        }
                    }
                }

                // The camera shakes by -3 to 3 on each axis on every update of the explosion, not
                // just on burst frames.
                Camera2D.currentPosition.X += Rand.Next(-3, 4);
                Camera2D.currentPosition.Y += Rand.Next(-3, 4);

                // Setting active to false on the last frame frees this slot, which
                // Spawn_LevelObj_Stationary can then reuse.
                if (Obj.anim.index == (Obj.anim.Frames.Count - 1)) { Obj.active = false; }
            }
            else if (Obj.ID == ObjID.Minigun_Left | Obj.ID == ObjID.Minigun_Right)
            {
                // The firing state plays at speed 3, while the opening and closing states use 7.
                if (Obj.anim.Frames == AnimationFrames.Enemy_Minigun_Firing)
                {
                    Obj.anim.speed = 3;

                    // Only vertical alignment with the hero is tested (within 48, with the +12
                    // offset); horizontal distance plays no part. Outside this band the counter
                    // holds its value.
                    if (Math.Abs((Pool.Hero.physics.currentY + 12.0F) - Obj.physics.currentY) < 48)
                    {
                        Obj.anim.loops = true;
                        Obj.counter++;

                        // A counter above 5 fires on every 6th in-band update and then restarts
                        // the count.
                        if (Obj.counter > 5)
                        {
                            Obj.counter = 0;

                            // With flipHorizontally set, the gun faces right. Each shot spawns a
                            // bullet with -3 to 3 Y jitter, a casing and a muzzle flash. The
                            // right-facing casing gets X velocity -3.0 to -0.1 and the left-facing
                            // one 0.0 to 2.9. Both get Y velocity -4.5 to -2.6.
                            if (Obj.sprite.flipHorizontally)
                            {
                                Spawn_Projectile(Obj.sprite.X + 22, (Obj.sprite.Y - 2) + Rand.Next(-3, 4), ProjectileID.Bullet, Direction.Right);
                                Spawn_Particle(Obj.sprite.X + 10, (Obj.sprite.Y - 2), ParticleID.Bullet_Casing, 100, Rand.Next(-30, 0) * 0.1F, Rand.Next(-45, -25) * 0.1F);
                                Spawn_Particle(Obj.sprite.X + 24 + Rand.Next(-2, 3), Obj.sprite.Y + 2 + Rand.Next(-3, 4), ParticleID.Bullet_Impact, 80);
                            }
                            else
                            {
                                Spawn_Projectile(Obj.sprite.X - 06, (Obj.sprite.Y - 2) + Rand.Next(-3, 4), ProjectileID.Bullet, Direction.Left);
                                Spawn_Particle(Obj.sprite.X + 16, (Obj.sprite.Y - 2), ParticleID.Bullet_Casing, 100, Rand.Next(0, 30) * 0.1F, Rand.Next(-45, -25) * 0.1F);
                                Spawn_Particle(Obj.sprite.X - 03 + Rand.Next(-2, 3), Obj.sprite.Y + 2 + Rand.Next(-3, 4), ParticleID.Bullet_Impact, 80);
                            }
                        }
                    }
                }
                else if (Obj.anim.Frames == AnimationFrames.Enemy_Minigun_Opening)
                {
                    // At the last opening frame the list switches to firing without resetting the
                    // index. Looping and speed are set here every update, and looping is only
                    // turned on once the firing branch runs with the hero in range.
                    if (Obj.anim.index == (Obj.anim.Frames.Count - 1))
                    {
                        Obj.anim.Frames = AnimationFrames.Enemy_Minigun_Firing;
                    }

                    Obj.anim.loops = false;
                    Obj.anim.speed = 7;
                }
                else if (Obj.anim.Frames == AnimationFrames.Enemy_Minigun_Closing)
                {
                    // Only the playback settings are set here; this method never moves a minigun
                    // into or out of the opening or closing states.
                    Obj.anim.loops = false;
                    Obj.anim.speed = 7;
                }
            }
            else if (Obj.ID == ObjID.Laser_Cannon_Left | Obj.ID == ObjID.Laser_Cannon_Right)
            {
                // The laser cannon uses the same vertical-band test as the minigun, but fires only
                // when the counter exceeds 100, which is once per 101 in-band updates.
                if (Obj.anim.Frames == AnimationFrames.Enemy_LaserCannon_Firing)
                {
                    Obj.anim.speed = 7;

                    if (Math.Abs((Pool.Hero.physics.currentY + 12.0F) - Obj.physics.currentY) < 48)
                    {
                        Obj.counter++;

                        if (Obj.counter > 100)
                        {
                            Obj.counter = 0;
                            // Resetting anim.index on each shot restarts the firing animation in
                            // step with the laser.
                            Obj.anim.index = 0;

                            if (Obj.sprite.flipHorizontally)
                            {
                                Spawn_Projectile(Obj.sprite.X + 22, (Obj.sprite.Y - 0), ProjectileID.Laser_Enemy, Direction.Right);
                            }
                            else
                            {
                                Spawn_Projectile(Obj.sprite.X - 3, (Obj.sprite.Y - 0), ProjectileID.Laser_Enemy, Direction.Left);
                            }
                        }
                    }
                }
                else if (Obj.anim.Frames == AnimationFrames.Enemy_LaserCannon_Opening)
                {
                    if (Obj.anim.index == (Obj.anim.Frames.Count - 1))
                    {
                        Obj.anim.Frames = AnimationFrames.Enemy_LaserCannon_Firing;
                    }

                    Obj.anim.speed = 7;
                }
                else if (Obj.anim.Frames == AnimationFrames.Enemy_LaserCannon_Closing)
                {
                    Obj.anim.speed = 7;
                }
            }
            else if (Obj.ID == ObjID.Object_AutomatedDoor)
            {
                // While opening, the hitbox height shrinks with the frame: 32, 14, 6, 2, then 0
                // from frame 4 on. The barrier therefore gives way as the door visibly opens.
                if (Obj.anim.Frames == AnimationFrames.Object_AutomatedDoor_Opening)
                {
                    if (Obj.anim.index == 0) { Obj.hitbox.Height = 32; }
                    else if (Obj.anim.index == 1) { Obj.hitbox.Height = 14; }
                    else if (Obj.anim.index == 2) { Obj.hitbox.Height = 6; }
                    else if (Obj.anim.index == 3) { Obj.hitbox.Height = 2; }
                    else if (Obj.anim.index > 3) { Obj.hitbox.Height = 0; }

                    Obj.counter++;

                    // After the counter passes 240 (241 updates in the opening state), the door
                    // starts closing from frame 0 and plays the close sound.
                    if (Obj.counter > 240)
                    {
                        Obj.counter = 0;
                        Obj.anim.index = 0;
                        Obj.anim.Frames = AnimationFrames.Object_AutomatedDoor_Closing;

                        Soundfx_Play(Data.sfx_doorClose);
                    }
                }
                else if (Obj.anim.Frames == AnimationFrames.Object_AutomatedDoor_Closing)
                {
                    // Closing grows the hitbox back through 0, 2, 6 and 32. Frames 1 to 3 shake
                    // the camera, and frame 3 also spawns a particle at the door base.
                    if (Obj.anim.index == 0) { Obj.hitbox.Height = 0; }
                    else if (Obj.anim.index == 1)
                    {
                        Obj.hitbox.Height = 2;
                        Camera2D.currentPosition.X += Rand.Next(-1, 2);
                        Camera2D.currentPosition.Y += Rand.Next(-1, 2);
                    }
                    else if (Obj.anim.index == 2)
                    {
                        Obj.hitbox.Height = 6;
                        Camera2D.currentPosition.X += Rand.Next(-2, 3);
                        Camera2D.currentPosition.Y += Rand.Next(-2, 3);
                    }
                    else if (Obj.anim.index == 3)
                    {
                        Obj.hitbox.Height = 32;
                        Camera2D.currentPosition.X += Rand.Next(-2, 3);
                        Camera2D.currentPosition.Y += Rand.Next(-2, 3);

                        Spawn_Particle(Obj.sprite.X + 0, Obj.sprite.Y + 18, ParticleID.Jump, 100);
                    }
                    else if (Obj.anim.index > 3) { Obj.hitbox.Height = 32; }
                }

                // This check runs in every door state. Hero_InstaKill is skipped when the hero is
                // already Dead. With Data.Invincible set, the hero is also moved to the door
                // position (+16 X, -2 Y) on each overlapping update.
                if (Intersects(Obj.hitbox, Pool.Hero.hitbox))
                {
                    if (Pool.Hero.state != HeroState.Dead) { Hero_InstaKill(); }

                    if (Data.Invincible)
                    {
                        Align(Pool.Hero.physics, (Obj.sprite.X + 16), (Obj.sprite.Y- 2));
                    }
                }
            }
            else if (Obj.ID == ObjID.Object_AutomatedDoor_Keypad)
            {
                // The keypad reuses the door's 240-update timer to switch to its closing list.
                // This method never starts the keypad opening.
                if (Obj.anim.Frames == AnimationFrames.Object_AutomatedDoor_Keypad_Opening)
                {
                    Obj.counter++;

                    if (Obj.counter > 240)
                    {
                        Obj.counter = 0;
                        Obj.anim.index = 0;
                        Obj.anim.Frames = AnimationFrames.Object_AutomatedDoor_Keypad_Closing;
                    }
                }
            }
            else if (Obj.ID == ObjID.Object_BarrelBurning)
            {
                // Two fire particles per update, at X from sprite.X - 1 to sprite.X + 9. X
                // velocity is -0.5, 0 or 0.5, and Y velocity is -6 to -3 times 0.3 (-1.8 to -0.9),
                // so the flames always rise.
                Spawn_Particle(Obj.sprite.X + 4 + Rand.Next(-5, 6), Obj.sprite.Y - 2, ParticleID.Fire, 100, Rand.Next(-1, 2) * 0.5F, Rand.Next(-6, -2) * 0.3F);
                Spawn_Particle(Obj.sprite.X + 4 + Rand.Next(-5, 6), Obj.sprite.Y - 2, ParticleID.Fire, 100, Rand.Next(-1, 2) * 0.5F, Rand.Next(-6, -2) * 0.3F);
            }
            else if (Obj.ID == ObjID.Laser_Trap_Horizontal)
            {
                // Rand.Next(-5, 64) plus 8 spreads the sparkles from sprite.X + 3 to sprite.X + 71
                // along the trap, using the same velocity ranges as the horizontal barrier.
                Spawn_Particle(Obj.sprite.X + 8 + Rand.Next(-5, 64), Obj.sprite.Y + 0, ParticleID.Dot_WhiteSparkle, 100, Rand.Next(-3, 2) * 0.1F, Rand.Next(-10, 10) * 0.1F);
                Spawn_Particle(Obj.sprite.X + 8 + Rand.Next(-5, 64), Obj.sprite.Y + 0, ParticleID.Dot_WhiteSparkle, 100, Rand.Next(-3, 2) * 0.1F, Rand.Next(-10, 10) * 0.1F);
            }
            else if (Obj.ID == ObjID.NPC_gameGrump_Arin)
            {
                // Rand.Next(0, 101) > 99 is true only for 100, a 1-in-101 chance per update. Each
                // of these ambient NPCs flips between idle and its action pose at that rate,
                // without resetting the frame index.
                if (Obj.anim.Frames == AnimationFrames.NPC_GameGrump_Arin_Idle)
                {
                    if (Rand.Next(0, 101) > 99) { Obj.anim.Frames = AnimationFrames.NPC_GameGrump_Arin_Action; }
                }
                else { if (Rand.Next(0, 101) > 99) { Obj.anim.Frames = AnimationFrames.NPC_GameGrump_Arin_Idle; } }
            }
            else if (Obj.ID == ObjID.NPC_gameGrump_Dan)
            {
                if (Obj.anim.Frames == AnimationFrames.NPC_GameGrump_Dan_Idle)
                {
                    if (Rand.Next(0, 101) > 99) { Obj.anim.Frames = AnimationFrames.NPC_GameGrump_Dan_Action; }
                }
                else { if (Rand.Next(0, 101) > 99) { Obj.anim.Frames = AnimationFrames.NPC_GameGrump_Dan_Idle; } }
            }
            else if (Obj.ID == ObjID.NPC_FacingForward)
            {
                if (Obj.anim.Frames == AnimationFrames.NPC_FacingForward_Idle)
                {
                    if (Rand.Next(0, 101) > 99) { Obj.anim.Frames = AnimationFrames.NPC_FacingForward_Action; }
                }
                else { if (Rand.Next(0, 101) > 99) { Obj.anim.Frames = AnimationFrames.NPC_FacingForward_Idle; } }
            }
            else if (Obj.ID == ObjID.NPC_FacingAway)
            {
                if (Obj.anim.Frames == AnimationFrames.NPC_FacingAway_Idle)
                {
                    // Two separate rolls run in the same update, so a second success overrides the
                    // first pose. The else branch returns to idle from either pose.
                    if (Rand.Next(0, 101) > 99) { Obj.anim.Frames = AnimationFrames.NPC_FacingAway_HandInPocket; }
                    if (Rand.Next(0, 101) > 99) { Obj.anim.Frames = AnimationFrames.NPC_FacingAway_HandUp; }
                }
                else { if (Rand.Next(0, 101) > 99) { Obj.anim.Frames = AnimationFrames.NPC_FacingAway_Idle; } }
            }
            else if (Obj.ID == ObjID.NPC_AsianCook)
            {
                if (Obj.anim.Frames == AnimationFrames.NPC_AsianCook_Idle)
                {
                    // This uses the same two-roll scheme as the branch above, with the later roll
                    // taking priority.
                    if (Rand.Next(0, 101) > 99) { Obj.anim.Frames = AnimationFrames.NPC_AsianCook_HandsInPockets; }
                    if (Rand.Next(0, 101) > 99) { Obj.anim.Frames = AnimationFrames.NPC_AsianCook_HandsUp; }
                }
                else { if (Rand.Next(0, 101) > 99) { Obj.anim.Frames = AnimationFrames.NPC_AsianCook_Idle; } }
            }
            else if (Obj.ID == ObjID.NPC_Receptionist_Green)
            {
                if (Obj.anim.Frames == AnimationFrames.NPC_Receptionist_Green_Idle)
                {
                    if (Rand.Next(0, 101) > 99) { Obj.anim.Frames = AnimationFrames.NPC_Receptionist_Green_Action; }
                }
                else { if (Rand.Next(0, 101) > 99) { Obj.anim.Frames = AnimationFrames.NPC_Receptionist_Green_Idle; } }
            }
            else if (Obj.ID == ObjID.NPC_Receptionist_Blue)
            {
                if (Obj.anim.Frames == AnimationFrames.NPC_Receptionist_Blue_Idle)
                {
                    if (Rand.Next(0, 101) > 99) { Obj.anim.Frames = AnimationFrames.NPC_Receptionist_Blue_Action; }
                }
                else { if (Rand.Next(0, 101) > 99) { Obj.anim.Frames = AnimationFrames.NPC_Receptionist_Blue_Idle; } }
            }
            else if (Obj.ID == ObjID.NPC_Receptionist_Orange)
            {
                if (Obj.anim.Frames == AnimationFrames.NPC_Receptionist_Orange_Idle)
                {
                    if (Rand.Next(0, 101) > 99) { Obj.anim.Frames = AnimationFrames.NPC_Receptionist_Orange_Action; }
                }
                else { if (Rand.Next(0, 101) > 99) { Obj.anim.Frames = AnimationFrames.NPC_Receptionist_Orange_Idle; } }
            }
        }



        /// <summary>
        /// Scans the fixed pool for the first inactive slot. If every slot is active the request is
        /// dropped without notice. The order matters: the type is set first, then physics is
        /// aligned to X and Y, and then the sprite and hitbox are aligned from that physics
        /// position.
        /// </summary>
        public static void Spawn_LevelObj_Stationary(float X, float Y, ObjID ID)
        {
            for (int i = 0; i < Pool.Objects_StationaryCount; i++)
            {
                if (!Pool.Objects_Stationary[i].active)
                {
                    Pool.Objects_Stationary[i].active = true;

                    LevelObj_SetType(Pool.Objects_Stationary[i], ID);
                    Align(Pool.Objects_Stationary[i].physics, X, Y);
                    Align(Pool.Objects_Stationary[i].sprite, Pool.Objects_Stationary[i].hitbox, Pool.Objects_Stationary[i].physics);

                    // Pinning keeps the stationary object's physics fixed. The requested position
                    // is stored as spawnPos.
                    Pool.Objects_Stationary[i].physics.pinned = true;

                    Pool.Objects_Stationary[i].spawnPos.X = X;
                    Pool.Objects_Stationary[i].spawnPos.Y = Y;

                    return;
                }
            }
        }

        /// <summary>
        /// Returns true on the first match. A slot counts only when both the object and its hitbox
        /// are flagged active.
        /// </summary>
        public static bool CheckStationaryObjCollisions(ComponentHitbox HB)
        {
            for (int i = 0; i < Pool.Objects_StationaryCount; i++)
            {
                if (Pool.Objects_Stationary[i].active & Pool.Objects_Stationary[i].hitbox.active)
                {
                    if (Intersects(HB, Pool.Objects_Stationary[i].hitbox)) { return true; }
                }
            }

            return false;
        }

        /// <summary>
        /// Builds a platform from pieces placed 16 apart. Width is the number of 16-wide middle
        /// pieces: 0 gives just the two ends, and 1 to 3 add that many Midx1 pieces. Any Width of 4
        /// or more places one Midx4 at +16 and the right end at +80, so wider values give the same
        /// platform as 4.
        /// </summary>
        public static void Spawn_Platform(int Xpos, int Ypos, byte Width)
        {
            if (Width == 0)
            {
                Spawn_LevelObj_Stationary(Xpos, Ypos, ObjID.Platform_Left);
                Spawn_LevelObj_Stationary(Xpos + 16, Ypos, ObjID.Platform_Right);
            }
            else if (Width == 1)
            {
                Spawn_LevelObj_Stationary(Xpos, Ypos, ObjID.Platform_Left);
                Spawn_LevelObj_Stationary(Xpos + 16, Ypos, ObjID.Platform_Midx1);
                Spawn_LevelObj_Stationary(Xpos + 32, Ypos, ObjID.Platform_Right);
            }
            else if (Width == 2)
            {
                Spawn_LevelObj_Stationary(Xpos, Ypos, ObjID.Platform_Left);
                Spawn_LevelObj_Stationary(Xpos + 16, Ypos, ObjID.Platform_Midx1);
                Spawn_LevelObj_Stationary(Xpos + 32, Ypos, ObjID.Platform_Midx1);
                Spawn_LevelObj_Stationary(Xpos + 48, Ypos, ObjID.Platform_Right);
            }
            else if (Width == 3)
            {
                Spawn_LevelObj_Stationary(Xpos, Ypos, ObjID.Platform_Left);
                Spawn_LevelObj_Stationary(Xpos + 16, Ypos, ObjID.Platform_Midx1);
                Spawn_LevelObj_Stationary(Xpos + 32, Ypos, ObjID.Platform_Midx1);
                Spawn_LevelObj_Stationary(Xpos + 48, Ypos, ObjID.Platform_Midx1);
                Spawn_LevelObj_Stationary(Xpos + 64, Ypos, ObjID.Platform_Right);
            }
            else if (Width >= 4)
            {
                Spawn_LevelObj_Stationary(Xpos, Ypos, ObjID.Platform_Left);
                Spawn_LevelObj_Stationary(Xpos + 16, Ypos, ObjID.Platform_Midx4);
                Spawn_LevelObj_Stationary(Xpos + 80, Ypos, ObjID.Platform_Right);
            }
        }

        /// <summary>
        /// Places a Hero_Android stationary object as the spawn marker. The hero's respawn point is
        /// set 8 right of and 32 above the marker position.
        /// </summary>
        public static void CreateSpawnObjs(int X, int Y)
        {
            Spawn_LevelObj_Stationary(X, Y, ObjID.Hero_Android);
            Pool.Hero.spawnX = X + 8;
            Pool.Hero.spawnY = Y - 32;
        }


        /// <summary>
        /// For each active rope mover, every pinned point mass is tested by its truncated integer
        /// position against the mover's hitbox. If several match, the last one scanned is kept. If
        /// none match, pointMassReference is left as it was.
        /// </summary>
        public static void Setup_PointMassReferences()
        {
            //PointMass Mobile Obj references
            for (int i = 0; i < Pool.Objects_MobileCount; i++)
            {
                if (Pool.Objects_Mobile[i].active)
                {
                    if (Pool.Objects_Mobile[i].ID == ObjID.RopeMover_RightThenLeft | Pool.Objects_Mobile[i].ID == ObjID.RopeMover_LeftThenRight |
                        Pool.Objects_Mobile[i].ID == ObjID.RopeMover_UpThenDown | Pool.Objects_Mobile[i].ID == ObjID.RopeMover_DownThenUp |
                        Pool.Objects_Mobile[i].ID == ObjID.RopeMover_ClockwiseUp | Pool.Objects_Mobile[i].ID == ObjID.RopeMover_CounterClockwiseUp)
                    {
                        for (int j = 0; j < Pool.PointMassList.Count; j++)
                        {
                            for (int k = 0; k < Pool.PointMassList[j].Count; k++)
                            {
                                if (Pool.PointMassList[j][k].physics.pinned)
                                {
                                    if (Contains(Pool.Objects_Mobile[i].hitbox, (int)Pool.PointMassList[j][k].physics.currentX, (int)Pool.PointMassList[j][k].physics.currentY))
                                    {
                                        Pool.Objects_Mobile[i].pointMassReference = Pool.PointMassList[j][k];
                                    }
                                }
                            }
                        }
                    }

                    else if (Pool.Objects_Mobile[i].ID == ObjID.Mine_Unarmed)
                    {
                        // Unarmed mines use the same search but without the pinned filter, so any
                        // point mass inside the mine's hitbox can become its reference, with the
                        // last match winning.
                        for (int j = 0; j < Pool.PointMassList.Count; j++)
                        {
                            for (int k = 0; k < Pool.PointMassList[j].Count; k++)
                            {
                                if (Contains(Pool.Objects_Mobile[i].hitbox, (int)Pool.PointMassList[j][k].physics.currentX, (int)Pool.PointMassList[j][k].physics.currentY))
                                {
                                    Pool.Objects_Mobile[i].pointMassReference = Pool.PointMassList[j][k];
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
