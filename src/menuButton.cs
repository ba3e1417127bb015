/*
 * Defines a clickable menu button whose alpha pulses while the mouse hovers over it. Its size is
 * fixed from the viewport at construction and setPosition places it. Update rebuilds the hit
 * rectangle, animates the alpha and sets isClicked, and Draw uses the rectangle from the last
 * Update.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace AlliedGalaxies
{
    class menuButton
    {
        Texture2D texture;
        Color colour = new Color(225,225,255,255);
        Vector2 position;
        Rectangle rectangle;
        public Vector2 buttonSize;
        bool down;
        public bool isClicked;

        public menuButton(Texture2D newTexture, GraphicsDevice graphics)
        {
            texture = newTexture;
            // The button is one eighth of the viewport wide and one twenty-fifth tall: an 800 by
            // 600 viewport gives 100 by 24.
            buttonSize = new Vector2(graphics.Viewport.Width / 8, graphics.Viewport.Height / 25);
            
        }

        public void Update(MouseState mouse, SoundEffect clickEffect)
        {
            rectangle = new Rectangle((int)position.X, (int)position.Y, (int)buttonSize.X, (int)buttonSize.Y);

            Rectangle mouseRectangle = new Rectangle(mouse.X, mouse.Y, 1, 1);

            //if mouse hovers over button
            if (mouseRectangle.Intersects(rectangle))
            {
                //if button colour has high opacity/ not transparent
                if (colour.A == 255)
                {
                    down = false; //decreases opacity of the colour
                }

                //if button is transparent
                if (colour.A == 0)
                {
                    down = true; //increase the opacity of the colour
                }
                if (down == true)
                {
                    // Alpha moves in steps of 3 starting from 255, and 255 is 85 steps of 3, so it
                    // lands exactly on 0 and 255, where the direction flips.
                    colour.A += 3;
                }

                else
                {
                    colour.A -= 3;
                }

                if (mouse.LeftButton == ButtonState.Pressed)
                {
                    clickEffect.Play();
                    isClicked = true;
                }

            }
            else
            {
                // isClicked is cleared only here, while the mouse is off the button and alpha is
                // still below 255.
                if (colour.A < 255)
                {
                    colour.A += 3;
                    isClicked = false;
                }
            }

        }

        public void setPosition(Vector2 newPosition)
        {
            position = newPosition;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(texture, rectangle, colour);
        }
    }
}
