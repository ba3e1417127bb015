using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace AlliedGalaxies
{
    class miniBoss
    {
        public Texture2D texture;
        public Vector2 position;
        public Vector2 velocity;
        int randX, randY;
        Texture2D bulletTexture;
        Texture2D RocketTexture;

        // Enemy 1 bullets
        public static List<Bullets> bullets = new List<Bullets>();
        public static List<Rocket> rockets = new List<Rocket>();
        public static List<miniBoss> miniBosses = new List<miniBoss>();

        //In Game variables
        public int CollisionRadius = 14;
        public bool isVisible = true;
        Color[] colors = new Color[] {Color.White, Color.White, Color.White, Color.Orange, Color.Red, Color.White};
        Random random = new Random();

        float shoot = 0;
        float rocket = 0;
        float weapontimer = 0;

        public miniBoss(Texture2D newTexture, Texture2D newBulletTexture, Texture2D newRocketTexture, Vector2 newPosition)
        {
            texture = newTexture;
            position = newPosition;
            bulletTexture = newBulletTexture;
            RocketTexture = newRocketTexture;
            randY = random.Next(10, 10);//Y-axis movement is controlled by this and is range controlled
            randX = random.Next(0, 0);            

            velocity = new Vector2(randX, randY);
        }


        // Function to move the enemy off-screen as well as keep it moving within the y-axis of the screen
        // function uses a gametime instance to count milliseconds for enemy firing bullets as well as normal movement
        public void Update(GraphicsDevice graphics, GameTime gametime, SoundEffect gunEffect)
        {
            // Move the enemy
            position += velocity;

            // If the enemy hits either edge of the screen then reverse the movement
            if (position.Y <= 50 || position.Y >= graphics.Viewport.Height - 100)
                velocity.Y = -velocity.Y;

            // If the enemy's off the side of the screen, delete it
            if (position.X < -texture.Width)
                isVisible = false;
            
            

            // counters for the weapon phases, rockets and bullets
            weapontimer += (float)gametime.ElapsedGameTime.TotalSeconds;
            rocket += (float)gametime.ElapsedGameTime.TotalSeconds;
            shoot += (float)gametime.ElapsedGameTime.TotalSeconds;

            //1st round of bullets
            if (weapontimer < 3)
            {
                if(shoot > 0.2)
                {
                    shoot = 0;
                    ShootBullets();
                    gunEffect.Play();
                }

            }
            //2nd round of bullets
            if (weapontimer > 3)
            {
                if (rocket > 1.1)
                {
                    rocket = 0;
                    ShootRocket();
                    gunEffect.Play();
                }

                if(shoot > 0.2)
                {
                    shoot = 0;
                    ShootBullets();
                    gunEffect.Play();
                }
            }

        }

        // Function to create a new bullets
        public void ShootBullets()
        {
            Bullets bullet = new Bullets(bulletTexture);
            bullet.velocity.X = velocity.X;
            bullet.position = new Vector2(position.X + bullet.velocity.X, position.Y + texture.Height / 2 - 160);
            bullet.isVisible = true;
            if (bullets.Count() < 5)
            {
                WeaponManager.AddShotBoss(bullet.position, new Vector2(-1000, 0), 0);
            }

        }

        // Function to create a new rocket
        public void ShootRocket()
        {
            Rocket bullet = new Rocket(RocketTexture);
            bullet.velocity.X = velocity.X;
            bullet.position = new Vector2(position.X + bullet.velocity.X, position.Y + texture.Height / 2 - 160);
            bullet.isVisible = true;
            if (rockets.Count() < 5)
            {
                WeaponManager.AddRocketBoss(bullet.position, new Vector2(-1000, 0), 0);
            }

        }




        /// <summary>
        /// Function to draw onto the game as objects when called upon
        /// </summary>
        
        public void Draw(SpriteBatch spriteBatch, Rectangle location, int frameCount)
        {
            foreach (Bullets bullet in bullets)
                bullet.Draw(spriteBatch);


            foreach (Rocket rocket in rockets)
                rocket.Draw(spriteBatch);


            spriteBatch.Draw(texture, position, location, colors[WeaponManager.count]);
        }
    }
}
