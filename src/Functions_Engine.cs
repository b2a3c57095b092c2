/*
 * Shared engine helpers that keep sprite and hitbox positions in step with physics positions, step
 * frame animations, load every texture, font and sound into the global Data fields, run a smoothed
 * and clamped 2D camera, and simulate curtains as Verlet point-mass grids. Cloth data flows
 * through one frame in a fixed order: Cloth_Physics writes projected positions, Cloth_RelaxPM
 * pulls linked points toward their resting distance, Cloth_CollisionCheck commits projected
 * positions to current ones axis by axis, and Cloth_UpdateLine rebuilds each link's draw rectangle
 * from the committed positions. Camera_Update ends by rebuilding the view matrix, and the
 * screen/world conversions read the same camera position. The Draw overloads all go through
 * Data.SB, so they belong between that SpriteBatch's Begin and End calls. Some helpers share
 * static fields, such as Camera_Point and the loop counter g, so each call overwrites what the
 * previous one left there.
 */
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace BeautifulDemo
{
    public static partial class Functions
    {
        /// <summary>
        /// Copies the physics position onto the sprite and hitbox. The float is truncated toward
        /// zero, so 12.9 becomes 12, and the hitbox keeps its own offset from that point. With
        /// offsetX 3, the hitbox X is 15.
        /// </summary>
        public static void Align(ComponentSprite SP, ComponentHitbox HB, ComponentPhysics PH)
        {
            SP.X = (int)PH.currentX;
            SP.Y = (int)PH.currentY;
            HB.X = (int)PH.currentX + HB.offsetX;
            HB.Y = (int)PH.currentY + HB.offsetY;
        }

        /// <summary>
        /// Same as the overload above for entities that have no hitbox.
        /// </summary>
        public static void Align(ComponentSprite SP, ComponentPhysics PH)
        {
            SP.X = (int)PH.currentX;
            SP.Y = (int)PH.currentY;
        }

        /// <summary>
        /// Teleports a body. current, projected and last are all set to the same point, so the
        /// velocity derived later as current minus last is zero. Without that, the body would fly
        /// off with the jump distance as its speed.
        /// </summary>
        public static void Align(ComponentPhysics PH, float X, float Y)
        {
            PH.currentX = X;
            PH.currentY = Y;
            PH.projectedX = X;
            PH.projectedY = Y;
            PH.lastX = X;
            PH.lastY = Y;
        }
        /// <summary>
        /// Places the hitbox from the sprite's integer position rather than from physics. It is for
        /// objects whose sprite was positioned directly.
        /// </summary>
        public static void Align(ComponentSprite SP, ComponentHitbox HB)
        {
            HB.X = SP.X + HB.offsetX;
            HB.Y = SP.Y + HB.offsetY;
        }
        /// <summary>
        /// Snaps the position onto a 4-pixel grid. The cast happens before the integer division, so
        /// 13.7 becomes 13 / 4 = 3, then 3 * 4 = 12. Because division truncates toward zero, -5.5
        /// snaps to -4 rather than -8. Only current is changed, not last or projected.
        /// </summary>
        public static void AlignToGrid(ComponentPhysics PH)
        {
            PH.currentX = (int)PH.currentX / 4;
            PH.currentY = (int)PH.currentY / 4;
            PH.currentX *= 4;
            PH.currentY *= 4;
        }
        /// <summary>
        /// Advances one tick. The frame index moves on once counter reaches speed, so speed 5 shows
        /// each frame for 5 calls, and speed 0 or 1 advances every call. Frames must hold at least
        /// one entry, because the sprite frame is read from the list on every call.
        /// </summary>
        public static void Animation_Update(ComponentAnimation Anim, ComponentSprite Sprite)
        {
            Anim.counter += 1;
            if (Anim.counter >= Anim.speed)
            {
                Anim.counter = 0;
                Anim.index += 1;
            }

            // Looping animations wrap to frame 0 after the last frame: with 3 frames the index
            // runs 0, 1, 2, 0. Non-looping ones hold on the last frame.
            if (Anim.loops)
            {
                if (Anim.index >= Anim.Frames.Count)
                {
                    Anim.index = 0;
                }
            }
            else
            {
                if (Anim.index >= Anim.Frames.Count)
                {
                    Anim.index = (byte)(Anim.Frames.Count - 1);
                }
            }

            Sprite.currentFrame = Anim.Frames[Anim.index];
        }
        /// <summary>
        /// Fills the global Data fields from the content manager, so Data.CM and Data.GDM must be
        /// set up before this runs. lineTexture also needs the graphics device. Each Load name must
        /// match a built content asset, or the load throws.
        /// </summary>
        public static void Assets_Load()
        {
            Data.Assets_AndroidSheet = Data.CM.Load<Texture2D>("AndroidSheet");
            // The hero starts out drawing from the android sheet; other code can point
            // CurrentHeroSheet at a different texture.
            Data.CurrentHeroSheet = Data.Assets_AndroidSheet;
            Data.Assets_mainSheet = Data.CM.Load<Texture2D>("mainSheet");
            Data.Assets_sheet_enemies = Data.CM.Load<Texture2D>("sheet_enemy");
            Data.Assets_sheet_boss = Data.CM.Load<Texture2D>("sheet_boss");
            Data.Assets_sheet_NPCs = Data.CM.Load<Texture2D>("sheet_NPCs");
            Data.Assets_portraitSheet = Data.CM.Load<Texture2D>("portraitSheet");
            Data.Assets_cityBkgScrollingSheet = Data.CM.Load<Texture2D>("cityBkgScrolling");
            Data.Assets_lightSheet = Data.CM.Load<Texture2D>("lightSheet");
            Data.Assets_levelCompleteSheet = Data.CM.Load<Texture2D>("levelCompleteSheet");
            Data.Assets_missionCompleteSheet = Data.CM.Load<Texture2D>("missionCompleteSheet");
            Data.Assets_missionBriefSheet = Data.CM.Load<Texture2D>("missionBriefSheet");
            Data.Assets_pauseScreenSheet = Data.CM.Load<Texture2D>("PauseScreenSheet");
            Data.Assets_overworld = Data.CM.Load<Texture2D>("Overworld");
            Data.Assets_overworld_foreground = Data.CM.Load<Texture2D>("Overworld_Foreground");
            Data.Assets_mode7citySheet = Data.CM.Load<Texture2D>("mode7citySheet");
            Data.Assets_mode7cityGroundSheet = Data.CM.Load<Texture2D>("mode7cityGroundSheet");
            Data.Assets_exitSheet = Data.CM.Load<Texture2D>("exitSheet");
            Data.Assets_titleSheet = Data.CM.Load<Texture2D>("titleSheet");
            Data.Assets_cutscene_tram = Data.CM.Load<Texture2D>("cutscene_tram");
            Data.Assets_introductionSheet = Data.CM.Load<Texture2D>("introductionSheet");
            Data.Assets_sheet_level0 = Data.CM.Load<Texture2D>("sheet_level0");
            Data.Assets_sheet_level1 = Data.CM.Load<Texture2D>("sheet_level1");
            Data.Assets_sheet_level2 = Data.CM.Load<Texture2D>("sheet_level2");
            Data.Assets_sheet_level3 = Data.CM.Load<Texture2D>("sheet_level3");
            Data.Assets_sheet_level4 = Data.CM.Load<Texture2D>("sheet_level4");
            Data.Assets_sheet_level5 = Data.CM.Load<Texture2D>("sheet_level5");
            Data.Assets_sheet_level6 = Data.CM.Load<Texture2D>("sheet_level6");
            Data.Assets_font = Data.CM.Load<SpriteFont>("pixelFont");
            Data.Assets_font_Dialog = Data.CM.Load<SpriteFont>("dialogFont");
            // A single white pixel that every rectangle, hitbox outline and cloth segment is drawn
            // from. The tint color passed to Draw gives it its color, and the destination
            // rectangle gives it its size.
            Data.lineTexture = new Texture2D(Data.GDM.GraphicsDevice, 1, 1);
            Data.lineTexture.SetData(new Color[] { Color.White });

            // Each sound keeps its SoundEffect source plus one instance made from it. The instance
            // allows stop, pause and volume control, but a single instance cannot play over
            // itself; calling Play again on it restarts that same sound.
            Data.music_TitleSrc = Data.CM.Load<SoundEffect>("music_title");
            Data.music_Title = Data.music_TitleSrc.CreateInstance();
            Data.sfx_hero_jumpSrc = Data.CM.Load<SoundEffect>("hero_jump");
            Data.sfx_hero_jump = Data.sfx_hero_jumpSrc.CreateInstance();
            Data.sfx_hero_grabSrc = Data.CM.Load<SoundEffect>("hero_grab");
            Data.sfx_hero_grab = Data.sfx_hero_grabSrc.CreateInstance();
            Data.sfx_hero_climbSrc = Data.CM.Load<SoundEffect>("hero_climb");
            Data.sfx_hero_climb = Data.sfx_hero_climbSrc.CreateInstance();
            Data.sfx_hero_walkSrc = Data.CM.Load<SoundEffect>("hero_walk");
            Data.sfx_hero_walk = Data.sfx_hero_walkSrc.CreateInstance();
            Data.sfx_hero_laserShootSrc = Data.CM.Load<SoundEffect>("hero_laserShoot");
            Data.sfx_hero_laserShoot = Data.sfx_hero_laserShootSrc.CreateInstance();
            Data.sfx_hero_dashSrc = Data.CM.Load<SoundEffect>("hero_dash");
            Data.sfx_hero_dash = Data.sfx_hero_dashSrc.CreateInstance();
            Data.sfx_hero_slideSrc = Data.CM.Load<SoundEffect>("hero_slide");
            Data.sfx_hero_slide = Data.sfx_hero_slideSrc.CreateInstance();
            Data.sfx_hero_landSrc = Data.CM.Load<SoundEffect>("hero_land");
            Data.sfx_hero_land = Data.sfx_hero_landSrc.CreateInstance();
            Data.sfx_hero_turnAroundSrc = Data.CM.Load<SoundEffect>("hero_turnAround");
            Data.sfx_hero_turnAround = Data.sfx_hero_turnAroundSrc.CreateInstance();
            Data.sfx_heroDiedSrc = Data.CM.Load<SoundEffect>("hero_death");
            Data.sfx_heroDied = Data.sfx_heroDiedSrc.CreateInstance();
            Data.sfx_heroHitSrc = Data.CM.Load<SoundEffect>("hero_hit");
            Data.sfx_heroHit = Data.sfx_heroHitSrc.CreateInstance();
            Data.sfx_heroEnterExitSrc = Data.CM.Load<SoundEffect>("hero_enterExit");
            Data.sfx_heroEnterExit = Data.sfx_heroEnterExitSrc.CreateInstance();
            Data.sfx_hero_meleeeSrc = Data.CM.Load<SoundEffect>("hero_melee");
            Data.sfx_hero_meleee = Data.sfx_hero_meleeeSrc.CreateInstance();
            Data.sfx_explosion_A_Src = Data.CM.Load<SoundEffect>("world_explosion_A");
            Data.sfx_explosion_B_Src = Data.CM.Load<SoundEffect>("world_explosion_B");
            Data.sfx_explosion_C_Src = Data.CM.Load<SoundEffect>("world_explosion_C");
            // Three explosion sources are kept, but only A gets an instance here. Code that wants
            // B or C has to create the instance from that source itself.
            Data.sfx_explosion = Data.sfx_explosion_A_Src.CreateInstance();
            Data.sfx_barrierSwitchSrc = Data.CM.Load<SoundEffect>("world_barrierSwitch");
            Data.sfx_barrierSwitch = Data.sfx_barrierSwitchSrc.CreateInstance();
            Data.sfx_doorSwitchSrc = Data.CM.Load<SoundEffect>("world_doorSwitch");
            Data.sfx_doorSwitch = Data.sfx_doorSwitchSrc.CreateInstance();
            Data.sfx_doorCloseSrc = Data.CM.Load<SoundEffect>("world_doorClose");
            Data.sfx_doorClose = Data.sfx_doorCloseSrc.CreateInstance();
            Data.sfx_bulletSrc = Data.CM.Load<SoundEffect>("world_bullet");
            Data.sfx_bullet = Data.sfx_bulletSrc.CreateInstance();
            Data.sfx_enemyLaserSrc = Data.CM.Load<SoundEffect>("enemy_laser");
            Data.sfx_enemyLaser = Data.sfx_enemyLaserSrc.CreateInstance();
            Data.sfx_enemyHitSrc = Data.CM.Load<SoundEffect>("enemy_hit");
            Data.sfx_enemyHit = Data.sfx_enemyHitSrc.CreateInstance();
            Data.sfx_ui_SelectSrc = Data.CM.Load<SoundEffect>("ui_select");
            Data.sfx_ui_Select = Data.sfx_ui_SelectSrc.CreateInstance();
            Data.sfx_cursorMoveSelectSrc = Data.CM.Load<SoundEffect>("ui_moveCursor");
            Data.sfx_cursorMoveSelect = Data.sfx_cursorMoveSelectSrc.CreateInstance();
            Data.sfx_writeDialogSrc = Data.CM.Load<SoundEffect>("ui_writeDialogText");
            Data.sfx_writeDialog = Data.sfx_writeDialogSrc.CreateInstance();
            Data.sfx_exitScreenSrc = Data.CM.Load<SoundEffect>("ui_exitScreen");
            Data.sfx_exitScreen = Data.sfx_exitScreenSrc.CreateInstance();
            Data.sfx_pauseOpenSrc = Data.CM.Load<SoundEffect>("ui_pauseOpen");
            Data.sfx_pauseOpen = Data.sfx_pauseOpenSrc.CreateInstance();
        }
        /// <summary>
        /// Turns a screen pixel into a world pixel by shifting by the camera center minus half the
        /// game size. With GameWidth 320 and camera X 500, screen x 10 maps to 10 + 500 - 160 =
        /// 350. Only position is applied here; the zoom and rotation used by the view matrix are
        /// not. The returned Point is a copy of the shared Camera_Point field.
        /// </summary>
        public static Point Camera_ConvertScreenToWorld(int x, int y)
        {
            Camera_Point.X = x + (int)Camera2D.currentPosition.X - Data.GameWidth / 2;
            Camera_Point.Y = y + (int)Camera2D.currentPosition.Y - Data.GameHeight / 2;
            return Camera_Point;
        }
        /// <summary>
        /// Inverse of Camera_ConvertScreenToWorld. With the same numbers, world x 350 maps back to
        /// 350 - (500 - 160) = 10.
        /// </summary>
        public static Point Camera_ConvertWorldToScreen(int x, int y)
        {
            Camera_Point.X = x - ((int)Camera2D.currentPosition.X - Data.GameWidth / 2);
            Camera_Point.Y = y - ((int)Camera2D.currentPosition.Y - Data.GameHeight / 2);
            return Camera_Point;
        }
        /// <summary>
        /// Builds the view matrix. XNA applies the factors left to right: the world first moves by
        /// minus the camera position so the camera sits at the origin, then it is rotated and
        /// zoomed about that origin, then it is shifted to the render target's center. The camera
        /// position therefore appears in the middle of the screen. The render target's size is used
        /// here, not GameWidth and GameHeight.
        /// </summary>
        public static void Camera_SetView()
        {
            Camera2D.translateCenter.X = Data.RT2D.Width / 2;
            Camera2D.translateCenter.Y = Data.RT2D.Height / 2;
            Camera2D.translateCenter.Z = 0;

            Camera2D.translateBody.X = -Camera2D.currentPosition.X;
            Camera2D.translateBody.Y = -Camera2D.currentPosition.Y;
            Camera2D.translateBody.Z = 0;

            Camera2D.matZoom = Matrix.CreateScale(Camera2D.currentZoom, Camera2D.currentZoom, 1.0f);
            Camera2D.view = Matrix.CreateTranslation(Camera2D.translateBody) * Camera2D.matRotation * Camera2D.matZoom * Matrix.CreateTranslation(Camera2D.translateCenter);
        }

        /// <summary>
        /// Runs once per frame. It eases or snaps the position toward the target, truncates the
        /// result to whole pixels, clamps it to the level bounds, steps the zoom, and finally
        /// rebuilds the view matrix. The view must be rebuilt last, or the frame would draw with
        /// the old position.
        /// </summary>
        public static void Camera_Update()
        {
            // Clamping coordinats to int to make sure everything looks aligned.
            Camera2D.targetPosition.X = (int)Camera2D.targetPosition.X;
            Camera2D.targetPosition.Y = (int)Camera2D.targetPosition.Y;

            // When tracking, the camera closes a fraction of the gap each frame: with distance 100
            // and speed 0.1 it moves 10, then 9, and so on. A gap under one pixel snaps straight
            // to the target so the easing ends. When not tracking, the camera jumps to the target
            // at once.
            if (Camera2D.tracks)
            {

                Camera2D.distance = Camera2D.targetPosition - Camera2D.currentPosition;

                if (Math.Abs(Camera2D.distance.X) < 1)
                {
                    Camera2D.currentPosition.X = Camera2D.targetPosition.X;
                }
                else
                {
                    Camera2D.currentPosition.X = Camera2D.currentPosition.X + Camera2D.distance.X * Camera2D.speed;
                }

                if (Math.Abs(Camera2D.distance.Y) < 1)
                {
                    Camera2D.currentPosition.Y = Camera2D.targetPosition.Y;
                }
                else
                {
                    Camera2D.currentPosition.Y = Camera2D.currentPosition.Y + Camera2D.distance.Y * Camera2D.speed;
                }
            }
            else
            {
                Camera2D.currentPosition = Camera2D.targetPosition;
            }

            // Clamps
            Camera2D.currentPosition.X = (int)Camera2D.currentPosition.X;
            Camera2D.currentPosition.Y = (int)Camera2D.currentPosition.Y;

            if (Camera2D.currentPosition.X < Camera2D.levelMin.X)
            {
                Camera2D.currentPosition.X = Camera2D.levelMin.X;
            }
            else if (Camera2D.currentPosition.X > Camera2D.levelMax.X)
            {
                Camera2D.currentPosition.X = Camera2D.levelMax.X;
            }

            if (Camera2D.currentPosition.Y < Camera2D.levelMin.Y)
            {
                Camera2D.currentPosition.Y = Camera2D.levelMin.Y;
            }
            else if (Camera2D.currentPosition.Y > Camera2D.levelMax.Y)
            {
                Camera2D.currentPosition.Y = Camera2D.levelMax.Y;
            }


            // Zoom stuff
            if (Camera2D.currentZoom != Camera2D.targetZoom)
            {
                if (Camera2D.currentZoom > Camera2D.targetZoom)
                {
                    Camera2D.currentZoom -= Camera2D.zoomSpeed;
                }
                if (Camera2D.currentZoom < Camera2D.targetZoom)
                {
                    Camera2D.currentZoom += Camera2D.zoomSpeed;
                }
                if (Math.Abs(Camera2D.currentZoom - Camera2D.targetZoom) < 0.05f)
                {
                    Camera2D.currentZoom = Camera2D.targetZoom;
                }
            }
            Camera_SetView();
        }

        /// <summary>
        /// Various processes for Cloth Simulation
        /// </summary>
        public static void Cloth_UpdateLine(Line Line)
        {
            Line.angle = (float)Math.Atan2((Line.P1.physics.currentY - Line.P2.physics.currentY), (Line.P1.physics.currentX - Line.P2.physics.currentX));
            Line.length = (int)Vector2.Distance(new Vector2(Line.P2.physics.currentX, Line.P2.physics.currentY), new Vector2(Line.P1.physics.currentX, Line.P1.physics.currentY));
            Line.rec.X = (int)Line.P2.physics.currentX;
            Line.rec.Y = (int)Line.P2.physics.currentY;
            Line.rec.Width = Line.length;
            Line.rec.Height = 1;
        }
        /// <summary>
        /// Verlet step for one point mass. The velocity is implied by current minus last, damped by
        /// friction_cloth and clamped, then added with the scaled acceleration to give the
        /// projected position. Pinned points are skipped entirely and keep their projected
        /// position.
        /// </summary>
        public static void Cloth_Physics(PointMass Pm)
        {
            if (Pm.physics.pinned)
            {
                return;
            }

            Pm.physics.accX += 0 / Pm.physics.mass;
            Pm.physics.accY += Pm.physics.mass * Data.gravity;
            Pm.physics.velX = Pm.physics.currentX - Pm.physics.lastX;
            Pm.physics.velY = Pm.physics.currentY - Pm.physics.lastY;
            Pm.physics.velX *= Data.friction_cloth;
            Pm.physics.velY *= Data.friction_cloth;
            // X velocity is clamped in both directions, Y velocity only downward, so upward speed
            // is not limited here.
            if (Pm.physics.velX > Data.terminalVelocity)
            {
                Pm.physics.velX = Data.terminalVelocity;
            }
            if (Pm.physics.velX < -Data.terminalVelocity)
            {
                Pm.physics.velX = -Data.terminalVelocity;
            }
            if (Pm.physics.velY > Data.terminalVelocity)
            {
                Pm.physics.velY = Data.terminalVelocity;
            }
            Pm.physics.projectedX = Pm.physics.currentX + Pm.physics.velX + Data.vertletMulti * Pm.physics.accX;
            Pm.physics.projectedY = Pm.physics.currentY + Pm.physics.velY + Data.vertletMulti * Pm.physics.accY;
            // Keeps projected positions inside a fixed box, 0 to 512 across and 0 to 2048 down,
            // whatever the level size.
            if (Pm.physics.projectedY > 2048)
            {
                Pm.physics.projectedY = 2048;
            }
            else if (Pm.physics.projectedY < 0)
            {
                Pm.physics.projectedY = 0;
            }
            if (Pm.physics.projectedX > 512)
            {
                Pm.physics.projectedX = 512;
            }
            else if (Pm.physics.projectedX < 0)
            {
                Pm.physics.projectedX = 0;
            }
            // Acceleration is cleared after use, so forces have to be added again every frame.
            Pm.physics.accX = 0;
            Pm.physics.accY = 0;
        }
        /// <summary>
        /// Distance constraint solver. It works on projected positions, so it has to run after
        /// Cloth_Physics and before Cloth_CollisionCheck commits them. All iterations run for this
        /// one point before the next point is relaxed. Each link is listed on both of its ends, so
        /// it is corrected from both sides.
        /// </summary>
        public static void Cloth_RelaxPM(PointMass Pm)
        {
            //the less amount of iteration the more bendy it is;
            for (int i = 0; i < Data.relaxIterations; i++)
            {
                for (int n = 0; n < Pm.neighbors.Count; n++)
                {
                    //check if it is not null
                    if (Pm.neighbors[n] != null)
                    {
                        //calculate distance on x and y-axis
                        var diffX = Pm.physics.projectedX - Pm.neighbors[n].physics.projectedX;
                        var diffY = Pm.physics.projectedY - Pm.neighbors[n].physics.projectedY;

                        //calculate the real distance
                        var d = (float)Math.Sqrt(diffX * diffX + diffY * diffY);

                        //difference between real distance and resting distance
                        var diff = (Data.restingDistances - d) / d;

                        //calculating relative masses for point mass
                        float relMassPoint = 1 / Pm.physics.mass;
                        float relMassNeighbor = 1 / Pm.neighbors[n].physics.mass;

                        //calculate tension forces
                        float scalarPointTension = relMassPoint / (relMassPoint + relMassNeighbor) * Data.stiffnesses;
                        float scalarNeighborTension = Data.stiffnesses - scalarPointTension;

                        //apply tension forces to point mass
                        if (!Pm.physics.pinned)
                        {
                            Pm.physics.projectedX += diffX * scalarPointTension * diff;
                            Pm.physics.projectedY += diffY * scalarPointTension * diff;
                        }

                        //apply tension forces to neighbors
                        if (!Pm.neighbors[n].physics.pinned)
                        {
                            Pm.neighbors[n].physics.projectedX -= diffX * scalarNeighborTension * diff;
                            Pm.neighbors[n].physics.projectedY -= diffY * scalarNeighborTension * diff;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Per-frame visual and fire state for one point mass. Base points shimmer in green,
        /// burning points flicker, emit particles and spread fire, and burnt points fade toward a
        /// dark color.
        /// </summary>
        public static void Cloth_PM_UpdateState(PointMass Pm)
        {
            if (Pm.state == PM_State.Base)
            {
                // Capping G at 215 first keeps the largest increase, 39, from passing 255. A
                // negative random value cast to byte wraps, so adding it lowers G by that amount
                // modulo 256. The floor check then lifts G back up to the current curtain color's
                // green.
                if (Pm.color.G > 215)
                {
                    Pm.color.G = 215;
                }
                Pm.color.G += (byte)Rand.Next(-40, 40);
                if (Pm.color.G < Data.current_curtainColor.G)
                {
                    Pm.color.G = Data.current_curtainColor.G; // base color minimum
                }
            }
            else if (Pm.state == PM_State.Burning)
            {
                //change colors a little
                if (Pm.color != Data.curtainColor_Burning && Pm.color != Data.curtainColor_BurningBright)
                {
                    Pm.color = Data.curtainColor_Burning;
                }
                else
                {
                    if (Pm.color == Data.curtainColor_Burning)
                    {
                        if (Rand.Next(0, 101) > 80)
                        {
                            Pm.color = Data.curtainColor_BurningBright; // bright color
                        }
                    }
                    else
                    {
                        if (Rand.Next(0, 101) > 80)
                        {
                            Pm.color = Data.curtainColor_Burning; // burning color
                        }
                    }
                }

                // make the fire particles
                Spawn_Particle(Pm.physics.currentX + 4 + Rand.Next(-1, 2), Pm.physics.currentY + 11, ParticleID.Fire, 30, Rand.Next(-1, 2) * 0.5f, Rand.Next(-6, -2) * 0.3f);


                // every pm has a 0.2% chance to ignite its neighbors 
                if (Rand.Next(0, 501) > 499)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        // check if neighbor is not null and its not burnt down yet
                        if (Pm.neighbors[i] != null && Pm.neighbors[i].state != PM_State.Burnt)
                        {
                            Pm.neighbors[i].state = PM_State.Burning;
                        }
                    }
                }

                // the pm has a 0.2% chance to burn down
                if (Rand.Next(0, 501) > 499)
                {
                    Pm.state = PM_State.Burnt; // burnt/ destroyed
                    Pm.color = Data.curtainColor_BurntRed;
                }
            }
            else if (Pm.state == PM_State.Burnt)
            {
                // R and G fade by 2 per frame and stop at 40 or 41. B moves by 2 toward the 60 to
                // 62 band from either side, so it settles there instead of oscillating.
                if (Pm.color.R > 40) { Pm.color.R -= 2; }
                if (Pm.color.G > 40) { Pm.color.G -= 2; }
                if (Pm.color.B > 62) { Pm.color.B -= 2; } else if (Pm.color.B < 60) { Pm.color.B += 2; }
            }
        }
        /// <summary>
        /// Commits the projected position one axis at a time against every active stationary
        /// hitbox. A move into a box on one axis is undone only on that axis, so the point can
        /// still slide along a surface on the other axis. last is set to the old current position,
        /// which becomes next frame's implied velocity.
        /// </summary>
        public static void Cloth_CollisionCheck(PointMass Pm)
        {
            int Count = Pool.Objects_StationaryCount;

            float ObjX, ObjY;

            float pmCurrentX = Pm.physics.currentX;
            float pmCurrentY = Pm.physics.currentY;

            float pmProjectedX = Pm.physics.projectedX;
            float pmProjectedY = Pm.physics.projectedY;

            // X axis update
            for (g = 0; g < Count; g++)
            {
                if (Pool.Objects_Stationary[g].active && Pool.Objects_Stationary[g].hitbox.active)
                {
                    ObjX = Pool.Objects_Stationary[g].hitbox.X;
                    ObjY = Pool.Objects_Stationary[g].hitbox.Y;

                    if (ObjX <= pmProjectedX &&
                        pmProjectedX < ObjX + Pool.Objects_Stationary[g].hitbox.Width &&
                        ObjY <= pmCurrentY &&
                        pmCurrentY < ObjY + Pool.Objects_Stationary[g].hitbox.Height)
                    {
                        pmProjectedX = pmCurrentX;
                        g = Count;
                    }
                }
            }

            Pm.physics.lastX = pmCurrentX;
            Pm.physics.currentX = pmProjectedX;

            // Y axis update
            for (g = 0; g < Count; g++)
            {
                if (Pool.Objects_Stationary[g].active && Pool.Objects_Stationary[g].hitbox.active)
                {
                    ObjX = Pool.Objects_Stationary[g].hitbox.X;
                    ObjY = Pool.Objects_Stationary[g].hitbox.Y;

                    if (ObjX <= pmCurrentX &&
                        pmCurrentX < ObjX + Pool.Objects_Stationary[g].hitbox.Width &&
                        ObjY <= pmProjectedY &&
                        pmProjectedY < ObjY + Pool.Objects_Stationary[g].hitbox.Height)
                    {
                        pmProjectedY = pmCurrentY;
                        g = Count;
                    }
                }
            }

            Pm.physics.lastY = pmCurrentY;
            Pm.physics.currentY = pmProjectedY;
        }
        /// <summary>
        /// Builds a Width by Height grid of point masses spaced Data.spacing apart, stored
        /// row-major so that index = y * Width + x. The grid is linked to its four neighbors, and
        /// its lines are added to the pools. Width and Height below 2 produce no links along that
        /// axis.
        /// </summary>
        public static void Spawn_Curtain(int Xpos, int Ypos, int Width, int Height, bool pinBottom, bool pinTop)
        {
            int x;
            int y;

            //determines index as we go through the loops
            int index = 0;

            List<PointMass> TempPmList = new List<PointMass>();

            //generate pm's according to the size
            for (y = 0; y < Height; y++)
            {
                for (x = 0; x < Width; x++)
                {
                    PointMass tempPm = new PointMass(Xpos + x * Data.spacing, Ypos + y * Data.spacing, index, Width, Height);
                    //if its the top row
                    if (y == 0)
                    {
                        //stuff that needs to be hanged from the ceiling
                        if (pinTop)
                        {
                            tempPm.physics.pinned = true;
                            tempPm.pinTop = true;
                        }
                        else if (x == 0 || x == Width - 1)
                        {
                            tempPm.physics.pinned = true;
                        }
                    }

                    // pinBottom marks every point in the grid, but it pins only the two bottom
                    // corners.
                    if (pinBottom)
                    {
                        tempPm.pinBottom = true;
                        if (y == Height - 1)
                        {
                            if (x == 0 || x == Width - 1)
                            {
                                tempPm.physics.pinned = true;
                            }
                        }
                    }

                    TempPmList.Add(tempPm);
                    index++;
                }
            }

            //Reset the amount of loops
            index = 0;
            // Neighbor slots are 0 up, 1 right, 2 down, 3 left, and each link is written on both
            // ends. In a 3-wide grid, index 4 (x 1, y 1) links right to 5 and down to 7. The x and
            // y checks keep the right edge from linking to the next row's first point.
            for (y = 0; y < Height; y++)
            {
                for (x = 0; x < Width; x++)
                {
                    // this point mass to the right
                    if (x < Width - 1)
                    {
                        TempPmList[index].neighbors[1] = TempPmList[index + 1];
                        TempPmList[index + 1].neighbors[3] = TempPmList[index];
                    }

                    // this point mass is right below
                    if (y < Height - 1)
                    {
                        TempPmList[index].neighbors[2] = TempPmList[index + Width];
                        TempPmList[index + Width].neighbors[0] = TempPmList[index];
                    }

                    index++;
                }
            }

            //Reset the amount of loops
            index = 0;
            // One Line per horizontal and vertical link, (Width - 1) * Height + Width * (Height -
            // 1) in total. A 3 by 2 curtain gets 4 + 3 = 7 lines.
            for (y = 0; y < Height; y++)
            {
                for (x = 0; x < Width; x++)
                {
                    //show links between the point masses[horizontal and vertical]
                    if (x < Width - 1)
                    {
                        Pool.Lines.Add(new Line(TempPmList[index], TempPmList[index + 1]));
                    }

                    if (y < Height - 1)
                    {
                        Pool.Lines.Add(new Line(TempPmList[index], TempPmList[index + Width]));
                    }

                    index++;
                }
            }

            // The whole curtain is added as one list, so the pool keeps each curtain's points
            // grouped.
            Pool.PointMassList.Add(TempPmList);
        }

        /// <summary>
        /// Shared result buffer for the camera conversions. Each call overwrites it, but callers
        /// receive their own copy because Point is a struct.
        /// </summary>
        public static Point Camera_Point;

        // Math related code.
        private static int g;
        /// <summary>
        /// Half-open test: left and top edges count, right and bottom do not. A box at X 10 with
        /// Width 4 contains x from 10 up to, but not including, 14.
        /// </summary>
        public static bool Contains(ComponentHitbox HB, float x, float y)
        {
            return HB.X <= x && x < HB.X + HB.Width
                && HB.Y <= y && y < HB.Y + HB.Height;
        }
        public static bool Contains(Int4 int4, float x, float y)
        {
            return int4.X <= x && x < int4.X + int4.W
            && int4.Y <= y && y < int4.Y + int4.H;
        }
        public static bool Contains(Rectangle Rec, float x, float y)
        {
            return Rec.X <= x && x < Rec.X + Rec.Width
            && Rec.Y <= y && y < Rec.Y + Rec.Height;
        }
        /// <summary>
        /// Strict overlap test, so boxes that only touch do not intersect. With HB1 at X 0 and
        /// Width 10, and HB2 at X 10, the check 10 &lt; 10 fails.
        /// </summary>
        public static bool Intersects(ComponentHitbox HB1, ComponentHitbox HB2)
        {
            return HB2.X < HB1.X + HB1.Width &&
                   HB1.X < HB2.X + HB2.Width &&
                   HB2.Y < HB1.Y + HB1.Height &&
                   HB1.Y < HB2.Y + HB2.Height;
        }
        /// <summary>
        /// Uses the point mass's draw rectangle, which Draw(PointMass) positions, so the result
        /// reflects the position from the last draw.
        /// </summary>
        public static bool Intersects(ComponentHitbox HB, PointMass PM)
        {
            return PM.rec.X < HB.X + HB.Width &&
                  HB.X < PM.rec.X + PM.rec.Width &&
                  PM.rec.Y < HB.Y + HB.Height &&
                  HB.Y < PM.rec.Y + PM.rec.Height;
        }
        // Using Camera + Hitbox function - Pools check for collision
        private static bool projectileHit;
        private static bool validHold;
        /// <summary>
        /// Point test against the stationary pool only. It stops at the first active object whose
        /// active hitbox contains the point.
        /// </summary>
        public static bool CheckObjCollision(float X, float Y)
        {
            for (int Num = 0; Num < Pool.Objects_StationaryCount; Num++)
            {
                if (Pool.Objects_Stationary[Num].active && Pool.Objects_Stationary[Num].hitbox.active)
                {
                    if (Contains(Pool.Objects_Stationary[Num].hitbox, X, Y))
                    {
                        return true; // if any object says that yes the point in th world where its being displayed looking at is intersecting wiht its box, then return true
                    }
                }
            }
            return false;
        }

        // Draw Component
        private static bool shouldPunch;
        private static int PunchAnim;
        private static Direction cardinalInput;
        /// <summary>
        /// Draws only visible sprites. The source rectangle is the frame's grid cell times the cell
        /// size: with a 16 by 16 drawRec, frame (2, 1) reads pixels from (32, 16).
        /// </summary>
        public static void Draw(ComponentSprite Sprite)
        {
            if (Sprite.visible)
            {
                Vector2 drawVec = new Vector2();

                Sprite.drawRec.X = Sprite.drawRec.Width * Sprite.currentFrame.X;
                Sprite.drawRec.Y = Sprite.drawRec.Height * Sprite.currentFrame.Y;

                // Rotations are given in radians; 1.575 and 3.15 are close to a quarter and a half
                // turn. Rotation happens about Sprite.origin.
                if (Sprite.rotation == Rotation.Clockwise90)
                {
                    Sprite.rotationValue = 1.575f;
                }
                else if (Sprite.rotation == Rotation.Clockwise180)
                {
                    Sprite.rotationValue = 3.15f;
                }
                else if (Sprite.rotation == Rotation.Clockwise270)
                {
                    Sprite.rotationValue = -1.575f;
                }
                else
                {
                    Sprite.rotationValue = 0;
                }

                // If its not rotated but from its sprite sheet we determined we have to flip it
                if (Sprite.currentFrame.flipHori)
                {
                    Sprite.spriteEffect = SpriteEffects.FlipHorizontally;
                }
                else
                {
                    Sprite.spriteEffect = SpriteEffects.None;
                }


                // here we can also flip it, if we determined in the code for some reason, to do that
                if (Sprite.flipHorizontally)
                {
                    Sprite.spriteEffect = SpriteEffects.FlipHorizontally;
                }

                drawVec.X = Sprite.X;
                drawVec.Y = Sprite.Y;

                // alpha scales the whole tint, and layer is the depth used when the SpriteBatch
                // sorts by depth.
                Data.SB.Draw(Sprite.texture, drawVec, Sprite.drawRec, Sprite.drawColor * Sprite.alpha, Sprite.rotationValue, Sprite.origin, Sprite.scale, Sprite.spriteEffect, Sprite.layer);
            }
        }
        /// <summary>
        /// Debug overlay: the hitbox drawn as a 20% opaque red fill from the white pixel texture.
        /// </summary>
        public static void Draw(ComponentHitbox HB)
        {
            Data.SB.Draw(Data.lineTexture, new Rectangle((int)HB.X, (int)HB.Y, HB.Width, HB.Height), Color.Red * 0.2f);
        }
        /// <summary>
        /// Same overlay style for the hero's grab box, in green.
        /// </summary>
        public static void DrawHerosGrabBox()
        {
            Data.SB.Draw(Data.lineTexture, new Rectangle((int)Pool.Hero.grabBox.X, (int)Pool.Hero.grabBox.Y, Pool.Hero.grabBox.Width, Pool.Hero.grabBox.Height), Color.Green * 0.2f);
        }

        public static void Draw(ComponentText Text)
        {
            Data.SB.DrawString(Text.font, Text.text, Text.position, Text.color * Text.alpha, Text.rotation, Vector2.Zero, Text.scale, SpriteEffects.None, Text.zDepth);
        }

        public static void Draw(MenuRectangle MenuRec)
        {
            Data.SB.Draw(Data.lineTexture, MenuRec.rec, MenuRec.color);
        }
        /// <summary>
        /// The background rectangle is updated and drawn before the text, so the text is issued
        /// after it and sits over it.
        /// </summary>
        public static void Draw(DebugDisplay Display)
        {
            Display.menuRec.Update();
            Draw(Display.menuRec);
            Draw(Display.textComp);
        }

        /// <summary>
        /// The draw rectangle is moved one pixel up and left of the point so the small square sits
        /// around it. That same rectangle is what Intersects(ComponentHitbox, PointMass) tests.
        /// </summary>
        public static void Draw(PointMass PM)
        {
            // PM's are super small, this is just for little squares representing the cloth

            PM.rec.X = (int)PM.physics.currentX - 1;
            PM.rec.Y = (int)PM.physics.currentY - 1;

            Data.SB.Draw(Data.lineTexture, PM.rec, PM.texRec, PM.color, 0, PM.texOrigin, SpriteEffects.None, Data.Layer_Cloth);
        }
        /// <summary>
        /// Each link takes its first point's color, so a burning or burnt point tints the links
        /// that start from it.
        /// </summary>
        public static void Draw(Line Line)
        {
            Data.SB.Draw(Data.lineTexture, Line.rec, Line.texRec, Line.P1.color, Line.angle, Line.texOrigin, SpriteEffects.None, Data.Layer_Cloth);
        }


        private static float Y_Axis_Collision_ObjPos;
        private static bool collision_Xaxis, collision_Yaxis, collision_XYaxis;
        private static int c;
        private static bool obj_collision_Xaxis, obj_collision_Yaxis, obj_collision_XYaxis;
        /// <summary>
        /// Fills the shared DrawRec from the Int4 and draws it through the caller's SpriteBatch
        /// instead of Data.SB, so it also works on a batch other than the main one.
        /// </summary>
        public static void DrawInt4(SpriteBatch SB, Int4 int4, Color color, float alpha)
        {
            DrawRec.X = int4.X;
            DrawRec.Y = int4.Y;
            DrawRec.Width = int4.W;
            DrawRec.Height = int4.H;
            SB.Draw(Data.lineTexture, DrawRec, color * alpha);
        }
    }
}
