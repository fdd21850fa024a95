/*
 * Handles what happens when an enemy dies, when a saved game is resumed, when a new game starts,
 * and when the player respawns. ExplodeEnemy deactivates an enemy, awards energy by enemy type,
 * may grant ammo, and starts an explosion from a pool of twelve one-shot animations. ExplodeEnemy
 * and RespawnP1 share five floating "energy gained" slots, each claimed by restarting its timer.
 * ContinueGame and StartNewGame both reset those slots and apply ship-class visuals, bounds and
 * handling; ContinueGame loads level 99 and sets gameRunning, while StartNewGame rebuilds every
 * stat and loadout and starts a screen fade with a pending level change.
 */
#region Using Statements

using System;
using System.Timers;
using System.Threading;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Game_Objects;
using Primitives;
using Timer = Game_Objects.Timer;

#endregion

namespace Core_Fighter
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Indexes EnemyList with whichEnemy, so it must be a valid enemy index.
        /// </summary>
        protected void ExplodeEnemy(int whichEnemy)
        {
            // A call with the same index as the previous kill does nothing, so repeated calls for
            // one dying enemy reward it only once.
            if (whichEnemy != lastDeadEnemy)
            {
                // 777 means no popup slot was claimed. It stays 777 when all five slots are busy,
                // and then neither the energy popup nor the ammo drop below happens.
                int energyGainedPosIndex = 777;
                // A slot is free once its timer has run past ENERGYGAINEDTIME. The first free slot
                // is claimed by restarting its timer, anchoring it at the enemy and zeroing its
                // amount.
                for (int ii = 0; ii < 5; ii++)
                {
                    if (energyGainedTimer[ii].TimeElapsed > ENERGYGAINEDTIME)
                    {
                        energyGainedTimer[ii].RestartTimer();

                        energyGainedPos[ii] = EnemyList[whichEnemy].Position;
                        energyGainedAmount[ii] = 0;
                        energyGainedPosIndex = ii;

                        break;
                    }
                }

                PlayerOne.AchEnemiesKilledPreDeath += 1;

                lastDeadEnemy = whichEnemy;

                // Random explosion size in the range 1.2 to just under 1.7.
                float explosionScale = 1.2f + (float)(rand.NextDouble() * 0.5);

                EnemyList[whichEnemy].ObjectActive = false;

                // Energy reward by type: melee_robot and kamikaze 1, light_robot 2, medium_robot
                // 3, heavy_robot, bull and spitter 4, mastodon 5. Any other type gives no energy
                // and leaves the slot amount at 0.
                if (EnemyList[whichEnemy].Type == "melee_robot" || EnemyList[whichEnemy].Type == "kamikaze")
                {
                    PlayerOne.Energy += 1;
                    if (energyGainedPosIndex != 777)
                    {
                        energyGainedAmount[energyGainedPosIndex] += 1;
                    }
                }
                else if (EnemyList[whichEnemy].Type == "light_robot")
                {
                    PlayerOne.Energy += 2;
                    if (energyGainedPosIndex != 777)
                    {
                        energyGainedAmount[energyGainedPosIndex] += 2;
                    }
                }
                else if (EnemyList[whichEnemy].Type == "medium_robot")
                {
                    PlayerOne.Energy += 3;
                    if (energyGainedPosIndex != 777)
                    {
                        energyGainedAmount[energyGainedPosIndex] += 3;
                    }
                }
                else if (EnemyList[whichEnemy].Type == "heavy_robot" || EnemyList[whichEnemy].Type == "bull" || EnemyList[whichEnemy].Type == "spitter")
                {
                    PlayerOne.Energy += 4;
                    if (energyGainedPosIndex != 777)
                    {
                        energyGainedAmount[energyGainedPosIndex] += 4;
                    }
                }
                else if (EnemyList[whichEnemy].Type == "mastodon")
                {
                    PlayerOne.Energy += 5;
                    if (energyGainedPosIndex != 777)
                    {
                        energyGainedAmount[energyGainedPosIndex] += 5;
                    }
                }

                // rand.Next(0, 99) yields 0 to 98. With AmmoDropBonus 0, only 83 to 98 pass, so 16
                // of 99 rolls; each bonus point widens that by one value. The ammo is 15 to 29
                // times the energy just recorded, so a roll of 20 on a medium_robot gives 60
                // rounds, and a type that gave no energy gives 0.
                if (rand.Next(0, 99) > (82 - PlayerOne.AmmoDropBonus) && energyGainedPosIndex != 777)
                {
                    int extraAmmo = rand.Next(15, 30);
                    PlayerOne.PrimaryAmmo += extraAmmo * energyGainedAmount[energyGainedPosIndex];
                    ammoGainedAmount = extraAmmo * energyGainedAmount[energyGainedPosIndex];
                    isAmmoGained = true;
                    bottomMessageTimer.RestartTimer();
                }

                // Mechanical types get the explosion3 animation. kamikaze is not in this list and
                // is handled by the organic branch below.
                if (EnemyList[whichEnemy].Type == "melee_robot" || EnemyList[whichEnemy].Type == "light_robot" || EnemyList[whichEnemy].Type == "medium_robot" || EnemyList[whichEnemy].Type == "heavy_robot")
                {
                    // The rotation is jittered by -1, 0 or +1, since rand.Next(-1, 2) excludes 2.
                    oneShotAnimations[oneShotAnimationIndex].Start(EnemyList[whichEnemy].Position, explosion3, new Timer(), 18.0f, EnemyList[whichEnemy].Rotation + rand.Next(-1, 2), explosionScale, Color.White);

                    // The pool index wraps after 11, so twelve slots are reused in turn and a
                    // thirteenth explosion restarts the oldest slot.
                    if (oneShotAnimationIndex < 11)
                    {
                        oneShotAnimationIndex++;
                    }
                    else
                    {
                        oneShotAnimationIndex = 0;
                    }
                    soundBank.PlayCue("mechanicalenemyexplosion");
                }

                // While enemyActiveBounds[0].Radius is under 100, only organic types get a bio
                // explosion here. Otherwise every kill plays a large bio explosion (40.0f, scale
                // 5.5) and sets gameBeaten. In that case a mechanical enemy starts two animations:
                // explosion3 above and this one.
                if (enemyActiveBounds[0].Radius < 100)
                {
                    if (EnemyList[whichEnemy].Type == "bull" || EnemyList[whichEnemy].Type == "mastodon" || EnemyList[whichEnemy].Type == "spitter" || EnemyList[whichEnemy].Type == "kamikaze")
                    {
                        oneShotAnimations[oneShotAnimationIndex].Start(EnemyList[whichEnemy].Position, bioExplosion, new Timer(), 18.0f, EnemyList[whichEnemy].Rotation + rand.Next(-1, 2), explosionScale, Color.White);

                        if (oneShotAnimationIndex < 11)
                        {
                            oneShotAnimationIndex++;
                        }
                        else
                        {
                            oneShotAnimationIndex = 0;
                        }
                        soundBank.PlayCue("bioexplosion");
                    }
                }
                else
                {
                    oneShotAnimations[oneShotAnimationIndex].Start(EnemyList[whichEnemy].Position, bioExplosion, new Timer(), 40.0f, EnemyList[whichEnemy].Rotation + rand.Next(-1, 2), 5.5f, Color.White);

                    if (oneShotAnimationIndex < 11)
                    {
                        oneShotAnimationIndex++;
                    }
                    else
                    {
                        oneShotAnimationIndex = 0;
                    }
                    soundBank.PlayCue("bioexplosion");

                    gameBeaten = true;
                }
            }
        }

        /// <summary>
        /// Resumes play with PlayerOne's existing armor, shields, energy and weapons. Only timers,
        /// menu state and class-dependent visuals and bounds are reset.
        /// </summary>
        protected void ContinueGame()
        {
            PlayerOne.AchLevelTimePassed = new Timer();

            atPauseMenu = false;
            atMainMenu = false;
            atCampaignMenu = false;
            atOptionsMenu = false;
            atCreditsMenu = false;
            isGameStarted = true;

            // Runs before the enemy weapon-graphic loop, which reads enemy types as they stand
            // after this call.
            LoadNewLevel(99);

            // When several selection flags are true, the later checks overwrite the earlier ones,
            // so heavy wins over medium, and medium over light.
            if (newLightShipSelected == true)
            {
                shipClass = "LIGHT FIGHTER";
            }
            if (newMediumShipSelected == true)
            {
                shipClass = "MEDIUM FIGHTER";
            }
            if (newHeavyShipSelected == true)
            {
                shipClass = "HEAVY FIGHTER";
            }

            // Replaces null entries among the 20 upgrade slots with empty strings, so later string
            // comparisons on them see a non-null value.
            for (int ii = 0; ii < 20; ii++)
            {
                if (p1Upgrades[ii] == null)
                {
                    p1Upgrades[ii] = "";
                }
            }

            // Timers are preset to ENERGYGAINEDTIME rather than zero. A fresh zero timer would
            // keep a slot claimed for the full popup duration.
            for (int ii = 0; ii < 5; ii++)
            {
                energyGainedPos[ii] = new Vector2();
                energyGainedTimer[ii] = new Timer();
                energyGainedTimer[ii].TimeElapsed = ENERGYGAINEDTIME;
            }

            // The integer halves are taken before conversion, so an odd width of 65 gives 32. The
            // heavy ship below shifts its shield origin 10 pixels down.
            shieldOrigin = new Vector2(shield_blue.Width / 2, shield_blue.Height / 2);
            enemyShieldOrigin = new Vector2(shield_blue.Width / 2, shield_blue.Height / 2);

            if (newLightShipSelected == true)
            {
                shieldOrigin = new Vector2((float)(shield_blue.Width / 2), (float)(shield_blue.Height / 2));
                // Collision radii and handling here are 34/650, 32/550 and 32/400 for light,
                // medium and heavy. StartNewGame uses 30/680, 30/550 and 33/400.
                playerOneBounds = new Circle(34, PlayerOne.Position);
                playerShieldScale = 1.0f;
                PlayerOne.BaseHandling = 650;
                PlayerOne.Graphic = lightShipStartEndMove[0];
            }
            if (newMediumShipSelected == true)
            {
                shieldOrigin = new Vector2((float)(shield_blue.Width / 2), (float)(shield_blue.Height / 2));
                playerOneBounds = new Circle(32, PlayerOne.Position);
                playerShieldScale = 1.0f;
                PlayerOne.BaseHandling = 550;
                PlayerOne.Graphic = mediumShipStartEndMove[0];
            }
            if (newHeavyShipSelected == true)
            {
                shieldOrigin = new Vector2((float)(shield_blue.Width / 2), (float)(shield_blue.Height / 2) + 10);
                playerOneBounds = new Circle(32, PlayerOne.Position);
                playerShieldScale = 1.2f;
                PlayerOne.BaseHandling = 400;
                PlayerOne.Graphic = heavyShipStartEndMove[0];
            }

            for (int ii = 0; ii < P1PROJECTILEAMOUNT; ii++)
            {
                p1Projectiles[ii].Graphic = bullet;
            }
            // The secondary weapon uses the mine texture when its type is exactly "Mine", and the
            // rocket texture for any other type.
            if (p1Secondary.Type == "Mine")
            {
                p1Secondary.Graphic = mine;
            }
            else
            {
                p1Secondary.Graphic = rocket;
            }

            // Places the camera's top-left corner so the player sits at the screen centre. For
            // example, a player at (1000, 800) on a 1280x720 screen gives (360, 440).
            camera.Position = new Vector2(((PlayerOne.Position.X) - (screenWidth / 2)), ((PlayerOne.Position.Y) - (screenHeight / 2)));

            xhairOrigin = new Vector2(crosshairs_P1.Width / 2, crosshairs_P1.Height / 2);
            // Sprite origin is the graphic's centre. The light ship's origin is moved 15 pixels
            // down.
            p1Origin = new Vector2(PlayerOne.Graphic.Width / 2, PlayerOne.Graphic.Height / 2);
            if (newLightShipSelected == true)
            {
                p1Origin = new Vector2(PlayerOne.Graphic.Width / 2, (PlayerOne.Graphic.Height / 2) + 15);
            }

            // Sets each enemy's projectile texture by type. melee_robot, kamikaze and unlisted
            // types keep whatever WeaponGraphic they already have.
            for (int ii = 0; ii < ENEMYAMOUNT; ii++)
            {
                if (EnemyList[ii].Type == "light_robot")
                {
                    EnemyList[ii].WeaponGraphic = bolt1;
                }
                if (EnemyList[ii].Type == "medium_robot")
                {
                    EnemyList[ii].WeaponGraphic = bullet;
                }
                if (EnemyList[ii].Type == "heavy_robot")
                {
                    EnemyList[ii].WeaponGraphic = bullet;
                }
                if (EnemyList[ii].Type == "bull")
                {
                    EnemyList[ii].WeaponGraphic = acid_impact[0];
                }
                if (EnemyList[ii].Type == "mastodon")
                {
                    EnemyList[ii].WeaponGraphic = acid_impact[0];
                }
                if (EnemyList[ii].Type == "spitter")
                {
                    EnemyList[ii].WeaponGraphic = acid_impact[1];
                }
            }

            topMessageTimer.TimeElapsed = 2000;
            bottomMessageTimer.TimeElapsed = 2000;

            // gameRunning is set here but not in StartNewGame.
            gameRunning = true;

            this.IsMouseVisible = false;
        }

        /// <summary>
        /// Begins a fresh campaign. It clears achievements and their counters, rebuilds the chosen
        /// class's full stats, equips the first entry of primaryWeapons and secondaryWeapons, and
        /// places the player at StartList[0].
        /// </summary>
        protected void StartNewGame()
        {
            // Flags a level change with changingLevel 1 and starts a fade, so the level itself is
            // not loaded directly here.
            levelChangePending = true;
            StartScreenFade(10, 5500);

            changingLevel = 1;

            for (int ii = 0; ii < ACHIEVEMENTAMOUNT; ii++)
            {
                achievementsUnlocked[ii] = false;
            }

            PlayerOne.AchLevelTimePassed = new Timer();
            PlayerOne.AchEnemiesKilledByRamming = 0;
            PlayerOne.AchEnemiesKilledPreDeath = 0;
            PlayerOne.AchEnemiesKilledWithOneMine = 0;
            PlayerOne.AchHasDied = false;
            PlayerOne.AchHasFired = false;
            PlayerOne.AchShotsFired = 1;
            PlayerOne.AchShotsHit = 1;
            PlayerOne.AchTakenDamage = false;
            PlayerOne.AchTakenOffVeteran = false;

            for (int ii = 0; ii < 20; ii++)
            {
                if (p1Upgrades[ii] == null)
                {
                    p1Upgrades[ii] = "";
                }
            }

            for (int ii = 0; ii < 5; ii++)
            {
                energyGainedPos[ii] = new Vector2();
                energyGainedTimer[ii] = new Timer();
                energyGainedTimer[ii].TimeElapsed = ENERGYGAINEDTIME;
            }

            shieldOrigin = new Vector2(shield_blue.Width / 2, shield_blue.Height / 2);
            enemyShieldOrigin = new Vector2(shield_blue.Width / 2, shield_blue.Height / 2);

            if (newLightShipSelected == true)
            {
                PlayerOne.Graphic = lightShipStartEndMove[0];

                // Light ship stats are 48 base armor and 64 base shields. Medium has 67 and 90,
                // heavy 97 and 130. The maximum for each is (base + bonus) *
                // playerDefenseDifficultyMultiplier; for example, a medium ship with ArmorBonus 10
                // and multiplier 1.5 gets (67 + 10) * 1.5 = 115.5 armor, and both pools start
                // full.
                PlayerOne.BaseArmor = 32 * 1.5f;
                PlayerOne.MaxArmor = (PlayerOne.BaseArmor + PlayerOne.ArmorBonus) * playerDefenseDifficultyMultiplier;
                PlayerOne.Armor = PlayerOne.MaxArmor;

                PlayerOne.BaseShields = 32 * 2;
                PlayerOne.MaxShields = (PlayerOne.BaseShields + PlayerOne.ShieldBonus) * playerDefenseDifficultyMultiplier;
                PlayerOne.Shields = PlayerOne.MaxShields;

                PlayerOne.BaseSpeed = 350;

                PlayerOne.Type = "lightShip";

                shieldOrigin = new Vector2((float)(shield_blue.Width / 2), (float)(shield_blue.Height / 2) + 10);
                playerOneBounds = new Circle(30, PlayerOne.Position);
                playerShieldScale = 1.0f;
                shipClass = "LIGHT FIGHTER";
                PlayerOne.BaseHandling = 680;
            }
            if (newMediumShipSelected == true)
            {
                PlayerOne.Graphic = mediumShipStartEndMove[0];
                PlayerOne.BaseArmor = 67;
                PlayerOne.MaxArmor = (PlayerOne.BaseArmor + PlayerOne.ArmorBonus) * playerDefenseDifficultyMultiplier;
                PlayerOne.Armor = PlayerOne.MaxArmor;

                PlayerOne.BaseShields = 45 * 2;
                PlayerOne.MaxShields = (PlayerOne.BaseShields + PlayerOne.ShieldBonus) * playerDefenseDifficultyMultiplier;
                PlayerOne.Shields = PlayerOne.MaxShields;

                PlayerOne.BaseSpeed = 310;

                PlayerOne.Type = "mediumShip";

                shieldOrigin = new Vector2((float)(shield_blue.Width / 2), (float)(shield_blue.Height / 2));
                playerOneBounds = new Circle(30, PlayerOne.Position);
                playerShieldScale = 1.0f;
                PlayerOne.BaseHandling = 550;
                shipClass = "MEDIUM FIGHTER";
            }
            if (newHeavyShipSelected == true)
            {
                PlayerOne.Graphic = heavyShipStartEndMove[0];
                PlayerOne.BaseArmor = 97;
                PlayerOne.MaxArmor = (PlayerOne.BaseArmor + PlayerOne.ArmorBonus) * playerDefenseDifficultyMultiplier;
                PlayerOne.Armor = PlayerOne.MaxArmor;

                PlayerOne.BaseShields = 65 * 2;
                PlayerOne.MaxShields = (PlayerOne.BaseShields + PlayerOne.ShieldBonus) * playerDefenseDifficultyMultiplier;
                PlayerOne.Shields = PlayerOne.MaxShields;

                PlayerOne.BaseSpeed = 270;

                PlayerOne.Type = "heavyShip";

                shieldOrigin = new Vector2((float)(shield_blue.Width / 2), (float)(shield_blue.Height / 2) + 10);
                playerOneBounds = new Circle(33, PlayerOne.Position);
                playerShieldScale = 1.2f;
                PlayerOne.BaseHandling = 400;
                shipClass = "HEAVY FIGHTER";
            }

            // Runs after the class block, so the Circle bounds above were built from the position
            // PlayerOne held before this assignment.
            PlayerOne.Position = StartList[0].Position;

            // The display name joins the weapon type and iteration with a space.
            PlayerOne.PrimaryWeapon = primaryWeapons[0].Type + " " + primaryWeapons[0].Iteration;
            PlayerOne.PrimaryWeaponIteration = primaryWeapons[0].Iteration;
            PlayerOne.PrimaryFiringBehavior = primaryWeapons[0].FiringBehavior;
            PlayerOne.BasePrimaryDamage = primaryWeapons[0].Damage;
            // Fixed starting loadout: 250 primary ammo, 5 of 5 secondary ammo, a 2000 secondary
            // cycle and 35000 secondary speed.
            PlayerOne.PrimaryAmmo = 250;
            PlayerOne.PrimaryAmmoCost = primaryWeapons[0].AmmoCost;

            PlayerOne.SecondaryWeapon = secondaryWeapons[0].Type;
            PlayerOne.BaseSecondaryDamage = secondaryWeapons[0].Damage;
            PlayerOne.SecondaryAmmo = 5;
            PlayerOne.SecondaryAmmoCapacity = 5;

            PlayerOne.BasePrimaryCycle = primaryWeapons[0].Cycle;
            PlayerOne.SecondaryCycle = 2000;

            PlayerOne.PrimarySpeed = primaryWeapons[0].Speed;
            PlayerOne.SecondarySpeed = 35000;

            PlayerOne.Energy = 0;

            for (int ii = 0; ii < P1PROJECTILEAMOUNT; ii++)
            {
                p1Projectiles[ii].Graphic = bullet;
            }
            // Always the rocket texture here, unlike ContinueGame, which checks for the "Mine"
            // secondary type.
            p1Secondary.Graphic = rocket;

            camera.Position = new Vector2(((PlayerOne.Position.X) - (screenWidth / 2)), ((PlayerOne.Position.Y) - (screenHeight / 2)));

            xhairOrigin = new Vector2(crosshairs_P1.Width / 2, crosshairs_P1.Height / 2);
            p1Origin = new Vector2(PlayerOne.Graphic.Width / 2, PlayerOne.Graphic.Height / 2);
            if (newLightShipSelected == true)
            {
                p1Origin = new Vector2(PlayerOne.Graphic.Width / 2, (PlayerOne.Graphic.Height / 2) + 15);
            }

            topMessageTimer.TimeElapsed = 2000;
            bottomMessageTimer.TimeElapsed = 2000;

            this.IsMouseVisible = false;
        }

        /// <summary>
        /// Does nothing unless the player is destroyed and the respawn timer has passed 6800, so it
        /// can be called repeatedly while waiting.
        /// </summary>
        protected void RespawnP1()
        {
            if (p1RespawnTimer.TimeElapsed > 6800 && p1Destroyed == true)
            {
                // 777 means no trigger has been visited. The player then reappears at the first
                // start point; otherwise it reappears offset by (20, 20) from the last trigger's
                // position.
                if (lastTriggerVisited != 777)
                {
                    PlayerOne.Position = TriggerList[lastTriggerVisited].Pos + new Vector2(20, 20);
                }
                else
                {
                    PlayerOne.Position = StartList[0].Position;
                }

                PlayerOne.Velocity = Vector2.Zero;

                soundBank.PlayCue("playerrespawn");
                p1Destroyed = false;
                PlayerOne.Armor = PlayerOne.MaxArmor;
                PlayerOne.Shields = PlayerOne.MaxShields;
                // The penalty is up to 5 energy, and energy never goes below zero. Energy 3 loses
                // 3 and ends at 0; energy 12 loses 5 and ends at 7.
                int energyLost = Math.Min(PlayerOne.Energy, 5);
                if (PlayerOne.Energy - 5 >= 0)
                {
                    PlayerOne.Energy -= 5;
                }
                else
                {
                    PlayerOne.Energy = 0;
                }

                // Claims a popup slot the same way ExplodeEnemy does, but anchors it at the
                // respawn point.
                int energyGainedPosIndex = 777;
                for (int ii = 0; ii < 5; ii++)
                {
                    if (energyGainedTimer[ii].TimeElapsed > ENERGYGAINEDTIME)
                    {
                        energyGainedTimer[ii].RestartTimer();

                        energyGainedPos[ii] = PlayerOne.Position;
                        energyGainedAmount[ii] = 0;
                        energyGainedPosIndex = ii;

                        break;
                    }
                }
                if (energyGainedPosIndex != 777)
                {
                    // Stores the loss as a negative amount, so the slot shows -3 after losing 3
                    // energy.
                    energyGainedAmount[energyGainedPosIndex] = -energyLost;
                }

                // Maps the missing fraction of armor to a red value from 0 to 255; half armor
                // gives 127. Armor was just restored to MaxArmor, so this resets the value to 0.
                p1HullRed = (byte)((1 - (PlayerOne.Armor / PlayerOne.MaxArmor)) * 255);
            }
        }

    }
}
