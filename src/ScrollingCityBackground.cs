/*
 * Animates a parallax city: five layers scroll left at 2.5 (front) down to 1 (back) pixels per
 * update while ninety ships drift right between them. Update moves and wraps only the main sprite
 * of each layer pair. Draw places each b partner one GameWidth to the right of its main sprite
 * before drawing it. Initialize builds everything once and Open resets positions; Update and Draw
 * then run each frame.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace BeautifulDemo
{
    public class ScrollingCityBackground
    {
        public ComponentSprite city_foreground;
        public ComponentSprite city_foregroundb;
        public ComponentSprite city_layer2;
        public ComponentSprite city_layer2b;
        public ComponentSprite city_layer3;
        public ComponentSprite city_layer3b;
        public ComponentSprite city_layer4;
        public ComponentSprite city_layer4b;
        public ComponentSprite city_background;
        public ComponentSprite city_backgroundb;

        public List<ComponentSprite> ships;

        /// <summary>
        /// Faster layers read as nearer; ship speed is also derived from foregroundScrollSpeed.
        /// </summary>
        public float foregroundScrollSpeed = 2.5f;
        public float layer2ScrollSpeed = 2f;
        public float layer3ScrollSpeed = 1.6f;
        public float layer4ScrollSpeed = 1.3f;
        public float backgroundScrollSpeed = 1f;

        /// <summary>
        /// Both the list size and the bound of every ship loop, so the list always holds exactly
        /// this many ships.
        /// </summary>
        private int shipTotal = 90;

        public void Initialize()
        {
            // The ten layer sprites share one size and differ only in the second AnimFrame
            // argument, from 0 for the foreground to 4 for the background. The 1.6×GameWidth X is
            // overwritten by Open, or by Draw for the b sprites.
            city_foreground = new ComponentSprite(
                Data.Assets_cityBkgScrollingSheet,
                Data.GameWidth*1.6f, 90f, 
                new AnimFrame(0, 0, false), 
                new Point(Data.GameWidth*2, Data.GameHeight));
            city_foregroundb = new ComponentSprite(
                Data.Assets_cityBkgScrollingSheet,
                Data.GameWidth*1.6f, 90f,
                new AnimFrame(0, 0, false),
                new Point(Data.GameWidth * 2, Data.GameHeight));

            city_layer2 = new ComponentSprite(
                Data.Assets_cityBkgScrollingSheet,
                Data.GameWidth * 1.6f, 90, 
                new AnimFrame(0, 1, false),
                new Point(Data.GameWidth * 2, Data.GameHeight));
            city_layer2b = new ComponentSprite(
                Data.Assets_cityBkgScrollingSheet,
                Data.GameWidth * 1.6f, 90f,
                new AnimFrame(0, 1, false),
                new Point(Data.GameWidth * 2, Data.GameHeight));


            city_layer3 = new ComponentSprite(
                Data.Assets_cityBkgScrollingSheet,
                Data.GameWidth * 1.6f, 90f,
                new AnimFrame(0, 2, false),
                new Point(Data.GameWidth * 2, Data.GameHeight));
            city_layer3b = new ComponentSprite(
                Data.Assets_cityBkgScrollingSheet,
                Data.GameWidth * 1.6f, 90f,
                new AnimFrame(0, 2, false),
                              new Point(Data.GameWidth * 2, Data.GameHeight));

            city_layer4 = new ComponentSprite(
                Data.Assets_cityBkgScrollingSheet,
                Data.GameWidth * 1.6f, 90f,
                new AnimFrame(0, 3, false),
                              new Point(Data.GameWidth * 2, Data.GameHeight));
            city_layer4b = new ComponentSprite(
                Data.Assets_cityBkgScrollingSheet,
                Data.GameWidth * 1.6f, 90f,
                new AnimFrame(0, 3, false),
                              new Point(Data.GameWidth * 2, Data.GameHeight));

            city_background = new ComponentSprite(
                Data.Assets_cityBkgScrollingSheet,
                Data.GameWidth * 1.6f, 90f,
                new AnimFrame(0, 4, false),
                              new Point(Data.GameWidth * 2, Data.GameHeight));
            city_backgroundb = new ComponentSprite(
                Data.Assets_cityBkgScrollingSheet,
                Data.GameWidth * 1.6f, 90f,
                new AnimFrame(0, 4, false),
                              new Point(Data.GameWidth * 2, Data.GameHeight));

            

            ships = new List<ComponentSprite>();

            for (int i = 0; i < shipTotal; i++)
            {
                // Open replaces this X, Y and currentFrame.Y for every ship.
                ComponentSprite sprite = new ComponentSprite(
                    Data.Assets_cityBkgScrollingSheet,
                    340, 120, new AnimFrame(21,0,false), new Point(32, 16));
                ships.Add(sprite);
            }
        }

        public void Open()
        {
            city_foreground.X = 0;
            city_layer2.X = 0;
            city_layer3.X = 0;
            city_layer4.X = 0;
            city_background.X = 0;

            for (int i = 0; i < shipTotal; i++)
            {
                // Next(1,20) gives 1–19, so ships start 32 to 320 pixels left of x = 0 in steps of
                // 16 and enter at staggered times. Y falls in 20–179 and currentFrame.Y in 0–2,
                // because the upper bound is exclusive.
                ships[i].X = -16 - Functions.Rand.Next(1,20)*16;
                ships[i].Y = Functions.Rand.Next(20,180);
                ships[i].currentFrame.Y = (byte)Functions.Rand.Next(0,3);
            }
        }

        public void Update()
        {
            city_foreground.X -= foregroundScrollSpeed;
            // Once X falls below -GameWidth, it jumps to GameWidth minus half the speed, e.g.
            // GameWidth - 1.25 for the foreground. Starting from 0, this first happens after about
            // GameWidth / 2.5 updates.
            if (city_foreground.X < -Data.GameWidth)
            {
                city_foreground.X = Data.GameWidth - foregroundScrollSpeed/2;
            }
            city_layer2.X -= layer2ScrollSpeed;
            if (city_layer2.X < -Data.GameWidth)
            {
                city_layer2.X = Data.GameWidth - layer2ScrollSpeed / 2;
            }
            city_layer3.X -= layer3ScrollSpeed;
            if (city_layer3.X < -Data.GameWidth)
            {
                city_layer3.X = Data.GameWidth - layer3ScrollSpeed / 2;
            }
            city_layer4.X -= layer4ScrollSpeed;
            if (city_layer4.X < -Data.GameWidth)
            {
                city_layer4.X = Data.GameWidth - layer4ScrollSpeed / 2;
            }
            city_background.X -= backgroundScrollSpeed;
            if (city_background.X < -Data.GameWidth)
            {
                city_background.X = Data.GameWidth - backgroundScrollSpeed / 2;
            }

            for (int i = 0; i < shipTotal; i++)
            {
                // Speed comes from list position: 0.175 × (i % 10) pixels per update, so ship 13
                // moves 0.525 and ship 19 moves 1.575.
                ships[i].X += foregroundScrollSpeed * 0.07f * (i%10);
                // Past GameWidth + 16, the ship reappears at -16 with a new Y and currentFrame.Y,
                // reusing the same sprite.
                if (ships[i].X > Data.GameWidth + 16)
                {
                    ships[i].X = -16; 
                    ships[i].Y = Functions.Rand.Next(20, 180);
                    ships[i].currentFrame.Y = (byte)Functions.Rand.Next(0, 3);
                    
                }
                // Values 96–100 pass, about a 5% chance per ship each update, and Y then shifts by
                // -1, 0 or 1. Y is not clamped, so it can stray outside 20–179 until the next
                // wrap.
                if (Functions.Rand.Next(0, 101) > 95)
                {
                    ships[i].Y += Functions.Rand.Next(-1,2);
                }
            }


        }

        public void Draw()
        {

            // Draw order sets depth: background, layer 4, ships 0–44, layer 3, layer 2, ships
            // 45–89, then foreground. As a result, half the ships pass behind the middle layers
            // and half in front of them.
            Functions.Draw(city_background);
            // Setting the b partner here, just before it is drawn, keeps each pair aligned no
            // matter what Update did to the main sprite.
            city_backgroundb.X = city_background.X + Data.GameWidth;
            Functions.Draw(city_backgroundb);

            Functions.Draw(city_layer4);
            city_layer4b.X = city_layer4.X + Data.GameWidth;
            Functions.Draw(city_layer4b);

            for (int i = 0; i < shipTotal/2; i++)
            {
                Functions.Draw(ships[i]);
            }

            Functions.Draw(city_layer3);
            city_layer3b.X = city_layer3.X + Data.GameWidth;
            Functions.Draw(city_layer3b);

            Functions.Draw(city_layer2);
            city_layer2b.X = city_layer2.X + Data.GameWidth;
            Functions.Draw(city_layer2b);

            for (int i = shipTotal/2; i < shipTotal; i++)
            {
                Functions.Draw(ships[i]);
            }

            Functions.Draw(city_foreground);
            city_foregroundb.X = city_foreground.X + Data.GameWidth;
            Functions.Draw(city_foregroundb);
            
        }

    }
}
