/*
 * Keeps a stack of screens in a list, with the last one active, plus one shared instance of each
 * screen type created once by Initialize. Overlays go on with AddScreen and come off with
 * RemoveScreen, which hands control back to the screen below. ExitAndLoad empties the whole stack
 * and opens a single screen.
 */
using System.Collections.Generic;

namespace BeautifulDemo
{
    public static class ScreenManager
    {   // Only the screen on top is updated; every screen is drawn, the bottom one first.
        public static List<Screen> screens = new List<Screen>();
        public static Screen activeScreen;

        public static Screen_Level Level;
        public static Screen_Editor Editor;
        public static Screen_Dialog Dialog;
        public static Screen_LevelComplete LevelComplete;
        public static Screen_MissionBrief MissionBrief;
        public static Screen_MissionComplete MissionComplete;
        public static Screen_Mode7City Mode7City;
        public static Screen_CityBkgScroll CityBkgScroll;
        public static Screen_Pause Pause;
        public static Screen_HitEffect HitEffect;

        public static void Initialize()     // once the assets are loaded
        {
            Level = new Screen_Level();
            Editor = new Screen_Editor();
            Dialog = new Screen_Dialog();
            LevelComplete = new Screen_LevelComplete();
            MissionBrief = new Screen_MissionBrief();
            MissionComplete = new Screen_MissionComplete();
            Mode7City = new Screen_Mode7City();
            CityBkgScroll = new Screen_CityBkgScroll();
            Pause = new Screen_Pause();
            HitEffect = new Screen_HitEffect();
        }

        public static void AddScreen(Screen screen)
        {
            screens.Add(screen);
            // Adding makes the new screen active but does not call its Open; ExitAndLoad does.
            activeScreen = screen;
        }

        public static void RemoveScreen(Screen screen)
        {
            screens.Remove(screen);
            // The new top becomes active, or null once the list is empty, in which case Update
            // does nothing.
            activeScreen = screens.Count > 0 ? screens[screens.Count - 1] : null;
        }

        public static void ExitAndLoad(Screen screen)
        {
            // Clearing drops every screen, overlays included, without calling their Close.
            screens.Clear();
            AddScreen(screen);
            screen.Open();
        }

        public static void Update()
        {
            if (activeScreen != null)
            {
                activeScreen.Update();
            }
        }

        public static void Draw()
        {
            for (int i = 0; i < screens.Count; i++)
            {
                screens[i].Draw();
            }
        }
    }
}
