namespace BeautifulDemo
{
    public abstract class AUI_Base
    {   // Augmented user interface: an element the editor updates and draws over the level.
        /// <summary>
        /// Update advances an element's state; Draw only renders what Update left.
        /// </summary>
        public abstract void Update();
        public abstract void Draw();
    }
}
