/*
 * Shows an editor pop-up palette of sky sprites, colored lights, adverts and a fire emitter. While
 * left shift stays held, a click on an entry sets the editor's SpriteToCreateType to that entry's
 * ID. The constructor builds the window and places every entry with its hitbox. Update runs the
 * Opening, Opened, Closing, Closed sequence that follows the window's state, and it advances
 * animations and handles hover and clicks only while Opened. Draw shows the entries only while
 * Opened, and the screen removes itself from ScreenManager once the window has closed.
 */
namespace BeautifulDemo
{
    public class Screen_SpriteSelect : Screen
    {
        /// <summary>
        /// Loop counter kept as a field and shared by the Update loop and the Draw loop.
        /// </summary>
        int i;

        AUI_Window window;

        /// <summary>
        /// Editor whose SpriteToCreateType is overwritten by each click on an entry.
        /// </summary>
        Screen_Editor editorRef;

        /// <summary>
        /// Palette entries in the order they are checked; where hitboxes overlap, a click writes
        /// every hit entry's ID in list order, so the later entry is written last.
        /// </summary>
        System.Collections.Generic.List<LevelSpriteObject> spriteObjs;

        public Screen_SpriteSelect(Screen_Editor EditorRef)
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

            //Sky sprites

            LevelSpriteObject tempObj = new LevelSpriteObject();
            // Sky sprites get a hand-set 48 by 20 hitbox, 2 left and 4 up from the sprite. For X
            // 16 and Y 20 it spans 14..62 by 16..36, and the next sky sprite at X 64 starts its
            // box at 62, so the three boxes sit edge to edge.
            Functions.LevelSpriteObj_SetType(tempObj, SpriteID.Sky_Sprite_1);
            tempObj.sprite.X = 16;
            tempObj.sprite.Y = 20;
            tempObj.hitbox.X = (int)tempObj.sprite.X - 2;
            tempObj.hitbox.Y = (int)tempObj.sprite.Y - 4;
            tempObj.hitbox.Width = 48;
            tempObj.hitbox.Height = 20;
            // Sky previews are drawn at quarter scale; the hitbox above is fixed and does not
            // follow this scale.
            tempObj.sprite.scale = 0.25f;
            spriteObjs.Add(tempObj);

            tempObj = new LevelSpriteObject();
            Functions.LevelSpriteObj_SetType(tempObj, SpriteID.Sky_Sprite_2);
            tempObj.sprite.X = 64;
            tempObj.sprite.Y = 20;
            tempObj.hitbox.X = (int)tempObj.sprite.X - 2;
            tempObj.hitbox.Y = (int)tempObj.sprite.Y - 4;
            tempObj.hitbox.Width = 48;
            tempObj.hitbox.Height = 20;
            tempObj.sprite.scale = 0.25f;
            spriteObjs.Add(tempObj);

            tempObj = new LevelSpriteObject();
            Functions.LevelSpriteObj_SetType(tempObj, SpriteID.Sky_Sprite_3);
            tempObj.sprite.X = 112;
            tempObj.sprite.Y = 20;
            tempObj.hitbox.X = (int)tempObj.sprite.X - 2;
            tempObj.hitbox.Y = (int)tempObj.sprite.Y - 4;
            tempObj.hitbox.Width = 48;
            tempObj.hitbox.Height = 20;
            tempObj.sprite.scale = 0.25f;
            spriteObjs.Add(tempObj);


            //Color lights

            tempObj = new LevelSpriteObject();
            // Lights sit 16 pixels apart on the Y 43 row, matching the 16 pixel hitbox width, so
            // each hitbox begins where the previous one ends (15, 31, 47, and so on).
            Functions.LevelSpriteObj_SetType(tempObj, SpriteID.Light_Color_1);
            tempObj.sprite.X = 16;
            tempObj.sprite.Y = 43;
            // Must come after X and Y are assigned, since the hitbox is computed from the current
            // sprite position.
            Color_Light_SetHitbox(tempObj);
            spriteObjs.Add(tempObj);

            tempObj = new LevelSpriteObject();
            Functions.LevelSpriteObj_SetType(tempObj, SpriteID.Light_Color_2);
            tempObj.sprite.X = 32;
            tempObj.sprite.Y = 43;
            Color_Light_SetHitbox(tempObj);
            spriteObjs.Add(tempObj);

