/*
 * Builds and runs a rotating, tilted city map on which the player walks a hero between level
 * locations and picks one to load. Open fills sprite lists whose places are given in polar form
 * (radius, angle, heightOffGround) around the shared center point. Update spins the lists by
 * cityRotation and rebuilds the links between MapLocations from their current angles. It then
 * eases the hero toward currentLocation and scrolls the camera by moving center. Draw paints the
 * vertically squashed ground, then every sprite sorted by layer depth. A fade state machine
 * (Opening, Opened, Closing, Closed) gates input, and the Closed state loads the chosen level.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BeautifulDemo
{
    /// <summary>
    /// Nothing can be drawn until Open has run, because Open creates every sprite list; the
    /// constructor calls it so that a new instance is usable at once.
    /// </summary>
    public class Screen_Mode7City : Screen
    {
        /// <summary>
        /// Static, so the spin speed carries over between instances and reopenings. Each Update
        /// adds 0.003 and then scales by 0.98, so the speed settles where r = (r + 0.003) * 0.98,
        /// which is r = 0.147 degrees per frame. From 0.64 the first frame gives 0.643 * 0.98 ≈
        /// 0.630, so the map starts fast and slows down.
        /// </summary>
        private static double cityRotation = 0.64f;

        /// <summary>
        /// Covers the whole game area and is drawn last in black. Its opacity comes from
        /// foregroundFadeAlpha.
        /// </summary>
        Rectangle foregroundFadeRec = new Rectangle(0, 0, Data.GameWidth, Data.GameHeight);
        /// <summary>
        /// At 1 the screen is fully black. Opening lowers it to 0, and Closing raises it back to 1
        /// before the level loads.
        /// </summary>
        float foregroundFadeAlpha = 1f;

        /// <summary>
        /// Count of far background buildings, on top of the 32 nearer ones that Open builds first.
        /// </summary>
        int numBuildingsBkg = 700;
        List<MapSprite> buildingsBkg;

        /// <summary>
        /// 192 ground plants scattered in the band from radius 135 to 299.
        /// </summary>
        int numGroundDecor = 4 * 3 * 16;
        /// <summary>
        /// 64 cloud sprites are created from this count in Open.
        /// </summary>
        int numClouds = 4 * 16;

        /// <summary>
        /// Every MapLocation is added here, so one RotateMapList and one DrawMapList call move and
        /// paint all of them. The named fields below point into this list, and Update compares
        /// against them by reference.
        /// </summary>
        List<MapLocation> locations;
        /// <summary>
        /// The centre location and the four ground locations at radius 100, which SetCenterNeighbor
        /// links to the centre by direction.
        /// </summary>
        MapLocation location_jadaWorkship;
        MapLocation location_training_lvl5;
        MapLocation location_humacorp_lvl1;
        MapLocation location_training_lvl6;
        MapLocation location_challengesStart;

        /// <summary>
        /// The stacked tower levels above humacorp_lvl1, each raised 60 more units and turned 60
        /// more degrees.
        /// </summary>
        MapLocation location_humacorp_lvl2;
        MapLocation location_humacorp_lvl3;
        MapLocation location_humacorp_lvl4;

        /// <summary>
        /// The stacked tower levels above challengesStart, each raised 60 more units and turned 60
        /// more degrees.
        /// </summary>
        MapLocation location_challenges2ndLevel;
        MapLocation location_challenges3rdLevel;
        MapLocation location_challenges4thLevel;
        MapLocation location_challenges5thLevel;

        /// <summary>
        /// Building art placed just outside each location's radius, at the same angle, so it turns
        /// with its marker.
        /// </summary>
        List<MapSprite> buildings;
        /// <summary>
        /// One label sprite, reused for every location. Update switches its sheet row and moves it
        /// above whichever location the hero has reached.
        /// </summary>
        ComponentSprite currentLocation_Title;

        /// <summary>
        /// Path markers made by BuildGroundPath and BuildAirPath.
        /// </summary>
        List<MapSprite> mapDots;
        List<MapSprite> groundDecorations;
        List<MapSprite> clouds;
        /// <summary>
        /// Each satellite turns at its own rotationSpeed, not at cityRotation.
        /// </summary>
        List<MapSprite> satellites;

        /// <summary>
        /// Pivot for every polar-to-screen conversion in rotate. Update moves its Y to scroll the
        /// whole map vertically.
        /// </summary>
        Vector2 center = new Vector2(Data.GameWidth / 2, Data.GameHeight / 2);
        float cameraYpos = Data.GameHeight / 2;
        Color bkgColor = Color.Black;

        /// <summary>
        /// Large ground texture drawn alone in a batch squashed to a quarter height. Update keeps
        /// its Y tied to center.Y.
        /// </summary>
        ComponentSprite ground;

        /// <summary>
        /// Not in any list. Update moves it and Draw paints it directly. Its X/Y are screen
        /// coordinates, not polar ones.
        /// </summary>
        MapSprite hero;
        /// <summary>
        /// Update advances this animation by hand and copies the current frame into
        /// hero.currentFrame.
        /// </summary>
        ComponentAnimation anim_hero;

        /// <summary>
        /// The location the hero is walking to or standing on. Directional input replaces it with a
        /// neighbor.
        /// </summary>
        MapLocation currentLocation;
        /// <summary>
        /// Persists between frames and is damped by 0.92 each frame, so the camera glides rather
        /// than jumping.
        /// </summary>
        float cameraVelocity_Y;

        public Screen_Mode7City()
        {
            // A layer near 1 puts the ground at the back. In practice it is drawn in its own
            // earlier batch anyway.
            ground = new ComponentSprite(Data.Assets_mode7cityGroundSheet, 160, 90, new AnimFrame(0, 0, false), new Point(1024, 1024));
            ground.layer = 0.99999f;

            // Added into the depth formula in Update, so the hero sorts in front of location
            // markers (160) and buildings (168 or 176) at the same Y.
            hero = new MapSprite(Data.Assets_AndroidSheet, 160, 100, new AnimFrame(1, 0, false), new Point(16, 32));
            hero.layerOffset = 177;

            anim_hero = new ComponentAnimation();
            anim_hero.Frames = AnimationFrames.Hero_FacingFront;
            anim_hero.speed = 5;

            // The sheet row set here is a placeholder. Update replaces currentFrame.Y once the
            // hero stands on a location.
            currentLocation_Title = new ComponentSprite(Data.Assets_mode7citySheet, 160, 90, new AnimFrame(8, 10, false), new Point(48, 16));
            currentLocation_Title.alpha = 0;

            // Builds all the sprite lists now, and again on every later Open call. Each call
            // replaces the previous lists.
            Open();
        }

        public override void Open()
        {
            // Hides the HP display while this screen is up.
            ControlUI.drawHP = false;

            Functions.Music_Play(Data.music_Title);

            // The first 32 background buildings use one frame and sit between radius 330 and 449,
            // nearer than the 700 that follow.
            buildingsBkg = new List<MapSprite>();
            for (int i = 0; i < 32; i++)
            {
                var newMapSprite = new MapSprite(Data.Assets_mode7citySheet, 0, 0, new AnimFrame(5, 0, false), new Point(80, 160));// mid
                newMapSprite.layerOffset = 80;
                newMapSprite.radius = Functions.Rand.Next(330, 450);
                newMapSprite.heightOffGround = -32;

                // Rand.Next(0, 101) gives 0–100, and 51–100 passes, so 50 of 101 outcomes mirror
                // the sprite, just under half.
                if (Functions.Rand.Next(0, 101) > 50)
                {
                    newMapSprite.flipHorizontally = true;
                }

                buildingsBkg.Add(newMapSprite);
            }

            // Each far building chooses its sheet cell from a coin flip and its distance, so
            // farther buildings can use different art.
            for (int i = 0; i < numBuildingsBkg; i++)
            {
                byte tempFrameY = 0;
                // Distance is an integer from 430 to 1199, stored as float.
                float distance = Functions.Rand.Next(430, 1200);
                if (Functions.Rand.Next(0, 101) > 50)
                {
                    tempFrameY = 3;
                }
                // Worked case: distance 950 with the coin passing gives 3 + 1 + 1 = 5. Distance
                // 500 with the coin failing stays 0. The first argument therefore ranges from 0 to
                // 5.
                if (distance > 600)
                {
                    tempFrameY++;
                }
                if (distance > 900)
                {
                    tempFrameY++;
                }

                var newMapSprite = new MapSprite(Data.Assets_mode7citySheet, 0, 0, new AnimFrame(tempFrameY, 2, false), new Point(80, 160));
                newMapSprite.layerOffset = 80;
                newMapSprite.radius = distance;
                newMapSprite.heightOffGround = -32;

                if (Functions.Rand.Next(0, 101) > 50)
                {
                    newMapSprite.flipHorizontally = true;
                }

                buildingsBkg.Add(newMapSprite);
            }

            // All locations share the same 32×16 marker art. Column 4 or 5 tells the
            // training/challenge markers apart from the humacorp ones.
            locations = new List<MapLocation>();
            location_jadaWorkship = new MapLocation(Data.Assets_mode7citySheet, 0, 0, new AnimFrame(4, 15, false), new Point(32, 16), "center floor workship");
            location_jadaWorkship.layerOffset = 160;
            // Radius 0 pins this location to center. Rotation changes its angle but never its
            // position.
            location_jadaWorkship.radius = 0;
            location_jadaWorkship.angle = 0;
            location_jadaWorkship.heightOffGround = 0;
            locations.Add(location_jadaWorkship);

            // The four ground locations sit at radius 100 at 0, 90, 180 and 270 degrees. That
            // places one in each of SetCenterNeighbor's four 90-degree sectors.
            location_training_lvl5 = new MapLocation(Data.Assets_mode7citySheet, 0, 0, new AnimFrame(4, 15, false), new Point(32, 16), "training lvl 5");
            location_training_lvl5.layerOffset = 160;
            location_training_lvl5.radius = 100;
            location_training_lvl5.angle = 0;
            location_training_lvl5.heightOffGround = 0;
            locations.Add(location_training_lvl5);

            location_humacorp_lvl1 = new MapLocation(Data.Assets_mode7citySheet, 0, 0, new AnimFrame(5, 15, false), new Point(32, 16), "humacorp lvl 1");
            location_humacorp_lvl1.layerOffset = 160;
            location_humacorp_lvl1.radius = 100;
            location_humacorp_lvl1.angle = 90;
            location_humacorp_lvl1.heightOffGround = 0;
            locations.Add(location_humacorp_lvl1);

            location_training_lvl6 = new MapLocation(Data.Assets_mode7citySheet, 0, 0, new AnimFrame(4, 15, false), new Point(32, 16), "training lvl 6");
            location_training_lvl6.layerOffset = 160;
            location_training_lvl6.radius = 100;
            location_training_lvl6.angle = 180;
            location_training_lvl6.heightOffGround = 0;
            locations.Add(location_training_lvl6);

            location_challengesStart = new MapLocation(Data.Assets_mode7citySheet, 0, 0, new AnimFrame(4, 15, false), new Point(32, 16), "challenge level 1");
            location_challengesStart.layerOffset = 160;
            location_challengesStart.radius = 100;
            location_challengesStart.angle = 270;
            location_challengesStart.heightOffGround = 0;
            locations.Add(location_challengesStart);

            // Negative heightOffGround lifts a sprite up the screen. Worked case: lvl2 at -60,
            // lvl3 at -120, lvl4 at -180 stack upward, while their angles 150, 210 and 270 make
            // the tower spiral.
            location_humacorp_lvl2 = new MapLocation(Data.Assets_mode7citySheet, 0, 0, new AnimFrame(5, 15, false), new Point(32, 16), "humacorp lvl2");
            location_humacorp_lvl2.layerOffset = 160;
            location_humacorp_lvl2.radius = 100;
            location_humacorp_lvl2.angle = 150;
            location_humacorp_lvl2.heightOffGround = -60;
            locations.Add(location_humacorp_lvl2);

            location_humacorp_lvl3 = new MapLocation(Data.Assets_mode7citySheet, 0, 0, new AnimFrame(5, 15, false), new Point(32, 16), "humacorp lvl3");
            location_humacorp_lvl3.layerOffset = 160;
            location_humacorp_lvl3.radius = 100;
            location_humacorp_lvl3.angle = 210;
            location_humacorp_lvl3.heightOffGround = -120;
            locations.Add(location_humacorp_lvl3);

            location_humacorp_lvl4 = new MapLocation(Data.Assets_mode7citySheet, 0, 0, new AnimFrame(5, 15, false), new Point(32, 16), "humacorp lvl4");
            location_humacorp_lvl4.layerOffset = 160;
            location_humacorp_lvl4.radius = 100;
            location_humacorp_lvl4.angle = 270;
            location_humacorp_lvl4.heightOffGround = -180;
            locations.Add(location_humacorp_lvl4);

            // Angles 390, 450 and 510 are over 360 on purpose to continue the spiral.
            // RotateMapList subtracts 360 once on the first Update, e.g. 390.64 becomes 30.64.
            location_challenges2ndLevel = new MapLocation(Data.Assets_mode7citySheet, 0, 0, new AnimFrame(4, 15, false), new Point(32, 16), "challenge 2");
            location_challenges2ndLevel.layerOffset = 160;
            location_challenges2ndLevel.radius = 100;
            location_challenges2ndLevel.angle = 330;
            location_challenges2ndLevel.heightOffGround = -60;
            locations.Add(location_challenges2ndLevel);

            location_challenges3rdLevel = new MapLocation(Data.Assets_mode7citySheet, 0, 0, new AnimFrame(4, 15, false), new Point(32, 16), "challenge 3");
            location_challenges3rdLevel.layerOffset = 160;
            location_challenges3rdLevel.radius = 100;
            location_challenges3rdLevel.angle = 390;
            location_challenges3rdLevel.heightOffGround = -120;
            locations.Add(location_challenges3rdLevel);

            location_challenges4thLevel = new MapLocation(Data.Assets_mode7citySheet, 0, 0, new AnimFrame(4, 15, false), new Point(32, 16), "challenge 4");
            location_challenges4thLevel.layerOffset = 160;
            location_challenges4thLevel.radius = 100;
            location_challenges4thLevel.angle = 450;
            location_challenges4thLevel.heightOffGround = -180;
            locations.Add(location_challenges4thLevel);

            location_challenges5thLevel = new MapLocation(Data.Assets_mode7citySheet, 0, 0, new AnimFrame(4, 15, false), new Point(32, 16), "challenge 5");
            location_challenges5thLevel.layerOffset = 160;
            location_challenges5thLevel.radius = 100;
            location_challenges5thLevel.angle = 510;
            location_challenges5thLevel.heightOffGround = -240;
            locations.Add(location_challenges5thLevel);

            // Ground paths run from the centre toward each ground location. Air paths bridge
            // between tower levels. The bool picks sheet column 7 instead of 6.
            mapDots = new List<MapSprite>();
            BuildGroundPath(0, true);
            BuildGroundPath(90, false);
            BuildGroundPath(180, true);
            BuildGroundPath(270, true);

            // Worked case: BuildAirPath(150, -60, ...) produces dots at 160–200 degrees and
            // heights -70 to -110, filling the gap between lvl2 (150, -60) and lvl3 (210, -120).
            BuildAirPath(90, 0, 100, false);
            BuildAirPath(150, -60, 100, false);
            BuildAirPath(210, -120, 100, false);
            BuildAirPath(270, 0, 100, true);
            BuildAirPath(330, -60, 100, true);
            BuildAirPath(390, -120, 100, true);
            BuildAirPath(450, -180, 100, true);

            // Each building copies a location's angle, so both turn together under the same
            // cityRotation.
            buildings = new List<MapSprite>();

            MapSprite building1 = new MapSprite(Data.Assets_mode7citySheet, 0, 0, new AnimFrame(0, 2, false), new Point(48, 80));
            building1.layerOffset = 168;
            // Building1 shares radius 0 with the centre location, so it stays on the pivot.
            building1.radius = location_jadaWorkship.radius;
            building1.angle = location_jadaWorkship.angle;
            building1.heightOffGround = -15 - 23;
            buildings.Add(building1);

            MapSprite building2 = new MapSprite(Data.Assets_mode7citySheet, 0, 0, new AnimFrame(1, 2, false), new Point(48, 80));
            building2.layerOffset = 168;
            // A radius 15 (or 20) larger than the location places the building just outside its
            // marker along the same ray.
            building2.radius = location_training_lvl5.radius + 15;
            building2.angle = location_training_lvl5.angle;
            building2.heightOffGround = -15 - 23;
            buildings.Add(building2);

            MapSprite building3 = new MapSprite(Data.Assets_mode7citySheet, 0, 0, new AnimFrame(2, 2, false), new Point(48, 80));
            building3.layerOffset = 168;
            building3.radius = location_training_lvl6.radius + 15;
            building3.angle = location_training_lvl6.angle;
            building3.heightOffGround = -15 - 23;
            buildings.Add(building3);

            // The taller 80×160 art is used for the humacorp and challenge bases. Lower
            // heightOffGround values raise it further up the screen.
            MapSprite building4 = new MapSprite(Data.Assets_mode7citySheet, 0, 0, new AnimFrame(0, 0, false), new Point(80, 160));
            building4.layerOffset = 168;
            building4.radius = location_humacorp_lvl1.radius + 15;
            building4.angle = location_humacorp_lvl1.angle;
            building4.heightOffGround = -55 - 15;
            buildings.Add(building4);

            MapSprite building5 = new MapSprite(Data.Assets_mode7citySheet, 0, 0, new AnimFrame(1, 0, false), new Point(80, 160));
            // An extra 8 of layerOffset lowers the depth value by 8e-6, which moves these
            // upper-tower buildings forward in BackToFront sorting.
            building5.layerOffset = 168 + 8;
            building5.radius = location_humacorp_lvl2.radius + 20;
            building5.angle = location_humacorp_lvl2.angle;
            building5.heightOffGround = -120 - 15;
            buildings.Add(building5);

            MapSprite building6 = new MapSprite(Data.Assets_mode7citySheet, 0, 0, new AnimFrame(1, 0, false), new Point(80, 160));
            building6.layerOffset = 168 + 8;
            building6.radius = location_humacorp_lvl3.radius + 20;
            building6.angle = location_humacorp_lvl3.angle;
            building6.heightOffGround = -185 - 15;
            buildings.Add(building6);

            MapSprite building7 = new MapSprite(Data.Assets_mode7citySheet, 0, 0, new AnimFrame(1, 0, false), new Point(80, 160));
            building7.layerOffset = 168 + 8;
            building7.radius = location_humacorp_lvl4.radius + 20;
            building7.angle = location_humacorp_lvl4.angle;
            building7.heightOffGround = -247 - 15;
            buildings.Add(building7);

            MapSprite building8 = new MapSprite(Data.Assets_mode7citySheet, 0, 0, new AnimFrame(3, 0, false), new Point(80, 160));
            building8.layerOffset = 168;
            building8.radius = location_challengesStart.radius + 15;
            building8.angle = location_challengesStart.angle;
            building8.heightOffGround = -55 - 15;
            buildings.Add(building8);

            MapSprite building9 = new MapSprite(Data.Assets_mode7citySheet, 0, 0, new AnimFrame(4, 0, false), new Point(80, 160));
            building9.layerOffset = 168 + 8;
            building9.radius = location_challenges2ndLevel.radius + 20;
            building9.angle = location_challenges2ndLevel.angle;
            building9.heightOffGround = -120 - 15;
            buildings.Add(building9);

            MapSprite building10 = new MapSprite(Data.Assets_mode7citySheet, 0, 0, new AnimFrame(4, 0, false), new Point(80, 160));
            building10.layerOffset = 168 + 8;
            building10.radius = location_challenges3rdLevel.radius + 20;
            building10.angle = location_challenges3rdLevel.angle;
            building10.heightOffGround = -185 - 15;
            buildings.Add(building10);

            MapSprite building11 = new MapSprite(Data.Assets_mode7citySheet, 0, 0, new AnimFrame(4, 0, false), new Point(80, 160));
            building11.layerOffset = 168 + 8;
            building11.radius = location_challenges4thLevel.radius + 20;
            building11.angle = location_challenges4thLevel.angle;
            building11.heightOffGround = -247 - 15;
            buildings.Add(building11);

            MapSprite building12 = new MapSprite(Data.Assets_mode7citySheet, 0, 0, new AnimFrame(4, 0, false), new Point(80, 160));
            building12.layerOffset = 168 + 8;
            building12.radius = location_challenges5thLevel.radius + 20;
            building12.angle = location_challenges5thLevel.angle;
            building12.heightOffGround = -310 - 15;
            buildings.Add(building12);

            // The first twelve plants form three rings of four around the centre, at radii 50, 70
            // and 90, in the diagonal gaps between the four ground paths.
            groundDecorations = new List<MapSprite>();
            for (int i = 0; i < 12; i++)
            {
                // Next(0, 5) yields 0–4, choosing one of five sheet rows in column 12.
                int randomPlant = Functions.Rand.Next(0, 5);

                MapSprite newSprite;
                if (randomPlant == 0)
                {
                    newSprite = new MapSprite(Data.Assets_mode7citySheet, 0, 0, new AnimFrame(12, 10, false), new Point(16, 16));
                }
                else if (randomPlant == 1)
                {
                    newSprite = new MapSprite(Data.Assets_mode7citySheet, 0, 0, new AnimFrame(12, 11, false), new Point(16, 16));
                }
                else if (randomPlant == 2)
                {
                    newSprite = new MapSprite(Data.Assets_mode7citySheet, 0, 0, new AnimFrame(12, 12, false), new Point(16, 16));
                }
                else if (randomPlant == 3)
                {
                    newSprite = new MapSprite(Data.Assets_mode7citySheet, 0, 0, new AnimFrame(12, 13, false), new Point(16, 16));
                }
                else if (randomPlant == 4)
                {
                    newSprite = new MapSprite(Data.Assets_mode7citySheet, 0, 0, new AnimFrame(12, 14, false), new Point(16, 16));
                }
                else
                {
                    newSprite = new MapSprite(Data.Assets_mode7citySheet, 0, 0, new AnimFrame(12, 11, false), new Point(16, 16));
                }

                // i 0–3 sit on the diagonals at radius 50. i 4–7 sit 5 degrees past them at radius
                // 70. i 8–11 sit 20 degrees short of them at radius 90.
                if (i == 0)
                {
                    newSprite.radius = 50;
                    newSprite.angle = 45;
                }
                else if (i == 1)
                {
                    newSprite.radius = 50;
                    newSprite.angle = 135;
                }
                else if (i == 2)
                {
                    newSprite.radius = 50;
                    newSprite.angle = 225;
                }
                else if (i == 3)
                {
                    newSprite.radius = 50;
                    newSprite.angle = 315;
                }
                else if (i == 4)
                {
                    newSprite.radius = 70;
                    newSprite.angle = 45 + 5;
                }
                else if (i == 5)
                {
                    newSprite.radius = 70;
                    newSprite.angle = 45 + 90 + 5;
                }
                else if (i == 6)
                {
                    newSprite.radius = 70;
                    newSprite.angle = 45 + 180 + 5;
                }
                else if (i == 7)
                {
                    newSprite.radius = 70;
                    newSprite.angle = 45 + 270 + 5;
                }
                else if (i == 8)
                {
                    newSprite.radius = 90;
                    newSprite.angle = 45 - 20;
                }
                else if (i == 9)
                {
                    newSprite.radius = 90;
                    newSprite.angle = 45 + 90 - 20;
                }
                else if (i == 10)
                {
                    newSprite.radius = 90;
                    newSprite.angle = 45 + 180 - 20;
                }
                else if (i == 11)
                {
                    newSprite.radius = 90;
                    newSprite.angle = 45 + 270 - 20;
                }

                // The outer two rings get random jitter, up to 10 degrees and ±5 radius for the
                // middle ring and up to 40 degrees and ±10 radius for the outer ring, so they look
                // less regular.
                if (i > 3 & i < 8)
                {
                    newSprite.angle += Functions.Rand.Next(0, 11);
                    newSprite.radius += Functions.Rand.Next(-5, 6);
                }
                else if (i > 7)
                {
                    newSprite.angle += Functions.Rand.Next(0, 41);
                    newSprite.radius += Functions.Rand.Next(-10, 11);
                }

                newSprite.layerOffset = 80;
                newSprite.heightOffGround = 0;
                if (Functions.Rand.Next(0, 101) > 50)
                {
                    newSprite.flipHorizontally = true;
                }

                groundDecorations.Add(newSprite);
            }

            // 64 larger 32×32 ground pieces scattered at radius 230–399, lifted 10 units.
            for (int i = 0; i < 64; i++)
            {
                var newSprite = new MapSprite(Data.Assets_mode7citySheet, 0, 0, new AnimFrame(5, 5, false), new Point(32, 32));
                newSprite.layerOffset = 80;
                newSprite.radius = Functions.Rand.Next(230, 400);
                newSprite.angle = Functions.Rand.Next(0, 360);
                newSprite.heightOffGround = -10;
                if (Functions.Rand.Next(0, 101) > 50)
                {
                    newSprite.flipHorizontally = true;
                }

                groundDecorations.Add(newSprite);
            }

            // Two more scattered sets of 32 each, using different 32×16 cells, sharing the same
            // 230–399 radius band.
            for (int i = 0; i < 32; i++)
            {
                var newSprite = new MapSprite(Data.Assets_mode7citySheet, 0, 0, new AnimFrame(5, 12, false), new Point(32, 16));
                newSprite.layerOffset = 80;
                newSprite.radius = Functions.Rand.Next(230, 400);
                newSprite.angle = Functions.Rand.Next(0, 360);
                newSprite.heightOffGround = 0;
                if (Functions.Rand.Next(0, 101) > 50)
                {
                    newSprite.flipHorizontally = true;
                }

                groundDecorations.Add(newSprite);
            }

            for (int i = 0; i < 32; i++)
            {
                var newSprite = new MapSprite(Data.Assets_mode7citySheet, 0, 0, new AnimFrame(5, 13, false), new Point(32, 16));
                newSprite.layerOffset = 80;
                newSprite.radius = Functions.Rand.Next(230, 400);
                newSprite.angle = Functions.Rand.Next(0, 360);
                newSprite.heightOffGround = 0;
                if (Functions.Rand.Next(0, 101) > 50)
                {
                    newSprite.flipHorizontally = true;
                }

                groundDecorations.Add(newSprite);
            }



            // Bulk plants: the row comes from randomPlant, and the column is replaced below
            // according to distance.
            for (int i = 0; i < numGroundDecor; i++)
            {
                int randomPlant = Functions.Rand.Next(0, 5);

                MapSprite newSprite;
                if (randomPlant == 0)
                {
                    newSprite = new MapSprite(Data.Assets_mode7citySheet, 0, 0, new AnimFrame(12, 10, false), new Point(16, 16));
                }
                else if (randomPlant == 1)
                {
                    newSprite = new MapSprite(Data.Assets_mode7citySheet, 0, 0, new AnimFrame(12, 11, false), new Point(16, 16));
                }
                else if (randomPlant == 2)
                {
                    newSprite = new MapSprite(Data.Assets_mode7citySheet, 0, 0, new AnimFrame(12, 12, false), new Point(16, 16));
                }
                else if (randomPlant == 3)
                {
                    newSprite = new MapSprite(Data.Assets_mode7citySheet, 0, 0, new AnimFrame(12, 13, false), new Point(16, 16));
                }
                else if (randomPlant == 4)
                {
                    newSprite = new MapSprite(Data.Assets_mode7citySheet, 0, 0, new AnimFrame(12, 14, false), new Point(16, 16));
                }
                else
                {
                    newSprite = new MapSprite(Data.Assets_mode7citySheet, 0, 0, new AnimFrame(12, 11, false), new Point(16, 16));
                }

                newSprite.layerOffset = 80;
                // Radius is an integer from 135 to 299. Angle is an integer from 0 to 359.
                newSprite.radius = Functions.Rand.Next(135, 300);
                newSprite.angle = Functions.Rand.Next(0, 360);
                newSprite.heightOffGround = 0;
                if (Functions.Rand.Next(0, 101) > 50)
                {
                    newSprite.flipHorizontally = true;
                }

                // Worked case: radius 140 gives column 12, radius 180 gives 13, and radius 250
                // gives 14. So the art changes by distance from the centre while keeping the
                // random row.
                if (newSprite.radius < 160)
                {
                    newSprite.currentFrame.X = 12;
                }
                else if (newSprite.radius < 200)
                {
                    newSprite.currentFrame.X = 13;
                }
                else
                {
                    newSprite.currentFrame.X = 14;
                }

                groundDecorations.Add(newSprite);
            }

            // Clouds get a radius of 80–499 and a height of -500 to -101, far higher than the
            // ground sprites.
            clouds = new List<MapSprite>();
            for (int i = 0; i < numClouds; i++)
            {
                var newSprite = new MapSprite(Data.Assets_mode7citySheet, 0, 0, new AnimFrame(0, 15, false), new Point(48, 16));
                newSprite.layerOffset = 8;
                newSprite.radius = Functions.Rand.Next(80, 500);
                newSprite.heightOffGround = Functions.Rand.Next(-500, -100);

                clouds.Add(newSprite);
            }

            satellites = new List<MapSprite>();
            // Satellites fly between radius 200 and 399 at heights -350 to -41.
            for (int i = 0; i < 32; i++)
            {
                var newSprite = new MapSprite(Data.Assets_mode7citySheet, 0, 0, new AnimFrame(9, 10, false), new Point(16, 16));

                if (Functions.Rand.Next(0, 101) > 50)
                {
                    newSprite.flipHorizontally = true;
                }

                newSprite.layerOffset = 160;
                newSprite.radius = Functions.Rand.Next(200, 400);
                newSprite.heightOffGround = Functions.Rand.Next(-350, -40);
                // Next(20, 70) * 0.01 gives 0.20 to 0.69 degrees per frame.
                newSprite.rotationSpeed = Functions.Rand.Next(20, 70) * 0.01f;

                satellites.Add(newSprite);
            }

            // Chooses where the hero starts from the last chosen level. Index 0 and any index over
            // 6 fall back to the centre location.
            if (Data.levelIndex == 0)
            {
                currentLocation = location_jadaWorkship;
            }
            else if (Data.levelIndex == 1)
            {
                currentLocation = location_humacorp_lvl1;
            }
            else if (Data.levelIndex == 2)
            {
                currentLocation = location_humacorp_lvl2;
            }
            else if (Data.levelIndex == 3)
            {
                currentLocation = location_humacorp_lvl3;
            }
            else if (Data.levelIndex == 4)
            {
                currentLocation = location_humacorp_lvl4;
            }
            else if (Data.levelIndex == 5)
            {
                currentLocation = location_training_lvl5;
            }
            else if (Data.levelIndex == 6)
            {
                currentLocation = location_training_lvl6;
            }
            else
            {
                currentLocation = location_jadaWorkship;
            }

            // A single Update pass runs RotateMapList, so every location gets screen X/Y before
            // the hero is placed on one. It also lowers the fade a little and spins the map one
            // step.
            displayState = DisplayState.Opening;
            Update();

            // The hero stands 16 units above the location's point, the same offset Update's
            // movement code steers toward.
            hero.X = currentLocation.X;
            hero.Y = currentLocation.Y - 16;

            currentLocation_Title.alpha = 0;
            // Undoes the fade decrement made by the Update call above, so opening starts from full
            // black.
            foregroundFadeAlpha = 1;

            displayState = DisplayState.Opening;
        }

        /// <summary>
        /// Starts the fade-out. The actual screen change happens later, when Update reaches the
        /// Closed state.
        /// </summary>
        public override void Close(ExitAction EA)
        {
            exitAction = EA;

            // The fade restarts from clear, so the closing ramp of +0.02 per frame takes about 50
            // frames to reach black.
            foregroundFadeAlpha = 0;
            displayState = DisplayState.Closing;
        }

        /// <summary>
        /// Runs once per frame. It handles the state machine first, then the rotation, neighbor
        /// rebuild, hero movement, animation and camera, which run in every state.
        /// </summary>
        public override void Update()
        {
            // Lowers 0.05 per frame, so about 20 frames pass before the Opened state enables
            // input.
            if (displayState == DisplayState.Opening)
            {
                if (foregroundFadeAlpha > 0)
                {
                    foregroundFadeAlpha -= 0.05f;
                }
                else
                {
                    foregroundFadeAlpha = 0;
                    displayState = DisplayState.Opened;
                }
            }
            else if (displayState == DisplayState.Opened)
            {
                // Exact equality holds only after the movement code below snaps the hero onto the
                // target. Input and the title therefore respond only once the hero has arrived,
                // and every move must finish before the next one.
                if (hero.X == currentLocation.X & hero.Y == currentLocation.Y - 16)
                {
                    // Fades the title in by 0.05 per frame and clamps at 1.
                    if (currentLocation_Title.alpha < 1f)
                    {
                        currentLocation_Title.alpha += 0.05f;
                    }
                    else
                    {
                        currentLocation_Title.alpha = 1f;
                    }

                    // Sheet row per location group: 12 for the centre, 11 and 10 for the two
                    // training spots, 13 for every humacorp level, and 14 for every challenge
                    // level.
                    if (currentLocation == location_jadaWorkship)
                    {
                        currentLocation_Title.currentFrame.Y = 12;
                    }
                    else if (currentLocation == location_training_lvl5)
                    {
                        currentLocation_Title.currentFrame.Y = 11;
                    }
                    else if (currentLocation == location_training_lvl6)
                    {
                        currentLocation_Title.currentFrame.Y = 10;
                    }
                    else if (currentLocation == location_humacorp_lvl1)
                    {
                        currentLocation_Title.currentFrame.Y = 13;
                    }
                    else if (currentLocation == location_humacorp_lvl2)
                    {
                        currentLocation_Title.currentFrame.Y = 13;
                    }
                    else if (currentLocation == location_humacorp_lvl3)
                    {
                        currentLocation_Title.currentFrame.Y = 13;
                    }
                    else if (currentLocation == location_humacorp_lvl4)
                    {
                        currentLocation_Title.currentFrame.Y = 13;
                    }
                    else if (currentLocation == location_challengesStart)
                    {
                        currentLocation_Title.currentFrame.Y = 14;
                    }
                    else if (currentLocation == location_challenges2ndLevel)
                    {
                        currentLocation_Title.currentFrame.Y = 14;
                    }
                    else if (currentLocation == location_challenges3rdLevel)
                    {
                        currentLocation_Title.currentFrame.Y = 14;
                    }
                    else if (currentLocation == location_challenges4thLevel)
                    {
                        currentLocation_Title.currentFrame.Y = 14;
                    }
                    else if (currentLocation == location_challenges5thLevel)
                    {
                        currentLocation_Title.currentFrame.Y = 14;
                    }
                    else
                    {
                        currentLocation_Title.currentFrame.Y = 14;
                        currentLocation_Title.alpha = 0;
                    }

                    // Left/right and up/down are checked in separate chains. Pressing a direction
                    // lights its button even when no neighbor exists in that direction.
                    if (GameInput.input_direction == Direction.Right)
                    {
                        // ControlUI.alphas values set to 2 lose 0.2 per frame further down, so a
                        // highlight lasts about 10 frames.
                        ControlUI.alphas[(int)UI_Buttons.Right] = 2;
                        if (currentLocation.neighborRight != null)
                        {
                            currentLocation = currentLocation.neighborRight;
                            Functions.Soundfx_Play(Data.sfx_cursorMoveSelect);
                        }
                    }
                    else if (GameInput.input_direction == Direction.Left)
                    {
                        ControlUI.alphas[(int)UI_Buttons.Left] = 2;
                        if (currentLocation.neighborLeft != null)
                        {
                            currentLocation = currentLocation.neighborLeft;
                            Functions.Soundfx_Play(Data.sfx_cursorMoveSelect);
                        }
                    }

                    if (GameInput.input_direction == Direction.Up)
                    {
                        ControlUI.alphas[(int)UI_Buttons.Up] = 2;
                        if (currentLocation.neighborUp != null)
                        {
                            currentLocation = currentLocation.neighborUp;
                            Functions.Soundfx_Play(Data.sfx_cursorMoveSelect);
                        }
                    }
                    else if (GameInput.input_direction == Direction.Down)
                    {
                        ControlUI.alphas[(int)UI_Buttons.Down] = 2;
                        if (currentLocation.neighborDown != null)
                        {
                            currentLocation = currentLocation.neighborDown;
                            Functions.Soundfx_Play(Data.sfx_cursorMoveSelect);
                        }
                    }
                }
                else  // not in location
                {
                    // While the hero walks, the title fades out at 0.05 per frame and clamps at 0.
                    if (currentLocation_Title.alpha > 0f)
                    {
                        currentLocation_Title.alpha -= 0.05f;
                    }
                    else
                    {
                        currentLocation_Title.alpha = 0;
                    }
                }

                // X, B and Y only light their on-screen buttons here.
                if (GameInput.input_Xbutton)
                {
                    ControlUI.alphas[(int)UI_Buttons.Xbutton] = 2;
                }
                else if (GameInput.input_Bbutton)
                {
                    ControlUI.alphas[(int)UI_Buttons.Bbutton] = 2;
                }

                if (GameInput.input_Ybutton)
                {
                    ControlUI.alphas[(int)UI_Buttons.Ybutton] = 2;
                }

                // Selection sets Data.levelIndex, which the next Open also reads to choose the
                // start location. The centre and the challenge locations have no branch, so
                // pressing A there starts nothing.
                if (GameInput.input_Abutton)
                {
                    ControlUI.alphas[(int)UI_Buttons.Abutton] = 2;

                    if (currentLocation == location_humacorp_lvl1)
                    {
                        Data.levelIndex = 1;
                        FinishLocationSelection();
                    }
                    else if (currentLocation == location_humacorp_lvl2)
                    {
                        Data.levelIndex = 2;
                        FinishLocationSelection();
                    }
                    else if (currentLocation == location_humacorp_lvl3)
                    {
                        Data.levelIndex = 3;
                        FinishLocationSelection();
                    }
                    else if (currentLocation == location_humacorp_lvl4)
                    {
                        Data.levelIndex = 4;
                        FinishLocationSelection();
                    }
                    else if (currentLocation == location_training_lvl5)
                    {
                        Data.levelIndex = 5;
                        FinishLocationSelection();
                    }
                    else if (currentLocation == location_training_lvl6)
                    {
                        Data.levelIndex = 6;
                        FinishLocationSelection();
                    }
                }

                // Pushes the pause screen on top and opens it. This screen's state is left as it
                // is.
                if (GameInput.input_startButton)
                {
                    ScreenManager.AddScreen(ScreenManager.Pause);
                    ScreenManager.Pause.Open();
                }
            }
            else if (displayState == DisplayState.Closing)
            {
                // +0.02 per frame until fully black, then Closed.
                if (foregroundFadeAlpha < 1f)
                {
                    foregroundFadeAlpha += 0.02f;
                }
                else
                {
                    foregroundFadeAlpha = 1;
                    displayState = DisplayState.Closed;
                }
            }
            else if (displayState == DisplayState.Closed)
            {
                // Runs on every frame spent in Closed, handing control to the level screen.
                ScreenManager.ExitAndLoad(ScreenManager.Level);
            }

            // Decay toward about 0.147 degrees per frame, as worked out at the field.
            cityRotation += 0.003f;
            cityRotation *= 0.98f;



            // Links depend on the current angles, so they are wiped and rebuilt every frame. These
            // calls use angles from before this frame's RotateMapList step further down.
            ClearNeighbors(location_jadaWorkship);
            ClearNeighbors(location_training_lvl5);
            ClearNeighbors(location_humacorp_lvl1);
            ClearNeighbors(location_training_lvl6);
            ClearNeighbors(location_challengesStart);

            ClearNeighbors(location_humacorp_lvl2);
            ClearNeighbors(location_challenges2ndLevel);

            ClearNeighbors(location_humacorp_lvl3);
            ClearNeighbors(location_humacorp_lvl4);
            ClearNeighbors(location_challenges3rdLevel);

            ClearNeighbors(location_challenges4thLevel);
            ClearNeighbors(location_challenges5thLevel);






            // Each ground location is linked to the centre in the direction its sector lies in.
            // The link is two-way.
            SetCenterNeighbor(location_jadaWorkship, location_training_lvl5);
            SetCenterNeighbor(location_jadaWorkship, location_humacorp_lvl1);
            SetCenterNeighbor(location_jadaWorkship, location_training_lvl6);
            SetCenterNeighbor(location_jadaWorkship, location_challengesStart);

            // challengesStart.neighborUp can only have been set just above, when its angle lies in
            // the down sector (45 to 135). If Up is still free, Up leads to the next challenge
            // level. Otherwise Up already points to the centre, so Left leads up the tower and the
            // 2nd level's Right leads back.
            if (location_challengesStart.neighborUp == null)
            {
                location_challengesStart.neighborUp = location_challenges2ndLevel;
                location_challenges2ndLevel.neighborRight = null;
            }
            else
            {
                location_challengesStart.neighborLeft = location_challenges2ndLevel;
                location_challenges2ndLevel.neighborRight = location_challengesStart;
            }

            // The same choice for the humacorp tower base: Up to lvl2 unless Up is already the
            // route to the centre, in which case Left goes up and Right comes back.
            if (location_humacorp_lvl1.neighborUp == null)
            {
                location_humacorp_lvl1.neighborUp = location_humacorp_lvl2;
                location_humacorp_lvl2.neighborRight = null;
            }
            else
            {
                location_humacorp_lvl1.neighborLeft = location_humacorp_lvl2;
                location_humacorp_lvl2.neighborRight = location_humacorp_lvl1;
            }

            // Down from the first raised level always returns to its tower base, whichever key was
            // used to climb.
            location_humacorp_lvl2.neighborDown = location_humacorp_lvl1;
            location_challenges2ndLevel.neighborDown = location_challengesStart;

            // Fixed vertical chains up each tower. Up climbs and Down descends, whatever the
            // tower's angle.
            location_humacorp_lvl2.neighborUp = location_humacorp_lvl3;
            location_humacorp_lvl3.neighborDown = location_humacorp_lvl2;

            location_humacorp_lvl3.neighborUp = location_humacorp_lvl4;
            location_humacorp_lvl4.neighborDown = location_humacorp_lvl3;

            location_challenges2ndLevel.neighborUp = location_challenges3rdLevel;
            location_challenges3rdLevel.neighborDown = location_challenges2ndLevel;

            location_challenges3rdLevel.neighborUp = location_challenges4thLevel;
            location_challenges4thLevel.neighborDown = location_challenges3rdLevel;

            location_challenges4thLevel.neighborUp = location_challenges5thLevel;
            location_challenges5thLevel.neighborDown = location_challenges4thLevel;

            // Turns every list by cityRotation and recomputes screen positions and depths.
            // Satellites use their own speeds instead.
            RotateMapList(buildingsBkg);
            RotateMapList(groundDecorations);
            RotateMapList(locations);
            RotateMapList(buildings);
            RotateMapList(mapDots);
            RotateSatellites(satellites);

            // movement
            float velocity = 0.07f;

            // Each frame closes 7% of the gap plus a fixed 0.2, so the hero does not crawl
            // asymptotically. Worked case: a 100-unit gap shrinks by 7.2. A 3-unit gap shrinks by
            // 0.41, after which the ±2 window snaps it exactly. The target moves with the
            // rotation, so the hero keeps following.
            if (hero.X < currentLocation.X - 2)
            {
                hero.X += (currentLocation.X - hero.X) * velocity;
                hero.X += 0.2;
            }
            else if (hero.X > currentLocation.X + 2)
            {
                hero.X -= (hero.X - currentLocation.X) * velocity;
                hero.X -= 0.2;
            }
            else
            {
                hero.X = currentLocation.X;
            }

            // Same easing on Y toward 16 above the location, with a looser ±4 snap window.
            if (hero.Y < currentLocation.Y - 16 - 4)
            {
                hero.Y += (currentLocation.Y - 16 - hero.Y) * velocity;
                hero.Y += 0.2;
            }
            else if (hero.Y > currentLocation.Y - 16 + 4)
            {
                hero.Y -= (hero.Y - (currentLocation.Y - 16)) * velocity;
                hero.Y -= 0.2;
            }
            else
            {
                hero.Y = currentLocation.Y - 16;
            }

            // The larger remaining gap chooses the animation. A horizontal move reuses the
            // left-dash frames and mirrors them when heading right.
            double dx = Math.Abs(hero.X - currentLocation.X);
            double dy = Math.Abs(hero.Y - (currentLocation.Y - 16));
            if (dx > dy)
            {
                anim_hero.Frames = AnimationFrames.Hero_Dashing_Left;
                if (hero.X > currentLocation.X)
                {
                    hero.flipHorizontally = false;
                }
                else
                {
                    hero.flipHorizontally = true;
                }
            }
            else
            {
                hero.flipHorizontally = false;
                // Screen Y grows downward, so a hero above the target is moving down the screen.
                if (hero.Y < currentLocation.Y - 16)
                {
                    anim_hero.Frames = AnimationFrames.Hero_Dashing_Down;
                }
                else
                {
                    anim_hero.Frames = AnimationFrames.Hero_Dashing_Up;
                }
            }

            // On arrival the hero faces front, and the title is placed 46 units above the
            // location's point.
            if (hero.X == currentLocation.X & hero.Y == currentLocation.Y - 16)
            {
                anim_hero.Frames = AnimationFrames.Hero_FacingFront;

                currentLocation_Title.X = (float)currentLocation.X;
                currentLocation_Title.Y = (float)currentLocation.Y - 48 + 2;


                // Depth uses the same 1e-6 scale as the sprites. The +232 term lowers the value so
                // the label sorts in front of sprites near that location.
                currentLocation_Title.layer = 0.99999f - (currentLocation_Title.Y + 232 - currentLocation.heightOffGround) * 0.000001f;
            }

            // Fades the first eight on-screen button highlights by 0.2 per frame.
            for (int i = 0; i < 8; i++)
            {
                if (ControlUI.alphas[i] > 0)
                {
                    ControlUI.alphas[i] -= 0.2f;
                }
            }

            // Advances one frame every anim_hero.speed updates (5 here). Looping animations wrap
            // to 0, and others hold on their last frame.
            anim_hero.counter++;
            if (anim_hero.counter >= anim_hero.speed)
            {
                anim_hero.counter = 0;
                anim_hero.index++;
            }
            if (anim_hero.loops)
            {
                if (anim_hero.index >= anim_hero.Frames.Count)
                {
                    anim_hero.index = 0;
                }
            }
            else
            {
                if (anim_hero.index >= anim_hero.Frames.Count)
                {
                    // Cast to byte because index is stored as a byte. Frames.Count - 1 must fit in
                    // that range.
                    anim_hero.index = (byte)(anim_hero.Frames.Count - 1);
                }
            }

            // The hero's depth subtracts the location's heightOffGround, as the map sprites do, so
            // on a raised tower level the hero sorts by that level's ground line.
            hero.currentFrame = anim_hero.Frames[anim_hero.index];
            hero.layer = (float)((0.99998999f) - (hero.Y + hero.layerOffset - currentLocation.heightOffGround) * 0.000001f);

            // Outside the 80–110 band the camera is pushed by 0.2 per frame toward the hero. With
            // damping at 0.92, steady pushing approaches 0.2 / 0.08 = 2.5 units per frame.
            float cameraVelocity = 0.2f;
            cameraVelocity_Y *= 0.92f;
            // A hero above 80 raises center.Y, which moves the whole map down toward the band. A
            // hero below 110 does the reverse.
            if (hero.Y < 80)
            {
                cameraVelocity_Y += cameraVelocity;
            }
            else if (hero.Y > 110)
            {
                cameraVelocity_Y -= cameraVelocity;
            }
            // Every rotate call reads center, so moving its Y scrolls all map sprites. The hero is
            // not placed by rotate, so only its target moves and it follows by easing.
            center.Y += cameraVelocity_Y;
            cameraYpos -= cameraVelocity_Y;

            // The ground batch scales Y by 0.25, so multiplying by 4 keeps the ground in step with
            // center. Worked case: center.Y 90 gives ground.Y 60, drawn at 60 + 360 = 420, which
            // lands at 105 after the quarter scale.
            ground.Y = center.Y * 4 - 300;
        }

        /// <summary>
        /// Two sprite batches: the squashed ground first, then everything else sorted by depth.
        /// </summary>
        public override void Draw()
        {
            // The Matrix.CreateScale(1, 0.25, 1) transform flattens the square ground texture
            // vertically, like the 0.25 factor in rotate. Wrap sampling tiles the texture when the
            // source rectangle runs past its edges.
            Data.SB.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, SamplerState.AnisotropicWrap, null, null, null, Matrix.CreateScale(1, 0.25f, 1));
            Data.GDM.GraphicsDevice.Clear(bkgColor);

            Vector2 drawPos = new Vector2(0, 0);

            // Source rectangle from the frame cell times the cell size. The same pattern is
            // repeated for the hero and in DrawMapList.
            ground.drawRec.X = ground.drawRec.Width * ground.currentFrame.X;
            ground.drawRec.Y = ground.drawRec.Height * ground.currentFrame.Y;

            drawPos.X = ground.X;
            drawPos.Y = ground.Y + 360;

            Data.SB.Draw(ground.texture, drawPos, ground.drawRec, ground.drawColor * ground.alpha, ground.rotationValue, ground.origin, ground.scale, ground.spriteEffect, ground.layer);

            Data.SB.End();

            // BackToFront with PointClamp and no transform: the depth values set in Update decide
            // the overlap, so list order affects only sprites of equal depth.
            Data.SB.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend, SamplerState.PointClamp, null, null, null, null);

            DrawMapList(buildingsBkg);
            DrawMapList(locations);
            DrawMapList(mapDots);
            DrawMapList(buildings);
            DrawMapList(groundDecorations);
            DrawMapList(satellites);

            drawPos = new Vector2(0, 0);

            hero.drawRec.X = hero.drawRec.Width * hero.currentFrame.X;
            hero.drawRec.Y = hero.drawRec.Height * hero.currentFrame.Y;

            // Either a frame marked flipHori or the hero's own flag mirrors the sprite.
            if (hero.currentFrame.flipHori)
            {
                hero.spriteEffect = SpriteEffects.FlipHorizontally;
            }
            else
            {
                hero.spriteEffect = SpriteEffects.None;
            }
            if (hero.flipHorizontally)
            {
                hero.spriteEffect = SpriteEffects.FlipHorizontally;
            }

            drawPos.X = (float)hero.X;
            drawPos.Y = (float)hero.Y;

            // The hero is drawn with the same SpriteBatch call as the list sprites, in the same
            // sorted batch.
            Data.SB.Draw(hero.texture, drawPos, hero.drawRec, hero.drawColor * hero.alpha, hero.rotationValue, hero.origin, hero.scale, hero.spriteEffect, hero.layer);

            // The title and the control UI are drawn in the same sorted batch after the map
            // sprites.
            Functions.Draw(currentLocation_Title);
            ControlUI.Draw();

            // This overload leaves layer depth at 0, the front in BackToFront sorting, so the fade
            // covers everything.
            Data.SB.Draw(Data.lineTexture, foregroundFadeRec, Color.Black * foregroundFadeAlpha);

            Data.SB.End();
        }

        /// <summary>
        /// Polar to screen: X uses the full radius and Y a quarter of it, which traces an ellipse
        /// that reads as a tilted disc. Worked case: radius 100 at 90 degrees gives (center.X,
        /// center.Y + 25). At 0 degrees it gives (center.X + 100, center.Y).
        /// </summary>
        public Double2 rotate(MapSprite mapSprite)
        {
            var degree = mapSprite.angle * (Math.PI / 180);

            double rotateX = center.X + mapSprite.radius * Math.Cos(degree);
            double rotateY = center.Y + mapSprite.radius * 0.25 * Math.Sin(degree);

            return new Double2(rotateX, rotateY);
        }

        /// <summary>
        /// Same conversion for MapLocation, which needs its own overload because it is a separate
        /// type from MapSprite here.
        /// </summary>
        public Double2 rotate(MapLocation mapSprite)
        {
            var degree = mapSprite.angle * (Math.PI / 180);

            double rotateX = center.X + mapSprite.radius * Math.Cos(degree);
            double rotateY = center.Y + mapSprite.radius * 0.25 * Math.Sin(degree);

            return new Double2(rotateX, rotateY);
        }

        /// <summary>
        /// Adds cityRotation to each location's angle, converts it to screen space, lifts it by
        /// heightOffGround, and sets its draw depth.
        /// </summary>
        public void RotateMapList(List<MapLocation> Sprites)
        {
            for (int i = 0; i < Sprites.Count; i++)
            {
                Sprites[i].angle += (float)cityRotation;
                // Only one wrap per call. Angles under 720 come back into range on the first call,
                // e.g. 510.64 becomes 150.64.
                if (Sprites[i].angle > 360)
                {
                    Sprites[i].angle = Sprites[i].angle - 360f;
                }
                else if (Sprites[i].angle < 0)
                {
                    Sprites[i].angle = 360 + Sprites[i].angle;
                }

                Double2 rotateDirection = rotate(Sprites[i]);

                Sprites[i].X = rotateDirection.X;
                Sprites[i].Y = rotateDirection.Y + Sprites[i].heightOffGround;

                // Depth falls as the ground-level Y grows: (Y - heightOffGround) removes the lift,
                // so a raised sprite sorts by where it stands. Worked case: ground Y 180, height
                // -60, offset 160 gives 0.99998999 - 0.00034 = 0.99964999.
                Sprites[i].layer = (float)((0.99998999f) - (Sprites[i].Y + Sprites[i].layerOffset - Sprites[i].heightOffGround) * 0.000001f);

            }
        }

        /// <summary>
        /// MapSprite version of the same rotation, position and depth steps, used for buildings,
        /// decorations and path dots.
        /// </summary>
        public void RotateMapList(List<MapSprite> Sprites)
        {
            for (int i = 0; i < Sprites.Count; i++)
            {
                Sprites[i].angle += (float)cityRotation;
                if (Sprites[i].angle > 360)
                {
                    Sprites[i].angle = Sprites[i].angle - 360f;
                }
                else if (Sprites[i].angle < 0)
                {
                    Sprites[i].angle = 360 + Sprites[i].angle;
                }

                Double2 rotateDirection = rotate(Sprites[i]);

                Sprites[i].X = rotateDirection.X;
                Sprites[i].Y = rotateDirection.Y + Sprites[i].heightOffGround;

                Sprites[i].layer = (float)((0.99998999f) - (Sprites[i].Y + Sprites[i].layerOffset - Sprites[i].heightOffGround) * 0.000001f);

            }
        }

        /// <summary>
        /// Same as RotateMapList except each sprite advances by its own rotationSpeed, so
        /// satellites drift independently of the city spin.
        /// </summary>
        public void RotateSatellites(List<MapSprite> Sprites)
        {
            for (int i = 0; i < Sprites.Count; i++)
            {
                Sprites[i].angle += Sprites[i].rotationSpeed;
                if (Sprites[i].angle > 360)
                {
                    Sprites[i].angle = Sprites[i].angle - 360f;
                }
                else if (Sprites[i].angle < 0)
                {
                    Sprites[i].angle = 360 + Sprites[i].angle;
                }

                Double2 rotateDirection = rotate(Sprites[i]);

                Sprites[i].X = rotateDirection.X;
                Sprites[i].Y = rotateDirection.Y + Sprites[i].heightOffGround;

                Sprites[i].layer = (float)((0.99998999f) - (Sprites[i].Y + Sprites[i].layerOffset - Sprites[i].heightOffGround) * 0.000001f);

            }
        }

        /// <summary>
        /// Draws each sprite at the X/Y last set by a Rotate call, using the sprite's own flip
        /// effect.
        /// </summary>
        public void DrawMapList(List<MapSprite> Sprites)
        {
            for (int i = 0; i < Sprites.Count; i++)
            {
                Vector2 drawPos = new Vector2(0, 0);

                Sprites[i].drawRec.X = Sprites[i].drawRec.Width * Sprites[i].currentFrame.X;
                Sprites[i].drawRec.Y = Sprites[i].drawRec.Height * Sprites[i].currentFrame.Y;

                drawPos.X = (float)Sprites[i].X;
                drawPos.Y = (float)Sprites[i].Y;

                Data.SB.Draw(Sprites[i].texture, drawPos, Sprites[i].drawRec, Sprites[i].drawColor * Sprites[i].alpha, Sprites[i].rotationValue, Sprites[i].origin, Sprites[i].scale, Sprites[i].spriteEffect, Sprites[i].layer);
            }
        }

        /// <summary>
        /// Location markers are always drawn unflipped, whatever their spriteEffect holds.
        /// </summary>
        public void DrawMapList(List<MapLocation> Sprites)
        {
            for (int i = 0; i < Sprites.Count; i++)
            {
                Vector2 drawPos = new Vector2(0, 0);

                Sprites[i].drawRec.X = Sprites[i].drawRec.Width * Sprites[i].currentFrame.X;
                Sprites[i].drawRec.Y = Sprites[i].drawRec.Height * Sprites[i].currentFrame.Y;

                drawPos.X = (float)Sprites[i].X;
                drawPos.Y = (float)Sprites[i].Y;

                Data.SB.Draw(Sprites[i].texture, drawPos, Sprites[i].drawRec, Sprites[i].drawColor * Sprites[i].alpha, Sprites[i].rotationValue, Sprites[i].origin, Sprites[i].scale, SpriteEffects.None, Sprites[i].layer);
            }
        }


        /// <summary>
        /// Adds five dots into mapDots, each 10 degrees further round and 10 units higher than the
        /// last. The first dot already sits one step past startAngle and startHeight, so the
        /// endpoints themselves stay free for location markers.
        /// </summary>
        public void BuildAirPath(float startAngle, float startHeight, float radius, bool type)
        {
            for (int i = 0; i < 5; i++)
            {
                var obj = new MapSprite(Data.Assets_mode7citySheet, 0, 0, new AnimFrame(6, 15, false), new Point(32, 16));
                obj.alpha = 0.7f;
                obj.layerOffset = 160;
                obj.radius = radius;


                // Wraps once past 360, e.g. a start of 450 gives 460 on the first step, which
                // becomes 100.
                startAngle += 10;
                if (startAngle > 360)
                {
                    startAngle -= 360;
                }

                // Height becomes more negative with each step, so the path climbs up the screen.
                startHeight -= 10;

                obj.angle = startAngle;
                obj.heightOffGround = startHeight;

                // true picks sheet column 7 instead of 6 for the dot art.
                if (type)
                {
                    obj.currentFrame.X = 7;
                }

                mapDots.Add(obj);
            }
        }

        /// <summary>
        /// Adds three ground-level dots at radius 25, 50 and 75 along one angle, spanning the gap
        /// between the centre (radius 0) and a ground location at radius 100.
        /// </summary>
        public void BuildGroundPath(float startingAngle, bool type)
        {
            float radius = 0;
            for (int i = 1; i < 4; i++)
            {
                var obj = new MapSprite(Data.Assets_mode7citySheet, 0, 0, new AnimFrame(6, 15, false), new Point(32, 16));
                radius = i * 25;

                obj.alpha = 0.7f;
                obj.layerOffset = 160;
                obj.radius = radius;
                obj.angle = startingAngle;
                obj.heightOffGround = 0;

                if (type)
                {
                    obj.currentFrame.X = 7;
                }

                mapDots.Add(obj);
            }
        }

        /// <summary>
        /// Buckets Neighbor by angle into 90-degree sectors centred on 0, 90, 180 and 270, and
        /// links it two-way with Parent in the matching direction. Angles of exactly 45, 135, 225
        /// or 315 match no branch, so for that frame no link is made.
        /// </summary>
        public void SetCenterNeighbor(MapLocation Parent, MapLocation Neighbor)
        {
            float variance = 45;
            // Around 0 degrees a location lies to the right of center, because cos is positive
            // there.
            if (Neighbor.angle > 360 - variance || Neighbor.angle < 0 + variance)
            {
                Parent.neighborRight = Neighbor;
                Neighbor.neighborLeft = Parent;
            }
            else if (Neighbor.angle > 0 + variance & Neighbor.angle < 180 - variance)
            {
                // Between 45 and 135, sin is positive, so rotate places the location below center
                // on screen.
                Parent.neighborDown = Neighbor;
                Neighbor.neighborUp = Parent;
            }
            else if (Neighbor.angle > 180 - variance & Neighbor.angle < 180 + variance)
            {
                // Around 180 degrees cos is negative, so the location lies left of center.
                Parent.neighborLeft = Neighbor;
                Neighbor.neighborRight = Parent;
            }
            else if (Neighbor.angle > 180 + variance & Neighbor.angle < 360 - variance)
            {
                // Between 225 and 315, sin is negative, so the location lies above center.
                Parent.neighborUp = Neighbor;
                Neighbor.neighborDown = Parent;
            }
        }

        /// <summary>
        /// Nulls all four links, so a location rebuilt by Update keeps no stale direction from the
        /// previous frame's angles.
        /// </summary>
        public void ClearNeighbors(MapLocation Location)
        {
            Location.neighborDown = null;
            Location.neighborLeft = null;
            Location.neighborRight = null;
            Location.neighborUp = null;
        }

        /// <summary>
        /// Plays the select sound and starts the closing fade. The caller must set Data.levelIndex
        /// first, because the Closed state then loads ScreenManager.Level.
        /// </summary>
        public void FinishLocationSelection()
        {
            Functions.Soundfx_Play(Data.sfx_ui_Select);
            Close(ExitAction.Load_Level);
        }
    }
}
