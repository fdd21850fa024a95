/*
 * Draws the in-game pause menu and the player's character sheet, as part of the partial Game1
 * class. DrawPauseMenu works out every window, button and label position from the screen size and
 * texture sizes, using the atOptionsMenu, atCampaignMenu, atAchievementsMenu and atControlsMenu
 * flags to choose a layout. It draws whichever submenu is open first, then the main pause window
 * and its four buttons, then black flash overlays whose alpha comes from per-button fields.
 * DrawCharacterSheet draws the ship class, weapons, a two-column upgrade list and a hull icon
 * chosen by the selected-ship flags. Both methods issue all their drawing through draw, and the
 * order of their calls sets which image lies over which.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.IO.IsolatedStorage;
using System.Runtime.Serialization.Formatters.Binary;
using Core_Fighter;

namespace Core_Fighter
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {

        /// <summary>
        /// Positions are stored in fields rather than locals, so they persist between frames and
        /// always hold the layout from the most recent call. Blocks run in sequence and later
        /// blocks overwrite the main window and button positions set by earlier ones.
        /// </summary>
        protected void DrawPauseMenu()
        {
            // Centres the main window on screen and stacks the buttons 30 px apart, with exit 50
            // px below credits. For example, at 1280x720 the window centre is (640,360), campaign
            // (570,290), options (570,320), credits (570,350) and exit (570,400).
            if (atOptionsMenu == false)
            {
                mainWindowPos.X = screenWidth / 2;
                mainWindowPos.Y = screenHeight / 2;
                mainWindowOrigin = new Vector2(mainWindow.Width / 2, mainWindow.Height / 2);

                campaignButtonPos.X = mainWindowPos.X - 70;
                campaignButtonPos.Y = mainWindowPos.Y - 70;

                optionsButtonPos.X = campaignButtonPos.X;
                optionsButtonPos.Y = campaignButtonPos.Y + 30;

                creditsButtonPos.X = optionsButtonPos.X;
                creditsButtonPos.Y = optionsButtonPos.Y + 30;

                exitButtonPos.X = creditsButtonPos.X;
                exitButtonPos.Y = creditsButtonPos.Y + 50;
            }

            // Runs after the block above, so it replaces that layout. The campaign window is
            // centred on screen, and the other campaign widgets are offset from its centre.
            if (atCampaignMenu == true)
            {
                campaignWindowPos.X = screenWidth / 2;
                campaignWindowPos.Y = screenHeight / 2;

                // A centred origin makes campaignWindowPos the middle of the window, not its
                // top-left corner.
                campaignWindowOrigin.X = campaignWindow.Width / 2;
                campaignWindowOrigin.Y = campaignWindow.Height / 2;

                titlePos.X = campaignWindowPos.X - (campaignWindow.Width / 2);
                titlePos.Y = campaignWindowPos.Y - (campaignWindow.Height / 2) - 155;

                lightShip3_4Pos.X = campaignWindowPos.X - 190;
                lightShip3_4Pos.Y = campaignWindowPos.Y - 137;

                leftArrowPos.X = campaignWindowPos.X - 192;
                leftArrowPos.Y = campaignWindowPos.Y + 138;

                rightArrowPos.X = campaignWindowPos.X + 157;
                rightArrowPos.Y = campaignWindowPos.Y + 138;

                playCampaignButtonPos.X = campaignWindowPos.X - 70;
                playCampaignButtonPos.Y = campaignWindowPos.Y + 180;

                // A zero origin turns mainWindowPos into the window's top-left corner, 396 px left
                // and 224 px up from the campaign centre. The buttons then sit 11 px inside it; at
                // 1280x720 that puts the window at (244,136) and the campaign button at (255,147).
                mainWindowOrigin = new Vector2(0, 0);
                mainWindowPos.X = campaignWindowPos.X - 396;
                mainWindowPos.Y = campaignWindowPos.Y - 224;

                campaignButtonPos.X = mainWindowPos.X + 11;
                campaignButtonPos.Y = mainWindowPos.Y + 11;

                optionsButtonPos.X = campaignButtonPos.X;
                optionsButtonPos.Y = campaignButtonPos.Y + 30;

                creditsButtonPos.X = optionsButtonPos.X;
                creditsButtonPos.Y = optionsButtonPos.Y + 30;

                exitButtonPos.X = creditsButtonPos.X;
                exitButtonPos.Y = creditsButtonPos.Y + 50;

                draw.Draw(campaignWindow, campaignWindowPos, null, MENUCOLOR, 0, campaignWindowOrigin, 1.0f, SpriteEffects.None, 0.0f);

                draw.Draw(lightShip3_4, lightShip3_4Pos, MENUBUTTONCOLOR);

                draw.Draw(leftArrow, leftArrowPos, (MENUBUTTONCOLOR));
                draw.Draw(rightArrow, rightArrowPos, (MENUBUTTONCOLOR));

                draw.Draw(playCampaignButton, playCampaignButtonPos, (MENUBUTTONCOLOR));

                // Each flash overlay is tinted black, with its alpha read from its own field,
                // which this method never changes.
                draw.Draw(arrowButtonFlash, leftArrowPos, new Color((byte)0, (byte)0, (byte)0, leftArrowFlashAlpha));
                draw.Draw(arrowButtonFlash, rightArrowPos, new Color((byte)0, (byte)0, (byte)0, rightArrowFlashAlpha));

                draw.Draw(buttonFlash, playCampaignButtonPos, new Color((byte)0, (byte)0, (byte)0, playerCampaignFlashAlpha));
            }

            // The main window keeps a centred origin but moves 315 px left and 145 px up. The
            // buttons use -68 rather than -70 from its centre.
            if (atOptionsMenu == true)
            {
                mainWindowPos.X = (screenWidth / 2) - 315;
                mainWindowPos.Y = (screenHeight / 2) - 145;
                mainWindowOrigin = new Vector2(mainWindow.Width / 2, mainWindow.Height / 2);

                campaignButtonPos.X = mainWindowPos.X - 70;
                campaignButtonPos.Y = mainWindowPos.Y - 68;

                optionsButtonPos.X = campaignButtonPos.X;
                optionsButtonPos.Y = campaignButtonPos.Y + 30;

                creditsButtonPos.X = optionsButtonPos.X;
                creditsButtonPos.Y = optionsButtonPos.Y + 30;

                exitButtonPos.X = creditsButtonPos.X;
                exitButtonPos.Y = creditsButtonPos.Y + 50;

                // The options window is centred horizontally and sits 49 px above the screen
                // centre; every options widget is offset from that point.
                optionsWindowPos.X = screenWidth / 2;
                optionsWindowPos.Y = (screenHeight / 2) - 49;

                optionsWindowOrigin.X = optionsWindow.Width / 2;
                optionsWindowOrigin.Y = optionsWindow.Height / 2;

                resPos.X = optionsWindowPos.X + 70;
                resPos.Y = optionsWindowPos.Y - 115;

                sfxVolumeBarPos.X = optionsWindowPos.X + 110;
                sfxVolumeBarPos.Y = optionsWindowPos.Y - 83;

                // The SFX arrows bracket the bar: the left one is 24 px before the bar and the
                // right one 88 px after the left one. With the window at x=640, the bar is at 750,
                // the left arrow at 726 and the right arrow at 814.
                sfxLeftArrowPos.X = sfxVolumeBarPos.X - 24;
                sfxLeftArrowPos.Y = sfxVolumeBarPos.Y - 1;

                sfxRightArrowPos.X = sfxLeftArrowPos.X + 88;
                sfxRightArrowPos.Y = sfxLeftArrowPos.Y;

                musicVolumeBarPos.X = sfxVolumeBarPos.X;
                musicVolumeBarPos.Y = sfxVolumeBarPos.Y + 32;

                musicLeftArrowPos.X = musicVolumeBarPos.X - 24;
                musicLeftArrowPos.Y = musicVolumeBarPos.Y - 1;

                // Computing this from sfxLeftArrowPos gives the same X as musicLeftArrowPos + 88,
                // because both left arrows share the bar's X minus 24.
                musicRightArrowPos.X = sfxLeftArrowPos.X + 88;
                musicRightArrowPos.Y = musicVolumeBarPos.Y;

                difficultyPos.Y = musicVolumeBarPos.Y + 45;

                // The label is chosen by exact float equality against 1.0, EASYDIFFICULTY and
                // HARDDIFFICULTY. Each label gets its own small X nudge. If the multiplier matches
                // none of them, difficulty and difficultyPos.X keep the values from an earlier
                // frame.
                if (playerWeaponDifficultyMultiplier == 1.0f)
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

                // This overwrites the position computed above, so the player 1 controls button and
                // its flash overlay are drawn at the save-changes position.
                player1ControlsButtonPos = saveChangesButtonPos;

                // The six key-binding buttons form a column 34 px right of the controls window
                // centre, at Y offsets -96, -63, -27, 7, 41 and 74. When the controls window is
                // closed these positions keep their last values.
                if (atControlsMenu == true)
                {
                    controlsWindowPos.X = optionsWindowPos.X + 50;
                    controlsWindowPos.Y = optionsWindowPos.Y + 50;
                    controlsWindowOrigin.X = (controlsWindow.Width / 2);
                    controlsWindowOrigin.Y = (controlsWindow.Height / 2);

                    controlsDoneButtonPos.X = controlsWindowPos.X - 70;
                    controlsDoneButtonPos.Y = controlsWindowPos.Y + 120;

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

                draw.Draw(optionsWindow, optionsWindowPos, null, MENUCOLOR, 0, optionsWindowOrigin, 1.0f, SpriteEffects.None, 0.0f);

                draw.Draw(leftArrow, sfxLeftArrowPos, MENUBUTTONCOLOR);
                draw.Draw(rightArrow, sfxRightArrowPos, MENUBUTTONCOLOR);

                draw.Draw(leftArrow, musicLeftArrowPos, MENUBUTTONCOLOR);
                draw.Draw(rightArrow, musicRightArrowPos, MENUBUTTONCOLOR);

                // The bar is scaled only horizontally by the volume value: 0 gives zero width and
                // 1 gives the full texture width.
                draw.Draw(volumeBar, sfxVolumeBarPos, null, MENUBUTTONCOLOR, 0, Vector2.Zero, new Vector2(sfxVolume, 1), SpriteEffects.None, 0.0f);
                draw.Draw(volumeBar, musicVolumeBarPos, null, MENUBUTTONCOLOR, 0, Vector2.Zero, new Vector2(musicVolume, 1), SpriteEffects.None, 0.0f);

                // Shows the current screen size, e.g. " 1280x720 (Desktop)".
                draw.DrawString(spriteFont12, " " + screenWidth + "x" + screenHeight + " (Desktop)", resPos, Color.White);

                draw.DrawString(spriteFont12, difficulty, difficultyPos, Color.White);

                draw.Draw(leftArrow, difficultyLeftArrowPos, MENUBUTTONCOLOR);
                draw.Draw(rightArrow, difficultyRightArrowPos, MENUBUTTONCOLOR);

                draw.Draw(player1ControlsButton, player1ControlsButtonPos, MENUBUTTONCOLOR);

                if (atControlsMenu == true)
                {
                    // Key names come from the key values' ToString. A key whose name is "Select"
                    // shows "PRESS ANY KEY" while any selecting flag is set, and blank text
                    // otherwise. The trailing spaces are part of the text that is measured for
                    // centring.
                    string upKeyString = upKey.ToString();
                    string downKeyString = downKey.ToString();
                    string leftKeyString = leftKey.ToString();
                    string rightKeyString = rightKey.ToString();
                    string cloakKeyString = cloakKey.ToString();
                    string speedKeyString = speedKey.ToString();

                    string displaySelect;

                    if (selectingUpControl == true || selectingDownControl == true || selectingRightControl == true
                                      || selectingLeftControl == true || selectingCloakControl == true || selectingSpeedControl == true)
                    {
                        displaySelect = "PRESS ANY KEY     ";
                    }
                    else
                    {
                        displaySelect = "";
                    }
                    if (upKeyString == "Select")
                    {
                        upKeyString = displaySelect;
                    }
                    if (downKeyString == "Select")
                    {
                        downKeyString = displaySelect;
                    }
                    if (leftKeyString == "Select")
                    {
                        leftKeyString = displaySelect;
                    }
                    if (rightKeyString == "Select")
                    {
                        rightKeyString = displaySelect;
                    }
                    if (cloakKeyString == "Select")
                    {
                        cloakKeyString = displaySelect;
                    }
                    if (speedKeyString == "Select")
                    {
                        speedKeyString = displaySelect;
                    }
                    draw.Draw(controlsWindow, controlsWindowPos, null, MENUCOLOR, 0, controlsWindowOrigin, 1.0f, SpriteEffects.None, 0.0f);

                    draw.Draw(blankButton, moveUpButtonPos, MENUBUTTONCOLOR);
                    draw.Draw(blankButton, moveDownButtonPos, MENUBUTTONCOLOR);
                    draw.Draw(blankButton, moveLeftButtonPos, MENUBUTTONCOLOR);
                    draw.Draw(blankButton, moveRightButtonPos, MENUBUTTONCOLOR);
                    draw.Draw(blankButton, toggleCloakButtonPos, MENUBUTTONCOLOR);
                    draw.Draw(blankButton, toggleAfterburnersButtonPos, MENUBUTTONCOLOR);

                    draw.Draw(doneButton, controlsDoneButtonPos, MENUBUTTONCOLOR);

                    // Each label is drawn twice: a black copy 1 px right and 1 px down, then a
                    // white copy over it, which gives a drop shadow. The text is centred by taking
                    // half the button width minus half of CalculateStringSize(10, 1, text).
                    draw.DrawString(spriteFont10, upKeyString, moveUpButtonPos + new Vector2((blankButton.Width / 2) + 1 - (CalculateStringSize(10, 1, upKeyString)/2), 5), Color.Black);
                    draw.DrawString(spriteFont10, upKeyString, moveUpButtonPos + new Vector2(blankButton.Width / 2 - (CalculateStringSize(10, 1, upKeyString)/2), 4), Color.White);

                    draw.DrawString(spriteFont10, leftKeyString, moveLeftButtonPos + new Vector2((blankButton.Width / 2) + 1 - (CalculateStringSize(10, 1, leftKeyString)/2), 5), Color.Black);
                    draw.DrawString(spriteFont10, leftKeyString, moveLeftButtonPos + new Vector2(blankButton.Width / 2 - (CalculateStringSize(10, 1, leftKeyString)/2), 4), Color.White);

                    draw.DrawString(spriteFont10, rightKeyString, moveRightButtonPos + new Vector2((blankButton.Width / 2) + 1 - (CalculateStringSize(10, 1, rightKeyString)/2), 5), Color.Black);
                    draw.DrawString(spriteFont10, rightKeyString, moveRightButtonPos + new Vector2(blankButton.Width / 2 - (CalculateStringSize(10, 1, rightKeyString)/2), 4), Color.White);

                    draw.DrawString(spriteFont10, downKeyString, moveDownButtonPos + new Vector2((blankButton.Width / 2) + 1 - (CalculateStringSize(10, 1, downKeyString)/2), 5), Color.Black);
                    draw.DrawString(spriteFont10, downKeyString, moveDownButtonPos + new Vector2(blankButton.Width / 2 - (CalculateStringSize(10, 1, downKeyString)/2), 4), Color.White);

                    draw.DrawString(spriteFont10, cloakKeyString, toggleCloakButtonPos + new Vector2((blankButton.Width / 2) + 1 - (CalculateStringSize(10, 1, cloakKeyString) / 2), 5), Color.Black);
                    draw.DrawString(spriteFont10, cloakKeyString, toggleCloakButtonPos + new Vector2(blankButton.Width / 2 - (CalculateStringSize(10, 1, cloakKeyString))/2, 4), Color.White);

                    draw.DrawString(spriteFont10, speedKeyString, toggleAfterburnersButtonPos + new Vector2((blankButton.Width / 2) + 1 - (CalculateStringSize(10, 1, speedKeyString) / 2), 5), Color.Black);
                    draw.DrawString(spriteFont10, speedKeyString, toggleAfterburnersButtonPos + new Vector2(blankButton.Width / 2 - (CalculateStringSize(10, 1, speedKeyString)/2), 4), Color.White);
                }

                // These overlays come after the options contents so they cover them. The six
                // controls-button overlays are drawn even when the controls window is closed, at
                // the last computed positions.
                draw.Draw(arrowButtonFlash, sfxLeftArrowPos, new Color((byte)0, (byte)0, (byte)0, sfxLeftArrowFlashAlpha));
                draw.Draw(arrowButtonFlash, sfxRightArrowPos, new Color((byte)0, (byte)0, (byte)0, sfxRightArrowFlashAlpha));

                draw.Draw(arrowButtonFlash, musicLeftArrowPos, new Color((byte)0, (byte)0, (byte)0, musicLeftArrowFlashAlpha));
                draw.Draw(arrowButtonFlash, musicRightArrowPos, new Color((byte)0, (byte)0, (byte)0, musicRightArrowFlashAlpha));

                draw.Draw(arrowButtonFlash, difficultyLeftArrowPos, new Color((byte)0, (byte)0, (byte)0, difficultyLeftArrowFlashAlpha));
                draw.Draw(arrowButtonFlash, difficultyRightArrowPos, new Color((byte)0, (byte)0, (byte)0, difficultyRightArrowFlashAlpha));
                
                draw.Draw(buttonFlash, player1ControlsButtonPos, new Color((byte)0, (byte)0, (byte)0, player1ControlsFlashAlpha));
                draw.Draw(buttonFlash, player2ControlsButtonPos, new Color((byte)0, (byte)0, (byte)0, player2ControlsFlashAlpha));
                draw.Draw(buttonFlash, saveChangesButtonPos, new Color((byte)0, (byte)0, (byte)0, saveChangesFlashAlpha));
                draw.Draw(buttonFlash, controlsDoneButtonPos, new Color((byte)0, (byte)0, (byte)0, controlsDoneFlashAlpha));

                draw.Draw(buttonFlash, moveUpButtonPos, new Color((byte)0, (byte)0, (byte)0, controlsUpFlashAlpha));
                draw.Draw(buttonFlash, moveDownButtonPos, new Color((byte)0, (byte)0, (byte)0, controlsDownFlashAlpha));
                draw.Draw(buttonFlash, moveLeftButtonPos, new Color((byte)0, (byte)0, (byte)0, controlsLeftFlashAlpha));
                draw.Draw(buttonFlash, moveRightButtonPos, new Color((byte)0, (byte)0, (byte)0, controlsRightFlashAlpha));
                draw.Draw(buttonFlash, toggleCloakButtonPos, new Color((byte)0, (byte)0, (byte)0, controlsCloakFlashAlpha));
                draw.Draw(buttonFlash, toggleAfterburnersButtonPos, new Color((byte)0, (byte)0, (byte)0, controlsSpeedFlashAlpha));
            }

            // The achievements window reuses the creditsWindowPos and creditsWindowOrigin fields.
            // Its centre, at mainWindowPos + (315, 96), works out to (screenWidth/2,
            // screenHeight/2 - 49), the same spot as the options window.
            if (atAchievementsMenu == true)
            {
                mainWindowPos.X = (screenWidth / 2) - 315;
                mainWindowPos.Y = (screenHeight / 2) - 145;
                mainWindowOrigin = new Vector2(mainWindow.Width / 2, mainWindow.Height / 2);

                campaignButtonPos.X = mainWindowPos.X - 70;
                campaignButtonPos.Y = mainWindowPos.Y - 68;

                optionsButtonPos.X = campaignButtonPos.X;
                optionsButtonPos.Y = campaignButtonPos.Y + 30;

                creditsButtonPos.X = optionsButtonPos.X;
                creditsButtonPos.Y = optionsButtonPos.Y + 30;

                exitButtonPos.X = creditsButtonPos.X;
                exitButtonPos.Y = creditsButtonPos.Y + 50;

                creditsWindowPos.X = mainWindowPos.X + 315;
                creditsWindowPos.Y = mainWindowPos.Y + 96;

                creditsWindowOrigin.X = (achievementsMenu.Width / 2);
                creditsWindowOrigin.Y = (achievementsMenu.Height / 2);

                draw.Draw(achievementsMenu, creditsWindowPos, null, MENUCOLOR, 0, creditsWindowOrigin, 1.0f, SpriteEffects.None, 0.0f);

                // Needs achievements and achievementsUnlocked to hold at least ACHIEVEMENTAMOUNT
                // entries. Rows start 115 px above the window centre and are 16 px apart, so row 3
                // sits 67 px above it. Locked entries use the button colour; unlocked ones use
                // white at alpha 150, with a strike-through 10 px further left and 10 px lower,
                // stretched 1.5 times wide.
                for (int i = 0; i < ACHIEVEMENTAMOUNT; i++)
                {
                    if (achievementsUnlocked[i] == false)
                    {
                        draw.DrawString(spriteFont12, achievements[i], new Vector2(creditsWindowPos.X - 170, (creditsWindowPos.Y - 115) + (i * 16)), MENUBUTTONCOLOR);
                    }
                    else if (achievementsUnlocked[i] == true)
                    {
                        draw.DrawString(spriteFont12, achievements[i], new Vector2(creditsWindowPos.X - 170, (creditsWindowPos.Y - 115) + (i * 16)), new Color(255,255,255,150));
                        draw.Draw(strikeThru, new Vector2(creditsWindowPos.X - 180, (creditsWindowPos.Y - 105) + (i * 16)), null, MENUCOLOR, 0, Vector2.Zero, new Vector2(1.5f, 1), SpriteEffects.None, 0.0f);
                    }
                }
            }

            // Drawn last in call order, so the main window and its buttons overlay any submenu
            // window. The button at campaignButtonPos shows the resume texture, and the one at
            // creditsButtonPos shows the achievements texture.
            draw.Draw(mainWindow, mainWindowPos, null, MENUCOLOR, 0, mainWindowOrigin, 1.0f, SpriteEffects.None, 0.0f);

            draw.Draw(resumeButton, campaignButtonPos, MENUBUTTONCOLOR);

            draw.Draw(optionsButton, optionsButtonPos, MENUBUTTONCOLOR);
            draw.Draw(achievementsButton, creditsButtonPos, MENUBUTTONCOLOR);
            draw.Draw(endGameButton, exitButtonPos, MENUBUTTONCOLOR);


            // Flash overlays for the four main buttons, using the same black-tint alpha scheme as
            // the submenu overlays.
            draw.Draw(buttonFlash, campaignButtonPos, new Color((byte)0, (byte)0, (byte)0, campaignFlashAlpha));
            draw.Draw(buttonFlash, optionsButtonPos, new Color((byte)0, (byte)0, (byte)0, optionsFlashAlpha));
            draw.Draw(buttonFlash, creditsButtonPos, new Color((byte)0, (byte)0, (byte)0, achievementsFlashAlpha));
            draw.Draw(buttonFlash, exitButtonPos, new Color((byte)0, (byte)0, (byte)0, exitFlashAlpha));
        }

        /// <summary>
        /// Recomputes the sheet layout on every call from the screen centre. The done button sits
        /// 80 px right and 125 px down, and the ship icon's top-left corner sits 200 px left and
        /// 152 px up.
        /// </summary>
        protected void DrawCharacterSheet()
        {
            characterSheetWindowPos.X = screenWidth / 2;
            characterSheetWindowPos.Y = (screenHeight / 2);

            characterSheetWindowOrigin.X = characterSheetWindow.Width / 2;
            characterSheetWindowOrigin.Y = characterSheetWindow.Height / 2;

            characterSheetDonePos.X = characterSheetWindowPos.X + 80;
            characterSheetDonePos.Y = characterSheetWindowPos.Y + 125;

            characterSheetShipIconPos.X = characterSheetWindowPos.X - 200;
            characterSheetShipIconPos.Y = characterSheetWindowPos.Y - 152;

            // The ship class name is drawn 155 px left and 145 px up from the window centre, in
            // the largest font.
            Vector2 nameOffset = characterSheetWindowPos + new Vector2(-155, -145);

            draw.Draw(characterSheetWindow, characterSheetWindowPos, null, MENUBUTTONCOLOR, 0, characterSheetWindowOrigin, 1.0f, SpriteEffects.None, 0.0f); 
            draw.DrawString(spriteFont26, shipClass, nameOffset, Color.White);
            // The weapon names sit 74 px and 37 px above centre, at the same left margin as the
            // upgrade list.
            draw.DrawString(spriteFont10, PlayerOne.PrimaryWeapon, characterSheetWindowPos + new Vector2(-150, -74), Color.White);
            draw.DrawString(spriteFont10, PlayerOne.SecondaryWeapon, characterSheetWindowPos + new Vector2(-150, -37), Color.White);

            // i takes the even values 0 to 18, giving ten rows that read p1Upgrades[0] to [19], so
            // the array needs at least 20 entries. The row offset 5 + 7*i puts rows 14 px apart;
            // for example, i = 4 draws entries 4 and 5 at 33 px below centre.
            for (int i = 0; i <= 18; i = i + 2)
            {
                draw.DrawString(spriteFont7pt5, p1Upgrades[i], characterSheetWindowPos + new Vector2(-150, 5 + (7*i)), Color.White);
                draw.DrawString(spriteFont7pt5, p1Upgrades[i + 1], characterSheetWindowPos + new Vector2(0, 5 + (7*i)), Color.White);
            }

            draw.Draw(doneButton, characterSheetDonePos, REFITMENUBUTTONCOLOR);

            // The three flags are checked on their own, so if more than one is set, several hull
            // icons are drawn at the same spot, with the later calls drawn over the earlier ones.
            // If none is set, no icon is drawn.
            if (newLightShipSelected == true)
            {
                draw.Draw(hull_lightship, characterSheetShipIconPos, null, REFITMENUBUTTONCOLOR, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 1.0f); 
            }
            if (newMediumShipSelected == true)
            {
                draw.Draw(hull_medship, characterSheetShipIconPos, null, REFITMENUBUTTONCOLOR, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 1.0f); 
            }
            if (newHeavyShipSelected == true)
            {
                draw.Draw(hull_heavyship, characterSheetShipIconPos, null, REFITMENUBUTTONCOLOR, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 1.0f); 
            }

            // The done button's flash overlay is drawn after the button so it lies over it.
            draw.Draw(buttonFlash, characterSheetDonePos, new Color((byte)0, (byte)0, (byte)0, characterSheetDoneFlashAlpha));
        }
    }
}
