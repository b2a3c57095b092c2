/*
 * A decorative level sprite with a hitbox but no physics. It starts as the first cloud frame on
 * the level 3 sheet at the background layer. ID, texture and frames are changed afterwards.
 */
using Microsoft.Xna.Framework;

namespace BeautifulDemo
{
    public class LevelSpriteObject
    {
        public SpriteID ID;
        public bool active = new bool();
        public ComponentSprite sprite;
        public ComponentHitbox hitbox;
        public ComponentAnimation anim;
        public LevelSpriteObject()
        {
            sprite = new ComponentSprite(Data.Assets_sheet_level3, 0, 0, AnimationFrames.Cloud_1[0], new Point(16, 32));
            sprite.layer = Data.Layer_Bkg_1;
            hitbox = new ComponentHitbox();
            anim = new ComponentAnimation();
            anim.Frames = AnimationFrames.Cloud_1;
        }
    }
}
