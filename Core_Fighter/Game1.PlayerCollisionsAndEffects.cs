using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Game_Objects;
using Primitives;
using Microsoft.Xna.Framework.Storage;

namespace Core_Fighter
{    
    public partial class Game1 : Game
    {
        /// <summary>
        /// Returns the index of the first overlapping box, so lower indices win when several
        /// overlap. A box whose Pos is exactly Vector2.Zero is never reported.
        /// </summary>
        protected int GetIsPlayerCollidingWithBoxes()
        {
            for (int i = 0; i < COLLISIONBOXAMOUNT; i++)
            {
                if (playerOneBounds.GetIntersectsRectangle(CollisionBoxList[i]) && CollisionBoxList[i].Pos != Vector2.Zero)
                {
                    //Return the box that has made the collision.
                    return i;
                }
            }
            // 777 is the "no box" sentinel that CollisionResponseBoxesP1 tests for, so
            // COLLISIONBOXAMOUNT must stay below 777 or a real box at index 777 would read as no
            // collision.
            return 777;
        }

        /// <summary>
        /// Returns an index into EnemyList taken from enemiesActiveRefs, not the loop index. Only
        /// the first active enemy whose circle overlaps the player is reported.
        /// </summary>
        protected int GetIsPlayerCollidingWithEnemies()
        {
            for (int i = 0; i < ENEMYACTIVEAMOUNT; i++)
            {
                if (playerOneBounds.GetIntersectsCircle(enemyActiveBounds[i]) && enemiesActive[i].ObjectActive)
                {
                    //Return the enemy object reference that has been collided with.
                    return enemiesActiveRefs[i];
                }
            }
            // 777 means no enemy, so no entry of enemiesActiveRefs may equal 777, or
            // CollisionResponseEnemiesP1 would skip that contact.
            return 777;
        }

        /// <summary>
        /// Runs one contact response for the enemy index in playerOneCollidingEnemy. It nudges the
        /// player apart, sets both velocities, then damages the player and then the enemy. The same
        /// index is used for enemyBounds and EnemyList, so the two must line up entry for entry.
        /// </summary>
        protected void CollisionResponseEnemiesP1()
        {
            if (playerOneCollidingEnemy == 777)
            {
                //No enemies are being collided with.
                return;
            }
            else
            {
                //PlayerOne has collided with an enemy.
                if (p1Cloaked)
                {
                    soundBank.PlayCue("decloak");
                    p1Cloaked = false;                                                   //Player One is no longer cloaked.
                }
                //Move player number one out of the ship.
                if (PlayerOne.Position.Y > enemyBounds[playerOneCollidingEnemy].Pos.Y)
                {
                    PlayerOne.Position += new Vector2(0, 1);
                }
                if (PlayerOne.Position.Y < enemyBounds[playerOneCollidingEnemy].Pos.Y)
                {
                    PlayerOne.Position -= new Vector2(0, 1);
                }
                if (PlayerOne.Position.X > enemyBounds[playerOneCollidingEnemy].Pos.X)
                {
                    PlayerOne.Position += new Vector2(1, 0);
                }
                if (PlayerOne.Position.X < enemyBounds[playerOneCollidingEnemy].Pos.X)
                {
                    PlayerOne.Position -= new Vector2(1, 0);
                }
                //Work out the direction between the enemy and the player.
                Vector2 enemyToPlayer = PlayerOne.Position - EnemyList[playerOneCollidingEnemy].Position;
                //Make sure that the enemy velocity is not zero so it cannot enter NaN values during normalisation.
                if (enemyToPlayer != Vector2.Zero)
                {
                    enemyToPlayer.Normalize();
                }
                //Players vs enemies only do velocities to each other right now - there is no angular momentum.
                //Make enemies momentum go backwards.
                //Do shield flash.
                lastP1ProjectileCollision = playerOneCollidingEnemy;
                if (EnemyList[playerOneCollidingEnemy].Shields > 0)
                {
                    EnemyList[playerOneCollidingEnemy].ShieldFlash.RestartTimer();
                }
                // Replaces the enemy's velocity outright with a unit vector pointing away from the
                // player, so any earlier speed is discarded.
                EnemyList[playerOneCollidingEnemy].Velocity = enemyToPlayer * (-1);
                //Give the player's ship a velocity as well.
                PlayerOne.Velocity += enemyToPlayer * ((PlayerOne.Speed) * 0.5f);
                // Restarted on every contact, so recharge keeps waiting for as long as the player
                // stays in contact.
                p1ShieldRechargeTimer.RestartTimer();
                //If player one's shields are above 0, play a shield hit sound.
                if (PlayerOne.Shields >= 0.2f)
                {
                    // Requiring at least 0.2 excludes the 0.1 left after a depleting hit, so a
                    // player with spent shields gets no shield sound or flash.
                    soundBank.PlayCue("playershieldhit");
                    //Do a shield flash.
                    p1ShieldFlash = true;
                    p1ShieldFlashTimer.RestartTimer();            //Restart the timer that controls how long the shield flash lasts for.
                }
                //Minus energy.
                float playerCollisionDamage = 5;
                if (EnemyList[playerOneCollidingEnemy].Type == "melee_robot" || EnemyList[playerOneCollidingEnemy].Type == "bull" || EnemyList[playerOneCollidingEnemy].Type == "mastodon")
                {
                    playerCollisionDamage += 7;
                }
                // Emptying both pools first means the ram damage below always leaves Armor at or
                // below 0, so a kamikaze is always exploded by ExplodeEnemy in this call. With a
                // ram damage of 0 its armour stays at 0, which still counts. The player takes 5 +
                // 24 = 29.
                if (EnemyList[playerOneCollidingEnemy].Type == "kamikaze")
                {
                    EnemyList[playerOneCollidingEnemy].Shields = 0;
                    EnemyList[playerOneCollidingEnemy].Armor = 0;
                    playerCollisionDamage += 24;
                }
                if (PlayerOne.Shields > playerCollisionDamage)
                {
                    PlayerOne.Shields -= playerCollisionDamage;
                }
                //Take damage off the shields.
                //If shields are less than 0 then take damage off armour.
                else if (PlayerOne.Shields <= playerCollisionDamage)
                {
                    // Shields soak what they hold and the rest comes off armour, so shields of 8
                    // against damage 12 take 4 from armour. Shields then sit at the 0.1 marker the
                    // flash checks look for. The hull tint follows the armour ratio: armour 75 of
                    // 100 gives (1 - 0.75) * 255 = 63.
                    PlayerOne.AchTakenDamage = true;
                    soundBank.PlayCue("playerarmorhitswall1");
                    //Minus damage off armour.
                    PlayerOne.Armor -= (playerCollisionDamage - PlayerOne.Shields);
                    //Set shields to 0.1f so shields have to recharge again.
                    PlayerOne.Shields = 0.1f;

                    //Make colour of red of hull in draw function.
                    p1HullRed = (byte)((1 - (PlayerOne.Armor / PlayerOne.MaxArmor)) * 255);
                }
                // The player can explode here, yet the enemy still takes ram damage below in the
                // same call.
                if (PlayerOne.Armor <= 0)
                {
                    ExplodePlayerOne();
                }

                EnemyList[playerOneCollidingEnemy].CollidingTimer.RestartTimer();
                //Player hurts enemy shields by power difference.
                int p1Damage = enemyCollisionDamage + PlayerOne.RammingBonus;
                //Halve damage if melee_robot.
                if (EnemyList[playerOneCollidingEnemy].Type == "melee_robot")
                {
                    // Integer division rounds down, so an odd damage loses its half point; 15
                    // becomes 7.
                    p1Damage /= 2;
                }
                //If PlayerOne has the speed booster activated then add 33% to the damage.
                if (p1SpeedActivated)
                {
                    // This is integer maths applied after the melee halving. A base of 15 becomes
                    // 7, then 7 + 7/3 = 9, whereas boosting first would give 10.
                    p1Damage += (p1Damage / 3);
                }
                // Enemy shields absorb up to the full damage, and the remainder comes off armour.
                // Shields then go to 0, not to the 0.1 used for the player. Shields of 4 against
                // damage 9 take 5 off armour.
                if (EnemyList[playerOneCollidingEnemy].Shields >= p1Damage)
                {
                    soundBank.PlayCue("enemyshieldhit");
                    EnemyList[playerOneCollidingEnemy].Shields -= p1Damage;
                }
                else if (EnemyList[playerOneCollidingEnemy].Shields < p1Damage)
                {
                    soundBank.PlayCue("mechanicalhit");
                    EnemyList[playerOneCollidingEnemy].Armor -= (p1Damage - EnemyList[playerOneCollidingEnemy].Shields);
                    EnemyList[playerOneCollidingEnemy].Shields = 0;
                }

                //Shield flash if required
                if (EnemyList[playerOneCollidingEnemy].Shields > 0)
                {
                    // Tested again after damage, so only an enemy left with shields gets a fresh
                    // flash; the earlier restart used the pre-hit shields.
                    EnemyList[playerOneCollidingEnemy].ShieldFlash.RestartTimer();
                }
                if (EnemyList[playerOneCollidingEnemy].Armor <= 0)
                {
                    ExplodeEnemy(playerOneCollidingEnemy);
                    PlayerOne.AchEnemiesKilledByRamming++;       //Increase the amount of enemies killed by ramming by one.
                }
                // Keeps the bounds in step with the nudged position for the next overlap test. The
                // velocity changes only move the ship on later updates.
                playerOneBounds.Pos = PlayerOne.Position;
            }
        }

