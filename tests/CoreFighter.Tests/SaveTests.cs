/*
 * Drives a heavy-fighter campaign through the pause menu's Exit and then the Continue button, and
 * checks that the level, ship class, position, energy, weapon and first upgrade come back. The
 * shared GameFixture reads and writes the game's members by name, runs frames and clicks screen
 * positions, so every step goes through the game's own menus.
 */
using System;
using System.IO;
using Core_Fighter;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace CoreFighter.Tests
{
    // Job 12: the pause menu's Exit saves the game, Campaign's Continue brings it back.
    [Collection("Game")]
    public class SaveTests
    {
        /// <summary>
        /// Shared with every class in the Game collection, so state left by other tests carries
        /// over; xUnit runs the collection's tests one at a time.
        /// </summary>
        readonly GameFixture game;

        public SaveTests(GameFixture game)
        {
            this.game = game;
        }

        [Fact]
        public void PauseMenuExitSavesAndContinueBringsBackLevelShipAndPosition()
        {
            // Removes files matching this pattern beside the test binaries, so a save left by an
            // earlier run cannot be what Continue loads.
            foreach (string save in Directory.GetFiles(AppContext.BaseDirectory, "l99_*"))
                File.Delete(save);
            game.Set("newLightShipSelected", false);
            game.Set("newMediumShipSelected", false);
            game.Set("newHeavyShipSelected", true);
            game.Call("StartNewGame");
            game.RunUntil(() => game.Get<bool>("gameRunning"));
            PlayerShip player = game.Get<PlayerShip>("PlayerOne");
            Vector2 where = player.Position + new Vector2(300, 40);
            player.Position = where;
            player.Energy = 42;
            player.PrimaryWeapon = "Frag Cannon 1";
            game.Get<string[]>("p1Upgrades")[0] = "Armor Upgrade 1";

            game.Set("gameRunning", false);
            game.Set("atPauseMenu", true);
            game.Frames(2);
            game.Click(game.Get<Vector2>("exitButtonPos"));
            Assert.True(game.Get<bool>("atMainMenu"));
            Assert.Equal("station", game.Call("LoadLevelName"));

            // Loading level 2 and swapping in a fresh light ship overwrite the in-memory state, so
            // the later asserts can only pass if Continue reads it back from the save.
            game.Call("LoadNewLevel", 2);
            game.Set("PlayerOne", new PlayerShip());
            game.Set("shipClass", "LIGHT FIGHTER");
            game.Frames(2);
            game.Click(game.Get<Vector2>("continueButtonPos"));
            game.RunUntil(() => game.Get<bool>("gameRunning"));

            PlayerShip back = game.Get<PlayerShip>("PlayerOne");
            Assert.Equal(where, back.Position);
            Assert.Equal(42, back.Energy);
            Assert.Equal("Frag Cannon 1", back.PrimaryWeapon);
            Assert.Equal("heavyShip", back.Type);
            Assert.Equal("HEAVY FIGHTER", game.Get<string>("shipClass"));
            // The graphic must be the same texture object as the heavy ship's first frame, not
            // just an equal one.
            Assert.Same(game.Get<Texture2D[]>("heavyShipStartEndMove")[0], ((PlayerShip)game.Call("LoadPlayer")).Graphic);
            Assert.Equal("Armor Upgrade 1", game.Get<string[]>("p1Upgrades")[0]);
            Assert.Contains(game.Get<Primitives.Rect[]>("TriggerList"), t => t.LinkedTo == 50);
        }
    }
}
