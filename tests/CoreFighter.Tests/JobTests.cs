/*
 * Every test drives one shared Game1 through GameFixture's reflection helpers: it sets private
 * fields, calls private methods, presses keys, clicks at button positions read from the game's own
 * fields, and then asserts on the game's flags. Game state carries over from one test to the next,
 * so each test first resets with AtMainMenu or StartCampaign. After a window opens, a test usually
 * runs one frame before it clicks inside that window. Options changes are undone at the end of
 * Job2, because they persist through LoadOptions.
 */
using System;
using System.Linq;
using Core_Fighter;
using Game_Objects;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Primitives;
using Xunit;

namespace CoreFighter.Tests
{
    // The jobs of shared/jobs.md, one test each, through the real Game1's own methods and state.
    [Collection("Game")]
    public class JobTests
    {
        /// <summary>
        /// This is the collection's single fixture. It holds whatever state the previous test left
        /// behind.
        /// </summary>
        readonly GameFixture game;

        /// <summary>
        /// xUnit passes the one GameFixture of the "Game" collection to every test class in that
        /// collection.
        /// </summary>
        public JobTests(GameFixture game)
        {
            this.game = game;
        }

        [Fact]
        public void Job1_AKeyAtPressAnyKeyOpensTheMainMenuWithItsMusic()
        {
            // To reach the PRESS ANY KEY screen, the test starts from the campaign window, clears
            // atMainMenu and sets the background flags.
            game.AtMainMenu();
            game.Set("atMainMenu", false);
            game.Set("atBackground", true);
            game.Set("mouseUnclickedAfterSplash", true);

            // Tap sends Space as held for one HandleKeyboard call and then released for a second
            // call.
            game.Tap(Keys.Space);

            Assert.True(game.Get<bool>("atMainMenu"));
            Assert.False(game.Get<bool>("atBackground"));
            // The music is checked only after a full Update and Draw have run, not straight after
            // the key.
            game.Frames(1);
            Cue music = game.Get<Cue>("menuMusic");
            Assert.Equal("introscreen", music.Name);
            Assert.True(music.IsPlaying);
        }

        [Fact]
        public void Job2_OptionsChangesAreSavedAndReadBack()
        {
            game.AtMainMenu();
            game.Click(game.Get<Vector2>("optionsButtonPos"));
            Assert.True(game.Get<bool>("atOptionsMenu"));
            game.Frames(1);
            // The volume is read before any arrow is clicked, so the expected saved value can be
            // derived from it.
            float volume = game.Get<float>("sfxVolume");

            // Each click is one step. The sfx left arrow lowers the volume by 0.1 (see the first
            // assertion), and one difficulty right arrow moves the defense multiplier from 1 to
            // 0.5.
            game.Click(game.Get<Vector2>("sfxLeftArrowPos"));
            game.Click(game.Get<Vector2>("difficultyRightArrowPos"));
            game.Click(game.Get<Vector2>("player1ControlsButtonPos"));
            game.Frames(1);
            game.Click(game.Get<Vector2>("moveUpButtonPos"));
            game.Hold(Keys.I);

            // LoadOptions reads back what the clicks saved. For example, a volume of 0.7 must come
            // back as 0.6, compared to three decimal places because of float subtraction.
            OptionsSave saved = (OptionsSave)game.Call("LoadOptions");
            Assert.Equal(volume - 0.1f, saved.sfxVolume, 3);
            Assert.Equal(0.5f, saved.playerDefenseDifficultyMultiplier);
            Assert.Equal(Keys.I, saved.upKey);
            Assert.Equal(Keys.I, game.Get<Keys>("upKey"));

            // This half undoes the first half: sfx right, difficulty left and up rebound to W. The
            // final assertion checks that the saved multiplier is back to 1, so later tests and
            // runs read the options the test started from.
            game.Click(game.Get<Vector2>("controlsDoneButtonPos"));
            Assert.False(game.Get<bool>("atControlsMenu"));
            game.Click(game.Get<Vector2>("sfxRightArrowPos"));
            game.Click(game.Get<Vector2>("difficultyLeftArrowPos"));
            game.Frames(1);
            game.Click(game.Get<Vector2>("player1ControlsButtonPos"));
            game.Frames(1);
            game.Click(game.Get<Vector2>("moveUpButtonPos"));
            game.Hold(Keys.W);
            Assert.Equal(1f, ((OptionsSave)game.Call("LoadOptions")).playerDefenseDifficultyMultiplier);
        }

