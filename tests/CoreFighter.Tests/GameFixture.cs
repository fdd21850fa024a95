using System;
using System.Linq;
using System.Reflection;
using Core_Fighter;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace CoreFighter.Tests
{
    // One real Game1, started as Program.Main starts it (Initialize, LoadContent, a first Update and
    // Draw), shared by every test of the "Game" collection: SDL allows one game window per process.
    public sealed class GameFixture : IDisposable
    {
        /// <summary>
        /// NonPublic is included because the tests read and write Game1's private fields and call
        /// its private methods.
        /// </summary>
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public readonly Game1 Game = new Game1();

        // Where the campaign window's ship selector stood, and whether the light ship was selected, in the main menu's first frame.
        public readonly (Vector2 Selector, bool LightShip) FirstMenuFrame;

        public GameFixture()
        {
            // The first frame runs Initialize and LoadContent before any input is simulated.
            Game.RunOneFrame();
            // A player's start: a click past the splash screen, then a key at "PRESS ANY KEY".
            Click(Vector2.Zero);
            Tap(Keys.Space);
            Game.RunOneFrame();
            // Taken before any test changes the menu, so tests can compare against the untouched
            // first frame.
            FirstMenuFrame = (Get<Vector2>("shipSelectorPos"), Get<bool>("newLightShipSelected"));
            Set("mouseReleasedAtMainMenu", true); // the mouse was up once at the main menu, as for any player
        }

        public T Get<T>(string field)
        {
            return (T)Field(field).GetValue(Game);
        }

        public void Set(string field, object value)
        {
            Field(field).SetValue(Game, value);
        }

        public object Call(string method, params object[] args)
        {
            // A method is chosen by name and argument count. Single throws if there is no match,
            // or more than one.
            MethodInfo info = typeof(Game1).GetMethods(Members)
                .Single(m => m.Name == method && m.GetParameters().Length == args.Length);
            try
            {
                return info.Invoke(Game, args);
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the game's own exception so a test sees it rather than the reflection
                // wrapper.
                throw e.InnerException;
            }
        }

        // Runs frames of the game loop (Update and Draw) until the condition holds.
        public void RunUntil(Func<bool> condition, int maxFrames = 2000)
        {
            // The condition is checked before each frame, so no frame runs if it already holds.
            for (int frame = 0; frame < maxFrames && !condition(); frame++)
                Game.RunOneFrame();
            Assert.True(condition(), "the game never reached the expected state");
        }

        public void Frames(int count)
        {
            for (int frame = 0; frame < count; frame++)
                Game.RunOneFrame();
        }

        // A left click as HandleMenuMouse sees it: pressed over a point, then released.
        public void Click(Vector2 position)
        {
            foreach (ButtonState button in new[] { ButtonState.Pressed, ButtonState.Released })
            {
                // The pointer is placed 2 pixels right and below the given point, so (100,100)
                // clicks at (102,102).
                Set("mouseState", new MouseState((int)position.X + 2, (int)position.Y + 2, 0, button,
                    ButtonState.Released, ButtonState.Released, ButtonState.Released, ButtonState.Released));
                // HandleMenuMouse runs once per state, so the game sees a press followed by a
                // release.
                Call("HandleMenuMouse");
            }
        }

        /// <summary>
        /// Every call with Frame advances a Timer by 16 ms, so 80 calls add 1280 ms.
        /// </summary>
        public static readonly GameTime Frame = new GameTime(TimeSpan.FromSeconds(10), TimeSpan.FromMilliseconds(16));

        // Keys held down as HandleKeyboard sees them in one frame; Tap presses and releases.
        public void Hold(params Keys[] keys)
        {
            Set("keyboardState", new KeyboardState(keys));
            Call("HandleKeyboard", Frame);
        }

        public void Tap(Keys key)
        {
            Hold(key);
            // The empty Hold releases the key, so each Tap is a single press and release.
            Hold();
        }

        // Back at the campaign window, as after leaving a game: no level running, no window open.
        public void AtMainMenu()
        {
            // Every window and level flag is cleared, so a test starts from the same menu whatever
            // the previous test left open.
            foreach (string state in new[] { "gameRunning", "isGameStarted", "atPauseMenu", "atOptionsMenu", "atCreditsMenu",
                "atControlsMenu", "atOverwriteWindow", "atRefitMenu", "atCharacterSheet", "endOfDemo", "p1Destroyed", "screenFading",
                "atTutorialMessage1", "atTutorialMessage2", "atTutorialMessage3", "atTutorialMessage4" })
                Set(state, false);
            Set("atMainMenu", true);
            Set("atCampaignMenu", true);
            // Two frames let the menu update and draw before the first click.
            Frames(2);
        }

        // A new campaign as the campaign window's Play starts it, run until the ship is in level 1.
        public PlayerShip StartCampaign()
        {
            AtMainMenu();
            Call("StartNewGame");
            RunUntil(() => Get<bool>("gameRunning"));
            return Get<PlayerShip>("PlayerOne");
        }

        // Puts the ship inside the first trigger with this code.
        public Primitives.Rect MoveOntoTrigger(int code)
        {
            // First throws if the loaded level has no trigger with that code.
            Primitives.Rect trigger = Get<Primitives.Rect[]>("TriggerList").First(t => t.LinkedTo == code);
            Get<PlayerShip>("PlayerOne").Position = trigger.CenterPos;
            // The bounds circle is moved with the ship, radius 30, so collision checks see the
            // ship at its new position.
            Set("playerOneBounds", new Primitives.Circle(30, trigger.CenterPos));
            return trigger;
        }

        static FieldInfo Field(string name)
        {
            // A renamed or removed field fails here with its name, not later as a null reference.
            return typeof(Game1).GetField(name, Members) ?? throw new MissingFieldException("Game1", name);
        }

        public void Dispose()
        {
            Game.Dispose();
        }
    }

    /// <summary>
    /// xUnit runs the tests of one collection one after another, all on this one fixture, so each
    /// test sets up the state it needs.
    /// </summary>
    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameFixture>
    {
    }
}
