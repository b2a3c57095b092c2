/*
 * Populates level one through a fixed series of spawn calls on Functions, each at hard-coded
 * coordinates with an ID that picks what appears there. Load runs the background call first, then
 * decorative sprites, then the hero/scroll-zone spawn, then stationary objects grouped by area,
 * then mobile objects, and last the curtains. Load reads nothing and returns nothing, so all
 * resulting state lives wherever the Functions calls put it, and calling Load twice issues every
 * call twice. Y values run from 16 up to 936, so the groups with small Y sit near the top of the
 * level.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace BeautifulDemo
{
    /// <summary>
    /// Static holder with no fields; its only member is Load.
    /// </summary>
    public static class Level_1
    {
        /// <summary>
        /// Makes no checks of its own, so whatever the Functions calls do with overlapping or
        /// out-of-range positions applies here, such as the wall pieces placed at x -48.
        /// </summary>
        public static void Load()
        {
            // Called before any other spawn call in this method.
            Functions.Spawn_LevelBackgrounds();

            // Decorative sprites placed by SpriteID: lights in several colours, adverts and fire
            // emitters, all between y 455 and 847, the lower band of the level.
            Functions.Spawn_LevelObjSprite(248, 524, SpriteID.Light_Color_3);
            Functions.Spawn_LevelObjSprite(108, 455, SpriteID.Light_Color_3);
            Functions.Spawn_LevelObjSprite(390, 556, SpriteID.Light_Color_3);
            Functions.Spawn_LevelObjSprite(340, 751, SpriteID.Light_Color_1);
            Functions.Spawn_LevelObjSprite(466, 790, SpriteID.Light_Color_1);
            Functions.Spawn_LevelObjSprite(78, 802, SpriteID.Light_Color_1);
            Functions.Spawn_LevelObjSprite(482, 804, SpriteID.Advert_HappiPills);
            Functions.Spawn_LevelObjSprite(63, 639, SpriteID.Light_Color_3);
            Functions.Spawn_LevelObjSprite(280, 676, SpriteID.Advert_HoloDog);
            Functions.Spawn_LevelObjSprite(361, 612, SpriteID.Advert_Noodles);
            Functions.Spawn_LevelObjSprite(61, 791, SpriteID.Advert_TechRepair);
            Functions.Spawn_LevelObjSprite(232, 814, SpriteID.Advert_LostDashUp);
            Functions.Spawn_LevelObjSprite(399, 785, SpriteID.Advert_BotFight);
            Functions.Spawn_LevelObjSprite(111, 623, SpriteID.Advert_GraxSnax);
            Functions.Spawn_LevelObjSprite(247, 675, SpriteID.Advert_Cola);
            Functions.Spawn_LevelObjSprite(334, 558, SpriteID.Advert_BodyMods);
            Functions.Spawn_LevelObjSprite(145, 526, SpriteID.Advert_Arcade);
            // Fire emitters come in tight clusters that share a y: two at x 89 and 94 on y 607,
            // and three at x 385, 391 and 397 on y 647, each 5 or 6 units apart.
            Functions.Spawn_LevelObjSprite(94, 607, SpriteID.Emitter_Fire);
            Functions.Spawn_LevelObjSprite(89, 607, SpriteID.Emitter_Fire);
            Functions.Spawn_LevelObjSprite(385, 647, SpriteID.Emitter_Fire);
            Functions.Spawn_LevelObjSprite(391, 647, SpriteID.Emitter_Fire);
            Functions.Spawn_LevelObjSprite(397, 647, SpriteID.Emitter_Fire);
            Functions.Spawn_LevelObjSprite(129, 532, SpriteID.Light_Color_2);
            // Several advert IDs repeat at other positions; each call is independent, so the same
            // SpriteID can appear any number of times.
            Functions.Spawn_LevelObjSprite(63, 847, SpriteID.Advert_HappiPills);
            Functions.Spawn_LevelObjSprite(449, 560, SpriteID.Advert_LostDashUp);
            Functions.Spawn_LevelObjSprite(61, 478, SpriteID.Advert_LostDashUp);
            Functions.Spawn_LevelObjSprite(429, 683, SpriteID.Advert_TechRepair);
            Functions.Spawn_LevelObjSprite(409, 689, SpriteID.Light_Color_6);


            //hero/scrollZone
            Functions.CreateSpawnObjs(240, 936);

            //walls (bottom first floor)
            Functions.Spawn_LevelObj_Stationary(16,936,ObjID.Object_Invisible_8x1);
            // With the call above, these four pieces at x 16, 144, 272 and 400 step by 128 along y
            // 936, the same y that is passed to CreateSpawnObjs.
            Functions.Spawn_LevelObj_Stationary(144, 936, ObjID.Object_Invisible_8x1);
            Functions.Spawn_LevelObj_Stationary(272, 936, ObjID.Object_Invisible_8x1);
            Functions.Spawn_LevelObj_Stationary(400, 936, ObjID.Object_Invisible_8x1);
            Functions.Spawn_LevelObj_Stationary(400, 880, ObjID.Object_Invisible_8x1);
            Functions.Spawn_LevelObj_Stationary(232, 816, ObjID.Object_Invisible_8x1);
            Functions.Spawn_LevelObj_Stationary(120, 848, ObjID.Object_Invisible_8x1);
            Functions.Spawn_LevelObj_Stationary(232, 832, ObjID.Object_Invisible_8x1);
            Functions.Spawn_LevelObj_Stationary(120, 864, ObjID.Object_Invisible_8x1);
            // These two use a negative x of -48, so they start left of zero; nothing here clamps
            // coordinates.
            Functions.Spawn_LevelObj_Stationary(-48, 832, ObjID.Object_Invisible_8x1);
            Functions.Spawn_LevelObj_Stationary(-48, 848, ObjID.Object_Invisible_8x1);
            // Three differently sized invisible objects end this group: a Halfx3 at x 348 and two
            // 3x1 pieces at x 400 and 448, all on y 832.
            Functions.Spawn_LevelObj_Stationary(348, 832, ObjID.Object_Invisible_Halfx3);
            Functions.Spawn_LevelObj_Stationary(400, 832, ObjID.Object_Invisible_3x1);
            Functions.Spawn_LevelObj_Stationary(448, 832, ObjID.Object_Invisible_3x1);

            //Level 1
            Functions.Spawn_LevelObj_Stationary(256, 664, ObjID.Object_Invisible_8x1);
            // Pieces at x 256 and 352 on both y 608 and y 664 give two rows 56 apart over the same
            // span.
            Functions.Spawn_LevelObj_Stationary(256, 608, ObjID.Object_Invisible_8x1);
            Functions.Spawn_LevelObj_Stationary(352, 608, ObjID.Object_Invisible_8x1);
            Functions.Spawn_LevelObj_Stationary(352, 664, ObjID.Object_Invisible_8x1);

            // Mixed 1x1, 2x1, 3x1 and 8x1 pieces fill y 528 to 672; the 3x1 pieces at x 288 sit on
            // y 576 and 592, only 16 apart.
            Functions.Spawn_LevelObj_Stationary(48, 624, ObjID.Object_Invisible_8x1);
            Functions.Spawn_LevelObj_Stationary(64, 528, ObjID.Object_Invisible_3x1);
            Functions.Spawn_LevelObj_Stationary(64, 576, ObjID.Object_Invisible_3x1);
            Functions.Spawn_LevelObj_Stationary(112, 576, ObjID.Object_Invisible_3x1);
            Functions.Spawn_LevelObj_Stationary(288, 592, ObjID.Object_Invisible_3x1);
            Functions.Spawn_LevelObj_Stationary(288, 576, ObjID.Object_Invisible_3x1);
            Functions.Spawn_LevelObj_Stationary(160, 576, ObjID.Object_Invisible_1x1);
            Functions.Spawn_LevelObj_Stationary(176, 624, ObjID.Object_Invisible_1x1);
            Functions.Spawn_LevelObj_Stationary(112, 528, ObjID.Object_Invisible_2x1);
            Functions.Spawn_LevelObj_Stationary(144, 672, ObjID.Object_Invisible_3x1);

            //Level 2
            Functions.Spawn_LevelObj_Stationary(160, 184, ObjID.Object_Invisible_1x3);
            // The 1x3 pieces come in pairs on one y each: x 160 and 368 on y 184, and x 48 and 480
            // on y 16. The 8x1 rows lie on y 216, 176, 112 and 48.
            Functions.Spawn_LevelObj_Stationary(368, 184, ObjID.Object_Invisible_1x3);
            Functions.Spawn_LevelObj_Stationary(160, 216, ObjID.Object_Invisible_8x1);
            Functions.Spawn_LevelObj_Stationary(256, 216, ObjID.Object_Invisible_8x1);
            Functions.Spawn_LevelObj_Stationary(336, 176, ObjID.Object_Invisible_8x1);
            Functions.Spawn_LevelObj_Stationary(320, 112, ObjID.Object_Invisible_8x1);
            Functions.Spawn_LevelObj_Stationary(192, 112, ObjID.Object_Invisible_8x1);
            Functions.Spawn_LevelObj_Stationary(208, 176, ObjID.Object_Invisible_8x1);
            Functions.Spawn_LevelObj_Stationary(80, 176, ObjID.Object_Invisible_8x1);
            Functions.Spawn_LevelObj_Stationary(64, 112, ObjID.Object_Invisible_8x1);
            Functions.Spawn_LevelObj_Stationary(48, 48, ObjID.Object_Invisible_8x1);
            Functions.Spawn_LevelObj_Stationary(176, 48, ObjID.Object_Invisible_8x1);
            Functions.Spawn_LevelObj_Stationary(304, 48, ObjID.Object_Invisible_8x1);
            Functions.Spawn_LevelObj_Stationary(368, 48, ObjID.Object_Invisible_8x1);
            Functions.Spawn_LevelObj_Stationary(48, 16, ObjID.Object_Invisible_1x3);
            Functions.Spawn_LevelObj_Stationary(480, 16, ObjID.Object_Invisible_1x3);
            Functions.Spawn_LevelObj_Stationary(448, 112, ObjID.Object_Invisible_2x1);
			
            //Barriers
            Functions.Spawn_LevelObj_Stationary(224, 160, ObjID.Barrier_Keypad);
            // The two closed vertical barriers at x 148 and 384 bracket the GuardDoors at x 188
            // and 344 and the ExitDoor at x 256 spawned further down, all between y 64 and 80.
            Functions.Spawn_LevelObj_Stationary(148, 64, ObjID.Barrier_Vertical_Closed);
            Functions.Spawn_LevelObj_Stationary(384, 64, ObjID.Barrier_Vertical_Closed);

            //npcs
            Functions.Spawn_LevelObj_Stationary(436, 632, ObjID.NPC_gameGrump_Dan);
            // NPCs fall into an upper group at y 592 to 640 and a lower group at y 896 to 904.
            Functions.Spawn_LevelObj_Stationary(408, 632, ObjID.NPC_gameGrump_Arin);
            Functions.Spawn_LevelObj_Stationary(320, 640, ObjID.NPC_Receptionist_Blue);
            Functions.Spawn_LevelObj_Stationary(140, 600, ObjID.NPC_Receptionist_Green);
            Functions.Spawn_LevelObj_Stationary(280, 632, ObjID.NPC_FacingAway);
            Functions.Spawn_LevelObj_Stationary(76, 592, ObjID.NPC_FacingAway);
            Functions.Spawn_LevelObj_Stationary(280, 896, ObjID.NPC_FacingAway);
            Functions.Spawn_LevelObj_Stationary(200, 896, ObjID.NPC_FacingAway);
            Functions.Spawn_LevelObj_Stationary(48, 896, ObjID.NPC_FacingAway);
            Functions.Spawn_LevelObj_Stationary(452, 900, ObjID.NPC_Receptionist_Blue);
            Functions.Spawn_LevelObj_Stationary(320, 904, ObjID.NPC_FacingForward);
            Functions.Spawn_LevelObj_Stationary(412, 896, ObjID.NPC_FacingForward);
            // The ExitDoor is spawned through the same stationary call as the NPCs, at y 80, the
            // row shared with both GuardDoor calls and the floor 3 soldiers.
            Functions.Spawn_LevelObj_Stationary(256, 80, ObjID.ExitDoor);
            Functions.Spawn_LevelObj_Stationary(128, 896, ObjID.NPC_FacingForward);
            Functions.Spawn_LevelObj_Stationary(184, 900, ObjID.NPC_Receptionist_Orange);

            //stationary
            Functions.Spawn_LevelObj_Stationary(480, 900, ObjID.Object_DigiDog_VendingMachine);
            // The two burning barrels share y 916 with each other, just below the lower NPC group.
            Functions.Spawn_LevelObj_Stationary(96, 916, ObjID.Object_BarrelBurning);
            Functions.Spawn_LevelObj_Stationary(376, 916, ObjID.Object_BarrelBurning);
            // Explosives sit between y 784 and 816, near the wall pieces at y 816 and 832.
            Functions.Spawn_LevelObj_Stationary(232, 784, ObjID.Object_Explosive_Big);
            Functions.Spawn_LevelObj_Stationary(264, 800, ObjID.Object_Explosive_Sm);
            Functions.Spawn_LevelObj_Stationary(16, 816, ObjID.Object_Explosive_Sm);
            Functions.Spawn_LevelObj_Stationary(344, 80, ObjID.GuardDoor);
            Functions.Spawn_LevelObj_Stationary(188, 80, ObjID.GuardDoor);

            //Floor 1
            Functions.Spawn_LevelObj_Mobile(120, 240, ObjID.Mine_Unarmed);
            // Only this group and the two that follow go through Spawn_LevelObj_Mobile. These
            // mines and the soldier lie between y 144 and 244, while the mobile block sits far
            // lower at y 768.
            Functions.Spawn_LevelObj_Mobile(400, 244, ObjID.Mine_Unarmed);
            Functions.Spawn_LevelObj_Mobile(80, 216, ObjID.Mine_Unarmed);
            Functions.Spawn_LevelObj_Mobile(440, 220, ObjID.Mine_Unarmed);
            Functions.Spawn_LevelObj_Mobile(264, 144, ObjID.Enemy_Soldier);
            Functions.Spawn_LevelObj_Mobile(236, 768, ObjID.Block_1x1_Mobile);

            //floor 2
            Functions.Spawn_LevelObj_Mobile(232, 396, ObjID.Mine_Unarmed);
            // Ten mines on a grid: x 160, 232, 304 and 368 on y 264 and 332, plus x 232 and 304 on
            // y 396.
            Functions.Spawn_LevelObj_Mobile(304, 396, ObjID.Mine_Unarmed);
            Functions.Spawn_LevelObj_Mobile(232, 332, ObjID.Mine_Unarmed);
            Functions.Spawn_LevelObj_Mobile(160, 332, ObjID.Mine_Unarmed);
            Functions.Spawn_LevelObj_Mobile(304, 332, ObjID.Mine_Unarmed);
            Functions.Spawn_LevelObj_Mobile(368, 332, ObjID.Mine_Unarmed);
            Functions.Spawn_LevelObj_Mobile(232, 264, ObjID.Mine_Unarmed);
            Functions.Spawn_LevelObj_Mobile(160, 264, ObjID.Mine_Unarmed);
            Functions.Spawn_LevelObj_Mobile(304, 264, ObjID.Mine_Unarmed);
            Functions.Spawn_LevelObj_Mobile(368, 264, ObjID.Mine_Unarmed);

            //floor 3
            Functions.Spawn_LevelObj_Mobile(204, 80, ObjID.Enemy_Soldier);
            // The two soldiers at x 204 and 324 on y 80 sit between the GuardDoors at x 188 and
            // 344.
            Functions.Spawn_LevelObj_Mobile(324, 80, ObjID.Enemy_Soldier);

            // Each curtain call takes two coordinates, two more numbers and two flags. The first
            // seven calls pass true as the last flag, and the second flag is false in every call.
            Functions.Spawn_Curtain(158, 217, 27, 35, false, true);
            Functions.Spawn_Curtain(81, 176, 2, 16, false, true);
            Functions.Spawn_Curtain(119, 176, 2, 20, false, true);
            Functions.Spawn_Curtain(390, 176, 2, 20, false, true);
            Functions.Spawn_Curtain(431, 176, 2, 16, false, true);
            Functions.Spawn_Curtain(160, 673, 3, 14, false, true);
            Functions.Spawn_Curtain(393, 673, 1, 7, false, true);
            // These last four pass false as the final flag; two have a third value of 1 and two
            // have a fourth value of 1.
            Functions.Spawn_Curtain(184, 611, 9, 1, false, false);
            Functions.Spawn_Curtain(272, 672, 1, 9, false, false);
            Functions.Spawn_Curtain(85, 624, 1, 7, false, false);
            Functions.Spawn_Curtain(281, 674, 19, 1, false, false);
        }
    }
}
