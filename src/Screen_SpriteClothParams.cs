/*
 * Shows a small editor pop-up with three cloth pinning icons. While left shift stays held, a click
 * on one icon sets two pinning flags on the editor screen that created the pop-up. The constructor
 * builds the window and the icons. Update runs an Opening, Opened, Closing, Closed sequence that
 * follows the window's own state, and Draw shows the icons only while Opened. Releasing left shift
 * starts closing, and the screen removes itself from ScreenManager once the window has closed.
 */
namespace BeautifulDemo
{
    public class Screen_SpriteClothParams : Screen
    {
        /// <summary>
        /// Loop counter kept as a field and reused by both the Update loop and the Draw loop.
        /// </summary>
        int i;

        AUI_Window window;

        /// <summary>
        /// Editor that receives the chosen pinning flags; this screen writes its two flags and
        /// reads nothing back from it.
        /// </summary>
        Screen_Editor editorRef;

        /// <summary>
        /// Icons in the order they are checked each frame; each entry's ID decides which flags a
        /// click on it sets.
        /// </summary>
        System.Collections.Generic.List<LevelSpriteObject> spriteObjs;

        public Screen_SpriteClothParams(Screen_Editor EditorRef)
        {
            editorRef = EditorRef;

            // The window is put into Opening here, and the open and close speeds tune the
            // animations of its two rectangles.
            window = new AUI_Window(8, 8, 8 + 296, 8 + 156);
            window.rec_bkg.speedOpen = 35;
            window.rec_fore.speedOpen = 30;
            window.rec_bkg.speedClosed = 50;
            window.rec_fore.speedClosed = 50;
            window.displayState = DisplayState.Opening;

            spriteObjs = new System.Collections.Generic.List<LevelSpriteObject>();


            //Cloth pinning options

            LevelSpriteObject tempObj = new LevelSpriteObject();
            // The three icons sit on one row 16 pixels apart (X 20, 36, 52) at Y 28, and Align is
            // called only after the position is set.
            Functions.LevelSpriteObj_SetType(tempObj, SpriteID.Editor_Cloth_PinnedTop);
            tempObj.sprite.X = 20;
            tempObj.sprite.Y = 28;
            Functions.Align(tempObj.sprite, tempObj.hitbox);
            spriteObjs.Add(tempObj);

            tempObj = new LevelSpriteObject();
            Functions.LevelSpriteObj_SetType(tempObj, SpriteID.Editor_Cloth_PinnedTopBottom);
            tempObj.sprite.X = 36;
            tempObj.sprite.Y = 28;
            Functions.Align(tempObj.sprite, tempObj.hitbox);
            spriteObjs.Add(tempObj);

            tempObj = new LevelSpriteObject();
            Functions.LevelSpriteObj_SetType(tempObj, SpriteID.Editor_Cloth_PinnedTopAll);
            tempObj.sprite.X = 52;
            tempObj.sprite.Y = 28;
            Functions.Align(tempObj.sprite, tempObj.hitbox);
            spriteObjs.Add(tempObj);
        }
        /// <summary>
        /// Restarts the opening sequence; Update moves to Opened once the window reports Opened.
        /// </summary>
        public override void Open()
        {
            displayState = DisplayState.Opening;
            window.Open();
            window.rec_bkg.Open();
        }
        /// <summary>
        /// Starts closing; the screen stays registered until Update sees the window Closed and then
        /// removes it on the following frame.
        /// </summary>
        public override void Close(ExitAction EA)
        {
            exitAction = ExitAction.ExitScreen;
            displayState = DisplayState.Closing;
            window.Close();
        }

