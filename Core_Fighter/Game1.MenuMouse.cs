/*
 * Turns the current mouse state into menu behaviour for the splash, main, pause, campaign,
 * options, controls, refit and character-sheet screens, all selected by boolean screen flags
 * shared across Game1. A press arms a button by setting its flash alpha to BUTTONFLASHBRIGHTNESS
 * while the cursor is over it, and clears it while the cursor is off it. A release then runs the
 * action of each button whose alpha is still above zero, and afterwards zeroes every alpha, so a
 * click counts only if the button was under the cursor on the last pressed frame. Refit rows work
 * differently: hovering sets a tooltip, pressing picks a row by colour, and that colour decides
 * what the purchase button buys. Leaving a game, from the end-of-demo screen or from the pause
 * menu's exit, writes level and player data through the Save methods before returning to the
 * campaign menu.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Game_Objects;
using Primitives;
using System.Xml.Serialization;

namespace Core_Fighter
{
    public partial class Game1 : Game
    {
        /// <summary>
        /// Expects mouseState to already hold this frame's mouse reading. It returns nothing and
        /// works only by reading and changing Game1 fields. In any one call, the pressed path and
        /// the released path below are exclusive, because they test opposite ButtonState values of
        /// the same reading.
        /// </summary>
        protected void HandleMenuMouse()
        {
            #region End of demo click

            // Tested before and apart from the mouseEnabled check. Any left press anywhere on
            // screen ends the demo, even while a control key is being chosen and the rest of the
            // mouse handling is switched off.
            if (mouseState.LeftButton == ButtonState.Pressed && endOfDemo)
            {
                // Every list, the level, the player and the ship data are written before any state
                // below changes, so the save holds the game exactly as it was when the click
                // arrived.
                SaveAllies(AllyList);
                SaveCollisionBoxes(CollisionBoxList);
                SaveEnemies(EnemyList);
                SaveNodes(NodeList);
                SaveTriggers(TriggerList);
                SaveImmobile(ImmobileList);
                SaveLevel();
                SavePlayer();
                SaveShipClass();
                // The first start point is moved to the player's current position before
                // SaveStarts runs, so the saved starts put the ship where it stood. Doing this
                // after SaveStarts would write the old start instead.
                StartList[0].Position = PlayerOne.Position;
                SaveStarts(StartList);
                SaveUpgradeStrings(p1Upgrades);
                SaveShipUpgrades(shipUpgrades);
                SavePrimaryWeapons(primaryWeapons);
                SaveSecondaryWeapons(secondaryWeapons);

                // Zeroed only after SavePlayer and the start copy above have read the position, so
                // the saved data keeps the real value and only the live object is reset.
                PlayerOne.Position = Vector2.Zero;

                // The cue is stopped and then dropped by setting music to null. From here on, any
                // call on music needs a new cue assigned first, or it throws a
                // NullReferenceException.
                music.Stop(AudioStopOptions.AsAuthored);
                music = null;
                soundBank.PlayCue("click");
                // Restarted only after all the Save calls above have returned.
                gameSavedTimer.RestartTimer();

                // Setting both atMainMenu and atCampaignMenu lands the player on the campaign
                // screen of the main menu. The cursor is shown again because the branches that
                // resume play from the menus hide it.
                atMainMenu = true;
                atCampaignMenu = true;
                isGameStarted = false;
                gameRunning = false;
                atPauseMenu = false;
                IsMouseVisible = true;
                // Cleared last, so this branch runs on one frame only, even if the button stays
                // held over the frames that follow.
                endOfDemo = false;
            }

            #endregion End of demo click

            #region mouseEnabled == true (off while a control key is being chosen)

            // Nothing below runs while mouseEnabled is false. Each controls-binding button clears
            // it, so while a binding is being picked, the mouse can't arm or trigger any other
            // button or start a second binding.
            if (mouseEnabled)
            {
                // Tooltip hover runs on every frame, pressed or not. Each row's hit area is 400 by
                // 12 pixels from its RefitItemPosition, and a row left at Vector2.Zero is skipped.
                // Rows are tested in order, so where rows overlap the later one sets the tooltip.
                // The ammo row is tested after all rows and wins over them. currentTooltip is
                // never cleared in this method, so it keeps the last text hovered.
                if (atRefitMenu && atRefitPrimaryMenu)
                {
                    // primaryIndex maps the visible slot i to an index into primaryWeapons, so the
                    // row on screen and the catalogue entry it shows can differ in position.
                    for (int i = 0; i < REFITITEMAMOUNT; i++)
                        if (GetIsPointInsideRect(mouseState.X, mouseState.Y, RefitItemPosition[i], 400f, 12f) &&
                            RefitItemPosition[i] != Vector2.Zero)
                            currentTooltip = primaryWeapons[primaryIndex[i]].Tooltip;
                    if (GetIsPointInsideRect(mouseState.X, mouseState.Y, refitAmmoPos, 400f, 12f))
                        currentTooltip = AMMOTOOLTIP;
                }
                // Same hover rule as the primary list, using secondaryIndex to reach
                // secondaryWeapons. This list has no ammo row.
                if (atRefitMenu && atRefitSecondaryMenu)
                {
                    for (int i = 0; i < REFITITEMAMOUNT; i++)
                        if (GetIsPointInsideRect(mouseState.X, mouseState.Y, RefitItemPosition[i], 400f, 12f) &&
                            RefitItemPosition[i] != Vector2.Zero)
                            currentTooltip = secondaryWeapons[secondaryIndex[i]].Tooltip;
                }
                // Same hover rule again, with upgradeIndex mapping each slot to an entry of
                // shipUpgrades.
                if (atRefitMenu && atRefitUpgradeMenu)
                {
                    for (int i = 0; i < REFITITEMAMOUNT; i++)
                        if (GetIsPointInsideRect(mouseState.X, mouseState.Y, RefitItemPosition[i], 400f, 12f) &&
                            RefitItemPosition[i] != Vector2.Zero)
                            currentTooltip = shipUpgrades[upgradeIndex[i]].Tooltip;
                }

                // Pressed path. It only arms buttons, picks refit rows and moves the ship
                // selector. No button action runs here, so holding the button over many frames
                // just keeps re-arming.
                if (mouseState.LeftButton == ButtonState.Pressed)
                {
                    #region Left button pressed

                    // if user has seen splash screen, go to top screen
                    if (atSplashScreen)
                    {
                        // Any press, anywhere, leaves the splash screen for the background screen.
                        atSplashScreen = false;
                        atBackground = true;
                    }

                    // don't set these unless we're in neither the overwrite window or the controls menu
                    if (!atOverwriteWindow && !atControlsMenu && mouseReleasedAtMainMenu)
                    {
                        // Modal gate for the pairs that follow: while the overwrite or controls
                        // pop-up is open, none of the buttons behind it can be armed, and
                        // mouseReleasedAtMainMenu must also be true. Each pair sets the alpha when
                        // the cursor is inside the button's texture-sized rectangle and zeroes it
                        // when it is outside. Zeroing on the outside case is what lets a user
                        // cancel a click by dragging off the button before releasing. When the
                        // screen flag is false, neither branch runs and the alpha keeps its value.
                        if (atMainMenu && GetIsPointInsideRect(mouseState.X, mouseState.Y, campaignButtonPos, campaignButton.Width, campaignButton.Height))
                            campaignFlashAlpha = BUTTONFLASHBRIGHTNESS;
                        else if (atMainMenu && !GetIsPointInsideRect(mouseState.X, mouseState.Y, campaignButtonPos, campaignButton.Width, campaignButton.Height))
                            campaignFlashAlpha = 0;

                        // pause menu campaign button doubles as continue button
                        if (atPauseMenu && GetIsPointInsideRect(mouseState.X, mouseState.Y, campaignButtonPos, campaignButton.Width, campaignButton.Height))
                            campaignFlashAlpha = BUTTONFLASHBRIGHTNESS;
                        else if (atPauseMenu && !GetIsPointInsideRect(mouseState.X, mouseState.Y, campaignButtonPos, campaignButton.Width, campaignButton.Height))
                            campaignFlashAlpha = 0;
                        // The options button is armed from both the main menu and the pause menu.
                        // Its release action checks neither flag, so it opens the options screen
                        // from either.
                        if (atMainMenu && GetIsPointInsideRect(mouseState.X, mouseState.Y, optionsButtonPos, optionsButton.Width, optionsButton.Height))
                            optionsFlashAlpha = BUTTONFLASHBRIGHTNESS;
                        else if (atMainMenu && !GetIsPointInsideRect(mouseState.X, mouseState.Y, optionsButtonPos, optionsButton.Width, optionsButton.Height))
                            optionsFlashAlpha = 0;
                        if (atPauseMenu && GetIsPointInsideRect(mouseState.X, mouseState.Y, optionsButtonPos, optionsButton.Width, optionsButton.Height))
                            optionsFlashAlpha = BUTTONFLASHBRIGHTNESS;
                        else if (atPauseMenu && !GetIsPointInsideRect(mouseState.X, mouseState.Y, optionsButtonPos, optionsButton.Width, optionsButton.Height))
                            optionsFlashAlpha = 0;
                        // Credits and buy are armed only on the main menu. On the pause menu the
                        // same screen area belongs to the achievements button below.
                        if (atMainMenu && GetIsPointInsideRect(mouseState.X, mouseState.Y, creditsButtonPos, creditsButton.Width, creditsButton.Height))
                            creditsFlashAlpha = BUTTONFLASHBRIGHTNESS;
                        else if (atMainMenu && !GetIsPointInsideRect(mouseState.X, mouseState.Y, creditsButtonPos, creditsButton.Width, creditsButton.Height))
                            creditsFlashAlpha = 0;
                        if (atMainMenu && GetIsPointInsideRect(mouseState.X, mouseState.Y, buyButtonPos, buyButton.Width, buyButton.Height))
                            buyFlashAlpha = BUTTONFLASHBRIGHTNESS;
                        else if (atMainMenu && !GetIsPointInsideRect(mouseState.X, mouseState.Y, buyButtonPos, buyButton.Width, buyButton.Height))
                            buyFlashAlpha = 0;
                        // On the pause menu the achievements button sits at creditsButtonPos, with
                        // its hit box sized by the achievements texture.
                        if (atPauseMenu && GetIsPointInsideRect(mouseState.X, mouseState.Y, creditsButtonPos, achievementsButton.Width, achievementsButton.Height))
                            achievementsFlashAlpha = BUTTONFLASHBRIGHTNESS;
                        else if (atPauseMenu && !GetIsPointInsideRect(mouseState.X, mouseState.Y, creditsButtonPos, achievementsButton.Width, achievementsButton.Height))
                            achievementsFlashAlpha = 0;
                        // The Play button's alpha is playerCampaignFlashAlpha. Its release action
                        // decides between a new game and the overwrite prompt.
                        if (atCampaignMenu && GetIsPointInsideRect(mouseState.X, mouseState.Y, playCampaignButtonPos, playCampaignButton.Width, playCampaignButton.Height))
                            playerCampaignFlashAlpha = BUTTONFLASHBRIGHTNESS;
                        else if (atCampaignMenu && !GetIsPointInsideRect(mouseState.X, mouseState.Y, playCampaignButtonPos, playCampaignButton.Width, playCampaignButton.Height))
                            playerCampaignFlashAlpha = 0;
                        // Armed even when there is no saved game to continue. The release action
                        // is what checks currentLevel.
                        if (atCampaignMenu && GetIsPointInsideRect(mouseState.X, mouseState.Y, continueButtonPos, continueButton.Width, continueButton.Height))
                            continueFlashAlpha = BUTTONFLASHBRIGHTNESS;
                        else if (atCampaignMenu && !GetIsPointInsideRect(mouseState.X, mouseState.Y, continueButtonPos, continueButton.Width, continueButton.Height))
                            continueFlashAlpha = 0;

                        // ship selectors
                        if (atCampaignMenu && GetIsPointInsideRect(mouseState.X, mouseState.Y, lightShipIconPos, lightShipIcon.Width, lightShipIcon.Height))
                        {
                            // The selector frame is placed relative to campaignWindowPos: 116
                            // pixels right for every ship, and 144 above for the light ship. The
                            // medium and heavy rows sit at -56 and +28, each 88 pixels lower than
                            // the one before (-144 + 88 = -56, -56 + 88 = 28). The selection takes
                            // effect on press, not on release, and it is not undone by the reset
                            // on release.
                            shipSelectorPos.X = campaignWindowPos.X + 116;
                            shipSelectorPos.Y = campaignWindowPos.Y - 144;

                            // Exactly one of the three new-ship flags is true after any icon
                            // press. The heavy icon is tested last, so if icons overlapped it
                            // would win.
                            newLightShipSelected = true;
                            newMediumShipSelected = false;
                            newHeavyShipSelected = false;
                        }
                        if (atCampaignMenu && GetIsPointInsideRect(mouseState.X, mouseState.Y, mediumShipIconPos, mediumShipIcon.Width, mediumShipIcon.Height))
                        {
                            shipSelectorPos.X = campaignWindowPos.X + 116;
                            // Medium ship row: 88 pixels below the light ship's -144.
                            shipSelectorPos.Y = campaignWindowPos.Y -56;

                            newLightShipSelected = false;
                            newMediumShipSelected = true;
                            newHeavyShipSelected = false;
                        }
                        if (atCampaignMenu && GetIsPointInsideRect(mouseState.X, mouseState.Y, heavyShipIconPos, heavyShipIcon.Width, heavyShipIcon.Height))
                        {
                            shipSelectorPos.X = campaignWindowPos.X + 116;
                            // Heavy ship row: 88 pixels below the medium ship's -56.
                            shipSelectorPos.Y = campaignWindowPos.Y + 28;

                            newLightShipSelected = false;
                            newMediumShipSelected = false;
                            newHeavyShipSelected = true;
                        }

                        // left & right arrows
                        if (atCampaignMenu && GetIsPointInsideRect(mouseState.X, mouseState.Y, leftArrowPos, leftArrow.Width, leftArrow.Height))
                            leftArrowFlashAlpha = BUTTONFLASHBRIGHTNESS;
                        else if (atCampaignMenu && !GetIsPointInsideRect(mouseState.X, mouseState.Y, leftArrowPos, leftArrow.Width, leftArrow.Height))
                            leftArrowFlashAlpha = 0;
                        if (atCampaignMenu && GetIsPointInsideRect(mouseState.X, mouseState.Y, rightArrowPos, rightArrow.Width, rightArrow.Height))
                            rightArrowFlashAlpha = BUTTONFLASHBRIGHTNESS;
                        else if (atCampaignMenu && !GetIsPointInsideRect(mouseState.X, mouseState.Y, rightArrowPos, rightArrow.Width, rightArrow.Height))
                            rightArrowFlashAlpha = 0;
                        if (atOptionsMenu && GetIsPointInsideRect(mouseState.X, mouseState.Y, saveChangesButtonPos, saveChangesButton.Width, saveChangesButton.Height))
                            saveChangesFlashAlpha = BUTTONFLASHBRIGHTNESS;
                        else if (atOptionsMenu && !GetIsPointInsideRect(mouseState.X, mouseState.Y, saveChangesButtonPos, saveChangesButton.Width, saveChangesButton.Height))
                            saveChangesFlashAlpha = 0;
                        if (atOptionsMenu && GetIsPointInsideRect(mouseState.X, mouseState.Y, player1ControlsButtonPos, player1ControlsButton.Width, player1ControlsButton.Height))
                            player1ControlsFlashAlpha = BUTTONFLASHBRIGHTNESS;
                        else if (atOptionsMenu && !GetIsPointInsideRect(mouseState.X, mouseState.Y, player1ControlsButtonPos, player1ControlsButton.Width, player1ControlsButton.Height))
                            player1ControlsFlashAlpha = 0;
                        if (atOptionsMenu && GetIsPointInsideRect(mouseState.X, mouseState.Y, player2ControlsButtonPos, player2ControlsButton.Width, player2ControlsButton.Height))
                            player2ControlsFlashAlpha = BUTTONFLASHBRIGHTNESS;
                        else if (atOptionsMenu && !GetIsPointInsideRect(mouseState.X, mouseState.Y, player2ControlsButtonPos, player2ControlsButton.Width, player2ControlsButton.Height))
                            player2ControlsFlashAlpha = 0;
                        // Each of the six option arrows, right-pointing ones included, takes its
                        // hit box size from leftArrow. The arrows therefore share one size, and
                        // only their positions differ.
                        if (atOptionsMenu && GetIsPointInsideRect(mouseState.X, mouseState.Y, sfxLeftArrowPos, leftArrow.Width, leftArrow.Height))
                            sfxLeftArrowFlashAlpha = BUTTONFLASHBRIGHTNESS;
                        else if (atOptionsMenu && !GetIsPointInsideRect(mouseState.X, mouseState.Y, sfxLeftArrowPos, leftArrow.Width, leftArrow.Height))
                            sfxLeftArrowFlashAlpha = 0;
                        if (atOptionsMenu && GetIsPointInsideRect(mouseState.X, mouseState.Y, sfxRightArrowPos, leftArrow.Width, leftArrow.Height))
                            sfxRightArrowFlashAlpha = BUTTONFLASHBRIGHTNESS;
                        else if (atOptionsMenu && !GetIsPointInsideRect(mouseState.X, mouseState.Y, sfxRightArrowPos, leftArrow.Width, leftArrow.Height))
                            sfxRightArrowFlashAlpha = 0;
                        if (atOptionsMenu && GetIsPointInsideRect(mouseState.X, mouseState.Y, musicLeftArrowPos, leftArrow.Width, leftArrow.Height))
                            musicLeftArrowFlashAlpha = BUTTONFLASHBRIGHTNESS;
                        else if (atOptionsMenu && !GetIsPointInsideRect(mouseState.X, mouseState.Y, musicLeftArrowPos, leftArrow.Width, leftArrow.Height))
                            musicLeftArrowFlashAlpha = 0;
                        if (atOptionsMenu && GetIsPointInsideRect(mouseState.X, mouseState.Y, musicRightArrowPos, leftArrow.Width, leftArrow.Height))
                            musicRightArrowFlashAlpha = BUTTONFLASHBRIGHTNESS;
                        else if (atOptionsMenu && !GetIsPointInsideRect(mouseState.X, mouseState.Y, musicRightArrowPos, leftArrow.Width, leftArrow.Height))
                            musicRightArrowFlashAlpha = 0;
                        // The difficulty arrows use the same arm-and-clear pair. Their release
                        // actions step through the multiplier values, so one click moves one step.
                        if (atOptionsMenu && GetIsPointInsideRect(mouseState.X, mouseState.Y, difficultyLeftArrowPos, leftArrow.Width, leftArrow.Height))
                            difficultyLeftArrowFlashAlpha = BUTTONFLASHBRIGHTNESS;
                        else if (atOptionsMenu && !GetIsPointInsideRect(mouseState.X, mouseState.Y, difficultyLeftArrowPos, leftArrow.Width, leftArrow.Height))
                            difficultyLeftArrowFlashAlpha = 0;
                        if (atOptionsMenu && GetIsPointInsideRect(mouseState.X, mouseState.Y, difficultyRightArrowPos, leftArrow.Width, leftArrow.Height))
                            difficultyRightArrowFlashAlpha = BUTTONFLASHBRIGHTNESS;
                        else if (atOptionsMenu && !GetIsPointInsideRect(mouseState.X, mouseState.Y, difficultyRightArrowPos, leftArrow.Width, leftArrow.Height))
                            difficultyRightArrowFlashAlpha = 0;

                        // exit button
                        if (atMainMenu && GetIsPointInsideRect(mouseState.X, mouseState.Y, exitButtonPos, exitButton.Width, exitButton.Height))
                            exitFlashAlpha = BUTTONFLASHBRIGHTNESS;
                        else if (atMainMenu && !GetIsPointInsideRect(mouseState.X, mouseState.Y, exitButtonPos, exitButton.Width, exitButton.Height))
                            exitFlashAlpha = 0;
                        // The main and pause menus share exitFlashAlpha and exitButtonPos. On
                        // release, the menu flag decides whether the game quits outright or saves
                        // and returns to the menu.
                        if (atPauseMenu && GetIsPointInsideRect(mouseState.X, mouseState.Y, exitButtonPos, exitButton.Width, exitButton.Height))
                            exitFlashAlpha = BUTTONFLASHBRIGHTNESS;
                        else if (atPauseMenu && !GetIsPointInsideRect(mouseState.X, mouseState.Y, exitButtonPos, exitButton.Width, exitButton.Height))
                            exitFlashAlpha = 0;
                    }

                    // overwrite pop-up
                    if (atCampaignMenu && atOverwriteWindow && GetIsPointInsideRect(mouseState.X, mouseState.Y, overwriteNoPos, noButton.Width, noButton.Height))
                        overwriteNoFlashAlpha = BUTTONFLASHBRIGHTNESS;
                    else if (atCampaignMenu && atOverwriteWindow && !GetIsPointInsideRect(mouseState.X, mouseState.Y, overwriteNoPos, noButton.Width, noButton.Height))
                        overwriteNoFlashAlpha = 0;
                    // These pop-up buttons sit outside the modal gate above, so they stay live
                    // while the overwrite window is open. Both overwrite buttons, No above and Yes
                    // here, need atCampaignMenu and atOverwriteWindow together.
                    if (atCampaignMenu && atOverwriteWindow && GetIsPointInsideRect(mouseState.X, mouseState.Y, overwriteYesPos, yesButton.Width, yesButton.Height))
                        overwriteYesFlashAlpha = BUTTONFLASHBRIGHTNESS;
                    else if (atCampaignMenu && atOverwriteWindow && !GetIsPointInsideRect(mouseState.X, mouseState.Y, overwriteYesPos, yesButton.Width, yesButton.Height))
                        overwriteYesFlashAlpha = 0;

                    // controls pop-up
                    if (atControlsMenu)
                    {
                        // Controls pop-up buttons require both atControlsMenu and atOptionsMenu.
                        // Every binding button takes its hit box size from doneButton, so all of
                        // them share one size.
                        if (atOptionsMenu && GetIsPointInsideRect(mouseState.X, mouseState.Y, controlsDoneButtonPos, doneButton.Width, doneButton.Height))
                            controlsDoneFlashAlpha = BUTTONFLASHBRIGHTNESS;
                        else if (atOptionsMenu && !GetIsPointInsideRect(mouseState.X, mouseState.Y, controlsDoneButtonPos, doneButton.Width, doneButton.Height))
                            controlsDoneFlashAlpha = 0;
                        // The hover arms the button only. The binding itself starts on release,
                        // where mouseEnabled is switched off until the binding ends.
                        if (atOptionsMenu && GetIsPointInsideRect(mouseState.X, mouseState.Y, moveUpButtonPos, doneButton.Width, doneButton.Height))
                            controlsUpFlashAlpha = BUTTONFLASHBRIGHTNESS;
                        else if (atOptionsMenu && !GetIsPointInsideRect(mouseState.X, mouseState.Y, moveUpButtonPos, doneButton.Width, doneButton.Height))
                            controlsUpFlashAlpha = 0;
                        if (atOptionsMenu && GetIsPointInsideRect(mouseState.X, mouseState.Y, moveDownButtonPos, doneButton.Width, doneButton.Height))
                            controlsDownFlashAlpha = BUTTONFLASHBRIGHTNESS;
                        else if (atOptionsMenu && !GetIsPointInsideRect(mouseState.X, mouseState.Y, moveDownButtonPos, doneButton.Width, doneButton.Height))
                            controlsDownFlashAlpha = 0;
                        if (atOptionsMenu && GetIsPointInsideRect(mouseState.X, mouseState.Y, moveLeftButtonPos, doneButton.Width, doneButton.Height))
                            controlsLeftFlashAlpha = BUTTONFLASHBRIGHTNESS;
                        else if (atOptionsMenu && !GetIsPointInsideRect(mouseState.X, mouseState.Y, moveLeftButtonPos, doneButton.Width, doneButton.Height))
                            controlsLeftFlashAlpha = 0;
                        if (atOptionsMenu && GetIsPointInsideRect(mouseState.X, mouseState.Y, moveRightButtonPos, doneButton.Width, doneButton.Height))
                            controlsRightFlashAlpha = BUTTONFLASHBRIGHTNESS;
                        else if (atOptionsMenu && !GetIsPointInsideRect(mouseState.X, mouseState.Y, moveRightButtonPos, doneButton.Width, doneButton.Height))
                            controlsRightFlashAlpha = 0;
                        if (atOptionsMenu && GetIsPointInsideRect(mouseState.X, mouseState.Y, toggleCloakButtonPos, doneButton.Width, doneButton.Height))
                            controlsCloakFlashAlpha = BUTTONFLASHBRIGHTNESS;
                        else if (atOptionsMenu && !GetIsPointInsideRect(mouseState.X, mouseState.Y, toggleCloakButtonPos, doneButton.Width, doneButton.Height))
                            controlsCloakFlashAlpha = 0;
                        // The alpha for the afterburners button is named controlsSpeedFlashAlpha.
                        // It pairs with selectingSpeedControl and speedKey on release.
                        if (atOptionsMenu && GetIsPointInsideRect(mouseState.X, mouseState.Y, toggleAfterburnersButtonPos, doneButton.Width, doneButton.Height))
                            controlsSpeedFlashAlpha = BUTTONFLASHBRIGHTNESS;
                        else if (atOptionsMenu && !GetIsPointInsideRect(mouseState.X, mouseState.Y, toggleAfterburnersButtonPos, doneButton.Width, doneButton.Height))
                            controlsSpeedFlashAlpha = 0;
                    }

                    // refit menu pop-up
                    if (atRefitMenu && GetIsPointInsideRect(mouseState.X, mouseState.Y, refitDoneButtonPos, doneButton.Width, doneButton.Height))
                        refitDoneFlashAlpha = BUTTONFLASHBRIGHTNESS;
                    else if (atRefitMenu && !GetIsPointInsideRect(mouseState.X, mouseState.Y, refitDoneButtonPos, doneButton.Width, doneButton.Height))
                        refitDoneFlashAlpha = 0;
                    // The refit buttons depend only on atRefitMenu, not on mouseReleasedAtMainMenu
                    // or the pop-up flags, so they work from inside gameplay.
                    if (atRefitMenu && GetIsPointInsideRect(mouseState.X, mouseState.Y, refitPurchaseButtonPos, purchaseButton.Width, purchaseButton.Height))
                        refitPurchaseFlashAlpha = BUTTONFLASHBRIGHTNESS;
                    else if (atRefitMenu && !GetIsPointInsideRect(mouseState.X, mouseState.Y, refitPurchaseButtonPos, purchaseButton.Width, purchaseButton.Height))
                        refitPurchaseFlashAlpha = 0;
                    // Primary, Secondary and Upgrades switch which list the rows show. The repair
                    // button further down works whatever list is shown.
                    if (atRefitMenu && GetIsPointInsideRect(mouseState.X, mouseState.Y, refitPrimaryButtonPos, primaryButton.Width, primaryButton.Height))
                        refitPrimaryFlashAlpha = BUTTONFLASHBRIGHTNESS;
                    else if (atRefitMenu && !GetIsPointInsideRect(mouseState.X, mouseState.Y, refitPrimaryButtonPos, primaryButton.Width, primaryButton.Height))
                        refitPrimaryFlashAlpha = 0;
                    if (atRefitMenu && GetIsPointInsideRect(mouseState.X, mouseState.Y, refitSecondaryButtonPos, secondaryButton.Width, secondaryButton.Height))
                        refitSecondaryFlashAlpha = BUTTONFLASHBRIGHTNESS;
                    else if (atRefitMenu && !GetIsPointInsideRect(mouseState.X, mouseState.Y, refitSecondaryButtonPos, secondaryButton.Width, secondaryButton.Height))
                        refitSecondaryFlashAlpha = 0;
                    if (atRefitMenu && GetIsPointInsideRect(mouseState.X, mouseState.Y, refitUpgradesButtonPos, upgradesButton.Width, upgradesButton.Height))
                        refitUpgradesFlashAlpha = BUTTONFLASHBRIGHTNESS;
                    else if (atRefitMenu && !GetIsPointInsideRect(mouseState.X, mouseState.Y, refitUpgradesButtonPos, upgradesButton.Width, upgradesButton.Height))
                        refitUpgradesFlashAlpha = 0;
                    if (atRefitMenu && GetIsPointInsideRect(mouseState.X, mouseState.Y, refitRepairButtonPos, repairButton.Width, repairButton.Height))
                        refitRepairFlashAlpha = BUTTONFLASHBRIGHTNESS;
                    else if (atRefitMenu && !GetIsPointInsideRect(mouseState.X, mouseState.Y, refitRepairButtonPos, repairButton.Width, repairButton.Height))
                        refitRepairFlashAlpha = 0;
                    // Row selection happens on press. A press over row i marks it and turns every
                    // other row white.
                    if (atRefitMenu && atRefitPrimaryMenu)
                    {
                        for (int i = 0; i < REFITITEMAMOUNT; i++)
                            if (GetIsPointInsideRect(mouseState.X, mouseState.Y, RefitItemPosition[i], 400f, 12f) && 
                                RefitItemPosition[i] != Vector2.Zero)
                            {
                                // All rows and the ammo row are first turned white, so at most one
                                // of them is red afterwards.
                                for (int j = 0; j < REFITITEMAMOUNT; j++)
                                    refitSelectionColor[j] = Color.White;
                                // ammoColor also serves as the ammo-row selection flag. White here
                                // means a weapon row is chosen, while the purchase code reads
                                // Color.Red as buying ammo for the primary list and as nothing to
                                // buy for the other lists.
                                ammoColor = Color.White;
                                refitSelectionColor[i] = Color.Red;
                                // refitItemSelected holds the catalogue index reached through
                                // primaryIndex, not the slot number. The purchase code indexes
                                // primaryWeapons directly with it. The secondary and upgrade lists
                                // share this field.
                                refitItemSelected = primaryIndex[i];
                            }
                        // Selecting the ammo row clears every weapon row, so the next primary
                        // purchase buys ammunition.
                        if (GetIsPointInsideRect(mouseState.X, mouseState.Y, refitAmmoPos, 400f, 12f))
                        {
                            for (int i = 0; i < REFITITEMAMOUNT; i++)
                                refitSelectionColor[i] = Color.White;
                            ammoColor = Color.Red;
                        }
                    }
                    // Same selection rule for the secondary list. It stores a secondaryWeapons
                    // index and never turns the ammo row red.
                    if (atRefitMenu && atRefitSecondaryMenu)
                        for (int i = 0; i < REFITITEMAMOUNT; i++)
                            if (GetIsPointInsideRect(mouseState.X, mouseState.Y, RefitItemPosition[i], 400f, 12f) &&
                                RefitItemPosition[i] != Vector2.Zero)
                            {
                                for (int j = 0; j < REFITITEMAMOUNT; j++)
                                    refitSelectionColor[j] = Color.White;
                                ammoColor = Color.White;
                                refitSelectionColor[i] = Color.Red;
                                refitItemSelected = secondaryIndex[i];
                            }
                    // Same selection rule for the upgrade list, storing an index into
                    // shipUpgrades.
                    if (atRefitMenu && atRefitUpgradeMenu)
                        for (int i = 0; i < REFITITEMAMOUNT; i++)
                            if (GetIsPointInsideRect(mouseState.X, mouseState.Y, RefitItemPosition[i], 400f, 12f) &&
                                RefitItemPosition[i] != Vector2.Zero)
                            {
                                for (int j = 0; j < REFITITEMAMOUNT; j++)
                                    refitSelectionColor[j] = Color.White;
                                ammoColor = Color.White;
                                refitSelectionColor[i] = Color.Red;
                                refitItemSelected = upgradeIndex[i];
                            }

                    // character sheet pop-up
                    if (atCharacterSheet && GetIsPointInsideRect(mouseState.X, mouseState.Y, characterSheetDonePos, doneButton.Width, doneButton.Height))
                        characterSheetDoneFlashAlpha = BUTTONFLASHBRIGHTNESS;
                    else if (atCharacterSheet && !GetIsPointInsideRect(mouseState.X, mouseState.Y, characterSheetDonePos, doneButton.Width, doneButton.Height))
                        characterSheetDoneFlashAlpha = 0;

                    #endregion Left button pressed
                }

                #region Left button released

                // Runs on every frame the button is up, not only the first. Because all alphas are
                // zeroed at the end of this block, each armed action runs once per click. The
                // actions are separate ifs, so every button still armed fires in the same release.
                if (mouseState.LeftButton == ButtonState.Released)
                {
                    #region Button actions

                    // Campaign button and reentry
                    if (campaignFlashAlpha > 0 && atMainMenu)
                    {
                        // From the main menu, the campaign button swaps the options or credits
                        // panel for the campaign panel and leaves atMainMenu set.
                        soundBank.PlayCue("click");
                        atCampaignMenu = true;

                        atOptionsMenu = false;
                        atCreditsMenu = false;
                    }
                    if (campaignFlashAlpha > 0 && atPauseMenu)
                    {
                        // From the pause menu, the same button resumes play. It clears the pause
                        // and sub-menu flags and hides the cursor again.
                        soundBank.PlayCue("click");

                        // escapePressed is cleared along with atPauseMenu when play resumes from
                        // here.
                        escapePressed = false;
                        gameRunning = true;
                        atPauseMenu = false;
                        atAchievementsMenu = false;
                        atOptionsMenu = false;
                        IsMouseVisible = false;
                    }

                    // Options button
                    if (optionsFlashAlpha > 0)
                    {
                        // Opens options and closes the campaign, credits and achievements panels.
                        // It does not check which menu is active, so it also works over the pause
                        // menu.
                        soundBank.PlayCue("click");
                        atOptionsMenu = true;

                        atCampaignMenu = false;
                        atCreditsMenu = false;
                        atAchievementsMenu = false;
                    }

                    // SFX volume left arrow
                    if (sfxLeftArrowFlashAlpha > 0)
                    {
                        soundBank.PlayCue("click");
                        // The volume drops by 0.1 while above 0.1. Repeated float steps can leave
                        // a value near 0.1 that is not above it, and the second test snaps such a
                        // value (over 0.05 and under 0.15) to exactly 0. A value at or below 0.05
                        // is left unchanged, so 0 is the floor.
                        if (sfxVolume > 0.1f)
                            sfxVolume -= 0.1f;
                        else if (sfxVolume > 0.05f && sfxVolume < 0.15f)
                            sfxVolume = 0f;
                        
                        // The new level is applied to the category at once, copied into
                        // optionsSave, and written by SaveOptions, so every arrow click saves the
                        // options.
                        sfxCat.SetVolume(sfxVolume);

                        optionsSave.sfxVolume = sfxVolume;
                        SaveOptions();
                    }

                    // SFX volume right arrow
                    if (sfxRightArrowFlashAlpha > 0)
                    {
                        soundBank.PlayCue("click");
                        // The volume rises by 0.1 while under 0.9. Anything from just above 0.85
                        // up to below 1 then snaps to exactly 1, and a value of 1 or more is left
                        // unchanged, so 1 is the ceiling.
                        if (sfxVolume < 0.9f)
                            sfxVolume += 0.1f;
                        else if (sfxVolume > 0.85f && sfxVolume < 1f)
                            sfxVolume = 1f;

                        sfxCat.SetVolume(sfxVolume);

                        optionsSave.sfxVolume = sfxVolume;
                        SaveOptions();
                    }

                    // Music volume left arrow
                    if (musicLeftArrowFlashAlpha > 0)
                    {
                        soundBank.PlayCue("click");
                        // Same stepping and snapping as the SFX left arrow, applied to musicVolume
                        // and the music category.
                        if (musicVolume > 0.1f)
                            musicVolume -= 0.1f;
                        else if (musicVolume > 0.05f && musicVolume < 0.15f)
                            musicVolume = 0f;

                        musicCat.SetVolume(musicVolume);

                        optionsSave.musicVolume = musicVolume;
                        SaveOptions();
                    }

                    // Music volume right arrow
                    if (musicRightArrowFlashAlpha > 0)
                    {
                        soundBank.PlayCue("click");
                        // Same stepping and snapping as the SFX right arrow, capped at 1 for
                        // music.
                        if (musicVolume < 0.9f)
                            musicVolume += 0.1f;
                        else if (musicVolume > 0.85f && musicVolume < 1f)
                            musicVolume = 1f;

                        musicCat.SetVolume(musicVolume);

                        optionsSave.musicVolume = musicVolume;
                        SaveOptions();
                    }

                    // Difficulty Level left arrow
                    if (difficultyLeftArrowFlashAlpha > 0)
                    {
                        soundBank.PlayCue("click");
                        // From normal (weapon multiplier 1) the left arrow moves to
                        // EASYDIFFICULTY, with the defence multiplier at 2. From HARDDIFFICULTY it
                        // moves back to normal. Any other value is left as it is, but it is still
                        // saved below.
                        if (playerWeaponDifficultyMultiplier == 1f)
                        {
                            playerWeaponDifficultyMultiplier = EASYDIFFICULTY;
                            // The defence multiplier is 2 on the easier setting, 0.5 on the harder
                            // one and 1 on normal, so it doubles or halves relative to normal.
                            playerDefenseDifficultyMultiplier = 2f;
                        }
                        // Tested after the block above, so this check sees the value just written
                        // there. From normal, one click takes a single step as long as
                        // EASYDIFFICULTY and HARDDIFFICULTY differ.
                        if (playerWeaponDifficultyMultiplier == HARDDIFFICULTY)
                        {
                            playerWeaponDifficultyMultiplier = 1f;
                            playerDefenseDifficultyMultiplier = 1f;
                        }

                        // Both multipliers are copied and saved on every click, even when neither
                        // block above changed anything.
                        optionsSave.playerWeaponDifficultyMultiplier = playerWeaponDifficultyMultiplier;
                        optionsSave.playerDefenseDifficultyMultiplier = playerDefenseDifficultyMultiplier;
                        SaveOptions();
                    }

                    // Difficulty Level right arrow
                    if (difficultyRightArrowFlashAlpha > 0)
                    {
                        soundBank.PlayCue("click");
                        // Mirror of the left arrow: normal goes to HARDDIFFICULTY with the defence
                        // multiplier at 0.5, and EASYDIFFICULTY returns to normal. This check runs
                        // first, so a step up from normal is not then undone by the test below.
                        if (playerWeaponDifficultyMultiplier == 1f)
                        {
                            playerWeaponDifficultyMultiplier = HARDDIFFICULTY;
                            playerDefenseDifficultyMultiplier = 0.5f;
                        }
                        if (playerWeaponDifficultyMultiplier == EASYDIFFICULTY)
                        {
                            playerWeaponDifficultyMultiplier = 1f;
                            playerDefenseDifficultyMultiplier = 1f;
                        }

                        optionsSave.playerWeaponDifficultyMultiplier = playerWeaponDifficultyMultiplier;
                        optionsSave.playerDefenseDifficultyMultiplier = playerDefenseDifficultyMultiplier;
                        SaveOptions();
                    }

                    // Player One Controls button - show controls menu
                    if (player1ControlsFlashAlpha > 0)
                    {
                        soundBank.PlayCue("click");
                        // Opening the controls pop-up also closes the modal gate in the pressed
                        // path, so the options buttons behind it can't be armed until Done is
                        // clicked.
                        atControlsMenu = true;
                    }

                    // Move Up Button
                    if (controlsUpFlashAlpha > 0)
                    {
                        soundBank.PlayCue("click");
                        // Switching the mouse off here means no other mouse action runs until
                        // mouseEnabled is set true again. Only the end-of-demo branch still reacts
                        // to presses.
                        mouseEnabled = false;
                        selectingUpControl = true;
                        // Exactly one selecting flag is true after this. The chained assignment
                        // clears the other five.
                        selectingLeftControl = selectingRightControl = selectingDownControl = selectingCloakControl =
                            selectingSpeedControl = false;
                        // The binding holds Keys.Select from this point, whatever key it had
                        // before.
                        upKey = Keys.Select;
                    }

                    // Move Down Button
                    if (controlsDownFlashAlpha > 0)
                    {
                        soundBank.PlayCue("click");
                        // Same pattern as the Move Up button, for the down binding.
                        mouseEnabled = false;
                        selectingDownControl = true;
                        selectingLeftControl = selectingRightControl = selectingUpControl = selectingCloakControl =
                            selectingSpeedControl = false;
                        downKey = Keys.Select;
                    }

                    // Move Left Button
                    if (controlsLeftFlashAlpha > 0)
                    {
                        soundBank.PlayCue("click");
                        // Same pattern, for the left binding.
                        mouseEnabled = false;
                        selectingLeftControl = true;
                        selectingRightControl = selectingDownControl = selectingUpControl = selectingCloakControl =
                            selectingSpeedControl = false;
                        leftKey = Keys.Select;
                    }

                    // Move Right Button
                    if (controlsRightFlashAlpha > 0)
                    {
                        soundBank.PlayCue("click");
                        // Same pattern, for the right binding.
                        mouseEnabled = false;
                        selectingRightControl = true;
                        selectingLeftControl = selectingDownControl = selectingUpControl = selectingCloakControl =
                            selectingSpeedControl = false;
                        rightKey = Keys.Select;
                    }

                    // Cloak Button
                    if (controlsCloakFlashAlpha > 0)
                    {
                        soundBank.PlayCue("click");
                        // Same pattern, for the cloak binding.
                        mouseEnabled = false;
                        selectingCloakControl = true;
                        selectingLeftControl = selectingRightControl = selectingDownControl = selectingUpControl =
                            selectingSpeedControl = false;
                        cloakKey = Keys.Select;
                    }

                    // Speed Button
                    if (controlsSpeedFlashAlpha > 0)
                    {
                        soundBank.PlayCue("click");
                        // Same pattern, for the afterburners binding held in speedKey.
                        mouseEnabled = false;
                        selectingSpeedControl = true;
                        selectingLeftControl = selectingRightControl = selectingDownControl = selectingUpControl = 
                            selectingCloakControl = false;
                        speedKey = Keys.Select;
                    }

                    // Controls Done Button
                    if (controlsDoneFlashAlpha > 0)
                    {
                        soundBank.PlayCue("click");

                        // Closing the pop-up also clears all six selecting flags, so no binding
                        // stays in progress. Keys already set to Keys.Select are left as they are.
                        atControlsMenu = false;
                        selectingLeftControl = selectingRightControl = selectingDownControl = selectingUpControl =
                            selectingCloakControl = selectingSpeedControl = false;
                    }

                    // Credits button
                    if (creditsFlashAlpha > 0)
                    {
                        soundBank.PlayCue("click");
                        // Shows credits and hides the campaign and options panels.
                        atCreditsMenu = true;

                        atCampaignMenu = false;
                        atOptionsMenu = false;
                    }

                    // Achievements button
                    if (achievementsFlashAlpha > 0)
                    {
                        soundBank.PlayCue("click");
                        // Shows achievements and hides the campaign and options panels.
                        atAchievementsMenu = true;

                        atCampaignMenu = false;
                        atOptionsMenu = false;
                    }

                    // Play button
                    if (playerCampaignFlashAlpha > 0)
                    {
                        // show confirm overwrite if existing game
                        if (currentLevel != "777")
                        {
                            // When currentLevel is anything other than "777", the Play button
                            // opens the overwrite prompt instead of starting a game. When it
                            // equals "777", it goes straight to StartNewGame.
                            atOverwriteWindow = true;
                            soundBank.PlayCue("click");
                        }
                        else // start new campaign
                        {
                            soundBank.PlayCue("click");
                            soundBank.PlayCue("click");

                            // A new campaign starts at once, with no prompt.
                            StartNewGame();
                        }
                    }

                    // Overwrite Pop-up: Yes
                    if (overwriteYesFlashAlpha > 0)
                    {
                        // Confirming the overwrite starts a new game. atOverwriteWindow is not
                        // cleared in this branch.
                        soundBank.PlayCue("click");
                        StartNewGame();
                    }

                    // Overwrite Pop-up: No
                    if (overwriteNoFlashAlpha > 0)   
                    {
                        // Declining only closes the prompt and leaves the campaign menu as it was.
                        atOverwriteWindow = false;
                        soundBank.PlayCue("click");
                    }

                    // Continue button
                    if (continueFlashAlpha > 0)
                    {
                        soundBank.PlayCue("click");
                        // Continue plays the click but does nothing else when currentLevel is
                        // "777", the same value that lets Play skip the overwrite prompt.
                        if (currentLevel != "777")
                        {
                            // gameContinuing is set before StartScreenFade is called.
                            gameContinuing = true;
                            StartScreenFade(10, 500);
                        }
                    }


                    // Primary Weapon
                    if (refitPurchaseFlashAlpha > 0 && atRefitPrimaryMenu)
                    {
                        // There are four cases, decided by ammoColor and energy. A weapon row with
                        // enough energy buys the weapon, and one without enough reports failure.
                        // The ammo row with at least 5 energy buys 50 rounds, and one with less
                        // reports failure. Example: Energy 12 with the ammo row selected leaves 7
                        // energy and adds 50 rounds.
                        if (PlayerOne.Energy >= primaryWeapons[refitItemSelected].Cost && ammoColor != Color.Red)
                        {                           
                            soundBank.PlayCue("weaponammopurchased");
                            // The old name is read before PrimaryWeapon is overwritten, because
                            // the purchase message includes what was replaced.
                            string oldPrimaryName = PlayerOne.PrimaryWeapon;
                            // The stored weapon name is Type and Iteration joined by a space, the
                            // same text used in purchaseString below.
                            PlayerOne.PrimaryWeapon = primaryWeapons[refitItemSelected].Type + " " +
                                                      primaryWeapons[refitItemSelected].Iteration;
                            PlayerOne.PrimaryWeaponIteration = primaryWeapons[refitItemSelected].Iteration;
                            PlayerOne.BasePrimaryDamage = primaryWeapons[refitItemSelected].Damage;
                            PlayerOne.BasePrimaryCycle = primaryWeapons[refitItemSelected].Cycle;
                            PlayerOne.PrimaryFiringBehavior = primaryWeapons[refitItemSelected].FiringBehavior;
                            PlayerOne.PrimarySpeed = primaryWeapons[refitItemSelected].Speed;
                            PlayerOne.PrimaryAmmoCost = primaryWeapons[refitItemSelected].AmmoCost;
                            // Energy is taken only after every stat is copied, and only in this
                            // branch, whose test guarantees Energy >= Cost. Energy therefore can't
                            // drop below zero here.
                            PlayerOne.Energy -= primaryWeapons[refitItemSelected].Cost;
                            // Every refit purchase or repair outcome, success or failure alike,
                            // sets buyingAmmo, restarts refitPurchaseTimer and sets
                            // purchaseString.
                            buyingAmmo = true;
                            refitPurchaseTimer.RestartTimer();
                            purchaseString = primaryWeapons[refitItemSelected].Type + " " +
                                             primaryWeapons[refitItemSelected].Iteration + " - Replaces: " + 
                                             oldPrimaryName;

                            for (int i = 0; i < REFITITEMAMOUNT; i++)
                                refitSelectionColor[i] = Color.White;
                            // After a weapon is bought, the ammo row becomes the selection. A
                            // second Purchase click then buys ammunition rather than the same
                            // weapon again.
                            ammoColor = Color.Red;
                        }
                        else if (PlayerOne.Energy < primaryWeapons[refitItemSelected].Cost && ammoColor != Color.Red)
                        {
                            soundBank.PlayCue("failtobuy");
                            buyingAmmo = true;
                            refitPurchaseTimer.RestartTimer();
                            purchaseString = "Not enough energy!";
                        }
                        else if (PlayerOne.Energy >= 5 && ammoColor == Color.Red)
                        {
                            soundBank.PlayCue("weaponammopurchased");
                            // Ammunition costs a flat 5 energy for 50 rounds, whatever weapon is
                            // fitted.
                            PlayerOne.Energy -= 5;
                            PlayerOne.PrimaryAmmo += 50;
                            buyingAmmo = true;
                            refitPurchaseTimer.RestartTimer();
                            purchaseString = "Ammunition";
                        }

                        else if (PlayerOne.Energy < 5 && ammoColor == Color.Red)
                        {
                            soundBank.PlayCue("failtobuy");
                            buyingAmmo = true;
                            refitPurchaseTimer.RestartTimer();
                            purchaseString = "Not enough energy!";
                        }
                    }                   

                    // Secondary Weapon
                    if (refitPurchaseFlashAlpha > 0 && atRefitSecondaryMenu)
                    {
                        // Only two cases exist here. When ammoColor is Red, neither branch
                        // matches, so a Purchase click after a buy does nothing until another row
                        // is pressed.
                        if (PlayerOne.Energy >= secondaryWeapons[refitItemSelected].Cost && ammoColor != Color.Red)
                        {                            
                            soundBank.PlayCue("weaponammopurchased");

                            // Switching to a different secondary type resets its ammo to 1. Buying
                            // the same type again keeps the ammo already held.
                            if (PlayerOne.SecondaryWeapon != secondaryWeapons[refitItemSelected].Type)
                                PlayerOne.SecondaryAmmo = 1;

                            PlayerOne.SecondaryWeapon = secondaryWeapons[refitItemSelected].Type;

                            // Only the type "Mine" uses the mine graphic. Every other secondary
                            // type is drawn with the rocket graphic.
                            if (secondaryWeapons[refitItemSelected].Type == "Mine")
                                p1Secondary.Graphic = mine;
                            else
                                p1Secondary.Graphic = rocket;

                            PlayerOne.BaseSecondaryDamage = secondaryWeapons[refitItemSelected].Damage;
                            PlayerOne.SecondaryFiringBehavior = secondaryWeapons[refitItemSelected].FiringBehavior;
                            PlayerOne.SecondarySpeed = secondaryWeapons[refitItemSelected].Speed;
                            PlayerOne.Energy -= secondaryWeapons[refitItemSelected].Cost;
                            buyingAmmo = true;
                            refitPurchaseTimer.RestartTimer();
                            purchaseString = secondaryWeapons[refitItemSelected].Type;

                            for (int i = 0; i < REFITITEMAMOUNT; i++)
                                refitSelectionColor[i] = Color.White;
                            // Turning the ammo row red here blocks the two branches above until a
                            // new row is chosen, since the secondary list has no ammo purchase.
                            ammoColor = Color.Red;
                        }
                        else if (PlayerOne.Energy < secondaryWeapons[refitItemSelected].Cost && ammoColor != Color.Red)     
                        {
                            soundBank.PlayCue("failtobuy");
                            buyingAmmo = true;
                            refitPurchaseTimer.RestartTimer();
                            purchaseString = "Not enough energy!";
                        }

                    }

                    // Ship Upgrade
                    if (refitPurchaseFlashAlpha > 0 && atRefitUpgradeMenu)
                    {
                        // Same two-case rule as the secondary weapons. A red ammoColor after a
                        // purchase blocks another buy until a row is pressed again.
                        if (PlayerOne.Energy >= shipUpgrades[refitItemSelected].Cost && ammoColor != Color.Red)
                        {                            
                            soundBank.PlayCue("upgradepurchased");

                            // Each bonus replaces the player's current value rather than adding to
                            // it, and only when the upgrade's value is nonzero. Fields left at
                            // zero keep whatever an earlier upgrade set.
                            if (shipUpgrades[refitItemSelected].SpeedBonus != 0f)
                                PlayerOne.SpeedBonus = shipUpgrades[refitItemSelected].SpeedBonus;
                            if (shipUpgrades[refitItemSelected].HandlingBonus != 0f)
                                PlayerOne.HandlingBonus = shipUpgrades[refitItemSelected].HandlingBonus;
                            if (shipUpgrades[refitItemSelected].ShieldBonus != 0f)
                                PlayerOne.ShieldBonus = shipUpgrades[refitItemSelected].ShieldBonus;
                            if (shipUpgrades[refitItemSelected].ArmorBonus != 0f)
                                PlayerOne.ArmorBonus = shipUpgrades[refitItemSelected].ArmorBonus;
                            if (shipUpgrades[refitItemSelected].FiringRateBonus != 0)
                                PlayerOne.PrimaryCycleBonus = shipUpgrades[refitItemSelected].FiringRateBonus;
                            if (shipUpgrades[refitItemSelected].AmmoDropBonus != 0)
                                PlayerOne.AmmoDropBonus = shipUpgrades[refitItemSelected].AmmoDropBonus;
                            if (shipUpgrades[refitItemSelected].RammingBonus != 0)
                                PlayerOne.RammingBonus = shipUpgrades[refitItemSelected].RammingBonus;
                            if (shipUpgrades[refitItemSelected].SecondaryReplicateBonus != 0)
                                PlayerOne.SecondaryReplicationBonus = shipUpgrades[refitItemSelected].SecondaryReplicateBonus;

                            PlayerOne.Energy -= shipUpgrades[refitItemSelected].Cost;
                            
                            string newString;
                            // The upgrade's display name is Type alone when Iteration is 0, and
                            // Type, a space and Iteration otherwise.
                            if (shipUpgrades[refitItemSelected].Iteration != 0)
                                newString = shipUpgrades[refitItemSelected].Type + " " + shipUpgrades[refitItemSelected].Iteration;
                            else
                                newString = shipUpgrades[refitItemSelected].Type;

                            // The name is recorded only while fewer than 20 upgrade names are
                            // stored, and only if it differs from the text in the slot about to be
                            // written. The energy is spent whether or not a name is recorded.
                            if (p1UpgradesIndex < 20 && p1Upgrades[p1UpgradesIndex] != newString)
                            {
                                if (shipUpgrades[refitItemSelected].Iteration != 0)
                                    p1Upgrades[p1UpgradesIndex] = newString;
                                else
                                    p1Upgrades[p1UpgradesIndex] = newString;

                                // The index advances only when a name was written, so it counts
                                // recorded upgrades and stops at 20.
                                p1UpgradesIndex++;
                            }

                            buyingAmmo = true;
                            refitPurchaseTimer.RestartTimer();
                            
                            // purchaseString is built by the same rule as newString above.
                            if (shipUpgrades[refitItemSelected].Iteration != 0)
                                purchaseString = shipUpgrades[refitItemSelected].Type + " " + shipUpgrades[refitItemSelected].Iteration;
                            else
                                purchaseString = shipUpgrades[refitItemSelected].Type;

                            for (int i = 0; i < REFITITEMAMOUNT; i++)
                                refitSelectionColor[i] = Color.White;
                            ammoColor = Color.Red;
                        }
                        else if (PlayerOne.Energy < shipUpgrades[refitItemSelected].Cost && ammoColor != Color.Red)
                        {
                            soundBank.PlayCue("failtobuy");
                            buyingAmmo = true;
                            refitPurchaseTimer.RestartTimer();
                            purchaseString = "Not enough energy!";
                        }
                    }

                    // Repair
                    if (refitRepairFlashAlpha > 0 && PlayerOne.Energy >= 1)
                    {
                        // Repair costs a flat 1 energy whatever the damage and needs at least 1
                        // energy. With less, this branch is skipped entirely: no sound, no
                        // message.
                        soundBank.PlayCue("refitmenu");
                        PlayerOne.Armor = PlayerOne.MaxArmor;
                        PlayerOne.Energy -= 1;
                        // The red tint grows with damage: 0 at full armor and 255 at none. Armor
                        // was just set to MaxArmor, so the ratio is 1 and the tint here is 0.
                        p1HullRed = (byte)((1f - PlayerOne.Armor / PlayerOne.MaxArmor) * 255f);
                        buyingAmmo = true;
                        refitPurchaseTimer.RestartTimer();
                        purchaseString = "Hull repaired";
                    }

                    // Primary Weapon & Ammo button - show primary weapon menu
                    if (refitPrimaryFlashAlpha > 0)
                    {
                        // Exactly one of the three refit list flags is true after each of these
                        // buttons. The row colours and refitItemSelected are kept across the
                        // switch.
                        soundBank.PlayCue("click");
                        atRefitPrimaryMenu = true;
                        atRefitSecondaryMenu = false;
                        atRefitUpgradeMenu = false;
                    }

                    // Secondary Weapon button - show secondary weapon menu
                    if (refitSecondaryFlashAlpha > 0)
                    {
                        soundBank.PlayCue("click");
                        atRefitPrimaryMenu = false;
                        atRefitSecondaryMenu = true;
                        atRefitUpgradeMenu = false;
                    }

                    // Upgrades button - show upgrade menu
                    if (refitUpgradesFlashAlpha > 0)
                    {
                        soundBank.PlayCue("click");
                        atRefitPrimaryMenu = false;
                        atRefitSecondaryMenu = false;
                        atRefitUpgradeMenu = true;
                    }

                    // Done Button
                    if (refitDoneFlashAlpha > 0)
                    {
                        // Leaving the refit menu clears buyingAmmo, resumes play and hides the
                        // cursor.
                        soundBank.PlayCue("click");
                        atRefitMenu = false;
                        buyingAmmo = false;
                        gameRunning = true;
                        IsMouseVisible = false;
                    }

                    // exit button
                    if (exitFlashAlpha > 0 && atMainMenu)
                    {
                        soundBank.PlayCue("click");
                        // From the main menu, exit quits straight away with no save.
                        Exit();
                    }

                    if (exitFlashAlpha > 0 && atPauseMenu)
                    {
                        // From the pause menu, exit saves in the same order as the end-of-demo
                        // branch. Unlike that branch, it leaves the player position,
                        // IsMouseVisible and endOfDemo as they are.
                        SaveAllies(AllyList);
                        SaveCollisionBoxes(CollisionBoxList);
                        SaveEnemies(EnemyList);
                        SaveNodes(NodeList);
                        SaveTriggers(TriggerList);
                        SaveImmobile(ImmobileList);
                        SaveLevel();
                        SavePlayer();
                        SaveShipClass();
                        // As in the end-of-demo branch, the start point takes the player's
                        // position before SaveStarts writes the list.
                        StartList[0].Position = PlayerOne.Position;
                        SaveStarts(StartList);
                        SaveUpgradeStrings(p1Upgrades);
                        SaveShipUpgrades(shipUpgrades);
                        SavePrimaryWeapons(primaryWeapons);
                        SaveSecondaryWeapons(secondaryWeapons);

                        music.Stop(AudioStopOptions.AsAuthored);
                        music = null;
                        soundBank.PlayCue("click");
                        gameSavedTimer.RestartTimer();

                        // Returns to the campaign screen of the main menu and marks the game as
                        // not started and not running.
                        atMainMenu = true;
                        atCampaignMenu = true;
                        isGameStarted = false;
                        gameRunning = false;
                        atPauseMenu = false;           
                    }

                    // Buy button
                    if (buyFlashAlpha > 0 && atMainMenu)
                    {
                        // Exit only asks the game loop to stop, so the line after it still runs
                        // and buyGame is set before the loop ends.
                        Exit();
                        buyGame = true;
                    }

                    // Character sheet done button
                    if (characterSheetDoneFlashAlpha > 0 && atCharacterSheet)
                    {
                        // Closing the character sheet resumes play and hides the cursor.
                        soundBank.PlayCue("click");
                        gameRunning = true;
                        atCharacterSheet = false;
                        IsMouseVisible = false;
                    }

                    #endregion Button actions

                    #region Reset button flashes

                    // Each alpha that the pressed path can arm is zeroed here. That makes each
                    // action fire once, and the next click needs a fresh press over a button. Row
                    // colours, refitItemSelected and the ship choice are not alphas, so they
                    // persist.
                    buyFlashAlpha = 0;
                    achievementsFlashAlpha = 0;

                    // overwrite pop-up
                    overwriteNoFlashAlpha = 0;
                    overwriteYesFlashAlpha = 0;

                    // character sheet pop-up
                    characterSheetDoneFlashAlpha = 0;

                    // controls pop-up
                    controlsUpFlashAlpha = 0;
                    // Zeroing the controls alphas keeps a binding from restarting on the next
                    // released frame once mouseEnabled is true again.
                    controlsDownFlashAlpha = 0;
                    controlsLeftFlashAlpha = 0;
                    controlsRightFlashAlpha = 0;
                    controlsCloakFlashAlpha = 0;
                    controlsSpeedFlashAlpha = 0;
                    controlsDoneFlashAlpha = 0;

                    // arrows & play button
                    leftArrowFlashAlpha = 0;
                    rightArrowFlashAlpha = 0;
                    playerCampaignFlashAlpha = 0;
                    continueFlashAlpha = 0;
                    sfxLeftArrowFlashAlpha = 0;
                    sfxRightArrowFlashAlpha = 0;
                    musicLeftArrowFlashAlpha = 0;
                    musicRightArrowFlashAlpha = 0;
                    difficultyLeftArrowFlashAlpha = 0;
                    difficultyRightArrowFlashAlpha = 0;
                    player1ControlsFlashAlpha = 0;
                    player2ControlsFlashAlpha = 0;
                    saveChangesFlashAlpha = 0;
                    // Zeroing the campaign and options alphas keeps the menu switches from
                    // repeating on each released frame.
                    campaignFlashAlpha = 0;
                    optionsFlashAlpha = 0;
                    creditsFlashAlpha = 0;

                    // refit menu pop-up
                    refitDoneFlashAlpha = 0;
                    // With refitPurchaseFlashAlpha zeroed, a purchase needs a new press over the
                    // Purchase button, so holding still does not buy again.
                    refitPurchaseFlashAlpha = 0;
                    refitPrimaryFlashAlpha = 0;
                    refitSecondaryFlashAlpha = 0;
                    refitUpgradesFlashAlpha = 0;
                    refitRepairFlashAlpha = 0;

                    // exit button
                    exitFlashAlpha = 0;

                    #endregion Reset button flashes
                }

                #endregion Left button released
            }

            #endregion mouseEnabled == true (off while a control key is being chosen)
        }
        
    }
}
