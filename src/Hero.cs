/*
 * Holds the player character: a sprite, hitbox, grab box, physics body and animation, along with
 * counters and thresholds for jump, dash, laser, hit, cloth and punch timing. The constructor
 * builds the components and finishes by calling SwapToAndroid. That call writes shared Data
 * values, so creating a Hero changes the movement tuning and hero sheet used everywhere.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace BeautifulDemo
{
    public class Hero
    {
        public bool active = new bool();
        public ComponentSprite sprite;
        public ComponentHitbox hitbox;
        public ComponentPhysics physics;
        public ComponentAnimation anim;
        public ComponentHitbox grabBox;
        public bool grabbing = new bool();
        public byte counter = new byte();
        public float jumpBonus = new float();
        public byte jumpCounter = new byte();
        public byte dashTimeCounter = new byte();
        public byte dashWaitCounter = new byte();
        public byte laserCounter = new byte();
        public bool shootingLaser = new bool();
        public HeroState state = HeroState.Standard;
        /// <summary>
        /// This holds the cloth point currently held while grabbing. It is null until something
        /// assigns it.
        /// </summary>
        public PointMass grabbedPointMass;
        public int spawnX = new int();
        public int spawnY = new int();
        public ComponentSprite xButton_display;
        public ComponentAnimation xButton_anim;
        public bool interacting = new bool();
        public byte hitCounter = new byte();
        public byte clothMoveCounter = new byte();
        public byte punchCounter = new byte();
        /// <summary>
        /// These are limits for the byte counters above, so each must stay within 0 to 255.
        /// </summary>
        public byte jumpWait = 35;
        public byte dashTime = 40;
        public byte dashWait = 35;
        public byte laserWait = 15;
        //____________________________________________________
        public byte HP = 3;
        /// <summary>
        /// These are limits for hitCounter, clothMoveCounter and punchCounter, with the same 0 to
        /// 255 byte range.
        /// </summary>
        public byte hitTotal = 32;
        public byte clothMoveTotal = 7;
        public byte punchTotal = 18;
        //____________________________________________________
        public Hero()
        {
            sprite = new ComponentSprite(Data.Assets_AndroidSheet, 64, 0, AnimationFrames.Hero_FacingFront[0], new Point(16, 32));
            sprite.layer = Data.Layer_Hero;
            hitbox = new ComponentHitbox();
            grabBox = new ComponentHitbox();
            physics = new ComponentPhysics(0, 0, 1);
            anim = new ComponentAnimation();
            anim.Frames = AnimationFrames.Hero_FacingFront;
            anim.speed = 5;
            // The draw rectangle is set to 16x32 again, the same size passed to the
            // ComponentSprite constructor.
            sprite.drawRec.Width = 16;
            sprite.drawRec.Height = 32;
            physics.pinned = false;
            physics.mass = 0.5f;
            active = true;
            // Worked numbers: the hitbox spans x from -5 to 4, 9 wide and 15 tall. The grab box
            // below spans -10 to 9, 19 wide and 4 tall, 5 pixels lower.
            hitbox.Width = 9;
            hitbox.Height = 15;
            hitbox.offsetX = -5;
            hitbox.offsetY = 0;
            grabBox.Width = 19;
            grabBox.Height = 4;
            grabBox.offsetX = -10;
            grabBox.offsetY = 5;
            // The X-button prompt starts hidden on the interactive UI layer until other code sets
            // visible.
            xButton_display = new ComponentSprite(Data.Assets_mainSheet, 0, 0, AnimationFrames.UI_Xbutton_Press[0], new Point(8, 8));
            xButton_display.layer = Data.Layer_InteractiveUI;
            xButton_display.visible = false;
            xButton_anim = new ComponentAnimation();
            xButton_anim.Frames = AnimationFrames.UI_Xbutton_Press;
            xButton_anim.speed = 10;
            // This call must come after physics is created, because SwapToAndroid sets
            // physics.pinned.
            SwapToAndroid();
        }
        /// <summary>
        /// This method changes global Data fields as well as the hero. It points the hero texture
        /// and Data.CurrentHeroSheet at the Android sheet, sets the ground, air and dash
        /// accelerations to 0.21, 0.3 and 0.4, and restores HP to 3 on every call.
        /// </summary>
        public void SwapToAndroid()
        {
            sprite.texture = Data.Assets_AndroidSheet;
            Data.CurrentHeroSheet = Data.Assets_AndroidSheet;
            Data.inputAcceleration_Ground = 0.21f;
            Data.inputAcceleration_Air = 0.3f;
            Data.inputAcceleration_Dash = 0.4f;
            physics.pinned = false;
            HP = 3;
        }
    }
}