        public override void Update()
        {
            window.Update();

            switch (displayState)
            {
                case DisplayState.Opening:

                    // No input is handled and no icons are drawn until the window finishes
                    // opening.
                    if (window.displayState == DisplayState.Opened)
                        displayState = DisplayState.Opened;
                    break;

                case DisplayState.Opened:

                    // Closing does not leave this case, so the icon loop below still runs, clicks
                    // included, for the rest of this frame.
                    if (Input.currentKeyboardState.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.LeftShift) == false) //Close screen when left shift is released
                    {
                        if (displayState == DisplayState.Opened)
                            Close(ExitAction.ExitScreen);
                    }

                    for (i = 0; i < spriteObjs.Count; i++)
                    {
                        // Alpha is reset to half every frame, so only the icon under the cursor is
                        // fully opaque and no hover state is kept between frames.
                        spriteObjs[i].sprite.alpha = 0.5f;
                        if (Functions.Contains(spriteObjs[i].hitbox, Input.cursorPos_Screen.X, Input.cursorPos_Screen.Y) == true)
                        {
                            spriteObjs[i].sprite.alpha = 1;

                            if (Input.IsNewLeftClick() == true)
                            {

                                System.Diagnostics.Debug.WriteLine("selected: " + spriteObjs[i].ID);

                                // Each option leaves at most one of the two flags true: PinnedTop
                                // clears both, PinnedTopBottom sets only pinNewCurtainBottomPMs,
                                // and PinnedTopAll sets only pinNewCurtainTopAll.
                                if(spriteObjs[i].ID == SpriteID.Editor_Cloth_PinnedTop)
                                {
                                    editorRef.pinNewCurtainBottomPMs = false;
                                    editorRef.pinNewCurtainTopAll = false;
                                }
                                else if(spriteObjs[i].ID == SpriteID.Editor_Cloth_PinnedTopBottom)
                                {
                                    editorRef.pinNewCurtainBottomPMs = true;
                                    editorRef.pinNewCurtainTopAll = false;
                                }
                                else if(spriteObjs[i].ID == SpriteID.Editor_Cloth_PinnedTopAll)
                                {
                                    editorRef.pinNewCurtainTopAll = true;
                                    editorRef.pinNewCurtainBottomPMs = false;
                                }
                            }
                        }
                    }

                    break;

                case DisplayState.Closing:

                    if (window.displayState == DisplayState.Closed)
                        displayState = DisplayState.Closed;
                    break;

                case DisplayState.Closed:

                    // Reached on the frame after the window reports Closed.
                    ScreenManager.RemoveScreen(this);
                    break;
            }
        }
        public override void Draw()
        {
            Data.SB.Begin(Microsoft.Xna.Framework.Graphics.SpriteSortMode.Deferred, Microsoft.Xna.Framework.Graphics.BlendState.AlphaBlend, Microsoft.Xna.Framework.Graphics.SamplerState.PointClamp, null, null, null, null);

            window.Draw();

            // During opening and closing only the window is drawn.
            if (displayState == DisplayState.Opened)
            {
                for (i = 0; i < spriteObjs.Count; i++)
                {
                    Functions.Draw(spriteObjs[i].sprite);

                    // The hitbox under the cursor is drawn over its icon as the hover mark.
                    if (Functions.Contains(spriteObjs[i].hitbox, Input.cursorPos_Screen.X, Input.cursorPos_Screen.Y) == true)
                        Functions.Draw(spriteObjs[i].hitbox);
                }
            }

            Data.SB.End();
        }

        /// <summary>
        /// Gives a light a fixed 16 by 16 hitbox, 1 left and 5 up from the sprite, and shrinks the
        /// sprite to 0.3 scale; for a sprite at 16,43 the hitbox spans 15..31 by 38..54.
        /// </summary>
        public void Color_Light_SetHitbox(LevelSpriteObject Light)
        {
            Light.hitbox.X = (int)Light.sprite.X - 1;
            Light.hitbox.Y = (int)Light.sprite.Y - 5;
            Light.hitbox.Width = 16;
            Light.hitbox.Height = 16;
            Light.sprite.scale = 0.3f;
        }
    }
}
