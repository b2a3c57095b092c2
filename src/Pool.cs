/*
 * Preallocates fixed-size pools of level objects, sprite objects, particles and projectiles, plus
 * the hero, boss, background and four foreground sprites, all in a static constructor that runs
 * before any member is first used. After that, slots are never added or removed; a slot counts as
 * live only while its active flag is set, and the update and draw loops skip the rest.
 * Update_Particles advances live particles, and the Draw methods render each pool's active
 * sprites.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BeautifulDemo
{
    public static class Pool
    {
        public static Hero Hero;
        public static Boss Boss;

        /// <summary>
        /// The loops index each list up to these counts rather than the list's Count, so a count
        /// must never exceed the number of entries the static constructor created; raising one
        /// afterwards would index past the end.
        /// </summary>
        public static int Objects_StationaryCount = 256;
        public static int Objects_MobileCount = 128;
        public static int ParticlesCount = 4096;
        public static int SpriteObjsCount = 256;
        public static int ProjectilesCount = 128;
        
        public static List<LevelObject> Objects_Stationary = new List<LevelObject>();
        public static List<LevelObject> Objects_Mobile = new List<LevelObject>();
        public static List<Particle> Particles = new List<Particle>();
        public static List<LevelSpriteObject> SpriteObjs = new List<LevelSpriteObject>();
        public static List<Projectile> Projectiles = new List<Projectile>();
        public static List<List<PointMass>> PointMassList;
        
        public static List<Line> Lines;

        public static LevelSpriteObject Sprite_Bkg_1;
        public static LevelSpriteObject Sprite_Bkg_2;
        public static ComponentSprite background;
        
        
        public static LevelSpriteObject Sprite_Fore_1;
        public static LevelSpriteObject Sprite_Fore_2;
        public static LevelSpriteObject Sprite_Fore_3;
        public static LevelSpriteObject Sprite_Fore_4;

        static Pool()
        {
            for (int x = 0; x < Objects_StationaryCount; x++)
            {
                Objects_Stationary.Add(new LevelObject());
            }
            for (int x = 0; x < Objects_MobileCount; x++)
            {
                Objects_Mobile.Add(new LevelObject());
            }
            for (int x = 0; x < SpriteObjsCount; x++)
            {
                SpriteObjs.Add(new LevelSpriteObject());
            }
            for (int x = 0; x < ParticlesCount; x++)
            {
                Particles.Add(new Particle());
            }
            for (int x = 0; x < ProjectilesCount; x++)
            {
                Projectiles.Add(new Projectile());
            }

            Hero = new Hero();
            Boss = new Boss();
            // The boss object exists from the start but stays inactive until other code sets
            // active.
            Boss.active = false;

            Sprite_Bkg_1 = new LevelSpriteObject();
            Sprite_Bkg_2 = new LevelSpriteObject();
            background = new ComponentSprite(Data.Assets_sheet_level3, 264, 512, new AnimFrame(1,0,false), new Point(512,1024));
            
            Sprite_Fore_1 = new LevelSpriteObject();
            // Sprites 1 and 4 share Layer_Foreground_1, and sprites 2 and 3 share
            // Layer_Foreground_2; sprites 3 and 4 reuse the frame sets of 1 and 2 with horizontal
            // flipping, so each layer holds one normal sprite and one mirrored sprite with a
            // different frame set.
            Sprite_Fore_1.sprite.layer = Data.Layer_Foreground_1;
            Sprite_Fore_1.sprite.drawRec.Width = 192;
            Sprite_Fore_1.sprite.drawRec.Height = 80;
            Sprite_Fore_1.anim.Frames = AnimationFrames.Foreground_Sprite_1;
            // Sets the starting frame to the first entry of its frame set.
            Sprite_Fore_1.sprite.currentFrame = Sprite_Fore_1.anim.Frames[0];
            
            Sprite_Fore_2 = new LevelSpriteObject();
            Sprite_Fore_2.sprite.layer = Data.Layer_Foreground_2;
            Sprite_Fore_2.sprite.drawRec.Width = 192;
            Sprite_Fore_2.sprite.drawRec.Height = 80;
            Sprite_Fore_2.anim.Frames = AnimationFrames.Foreground_Sprite_2;
            Sprite_Fore_2.sprite.currentFrame = Sprite_Fore_2.anim.Frames[0];
            
            Sprite_Fore_3 = new LevelSpriteObject();
            Sprite_Fore_3.sprite.layer = Data.Layer_Foreground_2;
            Sprite_Fore_3.sprite.drawRec.Width = 192;
            Sprite_Fore_3.sprite.drawRec.Height = 80;
            Sprite_Fore_3.anim.Frames = AnimationFrames.Foreground_Sprite_1;
            // Reading Sprite_Fore_1's first frame gives the same entry as its own Frames[0],
            // because both point at Foreground_Sprite_1.
            Sprite_Fore_3.sprite.currentFrame = Sprite_Fore_1.anim.Frames[0];
            Sprite_Fore_3.sprite.flipHorizontally = true;

            Sprite_Fore_4 = new LevelSpriteObject();
            Sprite_Fore_4.sprite.layer = Data.Layer_Foreground_1;
            Sprite_Fore_4.sprite.drawRec.Width = 192;
            Sprite_Fore_4.sprite.drawRec.Height = 80;
            Sprite_Fore_4.anim.Frames = AnimationFrames.Foreground_Sprite_2;
            Sprite_Fore_4.sprite.currentFrame = Sprite_Fore_2.anim.Frames[0];
            Sprite_Fore_4.sprite.flipHorizontally = true;
        }

        /// <summary>
        /// Each active particle runs animation, particle logic and physics in that order, then
        /// Align copies the committed position to its sprite, so the drawn sprite matches this
        /// step's position.
        /// </summary>
        public static void Update_Particles()
        {
            for (int x = 0; x < ParticlesCount; x++)
            {
                if(Particles[x].active)
                {
                    Functions.Animation_Update(Particles[x].anim, Particles[x].sprite);
                    Functions.Particle_Update(Particles[x]);
                    Functions.Physics(Particles[x].physics);
                    // For an unpinned particle, the current position becomes the last one and the
                    // projected position from Physics becomes current. A pinned particle skips
                    // this step, so its position stays fixed whatever Physics projected.
                    if(!Particles[x].physics.pinned)
                    {
                        Particles[x].physics.lastX = Particles[x].physics.currentX;
                        Particles[x].physics.lastY = Particles[x].physics.currentY;
                        Particles[x].physics.currentX = Particles[x].physics.projectedX;
                        Particles[x].physics.currentY = Particles[x].physics.projectedY;
                    }
                    Functions.Align(Particles[x].sprite, Particles[x].physics);

                    // A particle whose currentY exceeds Data.levelHeight is retired by clearing
                    // active, so both loops skip it from the next pass; its other state is left
                    // unchanged.
                    if (Particles[x].physics.currentY > Data.levelHeight)
                        Particles[x].active = false;
                }
            }
        }

        /// <summary>
        /// Renders active particles in slot order without updating them, so Update_Particles must
        /// run first for the drawn positions to be current.
        /// </summary>
        public static void Draw_Particles()
        {
            for (int x = 0; x < ParticlesCount; x++)
            {
                if(Particles[x].active)
                {
                    Functions.Draw(Particles[x].sprite);
                }
            }
        }

        /// <summary>
        /// Inactive slots are skipped rather than removed, so indexes stay stable.
        /// </summary>
        public static void Draw_Stationary()
        {
            for (int x = 0; x < Objects_StationaryCount; x++)
            {
                if(Objects_Stationary[x].active)
                {
                    Functions.Draw(Objects_Stationary[x].sprite);
                }
            }
        }

        public static void Draw_Mobile()
        {
            for (int x = 0; x < Objects_MobileCount; x++)
            {
                if(Objects_Mobile[x].active)
                {
                    Functions.Draw(Objects_Mobile[x].sprite);
                }
            }
        }

        /// <summary>
        /// Projectiles are only drawn here; nothing in this class updates them.
        /// </summary>
        public static void Draw_Projectiles()
        {
            for (int x = 0; x < ProjectilesCount; x++)
            {
                if(Projectiles[x].active)
                {
                    Functions.Draw(Projectiles[x].sprite);
                }
            }
        }
    }
}