        /// <summary>
        /// Damages the player for a box hit, then pushes the ship out and bounces it at half speed
        /// along the axis chosen by the box's shape.
        /// </summary>
        protected void CollisionResponseBoxesP1()
        {
            if (playerOneCollidingBox == 777)
            {
                //PlayerOne is not colliding with a box.
                return;
            }
            else
            {
                //PlayerOne has hit a box.
                p1ShieldRechargeTimer.RestartTimer();
                //Do a shield flash only if shields are not below 0.2.
                if (PlayerOne.Shields != 0.1f)
                {
                    // This matches only the exact 0.1f written after a depleting hit. Any other
                    // low value, such as 0.15, still flashes, unlike the >= 0.2 test used for
                    // enemy hits.
                    soundBank.PlayCue("playershieldhit");
                    p1ShieldFlash = true;
                    p1ShieldFlashTimer.RestartTimer();            //Restart the timer that controls how long the shield flash lasts for.
                }
                //Minus box damage off shields if possible.
                if (PlayerOne.Shields > boxDamageAmount)
                {
                    PlayerOne.Shields -= boxDamageAmount;
                }
                //Take damage off the armour if possible.
                else if (PlayerOne.Shields <= boxDamageAmount)
                {
                    // This is the same overflow rule as for enemy rams. Shields of 3 against a box
                    // damage of 10 take 7 off armour and leave shields at 0.1.
                    PlayerOne.AchTakenDamage = true;
                    soundBank.PlayCue("playerarmorhitswall1");
                    //Minus damage off armour.
                    PlayerOne.Armor -= (boxDamageAmount - PlayerOne.Shields);
                    //Set shields to 0.1f so the shields have to recharge again.
                    PlayerOne.Shields = 0.1f;

                    //Make colour of red of hull in draw function.
                    p1HullRed = (byte)((1 - (PlayerOne.Armor / PlayerOne.MaxArmor)) * 255);
                }
                if (PlayerOne.Armor <= 0)
                {
                    ExplodePlayerOne();
                }
                // Each distance is to the midpoint of one face, taken as Pos plus half the size
                // along the other axis. The smallest one picks the face the player is pushed out
                // through.
                float leftDist, rightDist, topDist, bottomDist;
                leftDist = Vector2.Distance(PlayerOne.Position, new Vector2(CollisionBoxList[playerOneCollidingBox].Left, CollisionBoxList[playerOneCollidingBox].Pos.Y + (CollisionBoxList[playerOneCollidingBox].Height / 2)));
                rightDist = Vector2.Distance(PlayerOne.Position, new Vector2(CollisionBoxList[playerOneCollidingBox].Right, CollisionBoxList[playerOneCollidingBox].Pos.Y + (CollisionBoxList[playerOneCollidingBox].Height / 2)));
                topDist = Vector2.Distance(PlayerOne.Position, new Vector2(CollisionBoxList[playerOneCollidingBox].Pos.X + (CollisionBoxList[playerOneCollidingBox].Width / 2), CollisionBoxList[playerOneCollidingBox].Top));
                bottomDist = Vector2.Distance(PlayerOne.Position, new Vector2(CollisionBoxList[playerOneCollidingBox].Pos.X + (CollisionBoxList[playerOneCollidingBox].Width / 2), CollisionBoxList[playerOneCollidingBox].Bottom));
                // A box counts as square when Height is strictly between 0.7 and 1.3 times Width;
                // for Width 100 that means above 70 and below 130. Square boxes reverse both
                // velocity axes, taller ones flip only X and wider ones flip only Y, each at half
                // speed. A box with Width and Height both 0 matches no branch, so it deals damage
                // without any push.
                if (CollisionBoxList[playerOneCollidingBox].Height > (CollisionBoxList[playerOneCollidingBox].Width * 0.7f) && CollisionBoxList[playerOneCollidingBox].Height < (CollisionBoxList[playerOneCollidingBox].Width * 1.3f))
                {
                    //Make the ricochet completely the other way
                    PlayerOne.Velocity *= (-1);
                    PlayerOne.Velocity *= 0.5f;
                    //Push the player out of the nearest side of the box.
                    if (rightDist < leftDist && rightDist < topDist && rightDist < bottomDist)
                    {
                        // Adding the bounds radius plus 5 leaves the circle's edge 5 units clear
                        // of the face, so the next intersection test no longer hits this box.
                        PlayerOne.Position = new Vector2(CollisionBoxList[playerOneCollidingBox].Right + 5 + playerOneBounds.Radius, PlayerOne.Position.Y);
                    }
                    if (leftDist < rightDist && leftDist < topDist && leftDist < bottomDist)
                    {
                        PlayerOne.Position = new Vector2(CollisionBoxList[playerOneCollidingBox].Left - 5 - playerOneBounds.Radius, PlayerOne.Position.Y);
                    }
                    if (topDist < bottomDist && topDist < leftDist && topDist < rightDist)
                    {
                        PlayerOne.Position = new Vector2(PlayerOne.Position.X, CollisionBoxList[playerOneCollidingBox].Top - 5 - playerOneBounds.Radius);
                    }
                    if (bottomDist < topDist && bottomDist < leftDist && bottomDist < rightDist)
                    {
                        PlayerOne.Position = new Vector2(PlayerOne.Position.X, CollisionBoxList[playerOneCollidingBox].Bottom + 5 + playerOneBounds.Radius);
                    }
                }
                else if (CollisionBoxList[playerOneCollidingBox].Height > (CollisionBoxList[playerOneCollidingBox].Width))
                {
                    // Only the left and right faces are considered for a tall box, and equal
                    // distances move the player nowhere.
                    if (rightDist < leftDist)
                    {
                        PlayerOne.Position = new Vector2(CollisionBoxList[playerOneCollidingBox].Right + 5 + playerOneBounds.Radius, PlayerOne.Position.Y);
                    }
                    if (leftDist < rightDist)
                    {
                        PlayerOne.Position = new Vector2(CollisionBoxList[playerOneCollidingBox].Left - 5 - playerOneBounds.Radius, PlayerOne.Position.Y);
                    }
                    PlayerOne.Velocity = new Vector2(PlayerOne.Velocity.X * (-1), PlayerOne.Velocity.Y);
                    PlayerOne.Velocity *= 0.5f;
                }
                else if (CollisionBoxList[playerOneCollidingBox].Width > CollisionBoxList[playerOneCollidingBox].Height)
                {
                    // Only the top and bottom faces are considered for a wide box, and equal
                    // distances leave the position unchanged.
                    if (topDist < bottomDist)
                    {
                        PlayerOne.Position = new Vector2(PlayerOne.Position.X, CollisionBoxList[playerOneCollidingBox].Top - 5 - playerOneBounds.Radius);
                    }
                    if (bottomDist < topDist)
                    {
                        PlayerOne.Position = new Vector2(PlayerOne.Position.X, CollisionBoxList[playerOneCollidingBox].Bottom + 5 + playerOneBounds.Radius);
                    }
                    PlayerOne.Velocity = new Vector2(PlayerOne.Velocity.X, PlayerOne.Velocity.Y * (-1));
                    PlayerOne.Velocity *= 0.5f;
                }
            }
        }

