using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;


namespace AlliedGalaxies
{
    static class Player
    {
        #region Fields
        public static Sprite BaseSprite;

        /// <summary>
        /// Variable for dictating movement speed of the player
        /// </summary>
        static float playerSpeed = 400.0f;

        /// <summary>
        /// Variable to control health of the player
        /// </summary>
        public static int health;

        /// <summary>
        /// Variable to control number of lives the player has
        /// </summary>
        public static int lives = 5;

        /// <summary>
        /// Rectangle to display health of the player on screen
        /// </summary>
        public static Rectangle healthBar;

        /// <summary>
        /// Rectangle that fills the inside of the display health bar
        /// </summary>
        public static Rectangle healthTextureRectangle;

        /// <summary>
        /// Texture for display of the health
        /// </summary>
        public static Texture2D healthTexture;
        #endregion

        #region Methods
        /// <summary>
        /// Initial function call
        /// </summary>
        /// <param name="texture">A Texture2D file containg the image of the sprite</param>
        /// <param name="baseInitialFrame">Specifies the spawn location of the sprite</param>
        /// <param name="baseFrameCount">Specified number of sprites for animation to scroll through</param>
        /// <param name="worldLocation">The virtual measure of location</param>
        public static void Initialize(Texture2D texture, Texture2D healthTexture1, Rectangle baseInitialFrame, int baseFrameCount, Vector2 worldLocation)
        {
            health = 100;
            healthTextureRectangle = new Rectangle(0, 0, 32, 32);
            healthTexture = healthTexture1;
            int width = baseInitialFrame.Width;
            int height = baseInitialFrame.Height;

            BaseSprite = new Sprite(worldLocation, texture, baseInitialFrame, Vector2.Zero);
            BaseSprite.BoundingXPadding = 4;
            BaseSprite.BoundingYPadding = 4;

            BaseSprite.AnimateWhenStopped = false;

            for (int i = 1; i < baseFrameCount; i++)
            {
                BaseSprite.AddFrame(new Rectangle(baseInitialFrame.X + (width * i), baseInitialFrame.Y, width, height));
            }
        }

        /// <summary>
        /// Function Grabs Key pressed on keyboard and assigns values to move them to the 
        /// selected vector direction
        /// </summary>
        /// <param name="keyState">Stores the name of the key pressed</param>
        private static Vector2 handleKeyboardMovement(KeyboardState keyState)
        {
            Vector2 movement = Vector2.Zero;
            if (keyState.IsKeyDown(Keys.W))
                movement.Y = movement.Y - 1;

            if (keyState.IsKeyDown(Keys.A))
                movement.X = movement.X - 1;

            if (keyState.IsKeyDown(Keys.S))
                movement.Y = movement.Y + 1;


            if (keyState.IsKeyDown(Keys.D))
                movement.X = movement.X + 1;

            return movement;
        }

        /// <summary>
        /// Function to grab input from gamepad (almost useless at the moment)
        /// </summary>
        /// <param name="gamepadState">Takes in the name of the key pressed and assigns it a value</param>
        private static Vector2 handleGamePadMovement(GamePadState gamepadState)
        {
            return new Vector2(gamepadState.ThumbSticks.Left.X, -gamepadState.ThumbSticks.Left.Y);
        }

        /// <summary>
        /// function to handle keyboard shots with using space bar
        /// </summary>
        /// <param name="keyState">Takes in the name of the key pressed and assigns it a value</param>


        private static Vector2 handleKeyboardShots(KeyboardState keyState)
        {
            Vector2 shotDir = Vector2.Zero;
            if (keyState.IsKeyDown(Keys.Space))
                shotDir = new Vector2(1, 0);

            return shotDir;
        }

        /// <summary>
        /// Function to handle xbox360 gamepad shooting (used x button)
        /// </summary>
        /// <param name="gamepadState">Takes in the name of the key pressed and assigns it a value</param>
        private static Vector2 handleGamePadShots(GamePadState gamepadState)
        {
            Vector2 shotDir = Vector2.Zero;
            if (gamepadState.IsButtonDown(Buttons.X))
                shotDir = new Vector2(1, 0);

            return shotDir;
        }

        /// <summary>
        /// Counts total gametime, calls upon keydown functions and gamepad controls
        /// </summary>
        /// <param name="gameTime">Used for timing functions</param>
        private static void handleInput(GameTime gameTime, SoundEffect gunEffect)
        {
            KeyboardState keyState = Keyboard.GetState();



            Vector2 playerMovement = Vector2.Zero;

            Vector2 playShoot = Vector2.Zero;

            #region Movement Controls
            //keyboard movement
            playerMovement += handleKeyboardMovement(keyState);

            //gamepad movement
            GamePadState gamepadState = GamePad.GetState(PlayerIndex.One);


            playerMovement += handleGamePadMovement(gamepadState);

            playShoot += handleKeyboardShots(keyState);


            playShoot += handleGamePadShots(gamepadState);
            
            



            #endregion



            if (playerMovement != Vector2.Zero)
            {
                playerMovement.Normalize();
            }

            if (playShoot != Vector2.Zero)
            {
                playShoot.Normalize();

                if (WeaponManager.CanFireWeapon)
                {
                    gunEffect.Play();
                    WeaponManager.FireWeapon(BaseSprite.WorldLocation, playShoot * WeaponManager.WeaponSpeed);
                }
            }

            BaseSprite.Velocity = playerMovement * playerSpeed;
        }

        /// <summary>
        /// Function restricts the players movent to within the available space given
        /// </summary>
        private static void clampToWorld()
        {
            float x = BaseSprite.WorldLocation.X;
            float y = BaseSprite.WorldLocation.Y;

            x = MathHelper.Clamp(x, 0.0f, Camera.WorldRectangle.Right - BaseSprite.FrameWidth);
            y = MathHelper.Clamp(y, 0.0f, Camera.WorldRectangle.Bottom - 85);

            if (y > Camera.WorldRectangle.Bottom - 90)
            {
                y = MathHelper.Clamp(y, 0.0f, Camera.WorldRectangle.Bottom - 90);
            }

            if (y < Camera.WorldRectangle.Top + 50)
            {
                y = MathHelper.Clamp(y, Camera.WorldRectangle.Top + 50, 0.0f);
            }


            BaseSprite.WorldLocation = new Vector2(x, y);
        }

        /// <summary>
        /// Update function to controll displayed graphics, the health bar
        /// </summary>
        /// <param name="gameTime">Used for counting game intervals</param>
        public static void Update(GameTime gameTime, SoundEffect gunEffect)
        {
            healthBar = new Rectangle(100, 12, health, 20);
            handleInput(gameTime, gunEffect);

            BaseSprite.Update(gameTime);
            clampToWorld();
        }

        /// <summary>
        /// Updates the screen graphics and animation as they occur within the game
        /// </summary>
        /// <param name="spriteBatch"></param>
        public static void Draw(SpriteBatch spriteBatch)
        {
            if (health > 0)
            {
                spriteBatch.Draw(healthTexture, healthBar, Color.White);
                BaseSprite.Draw(spriteBatch);
            }
        }
        #endregion
    }
}
