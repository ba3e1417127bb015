using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AlliedGalaxies
{
    /// <summary>
    /// An animated picture from a sprite sheet that moves through the world at a velocity given in
    /// pixels per second
    /// </summary>
    class Sprite
    {
        #region Fields
        Texture2D texture;
        List<Rectangle> frames = new List<Rectangle>();
        int currentFrame;
        float frameTime = 0.1f;
        float timeForCurrentFrame;

        public Vector2 WorldLocation;
        public Vector2 Velocity;

        /// <summary>
        /// Pixels left out of each side of a frame when working out the collision circle
        /// </summary>
        public int BoundingXPadding;
        public int BoundingYPadding;

        /// <summary>
        /// Whether the frames keep turning while the sprite stands still
        /// </summary>
        public bool AnimateWhenStopped = true;
        #endregion

        public Sprite(Vector2 worldLocation, Texture2D texture, Rectangle initialFrame, Vector2 velocity)
        {
            WorldLocation = worldLocation;
            this.texture = texture;
            Velocity = velocity;
            frames.Add(initialFrame);
        }

        public int FrameWidth
        {
            get { return frames[0].Width; }
        }

        public void AddFrame(Rectangle frameRectangle)
        {
            frames.Add(frameRectangle);
        }

        /// <summary>
        /// True when the circle inside this sprite's padded frame overlaps the given circle
        /// </summary>
        public bool IsCircleColliding(Vector2 otherCenter, float otherRadius)
        {
            Vector2 center = WorldLocation + new Vector2(frames[0].Width / 2, frames[0].Height / 2);
            float radius = (frames[0].Width - BoundingXPadding * 2 + frames[0].Height - BoundingYPadding * 2) / 4f;
            return Vector2.Distance(center, otherCenter) < radius + otherRadius;
        }

        public void Update(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            if (AnimateWhenStopped || Velocity != Vector2.Zero)
            {
                timeForCurrentFrame += elapsed;
                if (timeForCurrentFrame >= frameTime)
                {
                    currentFrame = (currentFrame + 1) % frames.Count;
                    timeForCurrentFrame = 0f;
                }
            }

            WorldLocation += Velocity * elapsed;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(texture, WorldLocation, frames[currentFrame], Color.White);
        }
    }
}
