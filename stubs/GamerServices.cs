/*
 * Stand-in for XNA's Microsoft.Xna.Framework.GamerServices namespace, which MonoGame does not have.
 * The game's files name it in a using directive and use no type of it, so it stays empty.
 */
namespace Microsoft.Xna.Framework.GamerServices
{
}