        /// <summary>
        /// Fading out raises alpha to 255. The faded phase runs any pending actions once and holds
        /// for screenFadeTime. Fading in lowers alpha to 0 and then clears every fade flag.
        /// </summary>
        protected void UpdateScreenFade()
        {
            PlayerOne.Velocity = Vector2.Zero;          //Make sure PlayerOne cannot use velocities to slip away whilst the screen fades.
            //Check to see if the screen is fading out because that will always be the first part of the screen fade.
            if (screenFadingOut)
            {
                if (screenFadeTimer.TimeElapsed > screenFadeSpeed)             //Check to see if the timer for the speed the alpha of the screen fade 
                {
                    screenFadeTimer.RestartTimer();                                //Restart the timer so it measures the next update period accurately.
                    // Alpha goes 0, 10, ... 250, and the next step clamps it to 255, so fading out
                    // takes 26 steps. At a screenFadeSpeed of 20 ms that is over 520 ms.
                    if (screenFadeAlpha <= 245)
                    {
                        screenFadeAlpha += 10;                                      //Increment the splash screen alpha.
                    }
                    else
                    {
                        screenFadeAlpha = 255;
                    }
                }
                // The phase ends only on exactly 255, which the clamp above always reaches.
                if (screenFadeAlpha == 255)
                {
                    //The screen is faded to black - exit out of the if function and do all of the fade outs.
                    screenFaded = true;
                    screenFadingOut = false;
                }
            }
            else if (screenFaded)
            {
                // Each pending flag is cleared before its action runs. Every action therefore
                // happens once, on the first faded tick, even though this branch repeats while the
                // hold lasts.
                if (gameStarting)
                {
                    gameStarting = false;
                    //Perform all of the variable stuff here.
                    StartNewGame();
                }
                if (gameContinuing)
                {
                    gameContinuing = false;
                    ContinueGame();
                }
                if (levelChangePending)
                {
                    levelChangePending = false;
                    // Loading level 1 does not set beatLevel, and changingLevel 10 also marks the
                    // game as beaten.
                    if (changingLevel != 1)
                    {
                        beatLevel = true;
                    }
                    LoadNewLevel(changingLevel);
                    gameRunning = true;
                    isGameStarted = true;
                    atOverwriteWindow = false;
                    atPauseMenu = false;
                    atMainMenu = false;
                    atCampaignMenu = false;
                    atOptionsMenu = false;
                    atCreditsMenu = false;
                    if (changingLevel == 10)
                    {
                        beatGame = true;
                    }
                }
                //Allow the player to skip through credits when they are at a screen fade.
                if (!gameBeaten && mouseState.LeftButton == ButtonState.Pressed)
                {
                    // Pushing the elapsed time past screenFadeTime makes the test below end the
                    // hold in this same tick.
                    screenFadeTimer.TimeElapsed = screenFadeTime + 1;
                }
                // Once the game is beaten, a click skips only after mouseReleasedBeforeEnding is
                // set.
                if (gameBeaten && mouseState.LeftButton == ButtonState.Pressed && mouseReleasedBeforeEnding)
                {
                    screenFadeTimer.TimeElapsed = screenFadeTime + 1;
                }
                //Once this number of milliseconds has elapsed, the screenFading should not longer be faded so perform the next routine.
                if (screenFadeTimer.TimeElapsed > screenFadeTime)
                {
                    //Stop the screen from being faded.
                    screenFadeTimer.RestartTimer();
                    // The timer restart gives the fade in a fresh step interval.
                    screenFaded = false;
                    screenFadingIn = true;
                }
            }
            else if (screenFadingIn)
            {
                // Runs once per ending, since gameBeaten is cleared at the end of this block.
                if (gameBeaten)                                     //If the ending credits are finished then all of the menu controls should be setup ready for when the game resumbes.
                {
                    gameRunning = false;
                    isGameStarted = false;
                    atMainMenu = true;
                    atCreditsMenu = true;
                    mainWindowOrigin = new Vector2(0, 0);           //Reset the mianWindow's origin so the rows of the main menu's row do not get skewed.
                    mainWindowOrigin = new Vector2(0, 0);           //Reset the main menu window's origin as well.
                    // The menu layout hangs off the campaign window. With campaignWindowPos at
                    // (500, 300), the main window sits at (104, 76) and the campaign button at
                    // (114, 86). Options follows at (114, 116), credits at (114, 146), and exit 50
                    // further down at (114, 196).
                    mainWindowPos.X = campaignWindowPos.X - 396;
                    mainWindowPos.Y = campaignWindowPos.Y - 224;
                    campaignButtonPos.X = mainWindowPos.X + 10;
                    campaignButtonPos.Y = mainWindowPos.Y + 10;
                    optionsButtonPos.X = campaignButtonPos.X;
                    optionsButtonPos.Y = campaignButtonPos.Y + 30;
                    creditsButtonPos.X = optionsButtonPos.X;
                    creditsButtonPos.Y = optionsButtonPos.Y + 30;
                    exitButtonPos.X = creditsButtonPos.X;
                    exitButtonPos.Y = creditsButtonPos.Y + 50;
                    IsMouseVisible = true;                          //Allow the mouse to be seen on the ending credits screen.
                    music.Stop(AudioStopOptions.Immediate);         //Stop the music from playing.
                    // Left null so PlayPlayerSounds fetches a fresh cue for trackNo the next time
                    // it runs outside the menus.
                    music = null;
                    gameBeaten = false;                             //Reset gameBeaten back to false.
                }
                // Cleared on every fade-in tick, after the level load above has already used it.
                changingLevel = 0;                             //Reset the changing level variable so a new level can be loaded up.
                //Now fading back in again - gradually get rid of the alpha.
                if (screenFadeTimer.TimeElapsed > screenFadeSpeed)
                {
                    screenFadeTimer.RestartTimer();
                    // This mirrors the fade out: 255, 245, ... 5, then 0, which is again 26 steps.
                    if (screenFadeAlpha >= 10)
                    {
                        screenFadeAlpha -= 10;
                    }
                    else
                    {
                        screenFadeAlpha = 0;
                    }
                }
                // Exactly 0 ends the fade, which the clamp above always reaches.
                if (screenFadeAlpha == 0)
                {
                    screenFaded = false;
                    screenFadingOut = false;
                    screenFadingIn = false;
                    screenFading = false;
                }
            }
        }

