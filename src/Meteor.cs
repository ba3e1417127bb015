/*
 * Spawns, moves, draws and collides meteors, all through static state shared by the whole game.
 * Initialize must run first to store the texture and frame layout that addMeteor copies into each
 * new animated Sprite. Update then spawns one meteor every five seconds, updates and culls the
 * list, and checks each meteor against the player. A hit costs the player 10 health and triggers
 * an explosion.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace AlliedGalaxies
{
    class Meteor
    {
        public static Random random = new Random();
        public static List<Sprite> meteors = new List<Sprite>();
        public static Sprite meteor;
        public static Texture2D meteorText;
        public static bool isVisible = true;
        public static Rectangle baseInitialFrame1;
        public static int baseFrameCount1;
        public static int randomLocationSet = random.Next(100, 400);
        private static float meteorTimer = 5f;
        private static float initialTimer = 0;
        public static int maxFireball = 10;


        public static void Initialize(Texture2D texture, Rectangle baseInitialFrame, int baseFrameCount)
        {
            meteorText = texture;
            baseInitialFrame1 = baseInitialFrame;
            baseFrameCount1 = baseFrameCount;

        }

        public static void addMeteor()
        {
            // The upper bound is exclusive, so meteors enter at X 800 with a Y from 50 to 399 and
            // move left.
            randomLocationSet = random.Next(50, 400);
            meteor = new Sprite(new Vector2(800, randomLocationSet), meteorText, baseInitialFrame1,
                new Vector2(-400, 0));
            meteor.BoundingXPadding = 4;
            meteor.BoundingYPadding = 4;

            meteor.AnimateWhenStopped = false;
            int width = baseInitialFrame1.Width;
            int height = baseInitialFrame1.Height;

            // Frame 0 comes from the constructor, and each further frame steps right by width *
            // i, so a 32x32 first frame at X 0 with a count of 4 adds frames at X 32, 64 and 96.
            for (int i = 1; i < baseFrameCount1; i++)
            {
                meteor.AddFrame(new Rectangle(baseInitialFrame1.X + (width * i),
                    baseInitialFrame1.Y, width, height));
            }

            meteors.Add(meteor);
        }

        private static void checkPlayerMeteor(SoundEffect explosionEffect)
        {

            // Walking backwards lets RemoveAt drop a hit meteor without shifting the ones still to
            // be checked.
            for (int i = meteors.Count - 1; i >= 0; i--)
            {
                if (meteors[i].IsCircleColliding(Player.BaseSprite.WorldLocation, 32f))
                {
                    explosionEffect.Play();
                    EffectsManager.AddExplosion(Player.BaseSprite.WorldLocation,
                    Player.BaseSprite.Velocity / 30f);
                    meteors.RemoveAt(i);
                    Player.health -= 10;

                }
            }

        }
        public static void Update(GameTime gameTime, SoundEffect explosionEffect)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            initialTimer += elapsed;
            if (initialTimer >= meteorTimer)
            {
                addMeteor();
                // Resetting to zero drops any time past five seconds, so spawns drift slightly
                // later than every five seconds.
                initialTimer = 0;
            }

            for (int i = meteors.Count - 1; i >= 0; i--)
            {
                meteors[i].Update(gameTime);

                if (meteors[i].WorldLocation.X <= -1)
                {
                    meteors.RemoveAt(i);
                }
            }
            checkPlayerMeteor(explosionEffect);
        }

        public static void Draw(SpriteBatch spriteBatch)
        {
            foreach (Sprite meteor in meteors)
                meteor.Draw(spriteBatch);
        }
    }
}
