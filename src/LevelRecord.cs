/*
 * Collects one level's results and turns its time into a letter grade; Reset zeroes the counters
 * and grade but keeps levelID.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace BeautifulDemo
{
    public class LevelRecord
    {
        public int levelID;
        public TimeSpan totalTime;
        public int totalDeaths;
        public int totalKills;
        public int totalDamage;
        public int totalSecrets;
        public int secretsFound;
        public string grade;
        public int totalExplosions;


        public LevelRecord()
        {
            levelID = 0;
            totalTime = new TimeSpan();
            totalDeaths = 0;
            totalKills = 0;
            totalDamage = 0;
            totalSecrets = 0;
            secretsFound = 0;
            // The grade stays "0" until Grade writes S, A, B or C.
            grade = "0";
            totalExplosions = 0;

        }

        public void Reset()
        {
            totalTime = new TimeSpan();
            totalDeaths = 0;
            totalKills = 0;
            totalDamage = 0;
            totalSecrets = 0;
            secretsFound = 0;
            grade = "0";
            totalExplosions = 0;

        }

        public void Grade()
        {

            // Only totalTime counts. The tests go from fastest to slowest with strict less-than,
            // so a time equal to a threshold falls to the next letter, and anything not under
            // grade_level_B is C.
            if (totalTime < Data.grade_level_S)
            {
                grade = "S";
            }
            else if (totalTime < Data.grade_level_A)
            {
                grade = "A";
            }
            else if (totalTime < Data.grade_level_B)
            {
                grade = "B";
            }
            else { grade = "C"; }
        }
    }
}
