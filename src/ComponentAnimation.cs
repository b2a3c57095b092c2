using System.Collections.Generic;

namespace BeautifulDemo
{
    public class ComponentAnimation
    {
        public List<AnimFrame> Frames;
        public byte index = 0;
        /// <summary>
        /// Boss logic acts on the update where counter equals speed - 1.
        /// </summary>
        public byte counter = 0;
        public byte speed = 10;     // frames of game time each anim frame is shown
        public bool loops = true;
    }
}