        [Fact]
        public void Job3_CreditsOpenAndCloseFromTheMainMenu()
        {
            game.AtMainMenu();
            game.Click(game.Get<Vector2>("creditsButtonPos"));
            Assert.True(game.Get<bool>("atCreditsMenu"));

            game.Frames(1);
            // The credits window closes from the spot at campaignButtonPos and returns to the
            // campaign window.
            game.Click(game.Get<Vector2>("campaignButtonPos"));
            Assert.False(game.Get<bool>("atCreditsMenu"));
            Assert.True(game.Get<bool>("atCampaignMenu"));
        }

        [Theory]
        [InlineData("lightShipIconPos", "LIGHT FIGHTER", "lightShip")]
        [InlineData("mediumShipIconPos", "MEDIUM FIGHTER", "mediumShip")]
        [InlineData("heavyShipIconPos", "HEAVY FIGHTER", "heavyShip")]
        public void Job4_PlayStartsLevelOneWithTheChosenShipAfterTheOverwriteWindow(string icon, string shipClass, string type)
        {
            game.AtMainMenu();
            // currentLevel is set to "station" before Play is clicked. The test then expects the
            // overwrite window to appear instead of an immediate start.
            game.Set("currentLevel", "station");
            game.Click(game.Get<Vector2>(icon));
            game.Click(game.Get<Vector2>("playCampaignButtonPos"));
            Assert.True(game.Get<bool>("atOverwriteWindow"));
            game.Frames(1);
            // No only closes the window. Play must be clicked again and answered Yes before the
            // level loads.
            game.Click(game.Get<Vector2>("overwriteNoPos"));
            Assert.False(game.Get<bool>("atOverwriteWindow"));

            game.Click(game.Get<Vector2>("playCampaignButtonPos"));
            game.Frames(1);
            game.Click(game.Get<Vector2>("overwriteYesPos"));
            // The level loads over several frames, so the test runs the game loop until
            // gameRunning is set.
            game.RunUntil(() => game.Get<bool>("gameRunning"));

            PlayerShip player = game.Get<PlayerShip>("PlayerOne");
            Assert.Equal(shipClass, game.Get<string>("shipClass"));
            Assert.Equal(type, player.Type);
            // The ship must stand on the level's first start object, and trigger 50 (level 1's
            // exit in LevelTests) must be present.
            Assert.Equal(game.Get<StartObject[]>("StartList")[0].Position, player.Position);
            Assert.Contains(game.Get<Rect[]>("TriggerList"), t => t.LinkedTo == 50);
        }

        [Fact]
        public void Job5_KeysMoveTheShipAWallStopsItAndHitsTakeShieldsFirst()
        {
            PlayerShip player = game.StartCampaign();
            Vector2 start = player.Position;
            game.Call("AddP1Bonuses");
            // For each of 30 frames of 16 ms, the test holds the game's current right key and
            // moves the ship. The ship must move more than 20 px right.
            for (int frame = 0; frame < 30; frame++)
            {
                game.Hold(game.Get<Keys>("rightKey"));
                game.Call("UpdatePlayerPosition", GameFixture.Frame);
            }
            Assert.True(player.Position.X > start.X + 20);

            // The ship's centre is placed 10 px below the wall's bottom edge. Its 30 px bounds
            // circle therefore overlaps the wall, and the collision flag is computed as the game
            // computes it.
            Rect wall = game.Get<Rect[]>("CollisionBoxList")[0];
            player.Position = new Vector2(player.Position.X, wall.Bottom + 10);
            game.Set("playerOneBounds", new Circle(30, player.Position));
            game.Set("playerOneCollidingBox", game.Call("GetIsPlayerCollidingWithBoxes"));
            // Shields are set to one more than the box damage, so one hit leaves exactly 1 and the
            // armor stays untouched.
            player.Shields = game.Get<int>("boxDamageAmount") + 1;
            player.Armor = player.MaxArmor;
            game.Call("CollisionResponseBoxesP1");
            // The response must push the ship out to at least 30 px below the wall, which is the
            // radius of its bounds circle.
            Assert.True(player.Position.Y >= wall.Bottom + 30);
            Assert.Equal((1f, player.MaxArmor), (player.Shields, player.Armor));

            // Ramming a light robot costs 5: shields just above it take it all.
            EnemyObject[] enemies = game.Get<EnemyObject[]>("EnemyList");
            game.Set("playerOneCollidingEnemy", Array.FindIndex(enemies, e => e.Type == "light_robot" && e.ObjectActive));
            // 6 shields minus the 5 for ramming leaves 1, with full armor.
            player.Shields = 6;
            game.Call("CollisionResponseEnemiesP1");
            Assert.Equal((1f, player.MaxArmor), (player.Shields, player.Armor));
        }

