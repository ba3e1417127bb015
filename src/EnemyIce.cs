/*
 * An enemy that flies straight left at a random speed and fires a pair of shots on a timer. Update
 * moves it and marks it invisible once its whole width has passed the left edge. Each time the
 * shot timer passes one second, Update resets the timer, calls ShootBullets and plays the gun
 * sound.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace AlliedGalaxies
{
    class EnemyIce
    {

        public static List<EnemyIce> iceEnemy = new List<EnemyIce>();
        public static List<Bullets> bullets = new List<Bullets>();
        public Texture2D texture;
        public Vector2 position;
        public Vector2 velocity;
        public int CollisionRadius = 14;
        public bool isVisible = true;
        Random random = new Random();
        int randX;
        int randY;
        float shoot = 0;
        Texture2D bulletTexture;

        public EnemyIce(Texture2D newTexture, Texture2D newBulletTexture, Vector2 newPosition)
        {
            texture = newTexture;
            position = newPosition;
            bulletTexture = newBulletTexture;
            // Next(0, 0) returns 0, so vertical speed is zero and the bounce check in Update
            // leaves the path unchanged, while horizontal speed is -7 to -5.
            randY = random.Next(0, 0);
            randX = random.Next(-7, -4);
            velocity = new Vector2(randX, randY);

        }

        public void Update(GraphicsDevice graphics, GameTime gametime, SoundEffect gunEffect)
        {
            position += velocity;

            if ((position.Y <= 50) || (position.Y >= graphics.Viewport.Height - 100))
                velocity.Y = -velocity.Y;
            if (position.X < -texture.Width)
                isVisible = false;



            shoot += (float)gametime.ElapsedGameTime.TotalSeconds;

            // The timer resets to 0 instead of subtracting one second, so leftover time is dropped
            // and shots come slightly more than a second apart.
            if (shoot > 1f)
            {
                shoot = 0;
                ShootBullets();
                gunEffect.Play();
            }
        }

        public void ShootBullets()
        {
            Bullets newBullet = new Bullets(bulletTexture);
            Bullets newBullet2 = new Bullets(bulletTexture);
            newBullet.velocity.X = velocity.X;
            // Both shots start one step ahead of the enemy and 20 pixels apart vertically. With a
            // 64-pixel texture, 64 / 2 - 170 puts the first shot 138 pixels above position.Y and
            // the second 118 pixels above it.
            newBullet.position = new Vector2(position.X + newBullet.velocity.X, position.Y + texture.Height / 2 - 170);
            newBullet2.velocity.X = velocity.X;
            newBullet2.position = new Vector2(position.X + newBullet.velocity.X, position.Y + texture.Height / 2 - 150);
            newBullet.isVisible = true;
            if (bullets.Count() < 5)
            {
                WeaponManager.AddShotEnemy(newBullet.position, new Vector2(-1000, 0), 0);
            }
            if (bullets.Count() < 5)
            {
                WeaponManager.AddShotEnemy(newBullet2.position, new Vector2(-1000, 0), 0);
            }
        }

        public void Draw(SpriteBatch spriteBatch, Rectangle location, int frameCount)
        {
            foreach (Bullets bullet in bullets)
                bullet.Draw(spriteBatch);
            spriteBatch.Draw(texture, position, location, Color.White);
        }

    }
}
