/*
 * Runs the mission briefing screen: panels and a portrait slide in under a fading black overlay,
 * the title and level lines fade in one after another, the player moves a selector over five level
 * lines, and pressing A fades to black and loads the chosen level. Update is a state machine on
 * displayState, from Opening to Opened to Closing to Closed. Open must run first to put every
 * element back at its start position and alpha. The selected row is worked out from the selector's
 * Y alone, and the shared particle pool carries the sparkle and pop effects that Draw renders.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace BeautifulDemo {
public class Screen_MissionBrief : Screen {
    /// <summary>
    /// Opacity of the full-screen black rectangle drawn last in Draw: 1 hides the screen, 0 shows
    /// it.
    /// </summary>
    float foregroundFadeAlpha;
    Rectangle foregroundFadeRec = new Rectangle(0, 0, Data.GameWidth, Data.GameHeight);
    ScrollingCityBackground cityBkg = new ScrollingCityBackground();
    AbuttonAnimated aButton = new AbuttonAnimated();
    /// <summary>
    /// The selector sits this many pixels below its row's text Y; Update finds the selected row by
    /// comparing selector_Left.Y against each row's Y plus this offset exactly, so row positions
    /// must stay fixed after Open.
    /// </summary>
    int SelectorOffset = 7;

    ComponentSprite menu_top, menu_bottom, menu_title;
    ComponentAnimation anim_menuTitle;
    /// <summary>
    /// Slide-in targets: Open moves menu_top and menu_bottom off screen and Update eases them back
    /// to these values.
    /// </summary>
    float menuTop_Xpos = Data.GameWidth / 2;
    float menuBottom_Ypos = (Data.GameHeight / 2) + 32 - 7;

    ComponentText
        text_missionName,
        text_level0, text_level1, text_level2, text_level3, text_level4;

    ComponentSprite jada_portrait;
    ComponentAnimation anim_jadaBlink;
    float jadaPortrait_Xpos = (Data.GameWidth / 2) - 116;

    ComponentSprite selector_Left;
    ComponentText text_currentlySelected;

    /// <summary>
    /// Builds every sprite, animation and text once; Open resets the moving parts each time the
    /// screen is shown.
    /// </summary>
    public Screen_MissionBrief() {
        cityBkg.Initialize();
        aButton.Initialize();

        menu_top = new ComponentSprite(
            Data.Assets_missionBriefSheet,
            Data.GameWidth / 2,
            Data.GameHeight / 2,
            new AnimFrame(0, 0, false),
            new Point(320, 160)
        );
        menu_bottom = new ComponentSprite(
            Data.Assets_missionBriefSheet,
            Data.GameWidth / 2 + 32 + 5,
            (Data.GameHeight / 2) + 32 - 7,
            new AnimFrame(0, 3, false),
            new Point(224, 112)
        );
        menu_title = new ComponentSprite(
            Data.Assets_missionBriefSheet,
            Data.GameWidth / 2 + 32 + 5,
            (Data.GameHeight / 2) - 64 + 7,
            new AnimFrame(2, 0, false),
            new Point(160, 32)
        );

        // Sixteen copies of cell (2, 0) hold the title still before cells 1 to 13 play; Update
        // advances this animation every frame.
        anim_menuTitle = new ComponentAnimation();
        anim_menuTitle.speed = 3;
        anim_menuTitle.Frames = new List<AnimFrame> {
            new AnimFrame(2, 0, false),
            new AnimFrame(2, 0, false),
            new AnimFrame(2, 0, false),
            new AnimFrame(2, 0, false),
            new AnimFrame(2, 0, false),
            new AnimFrame(2, 0, false),
            new AnimFrame(2, 0, false),
            new AnimFrame(2, 0, false),
            new AnimFrame(2, 0, false),
            new AnimFrame(2, 0, false),
            new AnimFrame(2, 0, false),
            new AnimFrame(2, 0, false),
            new AnimFrame(2, 0, false),
            new AnimFrame(2, 0, false),
            new AnimFrame(2, 0, false),
            new AnimFrame(2, 0, false),
            new AnimFrame(2, 1, false),
            new AnimFrame(2, 2, false),
            new AnimFrame(2, 3, false),
            new AnimFrame(2, 4, false),
            new AnimFrame(2, 5, false),
            new AnimFrame(2, 6, false),
            new AnimFrame(2, 7, false),
            new AnimFrame(2, 8, false),
            new AnimFrame(2, 9, false),
            new AnimFrame(2, 10, false),
            new AnimFrame(2, 11, false),
            new AnimFrame(2, 12, false),
            new AnimFrame(2, 13, false),
        };

        jada_portrait = new ComponentSprite(
            Data.Assets_missionBriefSheet,
            Data.GameWidth / 2 - 116,
            Data.GameHeight / 2,
            new AnimFrame(0, 1, false),
            new Point(80, 160)
        );
        // The cells run 0, 1, 2, 3, 2, 1; Update advances this animation only while index is above
        // 0, so the portrait rests on the first cell until a random roll sets index to 1.
        anim_jadaBlink = new ComponentAnimation();
        anim_jadaBlink.speed = 3;
        anim_jadaBlink.Frames = new List<AnimFrame> {
            new AnimFrame(0, 1, false),
            new AnimFrame(1, 1, false),
            new AnimFrame(2, 1, false),
            new AnimFrame(3, 1, false),
            new AnimFrame(2, 1, false),
            new AnimFrame(1, 1, false),
        };

        // Built off screen at (-32, -32); Open puts it beside level 0.
        selector_Left = new ComponentSprite(
            Data.Assets_mainSheet,
            -32,
            -32,
            new AnimFrame(1, 2, false),
            new Point(8, 8)
        );

        text_missionName = new ComponentText(
            "humacorp research facility",
            new Vector2(Data.GameWidth / 2 - 12, Data.GameHeight / 2 - 44),
            Data.Color_Text_Pink
        );

        text_level0 = new ComponentText(
            "level 0:  movement and battle training",
            new Vector2(Data.GameWidth / 2 - 40, Data.GameHeight / 2 - 10),
            Data.Color_Text_Pink
        );
        // Each level line copies the previous one's X and sits 12 pixels lower, so the list is
        // laid out from text_level0's position.
        text_level1 = new ComponentText(
            "level 1:  enter the humacorp facility",
            new Vector2(
                text_level0.position.X,
                text_level0.position.Y + 12
            ),
            Data.Color_Text_Pink
        );
        text_level2 = new ComponentText(
            "level 2:  steal humacorp research data disc",
            new Vector2(
                text_level1.position.X,
                text_level1.position.Y + 12
            ),
            Data.Color_Text_Pink
        );
        text_level3 = new ComponentText(
            "level 3:  escape facility using airtram",
            new Vector2(
                text_level2.position.X,
                text_level2.position.Y + 12
            ),
            Data.Color_Text_Pink
        );
        text_level4 = new ComponentText(
            "level 4:  defeat humacorp hovertank boss",
            new Vector2(
                text_level3.position.X,
                text_level3.position.Y + 12
            ),
            Data.Color_Text_Pink
        );
    }

    public override void Open() {
        cityBkg.Open();

        // Start positions for the slide-in: menu_top off the left edge, menu_bottom below, the
        // portrait past the left edge, and the overlay fully black.
        menu_top.X = -320;
        menu_bottom.Y = 360;
        foregroundFadeAlpha = 1;
        displayState = DisplayState.Opening;

        text_missionName.alpha = 0;
        menu_title.alpha = 0;
        text_level0.alpha = 0;
        text_level1.alpha = 0;
        text_level2.alpha = 0;
        text_level3.alpha = 0;
        text_level4.alpha = 0;
        // Lines start white so FadeTextToPink can lower their channels toward pink once they are
        // fully shown.
        text_level0.color = Color.White;
        text_level1.color = Color.White;
        text_level2.color = Color.White;
        text_level3.color = Color.White;
        text_level4.color = Color.White;

        jada_portrait.alpha = 0;
        jada_portrait.X = -80;

        selector_Left.alpha = 0;
        // The selector starts on level 0 but at alpha 0; Update fades it in.
        selector_Left.Y = text_level0.position.Y + SelectorOffset;
        selector_Left.X = text_level0.position.X - 6;
        text_currentlySelected = text_level0;

        Functions.Pool_Reset();

        // The A prompt is placed and hidden; Opened shows it with a pop once level 4 is mostly
        // faded in.
        aButton.sprite.X = 273;
        aButton.sprite.Y = 162;
        aButton.sprite.visible = false;
    }

    public override void Close(ExitAction EA) {

    }


    // --- UPDATE -------------------------------------------------

    public override void Update() {
        cityBkg.Update();

        if (displayState == DisplayState.Opening) {
            if (foregroundFadeAlpha > 0) {
                // Drops 0.05 a frame, about 20 frames from 1; the else clamp leaves exactly 0,
                // which the state check below needs.
                foregroundFadeAlpha -= 0.05f;
            } else {
                foregroundFadeAlpha = 0f;
            }

            if (menu_top.X < menuTop_Xpos) {
                // Eases toward the target by 12% of the remaining distance rounded up; the ceiling
                // keeps each step at least 0.12, so the panel arrives instead of creeping forever,
                // and the else branch snaps any overshoot to the exact target. Example: 100 pixels
                // away moves 12.
                menu_top.X += (float)Math.Ceiling((menuTop_Xpos - menu_top.X)) * 0.12f;
            } else {
                menu_top.X = menuTop_Xpos;
            }
            if (menu_bottom.Y > menuBottom_Ypos) {
                // Same easing upward at 10%: 50 pixels below the target moves 5.
                menu_bottom.Y -= (float)Math.Ceiling((menu_bottom.Y - menuBottom_Ypos)) * 0.1f;
            } else {
                menu_bottom.Y = menuBottom_Ypos;
            }

            if (jada_portrait.alpha < 1f) {
                // 0.024 a frame reaches 1.008 on the 42nd frame, then the clamp sets exactly 1.
                jada_portrait.alpha += 0.024f;
            } else {
                jada_portrait.alpha = 1f;
            }
            if (jada_portrait.X < jadaPortrait_Xpos) {
                jada_portrait.X += (float)Math.Ceiling((jadaPortrait_Xpos - jada_portrait.X)) * 0.13f;
            } else {
                jada_portrait.X = jadaPortrait_Xpos;
            }

            // Exact equality works because every checked value is clamped to its target once
            // reached; the portrait's X is not checked, so it may still be sliding when Opened
            // begins.
            if (foregroundFadeAlpha == 0 && menu_top.X == menuTop_Xpos && menu_bottom.Y == menuBottom_Ypos && jada_portrait.alpha == 1) {
                displayState = DisplayState.Opened;
            }
        }

        else if (displayState == DisplayState.Opened) {
            // Press A
            if (GameInput.input_Abutton) {
                // The rest of the Opened block still runs this frame; Closing takes over on the
                // next.
                displayState = DisplayState.Closing;
                aButton.sprite.visible = false;
                Functions.Spawn_Particle(aButton.sprite.X, aButton.sprite.Y + 8, ParticleID.Pop, 100);
            }

            if (menu_title.alpha < 1f) {
                menu_title.alpha += 0.07f;
            } else {
                menu_title.alpha = 1f;
            }

            // Fade in menu text
            if (menu_title.alpha > 0.5f) {
                // Cascade: the mission name starts once the title passes 0.5 alpha, level 0 once
                // the name passes 0.8, and each later line once the one above passes 0.5.
                if (text_missionName.alpha < 1f) {
                    text_missionName.alpha += 0.07f;
                } else {
                    text_missionName.alpha = 1f;
                }
            }
            if (text_missionName.alpha > 0.8f) {
                if (text_level0.alpha < 1f) {
                    text_level0.alpha += 0.07f;
                    // While a line is below alpha 1 it is reset to white each frame, so its pink
                    // fade only takes hold after it is fully shown.
                    text_level0.color = Color.White;
                } else {
                    text_level0.alpha = 1f;
                }
            }
            if (text_level0.alpha > 0.5f) {
                if (text_level1.alpha < 1f) {
                    text_level1.alpha += 0.07f;
                    text_level1.color = Color.White;
                } else {
                    text_level1.alpha = 1f;
                }
            }
            if (text_level1.alpha > 0.5f) {
                if (text_level2.alpha < 1f) {
                    text_level2.alpha += 0.07f;
                    text_level2.color = Color.White;
                } else {
                    text_level2.alpha = 1f;
                }
            }
            if (text_level2.alpha > 0.5f) {
                if (text_level3.alpha < 1f) {
                    text_level3.alpha += 0.07f;
                    text_level3.color = Color.White;
                } else {
                    text_level3.alpha = 1f;
                }
            }
            if (text_level3.alpha > 0.5f) {
                if (text_level4.alpha < 1f) {
                    text_level4.alpha += 0.07f;
                    text_level4.color = Color.White;
                } else {
                    text_level4.alpha = 1f;
                }
            }

            // Fade text to pink
            for (int i = 0; i < 4; i++) {
                // Four passes lower each channel by up to 4 a frame; a channel 100 above its pink
                // value takes 25 frames. This also fades a highlighted row back to pink.
                FadeTextToPink(text_level0);
                FadeTextToPink(text_level1);
                FadeTextToPink(text_level2);
                FadeTextToPink(text_level3);
                FadeTextToPink(text_level4);
            }

            // Show confirm button
            if (text_level4.alpha > 0.8f && !aButton.sprite.visible) {
                // The prompt appears once level 4 passes 0.8 alpha; the visibility check makes the
                // pop spawn only once.
                aButton.sprite.visible = true;
                Functions.Spawn_Particle(aButton.sprite.X, aButton.sprite.Y + 8, ParticleID.Pop, 100);
            }

            // Select up
            if (GameInput.input_direction == Direction.Up) {
                // The sound plays on every press, including Up on level 0 and Down on level 4,
                // where the selector stays put but alpha 1 still re-highlights the row.
                Functions.Soundfx_Play(Data.sfx_cursorMoveSelect);

                if (selector_Left.Y == text_level0.position.Y + SelectorOffset) {    // Was selected in level0
                    selector_Left.alpha = 1;
                }
                else if (selector_Left.Y == text_level1.position.Y + SelectorOffset) {   // Was selected in level1
                    selector_Left.Y = text_level0.position.Y + SelectorOffset;
                    selector_Left.alpha = 1;
                }
                else if (selector_Left.Y == text_level2.position.Y + SelectorOffset) {   // Was selected in level2
                    selector_Left.Y = text_level1.position.Y + SelectorOffset;
                    selector_Left.alpha = 1;
                }
                else if (selector_Left.Y == text_level3.position.Y + SelectorOffset) {   // Was selected in level3
                    selector_Left.Y = text_level2.position.Y + SelectorOffset;
                    selector_Left.alpha = 1;
                }
                else if (selector_Left.Y == text_level4.position.Y + SelectorOffset) {   // Was selected in level4
                    selector_Left.Y = text_level3.position.Y + SelectorOffset;
                    selector_Left.alpha = 1;
                }
            }
            // Select down
            else if (GameInput.input_direction == Direction.Down) {
                Functions.Soundfx_Play(Data.sfx_cursorMoveSelect);

                if (selector_Left.Y == text_level0.position.Y + SelectorOffset) {    // Was selected in level0
                    selector_Left.Y = text_level1.position.Y + SelectorOffset;
                    selector_Left.alpha = 1;
                }
                else if (selector_Left.Y == text_level1.position.Y + SelectorOffset) {   // Was selected in level1
                    selector_Left.Y = text_level2.position.Y + SelectorOffset;
                    selector_Left.alpha = 1;
                }
                else if (selector_Left.Y == text_level2.position.Y + SelectorOffset) {   // Was selected in level2
                    selector_Left.Y = text_level3.position.Y + SelectorOffset;
                    selector_Left.alpha = 1;
                }
                else if (selector_Left.Y == text_level3.position.Y + SelectorOffset) {   // Was selected in level 3
                    selector_Left.Y = text_level4.position.Y + SelectorOffset;
                    selector_Left.alpha = 1;
                }
                else if (selector_Left.Y == text_level4.position.Y + SelectorOffset) {   // Was selected in level 4
                    selector_Left.alpha = 1;
                }
            }

            // Get currently selected text comp
            if (selector_Left.Y == text_level0.position.Y + SelectorOffset) {
                // If the selector Y matches no row, the previous selection is kept.
                text_currentlySelected = text_level0;
            }
            else if (selector_Left.Y == text_level1.position.Y + SelectorOffset) {
                text_currentlySelected = text_level1;
            }
            else if (selector_Left.Y == text_level2.position.Y + SelectorOffset) {
                text_currentlySelected = text_level2;
            }
            else if (selector_Left.Y == text_level3.position.Y + SelectorOffset) {
                text_currentlySelected = text_level3;
            }
            else if (selector_Left.Y == text_level4.position.Y + SelectorOffset) {
                text_currentlySelected = text_level4;
            }

            // Selector fade in when level changed
            if (selector_Left.alpha >= 0.95f) {
                // Alpha 1 from a move lands here the same frame: the alpha drops to 0.8 and the
                // row takes the highlight color after this frame's pink fade, which then lowers it
                // back over the following frames.
                selector_Left.alpha = 0.8f;
                text_currentlySelected.color = Data.Color_Text_PinkHilite;
            } else {
                // From Open's 0 the two increments give 0.015 a frame, about 54 frames to pass
                // 0.8; after that 0.005 a frame reaches 0.95 in about 30 frames, which snaps back
                // to 0.8 and highlights the row again, so the selector pulses even without input.
                selector_Left.alpha += 0.005f;
            }

            if (selector_Left.alpha < 0.8f) {
                selector_Left.alpha += 0.01f;
            }
        }

        else if (displayState == DisplayState.Closing) {
            if (foregroundFadeAlpha < 1) {
                // Fades to black at 0.05 a frame; Closed is entered only once the overlay is fully
                // opaque.
                foregroundFadeAlpha += 0.05f;
            } else {
                foregroundFadeAlpha = 1f;
                displayState = DisplayState.Closed;
            }
        }

        else if (displayState == DisplayState.Closed) {
            // With bootTo set to MissionBrief the briefing reloads itself instead of starting a
            // level.
            if (Data.bootTo == BootRoutine.MissionBrief) {
                ScreenManager.ExitAndLoad(ScreenManager.MissionBrief);
            } else {
                if (text_currentlySelected == text_level0) {
                    // Row order and levelIndex differ: level 0 maps to 5, rows 1 to 4 map to 1 to
                    // 4.
                    Data.levelIndex = 5;
                }
                else if (text_currentlySelected == text_level1) {
                    Data.levelIndex = 1;
                }
                else if (text_currentlySelected == text_level2) {
                    Data.levelIndex = 2;
                }
                else if (text_currentlySelected == text_level3) {
                    Data.levelIndex = 3;
                }
                else if (text_currentlySelected == text_level4) {
                    Data.levelIndex = 4;
                }

                ScreenManager.ExitAndLoad(ScreenManager.Level);
            }
        }

        // --- FULL SCREEN -------------------------------------------------
        if (displayState != DisplayState.Opening) {
            // Skipped during Opening, so sparkles and particle motion start with Opened and
            // continue through Closing and Closed.
            if (selector_Left.alpha > 0.2f) {
                // A sparkle each frame while the selector is above 0.2 alpha, 3 pixels right and
                // 11 to 14 below its Y; Next excludes its upper bound, so the last two arguments
                // come to -2.0, -1.6 or -1.2 and -0.2 to 0.2.
                Functions.Spawn_Particle(selector_Left.X + 3, selector_Left.Y + 12 + Functions.Rand.Next(-1, 3), ParticleID.Dot_WhiteSparkle, 20, Functions.Rand.Next(-5, -2) * 0.4f, Functions.Rand.Next(-2, 3) * 0.1f);
            }

            for (int i = 0; i < Pool.ParticlesCount; i++) {
                if (Pool.Particles[i].active) {
                    Functions.Animation_Update(Pool.Particles[i].anim, Pool.Particles[i].sprite);
                    Functions.Particle_Update(Pool.Particles[i]);

                    Functions.Physics(Pool.Particles[i].physics);
                    // Commits the step: the old current position becomes last and the projected
                    // one becomes current; pinned particles skip this and keep their current
                    // position.
                    if (!Pool.Particles[i].physics.pinned) {
                        Pool.Particles[i].physics.lastX = Pool.Particles[i].physics.currentX;
                        Pool.Particles[i].physics.lastY = Pool.Particles[i].physics.currentY;
                        Pool.Particles[i].physics.currentX = Pool.Particles[i].physics.projectedX;
                        Pool.Particles[i].physics.currentY = Pool.Particles[i].physics.projectedY;
                    }
                    Functions.Align(Pool.Particles[i].sprite, Pool.Particles[i].physics);
                }
            }
        }

        aButton.Update();

        Functions.Animation_Update(anim_menuTitle, menu_title);
        // Next(0, 1001) gives 0 to 1000; only 994 to 1000 pass, 7 in 1001, so a blink starts on
        // about 0.7% of frames.
        if (Functions.Rand.Next(0, 1000 + 1) > 993) {
            anim_jadaBlink.index = 1;
        }

        if (anim_jadaBlink.index > 0) {
            Functions.Animation_Update(anim_jadaBlink, jada_portrait);
        }
    }


    // --- DRAW -------------------------------------------------

    public override void Draw() {
        // One deferred batch draws in call order, back to front; point sampling avoids filtering
        // between texels.
        Data.SB.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.PointClamp);

        cityBkg.Draw();

        Functions.Draw(menu_top);
        Functions.Draw(menu_bottom);
        Functions.Draw(menu_title);

        Functions.Draw(jada_portrait);

        Functions.Draw(text_missionName);
        Functions.Draw(text_level0);
        Functions.Draw(text_level1);
        Functions.Draw(text_level2);
        Functions.Draw(text_level3);
        Functions.Draw(text_level4);

        Functions.Draw(selector_Left);

        for (int i = 0; i < Pool.ParticlesCount; i++) {
            if (Pool.Particles[i].active) {
                Functions.Draw(Pool.Particles[i].sprite);
            }
        }

        // The prompt is drawn after the particles; the black overlay follows it last, stretched
        // over foregroundFadeRec and tinted by foregroundFadeAlpha, so it covers everything.
        aButton.Draw();

        // FOREGROUND
        Data.SB.Draw(Data.lineTexture, foregroundFadeRec, Color.Black * foregroundFadeAlpha);
        
        Data.SB.End();
    }

    /// <summary>
    /// Moves a line one step toward Data.Color_Text_Pink: each of R, G and B drops by 1 only while
    /// above the pink value, so channels at or below pink are left unchanged and color.A is
    /// untouched.
    /// </summary>
    public void FadeTextToPink(ComponentText TextComp) {
        if (TextComp.color.R > Data.Color_Text_Pink.R) {
            TextComp.color.R -= 1;
        }
        if (TextComp.color.G > Data.Color_Text_Pink.G) {
            TextComp.color.G -= 1;
        }
        if (TextComp.color.B > Data.Color_Text_Pink.B) {
            TextComp.color.B -= 1;
        }
    }
}
}
