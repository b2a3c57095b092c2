/*
 * Shows a pop-up palette of level objects for the editor and lets a click choose which object type
 * the editor will place next. The constructor builds one LevelObject per placeable type at fixed
 * screen positions inside an animated window. Update then moves the screen through Opening,
 * Opened, Closing and Closed, following the window's own state. While the screen is Opened it
 * highlights the entry under the cursor, and a new left click copies that entry's ID into the
 * editor. The screen closes itself as soon as Left Shift is no longer held, and once closed it
 * removes itself from ScreenManager.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

using Microsoft.Xna.Framework.Graphics;

namespace BeautifulDemo
{
	/// <summary>
	/// Overlay screen that holds a reference to the editor and writes the chosen object type
	/// straight into it, so the editor sees the choice without any return value.
	/// </summary>
	public class Screen_ObjSelect : Screen
	{
        /// <summary>
        /// Loop counter kept as a field and reused by the constructor, Update and Draw; each loop
        /// resets it to 0, so no value carries over between them.
        /// </summary>
        int i;
        /// <summary>
        /// Animated frame drawn behind the palette; the screen's own displayState waits on this
        /// window's displayState before moving on.
        /// </summary>
        AUI_Window window;
        /// <summary>
        /// Editor that receives the selection; Update writes both ObjToCreateType and
        /// levelObjToCreate on it when an entry is clicked.
        /// </summary>
        Screen_Editor editorRef;
        /// <summary>
        /// Sample objects shown in the palette, in the order they were added; that order decides
        /// which entry wins when hitboxes overlap.
        /// </summary>
        List<LevelObject> selectionObjs;

        /// <summary>
        /// Status label at the bottom left of the window; it starts as "init" and changes to
        /// "selected: " plus the ID after a click.
        /// </summary>
        ComponentText selectObjID;

        /// <summary>
        /// Screen-space rectangle tinted blue in Draw to mark the area around the invisible-object
        /// entries.
        /// </summary>
        Rectangle invsObjBounds;

        /// <summary>
        /// Everything is built once here, so the palette's contents and layout are fixed for the
        /// life of the screen.
        /// </summary>
        public Screen_ObjSelect(Screen_Editor EditorRef)
		{
            editorRef = EditorRef;

            // The window's top-left corner is (8, 8), which is why every object position below is
            // written as 8 plus an offset; the window spans x 8 to 312 and y 8 to 172.
            window = new AUI_Window(8, 8, 304, 164);
            // Opening and closing speeds for the background and foreground rectangles; these set
            // how many frames pass before the window reports Opened or Closed.
            window.rec_bkg.speedOpen = 35;
            window.rec_fore.speedOpen = 30;

            window.rec_bkg.speedClosed = 50;
            window.rec_fore.speedClosed = 50;

            // Only the window starts as Opening here; the screen's own displayState is set to
            // Opening in Open.
            window.displayState = DisplayState.Opening;

            // The label sits at (12, 156), which is 16 pixels above the window's bottom edge at y
            // 172.
            selectObjID = new ComponentText("init", new Vector2(8 + 4, 164 - 8), Data.color_hero_android);

            // Each entry is created, given its type through LevelObj_SetType and then placed by
            // setting physics.currentX and currentY; the sprite and hitbox follow those values
            // only after the Align loop further down.
            selectionObjs = new List<LevelObject>();

            // The four vertical pieces form a row at y 17, 20 pixels apart (x 14, 34, 54, 74);
            // after alignment their scale and hitboxes are overridden.
            LevelObject triA = new LevelObject();
            Functions.LevelObj_SetType(triA, ObjID.Vertical_Obj_A_Left);
            triA.physics.currentX = 8 + 6;
            triA.physics.currentY = 8 + 9;

            selectionObjs.Add(triA);

            LevelObject triB = new LevelObject();
            Functions.LevelObj_SetType(triB, ObjID.Vertical_Obj_B_Left);
            triB.physics.currentX = 8 + 26;
            triB.physics.currentY = 8 + 9;

            selectionObjs.Add(triB);

            LevelObject triA2 = new LevelObject();
            Functions.LevelObj_SetType(triA2, ObjID.Vertical_Obj_A_Right);
            triA2.physics.currentX = 8 + 46;
            triA2.physics.currentY = 8 + 9;

            selectionObjs.Add(triA2);

            LevelObject triB2 = new LevelObject();
            Functions.LevelObj_SetType(triB2, ObjID.Vertical_Obj_B_Right);
            triB2.physics.currentX = 8 + 66;
            triB2.physics.currentY = 8 + 9;

            selectionObjs.Add(triB2);

            // Blocks form a column at x 104, with rows at y 28, 44 and, further down, 60 for the
            // 1x3 block.
            LevelObject block1x1 = new LevelObject();
            Functions.LevelObj_SetType(block1x1, ObjID.Block_1x1_Stationary);
            block1x1.physics.currentX = 8 + 96;
            block1x1.physics.currentY = 8 + 20;

            selectionObjs.Add(block1x1);

            LevelObject block1x1_Mobile = new LevelObject();
            Functions.LevelObj_SetType(block1x1_Mobile, ObjID.Block_1x1_Mobile);
            block1x1_Mobile.physics.currentX = 8 + 96;
            block1x1_Mobile.physics.currentY = 8 + 36;

            selectionObjs.Add(block1x1_Mobile);

            // The four linear rope movers form a column at x 120, spaced 16 pixels apart from y 28
            // to 76.
            LevelObject ropeRightThenLeft = new LevelObject();
            Functions.LevelObj_SetType(ropeRightThenLeft, ObjID.RopeMover_RightThenLeft);
            ropeRightThenLeft.physics.currentX = 8 + 112;
            ropeRightThenLeft.physics.currentY = 8 + 20;

            selectionObjs.Add(ropeRightThenLeft);

            LevelObject ropeLeftThenRight = new LevelObject();
            Functions.LevelObj_SetType(ropeLeftThenRight, ObjID.RopeMover_LeftThenRight);
            ropeLeftThenRight.physics.currentX = 8 + 112;
            ropeLeftThenRight.physics.currentY = 8 + 36;

            selectionObjs.Add(ropeLeftThenRight);

            LevelObject ropeUpThenDown = new LevelObject();
            Functions.LevelObj_SetType(ropeUpThenDown, ObjID.RopeMover_UpThenDown);
            ropeUpThenDown.physics.currentX = 8 + 112;
            ropeUpThenDown.physics.currentY = 8 + 52;

            selectionObjs.Add(ropeUpThenDown);

            LevelObject ropeDownThenUp = new LevelObject();
            Functions.LevelObj_SetType(ropeDownThenUp, ObjID.RopeMover_DownThenUp);
            ropeDownThenUp.physics.currentX = 8 + 112;
            ropeDownThenUp.physics.currentY = 8 + 68;

            selectionObjs.Add(ropeDownThenUp);

            // The two circular rope movers form the next column at x 136.
            LevelObject ropeCircleClockwiseUp = new LevelObject();
            Functions.LevelObj_SetType(ropeCircleClockwiseUp, ObjID.RopeMover_ClockwiseUp);
            ropeCircleClockwiseUp.physics.currentX = 8 + 128;
            ropeCircleClockwiseUp.physics.currentY = 8 + 20;

            selectionObjs.Add(ropeCircleClockwiseUp);

            LevelObject ropeCircleCounterClockwiseUp = new LevelObject();
            Functions.LevelObj_SetType(ropeCircleCounterClockwiseUp, ObjID.RopeMover_CounterClockwiseUp);
            ropeCircleCounterClockwiseUp.physics.currentX = 8 + 128;
            ropeCircleCounterClockwiseUp.physics.currentY = 8 + 36;

            selectionObjs.Add(ropeCircleCounterClockwiseUp);

            LevelObject block1x3 = new LevelObject();
            Functions.LevelObj_SetType(block1x3, ObjID.Block_1x3_Stationary);
            block1x3.physics.currentX = 8 + 96;
            block1x3.physics.currentY = 8 + 52;

            selectionObjs.Add(block1x3);

            // The laser blasters share the y 124 row with the scaffolding pieces to their left.
            LevelObject laserBlasterLeft = new LevelObject();
            Functions.LevelObj_SetType(laserBlasterLeft, ObjID.Laser_Blaster_Left);
            laserBlasterLeft.physics.currentX = 8 + 56;
            laserBlasterLeft.physics.currentY = 8 + 116;

            selectionObjs.Add(laserBlasterLeft);

            LevelObject laserBlasterRight = new LevelObject();
            Functions.LevelObj_SetType(laserBlasterRight, ObjID.Laser_Blaster_Right);
            laserBlasterRight.physics.currentX = 8 + 72;
            laserBlasterRight.physics.currentY = 8 + 116;

            selectionObjs.Add(laserBlasterRight);

            // Scaffolding left cap, middle piece and right cap sit 16 pixels apart at x 16, 32 and
            // 48, in the order they join up.
            LevelObject scaffoldingEndLeft = new LevelObject();
            Functions.LevelObj_SetType(scaffoldingEndLeft, ObjID.Scaffolding_EndCap_Left);
            scaffoldingEndLeft.physics.currentX = 8 + 8;
            scaffoldingEndLeft.physics.currentY = 8 + 116;

            selectionObjs.Add(scaffoldingEndLeft);

            LevelObject scaffoldingMidSection = new LevelObject();
            Functions.LevelObj_SetType(scaffoldingMidSection, ObjID.Scaffolding_MidSection);
            scaffoldingMidSection.physics.currentX = 8 + 24;
            scaffoldingMidSection.physics.currentY = 8 + 116;

            selectionObjs.Add(scaffoldingMidSection);

            LevelObject scaffoldingEndRight = new LevelObject();
            Functions.LevelObj_SetType(scaffoldingEndRight, ObjID.Scaffolding_EndCap_Right);
            scaffoldingEndRight.physics.currentX = 8 + 40;
            scaffoldingEndRight.physics.currentY = 8 + 116;

            selectionObjs.Add(scaffoldingEndRight);

            // The exit door starts the row at y 28, which continues rightward with the automated
            // door, the barrel and the dog.
            LevelObject objDoor = new LevelObject();
            Functions.LevelObj_SetType(objDoor, ObjID.ExitDoor);
            objDoor.physics.currentX = 8 + 144;
            objDoor.physics.currentY = 8 + 20;
            selectionObjs.Add(objDoor);

            LevelObject barrier_Horizontal_Closed = new LevelObject();
            Functions.LevelObj_SetType(barrier_Horizontal_Closed, ObjID.Barrier_Horizontal_Closed);
            barrier_Horizontal_Closed.physics.currentX = 8 + 96;
            barrier_Horizontal_Closed.physics.currentY = 8 + 106;
            selectionObjs.Add(barrier_Horizontal_Closed);

            LevelObject barrier_Horizontal_Open = new LevelObject();
            Functions.LevelObj_SetType(barrier_Horizontal_Open, ObjID.Barrier_Horizontal_Open);
            barrier_Horizontal_Open.physics.currentX = 8 + 144;
            barrier_Horizontal_Open.physics.currentY = 8 + 106;
            selectionObjs.Add(barrier_Horizontal_Open);

            LevelObject barrier_Vertical_Closed = new LevelObject();
            Functions.LevelObj_SetType(barrier_Vertical_Closed, ObjID.Barrier_Vertical_Closed);
            barrier_Vertical_Closed.physics.currentX = 8 + 124;
            // Both vertical barriers use an absolute Y of 130 rather than the 8-plus-offset form
            // used elsewhere.
            barrier_Vertical_Closed.physics.currentY = 130;
            selectionObjs.Add(barrier_Vertical_Closed);

            LevelObject barrier_Vertical_Open = new LevelObject();
            Functions.LevelObj_SetType(barrier_Vertical_Open, ObjID.Barrier_Vertical_Open);
            barrier_Vertical_Open.physics.currentX = 8 + 133;
            barrier_Vertical_Open.physics.currentY = 130;
            selectionObjs.Add(barrier_Vertical_Open);

            LevelObject barrier_Keypad = new LevelObject();
            Functions.LevelObj_SetType(barrier_Keypad, ObjID.Barrier_Keypad);
            barrier_Keypad.physics.currentX = 8 + 128;
            barrier_Keypad.physics.currentY = 8 + 84;
            selectionObjs.Add(barrier_Keypad);

            // The terminal at (136, 76) and the keypad barrier at (136, 92) extend the x 136
            // column below the circular movers.
            LevelObject interactiveObj = new LevelObject();
            Functions.LevelObj_SetType(interactiveObj, ObjID.Interactive_Obj_SecretTerminal_Off);
            interactiveObj.physics.currentX = 8 + 128;
            interactiveObj.physics.currentY = 8 + 68;
            selectionObjs.Add(interactiveObj);

            LevelObject mirror = new LevelObject();
            Functions.LevelObj_SetType(mirror, ObjID.Object_Mirror);
            mirror.physics.currentX = 8 + 88;
            mirror.physics.currentY = 8 + 148;
            selectionObjs.Add(mirror);

            LevelObject mine = new LevelObject();
            Functions.LevelObj_SetType(mine, ObjID.Mine_Unarmed);
            mine.physics.currentX = 8 + 112;
            mine.physics.currentY = 8 + 84;
            selectionObjs.Add(mine);

            LevelObject autoDoor = new LevelObject();
            Functions.LevelObj_SetType(autoDoor, ObjID.Object_AutomatedDoor);
            autoDoor.physics.currentX = 8 + 176;
            autoDoor.physics.currentY = 8 + 20;
            selectionObjs.Add(autoDoor);

            LevelObject autoDoor_Keypad = new LevelObject();
            Functions.LevelObj_SetType(autoDoor_Keypad, ObjID.Object_AutomatedDoor_Keypad);
            autoDoor_Keypad.physics.currentX = 8 + 192;
            autoDoor_Keypad.physics.currentY = 8 + 36;
            selectionObjs.Add(autoDoor_Keypad);

            LevelObject barrelBurning = new LevelObject();
            Functions.LevelObj_SetType(barrelBurning, ObjID.Object_BarrelBurning);
            barrelBurning.physics.currentX = 8 + 192;
            barrelBurning.physics.currentY = 8 + 20;
            selectionObjs.Add(barrelBurning);

            LevelObject digiDog = new LevelObject();
            Functions.LevelObj_SetType(digiDog, ObjID.DigiDog);
            digiDog.physics.currentX = 8 + 208;
            digiDog.physics.currentY = 8 + 20;
            selectionObjs.Add(digiDog);

            LevelObject digiDogVendingMachine = new LevelObject();
            Functions.LevelObj_SetType(digiDogVendingMachine, ObjID.Object_DigiDog_VendingMachine);
            digiDogVendingMachine.physics.currentX = 8 + 149;
            digiDogVendingMachine.physics.currentY = 8 + 122;
            selectionObjs.Add(digiDogVendingMachine);

            LevelObject laserTrap = new LevelObject();
            Functions.LevelObj_SetType(laserTrap, ObjID.Laser_Trap_Horizontal);
            laserTrap.physics.currentX = 8 + 192;
            laserTrap.physics.currentY = 8 + 100;
            selectionObjs.Add(laserTrap);

            // The NPC entries form a grid: a row at y 130 from x 184 to 232, one entry at (232,
            // 146), and a row at y 162 from x 184 to 216.
            LevelObject npc_GGArin = new LevelObject();
            Functions.LevelObj_SetType(npc_GGArin, ObjID.NPC_gameGrump_Arin);
            npc_GGArin.physics.currentX = 8 + 176;
            npc_GGArin.physics.currentY = 8 + 122;
            selectionObjs.Add(npc_GGArin);

            LevelObject npc_GGDan = new LevelObject();
            Functions.LevelObj_SetType(npc_GGDan, ObjID.NPC_gameGrump_Dan);
            npc_GGDan.physics.currentX = 8 + 192;
            npc_GGDan.physics.currentY = 8 + 122;
            selectionObjs.Add(npc_GGDan);

            LevelObject npc_facingForward = new LevelObject();
            Functions.LevelObj_SetType(npc_facingForward, ObjID.NPC_FacingForward);
            npc_facingForward.physics.currentX = 8 + 208;
            npc_facingForward.physics.currentY = 8 + 122;
            selectionObjs.Add(npc_facingForward);

            LevelObject npc_facingAway = new LevelObject();
            Functions.LevelObj_SetType(npc_facingAway, ObjID.NPC_FacingAway);
            npc_facingAway.physics.currentX = 8 + 224;
            npc_facingAway.physics.currentY = 8 + 122;
            selectionObjs.Add(npc_facingAway);

            LevelObject npc_asiaCook = new LevelObject();
            Functions.LevelObj_SetType(npc_asiaCook, ObjID.NPC_AsianCook);
            npc_asiaCook.physics.currentX = 8 + 224;
            npc_asiaCook.physics.currentY = 8 + 138;
            selectionObjs.Add(npc_asiaCook);

            LevelObject npc_receptionist = new LevelObject();
            Functions.LevelObj_SetType(npc_receptionist, ObjID.NPC_Receptionist_Green);
            npc_receptionist.physics.currentX = 8 + 176;
            npc_receptionist.physics.currentY = 8 + 154;
            selectionObjs.Add(npc_receptionist);

            LevelObject npc_blueReceptionist = new LevelObject();
            Functions.LevelObj_SetType(npc_blueReceptionist, ObjID.NPC_Receptionist_Blue);
            npc_blueReceptionist.physics.currentX = 8 + 192;
            npc_blueReceptionist.physics.currentY = 8 + 154;
            selectionObjs.Add(npc_blueReceptionist);

            LevelObject npc_orangeReceptionist = new LevelObject();
            Functions.LevelObj_SetType(npc_orangeReceptionist, ObjID.NPC_Receptionist_Orange);
            npc_orangeReceptionist.physics.currentX = 8 + 208;
            npc_orangeReceptionist.physics.currentY = 8 + 154;
            selectionObjs.Add(npc_orangeReceptionist);

            // Platform pieces sit in a row at y 132, with the left end at x 20 and the right end
            // at x 116.
            LevelObject platformLeft = new LevelObject();
            Functions.LevelObj_SetType(platformLeft, ObjID.Platform_Left);
            platformLeft.physics.currentX = 8 + 12;
            platformLeft.physics.currentY = 8 + 124;
            selectionObjs.Add(platformLeft);

            LevelObject platformMid1 = new LevelObject();
            Functions.LevelObj_SetType(platformMid1, ObjID.Platform_Midx1);
            platformMid1.physics.currentX = 8 + 28;
            platformMid1.physics.currentY = 8 + 124;
            selectionObjs.Add(platformMid1);

            LevelObject platformMid4 = new LevelObject();
            Functions.LevelObj_SetType(platformMid4, ObjID.Platform_Midx4);
            platformMid4.physics.currentX = 8 + 44;
            platformMid4.physics.currentY = 8 + 124;
            selectionObjs.Add(platformMid4);

            LevelObject platformRight = new LevelObject();
            Functions.LevelObj_SetType(platformRight, ObjID.Platform_Right);
            platformRight.physics.currentX = 8 + 108;
            platformRight.physics.currentY = 8 + 124;
            selectionObjs.Add(platformRight);

            // The four boosters are placed at the lower left; each one has its own Y value rather
            // than a shared row.
            LevelObject boosterUp = new LevelObject();
            Functions.LevelObj_SetType(boosterUp, ObjID.Object_Booster_Up);
            boosterUp.physics.currentX = 8 + 12;
            boosterUp.physics.currentY = 8 + 148;
            selectionObjs.Add(boosterUp);

            LevelObject boosterDown = new LevelObject();
            Functions.LevelObj_SetType(boosterDown, ObjID.Object_Booster_Down);
            boosterDown.physics.currentX = 8 + 28;
            boosterDown.physics.currentY = 8 + 132;
            selectionObjs.Add(boosterDown);

            LevelObject boosterLeft = new LevelObject();
            Functions.LevelObj_SetType(boosterLeft, ObjID.Object_Booster_Left);
            boosterLeft.physics.currentX = 8 + 56;
            boosterLeft.physics.currentY = 8 + 140;
            selectionObjs.Add(boosterLeft);

            LevelObject boosterRight = new LevelObject();
            Functions.LevelObj_SetType(boosterRight, ObjID.Object_Booster_Right);
            boosterRight.physics.currentX = 8 + 60;
            boosterRight.physics.currentY = 8 + 140;
            selectionObjs.Add(boosterRight);

            // Guard door, enemies, the boss and the guns fill the upper right of the window, from
            // x 224 to 304.
            LevelObject guardDoor = new LevelObject();
            Functions.LevelObj_SetType(guardDoor, ObjID.GuardDoor);
            guardDoor.physics.currentX = 8 + 250;
            guardDoor.physics.currentY = 8 + 23;
            selectionObjs.Add(guardDoor);

            LevelObject enemy_Drone = new LevelObject();
            Functions.LevelObj_SetType(enemy_Drone, ObjID.Enemy_Drone);
            enemy_Drone.physics.currentX = 8 + 280;
            enemy_Drone.physics.currentY = 8 + 20;
            selectionObjs.Add(enemy_Drone);

            LevelObject enemy_scientist = new LevelObject();
            Functions.LevelObj_SetType(enemy_scientist, ObjID.Enemy_Scientist);
            enemy_scientist.physics.currentX = 8 + 268;
            enemy_scientist.physics.currentY = 8 + 24;
            selectionObjs.Add(enemy_scientist);

            LevelObject enemy_soldier = new LevelObject();
            Functions.LevelObj_SetType(enemy_soldier, ObjID.Enemy_Soldier);
            enemy_soldier.physics.currentX = 8 + 296;
            enemy_soldier.physics.currentY = 8 + 24;
            selectionObjs.Add(enemy_soldier);

            LevelObject boss_CopCar = new LevelObject();
            Functions.LevelObj_SetType(boss_CopCar, ObjID.Boss_CopCar);
            boss_CopCar.physics.currentX = 8 + 276;
            boss_CopCar.physics.currentY = 8 + 60;
            selectionObjs.Add(boss_CopCar);

            LevelObject enemy_Minitank = new LevelObject();
            Functions.LevelObj_SetType(enemy_Minitank, ObjID.Enemy_Minitank);
            enemy_Minitank.physics.currentX = 8 + 219;
            enemy_Minitank.physics.currentY = 8 + 24;
            selectionObjs.Add(enemy_Minitank);

            LevelObject minigun_Left = new LevelObject();
            Functions.LevelObj_SetType(minigun_Left, ObjID.Minigun_Left);
            minigun_Left.physics.currentX = 8 + 216;
            minigun_Left.physics.currentY = 8 + 60;
            selectionObjs.Add(minigun_Left);

            LevelObject minigun_Right = new LevelObject();
            Functions.LevelObj_SetType(minigun_Right, ObjID.Minigun_Right);
            minigun_Right.physics.currentX = 8 + 216;
            minigun_Right.physics.currentY = 8 + 80;
            selectionObjs.Add(minigun_Right);

            LevelObject laserCannon_Left = new LevelObject();
            Functions.LevelObj_SetType(laserCannon_Left, ObjID.Laser_Cannon_Left);
            laserCannon_Left.physics.currentX = 8 + 244;
            laserCannon_Left.physics.currentY = 8 + 60;
            selectionObjs.Add(laserCannon_Left);

            LevelObject laserCannon_Right = new LevelObject();
            Functions.LevelObj_SetType(laserCannon_Right, ObjID.Laser_Cannon_Right);
            laserCannon_Right.physics.currentX = 8 + 244;
            laserCannon_Right.physics.currentY = 8 + 80;
            selectionObjs.Add(laserCannon_Right);

            // The two explosives sit at x 152 and 168 with different Y values, which are kept as
            // written.
            LevelObject bombSmall = new LevelObject();
            Functions.LevelObj_SetType(bombSmall, ObjID.Object_Explosive_Sm);
            bombSmall.physics.currentX = 8 + 144;
            bombSmall.physics.currentY = 8 + 84;
            selectionObjs.Add(bombSmall);

            LevelObject bombBig = new LevelObject();
            Functions.LevelObj_SetType(bombBig, ObjID.Object_Explosive_Big);
            bombBig.physics.currentX = 8 + 160;
            bombBig.physics.currentY = 8 + 76;
            selectionObjs.Add(bombBig);

            // The invisible-object entries are clustered at the lower right, at x 240 to 300 and y
            // 120 to 168, around the area that invsObjBounds tints.
            LevelObject invisObj1x1 = new LevelObject();
            Functions.LevelObj_SetType(invisObj1x1, ObjID.Object_Invisible_1x1);
            invisObj1x1.physics.currentX = 8 + 260;
            invisObj1x1.physics.currentY = 8 + 160;
            selectionObjs.Add(invisObj1x1);

            LevelObject invisObj1x2 = new LevelObject();
            Functions.LevelObj_SetType(invisObj1x2, ObjID.Object_Invisible_1x2);
            invisObj1x2.physics.currentX = 8 + 292;
            invisObj1x2.physics.currentY = 8 + 144;
            selectionObjs.Add(invisObj1x2);

            LevelObject invisObj1x3 = new LevelObject();
            Functions.LevelObj_SetType(invisObj1x3, ObjID.Object_Invisible_1x3);
            invisObj1x3.physics.currentX = 8 + 244;
            invisObj1x3.physics.currentY = 8 + 128;
            selectionObjs.Add(invisObj1x3);

            LevelObject invisObj3x1 = new LevelObject();
            Functions.LevelObj_SetType(invisObj3x1, ObjID.Object_Invisible_3x1);
            invisObj3x1.physics.currentX = 8 + 260;
            invisObj3x1.physics.currentY = 8 + 128;
            selectionObjs.Add(invisObj3x1);

            LevelObject invisObj2x1 = new LevelObject();
            Functions.LevelObj_SetType(invisObj2x1, ObjID.Object_Invisible_2x1);
            invisObj2x1.physics.currentX = 8 + 260;
            invisObj2x1.physics.currentY = 8 + 144;
            selectionObjs.Add(invisObj2x1);

            LevelObject invisObj8x1 = new LevelObject();
            Functions.LevelObj_SetType(invisObj8x1, ObjID.Object_Invisible_8x1);
            invisObj8x1.physics.currentX = 8 + 244;
            invisObj8x1.physics.currentY = 8 + 112;
            selectionObjs.Add(invisObj8x1);

            LevelObject invisObjHalfx3 = new LevelObject();
            Functions.LevelObj_SetType(invisObjHalfx3, ObjID.Object_Invisible_Halfx3);
            invisObjHalfx3.physics.currentX = 8 + 232;
            invisObjHalfx3.physics.currentY = 8 + 112;
            selectionObjs.Add(invisObjHalfx3);

            LevelObject invisObj1x6 = new LevelObject();
            Functions.LevelObj_SetType(invisObj1x6, ObjID.Object_Invisible_1x6);
            invisObj1x6.physics.currentX = 8 + 278;
            invisObj1x6.physics.currentY = 8 + 160;
            selectionObjs.Add(invisObj1x6);

            // This covers x 244 to 307 and y 104 to 167; it is only drawn and is never used for
            // hit tests.
            invsObjBounds = new Rectangle(244, 104, 64, 64);

            // This runs after every entry is placed, so each sprite and hitbox is aligned to its
            // final physics position; entries added after this loop would not be aligned.
            for (i = 0; i < selectionObjs.Count; i++)
            {
                Functions.Align(selectionObjs[i].sprite, selectionObjs[i].hitbox, selectionObjs[i].physics);
            }

            // This comes after the Align loop, so the scale and hitbox set here are not replaced
            // by alignment. Each vertical piece is drawn at 0.30 scale and gets a fixed 19 by 96
            // hitbox, offset 2 pixels left and 5 pixels up from the aligned sprite position.
            triA.sprite.scale = .30f;
            triA.hitbox.X = (int)triA.sprite.X - 2;
            triA.hitbox.Y = (int)triA.sprite.Y - 5;
            triA.hitbox.Width = 19;
            triA.hitbox.Height = 96;

            triB.sprite.scale = .30f;
            triB.hitbox.X = (int)triB.sprite.X - 2;
            triB.hitbox.Y = (int)triB.sprite.Y - 5;
            triB.hitbox.Width = 19;
            triB.hitbox.Height = 96;

            triA2.sprite.scale = .30f;
            triA2.hitbox.X = (int)triA2.sprite.X - 2;
            triA2.hitbox.Y = (int)triA2.sprite.Y - 5;
            triA2.hitbox.Width = 19;
            triA2.hitbox.Height = 96;

            triB2.sprite.scale = .30f;
            triB2.hitbox.X = (int)triB2.sprite.X - 2;
            triB2.hitbox.Y = (int)triB2.sprite.Y - 5;
            triB2.hitbox.Width = 19;
            triB2.hitbox.Height = 96;
        }

		/// <summary>
		/// Starts the screen opening; Update moves it to Opened once the window reports Opened.
		/// </summary>
		public override void Open()
		{
            displayState = DisplayState.Opening;

			// The background rectangle is opened separately from the window after the window's own
			// Open call.
			window.Open();
            window.rec_bkg.Open();
		}

		/// <summary>
		/// exitAction is set to ExitScreen, and the screen then waits in Closing for the window to
		/// finish its closing animation.
		/// </summary>
		public override void Close(ExitAction EA)
		{
            exitAction = ExitAction.ExitScreen;

            displayState = DisplayState.Closing;

            // Only the window is told to close; Update watches its displayState to decide when the
            // screen becomes Closed.
            window.Close();
		}

		/// <summary>
		/// Each frame the window is advanced first, then the screen's state decides whether to
		/// wait, handle input or remove itself.
		/// </summary>
		public override void Update()
		{
			// This runs before the switch so that the window state checked below is up to date for
			// this frame.
			window.Update();

            switch (displayState)
			{
                // The screen stays in Opening, with no input or object drawing, until the window's
                // animation reports Opened.
                case DisplayState.Opening:
                    if (window.displayState == DisplayState.Opened)
                    {
                        displayState = DisplayState.Opened;
                    }
				break;

                case DisplayState.Opened:
                    // The palette is shown only while Left Shift is held. On the first Opened
                    // frame without Shift, Close switches the state to Closing, but the loop below
                    // still runs for the rest of that frame.
                    if (!Input.currentKeyboardState.IsKeyDown(Keys.LeftShift) && displayState == DisplayState.Opened)
                    {
                        Close(ExitAction.ExitScreen);
                    }

                    // Every entry is animated and tested against the cursor in screen coordinates,
                    // because the entries were placed at absolute screen positions.
                    for (i = 0; i < selectionObjs.Count; i++)
                    {
                        Functions.Animation_Update(selectionObjs[i].anim, selectionObjs[i].sprite);

                        // Alpha is reset to half every frame, so only an entry hovered this frame
                        // is drawn fully opaque.
                        selectionObjs[i].sprite.alpha = .5f;

                        // The hover test uses the hitbox rather than the sprite, so the enlarged
                        // hitboxes of the vertical pieces decide when those entries are hit.
                        if (Functions.Contains(selectionObjs[i].hitbox, Input.cursorPos_Screen.X, Input.cursorPos_Screen.Y))
                        {
                            selectionObjs[i].sprite.alpha = 1;

                            // The loop does not stop on a match, so if several hitboxes contain
                            // the cursor on a click, each one writes the editor in turn. The entry
                            // added latest to the list is the one left selected.
                            if (Input.IsNewLeftClick())
                            {
                                // Stores the chosen type on the editor so later placements use it.
                                editorRef.ObjToCreateType = selectionObjs[i].ID;

                                // Retypes the editor's existing preview object in place instead of
                                // creating a new object.
                                Functions.LevelObj_SetType(editorRef.levelObjToCreate, selectionObjs[i].ID);

                                // The label shows the enum's name, for example "selected:
                                // ExitDoor".
                                selectObjID.text = "selected: " + selectionObjs[i].ID;
                            }
                        }
                    }
                break;

                // The screen waits until the window finishes its closing animation before it
                // counts as Closed.
                case DisplayState.Closing:
                    if (window.displayState == DisplayState.Closed)
                    {
                        displayState = DisplayState.Closed;
                    }
				break;

                case DisplayState.Closed:
                    // Once the screen is removed from ScreenManager, it is no longer part of the
                    // screen list, so reopening the palette needs Open or a new instance.
                    ScreenManager.RemoveScreen(this);
				break;
			}
		}

		/// <summary>
		/// Draws the window in every state, but draws the entries, hover outlines, label and blue
		/// tint only while the screen is Opened.
		/// </summary>
		public override void Draw()
		{
			// Deferred sorting draws items in call order, so later draws cover earlier ones.
			// AlphaBlend honors the sprite alpha set in Update, and PointClamp keeps the pixel art
			// sharp when scaled.
			Data.SB.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.PointClamp, null, null, null, null);

            // The window is drawn first so everything after it appears on top.
            window.Draw();

            // Entries are hidden while the window animates, so they never appear outside a fully
            // open frame.
            if (displayState == DisplayState.Opened)
            {
                for (i = 0; i < selectionObjs.Count; i++)
                {
                    Functions.Draw(selectionObjs[i].sprite);

                    // The same hitbox test used in Update outlines the hovered entry, so the
                    // highlight matches what a click would select.
                    if (Functions.Contains(selectionObjs[i].hitbox, Input.cursorPos_Screen.X, Input.cursorPos_Screen.Y))
                    {
                        Functions.Draw(selectionObjs[i].hitbox);
                    }

                    Functions.Draw(selectObjID);
                }

                // The tint is drawn after the entries and covers the invisible-object area;
                // Color.Blue multiplied by 0.30 scales all four channels, which gives a 30 percent
                // blue overlay under AlphaBlend.
                Data.SB.Draw(Data.lineTexture, invsObjBounds, Color.Blue * .30f);
            }

			// End flushes every deferred draw from this Begin in submission order.
			Data.SB.End();
		}
	}
}
