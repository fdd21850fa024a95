/*
 * Represents a segment between two points and tests it against another segment, or against the
 * four edges of a Rect, using the parametric form a+(b-a)r = c+(d-c)s. IntersectionOfTwoLines only
 * reports whether there is a hit, while IntersectionPointOfTwoLines also computes where the hit
 * is. Both report a miss for parallel segments. GetIntersectionPoint runs the point version on
 * every rect edge and keeps the hit nearest point1. It passes the value (777, 777) through as its
 * no-hit result, which callers compare against.
 */
using Microsoft.Xna.Framework;

namespace Primitives
{
    public class Line
    {
        private Vector2 point1;
        private Vector2 point2;

        public Line()
        {
            point1 = new Vector2(0,0);
            point2 = new Vector2(0,0);
        }

        public Line(Vector2 point1, Vector2 point2)
        {
            this.point1 = point1;
            this.point2 = point2;
        }

        public Vector2 Point1
        {
            get { return point1; }
            set { point1 = value; }
        }

        public Vector2 Point2
        {
            get { return point2; }
            set { point2 = value; }
        }

        /// <summary>
        /// Edges are tried top, bottom, left, right, and evaluation stops at the first hit. A
        /// segment lying entirely inside the rect crosses no edge, so it returns false.
        /// </summary>
        public bool GetIntersectsRect(Rect rect)
        {
            if (IntersectionOfTwoLines(point1, point2, rect.TopLeft, rect.TopRight) ||
                IntersectionOfTwoLines(point1, point2, rect.BottomLeft, rect.BottomRight) ||
                IntersectionOfTwoLines(point1, point2, rect.TopLeft, rect.BottomLeft) ||
                IntersectionOfTwoLines(point1, point2, rect.TopRight, rect.BottomRight))
            {
                return true;
            }
            return false;
        }

        public Vector2 GetIntersectionPoint(Rect rect)
        {
            Vector2 pointTop = IntersectionPointOfTwoLines(point1, point2, rect.TopLeft, rect.TopRight);
            Vector2 pointBottom = IntersectionPointOfTwoLines(point1, point2, rect.BottomLeft, rect.BottomRight);
            Vector2 pointLeft = IntersectionPointOfTwoLines(point1, point2, rect.TopLeft, rect.BottomLeft);
            Vector2 pointRight = IntersectionPointOfTwoLines(point1, point2, rect.TopRight, rect.BottomRight);

            bool intersectsTop = false;
            bool intersectsBottom = false;
            bool intersectsLeft = false;
            bool intersectsRight = false;

            // The edge helper reports a miss as an X equal to 777, so each flag is derived from
            // that value.
            if (pointTop.X != 777)
            {
                intersectsTop = true;
            }
            if (pointBottom.X != 777)
            {
                intersectsBottom = true;
            }
            if (pointLeft.X != 777)
            {
                intersectsLeft = true;
            }
            if (pointRight.X != 777)
            {
                intersectsRight = true;
            }

            //No intersections
            if (pointTop.X == 777 && pointBottom.X == 777 && pointLeft.X == 777 && pointRight.X == 777)
            {
                return new Vector2(777, 777);
            }

            // Edges that were missed keep float.MaxValue, so they never win the nearest-to-point1
            // comparison below.
            float topDistance = float.MaxValue;
            float bottomDistance = float.MaxValue;
            float leftDistance = float.MaxValue;
            float rightDistance = float.MaxValue;

            if (intersectsTop)
            {
                topDistance = Vector2.Distance(point1, pointTop);
            }
            if (intersectsBottom)
            {
                bottomDistance = Vector2.Distance(point1, pointBottom);
            }
            if (intersectsLeft)
            {
                leftDistance = Vector2.Distance(point1, pointLeft);
            }
            if (intersectsRight)
            {
                rightDistance = Vector2.Distance(point1, pointRight);
            }

            //Minimum distance compare
            if (topDistance <= bottomDistance && topDistance <= leftDistance && topDistance <= rightDistance)
            {
                // Because every test uses <=, ties resolve in the order top, bottom, left, right.
                // A segment passing exactly through a corner therefore returns the top or bottom
                // edge's point rather than the side edge's.
                return pointTop;
            }
            else if (bottomDistance <= topDistance && bottomDistance <= leftDistance && bottomDistance <= rightDistance)
            {
                return pointBottom;
            }
            else if (leftDistance <= topDistance && leftDistance <= bottomDistance && leftDistance <= rightDistance)
            {
                return pointLeft;
            }
            else if (rightDistance <= topDistance && rightDistance <= bottomDistance && rightDistance <= leftDistance)
            {
                return pointRight;
            }
            return new Vector2(777,777);
        }

