/*
 * Moves pooled projectiles, resolves what they hit, spawns and configures them, and resets the
 * boss fight. Update_Projectile runs one step for one projectile. It moves the projectile by its
 * type's speed, aligns the hitbox, then tests the boss, hero, mobile objects, stationary objects
 * and point masses. Each hit sets the shared static projectileHit flag, and the projectile is
 * deactivated once, at the end. Spawn_Projectile claims the first free pool slot and calls
 * SetType_Projectile before positioning and aligning it, because the hitbox offsets come from the
 * type. Mirror reflections and the boss's return fire call Spawn_Projectile again from inside an
 * update, so one update can fill another pool slot.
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
        /// <summary>
        /// One simulation step for one active projectile: move, realign the hitbox, run
        /// type-specific collision checks, then deactivate the projectile if any check or the
        /// bounds test set projectileHit. Hits inside one call do not stop the loops, so a single
        /// laser step can affect several overlapping targets before it is removed.
        /// </summary>
        public static void Update_Projectile(Projectile ThePro)
        {
            // Speed in pixels per call: hero laser 8, enemy laser 5, bullet 3. Punch_Hero has no
            // branch here, so a punch stays where it was spawned for its whole life.
            if (ThePro.ID == ProjectileID.Laser_Hero) { if (ThePro.direction == Direction.Left) { ThePro.sprite.X -= 8; } else if (ThePro.direction == Direction.Right) { ThePro.sprite.X += 8; } else if (ThePro.direction == Direction.Down) { ThePro.sprite.Y += 8; } else if (ThePro.direction == Direction.Up) { ThePro.sprite.Y -= 8; } }
            else if (ThePro.ID == ProjectileID.Laser_Enemy) { if (ThePro.direction == Direction.Left) { ThePro.sprite.X -= 5; } else if (ThePro.direction == Direction.Right) { ThePro.sprite.X += 5; } else if (ThePro.direction == Direction.Down) { ThePro.sprite.Y += 5; } else if (ThePro.direction == Direction.Up) { ThePro.sprite.Y -= 5; } }
            else if (ThePro.ID == ProjectileID.Bullet) { if (ThePro.direction == Direction.Left) { ThePro.sprite.X -= 3; } else if (ThePro.direction == Direction.Right) { ThePro.sprite.X += 3; } else if (ThePro.direction == Direction.Down) { ThePro.sprite.Y += 3; } else if (ThePro.direction == Direction.Up) { ThePro.sprite.Y -= 3; } }

            // The hitbox must follow the moved sprite before any Intersects test below, otherwise
            // collisions would use last step's position.
            Align(ThePro.sprite, ThePro.hitbox);

            // projectileHit is shared static state, so it must be cleared for each projectile.
            // Branches below only ever set it to true.
            projectileHit = false;

            if (ThePro.ID == ProjectileID.Laser_Hero)
            {
                // Only the hero's laser can hurt the boss, and only while the boss is active.
                if ((Pool.Boss.active) && (Intersects(ThePro.hitbox, Pool.Boss.hitbox)))
                {
                    Boss_DealDamage();
                    // A horizontal hit pushes the boss 2 along the shot and makes it fire an enemy
                    // laser straight back from the impact point. Vertical hits still deal damage,
                    // but the boss is not pushed and fires nothing back.
                    if (ThePro.direction == Direction.Left) { Pool.Boss.physics.accX -= 2; Spawn_Projectile(ThePro.sprite.X, ThePro.sprite.Y, ProjectileID.Laser_Enemy, Direction.Right); }
                    else if (ThePro.direction == Direction.Right) { Pool.Boss.physics.accX += 2; Spawn_Projectile(ThePro.sprite.X, ThePro.sprite.Y, ProjectileID.Laser_Enemy, Direction.Left); }
                    Spawn_Particle(ThePro.sprite.X, ThePro.sprite.Y, ParticleID.LaserBlast, 100);
                    projectileHit = true;
                }

                // There is no break in this loop, so every overlapping enemy is handled in the
                // same step.
                for (int i = 0; i < Pool.Objects_MobileCount; i++)
                {
                    if ((Pool.Objects_Mobile[i].active) && (Intersects(ThePro.hitbox, Pool.Objects_Mobile[i].hitbox)))
                    {
                        if (Pool.Objects_Mobile[i].ID == ObjID.Enemy_Drone)
                        {
                            Kill_Drone(Pool.Objects_Mobile[i]);
                            Spawn_Particle(ThePro.sprite.X, ThePro.sprite.Y, ParticleID.LaserBlast, 100);
                            projectileHit = true;
                        }
                        else if (Pool.Objects_Mobile[i].ID == ObjID.Enemy_Soldier)
                        {
                            // A soldier already playing its death frames is ignored, so the laser
                            // passes over the body instead of being absorbed.
                            if (Pool.Objects_Mobile[i].anim.Frames != AnimationFrames.Enemy_Soldier_Death)
                            {
                                Kill_Soldier_NPC(Pool.Objects_Mobile[i], ThePro.direction);
                                Spawn_Particle(ThePro.sprite.X, ThePro.sprite.Y, ParticleID.LaserBlast, 100);
                                projectileHit = true;
                            }
                        }
                        else if (Pool.Objects_Mobile[i].ID == ObjID.Enemy_Scientist)
                        {
                            // Scientists that are dying or squatting are skipped, so squatting
                            // lets a scientist dodge the hero's laser.
                            if ((Pool.Objects_Mobile[i].anim.Frames != AnimationFrames.Enemy_Scientist_Death) && (Pool.Objects_Mobile[i].anim.Frames != AnimationFrames.Enemy_Scientist_Squat))
                            {
                                Kill_Scientist_NPC(Pool.Objects_Mobile[i], ThePro.direction);
                                Spawn_Particle(ThePro.sprite.X, ThePro.sprite.Y, ParticleID.LaserBlast, 100);
                                projectileHit = true;
                            }
                        }
                        else if (Pool.Objects_Mobile[i].ID == ObjID.Enemy_Minitank)
                        {
                            Kill_Minitank(Pool.Objects_Mobile[i]);
                            Spawn_Particle(ThePro.sprite.X, ThePro.sprite.Y, ParticleID.LaserBlast, 100);
                            projectileHit = true;
                        }
                        else if (Pool.Objects_Mobile[i].ID == ObjID.Boss_CopCar)
                        {
                            // A hit on the cop car only restarts its hit animation by setting
                            // counter to 0. No damage is applied here, but the laser is still
                            // consumed.
                            Pool.Objects_Mobile[i].anim.Frames = AnimationFrames.Enemy_CopCar_Hit;
                            Pool.Objects_Mobile[i].anim.counter = 0;
                            Spawn_Particle(ThePro.sprite.X, ThePro.sprite.Y, ParticleID.LaserBlast, 100);
                            projectileHit = true;
                        }
                    }
                }
            }
            else if (ThePro.ID == ProjectileID.Laser_Enemy)
            {
                // The hero cannot be hit while sliding, ducking, dead or already in the Hit state.
                // In those cases the laser passes through, because projectileHit is not set.
                if ((Pool.Hero.state != HeroState.Sliding) && (Pool.Hero.anim.Frames != AnimationFrames.Hero_Duck) && (Pool.Hero.state != HeroState.Dead) && (Pool.Hero.state != HeroState.Hit) && (Intersects(ThePro.hitbox, Pool.Hero.hitbox)))
                {
                    // The push is 5 along the shot. The sprite flip makes the hero face the
                    // shooter: a left-moving laser sets flipHorizontally true. The blast particle
                    // is placed 8 px ahead of the laser in its direction of travel.
                    if (ThePro.direction == Direction.Left) { Pool.Hero.physics.accX -= 5; Pool.Hero.sprite.flipHorizontally = true; Spawn_Particle(ThePro.sprite.X - 8, ThePro.sprite.Y, ParticleID.LaserBlast, 100); }
                    else if (ThePro.direction == Direction.Right) { Pool.Hero.physics.accX += 5; Pool.Hero.sprite.flipHorizontally = false; Spawn_Particle(ThePro.sprite.X + 8, ThePro.sprite.Y, ParticleID.LaserBlast, 100); }
                    // Damage is always 1, and vertical lasers deal it without any push.
                    Hero_TakeDamage(1);
                    projectileHit = true;
                }

                // Enemy lasers also kill scientists. Unlike the hero's laser, they do not spare a
                // squatting scientist.
                for (int i = 0; i < Pool.Objects_MobileCount; i++)
                {
                    if ((Pool.Objects_Mobile[i].active) && (Intersects(ThePro.hitbox, Pool.Objects_Mobile[i].hitbox)))
                    {
                        if ((Pool.Objects_Mobile[i].ID == ObjID.Enemy_Scientist) && (Pool.Objects_Mobile[i].anim.Frames != AnimationFrames.Enemy_Scientist_Death))
                        {
                            Kill_Scientist_NPC(Pool.Objects_Mobile[i], ThePro.direction);
                            Spawn_Particle(ThePro.sprite.X, ThePro.sprite.Y, ParticleID.LaserBlast, 100);
                            projectileHit = true;
                        }
                    }
                }
            }

            else if (ThePro.ID == ProjectileID.Bullet)
            {
                // Bullets check only for overlap with the hero, ignoring the hero's state. They
                // deal no damage, only a 0.25 push and impact particles.
                if (Intersects(ThePro.hitbox, Pool.Hero.hitbox))
                {
                    if (ThePro.direction == Direction.Left)
                    {
                        Pool.Hero.physics.accX -= 0.25f;
                        // The particle offsets differ by direction: a left shot puts its impact 2
                        // px behind the sprite and its WallSlide puff at hero X+6; a right shot
                        // uses +2 and X+2.
                        Spawn_Particle(ThePro.sprite.X - 2, ThePro.sprite.Y + 3, ParticleID.Bullet_Impact, 50);
                        Spawn_Particle(Pool.Hero.sprite.X + 6, Pool.Hero.sprite.Y + 27, ParticleID.WallSlide, 20);
                    }
                    else if (ThePro.direction == Direction.Right)
                    {
                        Pool.Hero.physics.accX += 0.25f;
                        Spawn_Particle(ThePro.sprite.X + 2, ThePro.sprite.Y + 3, ParticleID.Bullet_Impact, 50);
                        Spawn_Particle(Pool.Hero.sprite.X + 2, Pool.Hero.sprite.Y + 27, ParticleID.WallSlide, 20);
                    }
                    projectileHit = true;
                }

                for (int i = 0; i < Pool.Objects_MobileCount; i++)
                {
                    if ((Pool.Objects_Mobile[i].active) && (Intersects(ThePro.hitbox, Pool.Objects_Mobile[i].hitbox)))
                    {
                        if ((Pool.Objects_Mobile[i].ID == ObjID.Enemy_Scientist) && (Pool.Objects_Mobile[i].anim.Frames != AnimationFrames.Enemy_Scientist_Death))
                        {
                            Kill_Scientist_NPC(Pool.Objects_Mobile[i], ThePro.direction);
                            Spawn_Particle(ThePro.sprite.X, ThePro.sprite.Y, ParticleID.LaserBlast, 100);
                            projectileHit = true;
                        }
                    }
                }

                // Bullets stop only on stationary objects whose hitbox is active. Unlike lasers,
                // they never set off explosives, reflect off mirrors or trigger keypads.
                for (int i = 0; i < Pool.Objects_StationaryCount; i++)
                {
                    if ((Pool.Objects_Stationary[i].active) && (Intersects(ThePro.hitbox, Pool.Objects_Stationary[i].hitbox)))
                    {
                        if (Pool.Objects_Stationary[i].hitbox.active)
                        {
                            // Vertical bullets put their impact particle 8 px right of the sprite
                            // X, and horizontal ones use 1 or 2 px.
                            if ((ThePro.direction == Direction.Up) || (ThePro.direction == Direction.Down)) { Spawn_Particle(ThePro.sprite.X + 8, ThePro.sprite.Y + 3, ParticleID.Bullet_Impact, 50); }
                            else if (ThePro.direction == Direction.Left) { Spawn_Particle(ThePro.sprite.X + 1, ThePro.sprite.Y + 3, ParticleID.Bullet_Impact, 50); }
                            else if (ThePro.direction == Direction.Right) { Spawn_Particle(ThePro.sprite.X + 2, ThePro.sprite.Y + 3, ParticleID.Bullet_Impact, 50); }
                            projectileHit = true;
                        }
                    }
                }
            }
            else if (ThePro.ID == ProjectileID.Punch_Hero)
            {
                // A punch affects only mobile objects: it launches blocks, detonates mines, and
                // knocks back and kills soldiers and scientists.
                for (int i = 0; i < Pool.Objects_MobileCount; i++)
                {
                    if ((Pool.Objects_Mobile[i].active) && (Intersects(ThePro.hitbox, Pool.Objects_Mobile[i].hitbox)))
                    {
                        if (Pool.Objects_Mobile[i].ID == ObjID.Block_1x1_Mobile)
                        {
                            // Y decreases upward (Up moves Y by -8 in the movement code), so accY
                            // -= 8 launches the block up and away from the puncher.
                            if (ThePro.direction == Direction.Right) { Pool.Objects_Mobile[i].physics.accX += 8; Pool.Objects_Mobile[i].physics.accY -= 8; }
                            else if (ThePro.direction == Direction.Left) { Pool.Objects_Mobile[i].physics.accX -= 8; Pool.Objects_Mobile[i].physics.accY -= 8; }
                            projectileHit = true;
                        }
                        else if ((Pool.Objects_Mobile[i].ID == ObjID.Mine_Armed) || (Pool.Objects_Mobile[i].ID == ObjID.Mine_Unarmed)) { Mine_Blowup(Pool.Objects_Mobile[i]); projectileHit = true; }
                        else if (Pool.Objects_Mobile[i].ID == ObjID.Enemy_Soldier)
                        {
                            // Rand.Next has an exclusive upper bound, so the knockback is 2 to 5.
                            // Unlike the laser, a punch does not check whether the soldier is
                            // already dying.
                            if (ThePro.direction == Direction.Right) { Pool.Objects_Mobile[i].physics.accX += Rand.Next(2, 6); }
                            else if (ThePro.direction == Direction.Left) { Pool.Objects_Mobile[i].physics.accX -= Rand.Next(2, 6); }
                            Kill_Soldier_NPC(Pool.Objects_Mobile[i], ThePro.direction);
                            projectileHit = true;
                        }
                        else if ((Pool.Objects_Mobile[i].ID == ObjID.Enemy_Scientist) && (Pool.Objects_Mobile[i].anim.Frames != AnimationFrames.Enemy_Scientist_Squat))
                        {
                            // Squatting scientists dodge punches too. The death-frame check used
                            // by the lasers is not applied here.
                            if (ThePro.direction == Direction.Right) { Pool.Objects_Mobile[i].physics.accX += Rand.Next(2, 6); }
                            else if (ThePro.direction == Direction.Left) { Pool.Objects_Mobile[i].physics.accX -= Rand.Next(2, 6); }
                            Kill_Scientist_NPC(Pool.Objects_Mobile[i], ThePro.direction);
                            projectileHit = true;
                        }
                    }
                }

                // A punch that hits nothing lives until its animation reaches the last frame. The
                // playback speed of 2 is set in SetType_Projectile, and the index is advanced
                // elsewhere. A hit ends it earlier through projectileHit.
                if (ThePro.anim.index == ThePro.anim.Frames.Count - 1) { ThePro.active = false; }
            }

            // Both laser types share the handling for terrain, mirrors, keypads, blocks, mines and
            // point masses below.
            if ((ThePro.ID == ProjectileID.Laser_Hero) || (ThePro.ID == ProjectileID.Laser_Enemy))
            {
                for (int i = 0; i < Pool.Objects_StationaryCount; i++)
                {
                    if ((Pool.Objects_Stationary[i].active) && (Intersects(ThePro.hitbox, Pool.Objects_Stationary[i].hitbox)))
                    {
                        // Stationary objects with an active hitbox are solid: the laser ends with
                        // a blast there. If the object is explosive, it also detonates.
                        if (Pool.Objects_Stationary[i].hitbox.active)
                        {
                            // Vertical lasers have their blast shifted 8 px right of the sprite X,
                            // and horizontal ones use the sprite position.
                            if ((ThePro.direction == Direction.Up) || (ThePro.direction == Direction.Down)) { Spawn_Particle(ThePro.sprite.X + 8, ThePro.sprite.Y, ParticleID.LaserBlast, 100); }
                            else { Spawn_Particle(ThePro.sprite.X, ThePro.sprite.Y, ParticleID.LaserBlast, 100); }
                            projectileHit = true;

                            if (Pool.Objects_Stationary[i].ID == ObjID.Object_Explosive_Sm) { Explode_Sm_Obj(Pool.Objects_Stationary[i]); }
                            else if (Pool.Objects_Stationary[i].ID == ObjID.Object_Explosive_Big) { Explode_Big_Obj(Pool.Objects_Stationary[i]); }
                        }
                        else if (Pool.Objects_Stationary[i].ID == ObjID.Object_Mirror)
                        {
                            projectileHit = true;
                            // An Up mirror turns Up into Left, Left into Up, Down into Right and
                            // Right into Down. A mirror facing any other direction just absorbs
                            // the laser.
                            if (Pool.Objects_Stationary[i].direction == Direction.Up)
                            {
                                if (ThePro.direction == Direction.Up) { Spawn_Projectile(Pool.Objects_Stationary[i].sprite.X - 8, Pool.Objects_Stationary[i].sprite.Y, ThePro.ID, Direction.Left); }
                                else if (ThePro.direction == Direction.Left) { Spawn_Projectile(Pool.Objects_Stationary[i].sprite.X - 10, Pool.Objects_Stationary[i].sprite.Y - 18, ThePro.ID, Direction.Up); }
                                else if (ThePro.direction == Direction.Down) { Spawn_Projectile(Pool.Objects_Stationary[i].sprite.X + 8, Pool.Objects_Stationary[i].sprite.Y, ThePro.ID, Direction.Right); }
                                else if (ThePro.direction == Direction.Right) { Spawn_Projectile(Pool.Objects_Stationary[i].sprite.X - 10, Pool.Objects_Stationary[i].sprite.Y + 16, ThePro.ID, Direction.Down); }
                            }
                            else if (Pool.Objects_Stationary[i].direction == Direction.Down)
                            {
                                // A Down mirror turns Up into Right, Left into Down, Down into
                                // Left and Right into Up. It uses the same spawn offsets as the Up
                                // mirror for each outgoing direction.
                                if (ThePro.direction == Direction.Up) { Spawn_Projectile(Pool.Objects_Stationary[i].sprite.X + 8, Pool.Objects_Stationary[i].sprite.Y, ThePro.ID, Direction.Right); }
                                else if (ThePro.direction == Direction.Left) { Spawn_Projectile(Pool.Objects_Stationary[i].sprite.X - 10, Pool.Objects_Stationary[i].sprite.Y + 16, ThePro.ID, Direction.Down); }
                                else if (ThePro.direction == Direction.Down) { Spawn_Projectile(Pool.Objects_Stationary[i].sprite.X - 8, Pool.Objects_Stationary[i].sprite.Y, ThePro.ID, Direction.Left); }
                                else if (ThePro.direction == Direction.Right) { Spawn_Projectile(Pool.Objects_Stationary[i].sprite.X - 10, Pool.Objects_Stationary[i].sprite.Y - 18, ThePro.ID, Direction.Up); }
                            }
                        }
                        else if ((Pool.Objects_Stationary[i].ID == ObjID.Barrier_Keypad) && (ThePro.ID == ProjectileID.Laser_Hero))
                        {
                            Toggle_BarriersOnOff();
                            LevelObj_SetType(Pool.Objects_Stationary[i], ObjID.Barrier_Keypad_Closing);
                            projectileHit = true;
                        }
                    }
                }

                // Lasers nudge mobile blocks by 1 horizontally and detonate mines, but they are
                // not consumed by them, because projectileHit is not set.
                for (int i = 0; i < Pool.Objects_MobileCount; i++)
                {
                    if ((Pool.Objects_Mobile[i].active) && (Intersects(ThePro.hitbox, Pool.Objects_Mobile[i].hitbox)))
                    {
                        if (Pool.Objects_Mobile[i].ID == ObjID.Block_1x1_Mobile)
                        {
                            if (ThePro.direction == Direction.Right) { Pool.Objects_Mobile[i].physics.accX += 1; Spawn_Particle(ThePro.sprite.X, ThePro.sprite.Y, ParticleID.LaserBlast, 100); }
                            else if (ThePro.direction == Direction.Left) { Pool.Objects_Mobile[i].physics.accX -= 1; Spawn_Particle(ThePro.sprite.X, ThePro.sprite.Y, ParticleID.LaserBlast, 100); }
                        }
                        else if ((Pool.Objects_Mobile[i].ID == ObjID.Mine_Armed) || (Pool.Objects_Mobile[i].ID == ObjID.Mine_Unarmed)) { Mine_Blowup(Pool.Objects_Mobile[i]); }
                    }
                }

                // Every point mass in every list is tested. A laser cuts through them and burns
                // them without being stopped.
                for (int i = 0; i < Pool.PointMassList.Count; i++)
                {
                    for (int j = 0; j < Pool.PointMassList[i].Count; j++)
                    {
                        if (Intersects(ThePro.hitbox, Pool.PointMassList[i][j]))
                        {
                            // Neighbor slots come in pairs, 0 with 2 and 1 with 3. Clearing the
                            // opposite slot on each neighbor removes the link from both sides
                            // before this mass drops its own links.
                            if (Pool.PointMassList[i][j].neighbors[0] != null) { Pool.PointMassList[i][j].neighbors[0].state = PM_State.Burning; Pool.PointMassList[i][j].neighbors[0].neighbors[2] = null; }
                            if (Pool.PointMassList[i][j].neighbors[2] != null) { Pool.PointMassList[i][j].neighbors[2].state = PM_State.Burning; Pool.PointMassList[i][j].neighbors[2].neighbors[0] = null; }
                            if (Pool.PointMassList[i][j].neighbors[1] != null) { Pool.PointMassList[i][j].neighbors[1].state = PM_State.Burning; Pool.PointMassList[i][j].neighbors[1].neighbors[3] = null; }
                            if (Pool.PointMassList[i][j].neighbors[3] != null) { Pool.PointMassList[i][j].neighbors[3].state = PM_State.Burning; Pool.PointMassList[i][j].neighbors[3].neighbors[1] = null; }

                            // The hit mass is fully detached, unpinned so it can fall, set burning
                            // and marked for deletion. Its former neighbors are set burning but
                            // stay in place.
                            Pool.PointMassList[i][j].neighbors[0] = null;
                            Pool.PointMassList[i][j].neighbors[1] = null;
                            Pool.PointMassList[i][j].neighbors[2] = null;
                            Pool.PointMassList[i][j].neighbors[3] = null;
                            Pool.PointMassList[i][j].markedForDeletion = true;
                            Pool.PointMassList[i][j].physics.pinned = false;
                            Pool.PointMassList[i][j].state = PM_State.Burning;
                        }
                    }
                }
            }

            // Leaving the area ends the projectile. The limits are Y from 0 to Data.levelHeight
            // and X from 0 to 512, a width fixed in this code.
            if (ThePro.sprite.Y < 0) { projectileHit = true; }
            if (ThePro.sprite.Y > Data.levelHeight) { projectileHit = true; }
            if (ThePro.sprite.X > 512) { projectileHit = true; }
            if (ThePro.sprite.X < 0) { projectileHit = true; }

            // This is the single point where any of the hits above, or the bounds test, retires
            // the projectile.
            if (projectileHit) { ThePro.active = false; }
        }

        /// <summary>
        /// Claims the first inactive slot in the fixed-size projectile pool. If every slot is
        /// active, the call does nothing: no projectile, no sparks and no sound.
        /// </summary>
        public static void Spawn_Projectile(float X, float Y, ProjectileID ID, Direction direction)
        {
            for (int i = 0; i < Pool.ProjectilesCount; i++)
            {
                if (Pool.Projectiles[i].active == false)
                {
                    // The slot is marked active before it is configured. The loop returns right
                    // after, so only one slot is claimed per call.
                    Pool.Projectiles[i].active = true;

                    // SetType_Projectile must run before Align, because it sets the hitbox size
                    // and offsets that Align positions from the sprite.
                    SetType_Projectile(Pool.Projectiles[i], ID, direction);

                    Pool.Projectiles[i].sprite.X = X;
                    Pool.Projectiles[i].sprite.Y = Y;

                    Align(Pool.Projectiles[i].sprite, Pool.Projectiles[i].hitbox);

                    if ((ID == ProjectileID.Laser_Hero) || (ID == ProjectileID.Laser_Enemy))
                    {
                        // The muzzle sparks are offset from the spawn point by direction. For
                        // example, a right shot spawned at (100,50) sparks at (97,54), and a down
                        // shot sparks at (113,50).
                        if (direction == Direction.Right) { Decorate_LaserSpawn(X - 3, Y + 4, direction); }
                        else if (direction == Direction.Left) { Decorate_LaserSpawn(X + 9, Y + 4, direction); }
                        else if (direction == Direction.Up) { Decorate_LaserSpawn(X + 13, Y + 20, direction); }
                        else if (direction == Direction.Down) { Decorate_LaserSpawn(X + 13, Y + 0, direction); }
                    }

                    // A reused slot keeps its old animation index, so it is reset here. The
                    // punch's lifetime check depends on this index starting at 0.
                    Pool.Projectiles[i].anim.index = 0;

                    // Each shooting type plays its own sound, and a punch plays none.
                    if (ID == ProjectileID.Laser_Hero) { Soundfx_Play(Data.sfx_hero_laserShoot); }
                    else if (ID == ProjectileID.Laser_Enemy) { Soundfx_Play(Data.sfx_enemyLaser); }
                    else if (ID == ProjectileID.Bullet) { Soundfx_Play(Data.sfx_bullet); }

                    return;
                }
            }
        }

        /// <summary>
        /// Sets a projectile's ID, direction, sprite, hitbox and animation. Diagonal directions are
        /// collapsed to Left or Right first, so a projectile moves vertically only when Up or Down
        /// is passed. Left and Right get the same 8x5 hitbox and differ only in the sprite flip. Up
        /// and Down share a 5x16 hitbox and a 90-degree rotation. The bullet and punch branches
        /// then overwrite the hitbox whatever the direction, so a punch is always 24x16.
        /// </summary>
        public static void SetType_Projectile(Projectile ThePro, ProjectileID ID, Direction direction)
        {
            if ((direction == Direction.DownLeft) || (direction == Direction.UpLeft)) { direction = Direction.Left; }
            else if ((direction == Direction.DownRight) || (direction == Direction.UpRight)) { direction = Direction.Right; }
            ThePro.ID = ID;
            ThePro.direction = direction;

            ThePro.hitbox.active = true;
            ThePro.sprite.drawRec.Width = 16;
            ThePro.sprite.drawRec.Height = 16;
            ThePro.sprite.texture = Data.Assets_mainSheet;
            ThePro.sprite.layer = Data.Layer_Particle_InFrontHero;
            // The flip is cleared first because pooled slots keep their previous values. Only the
            // Right branch sets it again.
            ThePro.sprite.flipHorizontally = false;

            if (direction == Direction.Left)
            {
                ThePro.sprite.rotation = Rotation.None;
                ThePro.hitbox.Width = 8;
                ThePro.hitbox.Height = 5;
                ThePro.hitbox.offsetX = -6;
                ThePro.hitbox.offsetY = -10;
            }
            else if (direction == Direction.Right)
            {
                ThePro.sprite.rotation = Rotation.None;
                ThePro.hitbox.Width = 8;
                ThePro.hitbox.Height = 5;
                ThePro.hitbox.offsetX = -6;
                ThePro.hitbox.offsetY = -10;
                ThePro.sprite.flipHorizontally = true;
            }
            else if (direction == Direction.Down)
            {
                ThePro.sprite.rotation = Rotation.Clockwise90;
                ThePro.hitbox.Width = 5;
                ThePro.hitbox.Height = 16;
                ThePro.hitbox.offsetX = 6;
                ThePro.hitbox.offsetY = -8;
            }
            else if (direction == Direction.Up)
            {
                ThePro.sprite.rotation = Rotation.Clockwise90;
                ThePro.hitbox.Width = 5;
                ThePro.hitbox.Height = 16;
                ThePro.hitbox.offsetX = 6;
                ThePro.hitbox.offsetY = -8;
            }

            if (ID == ProjectileID.Laser_Hero) { ThePro.anim.Frames = AnimationFrames.Laser_Hero_Straight; }
            else if (ID == ProjectileID.Laser_Enemy) { ThePro.anim.Frames = AnimationFrames.Laser_Enemy_Straight; }
            else if (ID == ProjectileID.Bullet) { ThePro.anim.Frames = AnimationFrames.Laser_Bullet_Straight; ThePro.hitbox.Width = 4; ThePro.hitbox.Height = 3; ThePro.hitbox.offsetX = -2; ThePro.hitbox.offsetY = -10; }
            else if (ID == ProjectileID.Punch_Hero) { ThePro.anim.Frames = AnimationFrames.Particle_LaserBlast; ThePro.hitbox.Width = 24; ThePro.hitbox.Height = 16; ThePro.hitbox.offsetX = -12; ThePro.hitbox.offsetY = -16; ThePro.anim.speed = 2; }

            // This shows the first frame immediately, before the animation runs.
            ThePro.sprite.currentFrame = ThePro.anim.Frames[0];
        }

        /// <summary>
        /// Emits 50 white sparkle particles at a laser muzzle. The 20 in the first group spread
        /// wider and move slower, and the 30 in the second spread narrowly and reach higher speed.
        /// For a right shot the two extra Spawn_Particle values range 1.0–1.9 and -0.8–0.8 in the
        /// first group, and 1.0–6.9 and -0.3–0.3 in the second, since Rand.Next excludes its upper
        /// bound. The other directions mirror or swap these axes.
        /// </summary>
        public static void Decorate_LaserSpawn(float X, float Y, Direction Dir)
        {
            if (Dir == Direction.Right)
            {
                for (int i = 0; i < 20; i++) { Spawn_Particle(X, Y, ParticleID.Dot_WhiteSparkle, 100, Rand.Next(10, 20) * 0.1f, Rand.Next(-8, 9) * 0.1f); }
                for (int i = 0; i < 30; i++) { Spawn_Particle(X, Y, ParticleID.Dot_WhiteSparkle, 100, Rand.Next(10, 70) * 0.1f, Rand.Next(-3, 4) * 0.1f); }
            }
            else if (Dir == Direction.Left)
            {
                // The left ranges are the right ones negated and shifted by the exclusive bound:
                // -2.0 to -1.1 and -7.0 to -1.1.
                for (int i = 0; i < 20; i++) { Spawn_Particle(X, Y, ParticleID.Dot_WhiteSparkle, 100, Rand.Next(-20, -10) * 0.1f, Rand.Next(-8, 9) * 0.1f); }
                for (int i = 0; i < 30; i++) { Spawn_Particle(X, Y, ParticleID.Dot_WhiteSparkle, 100, Rand.Next(-70, -10) * 0.1f, Rand.Next(-3, 4) * 0.1f); }
            }
            else if (Dir == Direction.Up)
            {
                // For Up, the second value carries the speed and is negative, matching upward
                // being negative Y.
                for (int i = 0; i < 20; i++) { Spawn_Particle(X, Y, ParticleID.Dot_WhiteSparkle, 100, Rand.Next(-9, 10) * 0.1f, Rand.Next(-20, -10) * 0.1f); }
                for (int i = 0; i < 30; i++) { Spawn_Particle(X, Y, ParticleID.Dot_WhiteSparkle, 100, Rand.Next(-3, 4) * 0.1f, Rand.Next(-70, -10) * 0.1f); }
            }
            else if (Dir == Direction.Down)
            {
                for (int i = 0; i < 20; i++) { Spawn_Particle(X, Y, ParticleID.Dot_WhiteSparkle, 100, Rand.Next(-9, 10) * 0.1f, Rand.Next(10, 20) * 0.1f); }
                for (int i = 0; i < 30; i++) { Spawn_Particle(X, Y, ParticleID.Dot_WhiteSparkle, 100, Rand.Next(-3, 4) * 0.1f, Rand.Next(10, 70) * 0.1f); }
            }
        }

        /// <summary>
        /// Restores the boss to its start: position, attacking state, full health, health-bar
        /// layout and staggered counters for its three level objects.
        /// </summary>
        public static void Boss_Reset()
        {
            Pool.Boss.active = true;
            Pool.Boss.physics.currentX = 256;
            Pool.Boss.physics.currentY = 576;
            // Setting last and projected positions equal to current clears any motion left over
            // from before the reset.
            Pool.Boss.physics.lastX = Pool.Boss.physics.currentX;
            Pool.Boss.physics.lastY = Pool.Boss.physics.currentY;
            Pool.Boss.physics.projectedX = Pool.Boss.physics.currentX;
            Pool.Boss.physics.projectedY = Pool.Boss.physics.currentY;

            // This overload also takes the physics, unlike the projectile calls, so sprite and
            // hitbox are placed from the new physics position.
            Align(Pool.Boss.sprite, Pool.Boss.hitbox, Pool.Boss.physics);

            Pool.Boss.state = BossState.Attacking;
            Pool.Boss.DeathCounter = 0;
            // DeathCounter and alpha are restored in case the boss was reset mid-death or faded
            // out.
            Pool.Boss.sprite.alpha = 1f;

            Pool.Boss.levelObjects[0].sprite.visible = true;
            Pool.Boss.levelObjects[1].sprite.visible = true;
            Pool.Boss.levelObjects[2].sprite.visible = true;

            // Current and target HP are both set to 10 so the bar starts full with nothing to
            // animate toward.
            Pool.Boss.HP_current = 10;
            Pool.Boss.HP_target = 10;

            int Y = 17;

            // Each HP point is 16 px wide, with a 1 px border per layer on each side. At 10 HP the
            // bar and shadow are 160 px, the background 162 and the outline 164.
            Pool.Boss.HP_bar_Outline.Width = (16 * Pool.Boss.HP_current) + 4;
            Pool.Boss.HP_bar_Bkg.Width = (16 * Pool.Boss.HP_current) + 2;
            Pool.Boss.HP_bar.Width = (16 * Pool.Boss.HP_current);
            Pool.Boss.HP_bar_Shadow.Width = (16 * Pool.Boss.HP_current);
            // Each inner layer starts 1 px further right and 1 px further down, keeping the border
            // even.
            Pool.Boss.HP_bar_Outline.X = 80;
            Pool.Boss.HP_bar_Bkg.X = 81;
            Pool.Boss.HP_bar.X = 82;
            Pool.Boss.HP_bar_Shadow.X = 82;
            Pool.Boss.HP_bar_Outline.Y = Y;
            Pool.Boss.HP_bar_Bkg.Y = Y + 1;
            Pool.Boss.HP_bar.Y = Y + 2;
            Pool.Boss.HP_bar_Shadow.Y = Y + 2;
            Pool.Boss.faceUI_1.X = Pool.Boss.HP_bar_Outline.X;
            // The second face sits at the outline's right end: 80 + 164 = 244 at full health. This
            // is computed here only, so it follows the width set above.
            Pool.Boss.faceUI_2.X = Pool.Boss.HP_bar_Outline.X + Pool.Boss.HP_bar_Outline.Width;
            Pool.Boss.faceUI_1.Y = Y + 4;
            Pool.Boss.faceUI_2.Y = Y + 4;
            // The current colour snaps to the target, so the bar does not fade in from an earlier
            // colour.
            Pool.Boss.HP_Bar_Color_Current.R = Pool.Boss.HP_Bar_Color_Target.R;
            Pool.Boss.HP_Bar_Color_Current.G = Pool.Boss.HP_Bar_Color_Target.G;
            Pool.Boss.HP_Bar_Color_Current.B = Pool.Boss.HP_Bar_Color_Target.B;

            // The counters are started 12 apart at 0, 12 and 24, so the three objects begin their
            // cycles out of step.
            Pool.Boss.levelObjects[0].counter = 0;
            Pool.Boss.levelObjects[1].counter = 12;
            Pool.Boss.levelObjects[2].counter = 24;
        }
    }
}
