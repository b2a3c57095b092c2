/*
 * Manages pooled mobile level objects: spawning them into free pool slots and moving them each
 * step against stationary objects, other mobile objects and point masses. A collision check builds
 * three probe boxes from the object's projected position: one moved on X only, one on Y only and
 * one on both axes. It records which probes overlap something in shared static flags and in
 * stationaryObj_Hit or mobileObj_Hit. The object is then moved as far as those flags allow.
 * MobileObj_ResolveCollision reads those same shared fields, so it gives correct results only
 * right after a check has filled them for the same object.
 */
#region Using Statements
using System;


#endregion
namespace BeautifulDemo
{
    /// <summary>
    /// Spawning and collision handling for mobile level objects.
    /// </summary>
    public static partial class Functions
    {
        /// <summary>
        /// Spawns a mobile LevelObject.
        /// </summary>
        public static void Spawn_LevelObj_Mobile(float X, float Y, ObjID ID)
        {
            // Takes the first inactive slot in pool order. If every slot is active, the loop ends
            // and nothing is spawned, with no error.
            for (int c = 0; c < Pool.Objects_MobileCount; c++)
            {
                if (!Pool.Objects_Mobile[c].active)
                {
                    Pool.Objects_Mobile[c].active = true;
                    // The type is applied before the object is aligned, so the hitbox and sprite
                    // are placed by the type's settings rather than by whatever the slot held
                    // before.
                    LevelObj_SetType(Pool.Objects_Mobile[c], ID);
                    Align(Pool.Objects_Mobile[c].physics, X, Y);
                    Align(Pool.Objects_Mobile[c].sprite, Pool.Objects_Mobile[c].hitbox, Pool.Objects_Mobile[c].physics);
                    // The spawn position is stored separately from physics, so it keeps the
                    // original X and Y after the object moves.
                    Pool.Objects_Mobile[c].spawnPos.X = X;
                    Pool.Objects_Mobile[c].spawnPos.Y = Y;
                    break;
                }
            }
        }

