/*
 * Positions and draws the main menu on each call, and also sets some menu state. It first places
 * every menu element relative to a central point, which is the screen centre shifted by an offset
 * chosen for the current resolution. The atCampaignMenu, atOptionsMenu and atCreditsMenu flags
 * then pick which submenu is laid out and drawn, and atControlsMenu adds a panel inside the
 * options menu. Positions go into Game1 fields rather than locals, and the flash alpha values used
 * for highlight overlays are read from fields that this method never writes. Drawing runs from the
 * scaled background, through the open submenu, to the main window and its buttons.
 */
using System;
using Game_Objects;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace Core_Fighter
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {

        /// <summary>
        /// Builds the whole menu frame in one pass. It has no return value; its only output is draw
        /// calls plus writes to layout fields, newLightShipSelected and difficulty.
        /// </summary>
        protected void DrawMainMenu()
        {
            // Shift applied to the screen centre so the menu lines up with the background art at
            // known resolutions.
            Vector2 offset;

            // Sizes not matched below keep the (0,0) shift from this else. Later matches override
            // it; for example, 1024x768 fails here, starts at (0,0), and then becomes (0,60) on
            // the next check.
            if (screenWidth == 800 && screenHeight == 600)
                offset = new Vector2(40, 65);
            else
                offset = new Vector2(0, 0);

            if (screenWidth == 1024 && screenHeight == 768)
                offset = new Vector2(0, 60);

            if (screenWidth == 1280 && screenHeight == 1024)
                offset = new Vector2(85, 0);

            if (screenWidth == 1280 && screenHeight == 720)
                offset = new Vector2(65, 60);

            if (screenWidth == 1360 && screenHeight == 765)
                offset = new Vector2(60, 55);

            if (screenWidth == 1440 && screenHeight == 990)
                offset = new Vector2(-35, 0);

            if (screenWidth == 1680 && screenHeight == 1050)
                offset = new Vector2(40, -30);

            // The anchor for every other element. At 1024x768 it is (512,384) before the offset
            // and (512,444) after it.
            campaignWindowPos.X = screenWidth / 2;
            campaignWindowPos.Y = screenHeight / 2;

            campaignWindowPos += offset;

            // Texture2D.Width and Height are ints, so this division drops any half pixel and the
            // origin of an odd-sized texture rounds down.
            campaignWindowOrigin.X = campaignWindow.Width / 2;
            campaignWindowOrigin.Y = campaignWindow.Height / 2;

            // The overwrite confirmation sits 50 pixels right of and below the campaign window
            // centre. Its Yes and No buttons are set 75 pixels either side of that centre, 47
            // pixels down.
            overwriteWindowPos.X = campaignWindowPos.X + 50;
            overwriteWindowPos.Y = campaignWindowPos.Y + 50;

            overwriteWindowOrigin.X = messageWindow.Width / 2;
            overwriteWindowOrigin.Y = messageWindow.Height / 2;

            overwriteYesPos.X = overwriteWindowPos.X - 75;
            overwriteYesPos.Y = overwriteWindowPos.Y + 47;

            overwriteNoPos.X = overwriteWindowPos.X + 75;
            overwriteNoPos.Y = overwriteWindowPos.Y + 47;

            // The title is aligned to the campaign window's left edge, and its top is 155 pixels
            // above that window's top edge.
            titlePos.X = campaignWindowPos.X - campaignWindow.Width / 2;
            titlePos.Y = campaignWindowPos.Y - campaignWindow.Height / 2 - 155;

            // Ship icons are stacked at fixed offsets from the anchor, all in one column 130
            // pixels right of centre.
            lightShip3_4Pos.X = campaignWindowPos.X - 190;
            lightShip3_4Pos.Y = campaignWindowPos.Y - 137;

            lightShipIconPos.X = campaignWindowPos.X + 130;
            lightShipIconPos.Y = campaignWindowPos.Y - 137;

            mediumShipIconPos.X = campaignWindowPos.X + 130;
            mediumShipIconPos.Y = campaignWindowPos.Y - 50;

            heavyShipIconPos.X = campaignWindowPos.X + 130;
            heavyShipIconPos.Y = campaignWindowPos.Y + 35;

            // With no ship chosen, light becomes the default. The selector is placed at anchor +
            // (116,-144), which is 14 pixels left of and 7 pixels above the light icon at
            // (130,-137), so it frames that icon. After the first call a flag is true, so this
            // block no longer moves the selector.
            if (!newLightShipSelected && !newMediumShipSelected && !newHeavyShipSelected)
            {
                newLightShipSelected = true;
                shipSelectorPos.X = campaignWindowPos.X + 116;
                shipSelectorPos.Y = campaignWindowPos.Y - 144;
            }

            // These arrows and buttons are positioned here in every menu state. Of them, only the
            // play and continue buttons are drawn, and only in the campaign branch.
            leftArrowPos.X = campaignWindowPos.X - 192;
            leftArrowPos.Y = campaignWindowPos.Y + 138;

            rightArrowPos.X = campaignWindowPos.X + 157;
            rightArrowPos.Y = campaignWindowPos.Y + 138;

            playCampaignButtonPos.X = campaignWindowPos.X - 70;
            playCampaignButtonPos.Y = campaignWindowPos.Y + 100;

            continueButtonPos.X = campaignWindowPos.X - 70;
            continueButtonPos.Y = campaignWindowPos.Y + 180;


            // Exactly one layout branch runs, checked in order campaign, options, credits, then
            // the default main menu. If more than one flag is set, the earlier one wins.
            if (atCampaignMenu)
            {
                // A zero origin makes mainWindowPos the window's top-left corner instead of its
                // centre, so the main window moves aside to the upper left of the campaign window.
                mainWindowOrigin = Vector2.Zero;

                // Anchor minus (396,224) puts the main window's corner up and to the left of the
                // campaign window.
                mainWindowPos.X = campaignWindowPos.X - 396;
                mainWindowPos.Y = campaignWindowPos.Y - 224;

                // Main buttons start 10 pixels inside the window corner and step down 30 pixels
                // each. Exit is 50 pixels below credits, which leaves a wider gap.
                campaignButtonPos.X = mainWindowPos.X + 10;
                campaignButtonPos.Y = mainWindowPos.Y + 10;

                optionsButtonPos.X = campaignButtonPos.X;
                optionsButtonPos.Y = campaignButtonPos.Y + 30;

                creditsButtonPos.X = optionsButtonPos.X;
                creditsButtonPos.Y = optionsButtonPos.Y + 30;

                exitButtonPos.X = creditsButtonPos.X;
                exitButtonPos.Y = creditsButtonPos.Y + 50;

                // Here the buy panel is 158 pixels below the main window's top. The default branch
                // places it 400 below the window's centre instead.
                buyWindowPos.X = mainWindowPos.X;
                buyWindowPos.Y = mainWindowPos.Y + 158;

                buyButtonPos.X = buyWindowPos.X + 11;
                buyButtonPos.Y = buyWindowPos.Y + 14;
            }


            else if (atOptionsMenu)
            {
                // The options window is centred 49 pixels above the anchor. The credits window
                // uses the same spot.
                optionsWindowPos.X = campaignWindowPos.X;
                optionsWindowPos.Y = campaignWindowPos.Y - 49;

                optionsWindowOrigin.X = optionsWindow.Width / 2;
                optionsWindowOrigin.Y = optionsWindow.Height / 2;

               
                // The resolution text and both volume bars hang off the options window centre.
                // Each left arrow is 24 pixels left of its bar and 1 pixel higher.
                resPos.X = optionsWindowPos.X + 70;
                resPos.Y = optionsWindowPos.Y - 115;

                sfxVolumeBarPos.X = optionsWindowPos.X + 110;
                sfxVolumeBarPos.Y = optionsWindowPos.Y - 83;

                // The right arrow is 88 pixels right of the left arrow, which puts it 64 pixels
                // past the bar's left end.
                sfxLeftArrowPos.X = sfxVolumeBarPos.X - 24;
                sfxLeftArrowPos.Y = sfxVolumeBarPos.Y - 1;

                sfxRightArrowPos.X = sfxLeftArrowPos.X + 88;
                sfxRightArrowPos.Y = sfxLeftArrowPos.Y;

                // The music row copies the SFX row one step lower, 32 pixels down. Its right arrow
                // also takes its X from the SFX left arrow, and since both bars share an X the two
                // columns line up.
                musicVolumeBarPos.X = sfxVolumeBarPos.X;
                musicVolumeBarPos.Y = sfxVolumeBarPos.Y + 32;

                musicLeftArrowPos.X = musicVolumeBarPos.X - 24;
                musicLeftArrowPos.Y = musicVolumeBarPos.Y - 1;

                musicRightArrowPos.X = sfxLeftArrowPos.X + 88;
                musicRightArrowPos.Y = musicVolumeBarPos.Y;

                // The difficulty row sits 45 pixels below the music bar and shares the music row's
                // arrow columns.
                difficultyPos.Y = musicVolumeBarPos.Y + 45;

                // The difficulty text is chosen by comparing the multiplier with 1, EASYDIFFICULTY
                // and HARDDIFFICULTY. Each match nudges X by a different amount (6, 11 or 8) so
                // words of different lengths look centred. A multiplier that equals none of these
                // leaves the previous text and X unchanged.
                if (playerWeaponDifficultyMultiplier == 1)
                {
                    difficultyPos.X = musicVolumeBarPos.X + 6;
                    difficulty = "Average";
                }
                if (playerWeaponDifficultyMultiplier == EASYDIFFICULTY)
                {
                    difficultyPos.X = musicVolumeBarPos.X + 11;
                    difficulty = "Novice";
                }
                if (playerWeaponDifficultyMultiplier == HARDDIFFICULTY)
                {
                    difficultyPos.X = musicVolumeBarPos.X + 8;
                    difficulty = "Veteran";
                }

                difficultyLeftArrowPos.X = musicLeftArrowPos.X;
                difficultyLeftArrowPos.Y = musicVolumeBarPos.Y + 45;

                difficultyRightArrowPos.X = musicRightArrowPos.X;
                difficultyRightArrowPos.Y = musicVolumeBarPos.Y + 45;

                player1ControlsButtonPos.X = optionsWindowPos.X - 160;
                player1ControlsButtonPos.Y = optionsWindowPos.Y + 60;

                player2ControlsButtonPos.X = optionsWindowPos.X + 20;
                player2ControlsButtonPos.Y = optionsWindowPos.Y + 60;

                saveChangesButtonPos.X = optionsWindowPos.X - 70;
                saveChangesButtonPos.Y = optionsWindowPos.Y + 120;

                player1ControlsButtonPos = saveChangesButtonPos;

                // The controls panel is laid out only while the options menu is open, because this
                // check is nested inside that branch.
                if (atControlsMenu)
                {
                    // The controls panel is offset 50 pixels right of and below the options window
                    // centre, so it overlaps that window.
                    controlsWindowPos.X = optionsWindowPos.X + 50;
                    controlsWindowPos.Y = optionsWindowPos.Y + 50;

                    controlsWindowOrigin.X = controlsWindow.Width / 2;
                    controlsWindowOrigin.Y = controlsWindow.Height / 2;

                    controlsDoneButtonPos.X = controlsWindowPos.X - 70;
                    controlsDoneButtonPos.Y = controlsWindowPos.Y + 120;

                    // The six key buttons share one column 34 pixels right of the panel centre.
                    // Their rows run from -96 down to +74 at gaps of about 33 to 36 pixels.
                    moveUpButtonPos.X = controlsWindowPos.X + 34;
                    moveUpButtonPos.Y = controlsWindowPos.Y - 96;

                    moveDownButtonPos.X = controlsWindowPos.X + 34;
                    moveDownButtonPos.Y = controlsWindowPos.Y - 63;

                    moveLeftButtonPos.X = controlsWindowPos.X + 34;
                    moveLeftButtonPos.Y = controlsWindowPos.Y - 27;

                    moveRightButtonPos.X = controlsWindowPos.X + 34;
                    moveRightButtonPos.Y = controlsWindowPos.Y + 7;

                    toggleCloakButtonPos.X = controlsWindowPos.X + 34;
                    toggleCloakButtonPos.Y = controlsWindowPos.Y + 41;

                    toggleAfterburnersButtonPos.X = controlsWindowPos.X + 34;
                    toggleAfterburnersButtonPos.Y = controlsWindowPos.Y + 74;
                }

            }

            else if (atCreditsMenu)
            {
                // The credits window only needs a position and a centred origin; it has no buttons
                // here.
                creditsWindowPos.X = campaignWindowPos.X;
                creditsWindowPos.Y = campaignWindowPos.Y - 49;

                creditsWindowOrigin.X = creditsWindow.Width / 2;
                creditsWindowOrigin.Y = creditsWindow.Height / 2;
            }

            else // the first ones drawn in terms of layer will be covered up by the subsequent draws
            {
                // With no submenu open, the main window is centred on the anchor itself. Its
                // buttons start 70 pixels left of and above that centre.
                mainWindowPos = campaignWindowPos;
                mainWindowOrigin = new Vector2(mainWindow.Width / 2, mainWindow.Height / 2);

                campaignButtonPos.X = mainWindowPos.X - 70;
                campaignButtonPos.Y = mainWindowPos.Y - 70;

                optionsButtonPos.X = campaignButtonPos.X;
                optionsButtonPos.Y = campaignButtonPos.Y + 30;

                creditsButtonPos.X = optionsButtonPos.X;
                creditsButtonPos.Y = optionsButtonPos.Y + 30;

                exitButtonPos.X = creditsButtonPos.X;
                exitButtonPos.Y = creditsButtonPos.Y + 50;

                // In this state the buy panel is pushed 400 pixels below the main window centre.
                buyWindowPos.X = mainWindowPos.X;
                buyWindowPos.Y = mainWindowPos.Y + 400;

                buyButtonPos.X = buyWindowPos.X + 11;
                buyButtonPos.Y = buyWindowPos.Y + 14;
            }

            //GRAPHICS FOR MAIN MENU ******************************************************************
            if (screenWidth == 1600 && screenHeight == 1200)
            {
                // The background is drawn at layer depth 1.0 with a scale picked for each
                // supported resolution. A size with no matching branch draws no background at all.
                draw.Draw(bg, Vector2.Zero, null, Color.White, 0.0f, Vector2.Zero,
                1.0f, SpriteEffects.None, 1.0f);
            }
            else if (screenWidth == 1280 && screenHeight == 1024)
            {
                draw.Draw(bg, Vector2.Zero, null, Color.White, 0.0f, Vector2.Zero,
                0.85f, SpriteEffects.None, 1.0f);
            }
            else if (screenWidth == 1280 && screenHeight == 960)
            {
                draw.Draw(bg, Vector2.Zero, null, Color.White, 0.0f, Vector2.Zero,
                0.8f, SpriteEffects.None, 1.0f);
            }
            else if (screenWidth == 1152 && screenHeight == 864)
            {
                draw.Draw(bg, Vector2.Zero, null, Color.White, 0.0f, Vector2.Zero,
                0.72f, SpriteEffects.None, 1.0f);
            }
            else if (screenWidth == 1024 && screenHeight == 768)
            {
                draw.Draw(bg, Vector2.Zero, null, Color.White, 0.0f, Vector2.Zero,
                0.64f, SpriteEffects.None, 1.0f);
            }
            else if (screenWidth == 800 && screenHeight == 600)
            {
                // At 800x600 the origin is (100,100), so the scaled image is drawn shifted up and
                // left around that point rather than from its corner.
                draw.Draw(bg, Vector2.Zero, null, Color.White, 0.0f, new Vector2(100,100),
                0.6f, SpriteEffects.None, 1.0f);
            }
            else if (screenWidth == 1280 && screenHeight == 720)
            {
                draw.Draw(bg, new Vector2(35, -75), null, Color.White, 0.0f, Vector2.Zero,
                0.762f, SpriteEffects.None, 1.0f);
            }
            else if (screenWidth == 1360 && screenHeight == 765)
            {
                draw.Draw(bg, new Vector2(40, -75), null, Color.White, 0.0f, Vector2.Zero,
                0.81f, SpriteEffects.None, 1.0f);
            }
            else if (screenWidth == 1440 && screenHeight == 990)
            {
                // At 1440x990 a (190,0) origin pulls the image left, which partly cancels the +45
                // X position.
                draw.Draw(bg, new Vector2(45, -75), null, Color.White, 0.0f, new Vector2(190, 0),
                0.98f, SpriteEffects.None, 1.0f);
            }
            else if (screenWidth == 1680 && screenHeight == 1050)
            {
                draw.Draw(bg, new Vector2(45, -75), null, Color.White, 0.0f, Vector2.Zero,
                1.00f, SpriteEffects.None, 1.0f);
            }
            else if (screenWidth == 1920 && screenHeight == 1200)
            {
                draw.Draw(bg, Vector2.Zero, null, Color.White, 0.0f, Vector2.Zero,
                1.143f, SpriteEffects.None, 1.0f);
            }
            //END GRAPHICS FOR MAIN MENU **************************************************************

            if (gameSavedTimer.TimeElapsed < 2500)
                draw.DrawString(spriteFont16, "Game Saved.", new Vector2(15,10), new Color(255, 255, 255, 200));

            if (atCampaignMenu)
            {
                // Campaign window draws use layer depth 0, the opposite end from the background's
                // 1.0.
                draw.Draw(campaignWindow, campaignWindowPos, null, MENUCOLOR, 0, campaignWindowOrigin, 1.0f, SpriteEffects.None, 0);

                // Buttons are tinted with MENUBUTTONCOLOR. The window itself uses MENUCOLOR.
                draw.Draw(playCampaignButton, playCampaignButtonPos, MENUBUTTONCOLOR);
                draw.Draw(continueButton, continueButtonPos, MENUBUTTONCOLOR);

                draw.Draw(lightShipIcon, lightShipIconPos, MENUBUTTONCOLOR);
                draw.Draw(mediumShipIcon, mediumShipIconPos, MENUBUTTONCOLOR);
                draw.Draw(heavyShipIcon, heavyShipIconPos, MENUBUTTONCOLOR);

                // The selector is drawn after the icons so it appears over the chosen ship.
                draw.Draw(shipSelector, shipSelectorPos, MENUBUTTONCOLOR);

                if (currentLevel != "777")//signifies no saved game file
                {
                    // The same text is drawn twice: first in black shifted one pixel right and
                    // down, then in the menu colour. The black copy shows as a drop shadow.
                    draw.DrawString(spriteFont12, shipClass.ToUpper() + " - " + currentLevel.ToUpper(), campaignWindowPos + new Vector2(-79, 156), Color.Black);
                    draw.DrawString(spriteFont12, shipClass.ToUpper() + " - " + currentLevel.ToUpper(), campaignWindowPos + new Vector2(-80, 155), MENUBUTTONCOLOR);
                }
                else
                {
                    draw.DrawString(spriteFont12, "     NO SAVED DATA FOUND", campaignWindowPos + new Vector2(-119, 156), Color.Black);
                    draw.DrawString(spriteFont12, "     NO SAVED DATA FOUND", campaignWindowPos + new Vector2(-120, 155), MENUBUTTONCOLOR);
                }

                // Flash overlays are black tinted by an alpha value and drawn over each button
                // after the button itself. At alpha 0 a button looks unchanged, and higher alpha
                // values darken it more.
                draw.Draw(buttonFlash, playCampaignButtonPos, new Color((byte)0, (byte)0, (byte)0, playerCampaignFlashAlpha));
                draw.Draw(buttonFlash, continueButtonPos, new Color((byte)0, (byte)0, (byte)0, continueFlashAlpha));

                // The overwrite prompt is drawn last within the campaign branch so it covers the
                // campaign window contents.
                if (atOverwriteWindow)
                {
                    draw.Draw(messageWindow, overwriteWindowPos, null, MENUCOLOR, 0, overwriteWindowOrigin, 1.0f, SpriteEffects.None, 0);
                    draw.DrawString(spriteFont12, "Starting a new campaign will overwrite your save file." + "\n\n" +
                                                  "Are you sure you want to continue?"
                                                  , overwriteWindowPos + new Vector2(-208, -52), Color.White);

                    // Yes and No sit 75 pixels either side of the prompt centre, each with its own
                    // flash alpha.
                    draw.Draw(yesButton, overwriteYesPos, MENUBUTTONCOLOR);
                    draw.Draw(noButton, overwriteNoPos, MENUBUTTONCOLOR);

                    draw.Draw(buttonFlash, overwriteYesPos, new Color((byte)0, (byte)0, (byte)0, overwriteYesFlashAlpha));
                    draw.Draw(buttonFlash, overwriteNoPos, new Color((byte)0, (byte)0, (byte)0, overwriteNoFlashAlpha));
                }
            }
            else if (atOptionsMenu)
            {
                // All of the options menu is drawn here, including the controls panel when
                // atControlsMenu is set.
                draw.Draw(optionsWindow, optionsWindowPos, null, MENUCOLOR, 0, optionsWindowOrigin, 1.0f, SpriteEffects.None, 0);

                draw.Draw(leftArrow, sfxLeftArrowPos, MENUBUTTONCOLOR);
                draw.Draw(rightArrow, sfxRightArrowPos, MENUBUTTONCOLOR);
                draw.Draw(leftArrow, musicLeftArrowPos, MENUBUTTONCOLOR);
                draw.Draw(rightArrow, musicRightArrowPos, MENUBUTTONCOLOR);

                // Each volume bar is scaled horizontally by its volume value and kept at full
                // height. At sfxVolume 0.5 the bar shows half its texture width, and at 0 it has
                // no width.
                draw.Draw(volumeBar, sfxVolumeBarPos, null, MENUBUTTONCOLOR, 0, Vector2.Zero, new Vector2(sfxVolume,1), SpriteEffects.None, 0);
                draw.Draw(volumeBar, musicVolumeBarPos, null, MENUBUTTONCOLOR, 0, Vector2.Zero, new Vector2(musicVolume, 1), SpriteEffects.None, 0);

                // Shows the current screen size as text, such as " 1024x768 (Desktop)".
                draw.DrawString(spriteFont12, " " + screenWidth + "x" + screenHeight + " (Desktop)", resPos, Color.White);
                // Draws whatever text the difficulty checks above left in place.
                draw.DrawString(spriteFont12, difficulty, difficultyPos, Color.White);

                draw.Draw(leftArrow, difficultyLeftArrowPos, MENUBUTTONCOLOR);
                draw.Draw(rightArrow, difficultyRightArrowPos, MENUBUTTONCOLOR);

                // The player 2 controls button gets a position and a flash overlay but no button
                // texture in this method.
                draw.Draw(player1ControlsButton, player1ControlsButtonPos, MENUBUTTONCOLOR);

                if (atControlsMenu)
                {
                    // Key names come from each binding's ToString. A binding whose text is
                    // "Select" is treated as waiting for input.
                    String sUp = upKey.ToString();
                    String sDown = downKey.ToString();
                    String sLeft = leftKey.ToString();
                    String sRight = rightKey.ToString();
                    String sCloak = cloakKey.ToString();
                    String sSpeed = speedKey.ToString();

                    String pressKey;


                    // The prompt only appears while any of the six selecting flags is set.
                    // Otherwise a "Select" binding shows as blank text.
                    if (selectingUpControl || selectingDownControl || selectingRightControl || selectingLeftControl || selectingCloakControl || selectingSpeedControl)
                        pressKey = "PRESS ANY KEY     ";
                    else
                        pressKey = "";
                    
                    // Only the bindings that read "Select" are replaced, so the other keys keep
                    // showing their names while one is being chosen.
                    if (sUp == "Select")
                        sUp = pressKey;

                    if (sDown == "Select")
                        sDown = pressKey;

                    if (sLeft == "Select")
                        sLeft = pressKey;

                    if (sRight == "Select")
                        sRight = pressKey;

                    if (sCloak == "Select")
                        sCloak = pressKey;

                    if (sSpeed == "Select")
                        sSpeed = pressKey;

                    // The panel is drawn before its buttons and labels so they appear on top of
                    // it.
                    draw.Draw(controlsWindow, controlsWindowPos, null, MENUCOLOR, 0, controlsWindowOrigin, 1.0f, SpriteEffects.None, 0);

                    draw.Draw(blankButton, moveUpButtonPos, MENUBUTTONCOLOR);
                    draw.Draw(blankButton, moveDownButtonPos, MENUBUTTONCOLOR);
                    draw.Draw(blankButton, moveLeftButtonPos, MENUBUTTONCOLOR);
                    draw.Draw(blankButton, moveRightButtonPos, MENUBUTTONCOLOR);
                    draw.Draw(blankButton, toggleCloakButtonPos, MENUBUTTONCOLOR);
                    draw.Draw(blankButton, toggleAfterburnersButtonPos, MENUBUTTONCOLOR);
                    draw.Draw(doneButton, controlsDoneButtonPos, MENUBUTTONCOLOR);

                    // Labels are centred on their button by taking half the button width minus
                    // half of CalculateStringSize's result. With a 120-pixel button and a result
                    // of 40, the white text starts 40 pixels in.
                    draw.DrawString(spriteFont10, sUp, moveUpButtonPos + 
                                                      new Vector2(blankButton.Width / 2 + 1 - CalculateStringSize (10,1,sUp) / 2, 5),
                                                      Color.Black);

                    // The white copy is 1 pixel left of and above the black one drawn just before
                    // it, which gives the drop-shadow look.
                    draw.DrawString(spriteFont10, sUp, moveUpButtonPos +
                                                      new Vector2(blankButton.Width / 2 -     CalculateStringSize (10,1,sUp) / 2, 4),
                                                      Color.White);



                    draw.DrawString(spriteFont10, sLeft, moveLeftButtonPos + 
                                                         new Vector2(blankButton.Width / 2 + 1 - CalculateStringSize (10,1,sLeft) / 2, 5),
                                                         Color.Black);

                    draw.DrawString(spriteFont10, sLeft, moveLeftButtonPos + 
                                                         new Vector2(blankButton.Width / 2 -     CalculateStringSize (10,1,sLeft) / 2, 4),
                                                         Color.White);



                    draw.DrawString(spriteFont10, sRight, moveRightButtonPos + 
                                                          new Vector2(blankButton.Width / 2 + 1 - CalculateStringSize (10,1,sRight) / 2, 5),
                                                          Color.Black);

                    draw.DrawString(spriteFont10, sRight, moveRightButtonPos +
                                                          new Vector2(blankButton.Width / 2 -     CalculateStringSize (10,1,sRight) / 2, 4),
                                                          Color.White);



                    draw.DrawString(spriteFont10, sDown, moveDownButtonPos + 
                                                         new Vector2(blankButton.Width / 2 + 1 - CalculateStringSize (10,1,sDown) / 2, 5),
                                                         Color.Black);

                    draw.DrawString(spriteFont10, sDown, moveDownButtonPos + 
                                                         new Vector2(blankButton.Width / 2 -     CalculateStringSize (10,1,sDown) / 2, 4),
                                                         Color.White);




                    draw.DrawString(spriteFont10, sCloak, toggleCloakButtonPos +
                                                          new Vector2(blankButton.Width / 2 + 1 - CalculateStringSize (10,1,sCloak) / 2, 5),
                                                          Color.Black);

                    draw.DrawString(spriteFont10, sCloak, toggleCloakButtonPos +
                                                          new Vector2(blankButton.Width / 2 -     CalculateStringSize (10,1,sCloak) / 2, 4),
                                                          Color.White);



                    draw.DrawString(spriteFont10, sSpeed, toggleAfterburnersButtonPos +
                                                          new Vector2(blankButton.Width / 2 + 1 - CalculateStringSize (10,1,sSpeed) / 2, 5),
                                                          Color.Black);

                    draw.DrawString(spriteFont10, sSpeed, toggleAfterburnersButtonPos +
                                                          new Vector2(blankButton.Width / 2 -     CalculateStringSize (10,1,sSpeed) / 2, 4),
                                                          Color.White);
                }

                // Arrow flashes use a separate arrowButtonFlash texture sized for the arrows, with
                // one alpha field per arrow.
                draw.Draw(arrowButtonFlash, sfxLeftArrowPos, new Color((byte)0, (byte)0, (byte)0, sfxLeftArrowFlashAlpha));
                draw.Draw(arrowButtonFlash, sfxRightArrowPos, new Color((byte)0, (byte)0, (byte)0, sfxRightArrowFlashAlpha));
                draw.Draw(arrowButtonFlash, musicLeftArrowPos, new Color((byte)0, (byte)0, (byte)0, musicLeftArrowFlashAlpha));
                draw.Draw(arrowButtonFlash, musicRightArrowPos, new Color((byte)0, (byte)0, (byte)0, musicRightArrowFlashAlpha));
                draw.Draw(arrowButtonFlash, difficultyLeftArrowPos, new Color((byte)0, (byte)0, (byte)0, difficultyLeftArrowFlashAlpha));
                draw.Draw(arrowButtonFlash, difficultyRightArrowPos, new Color((byte)0, (byte)0, (byte)0, difficultyRightArrowFlashAlpha));

                // These overlays are drawn while the options menu is open even when the controls
                // panel is closed. The controls ones use positions left over from the last time
                // that panel was laid out.
                draw.Draw(buttonFlash, player1ControlsButtonPos, new Color((byte)0, (byte)0, (byte)0, player1ControlsFlashAlpha));
                draw.Draw(buttonFlash, player2ControlsButtonPos, new Color((byte)0, (byte)0, (byte)0, player2ControlsFlashAlpha));

                draw.Draw(buttonFlash, controlsDoneButtonPos, new Color((byte)0, (byte)0, (byte)0, controlsDoneFlashAlpha));
                draw.Draw(buttonFlash, moveUpButtonPos, new Color((byte)0, (byte)0, (byte)0, controlsUpFlashAlpha));
                draw.Draw(buttonFlash, moveDownButtonPos, new Color((byte)0, (byte)0, (byte)0, controlsDownFlashAlpha));
                draw.Draw(buttonFlash, moveLeftButtonPos, new Color((byte)0, (byte)0, (byte)0, controlsLeftFlashAlpha));
                draw.Draw(buttonFlash, moveRightButtonPos, new Color((byte)0, (byte)0, (byte)0, controlsRightFlashAlpha));
                draw.Draw(buttonFlash, toggleCloakButtonPos, new Color((byte)0, (byte)0, (byte)0, controlsCloakFlashAlpha));
                draw.Draw(buttonFlash, toggleAfterburnersButtonPos, new Color((byte)0, (byte)0, (byte)0, controlsSpeedFlashAlpha));
            }
            else if (atCreditsMenu)
            {
                draw.Draw(creditsWindow, creditsWindowPos, null, MENUCOLOR, 0, creditsWindowOrigin, 1.0f, SpriteEffects.None, 0);
            }

            // The main window and its buttons are drawn after any submenu, whichever state the
            // menu is in, at the position the chosen layout branch gave them.
            draw.Draw(mainWindow, mainWindowPos, null, MENUCOLOR, 0, mainWindowOrigin, 1.0f, SpriteEffects.None, 0);

            // Button order matches the vertical stack set earlier: campaign, options, credits,
            // exit, then the buy panel and its button.
            draw.Draw(campaignButton, campaignButtonPos, MENUBUTTONCOLOR);
            draw.Draw(optionsButton, optionsButtonPos, MENUBUTTONCOLOR);
            draw.Draw(creditsButton, creditsButtonPos, MENUBUTTONCOLOR);
            draw.Draw(exitButton, exitButtonPos, MENUBUTTONCOLOR);
            draw.Draw(buyWindow, buyWindowPos, MENUBUTTONCOLOR);
            draw.Draw(buyButton, buyButtonPos, MENUBUTTONCOLOR);

            // The buy button and the main buttons get the same black alpha flash overlay as the
            // submenu buttons, drawn last so it tints each button's finished image.
            draw.Draw(buttonFlash, buyButtonPos, new Color((byte)0, (byte)0, (byte)0, buyFlashAlpha));

            draw.Draw(buttonFlash, campaignButtonPos, new Color((byte)0, (byte)0, (byte)0, campaignFlashAlpha));
            draw.Draw(buttonFlash, optionsButtonPos, new Color((byte)0, (byte)0, (byte)0, optionsFlashAlpha));
            draw.Draw(buttonFlash, creditsButtonPos, new Color((byte)0, (byte)0, (byte)0, creditsFlashAlpha));
            draw.Draw(buttonFlash, exitButtonPos, new Color((byte)0, (byte)0, (byte)0, exitFlashAlpha));

        }// end DrawMainMenu//*********************************************
    }
}