        /// <summary>
        /// speed is the milliseconds between 10-step alpha changes, and time is the milliseconds to
        /// hold at black. Calling this during a fade restarts it from alpha 0 in the fading-out
        /// phase.
        /// </summary>
        protected void StartScreenFade(int speed, int time)
        {
            screenFading = true;
            screenFadeTimer.RestartTimer();
            screenFadeSpeed = speed;
            screenFadeTime = time;
            screenFadeAlpha = 0;
            screenFadingOut = true;         //Start a screen fade sequence.
            screenFaded = false;
            screenFadingIn = false;
        }

        /// <summary>
        /// Timers are updated first so the frame functions below see this tick's elapsed time.
        /// Frame intervals are 15 ms for the thrusters, 30 for computer ports and 80 for
        /// replicators.
        /// </summary>
        protected void UpdateAllAnimations(GameTime gameTime)
        {
            //Update all of the animation timers.
            UpdateAnimTimers(gameTime);
            //Update any player animations
            UpdateP1ThrusterFrames(15);
            //Update any static animations
            UpdateComputerPortAnimationFrames(30);
            UpdateReplicatorAnimationFrames(80);
            //Update all Player projectiles
            for (int i = 0; i < P1PROJECTILEAMOUNT; i++)
            {
                if (p1Projectiles[i].Active)
                {
                    // Moves by velocity per second times the frame time, so 300 units per second
                    // over a 1/60 s frame moves 5 units.
                    p1Projectiles[i].Position += (p1Projectiles[i].Velocity * (float)(gameTime.ElapsedGameTime.TotalSeconds));
                }
            }
            //Update all Enemy projectiles
            for (int i = 0; i < ENEMYPROJECTILEAMOUNT; i++)
            {
                if (enemyProjectiles[i].Active)
                {
                    enemyProjectiles[i].Position += enemyProjectiles[i].Velocity * (float)(gameTime.ElapsedGameTime.TotalSeconds);
                }
            }
            //Update player one's secondary weapon
            if (p1Secondary.Active)
            {
                if (PlayerOne.SecondaryWeapon == "Rocket" || PlayerOne.SecondaryWeapon == "Heavy Rocket")
                {
                    p1Secondary.Position += (p1Secondary.Velocity * (float)(gameTime.ElapsedGameTime.TotalSeconds));
                }
                else if (PlayerOne.SecondaryWeapon == "Guided Rocket" || PlayerOne.SecondaryWeapon == "Heavy Guided Rocket")
                {
                    Vector2 rocketDirection;
                    // 777 means no pursued enemy, and the rocket then follows p1ShootDirection
                    // instead.
                    if (enemyToPursue != 777)
                    {
                        rocketDirection = EnemyList[enemyToPursue].Position - p1Secondary.Position;
                    }
                    else
                    {
                        rocketDirection = p1ShootDirection;
                    }
                    if (rocketDirection != Vector2.Zero)
                    {
                        // Skipped for a zero vector, which happens when the rocket sits exactly on
                        // its target or the shoot direction is zero.
                        rocketDirection.Normalize();
                    }
                    p1Secondary.Velocity = rocketDirection * PlayerOne.SecondarySpeed * (float)(gameTime.ElapsedGameTime.TotalSeconds);
                    // Atan2(X, -Y) measures the heading from screen-up turning clockwise. A
                    // velocity of (0, -1) gives 0, and (1, 0) gives pi/2.
                    p1Secondary.Rotation = (float)(Math.Atan2(p1Secondary.Velocity.X, -p1Secondary.Velocity.Y));
                    p1Secondary.Position += (p1Secondary.Velocity * (float)(gameTime.ElapsedGameTime.TotalSeconds));
                }
            }
            //Update all one shot animations
            for (int i = 0; i < ONESHOTANIMATIONAMOUNT; i++)
            {
                // This runs on every tick that any slot shows this frame while the player has no
                // armour. The respawn timer therefore keeps restarting until the explosion moves
                // past frame 6.
                if (oneShotAnimations[i].Graphic == explosion3[6] && PlayerOne.Armor <= 0)
                {
                    p1Destroyed = true;
                    p1RespawnTimer.RestartTimer();
                }
                // Only the most recently killed enemy is checked, and it is deactivated once any
                // slot shows frame 1.
                if (oneShotAnimations[i].Graphic == explosion3[1] && lastDeadEnemy != 777 && EnemyList[lastDeadEnemy].Armor <= 0)
                {
                    EnemyList[lastDeadEnemy].ObjectActive = false;
                }
                if (oneShotAnimations[i].Active)
                {
                    oneShotAnimations[i].Update(gameTime);
                }
            }
        }