        [Fact]
        public void Job5_EnemiesWakeChaseAndFireAtAShipInSight()
        {
            PlayerShip player = game.StartCampaign();
            EnemyObject enemy = game.Get<EnemyObject[]>("EnemyList").First(e => e.Type == "light_robot" && e.ObjectActive);
            // The ship is placed 300 px left of an active light robot, and the screen rectangle is
            // centred on the ship so that FindActiveObjects can pick the robot up.
            player.Position = enemy.Position - new Vector2(300, 0);
            Vector2 before = enemy.Position;
            Camera(player.Position);

            // The AI runs for 80 frames without the rest of Update. Each enemy's four timers are
            // advanced by hand by 16 ms per frame, 1280 ms in total.
            for (int frame = 0; frame < 80; frame++)
            {
                game.Call("FindActiveObjects");
                game.Call("EnemyAI", GameFixture.Frame);
                foreach (EnemyObject e in game.Get<EnemyObject[]>("EnemyList"))
                {
                    e.WakeUpTimer.UpdateTimer(GameFixture.Frame);
                    e.PrimaryCycleTimer.UpdateTimer(GameFixture.Frame);
                    e.SecondaryCycleTimer.UpdateTimer(GameFixture.Frame);
                    e.CollidingTimer.UpdateTimer(GameFixture.Frame);
                }
            }

            Assert.True(enemy.WokenUp);
            // A robot that has woken up must have moved left toward the ship and fired a bolt1
            // projectile that is still active.
            Assert.True(enemy.Position.X < before.X);
            Assert.Contains(game.Get<Projectile[]>("enemyProjectiles"), p => p.Active && p.Graphic == game.Get<Microsoft.Xna.Framework.Graphics.Texture2D>("bolt1"));
        }

        /// <summary>
        /// Rect is a reference type, as the NotSame check in Job7 relies on. Setting Pos on the
        /// fetched object therefore moves the game's own screenRect so that its middle sits on the
        /// centre point.
        /// </summary>
        void Camera(Vector2 centre)
        {
            Rect screen = game.Get<Rect>("screenRect");
            screen.Pos = centre - new Vector2(screen.Width / 2, screen.Height / 2);
        }

        [Fact]
        public void Job5_AnExplodingEnemyGivesEnergyByItsType()
        {
            PlayerShip player = game.StartCampaign();
            EnemyObject[] enemies = game.Get<EnemyObject[]>("EnemyList");
            int light = Array.FindIndex(enemies, e => e.Type == "light_robot");
            int medium = Array.FindIndex(enemies, e => e.Type == "medium_robot");
            // With energy at 0, the two kills together must add up to exactly 5.
            player.Energy = 0;

            game.Call("ExplodeEnemy", light);
            game.Call("ExplodeEnemy", medium);

            Assert.Equal(5, player.Energy);
            Assert.False(enemies[light].ObjectActive);
        }

        [Fact]
        public void Job6_DeathScreenClickRespawnsAtTheLastRefitPortForEnergy()
        {
            PlayerShip player = game.StartCampaign();
            // Trigger 1 is a refit port. CheckIsOverReplicator must report the ship over it before
            // the ship is moved 600 px away, so that the respawn point can only come from that
            // port.
            Rect refit = game.MoveOntoTrigger(1);
            Assert.True((bool)game.Call("CheckIsOverReplicator"));
            player.Position = refit.Pos + new Vector2(600, 0);
            player.Energy = 12;
            player.Armor = 0;

            // The death screen click is accepted once deathScreenTimer shows 1500 ms. The respawn
            // timer is then advanced by 1000 ms before RespawnP1 runs.
            game.Call("ExplodePlayerOne");
            game.Set("p1Destroyed", true);
            game.Get<Timer>("deathScreenTimer").TimeElapsed = 1500;
            game.Set("mouseState", new MouseState(10, 10, 0, ButtonState.Pressed, ButtonState.Released, ButtonState.Released, ButtonState.Released, ButtonState.Released));
            game.Call("HandleMenuMouse");
            game.Get<Timer>("p1RespawnTimer").UpdateTimer(new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(1000)));
            game.Call("RespawnP1");

            Assert.False(game.Get<bool>("p1Destroyed"));
            // The ship must reappear 20 px right of and below the port's corner, with full armor.
            // Its energy goes from 12 to 7, a charge of 5.
            Assert.Equal(refit.Pos + new Vector2(20, 20), player.Position);
            Assert.Equal(7, player.Energy);
            Assert.Equal(player.MaxArmor, player.Armor);
        }

