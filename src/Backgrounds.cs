/*
 * Draws one texture stretched over a rectangle, and Scrolling shifts that rectangle left by a
 * fixed 3 pixels on each Update call, so the scroll speed follows how often Update runs rather
 * than elapsed time.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace AlliedGalaxies
{
    class Backgrounds
    {
        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(texture, rectangle, Color.White);
        }
        public Texture2D texture;
        public Rectangle rectangle;
    }
    class Scrolling : Backgrounds
    {
        public Scrolling(Texture2D newTexture, Rectangle newRectangle)

        {
            texture = newTexture;
            rectangle = newRectangle;
        }
        public void Update()
        {

            rectangle.X -= 3;

        }

    }
}
