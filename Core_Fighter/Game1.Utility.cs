/*
 * Per-frame helper routines for the game class: HUD banner selection, the shield drain that powers
 * cloak and speed boost, recomputation of player stats from base values, bonuses and difficulty
 * multipliers, trigger and line-of-sight checks, timers, movement, camera and input polling. They
 * communicate through shared fields rather than return values: one-shot flags such as
 * doorOpenedMessage, plusOneMissileMessage or achievementGained are raised by gameplay code and
 * cleared here when turned into a message. UpdateMiscTimers advances the timers that TopMessage,
 * BottomMessage, RechargeShields, UpdateDeathScreen and Input read. AddP1Bonuses sets MaxShields
 * and shieldTick, which RechargeShields and the clamps depend on.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Primitives;
using Game_Objects;
using System.IO.Compression;
#endregion

namespace Core_Fighter
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {

        #region Menu processing

        /// <summary>
        /// Later blocks overwrite topMessage, so when several conditions hold at once the
        /// achievement banner wins over schematics, which win over the door or replicator text.
        /// Leave-level and replicator prompts never restart the timer, so they stay up only while
        /// their condition is true. The one-shot flags are cleared and restart the timer, so they
        /// show until it passes 3000.
        /// </summary>
        protected void TopMessage()
        {
            // The timeout is tested first, so a persistent prompt below turns the banner back on
            // in the same call.
            if (topMessageTimer.TimeElapsed > 3000)
                displayTopMessage = false;

            if (leaveLevel == true)
            {
                displayTopMessage = true;
                topMessage = "ENTER to advance to the next level.";
                // A negative half-width centres the text around the x origin.
                topMessageX = -(CalculateStringSize(18, 2, topMessage) / 2);
            }

            // Because the door branch is an else-if, a pending doorOpenedMessage is kept, not
            // lost, while the player is over a replicator, and appears once they leave it.
            if (p1OverReplicator == true)
            {
                displayTopMessage = true;
                topMessage = "ENTER to refit";
                // Worked width: "ENTER to refit" has 5 uppercase and 7 lowercase letters, so
                // 5×0.55+7×0.417 = 5.669, ×18 = 102.04, plus 2×(14−2) = 24 gives 126, and the
                // offset is -63.
                topMessageX = -(CalculateStringSize(18, 2, topMessage) / 2);
            }

            else if (doorOpenedMessage)
            {
                doorOpenedMessage = false;
                displayTopMessage = true;

                // For any other level type topMessage keeps whatever text it last held.
                if (levelType == "station")
                topMessage = "A forcefield has been disabled.";
                else if (levelType == "mine")
                topMessage = "A blocked tunnel has been blasted open.";

                topMessageX = -(CalculateStringSize(18, 2, topMessage) / 2);

                topMessageTimer.RestartTimer();
            }

            if (unlockedSchematicMessage == true)
            {
                displayTopMessage = true;
                unlockedSchematicMessage = false;
                topMessage = "New schematics unlocked!";
                topMessageX = -(CalculateStringSize(18, 2, topMessage) / 2);

                topMessageTimer.RestartTimer();
            }

            if (achievementGained)
            {
                displayTopMessage = true;
                achievementGained = false;
                topMessage = "Achievement unlocked!";
                topMessageX = -(CalculateStringSize(18, 2, topMessage) / 2);

                topMessageTimer.RestartTimer();
            }
        }

        /// <summary>
        /// Same pattern as TopMessage with a 2000 timeout, but offsets are hand-picked constants,
        /// not CalculateStringSize. The missile message wins over the cloak warning, which wins
        /// over the ammo message. Only AddP1Bonuses restarts bottomMessageTimer when it raises its
        /// flag; for the other flags that restart is up to whoever sets them.
        /// </summary>
        protected void BottomMessage()
        {
            if (bottomMessageTimer.TimeElapsed > 2000)
                displayBottomMessage = false;

            if (isAmmoGained)
            {
                displayBottomMessage = true;
                isAmmoGained = false;
                bottomMessage = "+" + ammoGainedAmount + " ammo!";
                bottomMessageX = -44;
                bottomMessageColor = Color.LightSeaGreen;
            }

            if (cannotCloak)
            {
                displayBottomMessage = true;
                cannotCloak = false;
                bottomMessage = "Cannot cloak - in sight of enemy!";
                bottomMessageX = -115;
                bottomMessageColor = Color.Red;
            }

            if (plusOneMissileMessage)
            {
                plusOneMissileMessage = false;
                displayBottomMessage = true;
                bottomMessage ="+1 " + PlayerOne.SecondaryWeapon + "!";
                bottomMessageX = -45;
                bottomMessageColor = Color.LightSeaGreen;
            }
    }

        /// <summary>
        /// Estimates pixel width: each uppercase letter counts 0.55×charSize, each lowercase
        /// 0.417×charSize, while spaces, digits and punctuation add nothing of their own. Spacing
        /// is added Length−2 times. For example "Ab" at size 10 is 5.5+4.17 = 9.67, plus 0, giving
        /// 9. An empty string returns −2×charSpacing.
        /// </summary>
        protected Int32 CalculateStringSize(Int32 charSize, Int32 charSpacing, String stringToCount)
        {
            Single uppers = 0;
            Single lowers = 0;
            Single otherCharacters = 0;

            for (Int32 i = 0; i < stringToCount.Length; i++)
            {

                if (Char.IsUpper(stringToCount, i))
                    uppers++;

                if (Char.IsLower(stringToCount, i))
                    lowers++;
            }

            uppers *= 0.55F;
            lowers *= 0.417F;

            otherCharacters = uppers + lowers;

            otherCharacters *= charSize;
            otherCharacters += (charSpacing * (stringToCount.Length - 2));

            // The cast truncates toward zero.
            return (Int32)otherCharacters;
        }

        /// <summary>
        /// Alpha changes by 2 per call, not per unit of time. It rises during the first 750 of the
        /// death timer, holds, then falls between 6000 and 6750. Input can jump the timer to 6000
        /// to start the fade-out early.
        /// </summary>
        protected void UpdateDeathScreen()
        {
            if (deathScreenTimer.TimeElapsed <= 750)
            {
                deathScreenAlpha += 2;
            }

            if (deathScreenTimer.TimeElapsed >= 6000 && deathScreenTimer.TimeElapsed < 6750)
            {
                deathScreenAlpha -= 2;
            }
        }

        /// <summary>
        /// Cloak drains 0.15 shields per call while moving and 0.025 while still. Each draining
        /// call restarts p1ShieldRechargeTimer. Once shields are 0.15 or less, or cloak is off, the
        /// cloak is cleared, and the decloak cue plays only if it was actually on.
        /// </summary>
        protected void CloakFade()
        {
            if (PlayerOne.Shields > 0.15f && p1Cloaked == true)
            {
                if (p1Moving)
                    PlayerOne.Shields -= 0.15f;
                if (!p1Moving)
                    PlayerOne.Shields -= 0.025f;
                p1ShieldRechargeTimer.RestartTimer();
            }

            else
            {
                if(p1Cloaked)
                soundBank.PlayCue("decloak");
                p1Cloaked = false;
            }

            // Tint moves 12 per call. Coming down from above 100 it settles between 89 and 100;
            // going up from 233 or less it settles between 234 and 245.
            if (p1Cloaked == true && p1CloakColor > 100)
            {
                p1CloakColor -= 12;
            }

            if (p1Cloaked == false && p1CloakColor <= 233)
            {
                p1CloakColor += 12;
            }
        }

        /// <summary>
        /// Boost multiplies base-plus-bonus speed and handling by P1SPEEDBOOST and uses the same
        /// drain rates as the cloak. On the call where shields run out, the boosted stats stay set
        /// and only the next call restores them through the else branch.
        /// </summary>
        protected void P1SpeedBonus()
        {
            if (p1SpeedActivated)
            {
                engineCat.SetVolume(1);
                PlayerOne.Speed = (PlayerOne.BaseSpeed + PlayerOne.SpeedBonus) * P1SPEEDBOOST;
                PlayerOne.Handling = (PlayerOne.BaseHandling + PlayerOne.HandlingBonus) * P1SPEEDBOOST;
                p1ShieldRechargeTimer.RestartTimer();

                if (PlayerOne.Shields > 0.15f)
                {
                    if (p1Moving)
                        PlayerOne.Shields -= 0.15f;
                    if (!p1Moving)
                        PlayerOne.Shields -= 0.025f;
                }

                else
                {
                    // Halving velocity on exhaustion stops the player from keeping boosted
                    // momentum after the boost ends.
                    PlayerOne.Velocity *= 0.5f;
                    p1SpeedActivated = false;
                }
            }

            else
            {
                engineCat.SetVolume(0.4f);
            PlayerOne.Speed = PlayerOne.BaseSpeed + PlayerOne.SpeedBonus;
            PlayerOne.Handling = PlayerOne.BaseHandling + PlayerOne.HandlingBonus;
            }
        }

        /// <summary>
        /// Derived stats are rebuilt from base values every call, so bonuses never compound. Damage
        /// is truncated to whole numbers after the difficulty multiplier.
        /// </summary>
        protected void AddP1Bonuses()
        {
            PlayerOne.PrimaryDamage = (Int32)(PlayerOne.BasePrimaryDamage * playerWeaponDifficultyMultiplier);
            PlayerOne.SecondaryDamage = (Int32)(PlayerOne.BaseSecondaryDamage * playerWeaponDifficultyMultiplier);
            PlayerOne.Speed = PlayerOne.BaseSpeed + PlayerOne.SpeedBonus;
            PlayerOne.Handling = PlayerOne.BaseHandling + PlayerOne.HandlingBonus;
            PlayerOne.MaxArmor = (PlayerOne.BaseArmor + PlayerOne.ArmorBonus) * playerDefenseDifficultyMultiplier;
            PlayerOne.MaxShields = (PlayerOne.BaseShields + PlayerOne.ShieldBonus) * playerDefenseDifficultyMultiplier;

            if (PlayerOne.PrimaryCycleBonus != 0)
            {
                // The cycle is shortened by Base/Bonus. For example base 400 with bonus 4 gives
                // 400−100 = 300. The zero test avoids dividing by zero when no bonus is fitted.
                PlayerOne.PrimaryCycle = PlayerOne.BasePrimaryCycle - (PlayerOne.BasePrimaryCycle / PlayerOne.PrimaryCycleBonus);
            }

            else 
            PlayerOne.PrimaryCycle = PlayerOne.BasePrimaryCycle;

            // Current values are clamped because the new maximums may be lower than before.
            if (PlayerOne.Shields > PlayerOne.MaxShields)
            {
                PlayerOne.Shields = PlayerOne.MaxShields;
            }

            if (PlayerOne.Armor > PlayerOne.MaxArmor)
            {
                PlayerOne.Armor = PlayerOne.MaxArmor;
            }

            // Each time the timer passes the recharge time minus the replication bonus, one
            // secondary round is added up to capacity. The timer restarts even when ammo is full,
            // so no progress is banked.
            if (p1SecondaryRechargeTimer.TimeElapsed > (secondaryRechargeTime - PlayerOne.SecondaryReplicationBonus))
            {
                p1SecondaryRechargeTimer.RestartTimer();
                if (PlayerOne.SecondaryAmmo < PlayerOne.SecondaryAmmoCapacity)
                {
                    PlayerOne.SecondaryAmmo += 1;
                    plusOneMissileMessage = true;
                    bottomMessageTimer.RestartTimer();
                }
            }

            // One tick is a sixtieth of max shields, so RechargeShields needs 60 ticks, each at
            // least 18 timer units apart, to refill from empty.
            shieldTick = PlayerOne.MaxShields / 60f;
        }

        protected void CleanRefitMenu()
        {
            for (Int32 i = 0; i < REFITITEMAMOUNT; ++i)
            {
                // Zeroing every slot clears all item positions from the refit layout.
                RefitItemPosition[i] = Vector2.Zero;
            }
        }

        /// <summary>
        /// Scans triggers in index order and reports the first one with LinkedTo 1 that overlaps
        /// the player, storing its index in lastTriggerVisited.
        /// </summary>
        protected Boolean CheckIsOverReplicator()
        {
            for (Int32 i = 0; i < TRIGGERAMOUNT; i++)
            {
                if (playerOneBounds.GetIntersectsRectangle(TriggerList[i]) && TriggerList[i].LinkedTo == 1)
                {
                    lastTriggerVisited = i;

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// LinkedTo 3 triggers. The index goes into computerP1Over, the same field
        /// CheckIsAtSchematicComputer writes, so callers tell the kinds apart by which check
        /// returned true.
        /// </summary>
        protected Boolean CheckIsAtComputer()
        {
            for (Int32 i = 0; i < TRIGGERAMOUNT; i++)
            {
                if (playerOneBounds.GetIntersectsRectangle(TriggerList[i]) && TriggerList[i].LinkedTo == 3)
                {
                    computerP1Over = i;

                    return true;
                }
            }
            return false;
        }

        protected Boolean CheckIsAtSchematicComputer()
        {
            for (Int32 i = 0; i < TRIGGERAMOUNT; i++)
            {
                if (playerOneBounds.GetIntersectsRectangle(TriggerList[i]) && TriggerList[i].LinkedTo == 4)
                {
                    computerP1Over = i;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Applies the standard 2D rotation matrix with angle 2π/amountToRotate. With 4 that is a
        /// quarter turn, so (1,0) becomes about (0,1).
        /// </summary>
        protected Vector2 RotateVector(Vector2 A, Int32 amountToRotate)
        {
            Single angle = 6.28318f / amountToRotate;
            Vector2 vector2;
            vector2.X = (Single)Math.Cos(angle) * A.X - (Single)Math.Sin(angle) * A.Y;
            vector2.Y = (Single)Math.Cos(angle) * A.Y + (Single)Math.Sin(angle) * A.X;
            return vector2;
        }

        

        #endregion

        #region Level Processing
        /// <summary>
        /// Line of sight holds only when the segment crosses none of the collision boxes; it stops
        /// at the first hit.
        /// </summary>
        protected Boolean TestLOS(Line line)
        {
            for (Int32 i = 0; i < COLLISIONBOXAMOUNT; i++)
            {
                if (line.GetIntersectsRect(CollisionBoxList[i]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The first ENEMYACTIVEAMOUNT enemies are mirrored into the active arrays at the same
        /// indices. The existing bound radius decides the new one: under 100 resets to ENEMYRADIUS,
        /// otherwise it stays at 140.
        /// </summary>
        protected void FindActiveObjects()
        {
            for (Int32 i = 0; i < ENEMYACTIVEAMOUNT; i++)
            {
                enemiesActive[i] = EnemyList[i];

                if (enemyActiveBounds[i].Radius < 100)
                {
                    enemyActiveBounds[i] = new Circle(ENEMYRADIUS, enemiesActive[i].Position);
                }
                else
                {
                    enemyActiveBounds[i] = new Circle(140, enemiesActive[i].Position);
                }

                enemiesActiveRefs[i] = i;
                // The AI circle sits 60 velocities ahead. For example velocity (2,0) puts its
                // centre 120 units in front of the enemy.
                enemyAIBounds[i] = new Circle(ENEMYRADIUS, enemiesActive[i].Position + enemiesActive[i].Velocity * 60f);
            }
        }

        /// <summary>
        /// Adds one shieldTick at most once every 18 timer units while alive. The last tick can
        /// push shields slightly past MaxShields until AddP1Bonuses clamps them.
        /// </summary>
        protected void RechargeShields()
        {
            if (PlayerOne.Shields < PlayerOne.MaxShields && p1Destroyed == false && p1ShieldRechargeTick.TimeElapsed > 18)
            {
                p1ShieldRechargeTick.RestartTimer();
                PlayerOne.Shields += shieldTick;
            }
        }

        protected void UpdateMiscTimers(GameTime gameTime)
        {
            for (Int32 i = 0; i < 5; i++)
            {
                energyGainedTimer[i].UpdateTimer(gameTime);
            }

            // The cloak timer resets whenever cloak is off, so it measures only the current cloak.
            // lockedOnTimer instead just pauses when not locked on.
            if (p1Cloaked)
            {
                p1CloakedTimer.UpdateTimer(gameTime);
            }
            else
                p1CloakedTimer.RestartTimer();

            if (lockedOn)
            {
                lockedOnTimer.UpdateTimer(gameTime);
            }
            PlayerOne.AchLevelTimePassed.UpdateTimer(gameTime);

            if (gameRunning)
            {
                musicTimer.UpdateTimer(gameTime);
            }

            if (gameRunning == true && PlayerOne.LevelType == "space")
            {
                ammoRegenTimer.UpdateTimer(gameTime);
            }

            p1SecondaryTimer.UpdateTimer(gameTime);
            enemyWakeTimer.UpdateTimer(gameTime);
            doubleClickTimer.UpdateTimer(gameTime);
            tutorialMessageTimer.UpdateTimer(gameTime);
            topMessageTimer.UpdateTimer(gameTime);
            bottomMessageTimer.UpdateTimer(gameTime);
            p1ShieldRechargeTimer.UpdateTimer(gameTime);
            p1ShieldRechargeTick.UpdateTimer(gameTime);
            testLevelDoorTimer.UpdateTimer(gameTime);
            p1RespawnTimer.UpdateTimer(gameTime);
            p1SpeedTimer.UpdateTimer(gameTime);
            p1DamageBonusTimer.UpdateTimer(gameTime);
            enemyCollisionDecrementTimer.UpdateTimer(gameTime);

            if (PlayerOne.PrimaryFiringBehavior == "sniper")
            {
                p1SniperTimer.UpdateTimer(gameTime);
            }

            gameTimer.UpdateTimer(gameTime);
            ammoGainedTimer.UpdateTimer(gameTime);

            if (PlayerOne.SecondaryWeapon == "Mine")
            {
                mineTimer.UpdateTimer(gameTime);
            }

            if (p1Destroyed)
            {
                deathScreenTimer.UpdateTimer(gameTime);
            }
            p1SecondaryRechargeTimer.UpdateTimer(gameTime);

            // gameTimer wraps once it passes 10,000,000 so it never grows without bound.
            if (gameTimer.TimeElapsed > 10000000)
                gameTimer.RestartTimer();

            // Every 500, each active enemy's collision counter drops by one, never below zero.
            if (enemyCollisionDecrementTimer.TimeElapsed > 500) {
                enemyCollisionDecrementTimer.RestartTimer();
                for (Int32 i = 0; i < ENEMYAMOUNT; i++) {
                    if (EnemyList[i].ObjectActive == true && EnemyList[i].CollisionCounter > 0)
                        EnemyList[i].CollisionCounter -= 1;
                }
            }

                    // Only active enemies' timers advance, so inactive enemies keep their timer
                    // values frozen.
                    for (Int32 i = 0; i < ENEMYAMOUNT; i++)
                    {
                        if (EnemyList[i].ObjectActive == true)
                        {
                            EnemyList[i].PrimaryCycleTimer.UpdateTimer(gameTime);
                            EnemyList[i].SecondaryCycleTimer.UpdateTimer(gameTime);
                            EnemyList[i].CollidingTimer.UpdateTimer(gameTime);
                            EnemyList[i].WakeUpTimer.UpdateTimer(gameTime);
                            EnemyList[i].ShieldFlash.UpdateTimer(gameTime);
                        }

                    }
        }

        /// <summary>
        /// Velocity is scaled by elapsed seconds so movement is frame-rate independent. Position
        /// and rotation freeze once armor reaches zero, but the bounds still follow the position.
        /// </summary>
        protected void UpdatePlayerPosition(GameTime gameTime)
        {
            if (PlayerOne.Armor > 0)
            {
                PlayerOne.Position += PlayerOne.Velocity * (Single)gameTime.ElapsedGameTime.TotalSeconds;
                PlayerOne.Rotation = GetPlayerRotation(1);
            }
            playerOneBounds.Pos = PlayerOne.Position;
        }

        /// <summary>
        /// Turns toward the target by at most turnSpeed per call. For example, current 3.0 toward
        /// desired −3.0 gives a raw difference of −6.0, which wraps to +0.28 and clamps to 0.18.
        /// That yields 3.18, which wraps to about −3.10, crossing ±π the short way.
        /// </summary>
        protected static Single TurnToFace(Vector2 position, Vector2 faceThis, Single currentAngle, Single turnSpeed)
        {
            float x = faceThis.X - position.X;
            float y = faceThis.Y - position.Y;

            Single desiredAngle = (Single)Math.Atan2(y, x);

            Single difference = WrapAngle(desiredAngle - currentAngle);

            difference = MathHelper.Clamp(difference, -turnSpeed, turnSpeed);

            return WrapAngle(currentAngle + difference);
        }

        /// <summary>
        /// Loops rather than subtracting once, so any multiple of 2π folds back into [−π, π].
        /// </summary>
        protected static Single WrapAngle(Single radians)
        {
            while (radians < -MathHelper.Pi)
            {
                radians += MathHelper.TwoPi;
            }
            while (radians > MathHelper.Pi)
            {
                radians -= MathHelper.TwoPi;
            }
            return radians;
        }

        /// <summary>
        /// The target is the player position plus the velocity turned a quarter, so the ship turns
        /// 0.18 rad per call toward a heading perpendicular to its motion. At zero velocity
        /// Atan2(0,0) gives 0, so it turns toward angle 0.
        /// </summary>
        protected Single GetPlayerRotation(Int32 playerno)
        {

            if (rotationAssigned == false)
            {
                return TurnToFace(PlayerOne.Position, PlayerOne.Position + RotateVector(PlayerOne.Velocity, 4), PlayerOne.Rotation, 0.18f);
            }
            else
            {
                return lastRotation;
            }
        }
        #endregion

        #region Input + Update
        /// <summary>
        /// The camera centres on the player and is pulled back against the velocity.
        /// cameraIncrement climbs 0.01 per call toward 0.08 while boosting and decays toward 0
        /// otherwise. Outside boost the offset is doubled, so velocity (100,0) with increment 0.07
        /// shifts the camera 14 units.
        /// </summary>
        protected void UpdateCamera(GameTime gameTime)
        {
            Vector2 newPosition = new Vector2(PlayerOne.Position.X - (screenWidth / 2), PlayerOne.Position.Y - (screenHeight / 2));
            if (p1SpeedActivated == false)
            {
                if (cameraIncrement > 0)
                {
                    cameraIncrement -= 0.01f;
                }
                camera.Position = newPosition - (PlayerOne.Velocity * (cameraIncrement * 2));
            }
            if (p1SpeedActivated == true)
            {
                if (cameraIncrement < 0.08f)
                    cameraIncrement += 0.01f;
                camera.Position = newPosition - (PlayerOne.Velocity * cameraIncrement);
            }
        }

        protected void Input(GameTime gameTime)
        {
            // While the refit menu is open the tooltip text is reset to a fixed value every 100 of
            // toolTipTimer.
            if (toolTipTimer.TimeElapsed > 100 && atRefitMenu)
            {
                currentTooltip = "777";
                toolTipTimer.RestartTimer();
            }

            if (gameRunning == true)
                eraseSaveKeysPressed = false;

            // poll input properly.
            mouseState = Mouse.GetState();
            keyboardState = Keyboard.GetState();

            mousePos.X = mouseState.X;
            mousePos.Y = mouseState.Y;

            //calculate the direction to the mouse
            p1ShootDirection = mousePos - camera.getRenderPos(PlayerOne.Position);
            // Normalize is skipped for a zero vector, which has no direction.
            if (p1ShootDirection != Vector2.Zero)
                p1ShootDirection.Normalize();

            // The sniper sight resets to alpha 177 and clears firingPulse once 500 has passed.
            // Before that it fades by 7 per call and snaps to 0 so it never goes negative.
            if (p1SniperTimer.TimeElapsed > 500 && PlayerOne.PrimaryFiringBehavior == "sniper")
            {
                firingPulse = false;
                p1SniperAlpha = 177;
            }

            if(p1SniperTimer.TimeElapsed < 500 && p1SniperAlpha >= 7 && PlayerOne.PrimaryFiringBehavior == "sniper")
            {
                p1SniperAlpha -= 7;
            }

            if(p1SniperTimer.TimeElapsed < 500 && p1SniperAlpha < 7 && PlayerOne.PrimaryFiringBehavior == "sniper")
            {
                p1SniperAlpha = 0;
            }

            HandleKeyboard(gameTime);
            HandleMenuMouse();

            if (gameRunning == true && p1Destroyed == false)
            {
                HandleMouse(gameTime);
            }

            // A click during the death screen's hold window skips ahead: the death timer jumps to
            // 6000, starting the fade-out, and the respawn timer to 5900.
            if (mouseState.LeftButton == ButtonState.Pressed && p1Destroyed == true && deathScreenTimer.TimeElapsed > 750 && deathScreenTimer.TimeElapsed < 6000)
            {
                if (deathSound != null && deathSound.IsPlaying)
                {
                    deathSound.Stop(AudioStopOptions.Immediate);
                }
                deathScreenTimer.TimeElapsed = 6000;
                p1RespawnTimer.TimeElapsed = 5900;
            }
        }

        #endregion
    }
}
