/*
 * Plays explosions: AddExplosion puts one animated explosion sprite and four particles into the
 * shared Effects list, Update moves and ages them and drops each after half a second, and Draw
 * paints the rest. Initialize must run first, because every Effect is built from the static
 * texture it stores.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AlliedGalaxies
{
    /// <summary>
    /// Explosions: each one plays the explosion frames where it was added, throws out a few
    /// particles, drifts with the momentum it was given and is gone after a short time
    /// </summary>
    static class EffectsManager
    {
        public class Effect : Sprite
        {
            /// <summary>
            /// Starts at 0.5 seconds, so with Sprite's 0.1-second frame time an explosion shows
            /// about five frame steps before removal.
            /// </summary>
            public float TimeRemaining = effectDuration;

            public Effect(Vector2 location, Rectangle frame, Vector2 velocity)
                : base(location, texture, frame, velocity)
            {
            }
        }

        #region Fields
        public static List<Effect> Effects = new List<Effect>();

        static Texture2D texture;
        static Rectangle particleFrame;
        static Rectangle explosionFrame;
        static int explosionFrameCount;
        static Random rand = new Random();
        const float effectDuration = 0.5f;
        const int particleCount = 4;
        #endregion

        public static void Initialize(Texture2D texture1, Rectangle particleFrame1, Rectangle explosionFrame1, int explosionFrameCount1)
        {
            texture = texture1;
            particleFrame = particleFrame1;
            explosionFrame = explosionFrame1;
            explosionFrameCount = explosionFrameCount1;
        }

        public static void AddExplosion(Vector2 location, Vector2 momentum)
        {
            Effect explosion = new Effect(location, explosionFrame, momentum);
            // The remaining frames sit side by side to the right of the first: a 32-wide first
            // frame at X 0 with a count of 3 gives frames at X 0, 32 and 64.
            for (int i = 1; i < explosionFrameCount; i++)
            {
                explosion.AddFrame(new Rectangle(explosionFrame.X + (explosionFrame.Width * i),
                    explosionFrame.Y, explosionFrame.Width, explosionFrame.Height));
            }
            Effects.Add(explosion);

            for (int i = 0; i < particleCount; i++)
            {
                // A random unit direction, scaled to 60 to 119 pixels per second and added to the
                // momentum, so the particles spread around a moving source.
                float angle = (float)(rand.NextDouble() * MathHelper.TwoPi);
                Vector2 direction = new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle));
                Effects.Add(new Effect(location, particleFrame, momentum + direction * rand.Next(60, 120)));
            }
        }

        public static void Update(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
            // Walks backwards so RemoveAt cannot skip the effect that shifts into the freed index.
            for (int i = Effects.Count - 1; i >= 0; i--)
            {
                Effects[i].Update(gameTime);
                Effects[i].TimeRemaining -= elapsed;
                if (Effects[i].TimeRemaining <= 0)
                    Effects.RemoveAt(i);
            }
        }

        public static void Draw(SpriteBatch spriteBatch)
        {
            foreach (Effect effect in Effects)
                effect.Draw(spriteBatch);
        }
    }
}
