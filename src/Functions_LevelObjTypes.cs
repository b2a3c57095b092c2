/*
 * Configures a LevelObject in place so that it behaves as the kind given by an ObjID. A single
 * call first resets the shared sprite, animation, physics and flag fields to defaults. One if/else
 * chain then picks the branch for the ID, and that branch sets size, hitbox, frames, texture,
 * layer, pinning and mobility. Last, the call sets the sprite's current frame from the first entry
 * of the chosen animation. Sheets and layers come from Data, frame lists come from
 * AnimationFrames, and a few types draw from Functions.Rand, so repeated calls for those IDs can
 * give different flips or start frames.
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
    /// Level object types: LevelObj_SetType gives a level object the sprite, hitbox, animation and physics of its ID.
    /// </summary>
    public static partial class Functions
    {
        /// <summary>
        /// Mutates Obj in place and returns nothing, so it can type a new object or switch an
        /// existing one to another ID. Fields that neither the reset block nor the chosen branch
        /// assign keep whatever the object held before the call.
        /// </summary>
        public static void LevelObj_SetType (LevelObject Obj, ObjID ID)
        {
			// The ID is stored first because the branch chain tests Obj.ID. A few branches test
			// the ID parameter instead, and after this line it holds the same value.
			Obj.ID = ID;

			// Default sheet for level scenery. Many branches replace it with the main, light,
			// enemy, NPC or level-one sheet.
			Obj.sprite.texture		= Data.Assets_currLvlSheet;
			// The chained assignment zeroes acceleration and velocity on both axes, so a re-typed
			// object starts at rest. physics.pinned and physics.mass are not reset here; only the
			// branches that assign them change them.
			Obj.physics.accX		= Obj.physics.accY = Obj.physics.velX = Obj.physics.velY = 0;

			// Animation defaults are frame index 0, counter 0, speed 15 and no looping, and
			// branches override speed and loops per type. anim.Frames is not reset, so each branch
			// must assign it before the final currentFrame assignment reads it.
			Obj.anim.index			= 0;
			Obj.anim.counter		= 0;
			Obj.anim.speed			= 15;
			Obj.anim.loops			= false;
			// Collision is on by default. Most pinned decorative or triggered types switch the
			// hitbox off in their own branch.
			Obj.hitbox.active		= true;
			// Default layer and visibility. The layer is overridden for tall scenery, doors,
			// particles, enemies and several interactive objects.
			Obj.sprite.layer		= Data.Layer_Level_Obj;
			Obj.sprite.visible		= true;
			// Only branches that set climbable to true make an object climbable; all others stay
			// false.
			Obj.climbable			= false;

			// Clears any rotation or flip left over from a previous type. Boosters rotate again
			// and several types flip again below.
			Obj.sprite.rotation		= Rotation.None;
			Obj.sprite.flipHorizontally		= false;

			// Objects are immobile by default with a zero counter. pointMassReference is cleared
			// so a re-typed object no longer refers to an earlier point mass.
			Obj.mobile				= false;
			Obj.counter				= 0;
			Obj.pointMassReference	= null;

			// SET OBJECT ATTRIBUTES FROM ID
			if (Obj.ID == ObjID.Platform_Spawn)
			{
				// The spawn point gets a 16 by 16 hitbox but also a 0 by 0 draw rectangle and an
				// inactive hitbox. It therefore has no drawn area and no active collision.
				Obj.hitbox.Width		= 16;
				Obj.hitbox.Height		= 16;
				Obj.hitbox.offsetX		= -8;
				Obj.hitbox.offsetY		= -16;

				Obj.anim.Frames			= AnimationFrames.Object_Platform_Spawn;
				Obj.sprite.drawRec.Width	= 0;
				Obj.sprite.drawRec.Height	= 0;

				Obj.physics.pinned		= true;
				Obj.hitbox.active		= false;
			}

			else if (Obj.ID == ObjID.Platform_Left || Obj.ID == ObjID.Platform_Right)
			{
				// Both platform ends share height, offsetY and frames. Only offsetX and the flip
				// depend on the side.
				Obj.hitbox.Height		= 16;
				Obj.hitbox.offsetY		= -16;

				// Both ends use the same frame list; Platform_Left is drawn mirrored through
				// flipHorizontally.
				Obj.anim.Frames			= AnimationFrames.Object_Platform_Left;

				Obj.sprite.drawRec.Width	= 16;
				Obj.sprite.drawRec.Height	= 16;

				Obj.physics.pinned		= true;

				if (Obj.ID == ObjID.Platform_Left)
				{
					Obj.sprite.flipHorizontally	= true;
					// Both ends have a 7-wide hitbox. With offsetX 1 the left end spans offsets 1
					// to 8, while the right end's -8 spans -8 to -1, so offset 0 lies outside
					// both.
					Obj.hitbox.offsetX		= 1;
					Obj.hitbox.Width		= 7;
				}
				else
				{
					Obj.hitbox.offsetX		= -8;
					Obj.hitbox.Width		= 7;
				}
			}
		

			else if (Obj.ID == ObjID.Platform_Midx4)
			{
				// Four tiles wide: a 64 by 16 hitbox and draw rectangle, against 16 by 16 for
				// Platform_Midx1 below.
				Obj.hitbox.Width		= 64;
				Obj.hitbox.Height		= 16;
				Obj.hitbox.offsetX		= -8;
				Obj.hitbox.offsetY		= -16;

				Obj.anim.Frames			= AnimationFrames.Object_Platform_Midx4;

				Obj.sprite.drawRec.Width	= 64;
				Obj.sprite.drawRec.Height	= 16;

				Obj.physics.pinned		= true;
			}


			else if (Obj.ID == ObjID.Platform_Midx1)
			{
				// Single-tile platform piece: a pinned 16 by 16 hitbox and sprite with the common
				// offsets of -8 and -16.
				Obj.hitbox.Width		= 16;
				Obj.hitbox.Height		= 16;
				Obj.hitbox.offsetX		= -8;
				Obj.hitbox.offsetY		= -16;

				Obj.anim.Frames			= AnimationFrames.Object_Platform_Midx1;

				Obj.sprite.drawRec.Width	= 16;
				Obj.sprite.drawRec.Height	= 16;

				Obj.physics.pinned		= true;
			}



			else if (Obj.ID == ObjID.Block_1x1_Stationary)
			{
				// Single stationary block: a pinned 16 by 16 hitbox and sprite.
				Obj.hitbox.Width		= 16;
				Obj.hitbox.Height		= 16;
				Obj.hitbox.offsetX		= -8;
				Obj.hitbox.offsetY		= -16;

				Obj.anim.Frames			= AnimationFrames.Object_Block_1x1_Stationary;

				Obj.sprite.drawRec.Width	= 16;
				Obj.sprite.drawRec.Height	= 16;

				Obj.physics.pinned		= true;

				// Rand.Next(0, 101) returns 0 to 100, and only 51 to 100 flip the sprite. That is
				// 50 of 101 outcomes, just under half, so identical blocks differ in facing.
				if (Functions.Rand.Next(0, 101) > 50)
				{
					Obj.sprite.flipHorizontally = true;
				}
			}

			else if (Obj.ID == ObjID.Block_1x3_Stationary)
			{
				// Three tiles tall: height 48 for both hitbox and sprite. Unlike the 1x1
				// stationary block it is climbable.
				Obj.hitbox.Width		= 16;
				Obj.hitbox.Height		= 48;
				Obj.hitbox.offsetX		= -8;
				Obj.hitbox.offsetY		= -16;

				Obj.anim.Frames			= AnimationFrames.Object_Block_1x3;

				Obj.sprite.drawRec.Width	= 16;
				Obj.sprite.drawRec.Height	= 48;

				Obj.physics.pinned		= true;
				Obj.climbable			= true;
			}


			else if (ID == ObjID.Vertical_Obj_A_Right || ID == ObjID.Vertical_Obj_A_Left)
			{
				// Tall scenery: the hitbox is 272 high while the sprite is 320 high, so 48 units
				// of drawn height lie outside collision.
				Obj.hitbox.Width		= 64;
				Obj.hitbox.Height		= 272;

				// The draw width copies the hitbox width, so the hitbox width must be assigned
				// first. Changing the 64 above changes both values.
				Obj.sprite.drawRec.Width	= Obj.hitbox.Width;
				Obj.sprite.drawRec.Height	= 320;

				Obj.anim.Frames			= AnimationFrames.Vertical_Sprite_1;

				// Vertical objects draw on Data.Layer_VertSprite instead of the level object
				// layer.
				Obj.sprite.layer		= Data.Layer_VertSprite;
				Obj.hitbox.offsetX		= -8;
				Obj.hitbox.offsetY		= -16;

				Obj.physics.pinned		= true;
				Obj.climbable			= true;

				// Left variants draw the Right artwork mirrored, and the hitbox offsets stay the
				// same for both.
				if (ID == ObjID.Vertical_Obj_A_Left)
				{
					Obj.sprite.flipHorizontally	= true;
				}
			}

			else if (ID == ObjID.Vertical_Obj_B_Right || ID == ObjID.Vertical_Obj_B_Left)
			{
				// Same geometry, layer, pinning and climbability as the A pair; only the frame
				// list (Vertical_Sprite_2) differs.
				Obj.hitbox.Width		= 64;
				Obj.hitbox.Height		= 272;

				Obj.sprite.drawRec.Width	= Obj.hitbox.Width;
				Obj.sprite.drawRec.Height	= 320;

				Obj.anim.Frames			= AnimationFrames.Vertical_Sprite_2;

				Obj.sprite.layer		= Data.Layer_VertSprite;
				Obj.hitbox.offsetX		= -8;
				Obj.hitbox.offsetY		= -16;

				Obj.physics.pinned		= true;
				Obj.climbable			= true;

				if (ID == ObjID.Vertical_Obj_B_Left)
				{
					Obj.sprite.flipHorizontally	= true;
				}
			}



			else if (Obj.ID == ObjID.Object_Booster_Up || Obj.ID == ObjID.Object_Booster_Down)
			{
				// Vertical booster: an 11 by 24 hitbox over a 16 by 16 sprite, with the hitbox
				// inactive. It uses the main sheet and a looping spring animation at speed 4.
				Obj.hitbox.Width		= 11;
				Obj.hitbox.Height		= 24;
				Obj.hitbox.offsetX		= -6;
				Obj.hitbox.offsetY		= -24;

				Obj.sprite.drawRec.Width	= 16;
				Obj.sprite.drawRec.Height	= 16;

				Obj.physics.pinned		= true;
				Obj.hitbox.active		= false;
				Obj.anim.speed			= 4;

				Obj.anim.Frames			= AnimationFrames.Object_Spring_Anim;
				Obj.anim.loops			= true;
				Obj.sprite.texture		= Data.Assets_mainSheet;

				// The Down booster reuses the Up artwork rotated 180 degrees. It moves the hitbox
				// from offsetY -24 to 0 and from offsetX -6 to -5, so the hitbox sits on the
				// opposite side.
				if (Obj.ID == ObjID.Object_Booster_Down)
				{
					Obj.sprite.rotation		= Rotation.Clockwise180;
					Obj.hitbox.offsetY	= 0;
					Obj.hitbox.offsetX	= -5;

				}
			}


			else if (Obj.ID == ObjID.Object_Booster_Left || Obj.ID == ObjID.Object_Booster_Right)
			{
				// Horizontal boosters swap the vertical booster's hitbox to 24 by 11. Right keeps
				// offsetX 0 and offsetY -6, so its hitbox spans offsets 0 to 24.
				Obj.hitbox.Width		= 24;
				Obj.hitbox.Height		= 11;
				Obj.hitbox.offsetX		= 0;
				Obj.hitbox.offsetY		= -6;

				Obj.sprite.drawRec.Width	= 16;
				Obj.sprite.drawRec.Height	= 16;

				Obj.physics.pinned		= true;
				Obj.hitbox.active		= false;
				Obj.anim.speed			= 4;

				Obj.anim.Frames			= AnimationFrames.Object_Spring_Anim;
				Obj.anim.loops			= true;
				Obj.sprite.texture		= Data.Assets_mainSheet;

				// Right uses a rotation of 90 degrees clockwise; Left replaces it with 270 below.
				Obj.sprite.rotation		= Rotation.Clockwise90;

				if (Obj.ID == ObjID.Object_Booster_Left)
				{
					// Rotation 270 and offsetX -24 place the Left booster's 24-wide hitbox at
					// offsets -24 to 0 instead of 0 to 24. offsetY changes from -6 to -5, and
					// width and height are written again with their existing values.
					Obj.sprite.rotation		= Rotation.Clockwise270;
					Obj.hitbox.Width		= 24;
					Obj.hitbox.Height		= 11;
					Obj.hitbox.offsetX		= -24;
					Obj.hitbox.offsetY		= -5;
				}
            }


			else if (Obj.ID == ObjID.Scaffolding_EndCap_Left || Obj.ID == ObjID.Scaffolding_EndCap_Right)
			{
				// End caps use a 12 by 7 hitbox on a 16 by 8 sprite, animated at speed 12. offsetX
				// depends on the side and is set in the inner branch.
				Obj.hitbox.Width		= 12;
				Obj.hitbox.Height		= 7;
				Obj.hitbox.offsetY		= -16;

				Obj.sprite.drawRec.Width	= 16;
				Obj.sprite.drawRec.Height	= 8;

				Obj.physics.pinned		= true;
				Obj.anim.speed			= 12;

				Obj.anim.Frames			= AnimationFrames.Object_Scaffolding_EndCap;

				// The right cap is the left artwork mirrored, with offsetX -8 against -4 for the
				// left cap. With width 12, these span -8 to 4 and -4 to 8.
				if (Obj.ID == ObjID.Scaffolding_EndCap_Right)
				{
					Obj.sprite.flipHorizontally		= true;
					Obj.hitbox.offsetX	= -8;
				}
				else
				{
					Obj.hitbox.offsetX	= -4;
				}
			}


			else if (Obj.ID == ObjID.Scaffolding_MidSection)
			{
				// The mid section shares the end caps' 7-high hitbox, 8-high sprite and speed 12,
				// but uses a full 16-wide hitbox.
				Obj.hitbox.Width		= 16;
				Obj.hitbox.Height		= 7;
				Obj.hitbox.offsetX		= -8;
				Obj.hitbox.offsetY		= -16;

				Obj.sprite.drawRec.Width	= 16;
				Obj.sprite.drawRec.Height	= 8;

				Obj.physics.pinned		= true;
				Obj.anim.speed			= 12;

				Obj.anim.Frames			= AnimationFrames.Object_Scaffolding_MidSection;
			}


			else if (Obj.ID == ObjID.ExitDoor)
			{
				// Exit door: a 16 by 32 hitbox inside a 32 by 32 sprite, with offsetX 0 rather
				// than the usual -8. The hitbox is inactive, it draws on Data.Layer_Cloth, and it
				// loops at speed 6 starting from the closed frames.
				Obj.hitbox.Width		= 16;
				Obj.hitbox.Height		= 32;
				Obj.hitbox.offsetX		= 0;
				Obj.hitbox.offsetY		= -16;

				Obj.anim.Frames			= AnimationFrames.Object_ExitDoor_Closed;

				Obj.sprite.drawRec.Width	= 32;
				Obj.sprite.drawRec.Height	= 32;

				Obj.physics.pinned		= true;
				Obj.hitbox.active		= false;
				Obj.sprite.layer		= Data.Layer_Cloth;
				Obj.anim.speed			= 6;
				Obj.anim.loops			= true;
			}

			else if (Obj.ID == ObjID.GuardDoor)
			{
				// Guard door: 16 by 32 hitbox and sprite, an inactive hitbox, the cloth layer and
				// speed 7. loops stays at the default false, so its frames play once.
				Obj.hitbox.Width		= 16;
				Obj.hitbox.Height		= 32;
				Obj.hitbox.offsetX		= -8;
				Obj.hitbox.offsetY		= -16;

				Obj.anim.Frames			= AnimationFrames.Object_GuardDoor_Closed;

				Obj.sprite.drawRec.Width	= 16;
				Obj.sprite.drawRec.Height	= 32;

				Obj.physics.pinned		= true;
				Obj.hitbox.active		= false;
				Obj.sprite.layer		= Data.Layer_Cloth;
				Obj.anim.speed			= 7;
			}


			else if (Obj.ID == ObjID.Laser_Blaster_Left || Obj.ID == ObjID.Laser_Blaster_Right)
			{
				// Laser blaster: a 12 by 6 inactive hitbox on a 24 by 8 main-sheet sprite. The
				// left version uses offsetX 1; the right version is mirrored and uses offsetX -5.
				Obj.hitbox.Width		= 12;
				Obj.hitbox.Height		= 6;
				Obj.hitbox.offsetX		= 1;
				Obj.hitbox.offsetY		= -16;

				Obj.sprite.drawRec.Width	= 24;
				Obj.sprite.drawRec.Height	= 8;

				Obj.physics.pinned		= true;
				Obj.hitbox.active		= false;

				Obj.anim.Frames			= AnimationFrames.Object_Laser_Blaster_Normal;
				Obj.sprite.texture		= Data.Assets_mainSheet;
				// Speed 15 and counter 0 restate the defaults set before the chain.
				Obj.anim.speed			= 15;
				Obj.anim.counter		= 0;

				if (Obj.ID	== ObjID.Laser_Blaster_Right)
				{
					Obj.sprite.flipHorizontally = true;
					Obj.hitbox.offsetX		= -5;
				}
			}



			else if (Obj.ID == ObjID.Barrier_Horizontal_Closed || Obj.ID == ObjID.Barrier_Horizontal_Open)
			{
				// Horizontal barrier: a thin 48 by 4 hitbox at offsetY -9 inside a 48 by 16
				// sprite, drawn on the vertical sprite layer. Closed and Open differ only in
				// frames, and both leave the hitbox inactive.
				Obj.hitbox.Width		= 48;
				Obj.hitbox.Height		= 4;
				Obj.hitbox.offsetX		= -8;
				Obj.hitbox.offsetY		= -9;

				Obj.sprite.drawRec.Width	= 48;
				Obj.sprite.drawRec.Height	= 16;

				Obj.physics.pinned		= true;
				Obj.hitbox.active		= false;
				Obj.sprite.layer		= Data.Layer_VertSprite;

				if (Obj.ID == ObjID.Barrier_Horizontal_Closed)
				{
					Obj.anim.Frames			= AnimationFrames.Object_Barrier_Horizontal_Closed;
				}
				else
				{
					Obj.anim.Frames			= AnimationFrames.Object_Barrier_Horizontal_Open;
					Obj.hitbox.active		= false;
				}
            }


			else if (Obj.ID == ObjID.Barrier_Vertical_Closed || Obj.ID == ObjID.Barrier_Vertical_Open)
			{
				// Vertical barrier: a 3 by 48 hitbox at offsetX -2 inside a 16 by 48 sprite. As
				// with the horizontal barrier, only the frames differ between Closed and Open.
				Obj.hitbox.Width		= 3;
				Obj.hitbox.Height		= 48;
				Obj.hitbox.offsetX		= -2;
				Obj.hitbox.offsetY		= -16;

				Obj.sprite.drawRec.Width	= 16;
				Obj.sprite.drawRec.Height	= 48;

				Obj.physics.pinned		= true;
				Obj.hitbox.active		= false;
				Obj.sprite.layer		= Data.Layer_VertSprite;

				if (Obj.ID == ObjID.Barrier_Vertical_Closed)
				{
					Obj.anim.Frames			= AnimationFrames.Object_Barrier_Vertical_Closed;
				}
				else
				{
					Obj.anim.Frames			= AnimationFrames.Object_Barrier_Vertical_Open;
					Obj.hitbox.active		= false;
				}
            }



			else if (Obj.ID == ObjID.Barrier_Keypad)
			{
				// Keypad: a 12 by 16 inactive hitbox with looping keypad frames at the default
				// speed 15.
				Obj.hitbox.Width		= 12;
				Obj.hitbox.Height		= 16;
				Obj.hitbox.offsetX		= -6;
				Obj.hitbox.offsetY		= -16;

				Obj.sprite.drawRec.Width	= 16;
				Obj.sprite.drawRec.Height	= 16;

				Obj.physics.pinned		= true;
				Obj.hitbox.active		= false;
				Obj.sprite.layer		= Data.Layer_Level_Obj;

				Obj.anim.Frames			= AnimationFrames.Object_Barrier_Keypad;
				Obj.anim.loops			= true;
			}


			else if (Obj.ID == ObjID.Barrier_Keypad_Closing)
			{
				// Closing keypad: same geometry as Barrier_Keypad, but it plays its closing frames
				// once (loops false) at speed 5.
				Obj.hitbox.Width		= 12;
				Obj.hitbox.Height		= 16;
				Obj.hitbox.offsetX		= -6;
				Obj.hitbox.offsetY		= -16;

				Obj.sprite.drawRec.Width	= 16;
				Obj.sprite.drawRec.Height	= 16;

				Obj.physics.pinned		= true;
				Obj.hitbox.active		= false;
				Obj.sprite.layer		= Data.Layer_Level_Obj;

				Obj.anim.Frames			= AnimationFrames.Object_Barrier_Keypad_Closing;
				Obj.anim.loops			= false;
				Obj.anim.speed			= 5;
            }



			else if (Obj.ID == ObjID.Object_Mirror)
			{
				// Mirror: a 16 by 16 main-sheet sprite with a 13 by 13 inactive hitbox. It is one
				// of the few types that sets direction, starting at Direction.Up. The
				// flipHorizontally false below repeats the reset value.
				Obj.sprite.drawRec.Width	= 16;
				Obj.sprite.drawRec.Height	= 16;

				Obj.physics.pinned		= true;
				Obj.hitbox.active		= false;
				Obj.sprite.layer		= Data.Layer_Level_Obj;

				Obj.hitbox.Width		= 13;
				Obj.hitbox.Height		= 13;
				Obj.hitbox.offsetX		= -7;
				Obj.hitbox.offsetY		= -15;
				Obj.anim.Frames			= AnimationFrames.Object_Interactive_Mirror;
				Obj.sprite.texture		= Data.Assets_mainSheet;
				Obj.direction			= Direction.Up;
				Obj.sprite.flipHorizontally	= false;
			}


			else if (Obj.ID == ObjID.Mine_Unarmed)
			{
				// Unarmed mine: mobile and unpinned, with an 11 by 11 hitbox, default speed 15 and
				// no looping. physics.mass is not assigned, so it keeps any value set earlier.
				Obj.sprite.drawRec.Width	= 16;
				Obj.sprite.drawRec.Height	= 16;

				Obj.mobile				= true;
				Obj.physics.pinned		= false;
				Obj.sprite.layer		= Data.Layer_Level_Obj;

				Obj.hitbox.Width		= 11;
				Obj.hitbox.Height		= 11;
				Obj.hitbox.offsetX		= -6;
				Obj.hitbox.offsetY		= -14;
				Obj.anim.Frames			= AnimationFrames.Object_Interactive_Mine_Unarmed;
				Obj.sprite.texture		= Data.Assets_mainSheet;
			}

			else if (Obj.ID == ObjID.Mine_Armed)
			{
				// Armed mine: same geometry and mobility as the unarmed mine, but with armed
				// frames at speed 5. counter 0 repeats the reset.
				Obj.sprite.drawRec.Width	= 16;
				Obj.sprite.drawRec.Height	= 16;

				Obj.mobile				= true;
				Obj.physics.pinned		= false;
				Obj.sprite.layer		= Data.Layer_Level_Obj;

				Obj.hitbox.Width		= 11;
				Obj.hitbox.Height		= 11;
				Obj.hitbox.offsetX		= -6;
				Obj.hitbox.offsetY		= -14;
				Obj.anim.Frames			= AnimationFrames.Object_Interactive_Mine_Armed;
				Obj.sprite.texture		= Data.Assets_mainSheet;
				Obj.anim.speed			= 5;
				Obj.counter				= 0;
			}



			else if (Obj.ID == ObjID.Object_Explosion)
			{
				// Explosion: a 48 by 48 sprite on the in-front-of-hero layer with a pinned,
				// inactive 39 by 39 hitbox. Its frames play once at speed 3.
				Obj.sprite.drawRec.Width	= 48;
				Obj.sprite.drawRec.Height	= 48;

				Obj.physics.pinned		= true;
				Obj.hitbox.active		= false;
				Obj.sprite.layer		= Data.Layer_Particle_InFrontHero;
				Obj.sprite.texture		= Data.Assets_mainSheet;


				Obj.hitbox.Width		= 39;
				Obj.hitbox.Height		= 39;
				Obj.hitbox.offsetX		= -4;
				Obj.hitbox.offsetY		= -12;
				Obj.anim.Frames			= AnimationFrames.Object_Explosion;
				Obj.anim.speed			= 3;
			}

			else if (Obj.ID == ObjID.Object_Explosive_Sm)
			{
				// Small explosive: 16 by 16, climbable, looping at speed 7. physics.pinned is not
				// assigned in this branch, so it keeps its earlier value, and mobile stays false.
				Obj.sprite.drawRec.Width	= 16;
				Obj.sprite.drawRec.Height	= 16;

				Obj.sprite.layer		= Data.Layer_Level_Obj;

				Obj.hitbox.Width		= 16;
				Obj.hitbox.Height		= 16;
				Obj.hitbox.offsetX		= -8;
				Obj.hitbox.offsetY		= -16;
				Obj.anim.Frames			= AnimationFrames.Object_Interactive_Explosive_Sm;
				Obj.sprite.texture		= Data.Assets_mainSheet;
				Obj.climbable			= true;

				Obj.anim.loops			= true;
				Obj.anim.speed			= 7;
				// Random start frame: Rand.Next(0, Count) yields 0 to Count-1, so with 4 frames
				// the index is 0, 1, 2 or 3. Frames must be assigned before this line because its
				// Count bounds the draw. currentFrame at the end still comes from frame 0.
				Obj.anim.index			= (byte)Functions.Rand.Next(0, Obj.anim.Frames.Count);
			}

			else if (Obj.ID == ObjID.Object_Explosive_Big)
			{
				// The big explosive matches the small one at double size: a 32 by 32 sprite and
				// hitbox with the same offsets. It is also climbable, loops at speed 7 and gets a
				// random start index.
				Obj.sprite.drawRec.Width	= 32;
				Obj.sprite.drawRec.Height	= 32;

				Obj.sprite.layer		= Data.Layer_Level_Obj;

				Obj.hitbox.Width		= 32;
				Obj.hitbox.Height		= 32;
				Obj.hitbox.offsetX		= -8;
				Obj.hitbox.offsetY		= -16;
				Obj.anim.Frames			= AnimationFrames.Object_Interactive_Explosive_Big;
				Obj.sprite.texture		= Data.Assets_mainSheet;
				Obj.climbable			= true;

				Obj.anim.loops			= true;
				Obj.anim.speed			= 7;
				Obj.anim.index			= (byte)Functions.Rand.Next(0, Obj.anim.Frames.Count);
			}


			else if (Obj.ID == ObjID.Object_AutomatedDoor)
			{
				// Automated door: 16 by 32, pinned and climbable, with the hitbox left active from
				// the default. It starts on its closing frames, played once at speed 3.
				Obj.hitbox.Width		= 16;
				Obj.hitbox.Height		= 32;
				Obj.hitbox.offsetX		= -8;
				Obj.hitbox.offsetY		= -16;

				Obj.sprite.drawRec.Width	= 16;
				Obj.sprite.drawRec.Height	= 32;

				Obj.physics.pinned		= true;
				Obj.sprite.layer		= Data.Layer_Level_Obj;

				Obj.anim.Frames			= AnimationFrames.Object_AutomatedDoor_Closing;
				Obj.anim.loops			= false;
				Obj.anim.speed			= 3;
				Obj.climbable			= true;
			}

			else if (Obj.ID == ObjID.Object_AutomatedDoor_Keypad)
			{
				// Door keypad: a 21 by 16 inactive hitbox, wider than its 16 by 16 sprite, with
				// closing frames played once at speed 3.
				Obj.hitbox.Width		= 21;
				Obj.hitbox.Height		= 16;
				Obj.hitbox.offsetX		= -10;
				Obj.hitbox.offsetY		= -16;

				Obj.sprite.drawRec.Width	= 16;
				Obj.sprite.drawRec.Height	= 16;

				Obj.physics.pinned		= true;
				Obj.hitbox.active		= false;
				Obj.sprite.layer		= Data.Layer_Level_Obj;

				Obj.anim.Frames			= AnimationFrames.Object_AutomatedDoor_Keypad_Closing;
				Obj.anim.loops			= false;
				Obj.anim.speed			= 3;
			}
			
			else if (Obj.ID == ObjID.Object_BarrelBurning)
			{
				// Burning barrel: 16 by 16 with an inactive hitbox, on the cloth layer, looping at
				// speed 7 from the main sheet.
				Obj.hitbox.Width		= 16;
				Obj.hitbox.Height		= 16;
				Obj.hitbox.offsetX		= -8;
				Obj.hitbox.offsetY		= -16;
				Obj.hitbox.active		= false;

				Obj.sprite.layer		= Data.Layer_Cloth;

				Obj.anim.Frames			= AnimationFrames.Object_BarrelBurning;

				Obj.sprite.drawRec.Width	= 16;
				Obj.sprite.drawRec.Height	= 16;

				Obj.physics.pinned		= true;

				Obj.anim.speed			= 7;
				Obj.anim.loops			= true;
				Obj.sprite.texture		= Data.Assets_mainSheet;
			}

			else if (Obj.ID == ObjID.Laser_Trap_Horizontal)
			{
				// Horizontal laser trap: an 80 by 8 hitbox and sprite, five 16-unit tiles wide.
				// The hitbox is inactive, and the frames loop at speed 2.
				Obj.hitbox.Width		= 80;
				Obj.hitbox.Height		= 8;
				Obj.hitbox.offsetX		= -8;
				Obj.hitbox.offsetY		= -16;
				Obj.hitbox.active		= false;

				Obj.anim.Frames			= AnimationFrames.Object_Laser_Trap_Horizontal;

				Obj.sprite.drawRec.Width	= 80;
				Obj.sprite.drawRec.Height	= 8;

				Obj.physics.pinned		= true;

				Obj.anim.speed			= 2;
				Obj.anim.loops			= true;
				Obj.sprite.texture		= Data.Assets_mainSheet;
			}

			else if (Obj.ID == ObjID.Object_Invisible_1x1)
			{
				// Invisible blockers share frames, sheet, a 16 by 16 draw rectangle and layer, and
				// all are climbable. Only the hitbox varies, sized in 16-unit tiles, so 1x1 gives
				// 16 by 16.
				Obj.anim.Frames			= AnimationFrames.Object_Invisible;
				Obj.sprite.texture		= Data.Assets_mainSheet;
				Obj.sprite.drawRec.Width	= 16;
				Obj.sprite.drawRec.Height	= 16;
				Obj.sprite.layer		= Data.Layer_Level_Obj;

				Obj.hitbox.Width		= 16;
				Obj.hitbox.Height		= 16;
				Obj.hitbox.offsetX		= -8;
				Obj.hitbox.offsetY		= -16;
				Obj.climbable			= true;
			}

			else if (Obj.ID == ObjID.Object_Invisible_1x2)
			{
				// 1x2 gives a 16 by 32 hitbox, two tiles tall, while the draw rectangle stays 16
				// by 16.
				Obj.anim.Frames			= AnimationFrames.Object_Invisible;
				Obj.sprite.texture		= Data.Assets_mainSheet;
				Obj.sprite.drawRec.Width	= 16;
				Obj.sprite.drawRec.Height	= 16;
				Obj.sprite.layer		= Data.Layer_Level_Obj;

				Obj.hitbox.Width		= 16;
				Obj.hitbox.Height		= 32;
				Obj.hitbox.offsetX		= -8;
				Obj.hitbox.offsetY		= -16;
				Obj.climbable			= true;
			}

			else if (Obj.ID == ObjID.Object_Invisible_1x3)
			{
				// 1x3 gives a 16 by 48 hitbox.
				Obj.anim.Frames			= AnimationFrames.Object_Invisible;
				Obj.sprite.texture		= Data.Assets_mainSheet;
				Obj.sprite.drawRec.Width	= 16;
				Obj.sprite.drawRec.Height	= 16;
				Obj.sprite.layer		= Data.Layer_Level_Obj;

				Obj.hitbox.Width		= 16;
				Obj.hitbox.Height		= 48;
				Obj.hitbox.offsetX		= -8;
				Obj.hitbox.offsetY		= -16;
				Obj.climbable			= true;
			}

			else if (Obj.ID == ObjID.Object_Invisible_2x1)
			{
				// 2x1 gives a 32 by 16 hitbox; the name gives width first.
				Obj.anim.Frames			= AnimationFrames.Object_Invisible;
				Obj.sprite.texture		= Data.Assets_mainSheet;
				Obj.sprite.drawRec.Width	= 16;
				Obj.sprite.drawRec.Height	= 16;
				Obj.sprite.layer		= Data.Layer_Level_Obj;

				Obj.hitbox.Width		= 32;
				Obj.hitbox.Height		= 16;
				Obj.hitbox.offsetX		= -8;
				Obj.hitbox.offsetY		= -16;
				Obj.climbable			= true;
			}

			else if (Obj.ID == ObjID.Object_Invisible_3x1)
			{
				// 3x1 gives a 48 by 16 hitbox.
				Obj.anim.Frames			= AnimationFrames.Object_Invisible;
				Obj.sprite.texture		= Data.Assets_mainSheet;
				Obj.sprite.drawRec.Width	= 16;
				Obj.sprite.drawRec.Height	= 16;
				Obj.sprite.layer		= Data.Layer_Level_Obj;

				Obj.hitbox.Width		= 48;
				Obj.hitbox.Height		= 16;
				Obj.hitbox.offsetX		= -8;
				Obj.hitbox.offsetY		= -16;
				Obj.climbable			= true;
			}

			else if (Obj.ID == ObjID.Object_Invisible_8x1)
			{
				// 8x1: 8 tiles times 16 gives a 128-wide hitbox.
				Obj.anim.Frames			= AnimationFrames.Object_Invisible;
				Obj.sprite.texture		= Data.Assets_mainSheet;
				Obj.sprite.drawRec.Width	= 16;
				Obj.sprite.drawRec.Height	= 16;
				Obj.sprite.layer		= Data.Layer_Level_Obj;

				Obj.hitbox.Width		= 128;
				Obj.hitbox.Height		= 16;
				Obj.hitbox.offsetX		= -8;
				Obj.hitbox.offsetY		= -16;
				Obj.climbable			= true;
			}

			else if (Obj.ID == ObjID.Object_Invisible_Halfx3)
			{
				// Halfx3: half a tile wide, so the hitbox is 8 by 48, with offsetX -4 instead of
				// -8.
				Obj.anim.Frames			= AnimationFrames.Object_Invisible;
				Obj.sprite.texture		= Data.Assets_mainSheet;
				Obj.sprite.drawRec.Width	= 16;
				Obj.sprite.drawRec.Height	= 16;
				Obj.sprite.layer		= Data.Layer_Level_Obj;

				Obj.hitbox.Width		= 8;
				Obj.hitbox.Height		= 48;
				Obj.hitbox.offsetX		= -4;
				Obj.hitbox.offsetY		= -16;
				Obj.climbable			= true;
			}

			else if (Obj.ID == ObjID.Object_Invisible_1x6)
			{
				// 1x6: 6 tiles times 16 gives a 96-high hitbox.
				Obj.anim.Frames			= AnimationFrames.Object_Invisible;
				Obj.sprite.texture		= Data.Assets_mainSheet;
				Obj.sprite.drawRec.Width	= 16;
				Obj.sprite.drawRec.Height	= 16;
				Obj.sprite.layer		= Data.Layer_Level_Obj;

				Obj.hitbox.Width		= 16;
				Obj.hitbox.Height		= 96;
				Obj.hitbox.offsetX		= -8;
				Obj.hitbox.offsetY		= -16;
				Obj.climbable			= true;
			}

			else if (Obj.ID == ObjID.Interactive_Obj_SecretTerminal_Off || Obj.ID == ObjID.Interactive_Obj_SecretTerminal_On)
			{
				// Secret terminal: Off and On share geometry, an inactive 15 by 16 hitbox, speed 8
				// and the behind-hero layer. Only the frames differ.
				Obj.sprite.texture		= Data.Assets_mainSheet;
				Obj.sprite.drawRec.Width	= 16;
				Obj.sprite.drawRec.Height	= 16;

				Obj.hitbox.Width		= 15;
				Obj.hitbox.Height		= 16;
				Obj.hitbox.offsetX		= -8;
				Obj.hitbox.offsetY		= -16;
				Obj.hitbox.active		= false;
				Obj.physics.pinned			= true;
				Obj.anim.speed			= 8;

				Obj.sprite.layer		= Data.Layer_Particle_BehindHero;

				if (Obj.ID == ObjID.Interactive_Obj_SecretTerminal_Off)
				{
					Obj.anim.Frames			= AnimationFrames.Object_Interactive_SecretTerminal_Off;
				}
				else
				{
					Obj.anim.Frames			= AnimationFrames.Object_Interactive_SecretTerminal_On;
				}
			}

			else if (Obj.ID == ObjID.Object_DigiDog_VendingMachine)
			{
				// Vending machine: a 32 by 32 sprite with a narrower 24 by 32 inactive hitbox,
				// looping at speed 7.
				Obj.sprite.texture		= Data.Assets_mainSheet;
				Obj.sprite.drawRec.Width	= 32;
				Obj.sprite.drawRec.Height	= 32;

				Obj.hitbox.Width		= 24;
				Obj.hitbox.Height		= 32;
				Obj.hitbox.offsetX		= -8;
				Obj.hitbox.offsetY		= -16;
				Obj.hitbox.active		= false;
				Obj.physics.pinned			= true;
				Obj.anim.speed			= 7;
				Obj.anim.loops			= true;

				Obj.sprite.layer		= Data.Layer_Level_Obj;

				Obj.anim.Frames			= AnimationFrames.Object_DigiDog_VendingMachine;
			}



		// MOBILE OBJECTS ------------------------------------------------------
			else if (Obj.ID == ObjID.Block_1x1_Mobile)
			{
				// Mobile block: same 16 by 16 geometry as the stationary block, but unpinned,
				// mobile and drawn behind the hero. It uses the same just-under-half random flip.
				Obj.hitbox.Width		= 16;
				Obj.hitbox.Height		= 16;
				Obj.hitbox.offsetX		= -8;
				Obj.hitbox.offsetY		= -16;

				Obj.anim.Frames			= AnimationFrames.Object_Block_1x1_Mobile;

				Obj.sprite.drawRec.Width	= 16;
				Obj.sprite.drawRec.Height	= 16;

				Obj.physics.pinned		= false;

				if (Functions.Rand.Next(0, 101) > 50)
				{
					Obj.sprite.flipHorizontally = true;
				}

				Obj.mobile				= true;
				Obj.sprite.layer		= Data.Layer_Particle_BehindHero;
			}



			else if (Obj.ID == ObjID.RopeMover_RightThenLeft || Obj.ID == ObjID.RopeMover_LeftThenRight ||
				Obj.ID == ObjID.RopeMover_UpThenDown || Obj.ID == ObjID.RopeMover_DownThenUp ||
				Obj.ID == ObjID.RopeMover_ClockwiseUp || Obj.ID == ObjID.RopeMover_CounterClockwiseUp)
			{
				// Rope movers: six IDs share an unpinned, mobile 16 by 16 body with offsetY -15,
				// an inactive hitbox and anim.speed 150, ten times the default. Each ID only picks
				// a starting direction and matching frames.
				Obj.hitbox.Width		= 16;
				Obj.hitbox.Height		= 16;
				Obj.hitbox.offsetX		= -8;
				Obj.hitbox.offsetY		= -15;

				Obj.sprite.drawRec.Width	= 16;
				Obj.sprite.drawRec.Height	= 16;

				Obj.physics.pinned		= false;

				Obj.mobile				= true;
				Obj.anim.speed			= 150;
            Obj.hitbox.active		= false;

				// SET UP DIRECTION AND ANIMATIONS:
				if (Obj.ID == ObjID.RopeMover_RightThenLeft)
				{
					Obj.direction			= Direction.Right;
					Obj.anim.Frames			= AnimationFrames.Object_RopeMover_Right;
				}

				else if (Obj.ID == ObjID.RopeMover_LeftThenRight)
				{
					Obj.direction			= Direction.Left;
					Obj.anim.Frames			= AnimationFrames.Object_RopeMover_Left;
				}

				else if (Obj.ID == ObjID.RopeMover_UpThenDown)
				{
					Obj.direction			= Direction.Up;
					Obj.anim.Frames			= AnimationFrames.Object_RopeMover_Up;
				}

				else if (Obj.ID == ObjID.RopeMover_DownThenUp)
				{
					Obj.direction			= Direction.Down;
					Obj.anim.Frames			= AnimationFrames.Object_RopeMover_Down;
				}

				else if (Obj.ID == ObjID.RopeMover_ClockwiseUp)
				{
					// ClockwiseUp gets the same direction and frames as UpThenDown, so within this
					// method the two differ only by their ID value.
					Obj.direction			= Direction.Up;
					Obj.anim.Frames			= AnimationFrames.Object_RopeMover_Up;
				}

				else if (Obj.ID == ObjID.RopeMover_CounterClockwiseUp)
				{
					// CounterClockwiseUp also matches UpThenDown in direction and frames.
					Obj.direction			= Direction.Up;
					Obj.anim.Frames			= AnimationFrames.Object_RopeMover_Up;
				}

		}



        // ENTITIES ------------------------------------------------------------
            
            else if (Obj.ID == ObjID.Grenade)
            {
                // Grenade: an 8 by 8 sprite with a 3 by 4 hitbox. It is unpinned and mobile with
                // mass 0.8, and loops at speed 3 from the main sheet.
                Obj.sprite.drawRec.Width = 8;
                Obj.sprite.drawRec.Height = 8;

                Obj.hitbox.Width = 3;
                Obj.hitbox.Height = 4;
                Obj.hitbox.offsetX = -6;
                Obj.hitbox.offsetY = -15;

                Obj.physics.pinned = false;
                Obj.mobile = true;
                Obj.anim.loops = true;
                Obj.anim.speed = 3;
                Obj.physics.mass = 0.8f;
                Obj.sprite.layer = Data.Layer_Level_Obj;
                Obj.sprite.texture = Data.Assets_mainSheet;
                Obj.anim.Frames = AnimationFrames.Object_Grenade;
            }

            else if (Obj.ID == ObjID.DigiDog)
            {
                // DigiDog: a 9 by 10 hitbox on a 16 by 16 sprite from the light sheet, using idle
                // frames, unpinned and mobile.
                Obj.hitbox.Width = 9;
                Obj.hitbox.Height = 10;
                Obj.hitbox.offsetX = -5;
                Obj.hitbox.offsetY = -10;

                Obj.sprite.drawRec.Width = 16;
                Obj.sprite.drawRec.Height = 16;
                Obj.sprite.texture = Data.Assets_lightSheet;
                Obj.anim.Frames = AnimationFrames.DigiDog_Idle;

                Obj.physics.pinned = false;
                Obj.mobile = true;
                Obj.anim.loops = true;
                Obj.anim.speed = 7;
                Obj.sprite.layer = Data.Layer_Particle_BehindHero;
                // Rand.Next(0, 4) gives 0 to 3, so counter starts at one of four values instead of
                // the reset 0.
                Obj.counter = (byte)Functions.Rand.Next(0, 4);
            }

            else if (Obj.ID == ObjID.DigiDog_Treat)
            {
                // Treat: a 2 by 2 hitbox on an 8 by 8 sprite, with mass 0.8 like the grenade,
                // drawn in front of the hero.
                Obj.sprite.drawRec.Width = 8;
                Obj.sprite.drawRec.Height = 8;

                Obj.hitbox.Width = 2;
                Obj.hitbox.Height = 2;
                Obj.hitbox.offsetX = -6;
                Obj.hitbox.offsetY = -14;
                Obj.sprite.texture = Data.Assets_mainSheet;
                Obj.anim.Frames = AnimationFrames.Object_DigiDog_Treat;

                Obj.physics.pinned = false;
                Obj.mobile = true;
                Obj.physics.mass = 0.8f;
                Obj.sprite.layer = Data.Layer_Particle_InFrontHero;
            }

            else if (Obj.ID == ObjID.Enemy_Drone)
            {
                // Drone: enemy sheet, a 30 by 13 inactive hitbox on a 32 by 16 sprite, mass 1.0,
                // looping at speed 3 on the boss layer.
                Obj.sprite.texture = Data.Assets_sheet_enemies;
                Obj.anim.Frames = AnimationFrames.Enemy_Drone_Idle;

                Obj.hitbox.Width = 30;
                Obj.hitbox.Height = 13;
                Obj.hitbox.offsetX = -8;
                Obj.hitbox.offsetY = -16;

                Obj.sprite.drawRec.Width = 32;
                Obj.sprite.drawRec.Height = 16;

                Obj.physics.pinned = false;
                Obj.hitbox.active = false;
                Obj.physics.mass = 1.0f;
                Obj.anim.speed = 3;
                Obj.anim.loops = true;
                Obj.sprite.layer = Data.Layer_Boss;
                Obj.mobile = true;
            }

            else if (Obj.ID == ObjID.Enemy_Soldier)
            {
                // Soldier: the hitbox is set active explicitly, 10 by 19 at offsetY -4 within a 16
                // by 32 sprite, with mass 1.0 and looping at speed 3.
                Obj.hitbox.Width = 10;
                Obj.hitbox.Height = 19;
                Obj.hitbox.offsetX = -5;
                Obj.hitbox.offsetY = -4;

                Obj.sprite.drawRec.Width = 16;
                Obj.sprite.drawRec.Height = 32;

                Obj.physics.pinned = false;
                Obj.hitbox.active = true;
                Obj.physics.mass = 1.0f;
                Obj.anim.speed = 3;
                Obj.sprite.layer = Data.Layer_Boss;
                Obj.mobile = true;
                Obj.anim.loops = true;
                Obj.anim.Frames = AnimationFrames.Enemy_Soldier_Armed_Attention;
                Obj.sprite.texture = Data.Assets_sheet_enemies;
            }

            else if (Obj.ID == ObjID.Enemy_Scientist)
            {
                // Scientist: same setup as the soldier, but with an 8-wide hitbox at offsetX -4
                // and the NPC sheet.
                Obj.hitbox.Width = 8;
                Obj.hitbox.Height = 19;
                Obj.hitbox.offsetX = -4;
                Obj.hitbox.offsetY = -4;

                Obj.sprite.drawRec.Width = 16;
                Obj.sprite.drawRec.Height = 32;

                Obj.physics.pinned = false;
                Obj.hitbox.active = true;
                Obj.physics.mass = 1.0f;
                Obj.anim.speed = 3;
                Obj.anim.loops = true;
                Obj.sprite.layer = Data.Layer_Boss;
                Obj.mobile = true;
                Obj.anim.Frames = AnimationFrames.Enemy_Scientist_Idle;
                Obj.sprite.texture = Data.Assets_sheet_NPCs;
            }

            else if (Obj.ID == ObjID.Enemy_Minitank)
            {
                // Minitank: a 29 by 26 inactive hitbox on a 32 by 32 sprite, looping at speed 5
                // and drawn behind the hero.
                Obj.hitbox.Width = 29;
                Obj.hitbox.Height = 26;
                Obj.hitbox.offsetX = -7;
                Obj.hitbox.offsetY = -12;

                Obj.sprite.drawRec.Width = 32;
                Obj.sprite.drawRec.Height = 32;

                Obj.physics.pinned = false;
                Obj.hitbox.active = false;
                Obj.physics.mass = 1.0f;
                Obj.anim.speed = 5;
                Obj.anim.loops = true;
                Obj.sprite.layer = Data.Layer_Particle_BehindHero;
                Obj.mobile = true;
                Obj.anim.Frames = AnimationFrames.Enemy_Minitank_IdleMove;
                Obj.sprite.texture = Data.Assets_sheet_enemies;
            }

            else if (Obj.ID == ObjID.Boss_CopCar)
            {
                // Cop car: an 80 by 32 sprite with a 77 by 22 inactive hitbox, mass 1.0, looping
                // at speed 10.
                Obj.sprite.texture = Data.Assets_sheet_enemies;
                Obj.anim.Frames = AnimationFrames.Enemy_CopCar;

                Obj.hitbox.Width = 77;
                Obj.hitbox.Height = 22;
                Obj.hitbox.offsetX = -8;
                Obj.hitbox.offsetY = -8;

                Obj.sprite.drawRec.Width = 80;
                Obj.sprite.drawRec.Height = 32;

                Obj.physics.pinned = false;
                Obj.hitbox.active = false;
                Obj.physics.mass = 1.0f;
                Obj.anim.speed = 10;
                Obj.sprite.layer = Data.Layer_Particle_BehindHero;
                Obj.mobile = true;
                Obj.anim.loops = true;
            }

            else if (Obj.ID == ObjID.Minigun_Left || Obj.ID == ObjID.Minigun_Right)
            {
                // Minigun: pinned, 32 by 16, with looping firing frames at speed 5. Minigun_Right
                // is the same artwork mirrored, with the hitbox unchanged.
                Obj.sprite.texture = Data.Assets_sheet_enemies;
                Obj.anim.Frames = AnimationFrames.Enemy_Minigun_Firing;

                Obj.hitbox.Width = 32;
                Obj.hitbox.Height = 16;
                Obj.hitbox.offsetX = -8;
                Obj.hitbox.offsetY = -15;

                Obj.sprite.drawRec.Width = 32;
                Obj.sprite.drawRec.Height = 16;

                Obj.physics.pinned = true;
                Obj.hitbox.active = false;
                Obj.anim.speed = 5;
                Obj.anim.loops = true;
                Obj.sprite.layer = Data.Layer_Level_Obj;

                if (Obj.ID == ObjID.Minigun_Right)
                {
                    Obj.sprite.flipHorizontally = true;
                }
            }

            else if (Obj.ID == ObjID.Laser_Cannon_Left || Obj.ID == ObjID.Laser_Cannon_Right)
            {
                // Laser cannon: same geometry, sheet and speed as the minigun, but its firing
                // frames play once (loops false).
                Obj.sprite.texture = Data.Assets_sheet_enemies;
                Obj.anim.Frames = AnimationFrames.Enemy_LaserCannon_Firing;

                Obj.hitbox.Width = 32;
                Obj.hitbox.Height = 16;
                Obj.hitbox.offsetX = -8;
                Obj.hitbox.offsetY = -15;

                Obj.sprite.drawRec.Width = 32;
                Obj.sprite.drawRec.Height = 16;

                Obj.physics.pinned = true;
                Obj.hitbox.active = false;
                Obj.anim.speed = 5;
                Obj.anim.loops = false;
                Obj.sprite.layer = Data.Layer_Level_Obj;

                if (Obj.ID == ObjID.Laser_Cannon_Right)
                {
                    Obj.sprite.flipHorizontally = true;
                }
            }

            else if (Obj.ID == ObjID.NPC_gameGrump_Arin || Obj.ID == ObjID.NPC_gameGrump_Dan)
            {
                // Standing NPCs use the level-one sheet and a 16 by 32 sprite with a 16 by 16
                // inactive hitbox. The hitbox offsetY is 0 rather than the -16 most types use.
                Obj.sprite.texture = Data.Assets_sheet_level1;

                Obj.hitbox.Width = 16;
                Obj.hitbox.Height = 16;
                Obj.hitbox.offsetX = -8;
                Obj.hitbox.offsetY = 0;

                Obj.sprite.drawRec.Width = 16;
                Obj.sprite.drawRec.Height = 32;

                Obj.physics.pinned = true;
                Obj.hitbox.active = false;

                Obj.anim.speed = 5;
                Obj.anim.loops = true;
                Obj.sprite.layer = Data.Layer_Level_Obj;

                if (Obj.ID == ObjID.NPC_gameGrump_Arin)
                {
                    Obj.anim.Frames = AnimationFrames.NPC_GameGrump_Arin_Action;
                }
                else
                {
                    Obj.anim.Frames = AnimationFrames.NPC_GameGrump_Dan_Action;
                }

                // Same 51-to-100 flip test as the blocks. The else restates the false value from
                // the reset.
                if (Functions.Rand.Next(0, 101) > 50)
                {
                    Obj.sprite.flipHorizontally = true;
                }
                else
                {
                    Obj.sprite.flipHorizontally = false;
                }
            }

            else if (Obj.ID == ObjID.NPC_FacingForward || Obj.ID == ObjID.NPC_FacingAway)
            {
                // Forward- and away-facing NPCs share the setup above; only the frame list
                // differs.
                Obj.sprite.texture = Data.Assets_sheet_level1;

                Obj.hitbox.Width = 16;
                Obj.hitbox.Height = 16;
                Obj.hitbox.offsetX = -8;
                Obj.hitbox.offsetY = 0;

                Obj.sprite.drawRec.Width = 16;
                Obj.sprite.drawRec.Height = 32;

                Obj.physics.pinned = true;
                Obj.hitbox.active = false;

                Obj.anim.speed = 5;
                Obj.anim.loops = true;
                Obj.sprite.layer = Data.Layer_Level_Obj;

                if (Obj.ID == ObjID.NPC_FacingForward)
                {
                    Obj.anim.Frames = AnimationFrames.NPC_FacingForward_Action;
                }
                else
                {
                    Obj.anim.Frames = AnimationFrames.NPC_FacingAway_Idle;
                }

                if (Functions.Rand.Next(0, 101) > 50)
                {
                    Obj.sprite.flipHorizontally = true;
                }
                else
                {
                    Obj.sprite.flipHorizontally = false;
                }
            }

            else if (Obj.ID == ObjID.NPC_AsianCook)
            {
                // Same setup as the other standing NPCs, with a single idle frame list.
                Obj.sprite.texture = Data.Assets_sheet_level1;
                Obj.anim.Frames = AnimationFrames.NPC_AsianCook_Idle;

                Obj.hitbox.Width = 16;
                Obj.hitbox.Height = 16;
                Obj.hitbox.offsetX = -8;
                Obj.hitbox.offsetY = 0;

                Obj.sprite.drawRec.Width = 16;
                Obj.sprite.drawRec.Height = 32;

                Obj.physics.pinned = true;
                Obj.hitbox.active = false;

                Obj.anim.speed = 5;
                Obj.anim.loops = true;
                Obj.sprite.layer = Data.Layer_Level_Obj;

                if (Functions.Rand.Next(0, 101) > 50)
                {
                    Obj.sprite.flipHorizontally = true;
                }
                else
                {
                    Obj.sprite.flipHorizontally = false;
                }
            }

            else if (Obj.ID == ObjID.NPC_Receptionist_Green || Obj.ID == ObjID.NPC_Receptionist_Blue || Obj.ID == ObjID.NPC_Receptionist_Orange)
            {
                // Receptionists differ from the standing NPCs by a 16 by 16 sprite and offsetY
                // -16. The three colours only select frames, and the final else covers Orange.
                Obj.sprite.texture = Data.Assets_sheet_level1;

                Obj.hitbox.Width = 16;
                Obj.hitbox.Height = 16;
                Obj.hitbox.offsetX = -8;
                Obj.hitbox.offsetY = -16;

                Obj.sprite.drawRec.Width = 16;
                Obj.sprite.drawRec.Height = 16;

                Obj.physics.pinned = true;
                Obj.hitbox.active = false;

                Obj.anim.speed = 5;
                Obj.anim.loops = true;
                Obj.sprite.layer = Data.Layer_Level_Obj;

                if (Obj.ID == ObjID.NPC_Receptionist_Green)
                {
                    Obj.anim.Frames = AnimationFrames.NPC_Receptionist_Green_Action;
                }
                else if (Obj.ID == ObjID.NPC_Receptionist_Blue)
                {
                    Obj.anim.Frames = AnimationFrames.NPC_Receptionist_Blue_Action;
                }
                else
                {
                    Obj.anim.Frames = AnimationFrames.NPC_Receptionist_Orange_Action;
                }

                if (Functions.Rand.Next(0, 101) > 50)
                {
                    Obj.sprite.flipHorizontally = true;
                }
                else
                {
                    Obj.sprite.flipHorizontally = false;
                }
            }


			// Runs for every ID after the chain and takes frame 0 of whatever anim.Frames now
			// holds, even when a branch randomized anim.index, so the list needs at least one
			// entry. For an ID that no branch handles, Frames, hitbox size and draw size stay as
			// they were before the call.
			Obj.sprite.currentFrame		= Obj.anim.Frames[0];

		}
    }

}
