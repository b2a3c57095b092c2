/*
 * Checks that the fixture's first frame loads assets such as the dialog font and a pause sound,
 * and that a release boot to Title shows the scrolling city first.
 */
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace BeautifulDemo.Tests
{
    [Collection("game")]
    public class StartTests
    {
        private readonly GameFixture game;
        public StartTests(GameFixture fixture) { game = fixture; }

        [Fact]
        public void StartBootsToTheScrollingCityAndAFadesItOutAndStartsItAgain()
        {
            Assert.NotNull(Data.Assets_font_Dialog);
            Assert.NotNull(Data.sfx_pauseOpen);
            game.Boot(BootRoutine.Title, true);
            Assert.Same(ScreenManager.CityBkgScroll, ScreenManager.activeScreen);

            game.Frames(40);
            Assert.Equal(DisplayState.Opened, ScreenManager.CityBkgScroll.displayState);
            // A starts closing the open city, and within 25 frames it is opening again, still the
            // only screen.
            game.Frame(Keys.A);
            Assert.Equal(DisplayState.Closing, ScreenManager.CityBkgScroll.displayState);
            game.Frames(25);
            Assert.Equal(DisplayState.Opening, ScreenManager.CityBkgScroll.displayState);
            Assert.Single(ScreenManager.screens);
            game.Game.RunOneFrame();
        }
    }
}
