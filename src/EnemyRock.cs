/*
 * A rock enemy that travels left at a random speed and fires two shots about once a second. Update
 * advances position by velocity on each call, sets isVisible to false once the sprite is entirely
 * off the left edge, and counts elapsed seconds in shoot. ShootBullets sends each shot's start
 * point to WeaponManager.AddShotEnemy with a fixed velocity of -1000 on X.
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
    class EnemyRock
    {

        public static List<EnemyRock> rockEnemy = new List<EnemyRock>();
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

        public EnemyRock(Texture2D newTexture, Texture2D newBulletTexture, Vector2 newPosition)
        {
            texture = newTexture;
            position = newPosition;
            bulletTexture = newBulletTexture;
            // Vertical speed is always 0 because Next(0, 0) returns its lower bound, so the edge
            // test in Update only matters if something else changes velocity.Y.
            randY = random.Next(0, 0);
            randX = random.Next(-7, -4);
            velocity = new Vector2(randX, randY);

        }

        public void Update(GraphicsDevice graphics, GameTime gametime, SoundEffect gunEffect)
        {
            position += velocity;

            if ((position.Y <= 50) || (position.Y >= graphics.Viewport.Height - 100))
                velocity.Y = -velocity.Y;
            // Only the flag changes here, and removing the enemy from rockEnemy is left to the
            // caller.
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
            Bullets newBullet2 = new Bullets(bulletTexture);
            newBullet.velocity.X = velocity.X;
            newBullet.position = new Vector2(position.X + newBullet.velocity.X, position.Y + texture.Height / 2 - 170);
            newBullet2.velocity.X = velocity.X;
            // The second shot takes the first shot's X and sits 20 pixels lower, and each count
            // check is made separately before its own shot is added.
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
            // Shots in the shared static list are drawn before the enemy, so the enemy sprite
            // appears on top of them.
            foreach (Bullets bullet in bullets)
                bullet.Draw(spriteBatch);
            spriteBatch.Draw(texture, position, location, Color.White);
        }

    }
}