        /// <summary>
        /// Same as the three-argument spawn, but also sets a starting acceleration. The
        /// acceleration is written after LevelObj_SetType, so the type's setup cannot overwrite it.
        /// </summary>
        public static void Spawn_LevelObj_Mobile(float X, float Y, ObjID ID, float AccX, float AccY)
        {
            for (int c = 0; c < Pool.Objects_MobileCount; c++)
            {
                if (!Pool.Objects_Mobile[c].active)
                {
                    Pool.Objects_Mobile[c].active = true;
                    LevelObj_SetType(Pool.Objects_Mobile[c], ID);
                    Align(Pool.Objects_Mobile[c].physics, X, Y);
                    Align(Pool.Objects_Mobile[c].sprite, Pool.Objects_Mobile[c].hitbox, Pool.Objects_Mobile[c].physics);
                    Pool.Objects_Mobile[c].spawnPos.X = X;
                    Pool.Objects_Mobile[c].spawnPos.Y = Y;
                    // The acceleration is assigned, not added, so it replaces any acceleration the
                    // type setup gave.
                    Pool.Objects_Mobile[c].physics.accX = AccX;
                    Pool.Objects_Mobile[c].physics.accY = AccY;
                    break;
                }
            }
        }
        /// <summary>
        /// Checks if the mobile object is hitting anything.
        /// </summary>
        public static void Check_MobileVsStationary_Objs(LevelObject MobileObj)
        {
            // All result fields are static and shared by both check methods, so they are cleared
            // first to keep results from an earlier object out of this one.
            obj_collision_Xaxis = false;
            obj_collision_Yaxis = false;
            obj_collision_XYaxis = false;

            // When several stationary objects overlap, this ends up holding the last one in pool
            // order.
            stationaryObj_Hit = null;

            // All three probes take the mobile object's hitbox size and differ only in position.
            obj_hitbox_X.Width = MobileObj.hitbox.Width;
            obj_hitbox_X.Height = MobileObj.hitbox.Height;
            obj_hitbox_Y.Width = MobileObj.hitbox.Width;
            obj_hitbox_Y.Height = MobileObj.hitbox.Height;
            obj_hitbox_XY.Width = MobileObj.hitbox.Width;
            obj_hitbox_XY.Height = MobileObj.hitbox.Height;

            // The X probe uses the projected X but the current Y, and the Y probe the reverse.
            // Ceiling rounds up to whole units: for example, a projectedX of 10.2 with an offsetX
            // of 3 gives 13.2, so the probe sits at X 14.
            obj_hitbox_X.X = (float)Math.Ceiling(MobileObj.physics.projectedX + MobileObj.hitbox.offsetX);
            obj_hitbox_X.Y = (float)Math.Ceiling(MobileObj.hitbox.Y);
            obj_hitbox_Y.X = (float)Math.Ceiling(MobileObj.hitbox.X);
            obj_hitbox_Y.Y = (float)Math.Ceiling(MobileObj.physics.projectedY + MobileObj.hitbox.offsetY);
            obj_hitbox_XY.X = (float)Math.Ceiling(MobileObj.physics.projectedX + MobileObj.hitbox.offsetX);
            obj_hitbox_XY.Y = (float)Math.Ceiling(MobileObj.physics.projectedY + MobileObj.hitbox.offsetY);


            //Check Stationary_Obj
            //////////////////////

            for (c = 0; c < Pool.Objects_StationaryCount; c++)
            {
                // Inactive objects and objects with a disabled hitbox are skipped, so they never
                // block movement.
                if (Pool.Objects_Stationary[c].active && Pool.Objects_Stationary[c].hitbox.active)
                {
                    if (Intersects(obj_hitbox_X, Pool.Objects_Stationary[c].hitbox))
                    {
                        obj_collision_Xaxis = true;
                        stationaryObj_Hit = Pool.Objects_Stationary[c];
                    }

                    if (Intersects(obj_hitbox_Y, Pool.Objects_Stationary[c].hitbox))
                    {
                        obj_collision_Yaxis = true;
                        stationaryObj_Hit = Pool.Objects_Stationary[c];
                    }

                    if (Intersects(obj_hitbox_XY, Pool.Objects_Stationary[c].hitbox))
                    {
                        obj_collision_XYaxis = true;
                        stationaryObj_Hit = Pool.Objects_Stationary[c];
                    }
                }
            }

            // A mobile object with a disabled hitbox ignores the diagonal hit, so it always takes
            // the full projected move below, whatever the single-axis flags say.
            if (!MobileObj.hitbox.active)
            {
                obj_collision_XYaxis = false;
            }

            // With nothing in the way on both axes, the whole projected move is accepted. The
            // current position becomes the last one, and the projected position becomes current.
            if (!obj_collision_XYaxis)
            {
                MobileObj.hitbox.X = obj_hitbox_XY.X;
                MobileObj.hitbox.Y = obj_hitbox_XY.Y;
                MobileObj.physics.lastX = MobileObj.physics.currentX;
                MobileObj.physics.currentX = MobileObj.physics.projectedX;
                MobileObj.physics.lastY = MobileObj.physics.currentY;
                MobileObj.physics.currentY = MobileObj.physics.projectedY;

              

                return;
            }

            // The diagonal move is blocked but the X-only move is free. The object slides along X,
            // Y is snapped up to a whole number, and vertical velocity is zeroed, as when it lands
            // on or bumps against a surface.
            if (!obj_collision_Xaxis)
            {
                MobileObj.hitbox.X = obj_hitbox_X.X;
                MobileObj.hitbox.Y = obj_hitbox_X.Y;

                MobileObj.physics.lastX = MobileObj.physics.currentX;
                MobileObj.physics.currentX = MobileObj.physics.projectedX;
                // currentY is rounded up first. projectedY and lastY then copy that rounded value,
                // so Y does not drift on the next projection.
                MobileObj.physics.currentY = (float)Math.Ceiling(MobileObj.physics.currentY);
                MobileObj.physics.projectedY = (float)Math.Ceiling(MobileObj.physics.currentY);
                MobileObj.physics.lastY = MobileObj.physics.currentY;
                MobileObj.physics.velY = 0;

             
                return;
            }

            // Only the Y-only move is free. The object moves on Y, and its horizontal progress is
            // cancelled.
            if (!obj_collision_Yaxis)
            {
                MobileObj.hitbox.X = obj_hitbox_Y.X;
                MobileObj.hitbox.Y = obj_hitbox_Y.Y;
                MobileObj.physics.lastY = MobileObj.physics.currentY;
                MobileObj.physics.currentY = MobileObj.physics.projectedY;

                // projectedX reads lastX before lastX is overwritten on the next line, so the
                // projection falls back to the earlier position.
                MobileObj.physics.projectedX = MobileObj.physics.lastX;
                MobileObj.physics.lastX = MobileObj.physics.currentX;
                MobileObj.physics.velX = 0;


               
                return;
            }

            // Both axes are blocked. The projection is pulled back and both velocities are zeroed,
            // so the object stays at its current position.
            MobileObj.physics.projectedX = MobileObj.physics.lastX;
            MobileObj.physics.projectedY = MobileObj.physics.currentY;
            MobileObj.physics.lastX = MobileObj.physics.currentX;
            MobileObj.physics.lastY = MobileObj.physics.currentY;
            MobileObj.physics.velX = 0;
            MobileObj.physics.velY = 0;

          


        }