        //Update all of the animation timers (these determine how frequent animations occur (how quick frames change).
        protected void UpdateAnimTimers(GameTime gameTime)
        {
            // Timer i belongs to the same animated immobile as animImmobilesObjectRefs[i] and
            // animImmobileFrameRef[i].
            for (int i = 0; i < numAnimImmobiles; i++)
            {
                animImmobilesTimers[i].UpdateTimer(gameTime);
            }
            //Update any player animation timers
            p1ThrusterStartTimer.UpdateTimer(gameTime);
            p1ThrusterMovingTimer.UpdateTimer(gameTime);
            p1ThrusterEndTimer.UpdateTimer(gameTime);
            p1ShieldFlashTimer.UpdateTimer(gameTime);
        }

        //Update any player animation graphics
        protected void UpdateP1ThrusterFrames(int animSpeed)
        {
            //If the player is light ship, update it's animations.
            if (PlayerOne.Type == "lightShip")
            {
                //Update player one's graphic for thruster.
                //If the player is moving fully into the game state, move onto the update for each move state.
                if (p1Moving && p1ThrusterStartFrameRef >= lightShipStartEndMove.Length)         //Check to see if all of the thrust beginning sequences have been played.
                {
                    //Check to see if the update timer has ended before the next update can be performed.
                    if (p1ThrusterMovingTimer.TimeElapsed > animSpeed)
                    {
                        //Restart the timer now that the interval has past so the next update can be measured.
                        p1ThrusterMovingTimer.RestartTimer();
                        //Check that the next frame has a corresponding array element.
                        if (p1ThrusterMovingFrameRef < lightShipMoving.Length)
                        {
                            //Update PlayerOne's graphic to the next frame.                      
                            PlayerOne.Graphic = lightShipMoving[p1ThrusterMovingFrameRef];
                            //Increment thruster moving frame reference so the next update will display the next update.
                            p1ThrusterMovingFrameRef++;
                        }
                        else
                        {
                            //Update the graphic so the ship is not displaying the moving texture with the thruster.
                            PlayerOne.Graphic = lightShipMoving[0];
                            //Reset the thruster moving frame reference back to 1.
                            p1ThrusterMovingFrameRef = 1;
                        }
                    }
                }
                //If it's the start of the game, increment the thruster graphics.
                else if (p1Moving && p1ThrusterStartFrameRef < lightShipStartEndMove.Length)
                {
                    //Check to see if the update timer has ended before the next update can be performed.
                    if (p1ThrusterStartTimer.TimeElapsed > animSpeed)
                    {
                        //Restart the timer.
                        p1ThrusterStartTimer.RestartTimer();
                        //Update PlayerOne's graphic to the next frame.                      
                        PlayerOne.Graphic = lightShipStartEndMove[p1ThrusterStartFrameRef];
                        //Increment thruster start frame reference so the next update will display the next update.
                        p1ThrusterStartFrameRef++;
                    }
                }
                //If the player is no longer moving but is now in it's ending sequence the next update will decrement thruster frames.
                else if (!p1Moving && p1ThrusterEndFrameRef > 0)
                {
                    //Check to see if the update timer has ended before the next update can be performed.
                    if (p1ThrusterEndTimer.TimeElapsed > animSpeed)
                    {
                        //Restart the timer.
                        p1ThrusterEndTimer.RestartTimer();
                        //Decrement the thruster end frame reference so this update will display the decremented frame.
                        p1ThrusterEndFrameRef--;
                        //Update PlayerOne's graphic to the next frame.                      
                        PlayerOne.Graphic = lightShipStartEndMove[p1ThrusterEndFrameRef];
                    }
                }
            }

            //If the player is the medium ship, update it's animations.
            if (PlayerOne.Type == "mediumShip")
            {
                //Update player one's graphic for thruster.
                //If the player is moving fully into the game state, move onto the update for each move state.
                if (p1Moving && p1ThrusterStartFrameRef >= mediumShipStartEndMove.Length)         //Check to see if all of the thrust beginning sequences have been played.
                {
                    //Check to see if the update timer has ended before the next update can be performed.
                    if (p1ThrusterMovingTimer.TimeElapsed > animSpeed)
                    {
                        //Restart the timer now that the interval has past so the next update can be measured.
                        p1ThrusterMovingTimer.RestartTimer();
                        //Check that the next frame has a corresponding array element.
                        if (p1ThrusterMovingFrameRef < mediumShipMoving.Length)
                        {
                            //Update PlayerOne's graphic to the next frame.                      
                            PlayerOne.Graphic = mediumShipMoving[p1ThrusterMovingFrameRef];
                            //Increment thruster moving frame reference so the next update will display the next update.
                            p1ThrusterMovingFrameRef++;
                        }
                        else
                        {
                            //Update the graphic so the ship is not displaying the moving texture with the thruster.
                            PlayerOne.Graphic = mediumShipMoving[0];
                            //Reset the thruster moving frame reference back to 1.
                            p1ThrusterMovingFrameRef = 1;
                        }
                    }
                }
                //If it's the start of the game, increment the thruster graphics.
                else if (p1Moving && p1ThrusterStartFrameRef < mediumShipStartEndMove.Length)
                {
                    //Check to see if the update timer has ended before the next update can be performed.
                    if (p1ThrusterStartTimer.TimeElapsed > animSpeed)
                    {
                        //Restart the timer.
                        p1ThrusterStartTimer.RestartTimer();
                        //Update PlayerOne's graphic to the next frame.                      
                        PlayerOne.Graphic = mediumShipStartEndMove[p1ThrusterStartFrameRef];
                        //Increment thruster start frame reference so the next update will display the next update.
                        p1ThrusterStartFrameRef++;
                    }
                }
                //If the player is no longer moving but is now in it's ending sequence the next update will decrement thruster frames.
                else if (!p1Moving && p1ThrusterEndFrameRef > 0)
                {
                    //Check to see if the update timer has ended before the next update can be performed.
                    if (p1ThrusterEndTimer.TimeElapsed > animSpeed)
                    {
                        //Restart the timer.
                        p1ThrusterEndTimer.RestartTimer();
                        //Decrement the thruster end frame reference so this update will display the decremented frame.
                        p1ThrusterEndFrameRef--;
                        //Update PlayerOne's graphic to the next frame.                      
                        PlayerOne.Graphic = mediumShipStartEndMove[p1ThrusterEndFrameRef];
                    }
                }
            }

            //If the player is the heavy ship, update it's animations.
            if (PlayerOne.Type == "heavyShip")
            {
                //Update player one's graphic for thruster.
                //If the player is moving fully into the game state, move onto the update for each move state.
                if (p1Moving && p1ThrusterStartFrameRef >= heavyShipStartEndMove.Length)         //Check to see if all of the thrust beginning sequences have been played.
                {
                    //Check to see if the update timer has ended before the next update can be performed.
                    if (p1ThrusterMovingTimer.TimeElapsed > animSpeed)
                    {
                        //Restart the timer now that the interval has past so the next update can be measured.
                        p1ThrusterMovingTimer.RestartTimer();
                        //Check that the next frame has a corresponding array element.
                        if (p1ThrusterMovingFrameRef < heavyShipMoving.Length)
                        {
                            //Update PlayerOne's graphic to the next frame.                      
                            PlayerOne.Graphic = heavyShipMoving[p1ThrusterMovingFrameRef];
                            //Increment thruster moving frame reference so the next update will display the next update.
                            p1ThrusterMovingFrameRef++;
                        }
                        else
                        {
                            //Update the graphic so the ship is not displaying the moving texture with the thruster.
                            PlayerOne.Graphic = heavyShipMoving[0];
                            //Reset the thruster moving frame reference back to 1.
                            p1ThrusterMovingFrameRef = 1;
                        }
                    }
                }
                    //If it's the start of the game, increment the thruster graphics.
                else if (p1Moving && p1ThrusterStartFrameRef < heavyShipStartEndMove.Length)
                {
                    //Check to see if the update timer has ended before the next update can be performed.
                    if (p1ThrusterStartTimer.TimeElapsed > animSpeed)
                    {
                        //Restart the timer.
                        p1ThrusterStartTimer.RestartTimer();
                        //Update PlayerOne's graphic to the next frame.                      
                        PlayerOne.Graphic = heavyShipStartEndMove[p1ThrusterStartFrameRef];
                        //Increment thruster start frame reference so the next update will display the next update.
                        p1ThrusterStartFrameRef++;
                    }
                }
                //If the player is no longer moving but is now in it's ending sequence the next update will decrement thruster frames.
                else if (!p1Moving && p1ThrusterEndFrameRef > 0)
                {
                    //Check to see if the update timer has ended before the next update can be performed.
                    if (p1ThrusterEndTimer.TimeElapsed > animSpeed)
                    {
                        //Restart the timer.
                        p1ThrusterEndTimer.RestartTimer();
                        //Decrement the thruster end frame reference so this update will display the decremented frame.
                        p1ThrusterEndFrameRef--;
                        //Update PlayerOne's graphic to the next frame.                      
                        PlayerOne.Graphic = heavyShipStartEndMove[p1ThrusterEndFrameRef];
                    }
                }
            }
        }

