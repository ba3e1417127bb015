/*
 * Holds a texture, position and velocity for a rocket and draws it untinted at its position, and
 * nothing here moves it, so callers must update position.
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
    class Rocket
    {
        public Texture2D texture;
        public Vector2 position;
        public Vector2 velocity;
        public bool isVisible = true;

        public Rocket(Texture2D newTexture)
        {
            texture = newTexture;
            // Overrides the field initializer, so a new rocket starts hidden.
            isVisible = false;
        }
        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(texture, position, Color.White);
        }
    }
}
