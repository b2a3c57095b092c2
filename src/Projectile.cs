/*
 * A shot with a hitbox and a direction but no physics body. It starts with the hero's straight
 * laser frames on the layer in front of the hero, and its direction starts as None.
 */
using Microsoft.Xna.Framework;

namespace BeautifulDemo
{
    public class Projectile
    {
        public ProjectileID ID;
        public ComponentSprite sprite;
        public ComponentHitbox hitbox;
        public ComponentAnimation anim;
        public bool active = new bool();
        public Direction direction = Direction.None;
        public Projectile()
        {
            sprite = new ComponentSprite(Data.Assets_mainSheet, 0, 0, AnimationFrames.Laser_Hero_Straight[0], new Point(16, 32));
            sprite.layer = Data.Layer_Particle_InFrontHero;
            hitbox = new ComponentHitbox();
            anim = new ComponentAnimation();
            anim.Frames = AnimationFrames.Laser_Hero_Straight;
        }
    }
}