            tempObj = new LevelSpriteObject();
            Functions.LevelSpriteObj_SetType(tempObj, SpriteID.Light_Color_3);
            tempObj.sprite.X = 48;
            tempObj.sprite.Y = 43;
            Color_Light_SetHitbox(tempObj);
            spriteObjs.Add(tempObj);

            tempObj = new LevelSpriteObject();
            Functions.LevelSpriteObj_SetType(tempObj, SpriteID.Light_Color_4);
            tempObj.sprite.X = 64;
            tempObj.sprite.Y = 43;
            Color_Light_SetHitbox(tempObj);
            spriteObjs.Add(tempObj);

            tempObj = new LevelSpriteObject();
            Functions.LevelSpriteObj_SetType(tempObj, SpriteID.Light_Color_5);
            tempObj.sprite.X = 80;
            tempObj.sprite.Y = 43;
            Color_Light_SetHitbox(tempObj);
            spriteObjs.Add(tempObj);

            tempObj = new LevelSpriteObject();
            Functions.LevelSpriteObj_SetType(tempObj, SpriteID.Light_Color_6);
            tempObj.sprite.X = 96;
            tempObj.sprite.Y = 43;
            Color_Light_SetHitbox(tempObj);
            spriteObjs.Add(tempObj);


            //Adverts

            tempObj = new LevelSpriteObject();
            // Adverts get their hitbox from Functions.Align after their position is set; most sit
            // on the Y 72 row with uneven X steps.
            Functions.LevelSpriteObj_SetType(tempObj, SpriteID.Advert_HoloDog);
            tempObj.sprite.X = 12;
            tempObj.sprite.Y = 72;
            Functions.Align(tempObj.sprite, tempObj.hitbox);
            spriteObjs.Add(tempObj);

            tempObj = new LevelSpriteObject();
            Functions.LevelSpriteObj_SetType(tempObj, SpriteID.Advert_GraxSnax);
            tempObj.sprite.X = 38;
            tempObj.sprite.Y = 72;
            Functions.Align(tempObj.sprite, tempObj.hitbox);
            spriteObjs.Add(tempObj);

            tempObj = new LevelSpriteObject();
            Functions.LevelSpriteObj_SetType(tempObj, SpriteID.Advert_HappiPills);
            tempObj.sprite.X = 64;
            tempObj.sprite.Y = 72;
            Functions.Align(tempObj.sprite, tempObj.hitbox);
            spriteObjs.Add(tempObj);

            tempObj = new LevelSpriteObject();
            Functions.LevelSpriteObj_SetType(tempObj, SpriteID.Advert_TechRepair);
            tempObj.sprite.X = 92;
            tempObj.sprite.Y = 72;
            Functions.Align(tempObj.sprite, tempObj.hitbox);
            spriteObjs.Add(tempObj);

            tempObj = new LevelSpriteObject();
            Functions.LevelSpriteObj_SetType(tempObj, SpriteID.Advert_BotFight);
            tempObj.sprite.X = 122;
            tempObj.sprite.Y = 72;
            Functions.Align(tempObj.sprite, tempObj.hitbox);
            spriteObjs.Add(tempObj);

            tempObj = new LevelSpriteObject();
            Functions.LevelSpriteObj_SetType(tempObj, SpriteID.Advert_Arcade);
            tempObj.sprite.X = 152;
            tempObj.sprite.Y = 72;
            Functions.Align(tempObj.sprite, tempObj.hitbox);
            spriteObjs.Add(tempObj);

            tempObj = new LevelSpriteObject();
            Functions.LevelSpriteObj_SetType(tempObj, SpriteID.Advert_Noodles);
            tempObj.sprite.X = 180;
            tempObj.sprite.Y = 72;
            Functions.Align(tempObj.sprite, tempObj.hitbox);
            spriteObjs.Add(tempObj);

            tempObj = new LevelSpriteObject();
            Functions.LevelSpriteObj_SetType(tempObj, SpriteID.Advert_Cola);
            tempObj.sprite.X = 206;
            tempObj.sprite.Y = 72;
            Functions.Align(tempObj.sprite, tempObj.hitbox);
            spriteObjs.Add(tempObj);

            tempObj = new LevelSpriteObject();
            Functions.LevelSpriteObj_SetType(tempObj, SpriteID.Advert_BodyMods);
            tempObj.sprite.X = 234;
            tempObj.sprite.Y = 72;
            Functions.Align(tempObj.sprite, tempObj.hitbox);
            spriteObjs.Add(tempObj);

