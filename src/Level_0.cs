/*
 * Builds level 0, which Screen_Level.Open loads when the level index is 0, by spawning the
 * backgrounds, the spawn objects at (184, 928), invisible pieces forming a floor and a wall on
 * each side, an exit door and a curtain.
 */
using Microsoft.Xna.Framework;

namespace BeautifulDemo
{
    public static class Level_0
    {
        public static void Load()
        {
            Functions.Spawn_LevelBackgrounds();

            Functions.CreateSpawnObjs(184, 928);

            // The floor pieces at y 944 step by 128 in x and the wall pieces step by 48 in y, so
            // each piece starts where the previous one ends if one unit is 16 pixels wide (8 × 16
            // = 128, 3 × 16 = 48).
            Functions.Spawn_LevelObj_Stationary(16, 944, ObjID.Object_Invisible_8x1);
            Functions.Spawn_LevelObj_Stationary(144, 944, ObjID.Object_Invisible_8x1);
            Functions.Spawn_LevelObj_Stationary(272, 944, ObjID.Object_Invisible_8x1);
            Functions.Spawn_LevelObj_Stationary(400, 944, ObjID.Object_Invisible_8x1);
            Functions.Spawn_LevelObj_Stationary(160, 928, ObjID.Object_Invisible_3x1);
            Functions.Spawn_LevelObj_Stationary(208, 928, ObjID.Object_Invisible_1x1);
            Functions.Spawn_LevelObj_Stationary(96, 936, ObjID.Object_Invisible_2x1);

            Functions.Spawn_LevelObj_Stationary(40, 912, ObjID.ExitDoor);

            // The right wall stands at x 512, the same limit Screen_Level.Update clamps stationary
            // objects to and pushes mobile objects back from.
            Functions.Spawn_LevelObj_Stationary(512, 896, ObjID.Object_Invisible_1x3);
            Functions.Spawn_LevelObj_Stationary(512, 848, ObjID.Object_Invisible_1x3);
            Functions.Spawn_LevelObj_Stationary(512, 800, ObjID.Object_Invisible_1x3);
            Functions.Spawn_LevelObj_Stationary(512, 784, ObjID.Object_Invisible_2x1);
            Functions.Spawn_LevelObj_Stationary(16, 896, ObjID.Object_Invisible_1x3);
            Functions.Spawn_LevelObj_Stationary(16, 848, ObjID.Object_Invisible_1x3);
            Functions.Spawn_LevelObj_Stationary(16, 800, ObjID.Object_Invisible_1x3);
            Functions.Spawn_LevelObj_Stationary(0, 784, ObjID.Object_Invisible_2x1);

            Functions.Spawn_Curtain(20, 0, 60, 85, false, true);
        }
    }
}
