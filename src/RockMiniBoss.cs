/*
 * Moves a mini-boss vertically between two screen bands, hides it once it passes the left edge,
 * and fires bullets and rockets on separate timers. Update must run each frame: it moves the ship,
 * then adds frame time to the timers and calls ShootBullets or ShootRocket, which hand a leftward
 * shot to WeaponManager. Draw renders the static bullet and rocket lists, then the ship.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace AlliedGalaxies
{
    class RockMiniBoss
    {
        public Texture2D texture;
        public Vector2 position;
        public Vector2 velocity;
        private int randX;
        private int randY;
        public int CollisionRadius = 14;
        public bool isVisible = true;
        /// <summary>
        /// Draw indexes this table by WeaponManager.count, so that count must stay within 0 to 5.
        /// </summary>
        private Color[] colors = new[] { Color.White, Color.White, Color.White, Color.Orange, Color.Red, Color.White };
        private Texture2D bulletTexture;
        private Texture2D RocketTexture;
        private Random random = new Random();
        private float shoot = 0;
        private float rocket = 0;
        private float weapontimer = 0;

        public RockMiniBoss(Texture2D newTexture, Texture2D newBulletTexture, Texture2D newRocketTexture, Vector2 newPosition)
        {
            texture = newTexture;
            position = newPosition;
            bulletTexture = newBulletTexture;
            RocketTexture = newRocketTexture;
            // Random.Next returns its lower bound when both bounds are equal, so velocity always
            // starts as (0, 10): straight down at 10 pixels per update.
            randY = random.Next(10, 10);
            randX = random.Next(0, 0);
            velocity = new Vector2(randX, randY);
        }
        public void Update(GraphicsDevice graphics, GameTime gametime, SoundEffect gunEffect)
        {

            position += velocity;
            // Reverses vertical direction at the bands; for example, with a 480-pixel viewport the
            // ship turns at Y 50 and Y 380.
            if ((position.Y <= 50) || (position.Y >= graphics.Viewport.Height - 100))
                velocity.Y = -velocity.Y;
            // The ship is hidden only once it is a full texture width past the left edge.
            if (position.X < -texture.Width)
                isVisible = false;
            weapontimer += (float)gametime.ElapsedGameTime.TotalSeconds;
            rocket += (float)gametime.ElapsedGameTime.TotalSeconds;
            shoot += (float)gametime.ElapsedGameTime.TotalSeconds;
            // The timer is reset to 0 rather than reduced by 0.2, so leftover time is dropped and
            // the real interval is slightly over 0.2 seconds.
            if (shoot > 0.2)
            { shoot = 0; ShootBullets(); gunEffect.Play(); }

            if (rocket > 1.1)
            { rocket = 0;ShootRocket(); gunEffect.Play(); }
        }
        public void ShootBullets()
        {

            Bullets newBullet = new Bullets(bulletTexture);
            newBullet.velocity.X = velocity.X;
            // The spawn point sits 160 pixels above the texture's vertical midpoint.
            newBullet.position = new Vector2(position.X + newBullet.velocity.X, position.Y + (texture.Height / 2) - 160);
            newBullet.isVisible = true;
            // The cap counts the static list shared by every instance, and ShootRocket caps on the
            // rockets list the same way.
            if (bullets.Count() < 5)
            {
                WeaponManager.AddShotBoss(newBullet.position, new Vector2(-1000, 0), 0);
            }
        }

        public void ShootRocket()
        {

            Rocket newRocket = new Rocket(RocketTexture);
            newRocket.velocity.X = velocity.X;
            newRocket.position = new Vector2(position.X + newRocket.velocity.X, position.Y + (texture.Height / 2) - 160);
            newRocket.isVisible = true;
            if (rockets.Count() < 5)
            {
                WeaponManager.AddRocketBoss(newRocket.position, new Vector2(-1000, 0), 0);
            }
        }
        public void Draw(SpriteBatch spriteBatch, Rectangle location, int frameCount)
        {
            foreach (Bullets bullet in bullets)
                bullet.Draw(spriteBatch);
            foreach (Rocket rocket in rockets)
                rocket.Draw(spriteBatch);

            // The ship is drawn after the shots so it appears on top of them.
            spriteBatch.Draw(texture, position, location, colors[WeaponManager.count]);
        }
        public static List<Bullets> bullets = new List<Bullets>();
        public static List<Rocket> rockets = new List<Rocket>();
        public static List<RockMiniBoss> rockMiniBosses = new List<RockMiniBoss>();

    }
}
