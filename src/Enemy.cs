/*
 * Defines an enemy that flies left in a straight line and fires paired shots about once a second.
 * The constructor picks a horizontal speed. Update moves the enemy, flips its vertical speed at a
 * top and bottom band, flags it once it is past the left edge, and runs a per-instance fire timer
 * that calls ShootBullets. ShootBullets works out two spawn points and hands each to
 * WeaponManager.AddShotEnemy, and Draw renders the shared static bullet list before the sprite
 * frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
namespace AlliedGalaxies
{
    class Enemy
    {
        public Texture2D texture;
        public Vector2 position;
        public Vector2 velocity;
        int randX, randY;
        Texture2D bulletTexture;

        // Enemy 1 bullets
        public static List<Bullets> bullets = new List<Bullets>();
        public static List<Enemy> enemies = new List<Enemy>();

        public int CollisionRadius = 14;
        public bool isVisible = true;

        Random random = new Random();

        float shoot = 0;

        public Enemy(Texture2D newTexture, Texture2D newBulletTexture, Vector2 newPosition)
        {
            texture = newTexture;
            position = newPosition;
            bulletTexture = newBulletTexture;
            // Next(0, 0) returns 0, so this enemy has no vertical motion and the bounce check in
            // Update never changes anything.
            randY = random.Next(0, 0);
            // The upper bound is exclusive, so the speed is -7, -6 or -5 per Update call.
            randX = random.Next(-7, -4);

            velocity = new Vector2(randX, randY);
        }

        public void Update(GraphicsDevice graphics,GameTime gametime, SoundEffect gunEffect)
        {
            // Move the enemy
            position += velocity;

            // If the enemy hits either edge of the screen then reverse the movement
            if (position.Y <= 50 || position.Y >= graphics.Viewport.Height - 100)
                velocity.Y = -velocity.Y;

            // If the enemy's off the side of the screen, delete it
            if (position.X < -texture.Width)
                isVisible = false;

            // When the total passes 1 it is reset to 0, not reduced by 1, so any excess is dropped
            // and volleys come slightly more than a second apart.
            shoot += (float)gametime.ElapsedGameTime.TotalSeconds;

            if(shoot > 1)
            {
                shoot = 0;
                ShootBullets();
                gunEffect.Play();
            }
            
        }

        public void ShootBullets()
        {
            Bullets bullet = new Bullets(bulletTexture);
            Bullets bullet2 = new Bullets(bulletTexture);
            bullet.velocity.X = velocity.X;
            // The two spawn points differ only in their offset from the sprite's vertical centre
            // (-170 against -150), which puts the shots 20 pixels apart.
            bullet.position = new Vector2(position.X + bullet.velocity.X, position.Y + texture.Height / 2 - 170);
            bullet2.velocity.X = velocity.X;
            bullet2.position = new Vector2(position.X + bullet.velocity.X, position.Y + texture.Height / 2 - 150);
            bullet.isVisible = true;
            if (bullets.Count() < 5)
            {
                WeaponManager.AddShotEnemy(bullet.position, new Vector2(-1000,0), 0);
            }
            if (bullets.Count() < 5)
            {
                WeaponManager.AddShotEnemy(bullet2.position, new Vector2(-1000, 0), 0);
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
