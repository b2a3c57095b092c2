/*
 * Holds everything for one boss encounter: the boss body (sprite, hitbox, physics and a looping
 * animation), three laser objects, and a screen-space health bar with a face portrait. The
 * constructor reads textures and layer depths from Data, so the sheets must already be loaded, or
 * the sprites are built with null textures. The type has no update or draw logic; it is a bag of
 * public fields that the game loop reads and changes.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;

namespace BeautifulDemo
{
    public class Boss
    {
        public bool active = new bool();
        public ComponentSprite sprite;
        public ComponentHitbox hitbox;
        public ComponentPhysics physics;
        public ComponentAnimation anim;
        public List<LevelObject> levelObjects;
        public BossState state = BossState.Idle;
        //___________________________
        public byte HP_current = 10;
        public byte HP_target = 10;
        public byte HitCounter;
        public byte DeathCounter;
        public Rectangle HP_bar;
        public Rectangle HP_bar_Shadow;
        public Rectangle HP_bar_Bkg;
        public Rectangle HP_bar_Outline;
        public Color HP_Bar_Color_Current = new Color(0, 198, 255, 255);
        public Color HP_Bar_Color_Target = new Color(0, 198, 255, 255);
        //____________________________
        public ComponentSprite faceUI_1;
        public ComponentSprite faceUI_2;
        public ComponentAnimation faceAnim;
        public Boss()
        {
            // The body frame is 112 by 64 pixels (16 * 7 by 16 * 4), matching the size of the
            // Hovertank frames it starts on.
            sprite = new ComponentSprite(Data.Assets_sheet_boss, 256, 512, AnimationFrames.Enemy_Hovertank[0], new Point(16 * 7, 16 * 4));
            sprite.layer = Data.Layer_Boss;
            hitbox = new ComponentHitbox();
            // Worked numbers: 16 * 7 = 112 wide and 32 tall, and offsetX = -(112 / 2) = -56, so
            // the box spans 56 pixels either side of the body's x.
            hitbox.Width = 16 * 7;
            hitbox.Height = 16 * 2;
            hitbox.offsetX = -((16 * 7) / 2);
            hitbox.offsetY = -11;
            physics = new ComponentPhysics(256, 512, 1);
            physics.pinned = false;
            anim = new ComponentAnimation();
            anim.Frames = AnimationFrames.Enemy_Hovertank;
            anim.speed = 6;
            anim.loops = true;
            //________________________
            levelObjects = new List<LevelObject>();
            // Each laser object is retyped by LevelObj_SetType before its layer is set. Assigning
            // the layer afterwards means this depth is the one left in place, whatever that call
            // sets.
            LevelObject o1 = new LevelObject();
            Functions.LevelObj_SetType(o1, ObjID.Laser_Blaster_Left);
            o1.sprite.layer = Data.Layer_Particle_InFrontHero;
            levelObjects.Add(o1);
            LevelObject o2 = new LevelObject();
            Functions.LevelObj_SetType(o2, ObjID.Laser_Blaster_Left);
            o2.sprite.layer = Data.Layer_Particle_InFrontHero;
            levelObjects.Add(o2);
            LevelObject o3 = new LevelObject();
            Functions.LevelObj_SetType(o3, ObjID.Laser_Blaster_Left);
            o3.sprite.layer = Data.Layer_Particle_InFrontHero;
            levelObjects.Add(o3);
            //____________________
            HP_bar = new Rectangle((Data.GameWidth / 2) - (160 / 2), 32, 160, 2);
            HP_bar_Shadow = new Rectangle((Data.GameWidth / 2) - (160 / 2), 32, 160, 2);
            HP_bar_Bkg = new Rectangle((Data.GameWidth / 2) - (160 / 2), 32, 160, 4);
            HP_bar_Outline = new Rectangle((Data.GameWidth / 2) - (160 / 2), 32, 160, 6);

            // Both face sprites start at the bar's left corner (80, 32) as 16x16 frames taken from
            // the main sheet.
            faceUI_1 = new ComponentSprite(Data.Assets_mainSheet, (Data.GameWidth / 2) - (160 / 2), 32, new AnimFrame(3, 3, false), new Point(16, 16));
            faceUI_2 = new ComponentSprite(Data.Assets_mainSheet, (Data.GameWidth / 2) - (160 / 2), 32, new AnimFrame(3, 3, false), new Point(16, 16));
            faceAnim = new ComponentAnimation();
            faceAnim.Frames = AnimationFrames.UI_BossFace_Idle;
            faceAnim.speed = 10;
        }
    }
}
