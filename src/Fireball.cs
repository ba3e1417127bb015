/*
 * Runs a shared pool of animated fireballs that cross the screen from the right and damage the
 * player on contact. Initialize has to be called first, to store the texture and frame layout that
 * addFireball reads. Update adds one fireball every five seconds, updates each sprite and drops
 * those past the left edge. It then checks the remaining fireballs against the player and applies
 * any hit. All state is static, so there is a single pool for the whole game.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;

namespace AlliedGalaxies
{
    class Fireball
    {
        public static Sprite fireball;
        public static Texture2D fireballText;
        public static Rectangle baseInitialFrame1;
        public static int baseFrameCount1;
        public static Random random = new Random();
        public static List<Sprite> fireballs = new List<Sprite>();
        public static bool isVisible = true;
        public static int randomLocationSet = random.Next(100, 400);
        static float fireballTimer = 5f;
        static float initialTimer = 0f;
        public static int maxFireball = 10;

        public static void Initialize(Texture2D texture, Rectangle baseInitialFrame, int baseFrameCount)
        {
            
                     
                fireballText = texture;
                baseInitialFrame1 = baseInitialFrame;
                baseFrameCount1 = baseFrameCount;
        }




        public static void addFireball()
        {
            randomLocationSet = random.Next(50, 400);
            // Each fireball spawns at x 800 at a random height from 50 to 399, with velocity
            // (-400, 0).
            fireball = new Sprite(new Vector2(800f,randomLocationSet),fireballText,baseInitialFrame1,new Vector2(-400f,0));

            fireball.BoundingXPadding = 4;
            fireball.BoundingYPadding = 4;
            fireball.AnimateWhenStopped = false;

            int width = baseInitialFrame1.Width;
            int height = baseInitialFrame1.Height;

            for (int i = 1; i < baseFrameCount1; i++)
            {
                // The frames sit side by side in the sheet: with a first frame at X 0 and width
                // 32, frames 1 to 3 of a four-frame strip start at 32, 64 and 96.
                fireball.AddFrame(new Rectangle(baseInitialFrame1.X + (width * i), baseInitialFrame1.Y, width, height));
            }

            fireballs.Add(fireball);
        }

        private static void checkPlayerFireball(SoundEffect explosionEffect)
        {
            // The list is walked backwards so that RemoveAt does not shift entries still to be
            // checked. Each hit plays the sound, spawns an explosion, removes that fireball and
            // costs the player 10 health.
            int i = fireballs.Count - 1;
            while (i >= 0)
            {
                if (fireballs[i].IsCircleColliding(Player.BaseSprite.WorldLocation, 32.0f))
                {
                    explosionEffect.Play();
                    EffectsManager.AddExplosion(Player.BaseSprite.WorldLocation, Player.BaseSprite.Velocity / 30);
                    fireballs.RemoveAt(i);

                    Player.health -= 10;
                }
                i--;
            }
        }

        public static void Update(GameTime gameTime, SoundEffect explosionEffect)
        {
            float delta = (float)gameTime.ElapsedGameTime.TotalSeconds;
            initialTimer += delta;

            if (initialTimer >= fireballTimer)
            {

                addFireball();

                initialTimer = 0;

            }

            for (int i = fireballs.Count - 1; i >= 0; i--)
            {
        
                fireballs[i].Update(gameTime);

                if (fireballs[i].WorldLocation.X <= -1)
                    fireballs.RemoveAt(i);
            }

            checkPlayerFireball(explosionEffect);
        }


        public static void Draw(SpriteBatch spriteBatch)
        {
            foreach (Sprite spri in fireballs)
                spri.Draw(spriteBatch);
        }

    }
}
