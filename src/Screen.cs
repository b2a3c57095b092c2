/*
 * The base of every screen the manager stacks; each hook does nothing unless a screen overrides
 * it.
 */
namespace BeautifulDemo
{
    public abstract class Screen
    {
        public DisplayState displayState;
        public ExitAction exitAction;

        public virtual void Open() { }
        public virtual void Close(ExitAction EA) { }
        public virtual void Update() { }
        public virtual void Draw() { }
    }
}
