/*
 * One static store for the whole game: build switches, resolution, the shared graphics objects,
 * loaded textures and sounds, colours, draw-layer depths, physics tuning, and per-level records
 * with grade times. Other classes read and write these fields directly, so a change here reaches
 * every user at once. The static constructor runs once, before first use and after all field
 * initializers. When RELEASE is true it overrides several of the defaults below, and it then
 * resets the level records.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace BeautifulDemo
{
    /// <summary>
    /// Every member is static and mutable, so the values are shared by all callers, and a change
    /// made by one class (for example Hero.SwapToAndroid) is seen by every other class.
    /// </summary>
    public static class Data
    {
        //__________________________________________________________________________
        /* Release Mode Settings */ //_________________________________________________________________________
        #region Release Settings
        public static bool RELEASE = true;                 //When RELEASE mode is true, force these settings below...
        /// <summary>
        /// These initial values are defaults only. With RELEASE true, the static constructor
        /// replaces them, so Fullscreen ends up true even though it starts false here.
        /// </summary>
        public static bool DrawSprites = true;
        public static bool Fullscreen = false;
        public static bool WindowAt640x360 = false;
        public static BootRoutine bootTo = BootRoutine.Title;
        #endregion
        //__________________________________________________________________________
        /* Editor Mode Settings */ //__________________________________________________________________________
        #region Editor Settings
        public static EditorState initEditorState = EditorState.EditSprites;
        /// <summary>
        /// The editor settings are not touched by the static constructor, so they keep these values
        /// in every mode.
        /// </summary>
        public static DialogID dialogToTest = DialogID.Dialog_Test;
        public static byte levelIndex = 1;
        #endregion
        //__________________________________________________________________________
        // GLOBAL SETTINGS //
        #region Global Settings
        public static float Version = 0.36f;     // To keep track of which build we are on specifically.
        /// <summary>
        /// Both flags are forced back to false by the static constructor when RELEASE is true.
        /// </summary>
        public static bool DrawHitboxes = false;    //Draw Hitboxes
        public static bool DrawDebug = false;       //Draw global debug info
        public static int slowMoSpeed = 0;
        //_____________
        public static int GameWidth = 320;
        public static int GameHeight = 180;
        public static int DisplayWidth = 1280;
        public static int DisplayHeight = 720;
        public static byte scale = 1;   // Scale up graphics
        /// <summary>
        /// These reference fields have no initializer, so they stay null until startup code assigns
        /// them. Anything that reads them earlier gets null.
        /// </summary>
        public static GraphicsDeviceManager GDM;        //The Graphics Device Manager (internal resolution & Display size)
        public static ContentManager CM;                //The Master Content Manager (Asset Loader)
        public static SpriteBatch SB;                   // 2D Drawing Instructions 
        public static RenderTarget2D RT2D;              // 2D Drawing Target
        public static Game1 GAME;                       // A Reference to the game object (the true Main class).
        #endregion
        //__________________________________________________________________________
        // ALL GAME SETTINGS //
        #region Master Switches and Flags
        public static bool Paused = false;
        public static bool ShouldExit = false;
        public static bool Invincible = false;
        //_____________
        public static bool PlayMusic = true;
        /// <summary>
        /// In XNA/MonoGame, SoundEffectInstance volume runs from 0 to 1, so music plays at a
        /// quarter of full volume and effects at full volume.
        /// </summary>
        public static float musicVolume = 0.25F;
        public static bool PlaySoundfx = true;
        public static float sfxVolume = 1;
        #endregion
        //__________________________________________________________________________
        /* Assets */ //_______________________________________________________________
        #region Assets //_________________________________________________________________________
        public static Texture2D Assets_AndroidSheet;
        /// <summary>
        /// Hero.SwapToAndroid points this at Assets_AndroidSheet, so it holds whichever sheet the
        /// hero is currently using.
        /// </summary>
        public static Texture2D CurrentHeroSheet;
        public static Texture2D Assets_mainSheet;
        public static Texture2D Assets_sheet_enemies;
        public static Texture2D Assets_sheet_boss;
        public static Texture2D Assets_sheet_NPCs;
        public static Texture2D Assets_exitSheet;
        public static Texture2D Assets_titleSheet;
        public static Texture2D Assets_portraitSheet;
        public static Texture2D Assets_cityBkgScrollingSheet;
        public static Texture2D Assets_introductionSheet;
        public static Texture2D Assets_lightSheet;
        public static Texture2D Assets_levelCompleteSheet;
        public static Texture2D Assets_missionCompleteSheet;
        public static Texture2D Assets_missionBriefSheet;
        public static Texture2D Assets_overworld;
        public static Texture2D Assets_overworld_foreground;
        public static Texture2D Assets_mode7citySheet;          //1 level per spritesheet
        public static Texture2D Assets_mode7cityGroundSheet;    //1 level per spritesheet
        public static Texture2D Assets_currLvlSheet;
        public static Texture2D Assets_sheet_level0;
        public static Texture2D Assets_sheet_level1;
        public static Texture2D Assets_sheet_level2;
        public static Texture2D Assets_sheet_level3;
        public static Texture2D Assets_sheet_level4;
        public static Texture2D Assets_sheet_level5;
        public static Texture2D Assets_sheet_level6;
        public static Texture2D Assets_cutscene_tram;
        //Decoupled textures...
        public static Texture2D lineTexture;
        public static Texture2D Assets_pauseScreenSheet;
        //Fonts...
        public static SpriteFont Assets_font;
        public static SpriteFont Assets_font_Dialog;
        #endregion
        //__________________________________________________________________________
        /* Audio Assets */ //__________________________________________________________
        #region Audio
        // Music...
        public static SoundEffectInstance music_current;
        public static float fadeSpeed = 0.05f;     //fade between music tracks
        /// <summary>
        /// Each sound has a loaded SoundEffect (the Src field) and a SoundEffectInstance created
        /// from it. The instance carries its own volume and play state.
        /// </summary>
        public static SoundEffect music_TitleSrc;
        public static SoundEffectInstance music_Title;
        // Sfx...
        public static SoundEffect sfx_hero_jumpSrc;
        public static SoundEffectInstance sfx_hero_jump;
        public static SoundEffect sfx_hero_grabSrc;
        public static SoundEffectInstance sfx_hero_grab;
        public static SoundEffect sfx_hero_climbSrc;
        public static SoundEffectInstance sfx_hero_climb;
        public static SoundEffect sfx_hero_walkSrc;
        public static SoundEffectInstance sfx_hero_walk;
        public static SoundEffect sfx_hero_laserShootSrc;
        public static SoundEffectInstance sfx_hero_laserShoot;
        public static SoundEffect sfx_hero_dashSrc;
        public static SoundEffectInstance sfx_hero_dash;
        public static SoundEffect sfx_hero_slideSrc;
        public static SoundEffectInstance sfx_hero_slide;
        public static SoundEffect sfx_hero_landSrc;
        public static SoundEffectInstance sfx_hero_land;
        public static SoundEffect sfx_hero_turnAroundSrc;
        public static SoundEffectInstance sfx_hero_turnAround;
        public static SoundEffect sfx_heroDiedSrc;
        public static SoundEffectInstance sfx_heroDied;
        public static SoundEffect sfx_heroHitSrc;
        public static SoundEffectInstance sfx_heroHit;
        public static SoundEffect sfx_heroEnterExitSrc;
        public static SoundEffectInstance sfx_heroEnterExit;
        public static SoundEffect sfx_hero_meleeeSrc;
        public static SoundEffectInstance sfx_hero_meleee;
        /// <summary>
        /// Explosions have three source sounds but share one instance, so only one explosion sound
        /// is held at a time.
        /// </summary>
        public static SoundEffect sfx_explosion_A_Src;
        public static SoundEffect sfx_explosion_B_Src;
        public static SoundEffect sfx_explosion_C_Src;
        public static SoundEffectInstance sfx_explosion;
        public static SoundEffect sfx_barrierSwitchSrc;
        public static SoundEffectInstance sfx_barrierSwitch;
        public static SoundEffect sfx_doorSwitchSrc;
        public static SoundEffectInstance sfx_doorSwitch;
        public static SoundEffect sfx_doorCloseSrc;
        public static SoundEffectInstance sfx_doorClose;
        public static SoundEffect sfx_bulletSrc;
        public static SoundEffectInstance sfx_bullet;
        public static SoundEffect sfx_enemyLaserSrc;
        public static SoundEffectInstance sfx_enemyLaser;
        public static SoundEffect sfx_enemyHitSrc;
        public static SoundEffectInstance sfx_enemyHit;

        //_____SFX Generic UI
        public static SoundEffect sfx_ui_SelectSrc;
        public static SoundEffectInstance sfx_ui_Select;
        public static SoundEffect sfx_cursorMoveSelectSrc;
        public static SoundEffectInstance sfx_cursorMoveSelect;
        public static SoundEffect sfx_writeDialogSrc;
        public static SoundEffectInstance sfx_writeDialog;
        public static SoundEffect sfx_exitScreenSrc;
        public static SoundEffectInstance sfx_exitScreen;
        //_____SFX Pause Menu
        public static SoundEffect sfx_pauseOpenSrc;
        public static SoundEffectInstance sfx_pauseOpen;

        #endregion
        //__________________________________________________________________________
        /* Colors */ //_______________________________________________________________
        #region Colors //_________________________________________________________________________
        public static Color Color_debugBkg = new Color(0, 0, 0, 255);
        public static Color Color_debugText = new Color(180, 180, 180, 255);
        public static Color Color_Snes_Pink = new Color(255, 0, 146, 255);
        /// <summary>
        /// Color_Text_Pink, color_hero_android and color_Abutton_Pink share the values (244, 0,
        /// 174). color_Abutton_BlueDark matches the Boss health bar colour (0, 198, 255).
        /// </summary>
        public static Color Color_Text_Pink = new Color(244, 0, 174, 255);
        public static Color Color_Text_PinkSubText = new Color(111, 0, 78, 255);
        public static Color Color_Text_PinkShadow = new Color(62, 0, 36, 255);
        public static Color Color_Text_PinkHilite = new Color(255, 220, 240, 255);
        public static Color curtainColor_Blue = new Color(0, 133, 255, 255);
        public static Color curtainColor_BurningBright = new Color(255, 244, 116, 255);
        public static Color curtainColor_Burning = new Color(255, 132, 0, 255);
        public static Color curtainColor_BurntRed = new Color(163, 42, 0, 255);
        /// <summary>
        /// Color is a struct, so this field takes a copy of the blue value. Static initializers run
        /// in text order, so curtainColor_Blue must stay declared above this line; otherwise the
        /// copy would be the default (0, 0, 0, 0).
        /// </summary>
        public static Color current_curtainColor = curtainColor_Blue;
        public static Color color_hero_android = new Color(244, 0, 174, 255);
        public static Color color_Abutton_Pink = new Color(244, 0, 174, 255);
        public static Color color_Abutton_BlueNeon = new Color(0, 216, 255, 255);
        public static Color color_Abutton_BlueDark = new Color(0, 198, 255, 255);
        public static Color color_Boss_darkBlue = new Color(22, 40, 74, 255);

        #endregion
        //__________________________________________________________________________
        /* Render Layers */ //_________________________________________________________
        #region Render Layers //_________________________________________________________________________
        public static int Bkg_Sprite_2_Ypos = 730;
        public static int Bkg_Sprite_1_Ypos = 730;
        public static int Foreground_Sprites_Ypos = 920;
        //
        public static float Layer_Bkg_Sprite = 0.900009f;
        public static float Layer_Bkg_2 = 0.900008f;
        public static float Layer_Bkg_1 = 0.900007f;
        public static float Layer_VertSprite = 0.900006f;
        public static float Layer_Cloth = 0.800009f;
        public static float Layer_Level_Obj = 0.800008f;
        public static float Layer_Particle_BehindHero = 0.800007f;
        public static float Layer_InteractiveUI = 0.800006f;
        public static float Layer_Hero = 0.800005f;
        /// <summary>
        /// The boss depth sits between the hero (0.800005) and the particles in front of the hero
        /// (0.800003), so its order relative to each is fixed.
        /// </summary>
        public static float Layer_Boss = 0.800004f;

        public static float Layer_Particle_InFrontHero = 0.800003f;
        public static float Layer_Adverts = 0.700009f;
        public static float Layer_Lights = 0.700008f;
        //
        public static float Layer_Sky = 0.700007f;
        public static float Layer_Foreground_1 = 0.700006f;
        public static float Layer_Foreground_2 = 0.700005f;
        public static float Layer_UI_Bkg = 0.000006f;
        public static float Layer_UI_Fore = 0.000005f;
        public static float Layer_Debug = 0.000001f;

        #endregion
        //__________________________________________________________________________
        /* Physics */ //_______________________________________________________________
        #region Physics //_________________________________________________________________________
        public static float gravity = 1f;
        public static float friction = 0.91f;
        public static float terminalVelocity = 5;

        /// <summary>
        /// These are start values only. Hero.SwapToAndroid overwrites them with 0.21, 0.3 and 0.4
        /// whenever a Hero is built.
        /// </summary>
        public static float inputAcceleration_Ground = 0.2f;
        public static float inputAcceleration_Air = 0.3f;
        public static float inputAcceleration_Dash = 1f;

        /// <summary>
        /// This is tuning for the cloth simulation. relaxIterations and spacing are bytes, so each
        /// is limited to 0 to 255.
        /// </summary>
        public static float vertletMulti = 0.5f;
        public static float friction_cloth = 0.98f;
        public static float massOfPoints = 0.7f;
        public static float stiffnesses = 0.9f;
        public static byte relaxIterations = 3;
        public static byte spacing = 8;
        public static float restingDistances = 7;
        #endregion
        //__________________________________________________________________________
        #region Level Settings
        public static int levelHeight = 1024;
        #endregion
        //__________________________________________________________________________
        /* Screen Effects */ //_______________________________________________________
        #region Screen Effects //_________________________________________________________________________
        #endregion
        //__________________________________________________________________________
        /* Level Info and Records */
        #region LevelRecords
        public static LevelRecord record_level1 = new LevelRecord();
        public static LevelRecord record_level2 = new LevelRecord();
        public static LevelRecord record_level3 = new LevelRecord();
        public static LevelRecord record_level4 = new LevelRecord();
        public static LevelRecord record_level5 = new LevelRecord();
        public static LevelRecord record_level6 = new LevelRecord();
        public static int Scientists_Killed = 0;
        //_________________
        public static TimeSpan grade_level_S = new TimeSpan(0, 0, 0, 45);
        public static TimeSpan grade_level_A = new TimeSpan(0, 0, 1, 00);
        public static TimeSpan grade_level_B = new TimeSpan(0, 0, 1, 30);
        //
        public static TimeSpan grade_mission_S = new TimeSpan(0, 0, 3, 00);
        public static TimeSpan grade_mission_A = new TimeSpan(0, 0, 4, 00);
        public static TimeSpan grade_mission_B = new TimeSpan(0, 0, 6, 00);

        #endregion
        //__________________________________________________________________________
        static Data()
        {
            #region Game Flags and Values
            // This block runs once, after every field initializer, so its assignments win. RELEASE
            // is a plain static field, not a const, so setting it later has no effect on these
            // values.
            if (RELEASE)
            {
                DrawSprites = true;
                DrawHitboxes = false;   //Draw Hitboxes
                DrawDebug = false;      //Draw global debug info
                //
                Fullscreen = true;
                bootTo = BootRoutine.Title;
                WindowAt640x360 = false;
                PlayMusic = true;
                PlaySoundfx = true;
            }
            #endregion
            //________________
            ResetLevelRecords();
            //________________

        }
        /// <summary>
        /// The same six record objects are reused rather than replaced, so any code holding a
        /// reference sees the cleared state. The method can be called again later to wipe progress.
        /// </summary>
        public static void ResetLevelRecords()
        {
            Scientists_Killed = 0;
            record_level1.Reset();
            record_level2.Reset();
            record_level3.Reset();
            record_level4.Reset();
            record_level5.Reset();
            record_level6.Reset();
            // The IDs are set after Reset so they keep these values whatever Reset clears. Record
            // N always gets levelID N, from 1 to 6.
            record_level1.levelID = 1;
            record_level2.levelID = 2;
            record_level3.levelID = 3;
            record_level4.levelID = 4;
            record_level5.levelID = 5;
            record_level6.levelID = 6;
        }
    }
}