        [Fact]
        public void Job7_TriggersShowTutorialsOpenTheDoorAndUnlockASchematic()
        {
            game.StartCampaign();
            game.Get<Timer>("gameTimer").TimeElapsed = 5000;

            // Trigger 80 is the first tutorial message.
            game.MoveOntoTrigger(80);
            game.Call("GetIsPlayerCollidingWithTriggers");
            Assert.True(game.Get<bool>("atTutorialMessage1"));

            // The door switch (code 5) names a collision box through BoxLinkedTo and an immobile
            // tile through TileLinkedTo.
            Rect doorSwitch = game.MoveOntoTrigger(5);
            Rect door = game.Get<Rect[]>("CollisionBoxList")[doorSwitch.BoxLinkedTo];
            game.Call("GetIsPlayerCollidingWithTriggers");
            Assert.True(game.Get<ImmobileObject[]>("ImmobileList")[doorSwitch.TileLinkedTo].DoorOpen);
            Assert.True(game.Get<bool>("doorOpenedMessage"));
            // Opening the door replaces the box with a new Rect of width 0 instead of changing the
            // old one, so the door no longer blocks.
            Assert.NotSame(door, game.Get<Rect[]>("CollisionBoxList")[doorSwitch.BoxLinkedTo]);
            Assert.Equal(0, game.Get<Rect[]>("CollisionBoxList")[doorSwitch.BoxLinkedTo].Width);

            // Schematic trigger 12 must unlock primary weapon 2, which was locked beforehand.
            game.MoveOntoTrigger(12);
            Assert.False(game.Get<WeaponUpgrade[]>("primaryWeapons")[2].Unlocked);
            game.Call("GetIsPlayerCollidingWithTriggers");
            Assert.True(game.Get<WeaponUpgrade[]>("primaryWeapons")[2].Unlocked);
            Assert.True(game.Get<bool>("unlockedSchematicMessage"));
        }

        [Fact]
        public void Job8_RefitPortSellsWithEnoughEnergyAndRefusesWithout()
        {
            PlayerShip player = game.StartCampaign();
            game.MoveOntoTrigger(1);
            // The over-replicator flag is stored as the game loop would store it, because Enter
            // opens the refit menu only on the port.
            game.Set("p1OverReplicator", game.Call("CheckIsOverReplicator"));
            game.Hold(Keys.Enter);
            Assert.True(game.Get<bool>("atRefitMenu"));
            game.Hold();
            game.Frames(1);
            game.Click(game.Get<Vector2>("refitPrimaryButtonPos"));
            game.Frames(1);

            // This step relies on item 0 costing more than 10. The purchase is refused and the
            // energy is left unchanged.
            player.Energy = 10;
            game.Click(game.Get<Vector2[]>("RefitItemPosition")[0]);
            WeaponUpgrade chosen = game.Get<WeaponUpgrade[]>("primaryWeapons")[game.Get<int>("refitItemSelected")];
            game.Click(game.Get<Vector2>("refitPurchaseButtonPos"));
            Assert.Equal("Not enough energy!", game.Get<string>("purchaseString"));
            Assert.Equal(10, player.Energy);

            // Cost plus 3 buys the item and leaves 3 energy. The ship's primary weapon becomes the
            // item's Type, a space and its Iteration.
            player.Energy = chosen.Cost + 3;
            game.Click(game.Get<Vector2>("refitPurchaseButtonPos"));
            Assert.Equal(chosen.Type + " " + chosen.Iteration, player.PrimaryWeapon);
            Assert.Equal(3, player.Energy);

            game.Click(game.Get<Vector2>("refitDoneButtonPos"));
            Assert.False(game.Get<bool>("atRefitMenu"));
            Assert.True(game.Get<bool>("gameRunning"));
        }

        [Fact]
        public void Job9_F1OpensTheCharacterSheetAndDoneClosesIt()
        {
            game.StartCampaign();
            // F1 opens the character sheet and clears gameRunning. Done sets gameRunning again.
            game.Tap(Keys.F1);
            Assert.True(game.Get<bool>("atCharacterSheet"));
            Assert.False(game.Get<bool>("gameRunning"));

            game.Frames(1);
            game.Click(game.Get<Vector2>("characterSheetDonePos"));
            Assert.False(game.Get<bool>("atCharacterSheet"));
            Assert.True(game.Get<bool>("gameRunning"));
        }