        public bool IntersectionOfTwoLines(Vector2 a, Vector2 b, Vector2 c, Vector2 d)
        {
            // Equations of two lines, a+(b-a)r, and c+(d-c)s
            // To find the instersection
            // a+(b-a)r = c+(d-c)s

            // line 1 = a,b
            // line 2 = c,d

            double denominator, numerator1, numerator2, r, s;
            // The denominator is the 2D cross product of the two direction vectors. It is zero
            // when the segments are parallel, collinear or of zero length. Those cases return
            // false even when collinear segments overlap.
            denominator = ((b.X - a.X) * (d.Y - c.Y)) - ((b.Y - a.Y) * (d.X - c.X));
            if (denominator == 0)
            {
                return false;
            }

            numerator1 = ((a.Y - c.Y) * (d.X - c.X)) - ((a.X - c.X) * (d.Y - c.Y));
            // r is the fraction along a->b, and s the fraction along c->d, at which the infinite
            // lines meet. Example: a=(0,0), b=(10,0), c=(5,-5), d=(5,5) gives a denominator of
            // 100, numerator1 of 50 and numerator2 of 50, so r = s = 0.5.
            r = numerator1 / denominator;

            numerator2 = ((a.Y - c.Y) * (b.X - a.X)) - ((a.X - c.X) * (b.Y - a.Y));
            s = numerator2 / denominator;

            // if r and s are between 0 and 1 the lines intersect between the start and end points
            if (r < 0 || r > 1 || s < 0 || s > 1)
            {
                // if they're outside those bounds then they intersect outside the bounds of the line
                return false;
            }

            return true;
        }

        public Vector2 IntersectionPointOfTwoLines(Vector2 a, Vector2 b, Vector2 c, Vector2 d)
        {
            double denominator, numerator1, numerator2, r, s;
            // This is the same r and s derivation as in IntersectionOfTwoLines. The two must stay
            // identical, or the bool and point versions will disagree about the same segments.
            denominator = ((b.X - a.X) * (d.Y - c.Y)) - ((b.Y - a.Y) * (d.X - c.X));
            if (denominator == 0)
            {
                // (777, 777) is the miss value that GetIntersectionPoint tests for by its X
                // component.
                return new Vector2(777,777);
            }

            numerator1 = ((a.Y - c.Y) * (d.X - c.X)) - ((a.X - c.X) * (d.Y - c.Y));
            r = numerator1 / denominator;

            numerator2 = ((a.Y - c.Y) * (b.X - a.X)) - ((a.X - c.X) * (b.Y - a.Y));
            s = numerator2 / denominator;

            // if r and s are between 0 and 1 the lines intersect between the start and end points
            if (r < 0 || r > 1 || s < 0 || s > 1)
            {
                // if they're outside those bounds then they intersect outside the bounds of the line
                return new Vector2(777,777);
            }

            // The point is taken along a->b at fraction r. For the example above it is (0 +
            // 0.5*10, 0 + 0.5*0) = (5, 0). The double results are cast back to float for Vector2.
            return new Vector2 { X = (float)(a.X + (r * (b.X - a.X))), Y = (float)(a.Y + (r * (b.Y - a.Y))) };
        }

    }
}
