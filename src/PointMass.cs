using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace BeautifulDemo
{
    public class PointMass
    {   // One point of a cloth curtain; neighbors are up, right, down, left (null at the edges).
        public ComponentPhysics physics;
        /// <summary>
        /// Always four slots so a neighbor's side is fixed by its index. A null slot means there is
        /// no point on that side.
        /// </summary>
        public List<PointMass> neighbors = new List<PointMass>() { null, null, null, null };
        public PM_State state = PM_State.Base;
        public Color color = Data.current_curtainColor;
        public Rectangle rec = new Rectangle(0, 0, 3, 3);
        public Rectangle texRec = new Rectangle(0, 0, 1, 1);
        public Vector2 texOrigin = Vector2.Zero;
        /// <summary>
        /// Set on every point of a curtain when any one of its points falls in the editor's
        /// deletion square.
        /// </summary>
        public bool markedForDeletion = false;
        public bool pinTop = false;
        public bool pinBottom = false;
        public int groupIndex;      // place in its curtain, 0 being the top left point
        public int groupWidth;
        public int groupHeight;

        /// <summary>
        /// Every point carries the whole curtain's width and height, so the curtain can be rebuilt
        /// from its top left point alone.
        /// </summary>
        public PointMass(float x, float y, int index, int width, int height)
        {
            physics = new ComponentPhysics(x, y, Data.massOfPoints);
            groupIndex = index;
            groupWidth = width;
            groupHeight = height;
        }
    }
}
