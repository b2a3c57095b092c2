/*
 * Names the states, identifiers and choices shared across the game: boot targets, display and exit
 * states, editor modes, dialogs, portraits, directions, input buttons, and the IDs of projectiles,
 * particles, sprites and level objects.
 */
namespace BeautifulDemo
{
    /// <summary>
    /// Game1.Boot opens the screen that matches the chosen value; Title, which it does not list,
    /// falls through to the city background scroll screen.
    /// </summary>
    public enum BootRoutine { Title, DialogScreen, Editor, LevelComplete, MissionBrief, MissionComplete, Mode7City }
    /// <summary>
    /// The cycle used by MenuRectangle, AUI_Window and screens: Opening grows to Opened, and
    /// Closing shrinks to Closed. Rectangles and windows start Closed, while a Screen field left
    /// unset starts at Opening, the first value.
    /// </summary>
    public enum DisplayState { Opening, Opened, Closing, Closed }
    public enum ExitAction { ExitScreen, Load_Level, CloseLevel_HeroDied, CloseLevel_HeroWon }
    public enum EditorState { Playtest, EditObjs, EditCloth, EditSprites }
    public enum DialogID { Dialog_Test, WelcomeToLazrBlast, Level1_DemoIntro }
    public enum PortraitID { Init, Android, Scientist, Detective, Soldier }
    /// <summary>
    /// Input sets one value per frame from the arrows, pad cross or stick; diagonals are tested
    /// first, and UpLeft wins when up, left and another direction are all held.
    /// </summary>
    public enum Direction { None, Up, UpRight, Right, DownRight, Down, DownLeft, Left, UpLeft }
    public enum Rotation { None, Clockwise90, Clockwise180, Clockwise270 }
    /// <summary>
    /// The order matters: ControlUI.alphas and its button rectangles use these values as indexes,
    /// with Up at 0 and Ybutton at 7.
    /// </summary>
    public enum UI_Buttons { Up, Down, Left, Right, Abutton, Bbutton, Xbutton, Ybutton }
    /// <summary>
    /// States of a cloth point; a PointMass starts at Base.
    /// </summary>
    public enum PM_State { Base, Burning, Burnt }

    public enum HeroState
    {
        Standard, Idle, Moving, Jumping, Falling, Dashing, Dashing_Transition, Sliding,
        Climbing_Wall, Climbing_Rope, Punching, Hit, Dead
    }

    public enum BossState { Idle, Attacking, Hit, Defeated }

    public enum ProjectileID { Laser_Hero, Punch_Hero, Laser_Enemy, Bullet }

    public enum ParticleID
    {
        Dash, Jump, WallClimb, WallSlide, Pop, Smoke, Fire, Debris, Stars, Dot_WhiteSparkle,
        Dot_WhiteRain, Dot_Pink_DigiCrawl, LaserBlast, Bullet_Casing, Bullet_Impact,
        BloodSpatter_Red, BloodSpatter_Green, ExclamationPoint
    }

    public enum SpriteID
    {
        Background_Sprite_1, Background_Sprite_2,
        Sky_Sprite_1, Sky_Sprite_2, Sky_Sprite_3,
        Advert_Arcade, Advert_BodyMods, Advert_BotFight, Advert_Cola, Advert_GraxSnax, Advert_HappiPills,
        Advert_HoloDog, Advert_LostDashUp, Advert_Noodles, Advert_TechRepair, Advert_8, Advert_9, Advert_10, Advert_11,
        Light_Color_1, Light_Color_2, Light_Color_3, Light_Color_4, Light_Color_5, Light_Color_6,
        Emitter_Fire, Editor_Cloth_PinnedTop, Editor_Cloth_PinnedTopAll, Editor_Cloth_PinnedTopBottom
    }

    /// <summary>
    /// The editor tests compare an object's ID with the editor's chosen type, and they expect the
    /// saved level to write that type as ObjID followed by the value's name.
    /// </summary>
    public enum ObjID
    {
        Hero_Android, Spawn_Obj, Platform_Spawn, Collision_Obj,
        Platform_Left, Platform_Midx1, Platform_Midx4, Platform_Right,
        Scaffolding_EndCap_Left, Scaffolding_MidSection, Scaffolding_EndCap_Right,
        Vertical_Obj_A_Left, Vertical_Obj_A_Right, Vertical_Obj_B_Left, Vertical_Obj_B_Right,
        Object_Invisible_1x1, Object_Invisible_1x2, Object_Invisible_1x3, Object_Invisible_1x6,
        Object_Invisible_2x1, Object_Invisible_3x1, Object_Invisible_8x1, Object_Invisible_Halfx3,
        Block_1x1_Stationary, Block_1x3_Stationary, Block_1x1_Mobile,
        Barrier_Horizontal_Closed, Barrier_Horizontal_Open, Barrier_Vertical_Closed, Barrier_Vertical_Open,
        Barrier_Keypad, Barrier_Keypad_Closing,
        Object_AutomatedDoor, Object_AutomatedDoor_Keypad, ExitDoor, GuardDoor,
        Interactive_Obj_SecretTerminal_Off, Interactive_Obj_SecretTerminal_On,
        Object_Booster_Up, Object_Booster_Down, Object_Booster_Left, Object_Booster_Right,
        Object_Explosive_Sm, Object_Explosive_Big, Object_Explosion, Object_BarrelBurning, Object_Mirror,
        Object_DigiDog_VendingMachine, DigiDog, DigiDog_Treat,
        Laser_Blaster_Left, Laser_Blaster_Right, Laser_Cannon_Left, Laser_Cannon_Right, Laser_Trap_Horizontal,
        Minigun_Left, Minigun_Right, Mine_Unarmed, Mine_Armed, Grenade,
        RopeMover_RightThenLeft, RopeMover_LeftThenRight, RopeMover_UpThenDown, RopeMover_DownThenUp,
        RopeMover_ClockwiseUp, RopeMover_CounterClockwiseUp,
        Enemy_Soldier, Enemy_Scientist, Enemy_Minitank, Enemy_Drone, Boss_CopCar,
        NPC_FacingAway, NPC_FacingForward, NPC_AsianCook, NPC_Receptionist_Blue, NPC_Receptionist_Green,
        NPC_Receptionist_Orange, NPC_gameGrump_Arin, NPC_gameGrump_Dan
    }
}
