/*
 * Tests the level editor on level 0 through the shared game fixture. It uses the radial menu, held
 * on Space, to switch modes, then places an object and saves the level as source. It also deletes
 * curtains with the scroll wheel and opens the object selection while LeftShift is held.
 */
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace BeautifulDemo.Tests
{
    [Collection("game")]
    public class EditorTests
    {
        private readonly GameFixture game;
        public EditorTests(GameFixture fixture) { game = fixture; }

        private void OpenEditorOnLevel0()
        {
            Data.levelIndex = 0;
            game.Boot(BootRoutine.Editor);
            game.Frames(2);
            Assert.Same(ScreenManager.Editor, ScreenManager.activeScreen);
        }

        // Holds Space for the radial menu and clicks the button with this text.
        private void PickFromRadial(string text)
        {
            // Matches the first button whose label starts with the text, so a prefix is enough.
            AUI_Button button = ScreenManager.Editor.aui_instances.Cast<AUI_Button>().First(b => b.text.text.StartsWith(text));
            Point center = button.window.rec_bkg.openedRec.Center;
            // Three frames: hover with Space held, click while Space is still held, then release
            // both, so the click registers as a new press over the button.
            game.Frame(game.Mouse(center.X, center.Y), Keys.Space);
            game.Frame(game.Mouse(center.X, center.Y, left: true), Keys.Space);
            game.Frame(game.Mouse(center.X, center.Y));
        }

        [Fact]
        public void TheRadialMenuSwitchesTheEditorState()
        {
            OpenEditorOnLevel0();
            PickFromRadial("edit objs");
            game.Frame(game.Mouse(100, 100));
            float x = ScreenManager.Editor.levelObjToCreate.physics.currentX;
            game.Frame(game.Mouse(140, 100));
            Assert.Equal(x + 40, ScreenManager.Editor.levelObjToCreate.physics.currentX);   // the preview follows the cursor

            PickFromRadial("edit sprites");
            // In sprite mode the object preview no longer follows the cursor, so its X stays where
            // object mode left it.
            game.Frame(game.Mouse(180, 100));
            Assert.Equal(x + 40, ScreenManager.Editor.levelObjToCreate.physics.currentX);

            PickFromRadial("playtest");
            // The first radial button shows the current mode.
            Assert.Equal("playtesting", ((AUI_Button)ScreenManager.Editor.aui_instances[0]).text.text);
            Assert.False(Data.Paused);
            game.Game.RunOneFrame();
        }

        [Fact]
        public void APlacedObjectIsSavedAsASpawnCallAtItsPlace()
        {
            OpenEditorOnLevel0();
            PickFromRadial("edit objs");
            game.Frame(game.Mouse(160, 90, right: true));
            Point world = Camera2D.ConvertScreenToWorld((int)Input.cursorPos_Screen.X, (int)Input.cursorPos_Screen.Y);
            // Recomputes the expected snap from the cursor: add 8 right and 16 down, then round
            // down to the 8-pixel grid, so world (100, 50) gives (104, 64).
            int x = (world.X + 8) / 8 * 8, y = (world.Y + 16) / 8 * 8;
            ObjID id = ScreenManager.Editor.ObjToCreateType;
            Assert.Contains(Pool.Objects_Stationary.Concat(Pool.Objects_Mobile), o => o.active && o.ID == id && o.spawnPos == new Vector2(x, y));

            string file = "C:\\Users\\Syrator\\Desktop\\REPOs\\BEAUTIFUL\\Beautiful\\BeautifulDemo\\BeautifulDemo\\Levels\\Level0.cs";
            // Deleting the file first means the read below can succeed only if saving wrote it
            // again; it is deleted again afterwards.
            File.Delete(file);
            PickFromRadial("save level");
            string level = File.ReadAllText(file);
            File.Delete(file);
            Assert.StartsWith("namespace BeautifulDemo", level);
            Assert.Contains("public static class Level_0", level);
            Assert.Contains("Functions.CreateSpawnObjs(", level);
            // The saved spawn line must carry the same snapped position and ObjID name that the
            // pool shows.
            Assert.Contains("(" + x + ", " + y + ", ObjID." + id + ");", level);
        }

        [Fact]
        public void TheScrollWheelDeletesEveryCurtainUnderTheCursor()
        {
            OpenEditorOnLevel0();
            PickFromRadial("edit cloth");
            game.Frame(game.Mouse(160, 90));
            // Two curtains are spawned at the world point under the cursor, one starting 3 to the
            // left of it and one 1 to the right.
            int x = (int)Input.cursorPos_World.X, y = (int)Input.cursorPos_World.Y;
            Functions.Spawn_Curtain(x - 3, y, 2, 1, false, true);
            Functions.Spawn_Curtain(x + 1, y, 2, 1, false, true);
            var curtains = Pool.PointMassList.Skip(Pool.PointMassList.Count - 2).ToList();
            // A wheel value of 120 differs from last frame's value, which is the change
            // IsScrollWheelMoving looks for.
            game.Frame(game.Mouse(160, 90, wheel: 120));
            Assert.DoesNotContain(curtains[0], Pool.PointMassList);
            Assert.DoesNotContain(curtains[1], Pool.PointMassList);
        }

        [Fact]
        public void LeftShiftOpensTheObjectSelectionAndReleasingItClosesIt()
        {
            OpenEditorOnLevel0();
            PickFromRadial("edit objs");
            // Pressing LeftShift in object mode pushes the selection screen on top.
            game.Frame(Keys.LeftShift);
            Screen_ObjSelect select = Assert.IsType<Screen_ObjSelect>(ScreenManager.activeScreen);
            // Held for 20 more frames so the selection can finish opening.
            game.Frames(20, Keys.LeftShift);
            Assert.Equal(DisplayState.Opened, select.displayState);
            // The frames that follow have LeftShift released, which closes the selection; within
            // 10 frames the editor is on top again.
            game.Game.RunOneFrame();
            game.Frames(10);
            Assert.Same(ScreenManager.Editor, ScreenManager.activeScreen);
        }
    }
}
