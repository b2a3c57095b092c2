/*
 * Runs an in-game level editor on top of Screen_Level. Holding Space shows a six-button radial
 * menu that switches between playtesting, saving, reloading and three edit modes. In the edit
 * modes, Update pauses play and routes mouse input to grabbing, dragging, duplicating and deleting
 * pooled level objects, background sprites or cloth curtains; the camera pans with W/A/S/D.
 * Playtest mode hands the frame to the base level update instead. Edits act directly on the shared
 * Pool collections, and SaveLevel reads those same collections back out as a generated C# class
 * whose Load method replays the spawn calls.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Math = System.Math;

namespace BeautifulDemo
{
    public class Screen_Editor : Screen_Level
    {
        /// <summary>
        /// Loop counter shared by every loop in the class, including the collectors and
        /// DeleteCloth. A method that uses it must not be called from inside another loop over i.
        /// DeleteCloth returns straight after its recursive call, so the caller's value of i is
        /// never read again.
        /// </summary>
        private int i;
        private ComponentText editingTxt;
        /// <summary>
        /// Decides which branch of Update runs each frame. It is changed only by clicks on the
        /// radial buttons.
        /// </summary>
        private EditorState editorState = Data.initEditorState;
        /// <summary>
        /// True while Space is held. Every edit mode returns early while it is set, so a click on a
        /// radial button is never also taken as a grab, spawn or curtain drag.
        /// </summary>
        private bool radialOpen;

        /// <summary>
        /// Shared width for all six radial buttons. Their x positions (64/48/64 on the left,
        /// 176/192/176 on the right) push the middle row 16 pixels outward, which gives the arc
        /// shape.
        /// </summary>
        private int btnWidth = 80;
        public List<AUI_Base> aui_instances;
        public Color aui_color;

        /// <summary>
        /// Each radial button's opened background rectangle is hit-tested in screen coordinates in
        /// Update, so these references must stay the same objects that are held in aui_instances.
        /// </summary>
        private AUI_Button radial_TopLeft_Playtest;
        private AUI_Button radial_MidLeft_saveLevel;
        private AUI_Button radial_BotLeft_reloadLevel;
        private AUI_Button radial_TopRight_editCloth;
        private AUI_Button radial_MidRight_editObj;
        private AUI_Button radial_BotRight_editSprites;

        /// <summary>
        /// Object being dragged in EditObjs. It is non-null only between a new left click over an
        /// object and the frame the left button is released.
        /// </summary>
        private LevelObject grabbedObj;
        private LevelSpriteObject grabbedSprite;
        private AUI_Window helpWindow;
        private ComponentText helpText;

        /// <summary>
        /// Set on a new left click in EditCloth and cleared on any frame the left button is up.
        /// Draw shows the drag rectangle only while it is set.
        /// </summary>
        private bool creatingACurtain;
        /// <summary>
        /// Drag rectangle in screen pixels. X,Y is where the click started, and W,H is the cursor
        /// offset from it, which is negative when dragging up or left.
        /// </summary>
        private Int4 clothCreationRec = new Int4(32, 32, 32, 100);
        /// <summary>
        /// Fixed 10x10 box that is recentred on the world cursor every EditCloth frame. Any curtain
        /// with a point inside it is deleted on scroll.
        /// </summary>
        private Int4 clothDeletionRec = new Int4(-64, -64, 10, 10);
        /// <summary>
        /// Scratch values for converting the drag rectangle into a Spawn_Curtain call.
        /// </summary>
        private int xWorldPos, yWorldPos, clothWidth, clothHeight;

        /// <summary>
        /// Type used for right-click spawns in EditObjs. A left-click grab overwrites it with the
        /// grabbed object's ID, so the last grabbed object is the one that gets duplicated.
        /// </summary>
        public ObjID ObjToCreateType = ObjID.Block_1x1_Stationary;
        /// <summary>
        /// Half-transparent preview that follows the cursor in EditObjs. Its mobile flag chooses
        /// the mobile or stationary spawn call.
        /// </summary>
        public LevelObject levelObjToCreate;

        public SpriteID SpriteToCreateType = SpriteID.Sky_Sprite_1;
        /// <summary>
        /// Cursor-to-sprite distance taken at grab time, so a dragged sprite keeps its place under
        /// the cursor instead of jumping its corner to it.
        /// </summary>
        public Vector2 grabSpriteOffset;

        /// <summary>
        /// Passed as the last two Spawn_Curtain arguments for curtains drawn here.
        /// CollectClothObjects writes saved curtains' pinBottom and pinTop back in the same order.
        /// </summary>
        public bool pinNewCurtainBottomPMs;
        public bool pinNewCurtainTopAll;

        public Screen_Editor()
        {
            // Two debug displays stacked at x 272; the second is shortened to 46 pixels high.
            debug1 = new DebugDisplay(272, 0);
            debug2 = new DebugDisplay(272, 50);
            debug2.menuRec.size.Y = 46;

            editingTxt = new ComponentText("init", new Vector2(5, 0), Data.color_hero_android);
            // Help panel spans the full game width below the radial buttons. Equal open and close
            // speeds of 30 on both rectangles make it appear and vanish at the same rate.
            helpWindow = new AUI_Window(0, 132, Data.GameWidth, 48);
            helpWindow.rec_bkg.speedOpen = 30;
            helpWindow.rec_bkg.speedClosed = 30;
            helpWindow.rec_fore.speedOpen = 30;
            helpWindow.rec_fore.speedClosed = 30;

            // The help text sits at y 131, just over the help window. It is not in aui_instances;
            // OpenRadial and CloseRadial show and hide it by setting its alpha to 1 or 0.
            helpText = new ComponentText(
                "left mouse btn: grab/drag objs, drag to create cloth. " +
                "\nright mouse btn: duplicate last grabbed/selected obj. " +
                "\nscroll wheel deletes any objs/cloth under cursor. " +
                "\nhold left shift in editobj mode to display obj selection screen. " +
                "\nw.a.s.d. keys move camera while editing objs/cloth.",
                new Vector2(4, 131), Color.White * 0.5f);
        }

        public override void Open()
        {
            // Screen_Level's own opening runs first, and the editor UI is then rebuilt from
            // scratch. Each Open gives a fresh aui_instances list and new button objects.
            base.Open();

            aui_color = Data.color_hero_android;
            Color overColor = Color.White;

            aui_instances = new List<AUI_Base>();
            radial_TopLeft_Playtest = new AUI_Button(64, 58, btnWidth, "playtest");
            // Normal, normal-text and hover colours all use aui_color, and only the hover text
            // switches to white, so hovering a button shows as white text.
            radial_TopLeft_Playtest.color_normal = aui_color;
            radial_TopLeft_Playtest.color_normal_text = aui_color;
            radial_TopLeft_Playtest.color_over = aui_color;
            radial_TopLeft_Playtest.color_over_text = overColor;
            aui_instances.Add(radial_TopLeft_Playtest);

            radial_MidLeft_saveLevel = new AUI_Button(48, 82, btnWidth, "save level");
            radial_MidLeft_saveLevel.color_normal = aui_color;
            radial_MidLeft_saveLevel.color_normal_text = aui_color;
            radial_MidLeft_saveLevel.color_over = aui_color;
            radial_MidLeft_saveLevel.color_over_text = overColor;
            aui_instances.Add(radial_MidLeft_saveLevel);

            radial_BotLeft_reloadLevel = new AUI_Button(64, 106, btnWidth, "reload level");
            radial_BotLeft_reloadLevel.color_normal = aui_color;
            radial_BotLeft_reloadLevel.color_normal_text = aui_color;
            radial_BotLeft_reloadLevel.color_over = aui_color;
            radial_BotLeft_reloadLevel.color_over_text = overColor;
            aui_instances.Add(radial_BotLeft_reloadLevel);

            radial_TopRight_editCloth = new AUI_Button(176, 58, btnWidth, "edit cloth");
            radial_TopRight_editCloth.color_normal = aui_color;
            radial_TopRight_editCloth.color_normal_text = aui_color;
            radial_TopRight_editCloth.color_over = aui_color;
            radial_TopRight_editCloth.color_over_text = overColor;
            aui_instances.Add(radial_TopRight_editCloth);

            radial_MidRight_editObj = new AUI_Button(192, 82, btnWidth, "edit objs");
            radial_MidRight_editObj.color_normal = aui_color;
            radial_MidRight_editObj.color_normal_text = aui_color;
            radial_MidRight_editObj.color_over = aui_color;
            radial_MidRight_editObj.color_over_text = overColor;
            aui_instances.Add(radial_MidRight_editObj);

            radial_BotRight_editSprites = new AUI_Button(176, 106, btnWidth, "edit sprites");
            radial_BotRight_editSprites.color_normal = aui_color;
            radial_BotRight_editSprites.color_normal_text = aui_color;
            radial_BotRight_editSprites.color_over = aui_color;
            radial_BotRight_editSprites.color_over_text = overColor;
            aui_instances.Add(radial_BotRight_editSprites);

            // radialOpen starts false, so OpenRadial's guard lets its Open calls run. CloseRadial
            // then sets the flag back to false and closes every button, so the editor starts with
            // the radial hidden.
            OpenRadial();
            CloseRadial();
            helpWindow.Open();

            // The preview object starts at 64,64 with half alpha. Its position is replaced by the
            // cursor-following code on the first EditObjs frame.
            levelObjToCreate = new LevelObject();
            Functions.LevelObj_SetType(levelObjToCreate, ObjToCreateType);
            levelObjToCreate.physics.currentX = 64;
            levelObjToCreate.physics.currentY = 64;
            levelObjToCreate.sprite.alpha = 0.5f;
        }

        public override void Close(ExitAction EA)
        {
        }

        public override void Update()
        {
            if (Input.currentKeyboardState.IsKeyDown(Keys.Space))
            {
                // Runs every frame while Space is held, but OpenRadial's guard makes the button
                // Open calls happen only on the frame the flag flips. CloseRadial has no such
                // guard, so Close is sent every frame Space is up.
                OpenRadial();
            }
            else
            {
                CloseRadial();
            }

            //---------------------------------------------------
            //update augmented user interface instances

            for (i = 0; i < aui_instances.Count; i++)
            {
                // Buttons are updated before the click test below, so hover and open state reflect
                // the current frame.
                aui_instances[i].Update();
            }

            //---------------------------------------------------
            //handle radial screen left mouse button clicks

            if (Input.IsNewLeftClick() && radialOpen)
            {
                // Every button is tested with its own if rather than else-if. The click area is
                // the button's opened background rectangle compared against the screen-space
                // cursor, so panning the camera does not move the targets.
                if (Functions.Contains(radial_TopLeft_Playtest.window.rec_bkg.openedRec, Input.cursorPos_Screen.X, Input.cursorPos_Screen.Y))
                {
                    editorState = EditorState.Playtest;
                    // The label change stays after leaving Playtest, because only Open recreates
                    // this button with its original text.
                    radial_TopLeft_Playtest.text.text = "playtesting";
                    radial_TopLeft_Playtest.CenterText();
                }
                if (Functions.Contains(radial_MidLeft_saveLevel.window.rec_bkg.openedRec, Input.cursorPos_Screen.X, Input.cursorPos_Screen.Y))
                {
                    Debug.WriteLine("saving level data..");
                    // Saves whatever the editor has changed in the pools right now, whichever edit
                    // mode is active.
                    SaveLevel();
                }
                if (Functions.Contains(radial_BotLeft_reloadLevel.window.rec_bkg.openedRec, Input.cursorPos_Screen.X, Input.cursorPos_Screen.Y))
                {
                    // Reloads through Screen_Level's Open without leaving the current editor
                    // state. If an edit mode is active, the next frame sets Data.Paused back to
                    // true.
                    ReloadEditorLevel();
                }
                if (Functions.Contains(radial_MidRight_editObj.window.rec_bkg.openedRec, Input.cursorPos_Screen.X, Input.cursorPos_Screen.Y))
                {
                    editorState = EditorState.EditObjs;
                }
                if (Functions.Contains(radial_TopRight_editCloth.window.rec_bkg.openedRec, Input.cursorPos_Screen.X, Input.cursorPos_Screen.Y))
                {
                    editorState = EditorState.EditCloth;
                }
                if (Functions.Contains(radial_BotRight_editSprites.window.rec_bkg.openedRec, Input.cursorPos_Screen.X, Input.cursorPos_Screen.Y))
                {
                    editorState = EditorState.EditSprites;
                }
            }

            //---------------------------------------------------

            helpWindow.Update();
            // Status line such as "lvl3: EditObjs"; the state name comes from the enum's ToString.
            editingTxt.text = "lvl" + Data.levelIndex + ": " + editorState;

            //decide what type of editor update to run

            if (editorState == EditorState.Playtest)
            {
                // Playtest runs the normal level update and returns here. None of the editor input
                // or the W/A/S/D camera code below runs while playtesting, but the radial handling
                // above still does, which is how you get back to an edit mode.
                Data.Paused = false;
                base.Update();
                return;
            }

            // Every edit-mode frame forces the pause flag on and the screen fully shown with no
            // fade, so a reload or a fade in progress cannot leave the editor half faded.
            Data.Paused = true;
            fadeAlpha = 0f;
            displayState = DisplayState.Opened;

            if (Input.IsNewKeyPress(Keys.F1))
            {
                Functions.DrawHitboxesToggle();
            }
            if (Input.IsNewKeyPress(Keys.F3))
            {
                if (Data.DrawSprites)
                {
                    Data.DrawSprites = false;
                }
                else
                {
                    Data.DrawSprites = true;
                }
            }

            //---------------------------------------------------
            //editor state: EditObjects

            if (editorState == EditorState.EditObjs)
            {
                // Returning here also skips the camera code at the end of Update, so the camera
                // does not move while the radial is open.
                if (radialOpen)
                {
                    return;
                }

                if (Input.IsNewLeftClick()) //try to select and grab an object to move it around
                {
                    // Stationary objects are scanned before mobile ones, and the grabbedObj ==
                    // null test keeps the first hit. Where objects overlap, the stationary object
                    // with the lowest pool index is the one grabbed.
                    for (i = 0; i < Pool.Objects_StationaryCount; i++)
                    {
                        if (Pool.Objects_Stationary[i].active &&
                            Functions.Contains(Pool.Objects_Stationary[i].hitbox, Input.cursorPos_World.X, Input.cursorPos_World.Y) &&
                            grabbedObj == null)
                        {
                            grabbedObj = Pool.Objects_Stationary[i];
                            ObjToCreateType = grabbedObj.ID;
                            // Copying the grabbed type into the preview keeps the preview, and the
                            // mobile-or-stationary choice for the next right-click, in step with
                            // the last grab.
                            Functions.LevelObj_SetType(levelObjToCreate, ObjToCreateType);
                        }
                    }
                    for (i = 0; i < Pool.Objects_MobileCount; i++)
                    {
                        if (Pool.Objects_Mobile[i].active &&
                            Functions.Contains(Pool.Objects_Mobile[i].hitbox, Input.cursorPos_World.X, Input.cursorPos_World.Y) &&
                            grabbedObj == null)
                        {
                            grabbedObj = Pool.Objects_Mobile[i];
                            ObjToCreateType = grabbedObj.ID;
                            Functions.LevelObj_SetType(levelObjToCreate, ObjToCreateType);
                        }
                    }
                }

                if (Input.currentMouseState.LeftButton == ButtonState.Pressed && grabbedObj != null) //drag grabbed object around
                {
                    // The +8/+16 offset places the object relative to the cursor, using the same
                    // offset as the preview and the right-click spawn, so a dragged object lands
                    // where the preview showed.
                    grabbedObj.physics.currentX = Input.cursorPos_World.X + 8;
                    grabbedObj.physics.currentY = Input.cursorPos_World.Y + 16;
                    Functions.AlignToGrid(grabbedObj.physics);
                    // spawnPos is copied from the grid-aligned position; SaveLevel writes
                    // spawnPos, not the live physics position. Without this a moved object would
                    // save at its old place.
                    grabbedObj.spawnPos.X = grabbedObj.physics.currentX; //update object spawn position
                    grabbedObj.spawnPos.Y = grabbedObj.physics.currentY;
                    Functions.Align(grabbedObj.physics, (int)grabbedObj.physics.currentX, (int)grabbedObj.physics.currentY);
                    Functions.Align(grabbedObj.sprite, grabbedObj.hitbox, grabbedObj.physics);
                }

                if (Input.currentMouseState.LeftButton == ButtonState.Released && grabbedObj != null) //release grabObj
                {
                    // Release is checked by the held state rather than an edge, so the grab also
                    // ends if the button is found up on any frame.
                    grabbedObj = null;
                }

                if (Input.IsNewRightClick()) //spawn new obj of same type as last grabbed/duped object
                {
                    Point pos = new Point(
                        (int)Input.cursorPos_World.X + 8,
                        (int)Input.cursorPos_World.Y + 16);
                    // Integer divide then multiply snaps down to a multiple of 8. Cursor (13,21)
                    // gives (21,37), then (2,4), then (16,32). The division truncates toward zero,
                    // so a negative sum such as -5 becomes 0, not -8.
                    pos.X /= 8;
                    pos.Y /= 8;
                    pos.X *= 8;
                    pos.Y *= 8;

                    // The spawn call is chosen by the preview's mobile flag, not by which pool the
                    // last grabbed object came from.
                    if (levelObjToCreate.mobile)
                    {
                        Functions.Spawn_LevelObj_Mobile(pos.X, pos.Y, ObjToCreateType);
                    }
                    else
                    {
                        Functions.Spawn_LevelObj_Stationary(pos.X, pos.Y, ObjToCreateType);
                    }
                }

                if (Input.IsScrollWheelMoving()) //delete obj under cursor if any
                {
                    // Any scroll movement, in either direction, deactivates every matching object
                    // under the cursor, not just one. Objects are only marked inactive, and every
                    // pool loop here (grab, delete, save) skips inactive entries.
                    for (i = 0; i < Pool.Objects_StationaryCount; i++)
                    {
                        if (Pool.Objects_Stationary[i].active &&
                            Functions.Contains(Pool.Objects_Stationary[i].hitbox, Input.cursorPos_World.X, Input.cursorPos_World.Y) &&
                            Pool.Objects_Stationary[i].ID != ObjID.Hero_Android)
                        {
                            Pool.Objects_Stationary[i].active = false;
                        }
                    }
                    for (i = 0; i < Pool.Objects_MobileCount; i++)
                    {
                        if (Pool.Objects_Mobile[i].active &&
                            Functions.Contains(Pool.Objects_Mobile[i].hitbox, Input.cursorPos_World.X, Input.cursorPos_World.Y))
                        {
                            Pool.Objects_Mobile[i].active = false;
                        }
                    }
                }

                //update the next spawned object based on bottom-right corner with mouse cursor

                levelObjToCreate.physics.currentX = Input.cursorPos_World.X + 8;
                // The preview tracks the same cursor offset and grid alignment as a dragged
                // object, so it shows exactly where a right-click or drag would put one.
                levelObjToCreate.physics.currentY = Input.cursorPos_World.Y + 16;
                Functions.AlignToGrid(levelObjToCreate.physics);
                Functions.Align(levelObjToCreate.sprite, levelObjToCreate.hitbox, levelObjToCreate.physics);

                //extra functions --> show object selection/drawing screen

                if (Input.IsNewKeyPress(Keys.LeftShift))
                {
                    // Passes this editor to the selection screen, which is pushed on top of the
                    // editor.
                    ScreenManager.AddScreen(new Screen_ObjSelect(this));
                }
            }

            //---------------------------------------------------
            //editor state: EditCloth

            else if (editorState == EditorState.EditCloth)
            {
                // Same early return as EditObjs: no curtain drawing, deletion or camera movement
                // while the radial is open.
                if (radialOpen) return;

                //create a drawing rectangle to show where a curtain will be drawn from

                if (Input.IsNewLeftClick())
                {
                    // The drag rectangle is kept in screen coordinates; it is converted to world
                    // space only on release.
                    creatingACurtain = true;
                    clothCreationRec.X = (int)Input.cursorPos_Screen.X;
                    clothCreationRec.Y = (int)Input.cursorPos_Screen.Y;
                }
                if (Input.currentMouseState.LeftButton == ButtonState.Pressed && creatingACurtain)
                {
                    clothCreationRec.W = (int)Input.cursorPos_Screen.X - clothCreationRec.X;
                    clothCreationRec.H = (int)Input.cursorPos_Screen.Y - clothCreationRec.Y;
                }

                //release left button to finish the deal

                if (Input.currentMouseState.LeftButton == ButtonState.Released &&
                    Input.lastMouseState.LeftButton == ButtonState.Pressed &&
                    creatingACurtain)
                {
                    // Only the release edge (up now, down last frame) spawns a curtain, so one
                    // drag makes exactly one curtain.
                    creatingACurtain = false;

                    // Screen to world assumes the camera position is the screen centre. With the
                    // camera at x 500, a game width of 320 and a drag starting at screen x 10,
                    // xWorldPos is 10 + 500 - 160 = 350.
                    xWorldPos = clothCreationRec.X + (int)Camera2D.currentPosition.X - Data.GameWidth / 2;
                    yWorldPos = clothCreationRec.Y + (int)Camera2D.currentPosition.Y - Data.GameHeight / 2;
                    // Pixel size becomes a count of cloth cells, rounded up. With a spacing of 8,
                    // a 20-pixel drag gives Ceiling(2.5) = 3. A leftward drag of -20 gives
                    // Ceiling(-2.5) = -2, which is passed on as is.
                    clothWidth = (int)Math.Ceiling(clothCreationRec.W / (double)Data.spacing);
                    clothHeight = (int)Math.Ceiling(clothCreationRec.H / (double)Data.spacing);

                    //create a cloth piece [rec] in the 2D space provided

                    Functions.Spawn_Curtain(xWorldPos, yWorldPos, clothWidth, clothHeight, pinNewCurtainBottomPMs, pinNewCurtainTopAll);
                }

                if (Input.currentMouseState.LeftButton == ButtonState.Released)
                {
                    // Clears the flag on any frame the button is up, including frames the release
                    // edge above missed. One example is after another screen was on top, so no
                    // stale rectangle is drawn.
                    creatingACurtain = false;
                }

                //delete cloth pts under cursor position

                clothDeletionRec.X = (int)Input.cursorPos_World.X - clothDeletionRec.W / 2;
                // The box is centred on the world cursor using half its fixed 10x10 size. Cursor
                // (100,40) gives a box at (95,35). This runs before the scroll check so deletion
                // uses this frame's position.
                clothDeletionRec.Y = (int)Input.cursorPos_World.Y - clothDeletionRec.H / 2;
                if (Input.IsScrollWheelMoving())
                {
                    DeleteCloth();
                }

                //extra functions --> show drawing screen

                if (Input.IsNewKeyPress(Keys.LeftShift))
                {
                    creatingACurtain = false;
                    // The drag is cancelled before the parameter screen opens so an unfinished
                    // rectangle is not spawned or drawn later.
                    ScreenManager.AddScreen(new Screen_SpriteClothParams(this));
                }
            }

            //---------------------------------------------------
            //editor state: EditBackgrounds

            else if (editorState == EditorState.EditSprites)
            {
                // Same early return while the radial is open.
                if (radialOpen) return;

                //select and move a background sprite around

                if (Input.IsNewLeftClick())
                {
                    // ID 0 and Background_Sprite_2 are excluded here, in the scroll delete below
                    // and in CollectLevelSpriteObjects. Those sprites cannot be moved or deleted
                    // and are never written by SaveLevel.
                    for (i = 0; i < Pool.SpriteObjsCount; i++)
                    {
                        if (Pool.SpriteObjs[i].active &&
                            Functions.Contains(Pool.SpriteObjs[i].hitbox, Input.cursorPos_World.X, Input.cursorPos_World.Y) &&
                            grabbedSprite == null &&
                            Pool.SpriteObjs[i].ID != 0 && Pool.SpriteObjs[i].ID != SpriteID.Background_Sprite_2)
                        {
                            // Offset example: the cursor at x 110 grabs a sprite at x 100, giving
                            // an offset of 10. Dragging the cursor to 150 then puts the sprite at
                            // 140.
                            grabSpriteOffset.X = Input.cursorPos_World.X - Pool.SpriteObjs[i].sprite.X;
                            grabSpriteOffset.Y = Input.cursorPos_World.Y - Pool.SpriteObjs[i].sprite.Y;
                            grabbedSprite = Pool.SpriteObjs[i];
                            SpriteToCreateType = grabbedSprite.ID;
                        }
                    }
                }
                if (Input.currentMouseState.LeftButton == ButtonState.Pressed && grabbedSprite != null)
                {
                    grabbedSprite.sprite.X = Input.cursorPos_World.X - grabSpriteOffset.X;
                    grabbedSprite.sprite.Y = Input.cursorPos_World.Y - grabSpriteOffset.Y;
                    // Truncating to whole pixels keeps sprite positions integral, matching the
                    // (int) casts SaveLevel writes.
                    grabbedSprite.sprite.X = (int)grabbedSprite.sprite.X;
                    grabbedSprite.sprite.Y = (int)grabbedSprite.sprite.Y;
                    Functions.Align(grabbedSprite.sprite, grabbedSprite.hitbox);
                }
                if (Input.currentMouseState.LeftButton == ButtonState.Released && grabbedSprite != null)
                {
                    grabbedSprite = null;
                }

                //spawn a background at bottom-center cursor position

                if (Input.IsNewRightClick())
                {
                    // Same divide-and-multiply snap to 8 as the object spawn, but with an x offset
                    // of 6 instead of 8.
                    Point pos = new Point(
                        (int)Input.cursorPos_World.X + 6,
                        (int)Input.cursorPos_World.Y + 16);
                    pos.X /= 8;
                    pos.Y /= 8;
                    pos.X *= 8;
                    pos.Y *= 8;

                    Functions.Spawn_LevelObjSprite(pos.X, pos.Y, SpriteToCreateType);
                }

                //delete a background under cursor position

                if (Input.IsScrollWheelMoving())
                {
                    // Like object deletion, every matching sprite under the cursor is deactivated.
                    // The hit point is nudged 2 pixels right and down from the cursor.
                    for (i = 0; i < Pool.SpriteObjsCount; i++)
                    {
                        if (Pool.SpriteObjs[i].active &&
                            Functions.Contains(Pool.SpriteObjs[i].hitbox, Input.cursorPos_World.X + 2, Input.cursorPos_World.Y + 2) &&
                            Pool.SpriteObjs[i].ID != 0 && Pool.SpriteObjs[i].ID != SpriteID.Background_Sprite_2)
                        {
                            Pool.SpriteObjs[i].active = false;
                        }
                    }
                }

                //extra functions --> show drawing screen

                if (Input.IsNewKeyPress(Keys.LeftShift))
                {
                    // Passes this editor to the sprite selection screen, which is pushed on top of
                    // the editor.
                    ScreenManager.AddScreen(new Screen_SpriteSelect(this));
                }
            }

            //---------------------------------------------------
            //camera update rules

            if (Input.currentKeyboardState.IsKeyDown(Keys.S) ||
                Input.lastKeyboardState.IsKeyDown(Keys.S)) //move camera to [down]
            {
                // Both the current and the previous keyboard state are checked, so movement also
                // happens on the frame a key is released. S wins over W and A wins over D when
                // both are held; each moves the target 2 pixels per frame.
                Camera2D.targetPosition.Y += 2;
            }
            else if (Input.currentKeyboardState.IsKeyDown(Keys.W) ||
                     Input.lastKeyboardState.IsKeyDown(Keys.W)) //move camera to [up]
            {
                Camera2D.targetPosition.Y -= 2;
            }

            if (Input.currentKeyboardState.IsKeyDown(Keys.A) ||
                Input.lastKeyboardState.IsKeyDown(Keys.A)) //move camera to [left]
            {
                Camera2D.targetPosition.X -= 2;
            }
            else if (Input.currentKeyboardState.IsKeyDown(Keys.D) ||
                     Input.lastKeyboardState.IsKeyDown(Keys.D)) //move camera to [right]
            {
                Camera2D.targetPosition.X += 2;
            }

            if (editorState != EditorState.Playtest)
            {
                // In the edit modes the camera snaps straight to its target each frame rather than
                // easing toward it.
                Camera2D.currentPosition = Camera2D.targetPosition;
                Functions.Camera_SetView();
            }
            else
            {
                Functions.Camera_Update();
            }

            //---------------------------------------------------
        }

        public override void Draw()
        {
            // The level is drawn first, so the preview and the UI below sit on top of it.
            base.Draw();

            //-----------------------------------------------------
            //draw a preview of the object about to be placed

            if (editorState == EditorState.EditObjs)
            {
                // World-space batch using the camera view transform, so the preview lines up with
                // pooled objects at the same world coordinates.
                Data.SB.Begin(
                    SpriteSortMode.BackToFront,
                    BlendState.AlphaBlend,
                    SamplerState.PointClamp,
                    null,
                    null,
                    null,
                    Camera2D.view);

                Functions.Draw(levelObjToCreate.sprite);

                Data.SB.End();
            }

            //-----------------------------------------------------

            Data.SB.Begin(
                SpriteSortMode.Deferred,
                BlendState.AlphaBlend,
                SamplerState.PointClamp,
                null,
                null);

            // Second batch with no transform: the radial, status text, help and curtain rectangle
            // are drawn in screen pixels, matching the screen-space hit tests and the screen-space
            // drag rectangle.
            for (i = 0; i < aui_instances.Count; i++)
            {
                aui_instances[i].Draw();
            }

            Functions.Draw(editingTxt);
            helpWindow.Draw();
            Functions.Draw(helpText);

            if (creatingACurtain)
            {
                Rectangle rec = new Rectangle(
                    clothCreationRec.X,
                    clothCreationRec.Y,
                    clothCreationRec.W,
                    clothCreationRec.H);
                // The line texture is stretched over the drag rectangle as a half-transparent
                // fill.
                Data.SB.Draw(Data.lineTexture, rec, Color.MonoGameOrange * 0.5f);
            }

            Data.SB.End();
        }

        public void OpenRadial()
        {
            // The guard means Open is sent to the buttons only when the radial goes from closed to
            // open, not on every frame Space is held.
            if (!radialOpen)
            {
                radialOpen = true;
                radial_TopLeft_Playtest.Open();
                radial_MidLeft_saveLevel.Open();
                radial_BotLeft_reloadLevel.Open();
                radial_TopRight_editCloth.Open();
                radial_MidRight_editObj.Open();
                radial_BotRight_editSprites.Open();
                helpWindow.Open();
                helpText.alpha = 1f;
            }
        }

        public void CloseRadial()
        {
            // Has no guard and runs every frame Space is up, resending Close to each button and
            // the help window.
            radialOpen = false;
            radial_TopLeft_Playtest.Close();
            radial_MidLeft_saveLevel.Close();
            radial_BotLeft_reloadLevel.Close();
            radial_TopRight_editCloth.Close();
            radial_MidRight_editObj.Close();
            radial_BotRight_editSprites.Close();
            helpWindow.Close();
            helpText.alpha = 0f;
        }

        public void ReloadEditorLevel()
        {
            // Calls Screen_Level's Open directly, not this class's Open, so the level is reopened
            // while the editor's buttons, preview object and editor state are kept.
            base.Open();
            Data.Paused = false;
            // Forces the screen fully shown with no fade, as the edit-mode branch of Update does.
            displayState = DisplayState.Opened;
            fadeAlpha = 0f;
        }

        public void SaveLevel()
        {
            string path = "C:\\" +
                "Users\\Syrator\\Desktop\\REPOs" +
                "\\BEAUTIFUL\\Beautiful\\BeautifulDemo\\BeautifulDemo\\Levels";
            StringBuilder sb = new StringBuilder();

            //write namespace etc...
            sb.Append("namespace BeautifulDemo\n");
            // The output is C# source: a static class Level_<index> whose Load method first spawns
            // the backgrounds, then replays sprites, objects and curtains in that order.
            sb.Append("{\n");
            sb.Append("\tpublic static class Level_" + Data.levelIndex + "\n");
            sb.Append("\t{\n");
            //add the begining of the spawn function [void]
            sb.Append("\t\tpublic static void Load() \n");
            sb.Append("\t\t{ \n");
            sb.Append("\n\t\t\tFunctions.Spawn_LevelBackgrounds();");
            sb.Append("\n");
            //add each spawn function written programmatically...
            sb.Append(CollectLevelSpriteObjects());
            sb.Append("\n");
            sb.Append(CollectLevelObjects());
            sb.Append("\n");
            sb.Append(CollectClothObjects());
            sb.Append("\n");
            //add the end of th function and rest of the file [need three } levels...]
            sb.Append("\t\t}\n");
            sb.Append("\t}\n");
            sb.Append("}");

            //write the text to the file we want..
            string fileName = path + "\\Level" + Data.levelIndex + ".cs";
            File.WriteAllText(fileName, sb.ToString());
            Debug.WriteLine("save complete!");
        }

        public string CollectLevelObjects()
        {
            StringBuilder sb = new StringBuilder();

            for (i = 0; i < Pool.Objects_StationaryCount; i++)
            {
                if (Pool.Objects_Stationary[i].active)
                {
                    // The hero becomes a CreateSpawnObjs call with its spawn position instead of a
                    // spawn call. Unlike the other lines, its coordinates are not cast to int.
                    if (Pool.Objects_Stationary[i].ID == ObjID.Hero_Android)
                    {
                        sb.Append(
                            "\t\t\t" +
                            "Functions.CreateSpawnObjs(" +
                            Pool.Objects_Stationary[i].spawnPos.X + ", " +
                            Pool.Objects_Stationary[i].spawnPos.Y + "); \n");
                    }
                    else if (Pool.Objects_Stationary[i].ID != 0)
                    {
                        sb.Append(
                            "\t\t\t" +
                            "Functions.Spawn_LevelObj_Stationary(" +
                            (int)Pool.Objects_Stationary[i].spawnPos.X + ", " +
                            (int)Pool.Objects_Stationary[i].spawnPos.Y + ", " +
                            "ObjID." + Pool.Objects_Stationary[i].ID + "); \n");
                    }
                }
            }

            for (i = 0; i < Pool.Objects_MobileCount; i++)
            {
                if (Pool.Objects_Mobile[i].active)
                {
                    // Every active mobile object is written, with no ID filter and no hero case.
                    sb.Append(
                        "\t\t\t" +
                        "Functions.Spawn_LevelObj_Mobile(" +
                        (int)Pool.Objects_Mobile[i].spawnPos.X + ", " +
                        (int)Pool.Objects_Mobile[i].spawnPos.Y + ", " +
                        "ObjID." + Pool.Objects_Mobile[i].ID + "); \n");
                }
            }
        
            return sb.ToString();
        }

        public string CollectClothObjects()
        {
            StringBuilder sb = new StringBuilder();
            // Starts at 0, so a blank separator line is added before the first curtain only if its
            // Y is not 0.
            float lastY = 0;

            sb.Append("\t\t\t//cloth level objects");
            for (i = 0; i < Pool.PointMassList.Count; i++) //check each entire [class Points] list at i [i being a single curtain]
            {
                for (int j = 0; j < Pool.PointMassList[i].Count; j++) //check each Point [pm] in each list
                {
                    //solve for the top left corner of this curtain...

                    if (Pool.PointMassList[i][j].groupIndex == 0)
                    {
                        // Only each curtain's point with groupIndex 0 gets here, so each curtain
                        // produces one Spawn_Curtain line from that point's position and the
                        // groupWidth and groupHeight it carries.
                        if (Pool.PointMassList[i][j].physics.currentY != lastY)
                        {
                            sb.Append("\n");
                            lastY = Pool.PointMassList[i][j].physics.currentY;
                        }

                        sb.Append(
                            "\t\t\t" +
                            "Functions.Spawn_Curtain(" +
                            (int)Pool.PointMassList[i][j].physics.currentX + ", " +
                            (int)Pool.PointMassList[i][j].physics.currentY + ", " +
                            Pool.PointMassList[i][j].groupWidth + ", " +
                            Pool.PointMassList[i][j].groupHeight + ", ");
                        // The two booleans are written in Spawn_Curtain's order: pinBottom first,
                        // then pinTop.
                        if (Pool.PointMassList[i][j].pinBottom)
                        {
                            sb.Append("true, ");
                        }
                        else
                        {
                            sb.Append("false, ");
                        }
                        if (Pool.PointMassList[i][j].pinTop)
                        {
                            sb.Append("true);");
                        }
                        else
                        {
                            sb.Append("false);");
                        }
                        sb.Append("\n");
                    }
                }
            }

            return sb.ToString();
        }

        public string CollectLevelSpriteObjects()
        {
            StringBuilder sb = new StringBuilder();

            for (i = 0; i < Pool.SpriteObjs.Count; i++)
            {
                if (Pool.SpriteObjs[i].active &&
                    Pool.SpriteObjs[i].ID != 0 &&
                    Pool.SpriteObjs[i].ID != SpriteID.Background_Sprite_2)
                {
                    // Coordinates are truncated to int, so saving after a drag reproduces the
                    // whole-pixel positions set there.
                    sb.Append(
                        "\t\t\t" +
                        "Functions.Spawn_LevelObjSprite(" +
                        (int)Pool.SpriteObjs[i].sprite.X + ", " +
                        (int)Pool.SpriteObjs[i].sprite.Y + ", " +
                        "SpriteID." + Pool.SpriteObjs[i].ID + "); \n");
                }
            }

            return sb.ToString();
        }

        public void DeleteCloth()
        {
            // A single point inside the deletion box marks every point of its curtain, so the
            // whole curtain is removed, not part of it.
            for (i = 0; i < Pool.PointMassList.Count; i++)
            {
                for (int j = 0; j < Pool.PointMassList[i].Count; j++)
                {
                    if (Functions.Contains(clothDeletionRec, Pool.PointMassList[i][j].physics.currentX, Pool.PointMassList[i][j].physics.currentY))
                    {
                        for (int k = 0; k < Pool.PointMassList[i].Count; k++)
                        {
                            Pool.PointMassList[i][k].markedForDeletion = true;
                        }
                    }
                }
            }

            for (i = 0; i < Pool.Lines.Count(); i++) //check for any lines connected to a deleting point
            {
                if (Pool.Lines[i].P1.markedForDeletion || Pool.Lines[i].P2.markedForDeletion)
                {
                    // After a removal, i is set to -1 so the loop's increment restarts the scan at
                    // 0. This avoids skipping the element that moved into the removed slot, and
                    // repeats until no line touches a marked point.
                    Pool.Lines.RemoveAt(i);
                    i = -1; //if any are found remove it, and back to [i = 0] to check for more
                }
            }

            for (i = 0; i < Pool.PointMassList.Count; i++) //check for the entire [class Points] list
            {
                for (int j = 0; j < Pool.PointMassList[i].Count; j++) //check each Point [pm] in each list
                {
                    for (int k = 0; k < Pool.PointMassList[i].Count; k++) //if any point from the entire [class Points] contains deletion []
                    {
                        if (Pool.PointMassList[i][k].markedForDeletion)
                        {
                            // Removes the first curtain list found with a marked point, then
                            // recurses. The recursive call re-marks from the same box, clears
                            // lines again and removes the next marked list, until a pass finds
                            // none. Recursion depth is the number of curtains deleted plus one.
                            Pool.PointMassList.RemoveAt(i); //delete that point from class Points
                            DeleteCloth(); //then remove any other list holding a deleting point

                            return; //this terminates all iterations of this class function
                        }
                    }
                }
            }
        }
    }
}