        /// <summary>
        /// Checks if the mobile object is hitting anything.
        /// </summary>
        public static void Check_Mobile_Vs_StationaryMobileAndPM_Objs(LevelObject MobileObj)
        {
            // The result fields are cleared as in the stationary-only check, but here mobile and
            // stationary hits are kept in separate fields. A single axis flag can be set by either
            // kind of object.
            stationaryObj_Hit = null;
            mobileObj_Hit = null;
            obj_collision_Xaxis = false;
            obj_collision_Yaxis = false;
            obj_collision_XYaxis = false;

            obj_hitbox_X.Width = MobileObj.hitbox.Width;
            obj_hitbox_X.Height = MobileObj.hitbox.Height;
            obj_hitbox_Y.Width = MobileObj.hitbox.Width;
            obj_hitbox_Y.Height = MobileObj.hitbox.Height;
            obj_hitbox_XY.Width = MobileObj.hitbox.Width;
            obj_hitbox_XY.Height = MobileObj.hitbox.Height;

            obj_hitbox_X.X = (float)Math.Ceiling(MobileObj.physics.projectedX + MobileObj.hitbox.offsetX);
            obj_hitbox_X.Y = (float)Math.Ceiling(MobileObj.hitbox.Y);
            obj_hitbox_Y.X = (float)Math.Ceiling(MobileObj.hitbox.X);
            obj_hitbox_Y.Y = (float)Math.Ceiling(MobileObj.physics.projectedY + MobileObj.hitbox.offsetY);
            obj_hitbox_XY.X = (float)Math.Ceiling(MobileObj.physics.projectedX + MobileObj.hitbox.offsetX);
            obj_hitbox_XY.Y = (float)Math.Ceiling(MobileObj.physics.projectedY + MobileObj.hitbox.offsetY);

            
            //Check Mobile_Obj
            //////////////////

            //Checks collisions with the other mobile objects
            for (c = 0; c < Pool.Objects_MobileCount; c++)
            {
                // The object being checked is excluded so it cannot collide with itself. Mobile
                // objects with disabled hitboxes are skipped.
                if (Pool.Objects_Mobile[c].active && Pool.Objects_Mobile[c] != MobileObj && Pool.Objects_Mobile[c].hitbox.active)
                {
                    if (Intersects(obj_hitbox_X, Pool.Objects_Mobile[c].hitbox))
                    {
                        obj_collision_Xaxis = true;
                        mobileObj_Hit = Pool.Objects_Mobile[c];
                    }

                    if (Intersects(obj_hitbox_Y, Pool.Objects_Mobile[c].hitbox))
                    {
                        obj_collision_Yaxis = true;
                        mobileObj_Hit = Pool.Objects_Mobile[c];
                    }

                    if (Intersects(obj_hitbox_XY, Pool.Objects_Mobile[c].hitbox))
                    {
                        obj_collision_XYaxis = true;
                        mobileObj_Hit = Pool.Objects_Mobile[c];
                    }
                }
            }




            //Check Stationary_Obj
            //////////////////////

            for (c = 0; c < Pool.Objects_StationaryCount; c++)
            {
                // This runs after the mobile loop and adds to the same axis flags, so a block from
                // either kind of object counts.
                if (Pool.Objects_Stationary[c].active && Pool.Objects_Stationary[c].hitbox.active)
                {
                    if (Intersects(obj_hitbox_X, Pool.Objects_Stationary[c].hitbox))
                    {
                        obj_collision_Xaxis = true;
                        stationaryObj_Hit = Pool.Objects_Stationary[c];
                    }

                    if (Intersects(obj_hitbox_Y, Pool.Objects_Stationary[c].hitbox))
                    {
                        obj_collision_Yaxis = true;
                        stationaryObj_Hit = Pool.Objects_Stationary[c];
                    }

                    if (Intersects(obj_hitbox_XY, Pool.Objects_Stationary[c].hitbox))
                    {
                        obj_collision_XYaxis = true;
                        stationaryObj_Hit = Pool.Objects_Stationary[c];
                    }
                }
            }







            //Check PointMass_Obj
            /////////////////////
            if (MobileObj.pointMassReference == null)
            {
                // Point masses are only pushed by objects that are not themselves tied to a point
                // mass.
                for (int c0 = 0; c0 < Pool.PointMassList.Count; c0++)
                {
                    for (int c1 = 0; c1 < Pool.PointMassList[c0].Count; c1++)
                    {
                        // A point mass counts as hit when its current position, truncated to
                        // integers, lies inside the both-axes probe.
                        if (Contains(obj_hitbox_XY, (int)Pool.PointMassList[c0][c1].physics.currentX, (int)Pool.PointMassList[c0][c1].physics.currentY))
                        {

                        

                            // The push is added to any existing acceleration and scales with the
                            // mover's velocity. For example, a velX of 2 adds 6 to accX.
                            Pool.PointMassList[c0][c1].physics.accX += MobileObj.physics.velX * 3f;
                            Pool.PointMassList[c0][c1].physics.accY += MobileObj.physics.velY * 3f;
                        }
                    }
                }
            }



            //PER-OBJECT RULES

            //Bang Box Crates amoungst eachother
            if (MobileObj.ID == ObjID.Block_1x1_Mobile)
            {
                // When one crate hits another, the struck crate's acceleration is replaced with
                // 1.5 times the mover's velocity. For example, a velX of 4 sets its accX to 6.
                if (mobileObj_Hit != null)
                {
                    if (mobileObj_Hit.ID == ObjID.Block_1x1_Mobile)
                    {
                        mobileObj_Hit.physics.accX = MobileObj.physics.velX * 1.5f;
                        mobileObj_Hit.physics.accY = MobileObj.physics.velY * 1.5f;
                    }
                }
                // Crates resolve after the push, so the mover still stops or slides against the
                // crate it struck.
                MobileObj_ResolveCollision(MobileObj);

       
                return;
            }

            // Mines never call MobileObj_ResolveCollision here, so their position is not advanced
            // by this method. They are only blown up or nudged through pointMassReference, which
            // is dereferenced without a null check.
            if (MobileObj.ID == ObjID.Mine_Unarmed || MobileObj.ID == ObjID.Mine_Armed)
            {
                if (stationaryObj_Hit != null)
                {
                    // Contact with any of these stationary types detonates the mine. Contact with
                    // any other stationary type only bounces it.
                    if (stationaryObj_Hit.ID == ObjID.Object_Explosion || stationaryObj_Hit.ID == ObjID.Platform_Left || stationaryObj_Hit.ID == ObjID.Platform_Midx1 || stationaryObj_Hit.ID == ObjID.Platform_Midx4 || stationaryObj_Hit.ID == ObjID.Platform_Right
                     || stationaryObj_Hit.ID == ObjID.Scaffolding_EndCap_Left || stationaryObj_Hit.ID == ObjID.Scaffolding_EndCap_Right || stationaryObj_Hit.ID == ObjID.Scaffolding_MidSection || stationaryObj_Hit.ID == ObjID.Object_Invisible_2x1 || stationaryObj_Hit.ID == ObjID.Object_Invisible_3x1
                     || stationaryObj_Hit.ID == ObjID.Object_Invisible_8x1 || stationaryObj_Hit.ID == ObjID.Object_Invisible_1x1 || stationaryObj_Hit.ID == ObjID.Object_Invisible_1x2 || stationaryObj_Hit.ID == ObjID.Object_Invisible_1x3
                        || stationaryObj_Hit.ID == ObjID.Object_Invisible_Halfx3 || stationaryObj_Hit.ID == ObjID.Vertical_Obj_A_Left || stationaryObj_Hit.ID == ObjID.Vertical_Obj_A_Right || stationaryObj_Hit.ID == ObjID.Vertical_Obj_B_Left || stationaryObj_Hit.ID == ObjID.Vertical_Obj_B_Right
                        || stationaryObj_Hit.ID == ObjID.Object_Explosive_Big || stationaryObj_Hit.ID == ObjID.Object_Explosive_Sm)
                        {
                        Mine_Blowup(MobileObj);
            
                    }
                    else
                    {
                        // The bounce adds 5 on each axis, pushing the mine's point mass away from
                        // the stationary object's sprite. If the obstacle's X is less than the
                        // mine's, accX grows, moving the mine rightward and away.
                        Spawn_Particle(MobileObj.sprite.X, MobileObj.sprite.Y, ParticleID.Pop, 100);

                        if (stationaryObj_Hit.sprite.X < MobileObj.sprite.X)
                        {
                            MobileObj.pointMassReference.physics.accX += 5f;
                        }
                        else
                        {
                            MobileObj.pointMassReference.physics.accX -= 5f;
                        }

                        if (stationaryObj_Hit.sprite.Y < MobileObj.sprite.Y)
                        {
                            MobileObj.pointMassReference.physics.accY += 5f;
                        }
                        else
                        {
                            MobileObj.pointMassReference.physics.accY -= 5f;
                        }
                    }
                }

                // This is checked separately from the stationary case, so a mine touching both
                // kinds of object in one call gets both pushes added together.
                if (mobileObj_Hit != null)
                {
                    if (mobileObj_Hit.hitbox.active)
                    {
                        Spawn_Particle(MobileObj.sprite.X, MobileObj.sprite.Y, ParticleID.Pop, 100);

                        if (mobileObj_Hit.sprite.X < MobileObj.sprite.X)
                        {
                            MobileObj.pointMassReference.physics.accX += 5f;
                        }
                        else
                        {
                            MobileObj.pointMassReference.physics.accX -= 5f;
                        }

                        if (mobileObj_Hit.sprite.Y < MobileObj.sprite.Y)
                        {
                            MobileObj.pointMassReference.physics.accY += 5f;
                        }
                        else
                        {
                            MobileObj.pointMassReference.physics.accY -= 5f;
                        }
                    }
                }
            
                return;
            }

            // Soldiers resolve their movement first, then react to what they hit. A door kills
            // them only when its animation index is 3, and an explosion kills them with
            // Direction.Right.
            if (MobileObj.ID == ObjID.Enemy_Soldier)
            {
                MobileObj_ResolveCollision(MobileObj);

                if (stationaryObj_Hit != null)
                {
                    if (stationaryObj_Hit.ID == ObjID.Object_AutomatedDoor)
                    {
                        if (stationaryObj_Hit.anim.index == 3)
                        {
                            Kill_Soldier_NPC(MobileObj, Direction.None);
                        }
                    }
                    else if (stationaryObj_Hit.ID == ObjID.Object_Explosion)
                    {
                        Kill_Soldier_NPC(MobileObj, Direction.Right);
                    }
                }

      

                return;
            }

            // Scientists use the same rules as soldiers, with their own kill routine.
            if (MobileObj.ID == ObjID.Enemy_Scientist)
            {
                MobileObj_ResolveCollision(MobileObj);

                if (stationaryObj_Hit != null)
                {
                    if (stationaryObj_Hit.ID == ObjID.Object_AutomatedDoor)
                    {
                        if (stationaryObj_Hit.anim.index == 3)
                        {
                            Kill_Scientist_NPC(MobileObj, Direction.None);
                        }
                    }
                    else if (stationaryObj_Hit.ID == ObjID.Object_Explosion)
                    {
                        Kill_Scientist_NPC(MobileObj, Direction.Right);
                    }
                }

    

                return;
            }

            // Minitanks only react to explosions. Doors and other stationary hits just block them.
            if (MobileObj.ID == ObjID.Enemy_Minitank)
            {
                MobileObj_ResolveCollision(MobileObj);

                if (stationaryObj_Hit != null)
                {
                    if (stationaryObj_Hit.ID == ObjID.Object_Explosion)
                    {
                        Kill_Minitank(MobileObj);
                    }
                }

                return;
            }

            // Each call counts as one tick of the grenade's fuse.
            if (MobileObj.ID == ObjID.Grenade)
            {
                MobileObj.counter++;

                // Once the counter exceeds 100, an explosion object is spawned 20 units up and
                // left of the grenade's sprite, and the grenade is deactivated. Its movement is
                // still resolved in this same call.
                if (MobileObj.counter > 100)
                {
                    Spawn_LevelObj_Stationary(MobileObj.sprite.X - 20, MobileObj.sprite.Y - 20, ObjID.Object_Explosion);
                    MobileObj.active = false;
                }

                MobileObj_ResolveCollision(MobileObj);

                return;
            }

            // While its hitbox is active, DigiDog collides normally. With the hitbox disabled, it
            // takes the full projected move and passes through everything. Any ID not handled
            // above gets no resolution and does not move here.
            if (MobileObj.ID == ObjID.DigiDog)
            {
                if (MobileObj.hitbox.active)
                {
                    MobileObj_ResolveCollision(MobileObj);
                }
                else
                {
                    MobileObj.hitbox.X = obj_hitbox_XY.X;
                    MobileObj.hitbox.Y = obj_hitbox_XY.Y;
                    MobileObj.physics.lastX = MobileObj.physics.currentX;
                    MobileObj.physics.currentX = MobileObj.physics.projectedX;
                    MobileObj.physics.lastY = MobileObj.physics.currentY;
                    MobileObj.physics.currentY = MobileObj.physics.projectedY;
                }

          
                return;
            }
        }

