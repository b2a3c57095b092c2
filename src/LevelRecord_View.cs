/*
 * Shows one level's results as five text lines, a time heading over four stats in two columns.
 * Callers place the block with MoveTo, fill it from a LevelRecord with SetData or with random
 * values through SetDummyData, and fade lines using Hide and FadeTextCompIn.
 */
using System;
using System.IO.IsolatedStorage;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;

namespace BeautifulDemo {
public class LevelRecord_View {
    public ComponentText
        text_time,
        text_deaths, text_kills, text_damage,
        text_grade;

    public LevelRecord_View() {
        text_time = new ComponentText("level 0 time: 00:00.00", new Vector2(16, 16), Data.Color_Text_Pink);
        text_deaths = new ComponentText("deaths: 09", new Vector2(16, 16), Data.Color_Text_PinkSubText);
        text_kills = new ComponentText("kills: 99", new Vector2(16, 16), Data.Color_Text_PinkSubText);
        text_damage = new ComponentText("damage: 99", new Vector2(16, 16), Data.Color_Text_PinkSubText);
        text_grade = new ComponentText("grade: 0", new Vector2(16, 16), Data.Color_Text_PinkSubText);
    }

    /// <summary>
    /// Heading at (X, Y); deaths and damage 4 pixels in on rows 7 and 14 below it; kills and grade
    /// in a second column 55 pixels in.
    /// </summary>
    public void MoveTo(int X, int Y) {
        text_time.position.X = X;
        text_time.position.Y = Y;

        text_deaths.position.X = X + 4;
        text_deaths.position.Y = Y + 7;
        text_damage.position.X = X + 4;
        text_damage.position.Y = Y + 14;

        text_kills.position.X = X + 55;
        text_kills.position.Y = Y + 7;
        text_grade.position.X = X + 55;
        text_grade.position.Y = Y + 14;
    }

    public void Hide() {
        text_time.alpha = 0;
        text_deaths.alpha = 0;
        text_damage.alpha = 0;
        text_kills.alpha = 0;
        text_grade.alpha = 0;
    }

    /// <summary>
    /// From 0 the alpha reaches 1.05 on the 15th call and is clamped to exactly 1 on the 16th.
    /// </summary>
    public void FadeTextCompIn(ComponentText Text) {
        if (Text.alpha < 1f) {
            Text.alpha += 0.07f;
        } else {
            Text.alpha = 1f;
        }
    }

    public void Draw() {
        Functions.Draw(text_time);
        Functions.Draw(text_deaths);
        Functions.Draw(text_kills);
        Functions.Draw(text_damage);
        Functions.Draw(text_grade);
    }

    public void SetData(LevelRecord levelRecord) {
        text_time.text = "level " + levelRecord.levelID + " time: " + levelRecord.totalTime.ToString(@"mm\:ss\.fff");
        text_deaths.text = "deaths: " + levelRecord.totalDeaths;
        text_damage.text = "damage: " + levelRecord.totalDamage;
        text_kills.text = "kills: " + levelRecord.totalKills;
        // Grade() runs before grade is read, so the line shows what that call leaves on the
        // record.
        levelRecord.Grade();
        text_grade.text = "grade: " + levelRecord.grade;
    }

    public void SetDummyData(LevelRecord levelRecord) {
        // Next excludes its upper bound: 15 to 99 seconds plus 1 to 998 milliseconds, shown as
        // 00:15.001 up to 01:39.998.
        levelRecord.totalTime = new TimeSpan(0, 0, 0, Functions.Rand.Next(15, 100), Functions.Rand.Next(1, 999));
        levelRecord.totalDeaths = Functions.Rand.Next(1, 30);
        levelRecord.totalDamage = Functions.Rand.Next(1, 99);
        levelRecord.totalKills = Functions.Rand.Next(1, 60);
        levelRecord.totalSecrets = Functions.Rand.Next(0, 5);
        levelRecord.secretsFound = Functions.Rand.Next(0, levelRecord.totalSecrets);
        SetData(levelRecord);
    }
}
}
