/*
 * Handles how the hero reacts to level objects, mobile objects, cloth point masses and the boss,
 * and runs the hero's own motion step. Hero_CheckInteractions works in a fixed order. It first
 * resets the shared flags validHold and shouldPunch and hides the X-button prompt. It then scans
 * stationary objects and mobile objects, lets go of a wall hold that nothing supports any more,
 * pushes and grabs point masses, and finally may start a random melee attack. Later steps read
 * flags that earlier steps set, so that order matters. Hero_ApplyPhysics turns accumulated
 * accelerations and the gap between current and last position into projectedX/Y, and clears the
 * accelerations.
 */
using System;

namespace BeautifulDemo
{
    public static partial class Functions
    {
        /// <summary>
        /// Most branches fire on every call while the hitboxes overlap, not once per touch. An
        /// effect lasts as long as the overlap does, unless the branch changes the object's state
        /// so that it stops matching.
        /// </summary>
        public static void Hero_CheckInteractions()
        {
            // A dead or hit hero skips every check, including the prompt reset below, so the
            // X-button prompt keeps whatever visibility it had when this state began.
            if (Pool.Hero.state == HeroState.Dead) { return; }
            if (Pool.Hero.state == HeroState.Hit) { return; }
            // validHold starts false on each call and only the climbable check near the end of the
            // stationary loop sets it true. If no object supports the wall hold this call, the
            // release block after the mobile loop runs.
            validHold = false;
            // Only the dead-scientist pickup clears this. That stops the same interact press from
            // also starting a punch at the end of the method.
            shouldPunch = true;
            // Hidden by default. Each prompting branch shows it again and moves it, so if the hero
            // overlaps several prompting objects, the last one in pool order sets the position.
            Pool.Hero.xButton_display.visible = false;

            // Inactive pool entries are skipped but still counted up to Objects_StationaryCount.
            for (int i = 0; i < Pool.Objects_StationaryCount; i++)
            {
                if (Pool.Objects_Stationary[i].active)
                {
                    // The touch effects form one else-if chain on ID, so each overlapping object
                    // triggers at most one of them per call.
                    if (Intersects(Pool.Hero.hitbox, Pool.Objects_Stationary[i].hitbox))
                    {
                        // What the exit door does depends on which screen is active.
                        if (Pool.Objects_Stationary[i].ID == ObjID.ExitDoor)
                        {
                            if (ScreenManager.activeScreen == ScreenManager.Level)
                            {
                                // Copying currentX/Y into last and projected makes the position
                                // difference zero. Hero_ApplyPhysics derives velocity from that
                                // difference, so the hero's velocity becomes zero and he holds
                                // still at the door.
                                Pool.Hero.physics.lastX = Pool.Hero.physics.currentX;
                                Pool.Hero.physics.lastY = Pool.Hero.physics.currentY;
                                Pool.Hero.physics.projectedX = Pool.Hero.physics.currentX;
                                Pool.Hero.physics.projectedY = Pool.Hero.physics.currentX;
                                Pool.Hero.physics.projectedX = Pool.Hero.physics.currentX;
                                Pool.Hero.physics.projectedY = Pool.Hero.physics.currentY;

                                // Close is only requested while the level is fully opened.
                                // Touching the door again during the closing transition does not
                                // call Close a second time.
                                if (ScreenManager.Level.displayState == DisplayState.Opened)
                                {
                                    ScreenManager.Level.Close(ExitAction.CloseLevel_HeroWon);
                                }
                            }
                            else if (ScreenManager.activeScreen == ScreenManager.Editor)
                            {
                                // In the editor the door ends nothing and just sends the hero back
                                // to his spawn point, so a level can be tested again.
                                Teleport_Hero(Pool.Hero.spawnX, Pool.Hero.spawnY);
                            }
                        }

                        else if (Pool.Objects_Stationary[i].ID == ObjID.Object_Booster_Up)
                        {
                            // This branch also puts the hero into Jumping and resets jump and
                            // dash. The down, left and right boosters below only add acceleration.
                            Pool.Hero.physics.accY -= 3f; // acts as a jump
                            // Two dust particles near the hero's feet, 32 below currentY, with
                            // small random offsets so they do not stack.
                            Spawn_Particle(Pool.Hero.physics.currentX + Rand.Next(6, 10), Pool.Hero.physics.currentY + 32 - Rand.Next(0, 4), ParticleID.WallClimb, 30);
                            Spawn_Particle(Pool.Hero.physics.currentX - Rand.Next(0, 3), Pool.Hero.physics.currentY + 32 - Rand.Next(0, 4), ParticleID.WallClimb, 30);
                            Pool.Hero.state = HeroState.Jumping;
                            Hero_ResetJump();
                            Hero_ResetDash();
                        }

                        else if (Pool.Objects_Stationary[i].ID == ObjID.Object_Booster_Down)
                        {
                            Pool.Hero.physics.accY += 3f;
                            // Same dust as the up booster but 14 below currentY instead of 32,
                            // placing it higher on the hero.
                            Spawn_Particle(Pool.Hero.physics.currentX + Rand.Next(6, 10), Pool.Hero.physics.currentY + 14 - Rand.Next(0, 4), ParticleID.WallClimb, 30);
                            Spawn_Particle(Pool.Hero.physics.currentX - Rand.Next(0, 3), Pool.Hero.physics.currentY + 14 - Rand.Next(0, 4), ParticleID.WallClimb, 30);
                        }

                        else if (Pool.Objects_Stationary[i].ID == ObjID.Object_Booster_Left)
                        {
                            // One unit of push per overlapping call. The dust spawns from the
                            // booster's own position, 10 to its left, not from the hero.
                            Pool.Hero.physics.accX--;
                            Spawn_Particle(Pool.Objects_Stationary[i].physics.currentX - 10f, Pool.Objects_Stationary[i].physics.currentY + Rand.Next(8, 16), ParticleID.WallClimb, 30);
                        }

                        else if (Pool.Objects_Stationary[i].ID == ObjID.Object_Booster_Right)
                        {
                            // Mirror of the left booster. The dust spawns 16 to the right of the
                            // booster.
                            Pool.Hero.physics.accX++;
                            Spawn_Particle(Pool.Objects_Stationary[i].physics.currentX + 16f, Pool.Objects_Stationary[i].physics.currentY + Rand.Next(8, 16), ParticleID.WallClimb, 30);
                        }

                        else if (Pool.Objects_Stationary[i].ID == ObjID.Barrier_Keypad)
                        {
                            // Prompt 22 above the keypad sprite.
                            Pool.Hero.xButton_display.visible = true;
                            Pool.Hero.xButton_display.X = Pool.Objects_Stationary[i].sprite.X + 0f;
                            Pool.Hero.xButton_display.Y = Pool.Objects_Stationary[i].sprite.Y - 22f;

                            // The barrier toggle runs on any call where interact is set while the
                            // hero overlaps an object that still has the Barrier_Keypad ID.
                            if (Pool.Hero.interacting)
                            {
                                Hero_PopInteractionXDisplay();
                                Toggle_BarriersOnOff();
                                // switch keypad to closed
                                LevelObj_SetType(Pool.Objects_Stationary[i], ObjID.Barrier_Keypad_Closing);
                            }
                        }

                        else if (Pool.Objects_Stationary[i].ID == ObjID.Barrier_Horizontal_Closed
                                 | Pool.Objects_Stationary[i].ID == ObjID.Barrier_Vertical_Closed)
                        {
                            Hero_InstaKill();
                        }

                        else if (Pool.Objects_Stationary[i].ID == ObjID.Object_Mirror)
                        {
                            // The prompt is shown for the mirror in every direction state, even
                            // when an interaction would change nothing.
                            Pool.Hero.xButton_display.visible = true;
                            Pool.Hero.xButton_display.X = Pool.Objects_Stationary[i].sprite.X + 0f;
                            Pool.Hero.xButton_display.Y = Pool.Objects_Stationary[i].sprite.Y - 20f;
                            if (Pool.Hero.interacting)
                            {
                                Hero_PopInteractionXDisplay();
                                // Interaction steps the direction from None to Down (flipped),
                                // then from Down to Up (not flipped). Once Up, neither branch
                                // matches, so later presses only pop the prompt and the mirror
                                // stays Up.
                                if (Pool.Objects_Stationary[i].direction == Direction.None)
                                {
                                    Pool.Objects_Stationary[i].direction = Direction.Down;
                                    Pool.Objects_Stationary[i].sprite.flipHorizontally = true;
                                }
                                else if (Pool.Objects_Stationary[i].direction == Direction.Down)
                                {
                                    Pool.Objects_Stationary[i].direction = Direction.Up;
                                    Pool.Objects_Stationary[i].sprite.flipHorizontally = false;
                                }
                            }
                        }

                        else if (Pool.Objects_Stationary[i].ID == ObjID.Interactive_Obj_SecretTerminal_Off)
                        {
                            // A one-way switch. The prompt and the interaction exist only while
                            // the terminal has the Off ID, and an interaction turns it to On.
                            Pool.Hero.xButton_display.visible = true;
                            Pool.Hero.xButton_display.X = Pool.Objects_Stationary[i].sprite.X + 0f;
                            Pool.Hero.xButton_display.Y = Pool.Objects_Stationary[i].sprite.Y - 8f;
                            if (Pool.Hero.interacting)
                            {
                                LevelObj_SetType(Pool.Objects_Stationary[i], ObjID.Interactive_Obj_SecretTerminal_On);
                                Hero_PopInteractionXDisplay();
                            }
                        }

                        else if (Pool.Objects_Stationary[i].ID == ObjID.Object_Explosion)
                        {
                            // The explosion only hurts from animation index 3 onward, so its first
                            // frames are harmless. Hero_TakeDamage(1) is then called on each
                            // overlapping call.
                            if (Pool.Objects_Stationary[i].anim.index > 2)
                            {
                                Hero_TakeDamage(1);
                            }
                        }

                        else if (Pool.Objects_Stationary[i].ID == ObjID.Minigun_Left
                                 || Pool.Objects_Stationary[i].ID == ObjID.Minigun_Right)
                        {
                            // The prompt sits 9 to the right of the minigun sprite and 22 above
                            // it.
                            Pool.Hero.xButton_display.visible = true;
                            Pool.Hero.xButton_display.X = Pool.Objects_Stationary[i].sprite.X + 9f;
                            Pool.Hero.xButton_display.Y = Pool.Objects_Stationary[i].sprite.Y - 22f;

                            if (Pool.Hero.interacting)
                            {
                                Hero_PopInteractionXDisplay();
                                // Toggle: Firing goes to Closing, and any other frame set,
                                // including Opening or Closing, goes to Opening. The index reset
                                // makes the new animation start from its first frame.
                                if (Pool.Objects_Stationary[i].anim.Frames == AnimationFrames.Enemy_Minigun_Firing)
                                {
                                    Pool.Objects_Stationary[i].anim.Frames = AnimationFrames.Enemy_Minigun_Closing;
                                }
                                else
                                {
                                    Pool.Objects_Stationary[i].anim.Frames = AnimationFrames.Enemy_Minigun_Opening;
                                }
                                Pool.Objects_Stationary[i].anim.index = 0;
                            }
                        }

                        else if (Pool.Objects_Stationary[i].ID == ObjID.Laser_Cannon_Left
                            || Pool.Objects_Stationary[i].ID == ObjID.Laser_Cannon_Right)
                        {
                            // Same toggle as the minigun. The counter is also reset, so the
                            // cannon's timing restarts with the new animation.
                            Pool.Hero.xButton_display.visible = true;
                            Pool.Hero.xButton_display.X = Pool.Objects_Stationary[i].sprite.X + 9f;
                            Pool.Hero.xButton_display.Y = Pool.Objects_Stationary[i].sprite.Y - 22f;

                            if (Pool.Hero.interacting)
                            {
                                Hero_PopInteractionXDisplay();
                                if (Pool.Objects_Stationary[i].anim.Frames == AnimationFrames.Enemy_LaserCannon_Firing)
                                {
                                    Pool.Objects_Stationary[i].anim.Frames = AnimationFrames.Enemy_LaserCannon_Closing;
                                }
                                else
                                {
                                    Pool.Objects_Stationary[i].anim.Frames = AnimationFrames.Enemy_LaserCannon_Opening;
                                }
                                Pool.Objects_Stationary[i].anim.index = 0;
                                Pool.Objects_Stationary[i].counter = 0;
                            }
                        }

                        else if (Pool.Objects_Stationary[i].ID == ObjID.Object_AutomatedDoor_Keypad)
                        {
                            // Only a keypad showing its Closing frames gives a prompt or reacts.
                            // After an interaction it shows Opening, and it stays inert until
                            // something sets Closing again.
                            if (Pool.Objects_Stationary[i].anim.Frames == AnimationFrames.Object_AutomatedDoor_Keypad_Closing)
                            {
                                Pool.Hero.xButton_display.visible = true;
                                Pool.Hero.xButton_display.X = Pool.Objects_Stationary[i].sprite.X + 0f;
                                Pool.Hero.xButton_display.Y = Pool.Objects_Stationary[i].sprite.Y - 22f;

                                if (Pool.Hero.interacting)
                                {
                                    Hero_PopInteractionXDisplay();
                                    // Open_Autodoors is called before the keypad's own animation
                                    // changes.
                                    Open_Autodoors();
                                    Pool.Objects_Stationary[i].anim.Frames = AnimationFrames.Object_AutomatedDoor_Keypad_Opening;
                                    Pool.Objects_Stationary[i].anim.index = 0;
                                    Pool.Objects_Stationary[i].counter = 0;
                                }
                            }
                        }

                        else if (Pool.Objects_Stationary[i].ID == ObjID.Object_DigiDog_VendingMachine)
                        {
                            // Prompt 3 right of and 18 above the vending machine.
                            Pool.Hero.xButton_display.visible = true;
                            Pool.Hero.xButton_display.X = Pool.Objects_Stationary[i].sprite.X + 3f;
                            Pool.Hero.xButton_display.Y = Pool.Objects_Stationary[i].sprite.Y - 18f;

                            if (Pool.Hero.interacting)
                            {
                                Hero_PopInteractionXDisplay();
                                // Every active DigiDog in the mobile pool is deactivated before a
                                // new one spawns at the hero's sprite position, so repeated use
                                // replaces the dog instead of adding more. The loop counter g is a
                                // class-level field, not a local.
                                for (g = 0; g < Pool.Objects_MobileCount; g++)
                                {
                                    if (Pool.Objects_Mobile[g].active)
                                    {
                                        if (Pool.Objects_Mobile[g].ID == ObjID.DigiDog)
                                        {
                                            Pool.Objects_Mobile[g].active = false;
                                        }
                                    }
                                }
                                Spawn_LevelObj_Mobile(Pool.Hero.sprite.X, Pool.Hero.sprite.Y, ObjID.DigiDog);
                            }
                        }
                        else if (Pool.Objects_Stationary[i].ID == ObjID.Laser_Trap_Horizontal)
                        {
                            // Any overlap with a horizontal laser trap calls Hero_InstaKill.
                            Hero_InstaKill();
                        }
                    }

                    // Grabbing is tested against grabBox, outside the touch chain, so it works
                    // even when the main hitboxes do not overlap.
                    if (Pool.Hero.grabbing & Intersects(Pool.Hero.grabBox, Pool.Objects_Stationary[i].hitbox))
                    {
                        // Only pinned objects with an active hitbox can be held. The continue also
                        // skips the validHold test below for this object, which would fail on the
                        // same conditions anyway.
                        if (!Pool.Objects_Stationary[i].physics.pinned | !Pool.Objects_Stationary[i].hitbox.active) { continue; } 
                        // Setup runs only on entering Climbing_Wall. While the hero already
                        // climbs, grabbing another climbable object changes nothing here.
                        if (Pool.Objects_Stationary[i].climbable & Pool.Hero.state != HeroState.Climbing_Wall)
                        {
                            Pool.Hero.state = HeroState.Climbing_Wall;
                            Pool.Hero.anim.Frames = AnimationFrames.Hero_Holding;
                            Soundfx_Play(Data.sfx_hero_grab);
                            // A wall left of the hero (smaller hitbox X) leaves him unflipped with
                            // dust 4 to his left. A wall to the right flips him and puts the dust
                            // 10 to his right.
                            if (Pool.Objects_Stationary[i].hitbox.X < Pool.Hero.hitbox.X)
                            {
                                Pool.Hero.sprite.flipHorizontally = false;
                                Spawn_Particle(Pool.Hero.physics.currentX - 4, Pool.Hero.physics.currentY + 18, ParticleID.WallSlide, 100);
                            }
                            else
                            {
                                Pool.Hero.sprite.flipHorizontally = true;
                                Spawn_Particle(Pool.Hero.physics.currentX + 10, Pool.Hero.physics.currentY + 18, ParticleID.WallSlide, 100);
                            }
                            // Clearing acceleration and velocity and syncing last and projected to
                            // current stops the hero dead on the wall. Otherwise the next physics
                            // step would rebuild his old speed from the position difference.
                            Pool.Hero.physics.accX = 0;
                            Pool.Hero.physics.accY = 0;
                            Pool.Hero.physics.velX = 0;
                            Pool.Hero.physics.velY = 0;
                            Pool.Hero.physics.projectedX = Pool.Hero.physics.currentX;
                            Pool.Hero.physics.lastX = Pool.Hero.physics.currentX;
                            Pool.Hero.physics.projectedY = Pool.Hero.physics.currentY;
                            Pool.Hero.physics.lastY = Pool.Hero.physics.currentY;
                        }
                    }

                    // Recomputed for every stationary object. The hold stays valid if at least one
                    // pinned, active, climbable object overlaps grabBox. The grab button itself is
                    // not required here.
                    if (Pool.Hero.state == HeroState.Climbing_Wall &
                        Intersects(Pool.Hero.grabBox, Pool.Objects_Stationary[i].hitbox) &
                        Pool.Objects_Stationary[i].physics.pinned &
                        Pool.Objects_Stationary[i].hitbox.active &
                        Pool.Objects_Stationary[i].climbable)
                    {
                        validHold = true;
                    }
                }
            }
            for (int i = 0; i < Pool.Objects_MobileCount; i++)
            {
                // Mobile objects use the same hitbox overlap test. Their branches handle
                // platforms, enemies and the dog.
                if (Pool.Objects_Mobile[i].active)
                {
                    if (Intersects(Pool.Hero.hitbox, Pool.Objects_Mobile[i].hitbox))
                    {
                        // A 1x1 mobile block acts as a platform the hero can land on.
                        if (Pool.Objects_Mobile[i].ID == ObjID.Block_1x1_Mobile)
                        {
                            // Landing needs four things: the hero is not jumping, down is not held
                            // (so he can drop through), his Y plus 18 is above the block's Y, and
                            // the block has zero acceleration. Example: block Y 100, hero Y 75
                            // gives 93 < 100, so he snaps to Floor(100 - 31) = 69. Hero Y 85 gives
                            // 103, so he does not snap.
                            if (Pool.Hero.state != HeroState.Jumping
                                && GameInput.input_direction != Direction.Down
                                && Pool.Hero.physics.currentY + 18f < Pool.Objects_Mobile[i].physics.currentY
                                && (Pool.Objects_Mobile[i].physics.accX == 0f & Pool.Objects_Mobile[i].physics.accY == 0f))
                            {
                                Pool.Hero.physics.projectedY = (float)Math.Floor(Pool.Objects_Mobile[i].physics.currentY - 31);
                                // current, projected and last all get the same Y. This removes
                                // vertical velocity, so gravity does not pull him into the block
                                // on the next step.
                                Pool.Hero.physics.currentY = Pool.Hero.physics.projectedY;
                                Pool.Hero.physics.lastY = Pool.Hero.physics.projectedY;
                                // The same two counter resets follow every landing in this file:
                                // blocks, enemies, a drone or cop car stomp, and boss contact.
                                Pool.Hero.jumpCounter = Pool.Hero.jumpWait;
                                Pool.Hero.dashWaitCounter = Pool.Hero.dashWait;
                                // Only Falling or Dashing become Idle. Moving, Sliding and similar
                                // states carry on while standing on the block.
                                if (Pool.Hero.state == HeroState.Falling
                                    || Pool.Hero.state == HeroState.Dashing)
                                {
                                    Pool.Hero.state = HeroState.Idle;
                                }
                            }

                            // Dust comes off the block while it has any horizontal acceleration,
                            // such as when it is being pushed.
                            if (Math.Abs(Pool.Objects_Mobile[i].physics.accX) > 0)
                            {
                                Spawn_Particle(Pool.Objects_Mobile[i].sprite.X + 4, Pool.Objects_Mobile[i].sprite.Y + 13, ParticleID.WallClimb, 20);
                            }
                        }

                        else if (Pool.Objects_Mobile[i].ID == ObjID.Enemy_Soldier
                                || Pool.Objects_Mobile[i].ID == ObjID.Enemy_Scientist)
                        {
                            // The hero shoves soldiers and scientists with his own horizontal
                            // acceleration. The squat check also applies to soldiers, but only a
                            // scientist would show scientist frames.
                            if (Pool.Objects_Mobile[i].anim.Frames != AnimationFrames.Enemy_Scientist_Squat)
                            {
                                Pool.Objects_Mobile[i].physics.accX = Pool.Hero.physics.accX * 1f;
                            }

                            // Standing on an enemy uses a threshold of 12 and an offset of 19
                            // instead of the block's 18 and 31. Example: enemy Y 200, hero Y 180
                            // gives 192 < 200, so the hero snaps to Floor(181) = 181.
                            if (Pool.Hero.state != HeroState.Jumping
                                & Pool.Objects_Mobile[i].anim.Frames != AnimationFrames.Enemy_Scientist_Squat
                                && Pool.Hero.physics.currentY + 12f < Pool.Objects_Mobile[i].physics.currentY)
                            {
                                Pool.Hero.physics.projectedY = (float)Math.Floor(Pool.Objects_Mobile[i].physics.currentY - 19);
                                Pool.Hero.physics.currentY = Pool.Hero.physics.projectedY;
                                Pool.Hero.physics.lastY = Pool.Hero.physics.projectedY;
                                Pool.Hero.jumpCounter = Pool.Hero.jumpWait;
                                Pool.Hero.dashWaitCounter = Pool.Hero.dashWait;
                                if (Pool.Hero.state == HeroState.Falling
                                    || Pool.Hero.state == HeroState.Dashing)
                                {
                                    Pool.Hero.state = HeroState.Idle;
                                }
                            }

                            // While pushed, the enemy kicks up dust and turns to face the push:
                            // positive acceleration leaves it unflipped, negative flips it.
                            if (Math.Abs(Pool.Objects_Mobile[i].physics.accX) > 0)
                            {
                                Spawn_Particle(Pool.Objects_Mobile[i].sprite.X + 4, Pool.Objects_Mobile[i].sprite.Y + 28, ParticleID.WallClimb, 20);
                                if (Pool.Objects_Mobile[i].physics.accX > 0)
                                {
                                    Pool.Objects_Mobile[i].sprite.flipHorizontally = false;
                                }
                                else if (Pool.Objects_Mobile[i].physics.accX < 0)
                                {
                                    Pool.Objects_Mobile[i].sprite.flipHorizontally = true;
                                }
                            }

                            if (Pool.Objects_Mobile[i].ID == ObjID.Enemy_Scientist)
                            {
                                // Only a scientist in its death animation can be picked up.
                                // Interacting spawns a new scientist 2 units higher at the same X
                                // and deactivates this one. Clearing shouldPunch keeps the press
                                // from also starting a punch.
                                if (Pool.Objects_Mobile[i].anim.Frames == AnimationFrames.Enemy_Scientist_Death)
                                {
                                    Pool.Hero.xButton_display.visible = true;
                                    Pool.Hero.xButton_display.X = Pool.Objects_Mobile[i].sprite.X + 0f;
                                    Pool.Hero.xButton_display.Y = Pool.Objects_Mobile[i].sprite.Y - 10f;

                                    if (Pool.Hero.interacting)
                                    {
                                        Hero_PopInteractionXDisplay();
                                        shouldPunch = false;
                                        Spawn_LevelObj_Mobile(Pool.Objects_Mobile[i].physics.currentX, Pool.Objects_Mobile[i].physics.currentY - 2, ObjID.Enemy_Scientist);
                                        Pool.Objects_Mobile[i].active = false;
                                    }
                                }
                            }
                        }
                        else if (Pool.Objects_Mobile[i].ID == ObjID.Enemy_Drone)
                        {
                            // A stomp means the hero's hitbox top plus 16 is above the drone's
                            // top. Example: hero Y 80, drone Y 100 gives 96 < 100, a stomp. That
                            // bounces the hero, resets his counters, pushes the drone down 4 and
                            // kills it.
                            if (Pool.Hero.state != HeroState.Dead)
                            {
                                if (Pool.Hero.hitbox.Y + 16 < Pool.Objects_Mobile[i].hitbox.Y)
                                {
                                    Pool.Hero.physics.accY -= 10f;
                                    Pool.Hero.state = HeroState.Jumping;
                                    Pool.Hero.jumpCounter = Pool.Hero.jumpWait;
                                    Pool.Hero.dashWaitCounter = Pool.Hero.dashWait;
                                    Spawn_Particle(Pool.Hero.hitbox.X + 4, Pool.Hero.hitbox.Y + 22, ParticleID.Smoke, 100);
                                    Spawn_Particle(Pool.Hero.hitbox.X + 14, Pool.Hero.hitbox.Y + 22, ParticleID.Smoke, 100);
                                    Pool.Objects_Mobile[i].physics.accY += 4f;
                                    Kill_Drone(Pool.Objects_Mobile[i]);
                                }
                                else
                                {
                                    // A side or bottom hit knocks the hero 3 units away from the
                                    // drone's side and 7 up and puts him in Jumping. The drone is
                                    // killed in this case too.
                                    if (Pool.Hero.hitbox.X < Pool.Objects_Mobile[i].hitbox.X)
                                    {
                                        Pool.Hero.physics.accX -= 3f;
                                    }
                                    else
                                    {
                                        Pool.Hero.physics.accX += 3f;
                                    }
                                    Pool.Hero.physics.accY -= 7f;
                                    Pool.Hero.state = HeroState.Jumping;
                                    Spawn_Particle(Pool.Hero.sprite.X, Pool.Hero.sprite.Y, ParticleID.Pop, 100);
                                    Kill_Drone(Pool.Objects_Mobile[i]);
                                }
                            }
                        }

                        else if (Pool.Objects_Mobile[i].ID == ObjID.Boss_CopCar)
                        {
                            // The cop car stomp uses the same test and bounce as the drone, but
                            // calls nothing to kill the car. Any other contact goes to
                            // Hero_HandleEnemyBottomCollision.
                            if (Pool.Hero.state != HeroState.Dead)
                            {
                                if (Pool.Hero.hitbox.Y + 16 < Pool.Objects_Mobile[i].hitbox.Y)
                                {
                                    Pool.Hero.physics.accY -= 10f;
                                    Pool.Hero.state = HeroState.Jumping;
                                    Pool.Hero.jumpCounter = Pool.Hero.jumpWait;
                                    Pool.Hero.dashWaitCounter = Pool.Hero.dashWait;
                                    Spawn_Particle(Pool.Hero.hitbox.X + 4, Pool.Hero.hitbox.Y + 22, ParticleID.Smoke, 100);
                                    Spawn_Particle(Pool.Hero.hitbox.X + 14, Pool.Hero.hitbox.Y + 22, ParticleID.Smoke, 100);
                                    Pool.Objects_Mobile[i].physics.accY += 4f;
                                }
                                else
                                {
                                    Hero_HandleEnemyBottomCollision();
                                }
                            }
                        }

                        else if (Pool.Objects_Mobile[i].ID == ObjID.DigiDog)
                        {
                            // The dog is only interactive while wagging its tail.
                            if (Pool.Objects_Mobile[i].anim.Frames == AnimationFrames.DigiDog_TailWag)
                            {
                                Pool.Hero.xButton_display.visible = true;
                                Pool.Hero.xButton_display.X = Pool.Objects_Mobile[i].sprite.X + 0f;
                                Pool.Hero.xButton_display.Y = Pool.Objects_Mobile[i].sprite.Y - 20f;

                                // The petting loop starts only from Idle, and this code does not
                                // reset it when the overlap ends.
                                if (Pool.Hero.state == HeroState.Idle)
                                {
                                    Pool.Hero.anim.Frames = AnimationFrames.Hero_PettingDog;
                                    Pool.Hero.anim.loops = true;
                                }

                                if (Pool.Hero.interacting)
                                {
                                    Hero_PopInteractionXDisplay();
                                    // The treat is thrown from 8 right and 16 below the hero's
                                    // sprite origin. Its next-to-last argument is +10 when the
                                    // hero is flipped and -10 otherwise. Its last argument is
                                    // random, between about -14 and -11.
                                    if (Pool.Hero.sprite.flipHorizontally)
                                    {
                                        Spawn_LevelObj_Mobile(Pool.Hero.sprite.X + 8, Pool.Hero.sprite.Y + 16, ObjID.DigiDog_Treat, 10, Rand.Next(-70, -55) * 0.2f);
                                    }
                                    else
                                    {
                                        Spawn_LevelObj_Mobile(Pool.Hero.sprite.X + 8, Pool.Hero.sprite.Y + 16, ObjID.DigiDog_Treat, -10, Rand.Next(-70, -55) * 0.2f);
                                    }
                                }
                            }

                        }
                    }
                }
            }
            // The hero is still in Climbing_Wall, but no pinned, active, climbable object
            // overlapped grabBox this call.
            if (Pool.Hero.state == HeroState.Climbing_Wall & !validHold)
            {
                // With no direction held, he hops off. He gets 5 units of upward acceleration and
                // a 0.4 cut to jumpBonus before Hero_FinalizeJump. Then a one-unit nudge: -1 when
                // unflipped, +1 when flipped. Given the facing chosen at the grab, that is toward
                // the side the wall was on.
                if (cardinalInput == Direction.None)
                {
                    Pool.Hero.physics.accY -= 5;
                    Pool.Hero.jumpBonus -= 0.4f;
                    Hero_FinalizeJump();
                    if (!Pool.Hero.sprite.flipHorizontally)
                    {
                        Pool.Hero.physics.accX--;
                    }
                    else
                    {
                        Pool.Hero.physics.accX++;
                    }
                }
                else
                {
                    // With any direction held, he simply drops.
                    Pool.Hero.state = HeroState.Falling;
                }
            }

            // Each point mass is tested by truncating its position to int and checking whether the
            // hero's hitbox contains it.
            for (int m = 0; m < Pool.PointMassList.Count; m++)
            {
                for (int p = 0; p < Pool.PointMassList[m].Count; p++)
                {
                    if (Contains(Pool.Hero.hitbox, (int)Pool.PointMassList[m][p].physics.currentX, (int)Pool.PointMassList[m][p].physics.currentY))
                    {
                        // Contained points are dragged sideways by four times the hero's X
                        // velocity. They are only pushed in Y, at six times his velocity, while
                        // his Y velocity is positive.
                        Pool.PointMassList[m][p].physics.accX += Pool.Hero.physics.velX * 4;
                        if (Pool.Hero.physics.velY > 0) { Pool.PointMassList[m][p].physics.accY += Pool.Hero.physics.velY * 6; }

                        // A rope grab needs the grab input, no point mass already held and no wall
                        // climb. The first contained point in list order is taken, and the
                        // non-null grabbedPointMass then blocks grabbing any later point in the
                        // same call.
                        if (Pool.Hero.grabbing & Pool.Hero.grabbedPointMass == null
                            && Pool.Hero.state != HeroState.Climbing_Wall)
                        {
                            Pool.Hero.state = HeroState.Climbing_Rope;
                            Pool.Hero.anim.Frames = AnimationFrames.Hero_ClimbCloth_A;
                            Soundfx_Play(Data.sfx_hero_grab);
                            Pool.Hero.grabbedPointMass = Pool.PointMassList[m][p];
                            // On grabbing, the held point gets an extra kick of ten times his X
                            // velocity and twenty times his Y velocity.
                            Pool.Hero.grabbedPointMass.physics.accX += Pool.Hero.physics.velX * 10f;
                            Pool.Hero.grabbedPointMass.physics.accY += Pool.Hero.physics.velY * 20f;
                        }
                    }
                }
            }

            // A punch needs three things: the hero is not already showing the Hero_Punching
            // frames, interact is set, and the scientist pickup has not consumed the press.
            // Keypads, mirrors and similar objects leave shouldPunch set, so an idle hero can
            // interact and punch with the same press.
            if (Pool.Hero.anim.Frames != AnimationFrames.Hero_Punching & Pool.Hero.interacting & shouldPunch)
            {
                // Only grounded-style states (Idle, Moving, Sliding) can start an attack.
                if (Pool.Hero.state == HeroState.Idle
                    || Pool.Hero.state == HeroState.Moving
                    || Pool.Hero.state == HeroState.Sliding)
                {
                    Pool.Hero.state = HeroState.Punching;
                    Pool.Hero.anim.index = 0;
                    Pool.Hero.punchCounter = 0;
                    Soundfx_Play(Data.sfx_hero_meleee);
                    // PunchAnim is 1 to 5 and picks one of five attack animations. The spin punch
                    // plays at speed 4 and the rest at 3.
                    PunchAnim = Rand.Next(1, 6);
                    if (PunchAnim == 1)
                    {
                        Pool.Hero.anim.Frames = AnimationFrames.Hero_Punching;
                        Pool.Hero.anim.speed = 3;

                    }
                    else if (PunchAnim == 2)
                    {
                        Pool.Hero.anim.Frames = AnimationFrames.Hero_JumpKick;
                        Pool.Hero.anim.speed = 3;

                    }
                    else if (PunchAnim == 3)
                    {
                        Pool.Hero.anim.Frames = AnimationFrames.Hero_SpinPunch;
                        Pool.Hero.anim.speed = 4;

                    }
                    else if (PunchAnim == 4)
                    {
                        Pool.Hero.anim.Frames = AnimationFrames.Hero_StandingKick;
                        Pool.Hero.anim.speed = 3;

                    }
                    else if (PunchAnim == 5)
                    {
                        Pool.Hero.anim.Frames = AnimationFrames.Hero_HeadButt;
                        Pool.Hero.anim.speed = 3;

                    }

                    // A small 0.8 lunge: positive X when flipped, negative otherwise.
                    if (Pool.Hero.sprite.flipHorizontally)
                    {
                        Pool.Hero.physics.accX += 0.8f;
                    }
                    else
                    {
                        Pool.Hero.physics.accX -= 0.8f;
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing while the boss is inactive.
        /// </summary>
        public static void Hero_CheckBossInteractions()
        {
            if (!Pool.Boss.active) { return; }
            if (Intersects(Pool.Hero.hitbox, Pool.Boss.hitbox) && Pool.Hero.state != HeroState.Dead)
            {
                // A top hit means the hero's bottom edge is above the boss's top plus 16. Example:
                // boss Y 300, hero Y 270 with height 24 gives 294 < 316, a top hit.
                if (Pool.Hero.hitbox.Y + Pool.Hero.hitbox.Height < Pool.Boss.hitbox.Y + 16)
                {

                    // Downward speed is cleared and accY is set to -12, not added to, so the
                    // bounce replaces any acceleration gathered earlier this call.
                    if (Pool.Hero.physics.velY > 0)
                    {
                        Pool.Hero.physics.velY = 0;
                        Pool.Hero.physics.accY = -12f;
                    }
                    // Only a dash or dash transition onto the boss deals damage. It adds a large
                    // downward push and twenty particles.
                    if (Pool.Hero.state == HeroState.Dashing
                        || Pool.Hero.state == HeroState.Dashing_Transition)
                    {
                        Pool.Boss.physics.accY += 30f;
                        Boss_DealDamage();
                        for (int i = 0; i < 10; i++)
                        {
                            Spawn_Particle(Pool.Hero.hitbox.X + 6, Pool.Hero.hitbox.Y + 20, ParticleID.Dot_WhiteSparkle, 100, Rand.Next(-20, 20) * 0.1f, Rand.Next(10, 20) * 0.1f);
                        }
                        for (int i = 0; i < 10; i++)
                        {
                            Spawn_Particle(Pool.Hero.hitbox.X + 6, Pool.Hero.hitbox.Y + 20, ParticleID.Debris, 100, Rand.Next(-50, 50) * 0.1f, Rand.Next(-50, -20) * 0.1f);
                        }
                    }
                    // Every top hit, dashing or not, pushes the boss down 7 and adds random
                    // horizontal jitter to the hero before he goes to Jumping.
                    Pool.Boss.physics.accY += 7f;
                    Pool.Hero.physics.accX += Rand.Next(-22, 22) * 0.2f;
                    Spawn_Particle(Pool.Hero.hitbox.X + 6, Pool.Hero.hitbox.Y + 20, ParticleID.Pop, 100);
                    Spawn_Particle(Pool.Hero.hitbox.X + 0, Pool.Hero.hitbox.Y + 22, ParticleID.Smoke, 100);
                    Spawn_Particle(Pool.Hero.hitbox.X + 18, Pool.Hero.hitbox.Y + 22, ParticleID.Smoke, 100);
                    Pool.Hero.state = HeroState.Jumping;
                }
                else
                {
                    // Side or bottom contact with the boss is handled by
                    // Hero_HandleEnemyBottomCollision.
                    Hero_HandleEnemyBottomCollision();
                }
                // The counters reset on any boss contact, top or side, so the hero can jump or
                // dash again right away.
                Pool.Hero.jumpCounter = Pool.Hero.jumpWait;
                Pool.Hero.dashWaitCounter = Pool.Hero.dashWait;
            }
        }

        /// <summary>
        /// Called with the hero pinned, it returns before anything changes, and accX/accY keep
        /// their values.
        /// </summary>
        public static void Hero_ApplyPhysics()
        {
            if (Pool.Hero.physics.pinned) { return; }

            // Gravity is scaled by mass and added on top of what the interaction code already put
            // into accY this step.
            Pool.Hero.physics.accY += Pool.Hero.physics.mass * Data.gravity;
            Pool.Hero.physics.accX += 0 / Pool.Hero.physics.mass;
            // Velocity is derived from the last move, current minus last position. Setting last
            // equal to current, as several interaction branches do, therefore stops the hero.
            Pool.Hero.physics.velX = (Pool.Hero.physics.currentX - Pool.Hero.physics.lastX);
            Pool.Hero.physics.velY = (Pool.Hero.physics.currentY - Pool.Hero.physics.lastY);
            // Friction scales acceleration and velocity alike.
            Pool.Hero.physics.accX *= Data.friction;
            Pool.Hero.physics.accY *= Data.friction;
            Pool.Hero.physics.velX *= Data.friction;
            Pool.Hero.physics.velY *= Data.friction;
            // X speed is clamped both ways, but Y only downward. Upward speed from bounces such as
            // the -12 boss hop is not clamped here.
            if (Pool.Hero.physics.velX > Data.terminalVelocity) { Pool.Hero.physics.velX = Data.terminalVelocity; }
            if (Pool.Hero.physics.velX < -Data.terminalVelocity) { Pool.Hero.physics.velX = -Data.terminalVelocity; }
            if (Pool.Hero.physics.velY > Data.terminalVelocity) { Pool.Hero.physics.velY = Data.terminalVelocity; }
            // Speeds below 0.09 in either axis snap to zero, so small leftover motion does not
            // keep the hero drifting.
            if (Math.Abs(Pool.Hero.physics.velX) < 0.09f) { Pool.Hero.physics.velX = 0f; }
            if (Math.Abs(Pool.Hero.physics.velY) < 0.09f) { Pool.Hero.physics.velY = 0f; }
            // An idle hero loses an extra 7 percent of horizontal speed on each call.
            if (Pool.Hero.state == HeroState.Idle) { Pool.Hero.physics.velX *= 0.93f; }

            // currentX/Y are left unchanged. The new position goes only into projectedX/Y.
            Pool.Hero.physics.projectedX = Pool.Hero.physics.currentX + Pool.Hero.physics.velX + Pool.Hero.physics.accX;
            Pool.Hero.physics.projectedY = Pool.Hero.physics.currentY + Pool.Hero.physics.velY + Pool.Hero.physics.accY;
            // Accelerations are cleared after use, so a one-off push from an interaction branch
            // acts only through this step's projected position.
            Pool.Hero.physics.accX = 0f;
            Pool.Hero.physics.accY = 0f;
        }
    }
}
