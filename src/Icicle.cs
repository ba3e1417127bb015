/*
 * Runs a shared pool of animated icicles that fall from near the top of the screen and damage the
 * player on contact. Initialize stores the texture and frame layout that addIce needs, so it has
 * to run first. Update adds one icicle every five seconds, updates each sprite and removes those
 * that reach Camera.ViewPortHeight. It then tests the rest against the player.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
namespace AlliedGalaxies
{
    class Icicle
    {
        public static Sprite ice;
        public static Texture2D iceText;
        public static Rectangle baseInitialFrame1;
        public static int baseFrameCount1;
        public static Random random = new Random();
        public static List<Sprite> iceList = new List<Sprite>();
        public static bool isVisible = true;
        public static int randomLocationSet = random.Next(100, 400);
        static float iceTimer = 5f;
        static float initialTimer = 0f;
        public static int maxFireball = 10;

        public static void Initialize(Texture2D texture, Rectangle baseInitialFrame, int baseFrameCount)
        {
                     
                iceText = texture;
                baseInitialFrame1 = baseInitialFrame;
                baseFrameCount1 = baseFrameCount;
        }




        public static void addIce()
        {
            // The spawn column is random from 150 to 749, at height 50, with velocity (0, 200),
            // which is straight down.
            randomLocationSet = random.Next(150, 750);
            ice = new Sprite(new Vector2(randomLocationSet,50),iceText,baseInitialFrame1,new Vector2(0,200));

            ice.BoundingXPadding = 4;
            ice.BoundingYPadding = 4;
            ice.AnimateWhenStopped = false;

            int width = baseInitialFrame1.Width;
            int height = baseInitialFrame1.Height;

            for (int i = 1; i < baseFrameCount1; i++)
            {
                ice.AddFrame(new Rectangle(baseInitialFrame1.X + (width * i), baseInitialFrame1.Y, width, height));
            }

            iceList.Add(ice);
        }

        private static void checkPlayerIce(SoundEffect explosionEffect)
        {
            int i = iceList.Count - 1;
            while (i >= 0)
            {
                // The hit test uses the player's world location with radius 32. Each hit plays the
                // explosion, spawns an effect moving at a thirtieth of the player's velocity,
                // removes the icicle and takes 10 health.
                if (iceList[i].IsCircleColliding(Player.BaseSprite.WorldLocation, 32.0f))
                {
                    explosionEffect.Play();
                    EffectsManager.AddExplosion(Player.BaseSprite.WorldLocation, Player.BaseSprite.Velocity / 30);
                    iceList.RemoveAt(i);

                    Player.health -= 10;
                }
                i--;
            }
        }

        public static void Update(GameTime gameTime, SoundEffect explosionEffect)
        {
            float delta = (float)gameTime.ElapsedGameTime.TotalSeconds;
            // The timer resets to 0 instead of subtracting five, so spawns come slightly more than
            // five seconds apart and at most one is added per Update.
            initialTimer += delta;

            if (initialTimer >= iceTimer)
            {

                addIce();

                initialTimer = 0;

            }

            // Iterating backwards keeps RemoveAt from skipping the next icicle.
            for (int i = iceList.Count - 1; i >= 0; i--)
            {
        
                iceList[i].Update(gameTime);

                if (iceList[i].WorldLocation.Y >= Camera.ViewPortHeight)
                    iceList.RemoveAt(i);
            }

            checkPlayerIce(explosionEffect);
        }


        public static void Draw(SpriteBatch spriteBatch)
        {
            foreach (Sprite ice in iceList)
                ice.Draw(spriteBatch);
        }

    }
}
