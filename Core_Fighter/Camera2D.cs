/*
 * Holds a camera offset in world space and turns a world position into a draw position by
 * subtracting that offset from it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Game_Objects;

namespace Core_Fighter
{
    class Camera2D
    {
        private Vector2 position;

        public Camera2D()
        {
            position = new Vector2();
        }

        public Camera2D(Vector2 position)
        {
            this.position = position;
        }

        /// <summary>
        /// Example: a sprite at (100, 50) with the camera at (30, 10) draws at (70, 40), so moving
        /// the camera right shifts every sprite left.
        /// </summary>
        public Vector2 getRenderPos(Vector2 spritePosition)
        {
            Vector2 drawpos = spritePosition - position;
            return drawpos;
        }

        public Vector2 Position
        {
            get { return position; }
            set { position = value; }
        }
    }
}