            tempObj = new LevelSpriteObject();
            Functions.LevelSpriteObj_SetType(tempObj, SpriteID.Advert_LostDashUp);
            tempObj.sprite.X = 262;
            tempObj.sprite.Y = 72;
            Functions.Align(tempObj.sprite, tempObj.hitbox);
            spriteObjs.Add(tempObj);

            tempObj = new LevelSpriteObject();
            // These two adverts sit above the main row at Y 32, and the last two sit below it at Y
            // 136.
            Functions.LevelSpriteObj_SetType(tempObj, SpriteID.Advert_8);
            tempObj.sprite.X = 176;
            tempObj.sprite.Y = 32;
            Functions.Align(tempObj.sprite, tempObj.hitbox);
            spriteObjs.Add(tempObj);

            tempObj = new LevelSpriteObject();
            Functions.LevelSpriteObj_SetType(tempObj, SpriteID.Advert_9);
            tempObj.sprite.X = 240;
            tempObj.sprite.Y = 32;
            Functions.Align(tempObj.sprite, tempObj.hitbox);
            spriteObjs.Add(tempObj);

            tempObj = new LevelSpriteObject();
            Functions.LevelSpriteObj_SetType(tempObj, SpriteID.Advert_10);
            tempObj.sprite.X = 16;
            tempObj.sprite.Y = 136;
            Functions.Align(tempObj.sprite, tempObj.hitbox);
            spriteObjs.Add(tempObj);

            tempObj = new LevelSpriteObject();
            Functions.LevelSpriteObj_SetType(tempObj, SpriteID.Advert_11);
            tempObj.sprite.X = 80;
            tempObj.sprite.Y = 136;
            Functions.Align(tempObj.sprite, tempObj.hitbox);
            spriteObjs.Add(tempObj);


            // The fire emitter's position 20,26 lies inside the first sky sprite's hitbox (14..62
            // by 16..36). It is the last entry, so where the two hitboxes overlap, a click writes
            // its ID last.
            tempObj = new LevelSpriteObject();
            Functions.LevelSpriteObj_SetType(tempObj, SpriteID.Emitter_Fire);
            tempObj.sprite.X = 20;
            tempObj.sprite.Y = 26;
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

                    // No animation, hover or click is handled until the window finishes opening.
                    if (window.displayState == DisplayState.Opened)
                        displayState = DisplayState.Opened;
                    break;

                case DisplayState.Opened:

                    // Starting to close does not leave this case, so animations, hover and clicks
                    // are still processed for the rest of this frame.
                    if (Input.currentKeyboardState.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.LeftShift) == false) //Close screen when left shift is released
                    {
                        if (displayState == DisplayState.Opened)
                            Close(ExitAction.ExitScreen);
                    }

                    for (i = 0; i < spriteObjs.Count; i++)
                    {
                        // Animations advance only in the Opened state, so previews stand still
                        // while the window opens or closes.
                        Functions.Animation_Update(spriteObjs[i].anim, spriteObjs[i].sprite);

                        // Alpha is reset to half every frame, so only the entry under the cursor
                        // is fully opaque and no hover state is kept between frames.
                        spriteObjs[i].sprite.alpha = 0.5f;
                        if (Functions.Contains(spriteObjs[i].hitbox, Input.cursorPos_Screen.X, Input.cursorPos_Screen.Y) == true)
                        {
                            spriteObjs[i].sprite.alpha = 1;

                            if (Input.IsNewLeftClick() == true)
                            {
                                // The editor keeps only the most recent choice; a click on another
                                // entry replaces it.
                                editorRef.SpriteToCreateType = spriteObjs[i].ID;
                                System.Diagnostics.Debug.WriteLine("selected: " + spriteObjs[i].ID);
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

                    // The hitbox under the cursor is drawn over its entry as the hover mark.
                    if (Functions.Contains(spriteObjs[i].hitbox, Input.cursorPos_Screen.X, Input.cursorPos_Screen.Y) == true)
                        Functions.Draw(spriteObjs[i].hitbox);

                    // The fire emitter's hitbox is drawn every frame, not only on hover, so while
                    // hovered it is drawn twice.
                    if (spriteObjs[i].ID == SpriteID.Emitter_Fire)
                        Functions.Draw(spriteObjs[i].hitbox);
                }
            }

            Data.SB.End();
        }

        /// <summary>
        /// Gives a light a fixed 16 by 16 hitbox, 1 left and 5 up from the sprite, and shrinks the
        /// sprite to 0.3 scale; the box size does not follow the scale. For a light at 48,43 it
        /// spans 47..63 by 38..54.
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
