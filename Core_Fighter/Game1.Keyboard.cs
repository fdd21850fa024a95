/*
 * Turns mouse and keyboard state into game actions, once per frame. GetKeyPressed reduces the
 * current mouseState and keyboardState fields to a single key. HandleKeyboard uses that key, and
 * direct key tests, to leave the splash screen, close the controls menu, rebind keys, erase or
 * save progress, pause, open the character sheet or refit menu, steer the player's ship, and
 * toggle speed and cloak. Both methods read those two state fields as they stand, so the fields
 * need to hold this frame's input before HandleKeyboard runs. Most toggles latch a flag while a
 * key is held and act on its release, so each press acts once.
 */
#region Using Statements
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using Game_Objects;
using Primitives;
#endregion

namespace Core_Fighter
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        #region Key Lookup
        /// <summary>
        /// Returns the first held input from a fixed priority list and stops at the first match.
        /// For example, with Tab and A both held it returns Tab, because Tab is checked earlier.
        /// Keys not in the list, such as Escape, the function keys or the Alt keys, are never
        /// returned.
        /// </summary>
        protected Keys GetKeyPressed()
        {
            // Mouse buttons are checked before any key, so a click outweighs everything else. Left
            // maps to F1, right to F2 and middle to F3, so callers can treat a click like a key.
            if (mouseState.LeftButton == ButtonState.Pressed)
                return Keys.F1;
            if (mouseState.RightButton == ButtonState.Pressed)
                return Keys.F2;
            if (mouseState.MiddleButton == ButtonState.Pressed)
                return Keys.F3;
            if (keyboardState.IsKeyDown(Keys.Tab))
                return Keys.Tab;
            if (keyboardState.IsKeyDown(Keys.Q))
                return Keys.Q;
            if (keyboardState.IsKeyDown(Keys.W))
                return Keys.W;
            if (keyboardState.IsKeyDown(Keys.E))
                return Keys.E;
            if (keyboardState.IsKeyDown(Keys.R))
                return Keys.R;
            if (keyboardState.IsKeyDown(Keys.T))
                return Keys.T;
            if (keyboardState.IsKeyDown(Keys.Y))
                return Keys.Y;
            if (keyboardState.IsKeyDown(Keys.U))
                return Keys.U;
            if (keyboardState.IsKeyDown(Keys.I))
                return Keys.I;
            if (keyboardState.IsKeyDown(Keys.O))
                return Keys.O;
            if (keyboardState.IsKeyDown(Keys.P))
                return Keys.P;
            if (keyboardState.IsKeyDown(Keys.OemOpenBrackets))
                return Keys.OemOpenBrackets;
            if (keyboardState.IsKeyDown(Keys.OemCloseBrackets))
                return Keys.OemCloseBrackets;
            if (keyboardState.IsKeyDown(Keys.OemBackslash))
                return Keys.OemBackslash;
            if (keyboardState.IsKeyDown(Keys.CapsLock))
                return Keys.CapsLock;
            if (keyboardState.IsKeyDown(Keys.A))
                return Keys.A;
            if (keyboardState.IsKeyDown(Keys.S))
                return Keys.S;
            if (keyboardState.IsKeyDown(Keys.D))
                return Keys.D;
            if (keyboardState.IsKeyDown(Keys.F))
                return Keys.F;
            if (keyboardState.IsKeyDown(Keys.G))
                return Keys.G;
            if (keyboardState.IsKeyDown(Keys.H))
                return Keys.H;
            if (keyboardState.IsKeyDown(Keys.J))
                return Keys.J;
            if (keyboardState.IsKeyDown(Keys.K))
                return Keys.K;
            if (keyboardState.IsKeyDown(Keys.L))
                return Keys.L;
            if (keyboardState.IsKeyDown(Keys.OemSemicolon))
                return Keys.OemSemicolon;
            if (keyboardState.IsKeyDown(Keys.OemQuotes))
                return Keys.OemQuotes;
            if (keyboardState.IsKeyDown(Keys.Enter))
                return Keys.Enter;
            if (keyboardState.IsKeyDown(Keys.LeftShift))
                return Keys.LeftShift;
            if (keyboardState.IsKeyDown(Keys.Z))
                return Keys.Z;
            if (keyboardState.IsKeyDown(Keys.X))
                return Keys.X;
            if (keyboardState.IsKeyDown(Keys.C))
                return Keys.C;
            if (keyboardState.IsKeyDown(Keys.V))
                return Keys.V;
            if (keyboardState.IsKeyDown(Keys.B))
                return Keys.B;
            if (keyboardState.IsKeyDown(Keys.N))
                return Keys.N;
            if (keyboardState.IsKeyDown(Keys.M))
                return Keys.M;
            if (keyboardState.IsKeyDown(Keys.OemComma))
                return Keys.OemComma;
            if (keyboardState.IsKeyDown(Keys.OemPeriod))
                return Keys.OemPeriod;
            if (keyboardState.IsKeyDown(Keys.OemQuestion))
                return Keys.OemQuestion;
            if (keyboardState.IsKeyDown(Keys.RightShift))
                return Keys.RightShift;
            if (keyboardState.IsKeyDown(Keys.LeftControl))
                return Keys.LeftControl;
            if (keyboardState.IsKeyDown(Keys.Space))
                return Keys.Space;
            if (keyboardState.IsKeyDown(Keys.RightControl))
                return Keys.RightControl;
            if (keyboardState.IsKeyDown(Keys.Left))
                return Keys.Left;
            if (keyboardState.IsKeyDown(Keys.Right))
                return Keys.Right;
            if (keyboardState.IsKeyDown(Keys.Up))
                return Keys.Up;
            if (keyboardState.IsKeyDown(Keys.Down))
                return Keys.Down;
            if (keyboardState.IsKeyDown(Keys.OemTilde))
                return Keys.OemTilde;
            if (keyboardState.IsKeyDown(Keys.D1))
                return Keys.D1;
            if (keyboardState.IsKeyDown(Keys.D2))
                return Keys.D2;
            if (keyboardState.IsKeyDown(Keys.D3))
                return Keys.D3;
            if (keyboardState.IsKeyDown(Keys.D4))
                return Keys.D4;
            if (keyboardState.IsKeyDown(Keys.D5))
                return Keys.D5;
            if (keyboardState.IsKeyDown(Keys.D6))
                return Keys.D6;
            if (keyboardState.IsKeyDown(Keys.D7))
                return Keys.D7;
            if (keyboardState.IsKeyDown(Keys.D8))
                return Keys.D8;
            if (keyboardState.IsKeyDown(Keys.D9))
                return Keys.D9;
            if (keyboardState.IsKeyDown(Keys.D0))
                return Keys.D0;
            if (keyboardState.IsKeyDown(Keys.OemMinus))
                return Keys.OemMinus;
            if (keyboardState.IsKeyDown(Keys.OemPlus))
                return Keys.OemPlus;
            if (keyboardState.IsKeyDown(Keys.NumPad1))
                return Keys.NumPad1;
            if (keyboardState.IsKeyDown(Keys.NumPad2))
                return Keys.NumPad2;
            if (keyboardState.IsKeyDown(Keys.NumPad3))
                return Keys.NumPad3;
            if (keyboardState.IsKeyDown(Keys.NumPad4))
                return Keys.NumPad4;
            if (keyboardState.IsKeyDown(Keys.NumPad5))
                return Keys.NumPad5;
            if (keyboardState.IsKeyDown(Keys.NumPad6))
                return Keys.NumPad6;
            if (keyboardState.IsKeyDown(Keys.NumPad7))
                return Keys.NumPad7;
            if (keyboardState.IsKeyDown(Keys.NumPad8))
                return Keys.NumPad8;
            if (keyboardState.IsKeyDown(Keys.NumPad9))
                return Keys.NumPad9;
            if (keyboardState.IsKeyDown(Keys.NumPad0))
                return Keys.NumPad0;
            if (keyboardState.IsKeyDown(Keys.Subtract))
                return Keys.Subtract;
            if (keyboardState.IsKeyDown(Keys.Add))
                return Keys.Add;
            if (keyboardState.IsKeyDown(Keys.Delete))
                return Keys.Delete;
            if (keyboardState.IsKeyDown(Keys.End))
                return Keys.End;
            if (keyboardState.IsKeyDown(Keys.PageDown))
                return Keys.PageDown;
            if (keyboardState.IsKeyDown(Keys.Insert))
                return Keys.Insert;
            if (keyboardState.IsKeyDown(Keys.Home))
                return Keys.Home;
            if (keyboardState.IsKeyDown(Keys.PageUp))
                return Keys.PageUp;
            if (keyboardState.IsKeyDown(Keys.Divide))
                return Keys.Divide;
            if (keyboardState.IsKeyDown(Keys.Multiply))
                return Keys.Multiply;
            if (keyboardState.IsKeyDown(Keys.Decimal))
                return Keys.Decimal;
            if (keyboardState.IsKeyDown(Keys.Execute))
                return Keys.Execute;
            // This is the fall-through result when none of the listed inputs is down. Callers
            // compare against it to mean "nothing pressed".
            return Keys.PrintScreen;
        }
        #endregion Key Lookup
        #region Input Handling
        /// <summary>
        /// Runs the frame's input rules in a fixed order: splash and menus, rebinding, shortcuts,
        /// Escape handling, ship movement, toggles, and finally a speed clamp. Each block reads and
        /// writes flags shared with the rest of the class, so moving blocks around can change which
        /// one sees a flag first in a frame.
        /// </summary>
        protected void HandleKeyboard(GameTime gameTime)
        {
            // The splash can only be dismissed after the left button has been seen released while
            // on it. Without this, a click still held from before would pass GetKeyPressed as F1
            // and skip the splash at once.
            if (atBackground)
            {
                if (mouseState.LeftButton == ButtonState.Released)
                {
                    mouseUnclickedAfterSplash = true;
                }
            }
            // Latches once, on the first main-menu frame where the left button is up.
            if (!mouseReleasedAtMainMenu && atMainMenu)
            {
                if (mouseState.LeftButton == ButtonState.Released)
                    mouseReleasedAtMainMenu = true;
            }
            if (atBackground && mouseUnclickedAfterSplash)
            {
                // Escape is tested separately because GetKeyPressed never returns it. Leaving the
                // splash opens both the main and campaign menus and loads the stored level name
                // and ship class.
                if (GetKeyPressed() != Keys.PrintScreen || keyboardState.IsKeyDown(Keys.Escape))
                {
                    soundBank.PlayCue("incomingmessage");
                    atBackground = false;
                    atMainMenu = true;
                    atCampaignMenu = true;
                    currentLevel = LoadLevelName();
                    shipClass = LoadShipClass();
                }
            }
            if (atControlsMenu)
            {
                // Escape only closes the controls menu while mouseEnabled is true, which each
                // completed rebinding below sets back to true. It clears every pending selection,
                // so no rebind survives leaving the menu.
                if (mouseEnabled && keyboardState.IsKeyDown(Keys.Escape))
                {
                    atControlsMenu = false;
                    selectingLeftControl = false;
                    selectingRightControl = false;
                    selectingDownControl = false;
                    selectingUpControl = false;
                    selectingCloakControl = false;
                    selectingSpeedControl = false;
                }
            }
            if (selectingUpControl)
            {
                // Waits for a listed input other than a left click. A left click held together
                // with a key masks that key, because F1 ranks first. Right and middle clicks can
                // be bound, as F2 and F3. The three GetKeyPressed calls read the same state, so
                // they agree.
                if (GetKeyPressed() != Keys.PrintScreen && GetKeyPressed() != Keys.F1)
                {
                    selectingUpControl = false;
                    // Stores the new binding, mirrors it into optionsSave and persists it with
                    // SaveOptions. The five blocks below follow the same steps for their own key.
                    upKey = GetKeyPressed();
                    mouseEnabled = true;
                    optionsSave.upKey = upKey;
                    SaveOptions();
                }
            }
            if (selectingDownControl)
            {
                // Same rebinding steps as the up control, for downKey.
                if (GetKeyPressed() != Keys.PrintScreen && GetKeyPressed() != Keys.F1)
                {
                    selectingDownControl = false;
                    downKey = GetKeyPressed();
                    mouseEnabled = true;
                    optionsSave.downKey = downKey;
                    SaveOptions();
                }
            }
            if (selectingLeftControl)
            {
                // Same rebinding steps as the up control, for leftKey.
                if (GetKeyPressed() != Keys.PrintScreen && GetKeyPressed() != Keys.F1)
                {
                    selectingLeftControl = false;
                    leftKey = GetKeyPressed();
                    mouseEnabled = true;
                    optionsSave.leftKey = leftKey;
                    SaveOptions();
                }
            }
            if (selectingRightControl)
            {
                // Same rebinding steps as the up control, for rightKey.
                if (GetKeyPressed() != Keys.PrintScreen && GetKeyPressed() != Keys.F1)
                {
                    selectingRightControl = false;
                    rightKey = GetKeyPressed();
                    mouseEnabled = true;
                    optionsSave.rightKey = rightKey;
                    SaveOptions();
                }
            }
            if (selectingCloakControl)
            {
                // Same rebinding steps as the up control, for cloakKey.
                if (GetKeyPressed() != Keys.PrintScreen && GetKeyPressed() != Keys.F1)
                {
                    selectingCloakControl = false;
                    cloakKey = GetKeyPressed();
                    mouseEnabled = true;
                    optionsSave.cloakKey = cloakKey;
                    SaveOptions();
                }
            }
            if (selectingSpeedControl)
            {
                // Same rebinding steps as the up control, for speedKey.
                if (GetKeyPressed() != Keys.PrintScreen && GetKeyPressed() != Keys.F1)
                {
                    selectingSpeedControl = false;
                    speedKey = GetKeyPressed();
                    mouseEnabled = true;
                    optionsSave.speedKey = speedKey;
                    SaveOptions();
                }
            }

            // Alt+F4 with either Alt key exits the game.
            if (keyboardState.IsKeyDown(Keys.LeftAlt) && keyboardState.IsKeyDown(Keys.F4))
                   this.Exit();

            if (keyboardState.IsKeyDown(Keys.RightAlt) && keyboardState.IsKeyDown(Keys.F4))
                this.Exit();

            // Holding N and M together arms the erase shortcut. Nothing happens until both keys
            // are released.
            if (keyboardState.IsKeyDown(Keys.N) && keyboardState.IsKeyDown(Keys.M))
            {
                eraseSaveKeysPressed = true;
            }

            // On release of both keys, currentLevel is set to "777" and written with SaveLevel.
            if (keyboardState.IsKeyUp(Keys.N) && keyboardState.IsKeyUp(Keys.M) && eraseSaveKeysPressed)
            {
                eraseSaveKeysPressed = false;
                currentLevel = "777";
                this.SaveLevel();
            }

            // Escape is latched here, and every Escape action below fires on release. The branches
            // each clear the latch, so one press causes one transition.
            if (keyboardState.IsKeyDown(Keys.Escape))
            {
                escapePressed = true;
            }

            // After the end of the demo, releasing Escape saves the game and returns to the main
            // menu.
            if (keyboardState.IsKeyUp(Keys.Escape) && escapePressed && endOfDemo)
            {
                escapePressed = false;
                this.SaveAllies(AllyList);
                this.SaveCollisionBoxes(CollisionBoxList);
                this.SaveEnemies(EnemyList);
                this.SaveNodes(NodeList);
                this.SaveTriggers(TriggerList);
                this.SaveImmobile(ImmobileList);
                this.SaveLevel();
                this.SavePlayer();
                this.SaveShipClass();
                // The player's position is copied into StartList[0] before SaveStarts and before
                // the position is zeroed. Doing either step first would save the wrong start.
                // StartList needs at least one entry.
                StartList[0].Position = PlayerOne.Position;
                this.SaveStarts(StartList);
                this.SaveUpgradeStrings(p1Upgrades);
                this.SaveShipUpgrades(shipUpgrades);
                this.SavePrimaryWeapons(primaryWeapons);
                this.SaveSecondaryWeapons(secondaryWeapons);
                PlayerOne.Position = Vector2.Zero;
                music.Stop(AudioStopOptions.AsAuthored);
                // isGameStarted is cleared a few lines below and escapePressed is already false.
                // So the pause branches, which call methods on music, cannot run in this frame
                // after music becomes null.
                music = null;
                soundBank.PlayCue("click");
                gameSavedTimer.RestartTimer();
                atMainMenu = true;
                atCampaignMenu = true;
                isGameStarted = false;
                gameRunning = false;
                atPauseMenu = false;
                this.IsMouseVisible = true;
                endOfDemo = false;
            }

            // Outside the refit menu and character sheet, releasing Escape toggles pause. The
            // else-if, plus the latch cleared in the first branch, keeps a single release from
            // pausing and resuming in the same frame.
            if (!atRefitMenu && !atCharacterSheet)
            {
                if (keyboardState.IsKeyUp(Keys.Escape) && escapePressed && !atPauseMenu && isGameStarted && !endOfDemo)
                {
                    music.Pause();
                    escapePressed = false;
                    gameRunning = false;
                    atPauseMenu = true;
                    this.IsMouseVisible = true;
                }
                else if (keyboardState.IsKeyUp(Keys.Escape) && escapePressed && !gameRunning && atPauseMenu && isGameStarted && !endOfDemo)
                {
                    // Resuming also requires gameRunning to be false. It restores play and hides
                    // the mouse, the reverse of the pause branch.
                    music.Resume();
                    escapePressed = false;
                    gameRunning = true;
                    atPauseMenu = false;
                    this.IsMouseVisible = false;
                }
            }
            else if (keyboardState.IsKeyUp(Keys.Escape) && escapePressed && !endOfDemo)
            {
                escapePressed = false;
                atRefitMenu = false;
                atCharacterSheet = false;
                this.IsMouseVisible = false;
                gameRunning = true;
            }

            // Steering applies only while the ship is not destroyed and usingRight is false. The
            // speed clamp at the end of the method still runs in either case.
            if (!p1Destroyed && !usingRight)
            {
                //Keyboard input capability
                if (keyboardState.IsKeyDown(upKey) || keyboardState.IsKeyDown(downKey) || keyboardState.IsKeyDown(leftKey) || keyboardState.IsKeyDown(rightKey))
                {
                    // On the first frame any direction key goes down, the thruster start animation
                    // restarts at frame 0. p1Moving keeps this from repeating while keys stay
                    // held.
                    if (!p1Moving)
                    {
                        p1ThrusterStartTimer.RestartTimer();
                        p1ThrusterStartFrameRef = 0;
                    }
                    p1Moving = true;
                }

                // Velocity on an axis changes by Handling per second, scaled by frame time. With
                // Handling 600 at 1/60 s, each frame adds 10. The speed test happens before the
                // step, so one step can overshoot Speed; the clamp at the end of the method
                // corrects this. Clearing rotationAssigned lets a new resting heading be computed
                // once all keys are released.
                if (keyboardState.IsKeyDown(upKey) && PlayerOne.Velocity.Y > -PlayerOne.Speed)
                {
                    PlayerOne.Velocity += new Vector2(0, -PlayerOne.Handling) * (float)gameTime.ElapsedGameTime.TotalSeconds;
                    rotationAssigned = false;
                }

                // When this key is up and the ship still moves that way, the same rate is applied
                // in reverse, slowing the ship toward zero on that axis.
                if (keyboardState.IsKeyUp(upKey) && PlayerOne.Velocity.Y < 0)
                {
                    PlayerOne.Velocity += new Vector2(0, PlayerOne.Handling) * (float)gameTime.ElapsedGameTime.TotalSeconds;
                }

                if (keyboardState.IsKeyDown(downKey) && PlayerOne.Velocity.Y < PlayerOne.Speed)
                {
                    PlayerOne.Velocity += new Vector2(0, PlayerOne.Handling) * (float)gameTime.ElapsedGameTime.TotalSeconds;
                    rotationAssigned = false;
                }

                if (keyboardState.IsKeyUp(downKey) && PlayerOne.Velocity.Y > 0)
                {
                    PlayerOne.Velocity += new Vector2(0, -PlayerOne.Handling) * (float)gameTime.ElapsedGameTime.TotalSeconds;
                }

                if (keyboardState.IsKeyDown(leftKey) && PlayerOne.Velocity.X > -PlayerOne.Speed)
                {
                    PlayerOne.Velocity += new Vector2(-PlayerOne.Handling, 0) * (float)gameTime.ElapsedGameTime.TotalSeconds;
                    rotationAssigned = false;
                }

                if (keyboardState.IsKeyUp(leftKey) && PlayerOne.Velocity.X < 0)
                {
                    PlayerOne.Velocity += new Vector2(PlayerOne.Handling, 0) * (float)gameTime.ElapsedGameTime.TotalSeconds;
                }

                if (keyboardState.IsKeyDown(rightKey) && PlayerOne.Velocity.X < PlayerOne.Speed)
                {
                    PlayerOne.Velocity += new Vector2(PlayerOne.Handling, 0) * (float)gameTime.ElapsedGameTime.TotalSeconds;
                    rotationAssigned = false;
                }

                if (keyboardState.IsKeyUp(rightKey) && PlayerOne.Velocity.X > 0)
                {
                    PlayerOne.Velocity += new Vector2(-PlayerOne.Handling, 0) * (float)gameTime.ElapsedGameTime.TotalSeconds;
                }

                // With both vertical keys up, a Y speed strictly between -14 and 14 snaps to 0.
                // Otherwise a deceleration step of 10 could carry -8 to +2, then back, and never
                // settle at zero.
                if (keyboardState.IsKeyUp(upKey) && keyboardState.IsKeyUp(downKey) && PlayerOne.Velocity.Y < 14 && PlayerOne.Velocity.Y > -14)
                {
                    PlayerOne.Velocity = new Vector2(PlayerOne.Velocity.X, 0);
                }

                // Same snap on the X axis once both horizontal keys are up.
                if (keyboardState.IsKeyUp(leftKey) && keyboardState.IsKeyUp(rightKey) && PlayerOne.Velocity.X < 14 && PlayerOne.Velocity.X > -14)
                {
                    PlayerOne.Velocity = new Vector2(0, PlayerOne.Velocity.Y);
                }

                // Runs once after all four direction keys are up, until rotationAssigned is
                // cleared again by a new key press. If the ship was moving, the thruster end
                // animation starts at frame 9.
                if (keyboardState.IsKeyUp(leftKey) && keyboardState.IsKeyUp(rightKey) && keyboardState.IsKeyUp(upKey) && keyboardState.IsKeyUp(downKey) && !rotationAssigned)
                {
                    if (p1Moving)
                    {
                        p1ThrusterEndTimer.RestartTimer();
                        p1ThrusterEndFrameRef = 9;
                    }
                    p1Moving = false;
                    // The heading is Atan2(X, -Y), measured clockwise from straight up. Velocity
                    // (0,-10) gives 0, (10,0) gives pi/2 and (0,10) gives pi. It uses the velocity
                    // left after this frame's deceleration and snapping.
                    lastRotation = (float)System.Math.Atan2((double)PlayerOne.Velocity.X, (double)-PlayerOne.Velocity.Y);
                    rotationAssigned = true;
                }
            }
            if (!p1Destroyed)
            {
                // F1 toggles the character sheet on release. It won't open over the refit menu,
                // and it does nothing once the demo has ended.
                if (keyboardState.IsKeyDown(Keys.F1))
                {
                    f1Pressed = true;
                }
                if (keyboardState.IsKeyUp(Keys.F1) && f1Pressed)
                {
                    f1Pressed = false;
                    if (atCharacterSheet && !endOfDemo)
                    {
                        this.atCharacterSheet = false;
                        this.IsMouseVisible = false;
                        this.gameRunning = true;
                    }
                    else if (!atCharacterSheet && !atRefitMenu && !endOfDemo)
                    {
                        this.atCharacterSheet = true;
                        this.IsMouseVisible = true;
                        this.gameRunning = false;
                    }
                }

                // The refit menu opens on key down rather than on release. The !atRefitMenu test
                // keeps a held Enter from reopening it or replaying the sound every frame.
                if (keyboardState.IsKeyDown(Keys.Enter) && p1OverReplicator && !atRefitMenu && !atCharacterSheet)
                {
                    soundBank.PlayCue("refitmenu");
                    this.atRefitMenu = true;
                    this.gameRunning = false;
                    this.IsMouseVisible = true;
                }

                // The speed toggle requires gameRunning both to latch and to fire. A release while
                // paused is ignored, and the latch stays set until a later release during play.
                if (keyboardState.IsKeyDown(speedKey) && gameRunning)
                {
                    shiftDepressed = true;
                }

                if (keyboardState.IsKeyUp(speedKey) && gameRunning && shiftDepressed)
                {
                    shiftDepressed = false;
                    if (this.p1SpeedActivated)
                    {
                        // Turning speed off halves the current velocity. For example, (200,-100)
                        // becomes (100,-50).
                        PlayerOne.Velocity *= 0.5f;
                        this.p1SpeedActivated = false;
                    }
                    else if (!p1SpeedActivated)
                    {
                        soundBank.PlayCue("speedactivate");
                        this.p1SpeedActivated = true;
                    }

                }

                // Cloak toggles on release of cloakKey during play, with the same latch pattern as
                // the speed key, and plays a cue each way.
                if (keyboardState.IsKeyDown(cloakKey) && gameRunning)
                {
                    controlPressed = true;
                }

                if (keyboardState.IsKeyUp(cloakKey) && gameRunning && controlPressed)
                {
                    controlPressed = false;
                    if (this.p1Cloaked)
                    {
                        soundBank.PlayCue("decloak");
                        this.p1Cloaked = false;
                    }
                    else if (!p1Cloaked)
                    {
                        soundBank.PlayCue("cloak");
                        this.p1Cloaked = true;
                    }
                }
            }
            // Clamps each axis to the range -Speed to Speed, even when steering was skipped. For
            // example, with Speed 300, a Y of -305 after an acceleration step becomes -300. X and
            // Y are clamped separately, so a diagonal can reach Speed on both axes at once.
            if (PlayerOne.Velocity.Y < -PlayerOne.Speed)
            {
                PlayerOne.Velocity = new Vector2(PlayerOne.Velocity.X, -PlayerOne.Speed);
            }
            if (PlayerOne.Velocity.Y > PlayerOne.Speed)
            {
                PlayerOne.Velocity = new Vector2(PlayerOne.Velocity.X, PlayerOne.Speed);
            }
            if (PlayerOne.Velocity.X < -PlayerOne.Speed)
            {
                PlayerOne.Velocity = new Vector2(-PlayerOne.Speed, PlayerOne.Velocity.Y);
            }
            if (PlayerOne.Velocity.X > PlayerOne.Speed)
            {
                PlayerOne.Velocity = new Vector2(PlayerOne.Speed, PlayerOne.Velocity.Y);
            }
        }
        #endregion Input Handling
    }
}
