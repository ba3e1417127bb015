using Microsoft.Xna.Framework.Graphics;

namespace AlliedGalaxies
{
    /// <summary>
    /// An enemy's shot: the same texture, position, velocity and drawing as a Rocket
    /// </summary>
    class Bullets : Rocket
    {
        public Bullets(Texture2D newTexture)
            : base(newTexture)
        {
        }
    }
}
