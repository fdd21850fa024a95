/*
 * These tests load each shipped level through LoadNewLevel on the shared game and check its
 * content. Each level must have a start the ship is placed on, active enemies that have graphics,
 * defenses, speed and a weapon, its exit trigger and at least one visible immobile object. Level 1
 * must also hold its tutorial, refit, door and schematic triggers.
 */
using System.Linq;
using Game_Objects;
using Microsoft.Xna.Framework;
using Core_Fighter;
using Primitives;
using Xunit;

namespace CoreFighter.Tests
{
    // The demo's shipped levels, loaded through the game's own LoadNewLevel.
    [Collection("Game")]
    public class LevelTests
    {
        readonly GameFixture game;

        public LevelTests(GameFixture game)
        {
            this.game = game;
        }

        [Theory]
        [InlineData(1, 50)]
        [InlineData(2, 51)]
        [InlineData(3, 52)]
        [InlineData(4, 53)]
        public void EachLevelHasAStartArmedEnemiesAndItsExit(int level, int exitCode)
        {
            // LoadNewLevel runs on whatever state earlier tests left. Afterwards the ship must
            // stand on the first start.
            game.Call("LoadNewLevel", level);

            StartObject start = game.Get<StartObject[]>("StartList")[0];
            Assert.NotEqual(Vector2.Zero, start.Position);
            Assert.Equal(start.Position, game.Get<PlayerShip>("PlayerOne").Position);

            // Only active entries of EnemyList are checked.
            EnemyObject[] enemies = game.Get<EnemyObject[]>("EnemyList").Where(e => e.ObjectActive).ToArray();
            Assert.NotEmpty(enemies);
            Assert.All(enemies, e =>
            {
                Assert.NotNull(e.Graphic);
                Assert.True(e.Shields > 0 && e.Armor > 0 && e.Speed > 0, e.Type);
                // Melee robots are the only type allowed to have no weapon graphic.
                Assert.True(e.Type == "melee_robot" || e.WeaponGraphic != null, e.Type);
            });

            Rect[] triggers = game.Get<Rect[]>("TriggerList");
            Assert.Contains(triggers, t => t.LinkedTo == exitCode && t.Pos != Vector2.Zero);
            Assert.Contains(game.Get<ImmobileObject[]>("ImmobileList"), i => i.ObjectActive && i.Graphic != null);
        }

        [Fact]
        public void LevelOneHoldsTheTutorialRefitDoorAndSchematicTriggers()
        {
            game.Call("LoadNewLevel", 1);

            Rect[] triggers = game.Get<Rect[]>("TriggerList");
            // Tutorial codes 80 to 83 and codes 1, 3, 4 and 5 must each appear, plus at least one
            // schematic code between 11 and 36.
            foreach (int code in new[] { 80, 81, 82, 83, 1, 3, 4, 5 })
                Assert.Contains(triggers, t => t.LinkedTo == code);
            Assert.Contains(triggers, t => t.LinkedTo >= 11 && t.LinkedTo <= 36);

            Rect doorSwitch = triggers.Single(t => t.LinkedTo == 5);
            Rect door = game.Get<Rect[]>("CollisionBoxList")[doorSwitch.BoxLinkedTo];
            // Before the switch is used, the door's collision box has area. Job7 expects opening
            // it to leave width 0.
            Assert.True(door.Height > 0 && door.Width > 0);
        }
    }
}
