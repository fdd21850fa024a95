/*
 * An axis-aligned rectangle stored as a top-left position plus a width and height, with Y growing
 * downward so that bottom = pos.Y + height. The corners, edges and centre are cached values that
 * CalculateBounds rebuilds whenever Pos, Width or Height is set, so reading them costs nothing.
 * The linked-to integers and the Activated flag are plain stored values that the geometry never
 * reads.
 */
using System;
using Microsoft.Xna.Framework;

namespace Primitives
{
    [Serializable]
    public class Rect
    {
        private Vector2 topLeft;
        private Vector2 topRight;
        private Vector2 bottomLeft;
        private Vector2 bottomRight;

        private float top;
        private float bottom;
        private float left;
        private float right;

        private float width;
        private float height;

        private Vector2 centerpos;

        private Vector2 pos;

        private int linkedto;
        private int tilelinkedto;
        private int boxlinkedto;
        private int effectlinkedto;

        private bool activated;

        /// <summary>
        /// Zeroes every field directly rather than calling CalculateBounds. The result is the same
        /// degenerate rect at the origin.
        /// </summary>
        public Rect()
        {
            topLeft = new Vector2(0, 0);
            topRight = new Vector2(0, 0);
            bottomLeft = new Vector2(0, 0);
            bottomRight = new Vector2(0, 0);
            top = 0;
            bottom = 0;
            left = 0;
            right = 0;
            width = 0;
            height = 0;
            pos = new Vector2(0, 0);
            centerpos = new Vector2(0,0);
        }

        /// <summary>
        /// The parameters take height before width. CalculateBounds overwrites the zero centre set
        /// just above.
        /// </summary>
        public Rect(Vector2 pos, float height, float width)
        {
            this.pos = pos;
            this.height = height;
            this.width = width;
            centerpos = new Vector2(0,0);

            CalculateBounds();
        }

        public int EffectLinkedTo
        {
            get { return effectlinkedto; }
            set { effectlinkedto = value; }
        }

        public int TileLinkedTo
        {
            get { return tilelinkedto; }
            set { tilelinkedto = value; }
        }

        public int BoxLinkedTo
        {
            get { return boxlinkedto; }
            set { boxlinkedto = value; }
        }

        public bool Activated
        {
            get { return activated; }
            set { activated = value; }
        }

        public Vector2 Pos
        {
            get { return pos;}
            // Each setter recalculates, so the cached corners, edges and centre stay consistent
            // after any single change.
            set { pos = value;
            CalculateBounds();
            }
        }

        /// <summary>
        /// Read-only. This value changes only through CalculateBounds.
        /// </summary>
        public Vector2 CenterPos
        {
            get { return centerpos; }
        }

        public float Height
        {
            get { return height;}
            set { height = value;
            CalculateBounds();
            }
        }

        public float Width
        {
            get { return width;}
            set { width = value;
            CalculateBounds();
            }
        }
       

        public Vector2 TopLeft
        {
            get { return topLeft;}
        }

        public Vector2 TopRight
        {
            get { return topRight;}
        }

        public Vector2 BottomLeft
        {
            get { return bottomLeft;}
        }

        public Vector2 BottomRight
        {
            get { return bottomRight;}
        }

        public float Top
        {
            get { return top;}
        }

        public float Bottom
        {
            get { return bottom;}
        }

        public float Left
        {
            get { return left;}
        }

        public float Right
        {
            get { return right;}
        }

        public int LinkedTo
        {
            get { return linkedto; }
            set { linkedto = value; }
        }

        /// <summary>
        /// The bounds are strict, so a point on an edge or corner is outside. With a negative
        /// width, left exceeds right, so no point is contained.
        /// </summary>
        public bool Contains(Vector2 point)
        {
            if(point.X > left && point.X < right && point.Y > top && point.Y < bottom)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Protected, so derived types can refresh the cache after changing state. Example: pos
        /// (10,20), width 30, height 40 gives topRight (40,20), bottomLeft (10,60), bottomRight
        /// (40,60) and centre (25,40).
        /// </summary>
        protected void CalculateBounds()
        {
            topLeft.X = pos.X;
            topLeft.Y = pos.Y;

            topRight.X = pos.X + width;
            topRight.Y = pos.Y;

            bottomLeft.X = pos.X;
            bottomLeft.Y = pos.Y + height;

            // Reuses topRight and bottomLeft, so those two must be computed first.
            bottomRight.X = topRight.X;
            bottomRight.Y = bottomLeft.Y;

            top = topLeft.Y;
            bottom = bottomLeft.Y;
            left = topLeft.X;
            right = bottomRight.X;

            centerpos.X = pos.X + (width / 2);
            centerpos.Y = pos.Y + (height / 2);

        }

    }
}
