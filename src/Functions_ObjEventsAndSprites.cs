/*
 * Handles level events and decorative sprites: it toggles barriers and automatic doors across the
 * stationary object pool, arms and explodes mines and explosive objects, and kills enemies with
 * sounds, particles and death animations. It also sets up and updates pooled scenery sprites.
 * Every method here is static and works on the shared Pool, Data and Rand state, so each call acts
 * on whatever objects are in the pools at that moment. LevelSpriteObj_SetType sets a sprite
 * object's size, hitbox, layer, texture and animation from its SpriteID, and Spawn_LevelObjSprite
 * and Spawn_LevelBackgrounds use it to fill pool slots. LevelSprites_Update then repositions and
 * animates those slots on each call: parallax, cloud drift and wrap, light and advert flicker, and
 * particle emission.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BeautifulDemo
{
    public static partial class Functions
    {
        /// <summary>
        /// One generator shared by every random roll in this class: particle jitter, smoke offsets
        /// and the light and advert flicker chances.
        /// </summary>
        public static Random Rand = new Random();

        /// <summary>
        /// Flips every barrier in the stationary pool between its open and closed type, realigns it
        /// and bursts sparkles along it. The switch sound is played once after the loop, even when
        /// the pool holds no barriers.
        /// </summary>
        public static void Toggle_BarriersOnOff()
        {
            // Each object is tested against exactly one of the four barrier states per pass, so a
            // barrier opened in one branch is not closed again in the same call.
            for (int i = 0; i < Pool.Objects_StationaryCount; i++)
            {
                if (Pool.Objects_Stationary[i].ID == ObjID.Barrier_Horizontal_Closed)
                {
                    // The type change can alter the object's size or frames, so Align runs right
                    // after it to bring sprite and hitbox back in line with the physics position.
                    LevelObj_SetType(Pool.Objects_Stationary[i], ObjID.Barrier_Horizontal_Open);

                    Align(Pool.Objects_Stationary[i].sprite, Pool.Objects_Stationary[i].hitbox, Pool.Objects_Stationary[i].physics);

                    for (int p = 0; p < 100; p++)
                    {
                        // Spreads sparkles along a horizontal bar: X + 22 + Next(-23, 20) lands
                        // from X - 1 to X + 41, at a fixed Y + 5. The two trailing values range
                        // from -0.3 to 0.1 and from -1.5 to 1.4.
                        Spawn_Particle(Pool.Objects_Stationary[i].sprite.X + 22 + Rand.Next(-23, 20),
                                Pool.Objects_Stationary[i].sprite.Y + 5,
                                ParticleID.Dot_WhiteSparkle,
                                100, Rand.Next(-3, 2) * 0.1f, Rand.Next(-15, 15) * 0.1f);
                    }
                }
                else if (Pool.Objects_Stationary[i].ID == ObjID.Barrier_Horizontal_Open)
                {
                    // Same realign and sparkle burst as the closing case, so opening and closing
                    // look the same.
                    LevelObj_SetType(Pool.Objects_Stationary[i], ObjID.Barrier_Horizontal_Closed);

                    Align(Pool.Objects_Stationary[i].sprite, Pool.Objects_Stationary[i].hitbox, Pool.Objects_Stationary[i].physics);

                    for (int p = 0; p < 100; p++)
                    {
                        Spawn_Particle(Pool.Objects_Stationary[i].sprite.X + 22 + Rand.Next(-23, 20),
                                Pool.Objects_Stationary[i].sprite.Y + 5,
                                ParticleID.Dot_WhiteSparkle,
                                100, Rand.Next(-3, 2) * 0.1f, Rand.Next(-15, 15) * 0.1f);
                    }
                }
                else if (Pool.Objects_Stationary[i].ID == ObjID.Barrier_Vertical_Closed)
                {
                    LevelObj_SetType(Pool.Objects_Stationary[i], ObjID.Barrier_Vertical_Open);
                    Align(Pool.Objects_Stationary[i].sprite, Pool.Objects_Stationary[i].hitbox, Pool.Objects_Stationary[i].physics);

                    for (int p = 0; p < 100; p++)
                    {
                        // The vertical barrier swaps the axes: X is fixed at X + 4 and Y spreads
                        // from Y - 1 to Y + 41. The trailing values are wider in the first slot
                        // (-1.5 to 1.5) and narrow in the second (-0.3 to 0.1).
                        Spawn_Particle(Pool.Objects_Stationary[i].sprite.X + 4,
                                Pool.Objects_Stationary[i].sprite.Y + 22 + Rand.Next(-23, 20),
                                ParticleID.Dot_WhiteSparkle, 100, Rand.Next(-15, 16) * 0.1f, Rand.Next(-3, 2) * 0.1f);
                    }
                }
                else if (Pool.Objects_Stationary[i].ID == ObjID.Barrier_Vertical_Open)
                {
                    LevelObj_SetType(Pool.Objects_Stationary[i], ObjID.Barrier_Vertical_Closed);
                    Align(Pool.Objects_Stationary[i].sprite, Pool.Objects_Stationary[i].hitbox, Pool.Objects_Stationary[i].physics);

                    for (int p = 0; p < 100; p++)
                    {
                        Spawn_Particle(Pool.Objects_Stationary[i].sprite.X + 4,
                                Pool.Objects_Stationary[i].sprite.Y + 22 + Rand.Next(-23, 20),
                                ParticleID.Dot_WhiteSparkle, 100, Rand.Next(-15, 16) * 0.1f, Rand.Next(-3, 2) * 0.1f);
                    }
                }
            }
            Soundfx_Play(Data.sfx_barrierSwitch);
        }

        /// <summary>
        /// Starts opening every automated door whose animation is currently the Closing frame set.
        /// Doors already opening are left alone, and the switch sound plays whether or not any door
        /// changed.
        /// </summary>
        public static void Open_Autodoors()
        {
            for (int i = 0; i < Pool.Objects_StationaryCount; i++)
            {
                if (Pool.Objects_Stationary[i].ID == ObjID.Object_AutomatedDoor)
                {
                    if (Pool.Objects_Stationary[i].anim.Frames == AnimationFrames.Object_AutomatedDoor_Closing)
                    {
                        // Index and counter are reset along with the frame set, so the opening
                        // animation and the door's own timer both start from their beginnings.
                        Pool.Objects_Stationary[i].anim.Frames = AnimationFrames.Object_AutomatedDoor_Opening;
                        Pool.Objects_Stationary[i].anim.index = 0;
                        Pool.Objects_Stationary[i].counter = 0;
                    }
                }
            }
            Soundfx_Play(Data.sfx_doorSwitch);
        }

        /// <summary>
        /// Puts a mine into the armed state. The ID, the looping armed frames at speed 4 and a
        /// zeroed counter are set together so later per-frame code sees a fresh armed mine.
        /// </summary>
        public static void Mine_Arm(LevelObject Mine)
        {
            Mine.ID = ObjID.Mine_Armed;
            Mine.anim.Frames = AnimationFrames.Object_Interactive_Mine_Armed;
            Mine.counter = 0;
            Mine.anim.speed = 4;
            Mine.anim.loops = true;
        }

        /// <summary>
        /// The order matters here: Mine_Arm resets counter to 0, so the 125 must be written after
        /// it or the preset would be lost.
        /// </summary>
        public static void Mine_Blowup(LevelObject MobileObj)
        {
            Mine_Arm(MobileObj);
            MobileObj.counter = 125; // 2 Seconds until Explosion is triggered            
        }

        /// <summary>
        /// Removes a small explosive and leaves an explosion object in its place, offset 16 px up
        /// and left from the sprite's corner.
        /// </summary>
        public static void Explode_Sm_Obj(LevelObject Obj)
        {
            Obj.active = false;
            Spawn_LevelObj_Stationary(Obj.sprite.X - 16, Obj.sprite.Y - 16, ObjID.Object_Explosion);
        }

        /// <summary>
        /// Turns a big explosive into a small one rather than removing it, after spawning an
        /// explosion 8 px up and left of its corner.
        /// </summary>
        public static void Explode_Big_Obj(LevelObject Obj)
        {
            Spawn_LevelObj_Stationary(Obj.sprite.X - 8, Obj.sprite.Y - 8, ObjID.Object_Explosion);
            LevelObj_SetType(Obj, ObjID.Object_Explosive_Sm);
            // Shifts the physics position 8 px right and down after the type change, then aligns
            // sprite and hitbox to that new position. The leftover small object is hidden, so only
            // the explosion is seen.
            Align(Obj.physics, Obj.physics.currentX + 8, Obj.physics.currentY + 8);
            Align(Obj.sprite, Obj.hitbox, Obj.physics);
            Obj.sprite.visible = false;
        }

        /// <summary>
        /// Deactivates a drone and marks the spot with one pop and four smoke puffs around its
        /// physics position.
        /// </summary>
        public static void Kill_Drone(LevelObject Drone)
        {
            Drone.active = false;
            Soundfx_Play(Data.sfx_enemyHit);
            Spawn_Particle(Drone.physics.currentX, Drone.physics.currentY, ParticleID.Pop, 100);
            // Two puffs go right (X + 0..7) and two go left (X - 8..-1), all with Y from -8 to +9,
            // so the smoke spreads to both sides.
            Spawn_Particle(Drone.physics.currentX + Rand.Next(0, 8), Drone.physics.currentY + Rand.Next(-8, 10), ParticleID.Smoke, 100);
            Spawn_Particle(Drone.physics.currentX + Rand.Next(-8, 0), Drone.physics.currentY + Rand.Next(-8, 10), ParticleID.Smoke, 100);
            Spawn_Particle(Drone.physics.currentX + Rand.Next(0, 8), Drone.physics.currentY + Rand.Next(-8, 10), ParticleID.Smoke, 100);
            Spawn_Particle(Drone.physics.currentX + Rand.Next(-8, 0), Drone.physics.currentY + Rand.Next(-8, 10), ParticleID.Smoke, 100);
        }

        /// <summary>
        /// Starts a soldier's death unless its death animation is already set, so repeated hits
        /// have no effect.
        /// </summary>
        public static void Kill_Soldier_NPC(LevelObject Soldier, Direction PushDirection)
        {
            if (Soldier.anim.Frames != AnimationFrames.Enemy_Soldier_Death)
            {
                // Right adds 3 to accX and left subtracts 3, and both subtract 4.3 from accY and
                // face the sprite with the push. Any other direction gives no push and no flip
                // change, but the death still proceeds.
                if (PushDirection == Direction.Right)
                {
                    Soldier.physics.accX += 3; // Push x
                    Soldier.physics.accY -= 4.3f; // Push up
                    Soldier.sprite.flipHorizontally = false;
                }
                else if (PushDirection == Direction.Left)
                {
                    Soldier.physics.accX -= 3; // Push x
                    Soldier.physics.accY -= 4.3f; // Push up
                    Soldier.sprite.flipHorizontally = true;
                }
                Soundfx_Play(Data.sfx_enemyHit);
                // The death frames are assigned before Finish_NPC_Death, which then resets their
                // index, speed and looping.
                Soldier.anim.Frames = AnimationFrames.Enemy_Soldier_Death;
                Finish_NPC_Death(Soldier);
            }
        }

        /// <summary>
        /// Mirrors Kill_Soldier_NPC with the scientist's death frames as the guard, so a scientist
        /// also dies only once.
        /// </summary>
        public static void Kill_Scientist_NPC(LevelObject Scientist, Direction PushDirection)
        {
            if (Scientist.anim.Frames != AnimationFrames.Enemy_Scientist_Death)
            {
                if (PushDirection == Direction.Right)
                {
                    Scientist.physics.accX += 3; // Push x
                    Scientist.physics.accY -= 4.3f; // Push up
                    Scientist.sprite.flipHorizontally = false;
                }
                else if (PushDirection == Direction.Left)
                {
                    Scientist.physics.accX -= 3; // Push x
                    Scientist.physics.accY -= 4.3f; // Push up
                    Scientist.sprite.flipHorizontally = true;
                }
                Soundfx_Play(Data.sfx_enemyHit);
                Scientist.anim.Frames = AnimationFrames.Enemy_Scientist_Death;
                Finish_NPC_Death(Scientist);
            }
        }

        /// <summary>
        /// Switches a minitank to its hit frames and restarts the animation counter. There is no
        /// guard and it stays active, so each call restarts the hit animation.
        /// </summary>
        public static void Kill_Minitank(LevelObject Minitank)
        {
            Soundfx_Play(Data.sfx_enemyHit);
            Minitank.anim.Frames = AnimationFrames.Enemy_Minitank_Hit;
            Minitank.anim.counter = 0;
        }

        /// <summary>
        /// Shared death setup for soldiers and scientists. It plays the death frames once at speed
        /// 8 from the first frame, spawns a blood spatter at the feet and shrinks the hitbox to a
        /// low strip.
        /// </summary>
        public static void Finish_NPC_Death(LevelObject NPC)
        {
            NPC.anim.loops = false;
            NPC.anim.speed = 8;
            NPC.anim.index = 0;
            // Only the Enemy_Scientist ID gets red blood. Every other ID, soldiers included, falls
            // to green.
            if (NPC.ID == ObjID.Enemy_Scientist)
            {
                Spawn_Particle(NPC.sprite.X + 0, NPC.sprite.Y + 16, ParticleID.BloodSpatter_Red, 100);
            }
            else
            {
                Spawn_Particle(NPC.sprite.X + 0, NPC.sprite.Y + 16, ParticleID.BloodSpatter_Green, 100);
            }
            // The hitbox becomes 10 x 6, offset -5 and +8, a small strip low on the body for the
            // corpse.
            NPC.hitbox.Height = 6;
            NPC.hitbox.offsetY = 8;
            NPC.hitbox.Width = 10;
            NPC.hitbox.offsetX = -5;
        }

        /// <summary>
        /// Configures a scenery sprite object from its SpriteID. Shared defaults are set first: the
        /// current level sheet, no flip, looping, speed 10, frame 0. Each branch then overrides
        /// size, hitbox, layer, texture and frames.
        /// </summary>
        public static void LevelSpriteObj_SetType(LevelSpriteObject Obj, SpriteID ID)
        {
            Obj.ID = ID;
            Obj.sprite.texture = Data.Assets_currLvlSheet;
            Obj.sprite.flipHorizontally = false;
            Obj.anim.index = 0;
            Obj.anim.loops = true;
            Obj.anim.speed = 10;

            // Sky clouds are 192 x 80 on the sky layer and use the light sheet, so they replace
            // the level-sheet default.
            if (ID == SpriteID.Sky_Sprite_1 || ID == SpriteID.Sky_Sprite_2 || ID == SpriteID.Sky_Sprite_3)
            {
                Obj.sprite.drawRec.Width = 192;
                Obj.sprite.drawRec.Height = 80;
                Obj.hitbox.Width = 192; Obj.hitbox.Height = 80; Obj.hitbox.offsetX = -8; Obj.hitbox.offsetY = -16;
                Obj.sprite.layer = Data.Layer_Sky;
                Obj.sprite.texture = Data.Assets_lightSheet;

                if (ID == SpriteID.Sky_Sprite_1) Obj.anim.Frames = AnimationFrames.Cloud_1;
                else if (ID == SpriteID.Sky_Sprite_2) Obj.anim.Frames = AnimationFrames.Cloud_2;
                else if (ID == SpriteID.Sky_Sprite_3) Obj.anim.Frames = AnimationFrames.Cloud_3;
            }
            else if (ID == SpriteID.Background_Sprite_1)
            {
                // Backgrounds copy the 512 x 320 hitbox into the draw rectangle. Their hitbox
                // offsets and texture are not set here, so those stay at the defaults or earlier
                // values.
                Obj.hitbox.Width = 512; Obj.hitbox.Height = 320;
                Obj.sprite.drawRec.Width = Obj.hitbox.Width;
                Obj.sprite.drawRec.Height = Obj.hitbox.Height;
                Obj.anim.Frames = AnimationFrames.Background_Sprite_1;
                Obj.sprite.layer = Data.Layer_Bkg_1;
            }
            else if (ID == SpriteID.Background_Sprite_2)
            {
                Obj.hitbox.Width = 512; Obj.hitbox.Height = 320;
                Obj.sprite.drawRec.Width = Obj.hitbox.Width;
                Obj.sprite.drawRec.Height = Obj.hitbox.Height;
                Obj.anim.Frames = AnimationFrames.Background_Sprite_2;
                Obj.sprite.layer = Data.Layer_Bkg_2;
            }
            else if (ID == SpriteID.Advert_HoloDog || ID == SpriteID.Advert_GraxSnax || ID == SpriteID.Advert_HappiPills
                || ID == SpriteID.Advert_TechRepair || ID == SpriteID.Advert_BotFight || ID == SpriteID.Advert_Arcade ||
                ID == SpriteID.Advert_Noodles || ID == SpriteID.Advert_Cola || ID == SpriteID.Advert_BodyMods || ID == SpriteID.Advert_LostDashUp)
            {
                // Upright adverts draw at 32 x 64 but have only a 16 x 48 hitbox, smaller than the
                // image.
                Obj.sprite.drawRec.Width = 32;
                Obj.sprite.drawRec.Height = 64;
                Obj.hitbox.Width = 16; Obj.hitbox.Height = 48; Obj.hitbox.offsetX = 0; Obj.hitbox.offsetY = -8;
                Obj.sprite.layer = Data.Layer_Adverts;
                Obj.sprite.texture = Data.Assets_lightSheet;

                // Each advert picks its own frames and speed, overriding the default 10. For
                // example HoloDog runs at 7 and TechRepair at 5.
                if (ID == SpriteID.Advert_HoloDog)         { Obj.anim.Frames = AnimationFrames.Advert_HoloDog;    Obj.anim.speed = 7;  }
                else if (ID == SpriteID.Advert_GraxSnax)   { Obj.anim.Frames = AnimationFrames.Advert_GraxSnax;   Obj.anim.speed = 10; }
                else if (ID == SpriteID.Advert_HappiPills) { Obj.anim.Frames = AnimationFrames.Advert_HappiPills; Obj.anim.speed = 10; }
                else if (ID == SpriteID.Advert_TechRepair) { Obj.anim.Frames = AnimationFrames.Advert_TechRepair; Obj.anim.speed = 5;  }
                else if (ID == SpriteID.Advert_BotFight)   { Obj.anim.Frames = AnimationFrames.Advert_BotFight;   Obj.anim.speed = 7;  }
                else if (ID == SpriteID.Advert_Arcade)     { Obj.anim.Frames = AnimationFrames.Advert_Arcade;     Obj.anim.speed = 7;  }
                else if (ID == SpriteID.Advert_Noodles)    { Obj.anim.Frames = AnimationFrames.Advert_Noodles;    Obj.anim.speed = 10;  }
                else if (ID == SpriteID.Advert_Cola)       { Obj.anim.Frames = AnimationFrames.Advert_Cola;       Obj.anim.speed = 8;  }
                else if (ID == SpriteID.Advert_BodyMods)   { Obj.anim.Frames = AnimationFrames.Advert_BodyMods;   Obj.anim.speed = 8;  }
                else if (ID == SpriteID.Advert_LostDashUp) { Obj.anim.Frames = AnimationFrames.Advert_LostDashUp; Obj.anim.speed = 8;  }
                
            }
            else if (ID == SpriteID.Advert_8 || ID == SpriteID.Advert_9)
            {
                // Adverts 8 and 9 are wide 64 x 32 panels whose hitbox matches the drawn size.
                Obj.sprite.drawRec.Width = 64;
                Obj.sprite.drawRec.Height = 32;
                Obj.hitbox.Width = 64; Obj.hitbox.Height = 32; Obj.hitbox.offsetX = -8; Obj.hitbox.offsetY = -16;
                Obj.sprite.layer = Data.Layer_Adverts;
                Obj.sprite.texture = Data.Assets_lightSheet;

                if (ID == SpriteID.Advert_8) Obj.anim.Frames = AnimationFrames.Advert_8;
                else Obj.anim.Frames = AnimationFrames.Advert_9;
            }
            else if (ID == SpriteID.Advert_10 || ID == SpriteID.Advert_11)
            {
                Obj.sprite.drawRec.Width = 64;
                Obj.sprite.drawRec.Height = 48;
                Obj.hitbox.Width = 64; Obj.hitbox.Height = 48; Obj.hitbox.offsetX = -8; Obj.hitbox.offsetY = -16;
                Obj.sprite.layer = Data.Layer_Adverts;
                Obj.sprite.texture = Data.Assets_lightSheet;

                if (ID == SpriteID.Advert_10) Obj.anim.Frames = AnimationFrames.Advert_10;
                else Obj.anim.Frames = AnimationFrames.Advert_11;
            }
            else if (ID == SpriteID.Light_Color_1 || ID == SpriteID.Light_Color_2 || ID == SpriteID.Light_Color_3
                || ID == SpriteID.Light_Color_4 || ID == SpriteID.Light_Color_5 || ID == SpriteID.Light_Color_6)
            {
                // Lights draw 64 x 64 but the hitbox is only a 32 x 8 strip at offset 8, -16.
                Obj.sprite.drawRec.Width = 64;
                Obj.sprite.drawRec.Height = 64;
                Obj.hitbox.Width = 32; Obj.hitbox.Height = 8; Obj.hitbox.offsetX = 8; Obj.hitbox.offsetY = -16;
                Obj.sprite.layer = Data.Layer_Lights;
                Obj.sprite.texture = Data.Assets_lightSheet;

                if (ID == SpriteID.Light_Color_1) Obj.anim.Frames = AnimationFrames.Color_Light_1;
                else if (ID == SpriteID.Light_Color_2) Obj.anim.Frames = AnimationFrames.Color_Light_2;
                else if (ID == SpriteID.Light_Color_3) Obj.anim.Frames = AnimationFrames.Color_Light_3;
                else if (ID == SpriteID.Light_Color_4) Obj.anim.Frames = AnimationFrames.Color_Light_4;
                else if (ID == SpriteID.Light_Color_5) Obj.anim.Frames = AnimationFrames.Color_Light_5;
                else Obj.anim.Frames = AnimationFrames.Color_Light_6;
            }
            else if (ID == SpriteID.Editor_Cloth_PinnedTop || ID == SpriteID.Editor_Cloth_PinnedTopBottom || ID == SpriteID.Editor_Cloth_PinnedTopAll)
            {
                // The three pinned-cloth editor sprites share one size and differ only in their
                // frames. Any ID reaching the final else gets the PinnedTopBottom frames.
                Obj.sprite.drawRec.Width = 16;
                Obj.sprite.drawRec.Height = 48;
                Obj.hitbox.Width = 16; Obj.hitbox.Height = 48; Obj.hitbox.offsetX = -8; Obj.hitbox.offsetY = -16;
                Obj.sprite.layer = Data.Layer_Lights;
                Obj.sprite.texture = Data.Assets_mainSheet;

                if (ID == SpriteID.Editor_Cloth_PinnedTop)  Obj.anim.Frames = AnimationFrames.Editor_Cloth_PinnedTop;
                else if (ID == SpriteID.Editor_Cloth_PinnedTopAll)  Obj.anim.Frames = AnimationFrames.Editor_Cloth_PinnedTopAll;
                else  Obj.anim.Frames = AnimationFrames.Editor_Cloth_PinnedTopBottom;
            }
            else if (ID == SpriteID.Emitter_Fire)
            {
                // The fire emitter uses invisible frames, so nothing is drawn for the object
                // itself. Its flames are particles spawned in LevelSprites_Update from its
                // position.
                Obj.sprite.drawRec.Width = 16;
                Obj.sprite.drawRec.Height = 16;
                Obj.hitbox.Width = 4; Obj.hitbox.Height = 4; Obj.hitbox.offsetX = -4; Obj.hitbox.offsetY = -12;
                Obj.sprite.layer = Data.Layer_Particle_InFrontHero;
                Obj.sprite.texture = Data.Assets_mainSheet;
                Obj.anim.Frames = AnimationFrames.Object_Invisible;
            }

            // If the ID matched no branch, anim.Frames keeps its earlier value, and its first
            // entry is used here.
            Obj.sprite.currentFrame = Obj.anim.Frames[0];
        }

        public static void Spawn_LevelBackgrounds()
        {
            // The two backgrounds live in their own pool slots, not in SpriteObjs.
            // LevelSprites_Update positions them on every call.
            LevelSpriteObj_SetType(Pool.Sprite_Bkg_1, SpriteID.Background_Sprite_1);
            LevelSpriteObj_SetType(Pool.Sprite_Bkg_2, SpriteID.Background_Sprite_2);
        }
        // For spawning Sky, Adverts and Lights -- not backgrounds!
        public static void Spawn_LevelObjSprite(int X, int Y, SpriteID ID)
        {
            // Takes the first inactive slot. If every slot is active, the method returns without
            // spawning anything.
            for (int i = 0; i < Pool.SpriteObjsCount; i++)
            {
                if (Pool.SpriteObjs[i].active == false)
                {
                    // The position is written after LevelSpriteObj_SetType, which sets size and
                    // frames but does not touch X or Y.
                    Pool.SpriteObjs[i].active = true;
                    LevelSpriteObj_SetType(Pool.SpriteObjs[i], ID);
                    Pool.SpriteObjs[i].sprite.X = X;
                    Pool.SpriteObjs[i].sprite.Y = Y;
                    // Only the hitbox follows the sprite: the editor grabs and deletes level sprites by it
                    Align(Pool.SpriteObjs[i].sprite, Pool.SpriteObjs[i].hitbox);
                    return;
                }
            }
        }

        // For sky sprites (clouds, etc), they need to always be in view so if they cross over the 'screenview side'
        // then they teleport from that side back to the other side.

        public static int skySpriteMovement_counter = 0;
        public static int skySpriteMovement_total = 5; // % by the distance that you wish to travel by (eg 2 would move full distance every 1 o 2.. 5 is slowest pace right now)
        /// <summary>
        /// These hold the most recent offsets between each layer's base Y or X and the camera.
        /// LevelSprites_Update writes them on every call.
        /// </summary>
        public static float BkgSprite1_Parallax_Y = 0f;
        public static float BkgSprite2_Parallax_Y = 0f;
        public static float Foreground_Parallax_Y = 0f;
        public static float Foreground_Parallax_X = 0f;

        /// <summary>
        /// Recomputes scenery positions from the camera, then updates each active pooled sprite by
        /// its ID. It advances the cloud drift counter once per call.
        /// </summary>
        public static void LevelSprites_Update()
        {
            // Backgrounds are pinned at X = 16 on every call, and only their Y follows the camera.
            Pool.Sprite_Bkg_1.sprite.X = 16;
            Pool.Sprite_Bkg_2.sprite.X = 16;

            // Parallax Bkg
            BkgSprite1_Parallax_Y = Data.Bkg_Sprite_1_Ypos - Camera2D.currentPosition.Y;
            // Each layer's Y is its base plus a fraction of its offset from the camera. For
            // example, base 100 with camera Y 300 gives 100 + (-200 x 0.14) = 72. The smaller 0.08
            // factor makes background 2 move less than background 1.
            Pool.Sprite_Bkg_1.sprite.Y = Data.Bkg_Sprite_1_Ypos + (BkgSprite1_Parallax_Y * 0.14f);

            BkgSprite2_Parallax_Y = Data.Bkg_Sprite_2_Ypos - Camera2D.currentPosition.Y;            
            Pool.Sprite_Bkg_2.sprite.Y = Data.Bkg_Sprite_2_Ypos + (BkgSprite2_Parallax_Y * 0.08f);

            Foreground_Parallax_Y = Data.Foreground_Sprites_Ypos - Camera2D.currentPosition.Y;
            Pool.Sprite_Fore_1.sprite.Y = Data.Foreground_Sprites_Ypos + (Foreground_Parallax_Y * 0.2f);
            Pool.Sprite_Fore_2.sprite.Y = Data.Foreground_Sprites_Ypos + (Foreground_Parallax_Y * 0.2f);
            Pool.Sprite_Fore_3.sprite.Y = Data.Foreground_Sprites_Ypos + (Foreground_Parallax_Y * 0.2f);
            Pool.Sprite_Fore_4.sprite.Y = Data.Foreground_Sprites_Ypos + (Foreground_Parallax_Y * 0.2f);

            // Foreground_Parallax_X is reused for all four sprites, so after this block it holds
            // the fourth sprite's value. Sprites 2 and 3 use 0.4, twice the factor of sprites 1
            // and 4. For example, camera X 232 puts sprite 2 at 132 + (-100 x 0.4) = 92.
            Foreground_Parallax_X = (0) - Camera2D.currentPosition.X;
            Pool.Sprite_Fore_1.sprite.X = 0 + (Foreground_Parallax_X * 0.2f);
            Foreground_Parallax_X = (132) - Camera2D.currentPosition.X;
            Pool.Sprite_Fore_2.sprite.X = 132 + (Foreground_Parallax_X * 0.4f);
            Foreground_Parallax_X = (268) - Camera2D.currentPosition.X;
            Pool.Sprite_Fore_3.sprite.X = 268 + (Foreground_Parallax_X * 0.4f);
            Foreground_Parallax_X = (384) - Camera2D.currentPosition.X;
            Pool.Sprite_Fore_4.sprite.X = 384 + (Foreground_Parallax_X * 0.2f);
            // The loop bound is SpriteObjs.Count, while Spawn_LevelObjSprite scans up to
            // Pool.SpriteObjsCount.
            for (int i = 0; i < Pool.SpriteObjs.Count; i++)
            {
                if (Pool.SpriteObjs[i].active == true)
                {
                    if (Pool.SpriteObjs[i].ID == SpriteID.Sky_Sprite_1 || Pool.SpriteObjs[i].ID == SpriteID.Sky_Sprite_2 || Pool.SpriteObjs[i].ID == SpriteID.Sky_Sprite_3)
                    {
                        // The counter cycles 0 through 5 and a cloud moves only when it equals 5,
                        // so each cloud drifts 1 px every 6 calls.
                        if (skySpriteMovement_counter == skySpriteMovement_total)
                        {
                            Pool.SpriteObjs[i].sprite.X++;
                        }
                        // The test is X + 96 > 608, so wrapping happens once X passes 512.
                        if (Pool.SpriteObjs[i].sprite.X + 96 > 608)
                        {
                            Pool.SpriteObjs[i].sprite.X = 0 - 192; // Reset off-screen so it scrolls back normally            
                        }
                        // Only the hitbox follows the sprite: the editor grabs and deletes level sprites by it
                        Align(Pool.SpriteObjs[i].sprite, Pool.SpriteObjs[i].hitbox);
                    }
                    else if (Pool.SpriteObjs[i].ID == SpriteID.Light_Color_1 || Pool.SpriteObjs[i].ID == SpriteID.Light_Color_2 || Pool.SpriteObjs[i].ID == SpriteID.Light_Color_3
                        || Pool.SpriteObjs[i].ID == SpriteID.Light_Color_4 || Pool.SpriteObjs[i].ID == SpriteID.Light_Color_5 || Pool.SpriteObjs[i].ID == SpriteID.Light_Color_6)
                    {
                        // Each light drips one rain particle per call from about X + 23 to X + 32.
                        // The two trailing values are -0.4 to 0.4 and a fixed 1.
                        Spawn_Particle(Pool.SpriteObjs[i].sprite.X + 27 + Rand.Next(-4, 6),
                            Pool.SpriteObjs[i].sprite.Y - 3,
                            ParticleID.Dot_WhiteRain,
                            3, Rand.Next(-4, 5) * 0.1f, 1f);

                        // Next(0, 101) > 99 is true only for 100, a 1-in-101 chance per call to
                        // dim the light to 0.85.
                        if (Rand.Next(0, 101) > 99)
                        {
                            Pool.SpriteObjs[i].sprite.alpha = 0.85f;
                        }
                        // A dimmed light climbs back by 0.03 per call, starting in the same call
                        // it was dimmed. From 0.85 it reaches 1 after about five steps, which
                        // gives a brief flicker.
                        if (Pool.SpriteObjs[i].sprite.alpha < 1f)
                        {
                            Pool.SpriteObjs[i].sprite.alpha += 0.03f;
                        }
                    }
                    else if (Pool.SpriteObjs[i].ID == SpriteID.Advert_HoloDog || Pool.SpriteObjs[i].ID == SpriteID.Advert_GraxSnax || Pool.SpriteObjs[i].ID == SpriteID.Advert_HappiPills
                        || Pool.SpriteObjs[i].ID == SpriteID.Advert_TechRepair || Pool.SpriteObjs[i].ID == SpriteID.Advert_BotFight || Pool.SpriteObjs[i].ID == SpriteID.Advert_Arcade
                        || Pool.SpriteObjs[i].ID == SpriteID.Advert_Noodles || Pool.SpriteObjs[i].ID == SpriteID.Advert_Cola || Pool.SpriteObjs[i].ID == SpriteID.Advert_BodyMods
                        || Pool.SpriteObjs[i].ID == SpriteID.Advert_LostDashUp
                        || Pool.SpriteObjs[i].ID == SpriteID.Advert_8 || Pool.SpriteObjs[i].ID == SpriteID.Advert_9 || Pool.SpriteObjs[i].ID == SpriteID.Advert_10 || Pool.SpriteObjs[i].ID == SpriteID.Advert_11)
                    {
                        // Only adverts run Animation_Update here, so sky, light and fire sprites
                        // keep their current frame in this method.
                        Animation_Update(Pool.SpriteObjs[i].anim, Pool.SpriteObjs[i].sprite);

                        // Adverts dim more often than lights, on 99 or 100 (2 in 101), and less
                        // deeply, to 0.9. They then recover by 0.03 per call in about four steps.
                        if (Rand.Next(0, 101) > 98)
                        {
                            Pool.SpriteObjs[i].sprite.alpha = 0.9f;
                        }
                        if (Pool.SpriteObjs[i].sprite.alpha < 1f)
                        {
                            Pool.SpriteObjs[i].sprite.alpha += 0.03f;
                        }
                    }

                    else if (Pool.SpriteObjs[i].ID == SpriteID.Emitter_Fire)
                    {
                        // Fire particles start within 0 to 3 px of the emitter. The trailing
                        // values are -0.5, 0 or 0.5 and -1.8 to -0.9 in steps of 0.3.
                        Spawn_Particle(Pool.SpriteObjs[i].sprite.X + Rand.Next(0, 4),
                                Pool.SpriteObjs[i].sprite.Y + Rand.Next(0, 4),
                                ParticleID.Fire, 50, Rand.Next(-1, 2) * 0.5f, Rand.Next(-6, -2) * 0.3f);
                       
                    }
                }
            }
            // The increment comes after the loop, so every cloud in one call sees the same counter
            // value. Going past 5 wraps it to 0.
            skySpriteMovement_counter++;
            if (skySpriteMovement_counter > skySpriteMovement_total) { skySpriteMovement_counter = 0; }
        }

        /// <summary>
        /// Static scratch rectangle, created once and shared by the whole partial Functions class.
        /// </summary>
        private static Rectangle DrawRec = new Rectangle();

        /// <summary>
        /// Static hitboxes allocated once when the class is initialized. Every method of the
        /// partial class that uses them shares the same instances.
        /// </summary>
        private static ComponentHitbox hitbox_X = new ComponentHitbox();
        private static ComponentHitbox hitbox_Y = new ComponentHitbox();
        private static ComponentHitbox hitbox_XY = new ComponentHitbox();
        private static ComponentHitbox obj_hitbox_X = new ComponentHitbox();
        private static ComponentHitbox obj_hitbox_Y = new ComponentHitbox();
        private static ComponentHitbox obj_hitbox_XY = new ComponentHitbox();

        /// <summary>
        /// Static references that start as null and are shared across the partial class.
        /// </summary>
        private static LevelObject stationaryObj_Hit = null;
        private static LevelObject mobileObj_Hit = null;
    }
}
