/*
 * Boots or loads one screen at a time and walks through its flow: dialog typing, a level's intro
 * dialog, level complete, mission brief, mission complete and grading. FramesUntil drives each
 * wait, and tests set the globals they depend on themselves, since the whole collection shares one
 * game.
 */
using System;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace BeautifulDemo.Tests
{
    [Collection("game")]
    public class ScreenTests
    {
        private readonly GameFixture game;
        public ScreenTests(GameFixture fixture) { game = fixture; }

        /// <summary>
        /// The condition is checked before each frame, so no frame runs if it already holds. The
        /// last assert catches the 400-frame cap.
        /// </summary>
        private void FramesUntil(Func<bool> done, params Keys[] keys)
        {
            for (int i = 0; i < 400 && !done(); i++)
            {
                game.Frame(keys);
            }
            Assert.True(done());
        }

        [Fact]
        public void TheDialogTypesAChunkBeforeAMovesToTheNextAndBootedAloneStartsOver()
        {
            Data.dialogToTest = DialogID.WelcomeToLazrBlast;
            game.Boot(BootRoutine.DialogScreen);
            Assert.Same(ScreenManager.Dialog, ScreenManager.activeScreen);
            Assert.Equal(12, ScreenManager.Dialog.dialogChunk_List.Count);
            FramesUntil(() => ScreenManager.Dialog.displayState == DisplayState.Opened);

            // Thirty frames and a full game frame let the first chunk finish typing, so the next A
            // moves to chunk 1.
            game.Frame(Keys.A);
            game.Frame();
            Assert.Equal(0, ScreenManager.Dialog.dialogChunk_index);     // still typing
            game.Frames(30);
            game.Game.RunOneFrame();
            game.Frame(Keys.A);
            Assert.Equal(1, ScreenManager.Dialog.dialogChunk_index);
            Assert.Equal(PortraitID.Scientist, ScreenManager.Dialog.current_PortraitID);

            // After B, a dialog booted alone goes back to Opening and restarts at chunk 0.
            game.Frame(Keys.B);
            FramesUntil(() => ScreenManager.Dialog.displayState == DisplayState.Opening);
            Assert.Equal(0, ScreenManager.Dialog.dialogChunk_index);
            // Puts the test dialog back for later boots of DialogScreen.
            Data.dialogToTest = DialogID.Dialog_Test;
        }

        [Fact]
        public void Level1OpensItsDialogOverTheLevelAndTheLastChunkGivesControlBack()
        {
            // Level 1 puts its intro dialog in front. The level still opens, but with processInput
            // off until the dialog ends.
            game.Boot(BootRoutine.Title, true);
            Data.levelIndex = 1;
            ScreenManager.ExitAndLoad(ScreenManager.Level);
            Assert.Same(ScreenManager.Dialog, ScreenManager.activeScreen);
            Assert.Equal(DialogID.Level1_DemoIntro, ScreenManager.Dialog.current_DialogID);
            game.Frames(60);
            Assert.False(ScreenManager.Level.processInput);
            Assert.Equal(DisplayState.Opened, ScreenManager.Level.displayState);    // the level runs under the dialog

            // After one A, empty frames run until the level is active again, with input back on
            // and no other screen left.
            game.Frame(Keys.A);
            FramesUntil(() => ScreenManager.activeScreen == ScreenManager.Level);
            Assert.True(ScreenManager.Level.processInput);
            Assert.Single(ScreenManager.screens);
        }

        [Fact]
        public void ReachingTheExitShowsLevelCompleteWithItsFiguresAndAReloadsTheLevel()
        {
            game.Boot(BootRoutine.Title, true);
            Data.levelIndex = 0;
            // Forced on, as OpenLevel0 does, because an earlier test may have left it off.
            ScreenManager.Level.processInput = true;
            ScreenManager.ExitAndLoad(ScreenManager.Level);
            game.Frames(30);
            Functions.Teleport_Hero(48, 900);   // Level_0's exit door
            game.Frame();
            // Touching the exit wins at once and shows LevelComplete with four lines: time,
            // secrets, dashes and deaths. Dashes is 0 because no dash was used.
            Assert.Equal(ExitAction.CloseLevel_HeroWon, ScreenManager.Level.exitAction);
            Assert.Same(ScreenManager.LevelComplete, ScreenManager.activeScreen);
            Assert.StartsWith("time 00:0", ScreenManager.LevelComplete.Texts[0].text);
            Assert.Matches(@"^secrets \d+/\d+$", ScreenManager.LevelComplete.Texts[1].text);
            Assert.Equal("dashes 0", ScreenManager.LevelComplete.Texts[2].text);
            Assert.Equal("deaths " + ScreenManager.Level.deathCounter, ScreenManager.LevelComplete.Texts[3].text);

            // Once LevelComplete is open, A reloads the level, which comes back Opening.
            FramesUntil(() => ScreenManager.LevelComplete.displayState == DisplayState.Opened);
            game.Game.RunOneFrame();
            game.Frame(Keys.A);
            FramesUntil(() => ScreenManager.activeScreen == ScreenManager.Level);
            Assert.Equal(DisplayState.Opening, ScreenManager.Level.displayState);
            Assert.True(ScreenManager.Level.processInput);
        }

        [Fact]
        public void MissionBriefSlidesInAndALoadsTheSelectedLevel()
        {
            game.Boot(BootRoutine.MissionBrief);
            FramesUntil(() => ScreenManager.MissionBrief.displayState == DisplayState.Opened);
            game.Game.RunOneFrame();
            Data.bootTo = BootRoutine.Title;    // reached from elsewhere, not booted alone
            // Starting from 0, the assert below shows that A itself moves on to level 1.
            Data.levelIndex = 0;
            game.Frame(Keys.A);
            FramesUntil(() => ScreenManager.screens[0] == ScreenManager.Level);
            Assert.Equal(1, Data.levelIndex);
        }

        [Fact]
        public void MissionCompleteGradesTheRecordedLevelAndAOpensTheCityMap()
        {
            game.Boot(BootRoutine.Title);
            // A level 1 time of 50 seconds must already be graded A right after ExitAndLoad, so
            // grading happens when MissionComplete loads.
            Data.ResetLevelRecords();
            Data.record_level1.totalTime = new TimeSpan(0, 0, 50);
            ScreenManager.ExitAndLoad(ScreenManager.MissionComplete);
            Assert.Equal("A", Data.record_level1.grade);

            // A is passed on every frame until MissionComplete hands over to Mode7City.
            for (int i = 0; i < 400 && ScreenManager.activeScreen == ScreenManager.MissionComplete; i++)
            {
                game.Frame(Keys.A);
            }
            Assert.Same(ScreenManager.Mode7City, ScreenManager.activeScreen);
        }

        [Fact]
        public void GradeComparesTheTimeWithTheGradeThresholds()
        {
            // Each threshold is exclusive. One second under grade_level_S gives S, while exactly
            // grade_level_S gives A, exactly grade_level_A gives B, and exactly grade_level_B
            // gives C.
            LevelRecord record = new LevelRecord();
            record.totalTime = Data.grade_level_S - TimeSpan.FromSeconds(1);
            record.Grade();
            Assert.Equal("S", record.grade);
            record.totalTime = Data.grade_level_S;
            record.Grade();
            Assert.Equal("A", record.grade);
            record.totalTime = Data.grade_level_A;
            record.Grade();
            Assert.Equal("B", record.grade);
            record.totalTime = Data.grade_level_B;
            record.Grade();
            Assert.Equal("C", record.grade);
        }
    }
}
