/*
 * A short-lived effect object with physics. It starts with platform frames at the behind-hero
 * layer until other code assigns its ID and look. life and lifeCounter are bytes, so lifetimes are
 * capped at 255.
 */
using Microsoft.Xna.Framework;

namespace BeautifulDemo
{
    public class Particle
    {
        public ParticleID ID;
        public bool active = new bool();
        public ComponentSprite sprite;
        public ComponentPhysics physics;
        public ComponentAnimation anim;
        public byte lifeCounter = new byte();
        public byte life = new byte();
        public Particle()
        {
            sprite = new ComponentSprite(Data.Assets_mainSheet, 0, 0, AnimationFrames.Object_Platform_Left[0], new Point(16, 32));
            sprite.layer = Data.Layer_Particle_BehindHero;
            physics = new ComponentPhysics(0, 0, 1);
            anim = new ComponentAnimation();
            anim.Frames = AnimationFrames.Object_Platform_Left;
        }
    }
}
