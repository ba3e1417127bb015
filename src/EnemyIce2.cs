/*
 * An enemy that flies left at a random speed, bounces vertically between screen limits and fires
 * on a timer. Each Update moves it, flips its vertical speed at the limits, marks it invisible
 * once it is fully past the left edge, and about once a second calls ShootBullets and plays the
 * gun sound. ShootBullets passes a spawn point to WeaponManager.AddShotEnemy rather than keeping
 * the shot itself.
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
    class EnemyIce2
    {

        public static List<EnemyIce2> iceEnemy2 = new List<EnemyIce2>();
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

        public EnemyIce2(Texture2D newTexture, Texture2D newBulletTexture, Vector2 newPosition)
        {
            texture = newTexture;
            position = newPosition;
            bulletTexture = newBulletTexture;
            // The upper bound of Next is exclusive, so vertical speed is -8 to 8 and horizontal
            // speed is -7 to -5, meaning it always moves left by 5 to 7 pixels per update.
            randY = random.Next(-8, 9);
            randX = random.Next(-7, -4);
            velocity = new Vector2(randX, randY);

        }

        public void Update(GraphicsDevice graphics, GameTime gametime, SoundEffect gunEffect)
        {
            position += velocity;

            // With a 480-pixel viewport the band runs from 50 to 380, and flipping the sign
            // instead of clamping lets the enemy go one step past a limit before it turns back.
            if ((position.Y <= 50) || (position.Y >= graphics.Viewport.Height - 100))
                velocity.Y = -velocity.Y;
            if (position.X < -texture.Width)
                isVisible = false;



            shoot += (float)gametime.ElapsedGameTime.TotalSeconds;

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
            newBullet.velocity.X = velocity.X;
            newBullet.position = new Vector2(position.X + newBullet.velocity.X, position.Y + texture.Height / 2 - 160);
            newBullet.isVisible = true;
            if (bullets.Count() < 5)
            {
                WeaponManager.AddShotEnemy(newBullet.position, new Vector2(-1000, 0), 0);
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
