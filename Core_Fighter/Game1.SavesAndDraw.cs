/*
 * Writes level layout data to binary files and renders every frame of the game, from the world and
 * HUD through menus, fades and level title cards. Each Save method serializes one whole array to
 * its own file in the application base directory, using a BinaryFormatter with
 * Vector2Surrogate.Selector attached. Draw opens one sprite batch on draw, draws in an order set
 * by state flags, and closes the batch. DrawSplashScreen and DrawRefitMenu run inside that open
 * batch. DrawRefitMenu first rebuilds the refit layout and the row-to-catalog index arrays, then
 * draws from them, so both steps see the same rows.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Media;
using System.IO;
using Primitives;
using Game_Objects;
using System;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.Xna.Framework.Audio;

#endregion

namespace Core_Fighter
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        //*****************//
        // Game 'Save' Functions
        //*****************//

        protected void SaveStarts(StartObject[] startObject)
        {
            // The whole startObject array is written in one Serialize call to a fixed file name,
            // so each call targets the same path. A device is requested from the storage guide,
            // and a "playersave" container is opened and kept open for the write, but the file
            // path itself comes from AppContext.BaseDirectory, not from the container.
            StorageDevice device;
            device = StorageDevice.ShowStorageDeviceGuide();
            StorageContainer container = device.OpenContainer("playersave");
            // Path.Combine joins the executable's base directory with the fixed name, so the file
            // lands next to the program whatever the current working directory is.
            String filename = Path.Combine(AppContext.BaseDirectory, "l99_startObjects.bin");
            FileStream stream = File.Open(filename, FileMode.OpenOrCreate);
            // The surrogate selector from Vector2Surrogate is attached before Serialize, so
            // objects in the array are serialized through it. SaveAllies, SaveCollisionBoxes and
            // SaveTriggers build their formatters the same way.
            BinaryFormatter binFormatter = new BinaryFormatter { SurrogateSelector = Vector2Surrogate.Selector };
            binFormatter.Serialize(stream, startObject);
            // The stream is closed before the container is disposed, so the write is finished
            // before the storage scope ends.
            stream.Close();
            container.Dispose();
        }

        /// <summary>
        /// Follows the same steps as SaveStarts for the ally array. Only the file name differs, so
        /// each save kind keeps its own file.
        /// </summary>
        protected void SaveAllies(AllyObject[] allyObject)
        {
            StorageDevice device;
            device = StorageDevice.ShowStorageDeviceGuide();
            StorageContainer container = device.OpenContainer("playersave");
            String filename = Path.Combine(AppContext.BaseDirectory, "l99_allyObjects.bin");
            FileStream stream = File.Open(filename, FileMode.OpenOrCreate);
            BinaryFormatter binFormatter = new BinaryFormatter { SurrogateSelector = Vector2Surrogate.Selector };
            binFormatter.Serialize(stream, allyObject);
            stream.Close();
            container.Dispose();
        }
        
        /// <summary>
        /// Writes the Rect collision array to its own file, with the same device, container,
        /// formatter and close-then-dispose order as the other Save methods.
        /// </summary>
        protected void SaveCollisionBoxes(Rect[] collisionObject)
        {
            StorageDevice device;
            device = StorageDevice.ShowStorageDeviceGuide();
            StorageContainer container = device.OpenContainer("playersave");
            String filename = Path.Combine(AppContext.BaseDirectory, "l99_collisionObjects.bin");
            FileStream stream = File.Open(filename, FileMode.OpenOrCreate);
            BinaryFormatter binFormatter = new BinaryFormatter { SurrogateSelector = Vector2Surrogate.Selector };
            binFormatter.Serialize(stream, collisionObject);
            stream.Close();
            container.Dispose();
        }

        /// <summary>
        /// Writes trigger Rects with the same routine as SaveCollisionBoxes. Triggers and collision
        /// boxes share the Rect type but go to separate files, so loading one never returns the
        /// other.
        /// </summary>
        protected void SaveTriggers(Rect[] triggerObject)
        {
            StorageDevice device;
            device = StorageDevice.ShowStorageDeviceGuide();
            StorageContainer container = device.OpenContainer("playersave");
            String filename = Path.Combine(AppContext.BaseDirectory, "l99_triggerObjects.bin");
            FileStream stream = File.Open(filename, FileMode.OpenOrCreate);
            BinaryFormatter binFormatter = new BinaryFormatter { SurrogateSelector = Vector2Surrogate.Selector };
            binFormatter.Serialize(stream, triggerObject);
            stream.Close();
            container.Dispose();
        }


        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            // The back buffer is cleared to black before the batch opens, so any area the frame
            // does not draw stays black.
            graphics.GraphicsDevice.Clear(Color.Black);

            // Frame Counting Logic
            frameCounter++;
            string fps = string.Format("fps: {0}", frameRate);

            // Every draw call below goes into this single batch until End. The helper Draw methods
            // call draw directly and expect the batch to be open already.
            draw.Begin();

            // The world and HUD are drawn first, only once a game has started, so menus and
            // overlays later in the batch are drawn over them.
            if (isGameStarted)
            {
                DrawAllObjectsInView();
                DrawHUD();
            }

            // Draw splash screen and press any key sprites
            if (atSplashScreen)
            {
                DrawSplashScreen();
            }
            // Each supported resolution has its own hand-tuned position, origin and scale for bg.
            // For example, 1024x768 draws it at 0.64 scale from the top-left corner. A resolution
            // not listed here draws no background, but the prompt text below is still drawn.
            if (atBackground)
            {
                if (screenWidth == 1600 && screenHeight == 1200)
                {
                    draw.Draw(bg, Vector2.Zero, null, Color.White, 0f, Vector2.Zero, new Vector2(1, 1), SpriteEffects.None, 1f);
                }
                else if (screenWidth == 1280 && screenHeight == 1024)
                {
                    draw.Draw(bg, Vector2.Zero, null, Color.White, 0f, Vector2.Zero, new Vector2(0.85f, 0.85f), SpriteEffects.None, 1f);
                }
                else if (screenWidth == 1280 && screenHeight == 960)
                {
                    draw.Draw(bg, Vector2.Zero, null, Color.White, 0f, Vector2.Zero, new Vector2(0.8f, 0.8f), SpriteEffects.None, 1f);
                }
                else if (screenWidth == 1152 && screenHeight == 864)
                {
                    draw.Draw(bg, Vector2.Zero, null, Color.White, 0f, Vector2.Zero, new Vector2(0.72f, 0.72f), SpriteEffects.None, 1f);
                }
                else if (screenWidth == 1024 && screenHeight == 768)
                {
                    draw.Draw(bg, Vector2.Zero, null, Color.White, 0f, Vector2.Zero, new Vector2(0.64f, 0.64f), SpriteEffects.None, 1f);
                }
                else if (screenWidth == 800 && screenHeight == 600)
                {
                    // At 800x600 the origin is moved to (100,100), so the image is shifted up and
                    // left by 100 texels scaled by 0.6, which is 60 pixels, and is cropped at the
                    // top-left.
                    draw.Draw(bg, Vector2.Zero, null, Color.White, 0f, new Vector2(100,100), new Vector2(0.6f, 0.6f), SpriteEffects.None, 1f);
                }
                else if (screenWidth == 1280 && screenHeight == 720)
                {
                    // The widescreen cases offset the image by a position and a negative Y, which
                    // pushes part of the image above the top edge.
                    draw.Draw(bg, new Vector2(35, -75f), null, Color.White, 0f, Vector2.Zero, new Vector2(0.762f, 0.762f), SpriteEffects.None, 1f);
                }
                else if (screenWidth == 1360 && screenHeight == 765)
                {
                    draw.Draw(bg, new Vector2(40, -75f), null, Color.White, 0f, Vector2.Zero, new Vector2(0.81f, 0.81f), SpriteEffects.None, 1f);
                }
                else if (screenWidth == 1440 && screenHeight == 990)
                {
                    // 1440x990 combines a position offset with an origin of 190 texels in X, so
                    // the net horizontal shift is 45 − 190×0.98, about −141 pixels.
                    draw.Draw(bg, new Vector2(45f, -75f), null, Color.White, 0f, new Vector2(190f, 0), new Vector2(0.98f, 0.98f), SpriteEffects.None, 1f);
                }
                else if (screenWidth == 1680 && screenHeight == 1050)
                {
                    draw.Draw(bg, new Vector2(45f, -75f), null, Color.White, 0f, Vector2.Zero, new Vector2(1f, 1f), SpriteEffects.None, 1f);
                }
                else if (screenWidth == 1920 && screenHeight == 1200)
                {
                    draw.Draw(bg, new Vector2(0, 0), null, Color.White, 0f, Vector2.Zero, new Vector2(1.143f, 1.143f), SpriteEffects.None, 1f);
                }
                // The prompt is drawn twice: black first, then white one pixel right and down,
                // which leaves a dark edge up and to the left. At 1024x768 the black copy sits at
                // (432,718) and the white copy at (433,719).
                draw.DrawString(spriteFont16, "PRESS ANY KEY", new Vector2(screenWidth / 2 - 80, screenHeight - 50), Color.Black);
                draw.DrawString(spriteFont16, "PRESS ANY KEY", new Vector2(screenWidth / 2 - 79, screenHeight - 49), Color.White);
            }

            // The menus are checked in a fixed order, and later ones are drawn over earlier ones
            // when several flags are set together.
            if (atMainMenu)
            {
                DrawMainMenu();
            }
            // The pause menu is suppressed while the main menu is showing, so the two never
            // overlap.
            if (atPauseMenu && !atMainMenu)
            {
                DrawPauseMenu();
            }
            if (atRefitMenu)
            {
                DrawRefitMenu();
            }
            // The character sheet needs a started game as well as its own flag, since it is drawn
            // over the in-game view.
            if (atCharacterSheet && isGameStarted)
            {
                DrawCharacterSheet();
            }

            // Screen Fading Graphic
            if (screenFading)
            {
                // The one-pixel texture is scaled by (screenWidth, screenHeight) to cover the
                // whole screen. Its opacity comes from screenFadeAlpha, and it uses layer depth
                // 0.9.
                draw.Draw(blackPixel, new Vector2(0, 0), null, new Color((byte)255, (byte)255, (byte)255, screenFadeAlpha), 0f, new Vector2(0, 0), new Vector2(screenWidth, screenHeight), SpriteEffects.None, 0.9f);
            }

            // After Screen Faded
            if (screenFaded)
            {
                // Once the screen has faded, the victory text takes priority. Otherwise
                // changingLevel picks the title card of the level being entered.
                if (gameBeaten)
                {
                    draw.DrawString(spriteFont26, "VICTORY", new Vector2(screenWidth / 2 - 360, screenHeight / 2 - 150), Color.White);
                    draw.DrawString(spriteFont24, "The alien queen has been defeated, and the\nmining outpost is clear of alien influence.\n\nThank you for playing Core Fighter!.", new Vector2(screenWidth / 2 - 2, screenHeight / 2 - 2), Color.White, 0, new Vector2(250, 70), 1f, SpriteEffects.None, 0.9f);
                }
                else
                {
                    // Values 1 through 10 each show a title and a gameplay hint. Any other value
                    // draws no text on the faded screen. Titles sit at the screen centre shifted
                    // by (−360,−150). Hints are placed at the centre minus 2 pixels, with an
                    // origin of (250,70) that pulls the text block up and left.
                    if (changingLevel == 1)
                    {
                        draw.DrawString(spriteFont26, "1. \"INGRESSION\"", new Vector2(screenWidth / 2 - 360, screenHeight / 2 - 150), Color.White);
                        draw.DrawString(spriteFont20, "Remember to keep an eye on your ship's status\nin the top left corner of the screen.", new Vector2(screenWidth / 2 - 2, screenHeight / 2 - 2), Color.White, 0, new Vector2(250, 70), 1f, SpriteEffects.None, 0.9f);
                    }
                    else if (changingLevel == 2)
                    {
                        draw.DrawString(spriteFont26, "2. \"JUNCTION\"", new Vector2(screenWidth / 2 - 360, screenHeight / 2 - 150), Color.White);
                        draw.DrawString(spriteFont20, "You can't purchase secondary ammunition.\nInstead, your rockets and mines slowly\nregenerate.", new Vector2(screenWidth / 2 - 2, screenHeight / 2 - 2), Color.White, 0, new Vector2(250, 70), 1f, SpriteEffects.None, 0.9f);
                    }
                    else if (changingLevel == 3)
                    {
                        draw.DrawString(spriteFont26, "3. \"GAUNTLET\"", new Vector2(screenWidth / 2 - 360, screenHeight / 2 - 150), Color.White);
                        draw.DrawString(spriteFont20, "Firing while cloaked gives you a 2x damage\nbonus for a short time.  Be careful, though;\nit drains half of your shields.", new Vector2(screenWidth / 2 - 2, screenHeight / 2 - 2), Color.White, 0, new Vector2(250, 70), 1f, SpriteEffects.None, 0.9f);
                    }
                    else if (changingLevel == 4)
                    {
                        draw.DrawString(spriteFont26, "4. \"WINDOW SHOPPING\"", new Vector2(screenWidth / 2 - 360, screenHeight / 2 - 150), Color.White);
                        draw.DrawString(spriteFont20, "Unlocking schematics makes new weapons\nand upgrades available, but you still must\npurchase them from a refit port.", new Vector2(screenWidth / 2 - 2, screenHeight / 2 - 2), Color.White, 0, new Vector2(250, 70), 1f, SpriteEffects.None, 0.9f);
                    }
                    else if (changingLevel == 5)
                    {
                        draw.DrawString(spriteFont26, "5. \"AIRLOCK\"", new Vector2(screenWidth / 2 - 360, screenHeight / 2 - 150), Color.White);
                        draw.DrawString(spriteFont20, "Ammunition can be salvaged from some\nenemies, but if you're running low, it's\na good idea to stock up at a refit port.", new Vector2(screenWidth / 2 - 2, screenHeight / 2 - 2), Color.White, 0, new Vector2(250, 70), 1f, SpriteEffects.None, 0.9f);
                    }
                    else if (changingLevel == 6)
                    {
                        draw.DrawString(spriteFont26, "6. \"BELT\"", new Vector2(screenWidth / 2 - 360, screenHeight / 2 - 150), Color.White);
                        draw.DrawString(spriteFont20, "The game's difficulty can be changed\nat any time in the options menu.", new Vector2(screenWidth / 2 - 2, screenHeight / 2 - 2), Color.White, 0, new Vector2(250, 70), 1f, SpriteEffects.None, 0.9f);
                    }
                    else if (changingLevel == 7)
                    {
                        draw.DrawString(spriteFont26, "7. \"INFESTATION\"", new Vector2(screenWidth / 2 - 360, screenHeight / 2 - 150), Color.White);
                        draw.DrawString(spriteFont20, "Ramming can be an effective method of\ndealing damage to enemies, especially\nwith the afterburners activated.", new Vector2(screenWidth / 2 - 2, screenHeight / 2 - 2), Color.White, 0, new Vector2(250, 70), 1f, SpriteEffects.None, 0.9f);
                    }
                    else if (changingLevel == 8)
                    {
                        draw.DrawString(spriteFont26, "8. \"CROOKED PATH\"", new Vector2(screenWidth / 2 - 360, screenHeight / 2 - 150), Color.White);
                        draw.DrawString(spriteFont20, "Your rockets and mines only regenerate\nuntil you reach the full capacity of 5.", new Vector2(screenWidth / 2 - 2, screenHeight / 2 - 2), Color.White, 0, new Vector2(250, 70), 1f, SpriteEffects.None, 0.9f);
                    }
                    else if (changingLevel == 9)
                    {
                        draw.DrawString(spriteFont26, "9. \"LOOPHOLE\"", new Vector2(screenWidth / 2 - 360, screenHeight / 2 - 150), Color.White);
                        draw.DrawString(spriteFont20, "Cloak around a corner to lose any\npursuing enemies.", new Vector2(screenWidth / 2 - 2, screenHeight / 2 - 2), Color.White, 0, new Vector2(250, 70), 1f, SpriteEffects.None, 0.9f);
                    }
                    else if (changingLevel == 10)
                    {
                        draw.DrawString(spriteFont26, "10. \"QUEEN\"", new Vector2(screenWidth / 2 - 360, screenHeight / 2 - 150), Color.White);
                        draw.DrawString(spriteFont20, "The alien queen rapidly regains\nshields while you're off screen.\nStay and fight!.", new Vector2(screenWidth / 2 - 2, screenHeight / 2 - 2), Color.White, 0, new Vector2(250, 70), 1f, SpriteEffects.None, 0.9f);
                    }
                }
            }

            // The batch is closed only after the fade and title cards have been queued, so they
            // are part of the same frame.
            draw.End();

            // Called after End, so the base Game drawing runs outside this sprite batch.
            base.Draw(gameTime);
        }

        protected void DrawSplashScreen()
        {
            // The splash image is centered on the screen. Moving the origin 25 texels below the
            // texture's centre raises the drawn image by 25×1.25 = 31.25 pixels.
            Vector2 position = new Vector2(screenWidth / 2, screenHeight / 2);
            Vector2 origin = new Vector2(menuSplashScreen.Width / 2, (menuSplashScreen.Height / 2) + 25);
            // Only the alpha channel varies, so splashScreenAlpha fades the image while its colors
            // stay unchanged.
            Color tint = new Color((byte)255, (byte)255, (byte)255, (byte)splashScreenAlpha);
            draw.Draw(menuSplashScreen, position, null, tint, 0, origin, 1.25f, SpriteEffects.None, 0);
        }



        protected void DrawRefitMenu()
        {
            // j counts the list rows filled this frame and is the next row to write. It is shared
            // by whichever of the three fill loops runs.
            int j = 0;
            // The layout is recomputed every frame from the screen size, so a resolution change
            // takes effect at once. At 1024x768 the window centre is (512,384), Done is at
            // (587,554), Purchase at (294,554), the Primary tab at (294,189), Secondary at
            // (440,189), Upgrades at (587,189), Repair at (440,554), and the ammo line at
            // (312,249).
            refitWindowPos.X = screenWidth / 2;
            refitWindowPos.Y = screenHeight / 2;
            refitWindowOrigin.X = refitWindow.Width / 2;
            refitWindowOrigin.Y = refitWindow.Height / 2;
            // Every button is placed relative to the window centre or to another button. Moving
            // Done moves Purchase, Upgrades and Repair with it.
            refitDoneButtonPos.X = refitWindowPos.X + 75;
            refitDoneButtonPos.Y = refitWindowPos.Y + 170;
            refitPurchaseButtonPos.X = refitDoneButtonPos.X - 293;
            refitPurchaseButtonPos.Y = refitDoneButtonPos.Y;
            refitPrimaryButtonPos.X = refitPurchaseButtonPos.X;
            refitPrimaryButtonPos.Y = refitWindowPos.Y - 195;
            refitSecondaryButtonPos.X = refitPrimaryButtonPos.X + 146;
            refitSecondaryButtonPos.Y = refitPrimaryButtonPos.Y;
            refitUpgradesButtonPos.X = refitDoneButtonPos.X;
            refitUpgradesButtonPos.Y = refitPrimaryButtonPos.Y;
            refitRepairButtonPos.X = refitSecondaryButtonPos.X;
            refitRepairButtonPos.Y = refitDoneButtonPos.Y;
            refitAmmoPos.X = refitWindowPos.X - 200;
            refitAmmoPos.Y = refitWindowPos.Y - 135;

            // Populate Primary Purchase List
            if (atRefitPrimaryMenu)
            {
                // Only unlocked primary weapons are listed. The weapon the player already has is
                // skipped, matched by its "Type Iteration" text against PlayerOne.PrimaryWeapon.
                for (int i = 0; i < PRIMARYWEAPONAMOUNT; i++)
                {
                    if (primaryWeapons[i].Unlocked && PlayerOne.PrimaryWeapon != primaryWeapons[i].Type + " " + primaryWeapons[i].Iteration)
                    {
                        RefitItemPosition[j].X = refitWindowPos.X - 200;
                        // Primary rows start at −123 instead of −135, one 12-pixel step lower,
                        // because the fixed ammunition line occupies the −135 row. Rows are 14
                        // pixels apart, so row 2 is at centre Y −95.
                        RefitItemPosition[j].Y = refitWindowPos.Y - 123 + j * 14;
                        primaryIndex[j] = i;
                        // After row 19 is written, j goes back to 0, so a 21st matching item would
                        // overwrite row 0. primaryIndex[j] records which catalog entry each row
                        // shows, and the drawing loop below reads it.
                        if (j < 19) { j++; }
                        else { j = 0; }
                    }

                }
            }

            // Populate Secondary Purchase List
            if (atRefitSecondaryMenu)
            {
                for (int i = 0; i < SECONDARYWEAPONAMOUNT; i++)
                {
                    // Secondary weapons are compared by Type alone, with no iteration, against the
                    // player's equipped secondary.
                    if (secondaryWeapons[i].Unlocked && PlayerOne.SecondaryWeapon != secondaryWeapons[i].Type)
                    {
                        RefitItemPosition[j].X = refitWindowPos.X - 200;
                        RefitItemPosition[j].Y = refitWindowPos.Y - 135 + j * 14;
                        secondaryIndex[j] = i;
                        if (j < 19) { j++; }
                        else { j = 0; }
                    }

                }
            }

            // Populate Upgrades Purchase List
            if (atRefitUpgradeMenu)
            {
                // An unlocked upgrade is listed only if none of the first 20 entries of p1Upgrades
                // matches it.
                for (int i = 0; i < UPGRADEAMOUNT; i++)
                {
                    // only populate if unlocked
                    if (shipUpgrades[i].Unlocked)
                    {
                        // don't populate if p1 has it
                        bool hasit = false;
                        for (int k = 0; k < 20; k++)
                        {
                            // The name is built the same way the list later displays it: "Type
                            // Iteration" when Iteration is non-zero, otherwise the bare Type. For
                            // example, Type "Armor" with Iteration 2 is matched as "Armor 2".
                            if (shipUpgrades[i].Iteration != 0)
                            {
                                if (shipUpgrades[i].Type + " " + shipUpgrades[i].Iteration == p1Upgrades[k])
                                {
                                    hasit = true;
                                    break;
                                }
                            }
                            else
                            {
                                if (shipUpgrades[i].Type == p1Upgrades[k])
                                {
                                    hasit = true;
                                    break;
                                }
                            }
                        }
                        // Upgrade rows use the same 14-pixel spacing and wrap after row 19 as the
                        // weapon lists, and upgradeIndex maps each row to its shipUpgrades entry.
                        if (hasit == false)
                        {
                            RefitItemPosition[j].X = refitWindowPos.X - 200;
                            RefitItemPosition[j].Y = refitWindowPos.Y - 135 + j * 14;
                            upgradeIndex[j] = i;
                            if (j < 19) { j++; }
                            else { j = 0; }
                        }
                    }
                    
                }
            }


            // The window is drawn first, with the watermark at the same position and origin so the
            // two line up, and the buttons go on top.
            draw.Draw(refitWindow, refitWindowPos, null, MENUCOLOR, 0f, refitWindowOrigin, 1f, SpriteEffects.None, 0f);
            // These branches are an else-if chain, so if several submenu flags are set, the
            // primary watermark wins, then secondary, then upgrades.
            if (atRefitPrimaryMenu)
            {
                draw.Draw(gatlingWatermark, refitWindowPos, null, Color.White, 0f, refitWindowOrigin, 1f, SpriteEffects.None, 0f);
            }
            else if (atRefitSecondaryMenu)
            {
                draw.Draw(rocketWatermark, refitWindowPos, null, Color.White, 0f, refitWindowOrigin, 1f, SpriteEffects.None, 0f);
            }
            else if (atRefitUpgradeMenu)
            {
                draw.Draw(upgradeWatermark, refitWindowPos, null, Color.White, 0f, refitWindowOrigin, 1f, SpriteEffects.None, 0f);
            }
            draw.Draw(doneButton, refitDoneButtonPos, MENUBUTTONCOLOR);
            draw.Draw(purchaseButton, refitPurchaseButtonPos, MENUBUTTONCOLOR);
            draw.Draw(primaryButton, refitPrimaryButtonPos, MENUBUTTONCOLOR);
            draw.Draw(secondaryButton, refitSecondaryButtonPos, MENUBUTTONCOLOR);
            draw.Draw(upgradesButton, refitUpgradesButtonPos, MENUBUTTONCOLOR);
            draw.Draw(repairButton, refitRepairButtonPos, MENUBUTTONCOLOR);

            if (atRefitPrimaryMenu)
            {
                draw.DrawString(spriteFont10, "Ammunition (50)", refitAmmoPos, ammoColor);
                // The ammunition entry is fixed text with a fixed price. Prices always sit in a
                // column 390 pixels right of the item name.
                draw.DrawString(spriteFont10, "5", refitAmmoPos + new Vector2(390, 0), ammoColor);
                // A row counts as empty when its position is Vector2.Zero. This method writes only
                // the rows it fills, so rows not filled this frame keep whatever position they
                // held before.
                for (int i = 0; i < REFITITEMAMOUNT; i++)
                {
                    if (RefitItemPosition[i] != Vector2.Zero)
                    {
                        // Row color comes from refitSelectionColor at the same row index, so
                        // selection highlighting follows rows, not catalog entries.
                        draw.DrawString(spriteFont10, primaryWeapons[primaryIndex[i]].Type + " " + primaryWeapons[primaryIndex[i]].Iteration, RefitItemPosition[i], refitSelectionColor[i]);
                        draw.DrawString(spriteFont10, "" + primaryWeapons[primaryIndex[i]].Cost, RefitItemPosition[i] + new Vector2(390, 0), refitSelectionColor[i]);
                    }
                }
            }

            if (atRefitSecondaryMenu)
            {
                for (int i = 0; i < REFITITEMAMOUNT; i++)
                {
                    if (RefitItemPosition[i] != Vector2.Zero)
                    {
                        draw.DrawString(spriteFont10, secondaryWeapons[secondaryIndex[i]].Type, RefitItemPosition[i], refitSelectionColor[i]);
                        draw.DrawString(spriteFont10, "" + secondaryWeapons[secondaryIndex[i]].Cost, RefitItemPosition[i] + new Vector2(390, 0), refitSelectionColor[i]);
                    }
                }
            }

            if (atRefitUpgradeMenu)
            {
                for (int i = 0; i < REFITITEMAMOUNT; i++)
                {
                    if (RefitItemPosition[i] != Vector2.Zero)
                    {
                        // The label uses the same naming rule as the ownership check above, so a
                        // listed name always matches the form stored in p1Upgrades.
                        if (shipUpgrades[upgradeIndex[i]].Iteration != 0)
                        {
                            draw.DrawString(spriteFont10, shipUpgrades[upgradeIndex[i]].Type + " " + shipUpgrades[upgradeIndex[i]].Iteration, RefitItemPosition[i], refitSelectionColor[i]);
                        }
                        else
                        {
                            draw.DrawString(spriteFont10, shipUpgrades[upgradeIndex[i]].Type, RefitItemPosition[i], refitSelectionColor[i]);
                        }
                        draw.DrawString(spriteFont10, "" + shipUpgrades[upgradeIndex[i]].Cost, RefitItemPosition[i] + new Vector2(390, 0), refitSelectionColor[i]);
                    }
                }
            }

            // The flash texture is drawn over each button after the buttons themselves, with a
            // black tint. Each button's own alpha field sets how strongly its overlay shows.
            draw.Draw(buttonFlash, refitDoneButtonPos, new Color((byte)0, (byte)0, (byte)0, refitDoneFlashAlpha));
            draw.Draw(buttonFlash, refitPurchaseButtonPos, new Color((byte)0, (byte)0, (byte)0, refitPurchaseFlashAlpha));
            draw.Draw(buttonFlash, refitPrimaryButtonPos, new Color((byte)0, (byte)0, (byte)0, refitPrimaryFlashAlpha));
            draw.Draw(buttonFlash, refitSecondaryButtonPos, new Color((byte)0, (byte)0, (byte)0, refitSecondaryFlashAlpha));
            draw.Draw(buttonFlash, refitUpgradesButtonPos, new Color((byte)0, (byte)0, (byte)0, refitUpgradesFlashAlpha));
            draw.Draw(buttonFlash, refitRepairButtonPos, new Color((byte)0, (byte)0, (byte)0, refitRepairFlashAlpha));

            // Purchase Notification
            if (buyingAmmo && refitPurchaseTimer.TimeElapsed < 3000)
            {
                // A message shows while buyingAmmo is set and refitPurchaseTimer reads under 3000.
                // "Hull repaired" is shown as-is in green, and "Not enough energy!" as-is in
                // yellow. Any other string is treated as an item name, prefixed with "Purchased: "
                // and shown in green.
                if (purchaseString != "Hull repaired" && purchaseString != "Not enough energy!")
                {
                    draw.DrawString(spriteFont10, "Purchased: " + purchaseString, refitWindowPos + new Vector2(-209, 137), Color.Green);
                }
                else if (purchaseString == "Hull repaired")
                {
                    draw.DrawString(spriteFont10, purchaseString, refitWindowPos + new Vector2(-209, 137), Color.Green);
                }
                else if (purchaseString == "Not enough energy!")
                {
                    draw.DrawString(spriteFont10, purchaseString, refitWindowPos + new Vector2(-209, 137), Color.Yellow);
                }
            }

            // Refit Menu Tool Tips
            if (currentTooltip != "777")
            {
                // The tooltip is drawn only when currentTooltip differs from "777". Its background
                // starts at the mouse position, scaled 1.15 for the secondary list and 1.1
                // otherwise. If no submenu flag is set, no background is drawn but the text still
                // is.
                if (atRefitPrimaryMenu)
                {
                    draw.Draw(tooltipTopLeft, mousePos, null, Color.White, 0f, Vector2.Zero, 1.1f, SpriteEffects.None, 1f);
                }
                else if (atRefitSecondaryMenu)
                {
                    draw.Draw(tooltipTopLeft, mousePos, null, Color.White, 0f, Vector2.Zero, 1.15f, SpriteEffects.None, 1f);
                }
                else if (atRefitUpgradeMenu)
                {
                    draw.Draw(tooltipTopLeft, mousePos, null, Color.White, 0f, Vector2.Zero, 1.1f, SpriteEffects.None, 1f);
                }
                // The text is offset by (25,35) from the mouse so it sits inside the tooltip
                // background rather than under the cursor.
                draw.DrawString(spriteFont10, currentTooltip, mousePos + new Vector2(25, 35), Color.White);
            }
        }
    }
}
