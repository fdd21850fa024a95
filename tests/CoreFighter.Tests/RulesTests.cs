/*
 * These tests check the value rules in Primitives, Timer and Conversation by building the objects
 * directly. No Game1 or window is involved, and the class is outside the "Game" collection. Each
 * assertion sits just inside or just outside an edge, so the numbers trace where a boundary
 * counts.
 */
using System;
using Game_Objects;
using Microsoft.Xna.Framework;
using Primitives;
using Xunit;

namespace CoreFighter.Tests
{
    // The rules the collisions, line of sight and timers rest on; no window needed.
    public class RulesTests
    {
        [Fact]
        public void CircleMeetsRectAtCornerOrEdgeButNotOutside()
        {
            // For these assertions to hold, the wall spans x 100 to 300 and y 100 to 150, which
            // means height 50 is given before width 200.
            Rect wall = new Rect(new Vector2(100, 100), 50, 200);

            // The nearest corner (100,100) is about 7.07 from (95,95), which is inside radius 10.
            // A circle at (85,85) is about 21.2 away and misses.
            Assert.True(new Circle(10, new Vector2(95, 95)).GetIntersectsRectangle(wall));
            Assert.True(new Circle(10, new Vector2(150, 95)).GetIntersectsRectangle(wall));
            // The right edge is at 300, so a centre 5 px beyond it still meets the wall. The
            // centre at (150,80) is 20 above the top edge and misses.
            Assert.True(new Circle(10, new Vector2(305, 120)).GetIntersectsRectangle(wall));
            Assert.False(new Circle(10, new Vector2(150, 80)).GetIntersectsRectangle(wall));
            Assert.False(new Circle(10, new Vector2(85, 85)).GetIntersectsRectangle(wall));
        }

        [Fact]
        public void CirclesMeetOnlyWithinTheirCombinedRadius()
        {
            Circle ship = new Circle(25, new Vector2(0, 0));

            // The combined radius is 25 + 10 = 35. A distance of 34 meets, but exactly 35 does
            // not, so touching counts as apart.
            Assert.True(ship.GetIntersectsCircle(new Circle(10, new Vector2(34, 0))));
            Assert.False(ship.GetIntersectsCircle(new Circle(10, new Vector2(35, 0))));
        }

        [Fact]
        public void RectContainsOnlyPointsStrictlyInside()
        {
            Rect trigger = new Rect(new Vector2(10, 20), 30, 40);

            // The rect covers x 10 to 50 and y 20 to 50. The points (10,25) and (30,50) lie on its
            // left and bottom edges and count as outside.
            Assert.True(trigger.Contains(new Vector2(11, 21)));
            Assert.False(trigger.Contains(new Vector2(10, 25)));
            Assert.False(trigger.Contains(new Vector2(30, 50)));

            trigger.Pos = new Vector2(100, 100);
            Assert.True(trigger.Contains(new Vector2(120, 110)));
            // After the move, the centre is Pos plus half the width (40) and half the height (30):
            // 100 + 20 and 100 + 15.
            Assert.Equal(new Vector2(120, 115), trigger.CenterPos);
        }

        [Fact]
        public void LineOfSightIsBlockedOnlyByARectItCrosses()
        {
            // This wall spans x 100 to 120 and y 0 to 100. The line at y 150 passes below it, and
            // the line that stops at x 90 ends before it.
            Rect wall = new Rect(new Vector2(100, 0), 100, 20);

            Assert.True(new Line(new Vector2(0, 50), new Vector2(200, 50)).GetIntersectsRect(wall));
            Assert.False(new Line(new Vector2(0, 150), new Vector2(200, 150)).GetIntersectsRect(wall));
            Assert.False(new Line(new Vector2(0, 50), new Vector2(90, 50)).GetIntersectsRect(wall));
        }

        [Fact]
        public void LineHitPointIsTheNearestSideOrTheNoHitMarker()
        {
            Rect wall = new Rect(new Vector2(100, 0), 100, 20);

            // The hit point is on the side the line meets first: x 100 from the left, x 120 from
            // the right. A line that misses returns (777,777).
            Assert.Equal(new Vector2(100, 50), new Line(new Vector2(0, 50), new Vector2(200, 50)).GetIntersectionPoint(wall));
            Assert.Equal(new Vector2(120, 50), new Line(new Vector2(200, 50), new Vector2(0, 50)).GetIntersectionPoint(wall));
            Assert.Equal(new Vector2(777, 777), new Line(new Vector2(0, 150), new Vector2(200, 150)).GetIntersectionPoint(wall));
        }

        [Fact]
        public void TimerCountsElapsedMillisecondsAndRestarts()
        {
            Timer timer = new Timer();
            GameTime frame = new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(16));

            timer.UpdateTimer(frame);
            timer.UpdateTimer(frame);
            Assert.Equal(32, timer.TimeElapsed);

            timer.RestartTimer();
            Assert.Equal(0, timer.TimeElapsed);

            // Whole seconds and fractions of a millisecond count too: three 60 Hz frames are 50 ms.
            timer.UpdateTimer(new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(1.5)));
            Assert.Equal(1500, timer.TimeElapsed);
            timer.RestartTimer();
            for (int step = 0; step < 3; step++)
                timer.UpdateTimer(new GameTime(TimeSpan.Zero, TimeSpan.FromTicks(166667)));
            // Fractions must carry over between updates. Three steps of 16.6667 ms add up to 50,
            // whereas dropping each step's fraction would give 48.
            Assert.Equal(50, timer.TimeElapsed);
        }

        [Fact]
        public void ConversationMovesToTheChosenResponsesNodeAndWaitsWithoutOne()
        {
            Conversation conversation = new Conversation();
            conversation.nodes[0] = new ConversationNode();
            conversation.nodes[0].responseGoesToNode[2] = 7;

            // Before a response is chosen, GetPlayerResponse leaves the conversation at node 0.
            // Choosing response 2 follows node 0's responseGoesToNode[2] to node 7.
            conversation.GetPlayerResponse();
            Assert.Equal(0, conversation.currentNode);

            conversation.playerResponse = 2;
            conversation.GetPlayerResponse();
            Assert.Equal(7, conversation.currentNode);
        }
    }
}