        [Fact]
        public void Job10_EscapeOpensThePauseMenuWithAchievementsAndContinue()
        {
            game.StartCampaign();
            game.Tap(Keys.Escape);
            Assert.True(game.Get<bool>("atPauseMenu"));
            Assert.False(game.Get<bool>("gameRunning"));

            game.Frames(1);
            // Inside the pause menu, the spot at creditsButtonPos opens achievements and the spot
            // at campaignButtonPos continues the game.
            game.Click(game.Get<Vector2>("creditsButtonPos"));
            Assert.True(game.Get<bool>("atAchievementsMenu"));

            game.Frames(1);
            game.Click(game.Get<Vector2>("campaignButtonPos"));
            Assert.False(game.Get<bool>("atPauseMenu"));
            Assert.True(game.Get<bool>("gameRunning"));

            // Esc pauses the level's music, and Esc at the pause menu resumes it.
            game.Frames(1);
            // Tapping Escape pauses the level's music cue, and tapping it again at the pause menu
            // resumes both the cue and the game.
            game.Tap(Keys.Escape);
            Assert.True(game.Get<Cue>("music").IsPaused);
            game.Tap(Keys.Escape);
            Assert.True(game.Get<bool>("gameRunning"));
            Assert.False(game.Get<Cue>("music").IsPaused);
        }

        [Theory]
        [InlineData(1, 50, 51)]
        [InlineData(2, 51, 52)]
        [InlineData(3, 52, 53)]
        public void Job11_EnterAtTheExitLoadsTheNextLevelAndChecksLevelAchievements(int level, int exit, int nextExit)
        {
            PlayerShip player = game.StartCampaign();
            // Level 1 comes from StartCampaign. Higher levels are loaded directly.
            if (level > 1)
                game.Call("LoadNewLevel", level);
            game.Get<Timer>("gameTimer").TimeElapsed = 5000;
            // Achievement 5 is cleared and the level-time timer is replaced by a new one, so the
            // assertion shows this exit unlocking the achievement.
            game.Get<bool[]>("achievementsUnlocked")[5] = false;
            player.AchLevelTimePassed = new Timer();

            game.MoveOntoTrigger(exit);
            // Enter is written straight into keyboardState, so the trigger check sees it held
            // without a HandleKeyboard call.
            game.Set("keyboardState", new KeyboardState(Keys.Enter));
            game.Call("GetIsPlayerCollidingWithTriggers");
            // The exit asks for the next level. For example, level 2 at exit 51 sets changingLevel
            // to 3, and that level must then hold exit 52.
            Assert.Equal(level + 1, game.Get<int>("changingLevel"));
            game.RunUntil(() => !game.Get<bool>("screenFading") && game.Get<bool>("gameRunning"));

            Assert.Contains(game.Get<Rect[]>("TriggerList"), t => t.LinkedTo == nextExit);
            Assert.True(game.Get<bool[]>("achievementsUnlocked")[5]);
        }

        [Fact]
        public void Job13_TheLastExitEndsTheDemoAndAClickSavesToTheMainMenu()
        {
            game.StartCampaign();
            game.Call("LoadNewLevel", 4);
            // Exit 53 in level 4 ends the demo instead of changing level.
            game.MoveOntoTrigger(53);
            game.Call("GetIsPlayerCollidingWithTriggers");
            Assert.True(game.Get<bool>("endOfDemo"));
            Assert.False(game.Get<bool>("gameRunning"));

            // Any click on the end screen returns to the main menu, and the saved level name reads
            // back as "station".
            game.Click(new Vector2(100, 100));
            Assert.False(game.Get<bool>("endOfDemo"));
            Assert.True(game.Get<bool>("atMainMenu"));
            Assert.Equal("station", game.Call("LoadLevelName"));
        }

        [Fact]
        public void Job16_AchievementsUnlockOnTheirConditionsOnly()
        {
            PlayerShip player = game.StartCampaign();
            bool[] unlocked = game.Get<bool[]>("achievementsUnlocked");
            // Each threshold is tested on both sides: energy 299 against 300 for achievement 8,
            // and kills 49 against 50 for achievement 0.
            player.Energy = 299;
            game.Call("CheckAchievements");
            Assert.False(unlocked[8]);

            player.Energy = 300;
            game.Call("CheckAchievements");
            Assert.True(unlocked[8]);
            Assert.True(game.Get<bool>("achievementGained"));
            Assert.Equal(8, game.Get<int>("lastAchievementUnlocked"));

            player.AchEnemiesKilledPreDeath = 49;
            game.Call("CheckAchievements");
            Assert.False(unlocked[0]);
            player.AchEnemiesKilledPreDeath = 50;
            game.Call("CheckAchievements");
            Assert.True(unlocked[0]);
        }
    }
}
