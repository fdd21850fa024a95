/*
 * Runs the per-frame game logic. Update drives audio, menu music, screen fades and input, and
 * while a level is running it calls a fixed sequence of player, collision, message, enemy and
 * respawn steps. After that it regenerates boss shields, updates music and checks achievements.
 * EnemyAI walks the active enemy slots, which map into EnemyList through enemiesActiveRefs. For
 * each enemy it handles waking on line of sight, steering, firing into a shared ring of projectile
 * slots, pushing out of collision boxes and away from other enemies, and moving and rotating. The
 * other methods handle ammo regeneration, tutorial text, medal checks, mine detonation and
 * clearing submenu flags. Many steps share fields such as p1Destroyed, screenRect and the timers,
 * so their order in Update matters.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;


namespace Core_Fighter
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Main game logic update function
        /// </summary>
        protected override void Update(GameTime gameTime)
        {
            // The audio engine is updated on every call, even when the window is inactive, so cues
            // keep being serviced while the volumes are muted below.
            audioEngine.Update();

            // Clamps primary ammo so it never goes below zero, whatever was spent on the previous
            // frame.
            if (PlayerOne.PrimaryAmmo < 0)
                PlayerOne.PrimaryAmmo = 0;

            // Once no level is running, the engine sound cue is stopped at once rather than left
            // to finish. The reference is then cleared so this block runs only once per stop.
            if (gameRunning == false && engineSound != null)
            {
                engineSound.Stop(AudioStopOptions.Immediate);
                engineSound = null;
            }

            /////////////////////////// 
            /// End of preliminary loop stuff
            ///////////////////////////


            // Set volumes
            if (this.IsActive)
            {
                // Category volumes are reapplied on every active frame. This undoes the zeroing
                // done in the inactive branch at the bottom of Update.
                sfxCat.SetVolume(sfxVolume);
                musicCat.SetVolume(musicVolume);
            }
            if (IsActive == true)
            {
                // The game-saved timer advances only while the window is active, like every other
                // timer driven from this block.
                gameSavedTimer.UpdateTimer(gameTime);

                // The splash screen, the background screen and the main menu all share the intro
                // music.
                if (atMainMenu || atBackground || atSplashScreen)
                {
                    if (menuMusic == null)
                    {
                        // The intro cue is created lazily the first time a menu-type screen is
                        // shown, and it is kept afterwards. Later visits resume it instead of
                        // creating a new cue.
                        menuMusic = soundBank.GetCue("introscreen");
                        menuMusic.Play();
                    }
                    else
                    {
                        if (menuMusic.IsPaused == true)
                        {
                            menuMusic.Resume();
                        }
                    }
                }
                else
                {
                    // Leaving the menu screens pauses the intro cue rather than stopping it, so
                    // Resume above can continue it from the same point.
                    if (menuMusic.IsPlaying == true)
                    {
                        menuMusic.Pause();
                    }
                }



                if (screenFading == true)
                {
                    // The fade timer only advances while a fade is in progress, so
                    // UpdateScreenFade sees the time elapsed since the fade started.
                    screenFadeTimer.UpdateTimer(gameTime);
                    UpdateScreenFade();
                }


                if (atSplashScreen == true)
                {
                    FadeSplashScreen(gameTime);
                }

                // Input runs before the menu flags are cleared and before the gameplay steps, so
                // those steps see this frame's input.
                Input(gameTime);

                if (atMainMenu == false && atPauseMenu == false)
                {
                    // Clears the options, credits and campaign submenu flags whenever neither the
                    // main menu nor the pause menu is open.
                    DisableMenuFunctions();
                }

                if (atRefitMenu == true)
                {
                    // Refit menu upkeep and its purchase and tooltip timers run only while that
                    // menu is open.
                    CleanRefitMenu();
                    refitPurchaseTimer.UpdateTimer(gameTime);
                    toolTipTimer.UpdateTimer(gameTime);
                }
                if (gameRunning == true)
                {
                    if (PlayerOne.LevelType == "space")
                    {
                        // Ammo regenerates only on levels whose type is the string "space".
                        RegenAmmo();
                    }

                    // Trigger checks and bonuses run before FindActiveObjects. Active-object
                    // selection and the camera then update before the player moves.
                    GetIsPlayerCollidingWithTriggers();
                    AddP1Bonuses();
                    FindActiveObjects();
                    UpdateMiscTimers(gameTime);
                    UpdateAllAnimations(gameTime);
                    UpdateCamera(gameTime);
                    UpdatePlayerPosition(gameTime);

                    // Ends the shield flash once its timer passes 150.
                    if (p1ShieldFlash == true && p1ShieldFlashTimer.TimeElapsed > 150)
                    {
                        p1ShieldFlash = false;
                    }

                    if (p1ShieldRechargeTimer.TimeElapsed > SHIELDRECHARGETIME)
                    {
                        // RechargeShields is called on each frame after the recharge timer passes
                        // SHIELDRECHARGETIME. Whether it restarts that timer is up to
                        // RechargeShields.
                        RechargeShields();
                    }


                    if (p1RocketFired)
                    {
                        // ExplodeMine checks its own conditions again, including the secondary
                        // weapon being "Mine", before it detonates anything.
                        ExplodeMine();
                    }

                    // Collision flags are recomputed every frame. The collision responses below
                    // read them, so these calls must come first.
                    playerOneCollidingBox = GetIsPlayerCollidingWithBoxes();
                    playerOneCollidingEnemy = GetIsPlayerCollidingWithEnemies();
                    p1OverReplicator = CheckIsOverReplicator();

                    TutorialMessage();
                    TopMessage();
                    BottomMessage();

                    p1AtSchematicComputer = CheckIsAtSchematicComputer();

                    // Projectile hit tests are stored before CollisionResponseProjectile and
                    // CollisionResponseEnemyProjectile act on them.
                    enemyProjectileHittingWall = GetAreEnemyProjectilesColliding();
                    enemyProjectileHittingPlayer = GetAreEnemyProjectilesCollidingP1();

                    CollisionResponseProjectile();

                    if (!p1Destroyed)
                    {
                        // Player collision responses are skipped while the player is destroyed.
                        // Projectile and wall responses still run.
                        CollisionResponseBoxesP1();
                        CollisionResponseEnemiesP1();
                        CollisionResponseEnemyProjectile();
                    }
                    PlayPlayerSounds();
                    P1SpeedBonus();
                    CloakFade();
                    // Enemy AI runs after all player collision handling, so enemies react to the
                    // player's position after this frame's pushes and respawn checks.
                    EnemyAI(gameTime);

                    if (p1Destroyed == true)
                    {
                        // The death screen only updates while the player is destroyed. RespawnP1
                        // is called on every running frame and applies its own conditions.
                        UpdateDeathScreen();
                    }

                    RespawnP1();

                    // Each of the five energy-gained readouts is cleared to 0 once its own timer
                    // exceeds ENERGYGAINEDTIME.
                    for (int r = 0; r < 5; r++)
                    {
                        if (energyGainedTimer[r].TimeElapsed > ENERGYGAINEDTIME)
                        {
                            energyGainedAmount[r] = 0;
                        }
                    }

                    // screenRect is the visible area with its corner at the camera position. The
                    // AI uses it to decide which enemies are on screen.
                    screenRect.Pos = camera.Position;
                    screenRect.Height = screenHeight;
                    screenRect.Width = screenWidth;

                    // The big rectangle is twice the screen size and is shifted back by half a
                    // screen, giving a half-screen margin on every side. For example, at 1280x720
                    // it is 2560x1440 and starts at the camera position minus (640, 360).
                    screenRectBig.Pos = camera.Position - new Vector2(screenWidth * 0.5f, screenHeight * 0.5f);
                    screenRectBig.Height = screenHeight * 2;
                    screenRectBig.Width = screenWidth * 2;

                    // The sniper overlay keeps a fixed blue-cyan tint. Only its alpha follows
                    // p1SniperAlpha.
                    sniperColor = new Color((byte)0, (byte)180, (byte)255, p1SniperAlpha);
                }


                // Boss shield regeneration applies only to slot 0 and only when that enemy's bound
                // radius exceeds 100, it is off screen and it is active. This sits outside the
                // gameRunning block, so it also runs when no level is running.
                if (enemyActiveBounds[0].Radius > 100 && !enemyActiveBounds[0].GetIntersectsRectangle(screenRect) && EnemyList[0].ObjectActive == true)
                {
                    bossShieldTimer.UpdateTimer(gameTime);
                    // Each tick adds 2 shields once the timer passes 50, and the timer then
                    // restarts. The < 500 test is done before adding, so 499 becomes 501.
                    if (bossShieldTimer.TimeElapsed > 50)
                    {
                        bossShieldTimer.RestartTimer();
                        if (EnemyList[0].Shields < 500)
                        {
                            EnemyList[0].Shields += 2;
                        }
                    }
                }

                if (gameBeaten == true && !screenFading)
                {
                    // The !screenFading guard starts the end-of-game fade only once, instead of
                    // restarting it every frame.
                    StartScreenFade(10, 10000);
                }

                UpdateMusic();

                // CheckAchievements must run before the reset below, because the one-mine kill
                // count only counts within a single frame.
                CheckAchievements();
                CheckHasBeatLevel();
                // Reset every frame, so the three-kills-with-one-mine achievement needs all three
                // kills registered during the same update.
                PlayerOne.AchEnemiesKilledWithOneMine = 0;
                
                base.Update(gameTime);
            }
            else
            {
                // While the window is inactive, both categories are muted and no timers, input or
                // gameplay advance.
                musicCat.SetVolume(0.0f);
                sfxCat.SetVolume(0.0f);
            }
        }

        /// <summary>
        /// Returns true at the first collision box the circle intersects. It returns false when
        /// none do, including when COLLISIONBOXAMOUNT is 0.
        /// </summary>
        protected bool CheckCollision(Primitives.Circle circle)
        {
            // Every box is tested on every call, so the cost grows with COLLISIONBOXAMOUNT times
            // the number of callers per frame.
            for (int i = 0; i < COLLISIONBOXAMOUNT; i++)
            {
                if (circle.GetIntersectsRectangle(CollisionBoxList[i]) == true)
                {
                    return true;
                }
            }
            return false;
        }

        #region Enemy AI
        /// <summary>
        /// Processes each active enemy slot once per call. Reads come from enemiesActive[i], while
        /// all writes go to EnemyList[enemiesActiveRefs[i]].
        /// </summary>
        protected void EnemyAI(GameTime gameTime)
        {
            // Starts at zero so the vector is defined even for slots that skip the visibility
            // block. For visible enemies it is overwritten with their velocity and then with the
            // direction to the player.
            Vector2 enemyToPlayerVector = new Vector2(0, 0);
            for (int i = 0; i < ENEMYACTIVEAMOUNT; i++)
            {
                // While the player is destroyed, every slot whose ref is not 777 is put to sleep
                // and stopped. The main branch below requires p1Destroyed to be false.
                if ((enemiesActiveRefs[i] != 777 && p1Destroyed == true))
                {
                    EnemyList[enemiesActiveRefs[i]].WokenUp = false;
                    EnemyList[enemiesActiveRefs[i]].Velocity = Vector2.Zero;
                }
                // Only active slots with a ref other than 777 run the AI, and only while the
                // player is alive.
                if (enemiesActive[i].ObjectActive == true && enemiesActiveRefs[i] != 777 && p1Destroyed == false)
                {
                    // These are distances to the player from points 50 units north, south, west
                    // and east of the enemy. The wall-sliding code uses them to choose which way
                    // to slide along a long box.
                    float distanceToPlayerNorth = Vector2.Distance(enemiesActive[i].Position + new Vector2(0, -50), PlayerOne.Position);
                    float distanceToPlayerSouth = Vector2.Distance(enemiesActive[i].Position + new Vector2(0, 50), PlayerOne.Position);
                    float distanceToPlayerWest = Vector2.Distance(enemiesActive[i].Position + new Vector2(-50, 0), PlayerOne.Position);
                    float distanceToPlayerEast = Vector2.Distance(enemiesActive[i].Position + new Vector2(50, 0), PlayerOne.Position);
                    float distanceToPlayerCenter = Vector2.Distance(enemiesActive[i].Position, PlayerOne.Position);

                    // Sight, steering and collision handling run only for on-screen enemies. Both
                    // the secondary-cycle and colliding timers must also exceed 150, which leaves
                    // a short window after a wall slide before steering takes over again.
                    if (enemyActiveBounds[i].GetIntersectsRectangle(screenRect) && enemiesActive[i].SecondaryCycleTimer.TimeElapsed > 150 && enemiesActive[i].CollidingTimer.TimeElapsed > 150)
                    {
                        // Test Line of Sight for enemy
                        Primitives.Line lineTest = new Primitives.Line(enemiesActive[i].Position + (RotateVector(enemiesActive[i].Velocity, -2) * enemyActiveBounds[i].Radius), 
                            PlayerOne.Position + (RotateVector(enemiesActive[i].Velocity, 2) * playerOneBounds.Radius));
                        // Two lines connect points on opposite sides of the enemy and the player,
                        // offset along the velocity rotated by +2 and -2 and scaled by each bound
                        // radius. Seeing along either line counts as sight, so a thin obstacle
                        // blocking the centre line does not hide the player.
                        Primitives.Line lineTest2 = new Primitives.Line(enemiesActive[i].Position + (RotateVector(enemiesActive[i].Velocity, 2) * enemyActiveBounds[i].Radius),
                            PlayerOne.Position + (RotateVector(enemiesActive[i].Velocity, -2) * playerOneBounds.Radius));


                        // Defaults the aim direction to the current velocity. It is replaced with
                        // the true direction to the player only when the enemy is awake.
                        enemyToPlayerVector = enemiesActive[i].Velocity;

                        // Wake up enemy. Calculate how aggressive enemy is to player by distance
                        if (TestLOS(lineTest) || TestLOS(lineTest2))
                        {
                            // Only an uncloaked player can wake an enemy by being seen.
                            if (p1Cloaked == false && enemyActiveBounds[i].GetIntersectsRectangle(screenRect))
                            {
                                if (EnemyList[enemiesActiveRefs[i]].BeenWokenUp == false)
                                {
                                    // enemyWakeTimer is shared by all enemies and restarted below
                                    // every time any enemy sees the player. The sighting cue
                                    // therefore plays only after more than 1000 has passed with no
                                    // enemy seeing the player.
                                    if (enemyWakeTimer.TimeElapsed > 1000)
                                    {
                                        // The four robot types use the mechanical sighting cue,
                                        // and every other type uses the biological one.
                                        if (enemiesActive[i].Type == "light_robot" || enemiesActive[i].Type == "medium_robot" || enemiesActive[i].Type == "heavy_robot" || enemiesActive[i].Type == "melee_robot")
                                        {
                                            soundBank.PlayCue("mechanicalenemyseesplayer");
                                        }
                                        else
                                        {
                                            soundBank.PlayCue("biologicalenemyseesplayer");
                                        }
                                    }
                                    // BeenWokenUp latches on the first sighting, so the cue plays
                                    // once per enemy. The wake-up timer restarts to give the 800
                                    // delay checked below before the enemy acts.
                                    EnemyList[enemiesActiveRefs[i]].BeenWokenUp = true;
                                    EnemyList[enemiesActiveRefs[i]].WakeUpTimer.RestartTimer();
                                }
                                enemyWakeTimer.RestartTimer();
                                EnemyList[enemiesActiveRefs[i]].WokenUp = true;
                            }

                            // Because waking above needs an uncloaked player, this decloak fires
                            // only for an enemy that was already awake from an earlier frame or
                            // from the wake-up circle. cannotCloak then blocks the cloak-slowdown
                            // branch below.
                            if (p1Cloaked == true && EnemyList[enemiesActiveRefs[i]].WokenUp == true)
                            {
                                soundBank.PlayCue("decloak");
                                p1Cloaked = false;
                                cannotCloak = true;
                                bottomMessageTimer.RestartTimer();
                            }
                        }

                        // Enemy is deactivated if player is cloaked
                        if (p1Cloaked == true && cannotCloak == false)
                        {
                            // While cloaked, each enemy's velocity decays by 5% per frame and is
                            // snapped to zero below 0.1 length. A unit velocity takes 45 frames to
                            // stop, since 0.95^45 is about 0.099.
                            EnemyList[enemiesActiveRefs[i]].Velocity *= 0.95f;

                            Vector2 temp = EnemyList[enemiesActiveRefs[i]].Velocity;
                            if (temp.Length() < 0.1f)
                            {
                                EnemyList[enemiesActiveRefs[i]].Velocity = Vector2.Zero;
                            }
                            // Cloaked players keep every visible enemy asleep, so the chase block
                            // below is skipped.
                            EnemyList[enemiesActiveRefs[i]].WokenUp = false;
                        }


                        // Set Enemyside AI to activate when player is at sufficient distance
                        if (EnemyList[enemiesActiveRefs[i]].WokenUp == true)
                        {
                            // When the enemy sits exactly on the player, the zero vector is left
                            // unnormalized to avoid dividing by zero. The enemy then gets a zero
                            // heading.
                            enemyToPlayerVector = PlayerOne.Position - enemiesActive[i].Position;
                            if (enemyToPlayerVector != Vector2.Zero)
                                enemyToPlayerVector.Normalize();


                            // A probe circle of ENEMYRADIUS is placed ahead toward the player by
                            // Speed * 15 * elapsed seconds. For example, Speed 100 at 1/60 s gives
                            // 25 units. If that probe touches a collision box, the enemy neither
                            // steers nor fires this frame.
                            Primitives.Circle aiCircle = new Primitives.Circle(ENEMYRADIUS, EnemyList[enemiesActiveRefs[i]].Position +
                                enemyToPlayerVector * (float)gameTime.ElapsedGameTime.TotalSeconds * EnemyList[enemiesActiveRefs[i]].Speed * 15);

                            // Robots fire primary weapons and have a wake up period
                            if (!CheckCollision(aiCircle) && EnemyList[enemiesActiveRefs[i]].WakeUpTimer.TimeElapsed > 800)
                            {

                                // These six ranged types set their chase velocity and may fire.
                                // Melee and kamikaze types are handled after this block.
                                if (enemiesActive[i].Type == "light_robot" || enemiesActive[i].Type == "medium_robot" || enemiesActive[i].Type == "heavy_robot" || enemiesActive[i].Type == "mastodon" || enemiesActive[i].Type == "bull" || enemiesActive[i].Type == "spitter")
                                {
                                    // Robots slow down as they close in. At distance 400 they use
                                    // the full unit heading, at 150 a third of it, and at 50 a
                                    // sixth, so they hover near the player instead of ramming.
                                    if (enemiesActive[i].Type == "light_robot" || enemiesActive[i].Type == "medium_robot" || enemiesActive[i].Type == "heavy_robot")
                                    {
                                        if (distanceToPlayerCenter >= 300)
                                        {
                                            EnemyList[enemiesActiveRefs[i]].Velocity = (enemyToPlayerVector);
                                        }
                                        else if (distanceToPlayerCenter < 300 && distanceToPlayerCenter >= 75)
                                        {
                                            EnemyList[enemiesActiveRefs[i]].Velocity = (enemyToPlayerVector) / 3;
                                        }
                                        else if (distanceToPlayerCenter < 75)
                                        {
                                            EnemyList[enemiesActiveRefs[i]].Velocity = (enemyToPlayerVector) / 6;
                                        }
                                    }
                                    else
                                    {
                                        // Mastodon, bull and spitter always chase at the full unit
                                        // heading.
                                        EnemyList[enemiesActiveRefs[i]].Velocity = (enemyToPlayerVector);
                                    }
                                    // Firing needs sight along one of the two lines as well as the
                                    // primary cycle timer passing PrimaryCycle.
                                    if (TestLOS(lineTest) || TestLOS(lineTest2))
                                    {
                                        if (enemiesActive[i].PrimaryCycleTimer.TimeElapsed > enemiesActive[i].PrimaryCycle)
                                        {
                                            // Small non-heavy enemies fire a single shot. Heavy
                                            // robots fire a five-shot spread, and any enemy with a
                                            // bound radius over 100 fires the wide boss pattern.
                                            if (enemiesActive[i].Type != "heavy_robot" && enemyActiveBounds[i].Radius < 100)
                                            {
                                                enemyProjectiles[enemyProjectileIndex].Graphic = enemiesActive[i].WeaponGraphic;
                                                enemyProjectiles[enemyProjectileIndex].Active = true;
                                                // Projectile speed is scaled by the frame time at
                                                // launch. The stored velocity is therefore a
                                                // per-frame step sized by the firing frame.
                                                enemyProjectiles[enemyProjectileIndex].Velocity = enemyToPlayerVector * enemiesActive[i].PrimarySpeed * (float)gameTime.ElapsedGameTime.TotalSeconds;
                                                // Atan2(x, -y) measures the angle from straight up,
                                                // so a shot travelling upward has rotation 0.
                                                enemyProjectiles[enemyProjectileIndex].Rotation = (float)Math.Atan2(enemyProjectiles[enemyProjectileIndex].Velocity.X, -enemyProjectiles[enemyProjectileIndex].Velocity.Y);
                                                // The shot spawns 55 units ahead of the enemy along
                                                // the aim direction, outside its own body.
                                                enemyProjectiles[enemyProjectileIndex].Position = enemiesActive[i].Position + (enemyToPlayerVector * 55);
                                                enemyProjectiles[enemyProjectileIndex].Damage = enemiesActive[i].PrimaryDamage;
                                                // Enemy projectiles use slots 0 to 89 as a ring.
                                                // After slot 89 the index wraps to 0, so the oldest
                                                // shot is overwritten whatever its state.
                                                if (enemyProjectileIndex < 89)
                                                {
                                                    enemyProjectileIndex += 1;
                                                }
                                                else if (enemyProjectileIndex >= 89)
                                                {
                                                    enemyProjectileIndex = 0;
                                                }

                                                // The restart is written through EnemyList, while
                                                // the cycle check above reads enemiesActive[i].
                                                EnemyList[enemiesActiveRefs[i]].PrimaryCycleTimer.RestartTimer();

                                                //Play enemy sounds
                                                if (enemiesActive[i].Type == "light_robot")
                                                {
                                                    soundBank.PlayCue("lightrobotlaser");
                                                }

                                                if (enemiesActive[i].Type == "medium_robot")
                                                {
                                                    soundBank.PlayCue("mediumrobotgun");
                                                }

                                                if (enemiesActive[i].Type == "spitter")
                                                {
                                                    soundBank.PlayCue("spitterweapon");
                                                }

                                                if (enemiesActive[i].Type == "mastodon" || enemiesActive[i].Type == "bull")
                                                {
                                                    soundBank.PlayCue("bullmastodonweapon");
                                                }
                                            }
                                            else if (enemiesActive[i].Type == "heavy_robot" && enemyActiveBounds[i].Radius < 100)
                                            {
                                                // The array entries are overwritten just below, so
                                                // the initialising loop only gives each slot a
                                                // default value first.
                                                Vector2[] tempVector = new Vector2[5];
                                                for (int j = 0; j < 5; j++)
                                                {
                                                    tempVector[j] = new Vector2();
                                                }

                                                // The heavy robot spread is straight ahead plus
                                                // RotateVector offsets of 90, 45, -90 and -45 from
                                                // the aim direction. All five shots share the same
                                                // spawn point.
                                                tempVector[0] = enemyToPlayerVector;
                                                tempVector[1] = RotateVector(enemyToPlayerVector, 90);
                                                tempVector[2] = RotateVector(enemyToPlayerVector, 45);
                                                tempVector[3] = RotateVector(enemyToPlayerVector, -90);
                                                tempVector[4] = RotateVector(enemyToPlayerVector, -45);

                                                // Each spread shot takes the next ring slot, so one
                                                // volley uses five consecutive slots, wrapping past
                                                // 89 if needed.
                                                for (int j = 0; j < 5; j++)
                                                {
                                                    enemyProjectiles[enemyProjectileIndex].Graphic = enemiesActive[i].WeaponGraphic;
                                                    enemyProjectiles[enemyProjectileIndex].Active = true;
                                                    enemyProjectiles[enemyProjectileIndex].Velocity = tempVector[j] * enemiesActive[i].PrimarySpeed * (float)gameTime.ElapsedGameTime.TotalSeconds;
                                                    enemyProjectiles[enemyProjectileIndex].Rotation = (float)Math.Atan2(enemyProjectiles[enemyProjectileIndex].Velocity.X, -enemyProjectiles[enemyProjectileIndex].Velocity.Y);
                                                    enemyProjectiles[enemyProjectileIndex].Position = enemiesActive[i].Position + (enemyToPlayerVector * 55);
                                                    enemyProjectiles[enemyProjectileIndex].Damage = enemiesActive[i].PrimaryDamage;

                                                    if (enemyProjectileIndex < 89)
                                                    {
                                                        enemyProjectileIndex += 1;
                                                    }
                                                    else if (enemyProjectileIndex >= 89)
                                                    {
                                                        enemyProjectileIndex = 0;
                                                    }

                                                }

                                                EnemyList[enemiesActiveRefs[i]].PrimaryCycleTimer.RestartTimer();
                                                // One cue plays per volley, not per projectile.
                                                soundBank.PlayCue("heavyrobotgun");
                                            }
                                            else if (enemyActiveBounds[i].Radius > 100)
                                            {
                                                // This branch is reached only by enemies whose bound
                                                // radius exceeds 100. Their spread uses offsets of
                                                // 20 and 40 on each side, which is narrower than the
                                                // heavy robot's.
                                                Vector2[] tempVector = new Vector2[5];
                                                for (int j = 0; j < 5; j++)
                                                {
                                                    tempVector[j] = new Vector2();
                                                }

                                                tempVector[0] = enemyToPlayerVector;
                                                tempVector[1] = RotateVector(enemyToPlayerVector, 20);
                                                tempVector[2] = RotateVector(enemyToPlayerVector, 40);
                                                tempVector[3] = RotateVector(enemyToPlayerVector, -40);
                                                tempVector[4] = RotateVector(enemyToPlayerVector, -20);

                                                for (int j = 0; j < 5; j++)
                                                {
                                                    enemyProjectiles[enemyProjectileIndex].Graphic = enemiesActive[i].WeaponGraphic;
                                                    enemyProjectiles[enemyProjectileIndex].Active = true;
                                                    enemyProjectiles[enemyProjectileIndex].Velocity = tempVector[j] * enemiesActive[i].PrimarySpeed * (float)gameTime.ElapsedGameTime.TotalSeconds;
                                                    enemyProjectiles[enemyProjectileIndex].Rotation = (float)Math.Atan2(enemyProjectiles[enemyProjectileIndex].Velocity.X, -enemyProjectiles[enemyProjectileIndex].Velocity.Y);
                                                    enemyProjectiles[enemyProjectileIndex].Position = enemiesActive[i].Position + (enemyToPlayerVector * 55);
                                                    enemyProjectiles[enemyProjectileIndex].Damage = enemiesActive[i].PrimaryDamage;

                                                    if (enemyProjectileIndex < 89)
                                                    {
                                                        enemyProjectileIndex += 1;
                                                    }
                                                    else if (enemyProjectileIndex >= 89)
                                                    {
                                                        enemyProjectileIndex = 0;
                                                    }

                                                }

                                                EnemyList[enemiesActiveRefs[i]].PrimaryCycleTimer.RestartTimer();

                                                // The large-enemy volley reuses the spitter weapon
                                                // cue.
                                                soundBank.PlayCue("spitterweapon");
                                            }

                                        }
                                    }
                                }

                                // Melee enemies move directly at player
                                if (enemiesActive[i].Type == "melee_robot" || enemiesActive[i].Type == "kamikaze")
                                {
                                    // Melee robots and kamikazes always charge at the full unit
                                    // heading. Steering for them still depends on the probe and
                                    // wake-up checks above.
                                    EnemyList[enemiesActiveRefs[i]].Velocity = (enemyToPlayerVector);
                                }




                            }
                        }
                        #region Collisions
                        // Each box is compared against the midpoints of its four edges. The
                        // nearest midpoint decides which side the enemy is pushed out of.
                        for (int j = 0; j < COLLISIONBOXAMOUNT; j++)
                        {
                            // The Pos.Y + Height / 2 and Pos.X + Width / 2 terms show that Pos is
                            // the box's top-left corner.
                            float distanceToWestCorner = Vector2.Distance(enemiesActive[i].Position, new Vector2(CollisionBoxList[j].Left, CollisionBoxList[j].Pos.Y + (CollisionBoxList[j].Height / 2)));
                            float distanceToEastCorner = Vector2.Distance(enemiesActive[i].Position, new Vector2(CollisionBoxList[j].Right, CollisionBoxList[j].Pos.Y + (CollisionBoxList[j].Height / 2)));
                            float distanceToNorthCorner = Vector2.Distance(enemiesActive[i].Position, new Vector2(CollisionBoxList[j].Pos.X + (CollisionBoxList[j].Width / 2), CollisionBoxList[j].Top));
                            float distanceToSouthCorner = Vector2.Distance(enemiesActive[i].Position, new Vector2(CollisionBoxList[j].Pos.X + (CollisionBoxList[j].Width / 2), CollisionBoxList[j].Bottom));



                            if (enemyActiveBounds[i].GetIntersectsRectangle(CollisionBoxList[j]))
                            {
                                // The counter only increases, and it resets after 15 overlapping
                                // boxes. An enemy stuck against walls is then stopped and put to
                                // sleep until something wakes it again.
                                EnemyList[enemiesActiveRefs[i]].CollisionCounter += 1;

                                if (EnemyList[enemiesActiveRefs[i]].CollisionCounter > 15)
                                {
                                    EnemyList[enemiesActiveRefs[i]].CollisionCounter = 0;
                                    EnemyList[enemiesActiveRefs[i]].Velocity = Vector2.Zero;
                                    EnemyList[enemiesActiveRefs[i]].WokenUp = false;
                                }

                                // If collision box is square or nearly square, move enemy out in direction specified.
                                if (CollisionBoxList[j].Height > CollisionBoxList[j].Width * 0.4f && CollisionBoxList[j].Height < CollisionBoxList[j].Width * 1.4f)
                                {
                                    // The enemy is snapped just outside the nearest side at its
                                    // bound radius, keeping its other coordinate. All comparisons
                                    // are strict, so an exact tie between two nearest midpoints
                                    // moves it nowhere.
                                    if (distanceToEastCorner < distanceToWestCorner && distanceToEastCorner < distanceToNorthCorner && distanceToEastCorner < distanceToSouthCorner)
                                    {
                                        EnemyList[enemiesActiveRefs[i]].Position = new Vector2(CollisionBoxList[j].Right + enemyActiveBounds[i].Radius + 0, enemiesActive[i].Position.Y);
                                    }
                                    if (distanceToWestCorner < distanceToEastCorner && distanceToWestCorner < distanceToNorthCorner && distanceToWestCorner < distanceToSouthCorner)
                                    {
                                        EnemyList[enemiesActiveRefs[i]].Position = new Vector2(CollisionBoxList[j].Left - enemyActiveBounds[i].Radius - 0, enemiesActive[i].Position.Y);
                                    }
                                    if (distanceToNorthCorner < distanceToSouthCorner && distanceToNorthCorner < distanceToWestCorner && distanceToNorthCorner < distanceToEastCorner)
                                    {
                                        EnemyList[enemiesActiveRefs[i]].Position = new Vector2(enemiesActive[i].Position.X, CollisionBoxList[j].Top - enemyActiveBounds[i].Radius - 0);
                                    }
                                    if (distanceToSouthCorner < distanceToNorthCorner && distanceToSouthCorner < distanceToWestCorner && distanceToSouthCorner < distanceToEastCorner)
                                    {
                                        EnemyList[enemiesActiveRefs[i]].Position = new Vector2(enemiesActive[i].Position.X, CollisionBoxList[j].Bottom + enemyActiveBounds[i].Radius + 0);
                                    }
                                }
                                else if (CollisionBoxList[j].Height > CollisionBoxList[j].Width)
                                {
                                    // On a tall box, an awake enemy slides vertically toward
                                    // whichever point, north or south of it, is closer to the
                                    // player. Restarting the secondary timer then holds off normal
                                    // steering for 150.
                                    if (EnemyList[enemiesActiveRefs[i]].WokenUp == true)
                                    {
                                        if (distanceToPlayerNorth <= distanceToPlayerSouth)
                                        {
                                            EnemyList[enemiesActiveRefs[i]].Velocity = new Vector2(0, -1);
                                            EnemyList[enemiesActiveRefs[i]].SecondaryCycleTimer.RestartTimer();
                                        }
                                        else if (distanceToPlayerSouth < distanceToPlayerNorth)
                                        {
                                            EnemyList[enemiesActiveRefs[i]].Velocity = new Vector2(0, 1);
                                            EnemyList[enemiesActiveRefs[i]].SecondaryCycleTimer.RestartTimer();
                                        }
                                    }
                                    // Tall boxes only push the enemy out sideways, to the nearer
                                    // of the left or right edge.
                                    if (distanceToEastCorner < distanceToWestCorner)
                                    {
                                        EnemyList[enemiesActiveRefs[i]].Position = new Vector2(CollisionBoxList[j].Right + enemyActiveBounds[i].Radius + 0, enemiesActive[i].Position.Y);
                                    }
                                    if (distanceToWestCorner < distanceToEastCorner)
                                    {
                                        EnemyList[enemiesActiveRefs[i]].Position = new Vector2(CollisionBoxList[j].Left - enemyActiveBounds[i].Radius - 0, enemiesActive[i].Position.Y);
                                    }
                                }
                                else if (CollisionBoxList[j].Width > CollisionBoxList[j].Height)
                                {
                                    // On a wide box, an awake enemy slides horizontally toward the
                                    // player's side and is pushed out through the top or bottom.
                                    if (EnemyList[enemiesActiveRefs[i]].WokenUp == true)
                                    {
                                        if (distanceToPlayerWest <= distanceToPlayerEast)
                                        {
                                            EnemyList[enemiesActiveRefs[i]].Velocity = new Vector2(-1, 0);
                                            EnemyList[enemiesActiveRefs[i]].SecondaryCycleTimer.RestartTimer();
                                        }
                                        else if (distanceToPlayerEast < distanceToPlayerWest)
                                        {
                                            EnemyList[enemiesActiveRefs[i]].Velocity = new Vector2(1, 0);
                                            EnemyList[enemiesActiveRefs[i]].SecondaryCycleTimer.RestartTimer();
                                        }
                                    }
                                    if (distanceToNorthCorner < distanceToSouthCorner)
                                    {
                                        EnemyList[enemiesActiveRefs[i]].Position = new Vector2(enemiesActive[i].Position.X, CollisionBoxList[j].Top - enemyActiveBounds[i].Radius - 0);
                                    }
                                    if (distanceToSouthCorner < distanceToNorthCorner)
                                    {
                                        EnemyList[enemiesActiveRefs[i]].Position = new Vector2(enemiesActive[i].Position.X, CollisionBoxList[j].Bottom + enemyActiveBounds[i].Radius + 0);
                                    }
                                }
                            }
                        }
                        #endregion Collisions

                        // Circular object colliding
                        #region Object Collisions
                        for (int e = 0; e < ENEMYACTIVEAMOUNT; e++)
                        {
                            // Wake up surrounding objects
                            if (e != i && enemiesActive[e].ObjectActive == true)
                            {
                                // This test depends only on enemy i, but it sits inside the loop
                                // over e. It therefore runs only when at least one other active
                                // enemy exists.
                                if (enemyActiveBounds[i].GetIntersectsCircle(wakeUpCircle))
                                {
                                    EnemyList[enemiesActiveRefs[i]].WokenUp = true;
                                }
                                // Overlapping enemies are nudged 1 unit per axis away from the
                                // other's centre on each frame they overlap. For example, being
                                // below and to the right of the other gives a move of (+1, +1).
                                if (enemyActiveBounds[i].GetIntersectsCircle(enemyActiveBounds[e]))
                                {
                                    if (enemiesActive[i].Position.Y > enemyActiveBounds[e].Pos.Y)
                                    {
                                        EnemyList[enemiesActiveRefs[i]].Position = EnemyList[enemiesActiveRefs[i]].Position + new Vector2(0, 1);
                                    }
                                    if (enemiesActive[i].Position.Y < enemyActiveBounds[e].Pos.Y)
                                    {
                                        EnemyList[enemiesActiveRefs[i]].Position = EnemyList[enemiesActiveRefs[i]].Position - new Vector2(0, 1);
                                    }
                                    if (enemiesActive[i].Position.X > enemyActiveBounds[e].Pos.X)
                                    {
                                        EnemyList[enemiesActiveRefs[i]].Position = EnemyList[enemiesActiveRefs[i]].Position + new Vector2(1, 0);
                                    }
                                    if (enemiesActive[i].Position.X < enemyActiveBounds[e].Pos.X)
                                    {
                                        EnemyList[enemiesActiveRefs[i]].Position = EnemyList[enemiesActiveRefs[i]].Position - new Vector2(1, 0);
                                    }
                                }
                            }


                        }
                        #endregion Object Collisions
                    }

                    // Enemy movement for onscreen objects and orientation face direction of velovity
                    if (enemyActiveBounds[i].GetIntersectsRectangle(screenRect))
                    {
                        // Movement is velocity times elapsed seconds times Speed. With a unit
                        // heading, Speed 100 and 1/60 s, an enemy moves about 1.67 units per
                        // frame.
                        EnemyList[enemiesActiveRefs[i]].Position += EnemyList[enemiesActiveRefs[i]].Velocity * (float)gameTime.ElapsedGameTime.TotalSeconds * EnemyList[enemiesActiveRefs[i]].Speed;
                    }
                    else
                    {
                        // Enemies that leave the screen fall asleep. They must see the player
                        // again, or touch the wake-up circle, before they chase.
                        EnemyList[enemiesActiveRefs[i]].WokenUp = false;
                    }

                    // Normal enemies turn gradually toward their velocity, offset by RotateVector
                    // at 4, with a 0.18 turn amount. Turning waits until the colliding timer
                    // exceeds 300, so rotation does not jitter during collisions.
                    if (enemiesActive[i].Velocity != Vector2.Zero && enemiesActive[i].CollidingTimer.TimeElapsed > 300 && enemiesActive[i].Type != "kamikaze")
                    {
                        EnemyList[enemiesActiveRefs[i]].Rotation = TurnToFace(EnemyList[enemiesActiveRefs[i]].Position,
                            EnemyList[enemiesActiveRefs[i]].Position + RotateVector(EnemyList[enemiesActiveRefs[i]].Velocity, 4),
                            EnemyList[enemiesActiveRefs[i]].Rotation, 0.18f);
                    }
                    else if (enemiesActive[i].Velocity != Vector2.Zero && enemiesActive[i].CollidingTimer.TimeElapsed > 300 && enemiesActive[i].Type == "kamikaze")
                    {
                        // Kamikazes spin instead of facing their heading, turning faster the
                        // greater their velocity length.
                        EnemyList[enemiesActiveRefs[i]].Rotation = enemiesActive[i].Rotation + (enemiesActive[i].Velocity.Length() * 4) * (float)gameTime.ElapsedGameTime.TotalSeconds;
                    }
                    else if (enemiesActive[i].Velocity == Vector2.Zero && enemiesActive[i].Type == "kamikaze")
                    {
                        // A stopped kamikaze keeps spinning slowly at 0.15 times elapsed seconds.
                        EnemyList[enemiesActiveRefs[i]].Rotation = enemiesActive[i].Rotation + (0.15f) * (float)gameTime.ElapsedGameTime.TotalSeconds;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Adds one round each time the regen timer passes 400, up to a cap of 150. Only Update
        /// calls it, and only on space levels.
        /// </summary>
        protected void RegenAmmo()
        {
            if (PlayerOne.PrimaryAmmo < 150 && ammoRegenTimer.TimeElapsed > 400)
            {
                PlayerOne.PrimaryAmmo += 1;
                ammoRegenTimer.RestartTimer();
            }
        }


        /// <summary>
        /// Displays appropriate tutorial messages
        /// </summary>
        protected void TutorialMessage()
        {
            // Reset on every call, so the panel only shows while one of the tutorial flags is set.
            displayTutorialMessage = false;
            if (atTutorialMessage1 == true)
            {
                displayTutorialMessage = true;
                // The text is rebuilt from the current key bindings each frame, so remapped keys
                // appear immediately.
                tutorialMessage = upKey.ToString() + ", " + leftKey.ToString() + ", " + downKey.ToString() + ", " + rightKey.ToString() + ": Move ship.\n" + cloakKey.ToString() + ": Toggle Cloak\n" + speedKey.ToString() + ": Toggle Afterburners";
            }

            // Later checks overwrite earlier ones, so when several flags are set the
            // highest-numbered message is shown.
            if (atTutorialMessage2 == true)
            {
                displayTutorialMessage = true;
                tutorialMessage = "Left Mouse: Fire primary weapon\nRight Mouse: Fire secondary weapon";
            }

            if (atTutorialMessage3 == true)
            {
                displayTutorialMessage = true;
                tutorialMessage = "This is a refit port.  You can use refit ports to\npurchase new weapons, upgrades, and more.";
            }

            if (atTutorialMessage4 == true)
            {
                displayTutorialMessage = true;
                tutorialMessage = "On the left is a computer terminal.\nComputer terminals open doors or unlock\nnew weapon or upgrade schematics.";
            }


        }

        /// <summary>
        /// Checks if player hit gold level standards and maintains level timer
        /// </summary>
        protected void CheckHasBeatLevel()
        {
            // beatLevel is consumed once here. The level medals are awarded, and the per-level
            // trackers are reset for the next level.
            if (beatLevel == true)
            {
                beatLevel = false;

                // The medal in slot 3 needs a level finished without firing, slot 4 a level
                // without taking damage, and slot 5 a level finished with AchLevelTimePassed under
                // 180000.
                if (PlayerOne.AchHasFired == false && achievementsUnlocked[3] == false)
                {
                    achievementsUnlocked[3] = true;
                    achievementGained = true;
                    topMessageTimer.RestartTimer();
                }

                if (PlayerOne.AchTakenDamage == false && achievementsUnlocked[4] == false)
                {
                    achievementsUnlocked[4] = true;
                    achievementGained = true;
                    topMessageTimer.RestartTimer();
                }

                if (PlayerOne.AchLevelTimePassed.TimeElapsed < 180000 && achievementsUnlocked[5] == false)
                {
                    achievementsUnlocked[5] = true;
                    achievementGained = true;
                    topMessageTimer.RestartTimer();
                }

                // The no-fire, no-damage and level-time trackers reset after each level, so each
                // level is judged on its own.
                PlayerOne.AchHasFired = false;
                PlayerOne.AchTakenDamage = false;
                PlayerOne.AchLevelTimePassed.RestartTimer();
            }

            // Beat game, check for medal requirements
            if (beatGame == true)
            {
                // beatGame is consumed once, and the whole-game medals are checked here.
                beatGame = false;
                float hitRatio = 0.0f;
                // Check for platinum medal reqs
                hitRatio = (float) PlayerOne.AchShotsHit / PlayerOne.AchShotsFired;

                // The accuracy medal needs more than 90% of shots fired to hit. If no shots were
                // fired, 0 divided by 0 gives NaN in float arithmetic, and NaN > 0.9 is false, so
                // the medal is not granted.
                if (hitRatio > 0.9f && achievementsUnlocked[6] == false)
                {
                    achievementsUnlocked[6] = true;
                    achievementGained = true;
                    topMessageTimer.RestartTimer();
                }

                if (PlayerOne.AchHasDied == false && achievementsUnlocked[7] == false)
                {
                    achievementsUnlocked[7] = true;
                    achievementGained = true;
                    topMessageTimer.RestartTimer();
                }

                // AchTakenOffVeteran is set by CheckAchievements on any frame that is not on hard
                // difficulty. This medal therefore needs the whole game played on that setting.
                if (PlayerOne.AchTakenOffVeteran == false && achievementsUnlocked[11] == false)
                {
                    achievementsUnlocked[11] = true;
                    achievementGained = true;
                    topMessageTimer.RestartTimer();
                }
            }
        }


        /// <summary>
        /// Checks if any medals/achievements were achieved.
        /// </summary>
        protected void CheckAchievements()
        {
            // The flag latches true and nothing in this code sets it back to false, so one frame
            // below hard difficulty counts against the medal.
            if (playerDefenseDifficultyMultiplier != HARDDIFFICULTY)
            {
                PlayerOne.AchTakenOffVeteran = true;
            }

            // Each achievement below is set once, restarts the top message timer and records its
            // index in lastAchievementUnlocked for display.
            if (PlayerOne.AchEnemiesKilledPreDeath >= 50 && achievementsUnlocked[0] == false)
            {
                achievementsUnlocked[0] = true;
                achievementGained = true;
                topMessageTimer.RestartTimer();
                lastAchievementUnlocked = 0;
            }

            // Check if at least 25 enemies rammed into
            if (PlayerOne.AchEnemiesKilledByRamming >= 25 && achievementsUnlocked[1] == false)
            {
                achievementsUnlocked[1] = true;
                achievementGained = true;
                topMessageTimer.RestartTimer();
                lastAchievementUnlocked = 1;
            }

            // Check if three enemies destroyed at once by mine
            if (PlayerOne.AchEnemiesKilledWithOneMine >= 3 && achievementsUnlocked[2] == false)
            {
                achievementsUnlocked[2] = true;
                achievementGained = true;
                topMessageTimer.RestartTimer();
                lastAchievementUnlocked = 2;
            }

            // Holding 300 or more energy at any moment unlocks slot 8.
            if (PlayerOne.Energy >= 300 && achievementsUnlocked[8] == false)
            {
                achievementsUnlocked[8] = true;
                achievementGained = true;
                topMessageTimer.RestartTimer();
                lastAchievementUnlocked = 8;
            }

            // Check if player installed at least 10 upgrades
            byte numberOfAbilities = 0;
            // Counts the upgrade slots out of 20 that hold a string longer than 5 characters. Null
            // or short entries are treated as empty.
            for (int i = 0; i < 20; i++)
            {
                if (p1Upgrades[i] != null)
                if (p1Upgrades[i].Length > 5)
                {
                    numberOfAbilities += 1;
                }
            }
            if (numberOfAbilities >= 10 && achievementsUnlocked[9] == false)
            {
                achievementsUnlocked[9] = true;
                achievementGained = true;
                topMessageTimer.RestartTimer();
                lastAchievementUnlocked = 9;
            }

            // Check if all schematics unlocked
            bool allUnlocked = true;
            // Each break only leaves its own loop. The later loops still run, but once allUnlocked
            // is false it stays false.
            for (int i = 0; i < 10; i++)
            {
                if (shipUpgrades[i].Unlocked == false)
                {
                    allUnlocked = false;
                    break;
                }
            }
            for (int i = 0; i < 12; i++)
            {
                if (primaryWeapons[i].Unlocked == false)
                {
                    allUnlocked = false;
                    break;
                }
            }

            for (int i = 0; i < SECONDARYWEAPONAMOUNT; i++)
            {
                if (secondaryWeapons[i].Unlocked == false)
                {
                    allUnlocked = false;
                    break;
                }
            }

            // Slot 10 needs every ship upgrade, every primary weapon and every secondary weapon
            // schematic unlocked.
            if (allUnlocked == true && achievementsUnlocked[10] == false)
            {
                achievementsUnlocked[10] = true;
                achievementGained = true;
                topMessageTimer.RestartTimer();
                lastAchievementUnlocked = 10;
            }


            
        }


        protected void ExplodeMine()
        {
            // Detonation needs all three conditions: the mine timer past MINETIME, "Mine" as the
            // secondary weapon, and a fired rocket.
            if (mineTimer.TimeElapsed > MINETIME && PlayerOne.SecondaryWeapon == "Mine" && p1RocketFired == true)
            {
                ExplodeMissileMine();
            }
        }

        // Disable selecting menu functions in menu
        protected void DisableMenuFunctions()
        {
            // Clears only the submenu flags. Whether the main or pause menu is open is left
            // unchanged.
            atOptionsMenu = false;
            atCreditsMenu = false;
            atCampaignMenu = false;
        }
    }
}
