/*
 * A general level object that starts as a left platform (ID, frames and level-object layer agree
 * on this). Code such as Boss changes its type afterwards through Functions.LevelObj_SetType. It
 * carries an optional cloth point reference, a spawn position and a byte counter for other code to
 * use.
 */
using Microsoft.Xna.Framework;

namespace BeautifulDemo
{
    public class LevelObject
    {
        public bool active = new bool();
        public ObjID ID = ObjID.Platform_Left;
        public bool climbable = new bool();
        public bool mobile = new bool();
        public Direction direction = Direction.None;
        public ComponentSprite sprite;
        public ComponentHitbox hitbox;
        public ComponentPhysics physics;
        public ComponentAnimation anim;
        public Vector2 spawnPos;
        public PointMass pointMassReference;
        public byte counter;
        public LevelObject()
        {
            sprite = new ComponentSprite(Data.Assets_mainSheet, 0, 0, AnimationFrames.Object_Platform_Left[0], new Point(16, 32));
            sprite.layer = Data.Layer_Level_Obj;
            hitbox = new ComponentHitbox();
            physics = new ComponentPhysics(0, 0, 1);
            anim = new ComponentAnimation();
            anim.Frames = AnimationFrames.Object_Platform_Left;
        }
    }
}
