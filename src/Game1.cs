/*
 * Sets up the window and graphics. Each frame it reads input, updates the top screen and the
 * music, then draws every screen into a render target at the game's own size and stretches that
 * image over the whole back buffer. Data receives the device manager, content manager, sprite
 * batch, render target and game so other code can reach them.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BeautifulDemo
{
    public class Game1 : Game
    {
        private Rectangle windowRec;

        public Game1()
        {
            Data.GDM = new GraphicsDeviceManager(this);
            // The size choice has to come before the preferred back buffer size is read from Data
            // below.
            if (Data.WindowAt640x360)
            {
                Data.DisplayWidth = 640;
                Data.DisplayHeight = 360;
            }
            Data.GDM.PreferredBackBufferWidth = Data.DisplayWidth;
            Data.GDM.PreferredBackBufferHeight = Data.DisplayHeight;
            Data.GDM.IsFullScreen = Data.Fullscreen;
            Content.RootDirectory = "Content";
            Data.CM = Content;
            Data.GAME = this;
            IsMouseVisible = true;
        }

        protected override void LoadContent()
        {
            Data.SB = new SpriteBatch(GraphicsDevice);
            // ScreenManager.Initialize follows the asset load because screens are built from
            // loaded assets, and Boot comes last because it opens one of those screens.
            Data.RT2D = new RenderTarget2D(GraphicsDevice, Data.GameWidth, Data.GameHeight);
            Functions.Assets_Load();
            ScreenManager.Initialize();
            Boot();
        }

        public void Boot()      // opens the screen that Data.bootTo names
        {
            if (Data.bootTo == BootRoutine.DialogScreen) { ScreenManager.ExitAndLoad(ScreenManager.Dialog); }
            else if (Data.bootTo == BootRoutine.Editor) { ScreenManager.ExitAndLoad(ScreenManager.Editor); }
            else if (Data.bootTo == BootRoutine.LevelComplete) { ScreenManager.ExitAndLoad(ScreenManager.LevelComplete); }
            else if (Data.bootTo == BootRoutine.MissionBrief) { ScreenManager.ExitAndLoad(ScreenManager.MissionBrief); }
            else if (Data.bootTo == BootRoutine.MissionComplete) { ScreenManager.ExitAndLoad(ScreenManager.MissionComplete); }
            else if (Data.bootTo == BootRoutine.Mode7City) { ScreenManager.ExitAndLoad(ScreenManager.Mode7City); }
            else { ScreenManager.ExitAndLoad(ScreenManager.CityBkgScroll); }
        }

        protected override void Update(GameTime gameTime)
        {
            // Input is read first, so the screen update sees this frame's keys and cursor.
            Input.Update();
            ScreenManager.Update();
            Functions.Music_Update();
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.SetRenderTarget(Data.RT2D);
            GraphicsDevice.Clear(Color.Black);
            ScreenManager.Draw();
            GraphicsDevice.SetRenderTarget(null);

            // windowRec keeps X and Y at zero and takes the back buffer size every frame, so the
            // image always fills the window.
            windowRec.Width = GraphicsDevice.PresentationParameters.BackBufferWidth;
            windowRec.Height = GraphicsDevice.PresentationParameters.BackBufferHeight;
            // Opaque blending with point sampling copies the small image with hard pixel edges and
            // no blur.
            Data.SB.Begin(SpriteSortMode.Deferred, BlendState.Opaque, SamplerState.PointClamp, null, null);
            Data.SB.Draw(Data.RT2D, windowRec, Color.White);
            Data.SB.End();
            base.Draw(gameTime);
        }
    }
}
