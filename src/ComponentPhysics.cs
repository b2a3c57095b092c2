/*
 * Holds a point's current, last and projected positions, its velocity, acceleration, mass and a
 * pinned flag; the constructor starts all three positions at the same point.
 */
namespace BeautifulDemo
{
    public class ComponentPhysics
    {
        public float currentX, currentY;
        public float lastX, lastY;
        public float projectedX, projectedY;
        public float velX, velY;
        public float accX, accY;
        public float mass;
        public bool pinned = false;

        public ComponentPhysics(float x, float y, float Mass)
        {
            currentX = lastX = projectedX = x;
            currentY = lastY = projectedY = y;
            mass = Mass;
        }
    }
}
