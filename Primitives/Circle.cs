/*
 * Holds a circle as a centre and a radius. It tests for overlap with a Rect or with another
 * circle, and works out where to draw a texture so that the texture sits centred on the circle.
 * The position and radius are plain mutable state. The tests read the rectangle's corner and edge
 * properties as they stand.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Primitives
{
    [Serializable]
    public class Circle
    {
        private float radius;
        private Vector2 pos;

        public Circle()
        {
            radius = 0;
            pos = new Vector2(0,0);
        }

        public Circle(float radius, Vector2 pos)
        {
            this.radius = radius;
            this.pos = pos;
        }

        public float Radius
        {
            get { return radius; }
            set { radius = value; }
        }
        
        public Vector2 Pos
        {
            get { return pos; }
            set { pos = value; }
        }


        /// <summary>
        /// Texture dimensions are ints, so halving them truncates. For example, pos (100,50) with a
        /// 33x16 texture gives (100-16, 50-8) = (84,42).
        /// </summary>
        public Vector2 GetRenderPos(Texture2D texture)
        {
            return new Vector2 { X = pos.X - texture.Width / 2, Y = pos.Y - texture.Height / 2 };
        }

        public bool GetIntersectsRectangle(Rect rect)
        {
            // The first test asks whether any rectangle corner lies strictly inside the circle. A
            // corner exactly at a distance equal to the radius does not count.
            Vector2 topLeftCheck = pos - rect.TopLeft;
            Vector2 topRightCheck = pos - rect.TopRight;
            Vector2 bottomLeftCheck = pos - rect.BottomLeft;
            Vector2 bottomRightCheck = pos - rect.BottomRight;

            float topLeftDistance = topLeftCheck.Length();
            float topRightDistance = topRightCheck.Length();
            float bottomLeftDistance = bottomLeftCheck.Length();
            float bottomRightDistance = bottomRightCheck.Length();

            if (topLeftDistance < radius || topRightDistance < radius || bottomLeftDistance < radius || bottomRightDistance < radius)
            {
                return true;
            }

            // The second test covers a centre within the rectangle's horizontal span whose circle
            // reaches past the top or bottom edge. The test at 66 is the same check with the axes
            // swapped.
            if (pos.X > rect.Left && pos.X < rect.Right && pos.Y + radius > rect.Top && pos.Y - radius < rect.Bottom)
            {
                return true;
            }

            // Example: a circle of radius 5 at (10,10), tested against a rect at (12,0) that is 4
            // wide and 20 high. No corner is within 5, and X 10 is not between 12 and 16. This
            // test passes, because 10+5 > 12 and 10-5 < 16.
            if (pos.Y > rect.Top && pos.Y < rect.Bottom && pos.X + radius > rect.Left && pos.X - radius < rect.Right)
            {
                return true;
            }

            return false;
        }

        public bool GetIntersectsCircle(Circle circle)
        {
            float combinedRadius = radius + circle.Radius;

            Vector2 distance = pos - circle.Pos;
            float distanceAmount = distance.Length();

            // The comparison is strict, so circles of radii 3 and 4 with centres exactly 7 apart
            // do not intersect.
            if (distanceAmount < combinedRadius)
            {
                return true;
            }
            return false;

        }
    }

}