        //Update all of the animations for the computer ports.
        protected void UpdateComputerPortAnimationFrames(int animSpeed)
        {
            // Cycles from frame 1 up to the last, shows frame 0 for one interval, then starts at 1
            // again. With four frames the order is 1, 2, 3, 0, 1.
            for (int i = 0; i < numAnimImmobiles; i++)
            {
                //Retreive the object's reference.
                int objectReference = animImmobilesObjectRefs[i];
                //Check that the animation for the computer port has ended so the next animation frame can be displayed.
                if (ImmobileList[objectReference].Type == "computer_port")
                {
                    // Computer ports and replicators share animImmobilesTimers. Each entry has a
                    // single Type, so each timer is restarted by only one of the two updaters.
                    if (animImmobilesTimers[i].TimeElapsed > animSpeed)
                    {
                        //Restart the animation timer.
                        animImmobilesTimers[i].RestartTimer();
                        //Check that the next frame has a corresponding array element.
                        if (animImmobileFrameRef[i] < computerport.Length)
                        {
                            //Update the current ImmobileObject's graphic to the next frame.                      
                            ImmobileList[objectReference].Graphic = computerport[animImmobileFrameRef[i]];
                            //Increment object frame reference so the next animation will display the next image.
                            animImmobileFrameRef[i]++;
                        }
                        else
                        {
                            //Return the object's frame back to 1 this is because ComputerPort[0] is the initial display image.
                            ImmobileList[objectReference].Graphic = computerport[0];
                            // Restarts at 1 because frame 0 was just shown.
                            animImmobileFrameRef[i] = 1;
                        }
                    }
                }
            }
        }

