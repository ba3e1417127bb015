using Microsoft.Xna.Framework;

namespace AlliedGalaxies
{
    static class Camera
    {
        /// <summary>
        /// The area the player may move in; the game's world is one screen
        /// </summary>
        public static Rectangle WorldRectangle;

        public static int ViewPortWidth;
        public static int ViewPortHeight;
    }
}