        /// <summary>
        /// Resolves the mobile object's collision.
        /// </summary>
        public static void MobileObj_ResolveCollision(LevelObject MobileObj)
        {




            // This reads the flags and probes from the most recent check, so calling it without a
            // fresh check for this object uses another object's results. Unlike the
            // stationary-only check, none of its branches change velocity.
            if (!obj_collision_XYaxis)
            {
                MobileObj.hitbox.X = obj_hitbox_XY.X;
                MobileObj.hitbox.Y = obj_hitbox_XY.Y;
                MobileObj.physics.lastX = MobileObj.physics.currentX;
                MobileObj.physics.currentX = MobileObj.physics.projectedX;
                MobileObj.physics.lastY = MobileObj.physics.currentY;
                MobileObj.physics.currentY = MobileObj.physics.projectedY;


                
                return;
            }

            // X is free, so the object slides horizontally and Y is pinned to its rounded-up
            // current value.
            if (!obj_collision_Xaxis)
            {
                MobileObj.hitbox.X = obj_hitbox_X.X;
                MobileObj.hitbox.Y = obj_hitbox_X.Y;

                MobileObj.physics.lastX = MobileObj.physics.currentX;
                MobileObj.physics.currentX = MobileObj.physics.projectedX;
                // currentY is rounded first, and projectedY and lastY both take that whole number,
                // so all three agree.
                MobileObj.physics.currentY = (float)Math.Ceiling(MobileObj.physics.currentY);
                MobileObj.physics.projectedY = (float)Math.Ceiling(MobileObj.physics.currentY);
                MobileObj.physics.lastY = (float)Math.Ceiling(MobileObj.physics.currentY);

 
                return;
            }

            // Y is free, so both Y values are rounded up as they shift. The horizontal projection
            // is then pulled back to the earlier X.
            if (!obj_collision_Yaxis)
            {
                MobileObj.hitbox.X = obj_hitbox_Y.X;
                MobileObj.hitbox.Y = obj_hitbox_Y.Y;
                MobileObj.physics.lastY = (float)Math.Ceiling(MobileObj.physics.currentY);
                MobileObj.physics.currentY = (float)Math.Ceiling(MobileObj.physics.projectedY);

                // projectedX reads lastX before lastX is replaced with currentX on the next line.
                MobileObj.physics.projectedX = MobileObj.physics.lastX;
                MobileObj.physics.lastX = MobileObj.physics.currentX;

      
                return;
            }
            
            // Both axes are blocked, so the projection is rolled back to the last position on both
            // axes. Unlike the stationary-only version, Y goes back to lastY rather than currentY.
            MobileObj.physics.projectedX = MobileObj.physics.lastX;
            MobileObj.physics.projectedY = MobileObj.physics.lastY;
            MobileObj.physics.lastX = MobileObj.physics.currentX;
            MobileObj.physics.lastY = MobileObj.physics.currentY;
            
        }
    }
}