        protected void UpdateReplicatorAnimationFrames(int animSpeed)
        {
            for (int i = 0; i < numAnimImmobiles; i++)
            {
                //Retreive the object's reference.
                int objectReference = animImmobilesObjectRefs[i];
                //Check that the animation for the replicator has ended so the next animation frame can be displayed.
                if (ImmobileList[objectReference].Type == "refit_port")
                {
                    if (animImmobilesTimers[i].TimeElapsed > animSpeed)
                    {
                        //Restart the animation timer.
                        animImmobilesTimers[i].RestartTimer();
                        //Check that the next frame has a corresponding array element.
                        if (animImmobileFrameRef[i] < replicator.Length)
                        {
                            //Update the current ImmobileObject's graphic to the next frame.                      
                            ImmobileList[objectReference].Graphic = replicator[animImmobileFrameRef[i]];
                            //Increment object frame reference so the next animation will display the next image.
                            animImmobileFrameRef[i]++;
                        }
                        else
                        {
                            //Return the object's frame back to 1 this is because replicator[0] is the initial display image.
                            ImmobileList[objectReference].Graphic = replicator[0];
                            // Restarts at 1 because frame 0 was just shown.
                            animImmobileFrameRef[i] = 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Alpha climbs from 0 to 150 one step at a time, holds, then falls back to 0. Each step
        /// waits over 10 ms, so the whole splash lasts more than 150 × 10 + 1250 + 150 × 10 = 4250
        /// ms.
        /// </summary>
        protected void FadeSplashScreen(GameTime gameTime)
        {
            //Update the splash screen timer.
            splashScreenTimer.UpdateTimer(gameTime);
            //Check to see if the alpha of the splashScreenAlpha is faded and if the one second and a bit has elapsed.
            //If so, allow the fade to commence into a black screen.
            if (splashScreenAlpha > 149 && splashScreenTimer.TimeElapsed > 1250)
            {
                // The timer is no longer restarted once alpha reaches 150, so this measures 1250
                // ms since the last rising step.
                splashScreenFaded = true;
            }
            //If the splashScreenFaded is false and the time has elapsed then increment the splashScreenAlpha value from 0 to 150.
            if (splashScreenTimer.TimeElapsed > 10 && splashScreenAlpha < 150 && !splashScreenFaded)
            {
                splashScreenAlpha++;
                //Restart the timer.
                splashScreenTimer.RestartTimer();
            }
            //If the splashScreenFaded is true and the time has elapsed bewteen the last update, decrement the
            //splashScreenAlpha from 150 to 0.
            if (splashScreenTimer.TimeElapsed > 10 && splashScreenAlpha > 0 && splashScreenFaded)
            {
                splashScreenAlpha--;
                //Restart the timer.
                splashScreenTimer.RestartTimer();
            }
            //If the faded splash screen has finished aka the end has been reached - change the game state so the user
            //is able to see the menu page.
            if (splashScreenAlpha == 0 && splashScreenFaded)
            {
                // Only reached after alpha has fallen back to 0.
                atSplashScreen = false;
                atBackground = true;
            }
        }

        //Update the music variables.
        protected void UpdateMusic()
        {
            //If the track number is 1, check to see if 74 secons (or 74000 milliseconds) has passed since the music has started and if so then change the track number to 2.
            if (trackNo == 1 && musicTimer.TimeElapsed > 74000)
            {
                //Restart the timer for the music to play from the new game track.
                musicTimer.RestartTimer();
                //Change the track number to the next track.
                trackNo = 2;
                //Change the music variable to null so the new track can be played in the draw function.
                music = null;
            }
            //Go through each track for its length and then move onto the next one. Then restart the track again.
            if (trackNo == 2 && musicTimer.TimeElapsed > 74000)
            {
                //Restart the timer for the music to play from the new game track.
                musicTimer.RestartTimer();
                //Change the track number to the next track.
                trackNo = 3;
                //Change the music variable to null so the new track can be played in the draw function.
                music = null;
            }
            // Track lengths are 74 s, 74 s, 102 s and 87 s, after which track 1 comes round again.
            // Each switch restarts the timer, so one call never advances more than one track.
            if (trackNo == 3 && musicTimer.TimeElapsed > 102000)
            {
                //Restart the timer for the music to play from the new game track.
                musicTimer.RestartTimer();
                //Change the track number to the next track.
                trackNo = 4;
                //Change the music variable to null so the new track can be played in the draw function.
                music = null;
            }
            if (trackNo == 4 && musicTimer.TimeElapsed > 87000)
            {
                //Restart the timer for the music to play from the new game track.
                musicTimer.RestartTimer();
                //Change the track number to the next track.
                trackNo = 1;
                //Change the music variable to null so the new track can be played in the draw function.
                music = null;
            }
        }

        /// <summary>
        /// Music plays only outside the pause menu, the main menu and death. The engine and pulse
        /// cues are kept once fetched and are paused and resumed rather than fetched again. Music
        /// is fetched anew whenever it is null.
        /// </summary>
        protected void PlayPlayerSounds()
        {
            //Check to see if the music cue is null because that signifies that the game has just started or the track has changed. If so
            //then the sound will start playing at the beginning of a track.
            //If the game is not at the pause menu then make sure the music is not paused.
            if (!atPauseMenu && !p1Destroyed && !atMainMenu)
            {
                // trackNo must be 1 to 4 here, since no other value assigns a cue before Play.
                if (music == null)
                {
                    //Set the cue to the current track with the track number.
                    if (trackNo == 1)
                    {
                        music = soundBank.GetCue("track1_mono");
                    }
                    else if (trackNo == 2)
                    {
                        music = soundBank.GetCue("track2_mono");
                    }
                    else if (trackNo == 3)
                    {
                        music = soundBank.GetCue("track3_mono");
                    }
                    else if (trackNo == 4)
                    {
                        music = soundBank.GetCue("track4_mono");
                    }
                    music.Play();
                }
                else if (music.IsPaused)
                {
                    //Continue playing music.
                    music.Resume();
                }
            }
            //Player engine sounds
            if (p1Moving && !p1Destroyed)
            {
                //First check to see if engineSound is null because that signifies that a new game has just started so a new sound should play at the start of a thruster slam.
                if (engineSound == null)
                {
                    //Set the engine sound to be the 1st thruster track.
                    engineSound = soundBank.GetCue("thruster1");
                    // Created once and afterwards only paused and resumed, so the sound continues
                    // from where it stopped.
                    engineSound.Play();
                }
                else if (engineSound.IsPaused)
                {
                    //If the engine sound is not null then check to see if the sound is on pause or not (if so then play the sound).
                    engineSound.Resume();
                }
            }
            //If the player is not moving then pause the sound if it is not on pause and the engine sound exists.
            if (!p1Moving || p1Destroyed)
            {
                if (engineSound != null && engineSound.IsPlaying)
                {
                    engineSound.Pause();
                }
            }
            //Shooting pulse sounds.
            if (firingPulse && !p1Destroyed && PlayerOne.PrimaryFiringBehavior == "pulse")
            {
                if (pulseSound == null)
                {
                    pulseSound = soundBank.GetCue("drillbeam");
                    pulseSound.Play();
                }
                else if (pulseSound.IsPaused)
                {
                    //If the pulse sound is not null then check to see if the sound is on pause or not (if so then play the sound).
                    pulseSound.Resume();
                }
            }
            //If the player is not firing pulse then pause the sound if it is not on pause and the pulse sound exists.
            if (!firingPulse || p1Destroyed)
            {
                // The pulse cue is only paused while pulse is the current firing behaviour.
                if (PlayerOne.PrimaryFiringBehavior == "pulse")  //If the player has a different weapon such as standard, heavy, spread, then this sound need not be played
                {
                    if (pulseSound != null && pulseSound.IsPlaying)
                    {
                        pulseSound.Pause();
                    }
                }
            }
        }

        /// <summary>
        /// Plays the death effects and starts an explosion in the next one-shot slot. The player is
        /// flagged destroyed only later, when UpdateAllAnimations sees frame 6 of that explosion.
        /// </summary>
        protected void ExplodePlayerOne()
        {
            PlayerOne.AchHasDied = true;               //Achievement for saying that the player has died during a level.
            PlayerOne.AchEnemiesKilledPreDeath = 0;     //Achievement variable to track the amount of enemies you can kill before dying in a level.
            deathScreenTimer.RestartTimer();
            // The upper bound of Next is exclusive, so the index runs 0 to 23.
            deathStringsIndex = rand.Next(0, 24);
            deathScreenAlpha = 0;
            // Full red regardless of the armour ratio.
            p1HullRed = 255;
            soundBank.PlayCue("playerexplodes");
            deathSound = soundBank.GetCue("deathscreen");
            deathSound.Play();
            oneShotAnimations[oneShotAnimationIndex].Start(PlayerOne.Position, explosion3, new Game_Objects.Timer(), 18, 0,2, Color.White);
            // The slot index wraps after 11, so explosions cycle through slots 0 to 11 and the
            // oldest is reused. ONESHOTANIMATIONAMOUNT must therefore be at least 12.
            if (oneShotAnimationIndex < 11)
            {
                oneShotAnimationIndex++;
            }
            else
            {
                oneShotAnimationIndex = 0;
            }
        }
    }
}
