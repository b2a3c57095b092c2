/*
 * Drives the city map screen one frame at a time through a shared game fixture with chosen keys.
 * It checks that moving and confirming loads a level, and that Start pauses the map and a second
 * Start resumes it.
 */
using System;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace BeautifulDemo.Tests
{
    [Collection("game")]
    public class CityMapTests
    {
        private readonly GameFixture game;
        public CityMapTests(GameFixture fixture) { game = fixture; }

        [Fact]
        public void AnArrowMovesToTheNeighbourAndAThereLoadsItsLevel()
        {
            Data.levelIndex = 2;
            game.Boot(BootRoutine.Mode7City);
            game.Frames(60);
            Assert.Equal(DisplayState.Opened, ScreenManager.Mode7City.displayState);

            game.Frame(Keys.Down);      // level 2 -> level 1, below it
            game.Frames(60);
            game.Game.RunOneFrame();
            // With the map on level 1, A picks it: the index changes at once and the map starts
            // closing.
            game.Frame(Keys.A);
            Assert.Equal(1, Data.levelIndex);
            Assert.Equal(DisplayState.Closing, ScreenManager.Mode7City.displayState);
            // Waits up to 100 frames for the level to replace the map at the bottom of the stack,
            // so a slow close fails the assert instead of hanging.
            for (int i = 0; i < 100 && ScreenManager.screens[0] != ScreenManager.Level; i++)
            {
                game.Frame();
            }
            Assert.Same(ScreenManager.Level, ScreenManager.screens[0]);
        }

        [Fact]
        public void StartOpensPauseOverTheMapAndStartAgainReturns()
        {
            game.Boot(BootRoutine.Mode7City);
            game.Frames(30);
            game.Frame(Keys.Enter);
            Assert.Same(ScreenManager.Pause, ScreenManager.activeScreen);
            // A frame without Enter comes between the presses, since start counts only a new
            // press.
            game.Frame();
            game.Frame(Keys.Enter);
            Assert.Same(ScreenManager.Mode7City, ScreenManager.activeScreen);
        }
    }
}
