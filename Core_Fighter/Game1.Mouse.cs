/*
 * Turns the mouse state each frame into weapon fire, with the left button driving the primary
 * weapon and the right button the secondary, both aimed along p1ShootDirection from
 * PlayerOne.Position. Primary fire branches on PlayerOne.PrimaryFiringBehavior ("machinegun",
 * "shotgun", "pulse" or "sniper") and on PrimaryWeaponIteration 1 to 3, which sets the shot count,
 * spread or effect size. Projectiles and impact animations come from fixed pools, reused in a
 * circle through p1ProjectileIndex and oneShotAnimationIndex. Pulse and sniper shots also damage
 * enemies directly, by testing a segment against each active enemy's bounds. Cooldowns, cloak,
 * lock-on and ammo live in Game1 fields, so mouseState, mousePos, p1ShootDirection and the enemy
 * arrays are read as they stand and need to be set for this frame before HandleMouse runs.
 */
namespace Core_Fighter
{

    /// <summary>
    /// This is the main type for your game.
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
       
/// <summary>
/// Called with the frame's GameTime. That frame's elapsed seconds scale every projectile velocity
/// created here, and the primary fire timer is advanced before any comparison against PrimaryCycle.
/// </summary>
protected void HandleMouse(Microsoft.Xna.Framework.GameTime gameTime)
       {

#region PrimaryFire

        // Updating the timer first lets a cycle that has just run out count in this same call.
        // Every primary behaviour compares this timer with PrimaryCycle before spending ammo, and
        // restarts it when a shot goes out.
        p1PrimaryFireTimer.UpdateTimer(gameTime);
            // A held button fires again on later frames, limited only by the cooldown checks
            // inside. The !screenFading test blocks all primary handling during a fade, including
            // the out-of-ammo cue.
            if (mouseState.LeftButton == Microsoft.Xna.Framework.Input.ButtonState.Pressed && !screenFading)
            {
                // Any positive ammo lets a shot through even when it is below PrimaryAmmoCost. The
                // deductions below then clamp at 0 instead of going negative, e.g. 3 ammo with a
                // cost of 5 still fires once and leaves 0.
                if (PlayerOne.PrimaryAmmo > 0)
                {
                    // Set on every frame the button is held with ammo, even when a cooldown stops
                    // the shot itself.
                    PlayerOne.AchHasFired = true;

                    // Firing breaks cloak only once p1CloakedTimer has passed 100, so a shot in
                    // the first moments of cloak leaves it on.
                    if (p1Cloaked == true && p1CloakedTimer.TimeElapsed > 100)
                    {
                        soundBank.PlayCue("decloak");
                        // Restarting this timer opens the window in which the pulse and sniper hit
                        // code doubles damage, while TimeElapsed is under 1000.
                        p1DamageBonusTimer.RestartTimer();
                        if (PlayerOne.Shields > 0)
                        {
                            // Halving applies only to positive shields; zero shields stay as they
                            // are.
                            PlayerOne.Shields /= 2;
                        }
                        p1Cloaked = false;
                    }

                    // Machinegun fires at most once per PrimaryCycle. Iterations 1, 2 and 3 launch
                    // 1, 2 and 3 projectiles, all for one PrimaryAmmoCost and one AchShotsFired
                    // increment.
                    if (PlayerOne.PrimaryFiringBehavior == "machinegun" && p1PrimaryFireTimer.TimeElapsed > PlayerOne.PrimaryCycle)
                    {
                        PlayerOne.AchShotsFired++;
                        if (PlayerOne.PrimaryWeaponIteration == 1)
                        {
                            // rand.Next(0, 5) returns 0 to 4, so each of the five branches can be
                            // taken and the initial 600 only survives a roll of 0. The chosen
                            // value is passed to RotateVector to turn the bullet off the aim line,
                            // e.g. a roll of 2 passes -240.
                            int RandomNumber = rand.Next(0, 5);
                            int RotAmt = 600;
                            if (RandomNumber == 0)
                            { RotAmt = 600; }
                            else if (RandomNumber == 1)
                            { RotAmt = 240; }
                            else if (RandomNumber == 2)
                            { RotAmt = -240; }
                            else if (RandomNumber == 3)
                            { RotAmt = 360; }
                            else if (RandomNumber == 4)
                            { RotAmt = -360; }

                            p1Projectiles[p1ProjectileIndex].Active = true;
                            // Velocity is the aim scaled by PrimarySpeed, turned by RotAmt, then
                            // multiplied by this frame's elapsed seconds. The stored Velocity
                            // therefore already carries the length of the frame in which the shot
                            // was fired.
                            p1Projectiles[p1ProjectileIndex].Velocity = (RotateVector((p1ShootDirection * PlayerOne.PrimarySpeed), RotAmt)) * (float)gameTime.ElapsedGameTime.TotalSeconds;
                            // Atan2(X, -Y) gives 0 for a velocity toward negative Y and grows
                            // toward positive X, e.g. (0, -1) gives 0 and (1, 0) gives pi/2. Every
                            // projectile Rotation in this method uses this formula.
                            p1Projectiles[p1ProjectileIndex].Rotation = (float)(System.Math.Atan2((p1Projectiles[p1ProjectileIndex].Velocity.X), -p1Projectiles[p1ProjectileIndex].Velocity.Y));
                            p1Projectiles[p1ProjectileIndex].Position = PlayerOne.Position;

                            // The pool index runs 0 to 99 and then wraps to 0, so p1Projectiles
                            // must hold at least 100 slots. A new shot reuses the oldest slot
                            // whether or not that projectile is still active.
                            if (p1ProjectileIndex < 99)
                            { p1ProjectileIndex++; }
                            else if (p1ProjectileIndex >= 99)
                            { p1ProjectileIndex = 0; }
                            p1PrimaryFireTimer.RestartTimer();
                            // Ammo is spent after the projectile is placed, and the else branch
                            // keeps it from dropping below zero when the cost exceeds what is
                            // left.
                            if (PlayerOne.PrimaryAmmo >= PlayerOne.PrimaryAmmoCost)
                            { PlayerOne.PrimaryAmmo -= PlayerOne.PrimaryAmmoCost; }
                            else
                            { PlayerOne.PrimaryAmmo = 0; }
                            soundBank.PlayCue("machinegun");
                        }
                        else if (PlayerOne.PrimaryWeaponIteration == 2)
                        {
                            // Iteration 2 rolls once, so both projectiles share the same RotAmt
                            // and fly parallel.
                            int RandomNumber = rand.Next(0, 5);
                            int RotAmt = 600;
                            if (RandomNumber == 0)
                            { RotAmt = 600; }
                            else if (RandomNumber == 1)
                            { RotAmt = 240; }
                            else if (RandomNumber == 2)
                            { RotAmt = -240; }
                            else if (RandomNumber == 3)
                            { RotAmt = 360; }
                            else if (RandomNumber == 4)
                            { RotAmt = -360; }

                            p1Projectiles[p1ProjectileIndex].Active = true;
                            p1Projectiles[p1ProjectileIndex].Velocity = (RotateVector((p1ShootDirection * PlayerOne.PrimarySpeed), RotAmt)) * (float)gameTime.ElapsedGameTime.TotalSeconds;
                            p1Projectiles[p1ProjectileIndex].Rotation = (float)(System.Math.Atan2((p1Projectiles[p1ProjectileIndex].Velocity.X), -p1Projectiles[p1ProjectileIndex].Velocity.Y));
                            // Both shots use the same offset vector,
                            // RotateVector(p1ShootDirection, 4) times 15, subtracted here and
                            // added for the next shot. The pair is therefore centred on
                            // PlayerOne.Position.
                            p1Projectiles[p1ProjectileIndex].Position = PlayerOne.Position - RotateVector(p1ShootDirection, 4) * 15;

                            if (p1ProjectileIndex < 99)
                            { p1ProjectileIndex++; }
                            else if (p1ProjectileIndex >= 99)
                            { p1ProjectileIndex = 0; }

                            // The index was advanced above, so the second shot fills the next pool
                            // slot rather than overwriting the first.
                            p1Projectiles[p1ProjectileIndex].Active = true;
                            p1Projectiles[p1ProjectileIndex].Velocity = (RotateVector((p1ShootDirection * PlayerOne.PrimarySpeed), RotAmt)) * (float)gameTime.ElapsedGameTime.TotalSeconds;
                            p1Projectiles[p1ProjectileIndex].Rotation = (float)(System.Math.Atan2((p1Projectiles[p1ProjectileIndex].Velocity.X), -p1Projectiles[p1ProjectileIndex].Velocity.Y));
                            p1Projectiles[p1ProjectileIndex].Position = PlayerOne.Position + RotateVector(p1ShootDirection, 4) * 15;

                            if (p1ProjectileIndex < 99)
                            { p1ProjectileIndex++; }
                            else if (p1ProjectileIndex >= 99)
                            { p1ProjectileIndex = 0; }

                            // One cooldown restart and one ammo cost cover the whole pair.
                            p1PrimaryFireTimer.RestartTimer();
                            if (PlayerOne.PrimaryAmmo >= PlayerOne.PrimaryAmmoCost)
                            { PlayerOne.PrimaryAmmo -= PlayerOne.PrimaryAmmoCost; }
                            else
                            { PlayerOne.PrimaryAmmo = 0; }
                            soundBank.PlayCue("machinegun");
                        }
                        else if (PlayerOne.PrimaryWeaponIteration == 3)
                        {
                            int RandomNumber = rand.Next(0, 5);
                            int RotAmt = 600;
                            if (RandomNumber == 0)
                            { RotAmt = 600; }
                            else if (RandomNumber == 1)
                            { RotAmt = 240; }
                            else if (RandomNumber == 2)
                            { RotAmt = -240; }
                            else if (RandomNumber == 3)
                            { RotAmt = 360; }
                            else if (RandomNumber == 4)
                            { RotAmt = -360; }

                            // Iteration 3 places the same two offset shots as iteration 2, plus a
                            // third at the player's own position. All three share RotAmt and
                            // velocity and use three consecutive pool slots.
                            p1Projectiles[p1ProjectileIndex].Active = true;
                            p1Projectiles[p1ProjectileIndex].Velocity = (RotateVector((p1ShootDirection * PlayerOne.PrimarySpeed), RotAmt)) * (float)gameTime.ElapsedGameTime.TotalSeconds;
                            p1Projectiles[p1ProjectileIndex].Rotation = (float)(System.Math.Atan2((p1Projectiles[p1ProjectileIndex].Velocity.X), -p1Projectiles[p1ProjectileIndex].Velocity.Y));
                            p1Projectiles[p1ProjectileIndex].Position = PlayerOne.Position - RotateVector(p1ShootDirection, 4) * 15;

                            if (p1ProjectileIndex < 99)
                            { p1ProjectileIndex++; }
                            else if (p1ProjectileIndex >= 99)
                            { p1ProjectileIndex = 0; }

                            p1Projectiles[p1ProjectileIndex].Active = true;
                            p1Projectiles[p1ProjectileIndex].Velocity = (RotateVector((p1ShootDirection * PlayerOne.PrimarySpeed), RotAmt)) * (float)gameTime.ElapsedGameTime.TotalSeconds;
                            p1Projectiles[p1ProjectileIndex].Rotation = (float)(System.Math.Atan2((p1Projectiles[p1ProjectileIndex].Velocity.X), -p1Projectiles[p1ProjectileIndex].Velocity.Y));
                            p1Projectiles[p1ProjectileIndex].Position = PlayerOne.Position + RotateVector(p1ShootDirection, 4) * 15;

                            if (p1ProjectileIndex < 99)
                            { p1ProjectileIndex++; }
                            else if (p1ProjectileIndex >= 99)
                            { p1ProjectileIndex = 0; }

                            p1Projectiles[p1ProjectileIndex].Active = true;
                            p1Projectiles[p1ProjectileIndex].Velocity = (RotateVector((p1ShootDirection * PlayerOne.PrimarySpeed), RotAmt)) * (float)gameTime.ElapsedGameTime.TotalSeconds;
                            p1Projectiles[p1ProjectileIndex].Rotation = (float)(System.Math.Atan2((p1Projectiles[p1ProjectileIndex].Velocity.X), -p1Projectiles[p1ProjectileIndex].Velocity.Y));
                            p1Projectiles[p1ProjectileIndex].Position = PlayerOne.Position;

                            if (p1ProjectileIndex < 99)
                            { p1ProjectileIndex++; }
                            else if (p1ProjectileIndex >= 99)
                            { p1ProjectileIndex = 0; }

                            // The three shots cost a single PrimaryAmmoCost, the same as one
                            // machinegun bullet at iteration 1.
                            p1PrimaryFireTimer.RestartTimer();
                            if (PlayerOne.PrimaryAmmo >= PlayerOne.PrimaryAmmoCost)
                            { PlayerOne.PrimaryAmmo -= PlayerOne.PrimaryAmmoCost; }
                            else
                            { PlayerOne.PrimaryAmmo = 0; }
                            soundBank.PlayCue("machinegun");
                        }
                    }


                    // Shotgun fires fixed fans with no random spread: 3, 5 or 7 projectiles for
                    // iterations 1 to 3, all starting at PlayerOne.Position and paid for with one
                    // PrimaryAmmoCost. The iteration tests are separate ifs, but a given value
                    // matches only one.
                    if (PlayerOne.PrimaryFiringBehavior == "shotgun" && p1PrimaryFireTimer.TimeElapsed > PlayerOne.PrimaryCycle)
                    {
                        if (PlayerOne.PrimaryWeaponIteration == 1)
                        {
                            Microsoft.Xna.Framework.Vector2[] RotAngle = new Microsoft.Xna.Framework.Vector2[3];
                            for (int i = 0; i < 3; i++)
                            {
                                RotAngle[i] = new Microsoft.Xna.Framework.Vector2();
                            }

                            // Entry 0 is the aim itself. The others pass the aim through
                            // RotateVector with 90 and -90, giving a trio symmetric about the aim.
                            RotAngle[0] = p1ShootDirection;
                            RotAngle[1] = RotateVector(p1ShootDirection, 90);
                            RotAngle[2] = RotateVector(p1ShootDirection, -90);
                            // Unlike the machinegun, AchShotsFired counts every pellet, so a
                            // volley adds its full projectile count.
                            PlayerOne.AchShotsFired += 3;
                            for (int i = 0; i < 3; i++)
                            {
                                p1Projectiles[p1ProjectileIndex].Active = true;
                                // Direction is chosen first and then scaled by PrimarySpeed and
                                // the frame's elapsed seconds, the same scaling the machinegun
                                // applies.
                                p1Projectiles[p1ProjectileIndex].Velocity = RotAngle[i] * PlayerOne.PrimarySpeed * (float)gameTime.ElapsedGameTime.TotalSeconds;
                                p1Projectiles[p1ProjectileIndex].Rotation = (float)(System.Math.Atan2((p1Projectiles[p1ProjectileIndex].Velocity.X), -p1Projectiles[p1ProjectileIndex].Velocity.Y));
                                p1Projectiles[p1ProjectileIndex].Position = PlayerOne.Position;
                                if (p1ProjectileIndex < 99)
                                { p1ProjectileIndex++; }
                                else if (p1ProjectileIndex >= 99)
                                { p1ProjectileIndex = 0; }
                            }
                            // Ammo is deducted once per volley, not once per pellet.
                            if (PlayerOne.PrimaryAmmo >= PlayerOne.PrimaryAmmoCost)
                            { PlayerOne.PrimaryAmmo -= PlayerOne.PrimaryAmmoCost; }
                            else
                            { PlayerOne.PrimaryAmmo = 0; }
                            p1PrimaryFireTimer.RestartTimer();
                            // Sound plays once per volley, after cooldown and ammo have been
                            // updated.
                            soundBank.PlayCue("fragcannon1");
                        }
                        if (PlayerOne.PrimaryWeaponIteration == 2)
                        {
                            Microsoft.Xna.Framework.Vector2[] RotAngle = new Microsoft.Xna.Framework.Vector2[5];
                            for (int i = 0; i < 5; i++)
                            {
                                RotAngle[i] = new Microsoft.Xna.Framework.Vector2();
                            }

                            RotAngle[0] = p1ShootDirection;
                            RotAngle[1] = RotateVector(p1ShootDirection, 90);
                            // Iteration 2 adds 45 and -45 between the centre and the 90 pair,
                            // keeping the five-shot fan symmetric.
                            RotAngle[2] = RotateVector(p1ShootDirection, 45);
                            RotAngle[3] = RotateVector(p1ShootDirection, -90);
                            RotAngle[4] = RotateVector(p1ShootDirection, -45);
                            PlayerOne.AchShotsFired += 5;
                            for (int i = 0; i < 5; i++)
                            {
                                p1Projectiles[p1ProjectileIndex].Active = true;
                                p1Projectiles[p1ProjectileIndex].Velocity = RotAngle[i] * PlayerOne.PrimarySpeed * (float)gameTime.ElapsedGameTime.TotalSeconds;
                                p1Projectiles[p1ProjectileIndex].Rotation = (float)(System.Math.Atan2((p1Projectiles[p1ProjectileIndex].Velocity.X), -p1Projectiles[p1ProjectileIndex].Velocity.Y));
                                p1Projectiles[p1ProjectileIndex].Position = PlayerOne.Position;
                                if (p1ProjectileIndex < 99)
                                { p1ProjectileIndex++; }
                                else if (p1ProjectileIndex >= 99)
                                { p1ProjectileIndex = 0; }
                            }
                            if (PlayerOne.PrimaryAmmo >= PlayerOne.PrimaryAmmoCost)
                            { PlayerOne.PrimaryAmmo -= PlayerOne.PrimaryAmmoCost; }
                            else
                            { PlayerOne.PrimaryAmmo = 0; }
                            p1PrimaryFireTimer.RestartTimer();
                            soundBank.PlayCue("fragcannon1");
                        }
                        if (PlayerOne.PrimaryWeaponIteration == 3)
                        {
                            Microsoft.Xna.Framework.Vector2[] RotAngle = new Microsoft.Xna.Framework.Vector2[7];
                            for (int i = 0; i < 7; i++)
                            {
                                RotAngle[i] = new Microsoft.Xna.Framework.Vector2();
                            }

                            RotAngle[0] = p1ShootDirection;
                            RotAngle[1] = RotateVector(p1ShootDirection, 90);
                            RotAngle[2] = RotateVector(p1ShootDirection, 45);
                            RotAngle[3] = RotateVector(p1ShootDirection, -90);
                            RotAngle[4] = RotateVector(p1ShootDirection, -45);
                            // Iteration 3 adds 30 and -30 as well. The loop bound of 7 has to
                            // match the array length or the fan loses or overruns entries.
                            RotAngle[5] = RotateVector(p1ShootDirection, -30);
                            RotAngle[6] = RotateVector(p1ShootDirection, 30);
                            PlayerOne.AchShotsFired += 7;
                            for (int i = 0; i < 7; i++)
                            {

                                p1Projectiles[p1ProjectileIndex].Active = true;
                                p1Projectiles[p1ProjectileIndex].Velocity = RotAngle[i] * PlayerOne.PrimarySpeed * (float)gameTime.ElapsedGameTime.TotalSeconds;
                                p1Projectiles[p1ProjectileIndex].Rotation = (float)(System.Math.Atan2((p1Projectiles[p1ProjectileIndex].Velocity.X), -p1Projectiles[p1ProjectileIndex].Velocity.Y));
                                p1Projectiles[p1ProjectileIndex].Position = PlayerOne.Position;
                                if (p1ProjectileIndex < 99)
                                { p1ProjectileIndex++; }
                                else if (p1ProjectileIndex >= 99)
                                { p1ProjectileIndex = 0; }
                            }
                            if (PlayerOne.PrimaryAmmo >= PlayerOne.PrimaryAmmoCost)
                            { PlayerOne.PrimaryAmmo -= PlayerOne.PrimaryAmmoCost; }
                            else
                            { PlayerOne.PrimaryAmmo = 0; }
                            p1PrimaryFireTimer.RestartTimer();
                            soundBank.PlayCue("fragcannon1");
                        }
                    }

                    // The pulse beam's visuals have no cooldown. On every frame the button is held
                    // with ammo, the beam length, width and angle are recomputed and firingPulse
                    // stays true. Damage, ammo and AchShotsFired change only once PrimaryCycle has
                    // passed.
                    if (PlayerOne.PrimaryFiringBehavior == "pulse")
                    {
                        // The hit-test segment runs from the player half a screen width along the
                        // aim. It is also the ray handed to GetRaySize.
                        Primitives.Line p = new Primitives.Line(PlayerOne.Position, PlayerOne.Position + p1ShootDirection * (screenWidth / 2));
                        // p1PulseShotScale.Y holds the beam length from GetRaySize, and X sets the
                        // width per iteration: 0.7, 0.9 or 1.1.
                        p1PulseShotScale.Y = GetRaySize(p);
                        if (PlayerOne.PrimaryWeaponIteration == 1)
                        { p1PulseShotScale.X = 0.7f; }
                        else if (PlayerOne.PrimaryWeaponIteration == 2)
                        { p1PulseShotScale.X = 0.9f; }
                        else if (PlayerOne.PrimaryWeaponIteration == 3)
                        { p1PulseShotScale.X = 1.1f; }
                        // A non-positive length, or the value 777, falls back to the full
                        // screenWidth so the beam still has a length to draw and to limit hits
                        // with.
                        if (p1PulseShotScale.Y <= 0 || p1PulseShotScale.Y == 777)
                        { p1PulseShotScale.Y = screenWidth; }
                        firingPulse = true;
                        // Atan2(-X, Y) is the projectile Rotation formula with both arguments
                        // negated, so the result differs from it by pi. An aim of (0, -1) gives pi
                        // here and 0 for a projectile.
                        pulseShotRotation = (float)(System.Math.Atan2(-p1ShootDirection.X, p1ShootDirection.Y));
                        if (p1PrimaryFireTimer.TimeElapsed > PlayerOne.PrimaryCycle)
                        {
                            // Counted once per cycle, however many enemies the beam then crosses.
                            PlayerOne.AchShotsFired++;
                            if (PlayerOne.PrimaryAmmo >= PlayerOne.PrimaryAmmoCost)
                            { PlayerOne.PrimaryAmmo -= PlayerOne.PrimaryAmmoCost; }
                            else
                            { PlayerOne.PrimaryAmmo = 0; }
                            p1PrimaryFireTimer.RestartTimer();

                            // A shotIntersectPoint.X of 777 skips the end-point impact. Otherwise
                            // a green impact animation plays there, scaled 1.5, 1.75 or 2 by
                            // iteration.
                            if (shotIntersectPoint.X != 777 && PlayerOne.PrimaryWeaponIteration == 1)
                            {
                                oneShotAnimations[oneShotAnimationIndex].Start(shotIntersectPoint, projectile_impact, new Game_Objects.Timer(), 30, 0, 1.5f, new Microsoft.Xna.Framework.Color(85, 255, 85, 100));

                                // Impact animations cycle through indices 0 to 11, so
                                // oneShotAnimations needs at least 12 entries and a thirteenth
                                // effect takes over the first slot.
                                if (oneShotAnimationIndex < 11) { oneShotAnimationIndex++; }
                                else { oneShotAnimationIndex = 0; }
                            }
                            else if (shotIntersectPoint.X != 777 && PlayerOne.PrimaryWeaponIteration == 2)
                            {
                                oneShotAnimations[oneShotAnimationIndex].Start(shotIntersectPoint, projectile_impact, new Game_Objects.Timer(), 30, 0, 1.75f, new Microsoft.Xna.Framework.Color(85, 255, 85, 100));

                                if (oneShotAnimationIndex < 11) { oneShotAnimationIndex++; }
                                else { oneShotAnimationIndex = 0; }
                            }
                            else if (shotIntersectPoint.X != 777 && PlayerOne.PrimaryWeaponIteration == 3)
                            {
                                oneShotAnimations[oneShotAnimationIndex].Start(shotIntersectPoint, projectile_impact, new Game_Objects.Timer(), 30, 0, 2, new Microsoft.Xna.Framework.Color(85, 255, 85, 100));

                                if (oneShotAnimationIndex < 11) { oneShotAnimationIndex++; }
                                else { oneShotAnimationIndex = 0; }
                            }



                            // Every qualifying enemy along the beam is hit in the same cycle, not
                            // only the nearest. The enemy's circle must meet the segment, the
                            // enemy must be active with a reference other than 777, and its centre
                            // must lie closer than the beam length in p1PulseShotScale.Y, so
                            // enemies beyond where the beam stops are spared.
                            for (int i = 0; i < ENEMYACTIVEAMOUNT; i++)
                            {
                                if (IntersectCircleSegment(enemyActiveBounds[i].Pos, enemyActiveBounds[i].Radius, p.Point1, p.Point2) &&
                                    enemiesActive[i].ObjectActive && enemiesActiveRefs[i] != 777 &&
                                    Microsoft.Xna.Framework.Vector2.Distance(PlayerOne.Position, enemiesActive[i].Position) < p1PulseShotScale.Y)
                                {
                                    Microsoft.Xna.Framework.Vector2 pos = new Microsoft.Xna.Framework.Vector2();
                                    Microsoft.Xna.Framework.Vector2 direction = new Microsoft.Xna.Framework.Vector2();
                                    // This vector points from the enemy toward the player. The
                                    // zero check skips Normalize when both share one position,
                                    // since a zero vector has no direction to normalize.
                                    direction = PlayerOne.Position - enemiesActive[i].Position;
                                    if (direction != Microsoft.Xna.Framework.Vector2.Zero)
                                    { direction.Normalize(); }
                                    // Places the impact 20 units from the enemy's centre on the
                                    // side facing the player.
                                    pos = enemiesActive[i].Position + (direction * 20);
                                    if (PlayerOne.PrimaryWeaponIteration == 1)
                                    {
                                        oneShotAnimations[oneShotAnimationIndex].Start(pos, projectile_impact,
                                        new Game_Objects.Timer(), 30, 0, 1.5f,
                                        new Microsoft.Xna.Framework.Color(85, 255, 85, 100));
                                        if (oneShotAnimationIndex < 11) { oneShotAnimationIndex++; }
                                        else { oneShotAnimationIndex = 0; }
                                    }
                                    else if (PlayerOne.PrimaryWeaponIteration == 2)
                                    {
                                        oneShotAnimations[oneShotAnimationIndex].Start(pos, projectile_impact,
                                        new Game_Objects.Timer(), 30, 0, 1.75f,
                                        new Microsoft.Xna.Framework.Color(85, 255, 85, 100));
                                        if (oneShotAnimationIndex < 11) { oneShotAnimationIndex++; }
                                        else { oneShotAnimationIndex = 0; }
                                    }
                                    else if (PlayerOne.PrimaryWeaponIteration == 3)
                                    {
                                        oneShotAnimations[oneShotAnimationIndex].Start(pos, projectile_impact,
                                        new Game_Objects.Timer(), 30, 0, 2,
                                        new Microsoft.Xna.Framework.Color(85, 255, 85, 100));
                                        if (oneShotAnimationIndex < 11) { oneShotAnimationIndex++; }
                                        else { oneShotAnimationIndex = 0; }
                                    }


                                    // cloakedBonus equals PrimaryDamage while p1DamageBonusTimer
                                    // is under 1000, which doubles the hit. With PrimaryDamage 10,
                                    // a hit just after decloaking deals 20 and a later one deals
                                    // 10.
                                    int cloakedBonus = 0;
                                    if (p1DamageBonusTimer.TimeElapsed < 1000)
                                    { cloakedBonus = PlayerOne.PrimaryDamage; }
                                    PlayerOne.AchShotsHit++;

                                    // Damage goes to shields first and any overflow to armor. With
                                    // 20 damage, shields of 25 drop to 5, while shields of 15 drop
                                    // to 0 and armor loses 5.
                                    if (EnemyList[enemiesActiveRefs[i]].Shields >= (PlayerOne.PrimaryDamage + cloakedBonus))
                                    {
                                        EnemyList[enemiesActiveRefs[i]].Shields -= (PlayerOne.PrimaryDamage + cloakedBonus);
                                    }
                                    else if (EnemyList[enemiesActiveRefs[i]].Shields < (PlayerOne.PrimaryDamage + cloakedBonus))
                                    {
                                        // Overflow is the total damage minus the shields present
                                        // before this hit, so shields are zeroed only after the
                                        // subtraction has read them.
                                        EnemyList[enemiesActiveRefs[i]].Armor -= ((PlayerOne.PrimaryDamage + cloakedBonus) -
                                            EnemyList[enemiesActiveRefs[i]].Shields);
                                        EnemyList[enemiesActiveRefs[i]].Shields = 0;
                                    }

                                    // Only a hit that leaves shields above zero records
                                    // lastP1ProjectileCollision and restarts the enemy's
                                    // ShieldFlash timer. A hit that breaks the shields does
                                    // neither.
                                    if (EnemyList[enemiesActiveRefs[i]].Shields > 0)
                                    {
                                        lastP1ProjectileCollision = enemiesActiveRefs[i];
                                        EnemyList[enemiesActiveRefs[i]].ShieldFlash.RestartTimer();
                                    }

                                    // Armor at or below zero, including from overflow in this same
                                    // hit, calls ExplodeEnemy with the EnemyList index taken from
                                    // enemiesActiveRefs.
                                    if (EnemyList[enemiesActiveRefs[i]].Armor <= 0)
                                    { ExplodeEnemy(enemiesActiveRefs[i]);}
                                }
                            }
                        }
                    }

                    // The sniper hits instantly like the pulse, but only once per PrimaryCycle,
                    // and every part of the shot happens in that frame. It also launches 2, 4 or 6
                    // tracer projectiles along the aim, at a fixed 125000 instead of PrimarySpeed
                    // and with no RotateVector spread.
                    if (PlayerOne.PrimaryFiringBehavior == "sniper" && p1PrimaryFireTimer.TimeElapsed > PlayerOne.PrimaryCycle)
                    {
                        PlayerOne.AchShotsFired++;
                        // Uses the same half-screen segment as the pulse for both the ray size and
                        // the enemy hit test below.
                        Primitives.Line p = new Primitives.Line(PlayerOne.Position, PlayerOne.Position + p1ShootDirection * (screenWidth / 2));
                        p1SniperTimer.RestartTimer();
                        p1PulseShotScale.Y = GetRaySize(p);
                        // Same fallback as the pulse: a length of 777 or less than one becomes
                        // screenWidth.
                        if (p1PulseShotScale.Y <= 0 || p1PulseShotScale.Y == 777)
                        { p1PulseShotScale.Y = screenWidth; }
                        firingPulse = true;
                        pulseShotRotation = (float)(System.Math.Atan2(-p1ShootDirection.X, p1ShootDirection.Y));

                        // Ammo is spent before any projectile or hit is processed, with the same
                        // clamp at zero.
                        if (PlayerOne.PrimaryAmmo >= PlayerOne.PrimaryAmmoCost)
                        { PlayerOne.PrimaryAmmo -= PlayerOne.PrimaryAmmoCost; }
                        else
                        { PlayerOne.PrimaryAmmo = 0; }
                        p1PrimaryFireTimer.RestartTimer();
                        // Both values are copies taken at the moment of firing, so later changes
                        // to PlayerOne.Position or shotIntersectPoint do not alter them.
                        p1SniperShotPos = PlayerOne.Position;
                        lastSniperIntersect = shotIntersectPoint;
                        soundBank.PlayCue("massdriver2");
                        if (PlayerOne.PrimaryWeaponIteration == 1)
                        {
                            p1Projectiles[p1ProjectileIndex].Active = true;
                            p1Projectiles[p1ProjectileIndex].Velocity = p1ShootDirection * 125000 * (float)gameTime.ElapsedGameTime.TotalSeconds;
                            p1Projectiles[p1ProjectileIndex].Rotation = (float)(System.Math.Atan2((p1Projectiles[p1ProjectileIndex].Velocity.X), -p1Projectiles[p1ProjectileIndex].Velocity.Y));
                            // Iteration 1 places one pair offset by 9 times
                            // RotateVector(p1ShootDirection, 4) on either side of the player.
                            // Iteration 2 adds a pair at 15, and iteration 3 adds pairs at 15 and
                            // 21.
                            p1Projectiles[p1ProjectileIndex].Position = PlayerOne.Position - RotateVector(p1ShootDirection, 4) * 9;

                            if (p1ProjectileIndex < 99)
                            { p1ProjectileIndex++; }
                            else if (p1ProjectileIndex >= 99)
                            { p1ProjectileIndex = 0; }

                            p1Projectiles[p1ProjectileIndex].Active = true;
                            p1Projectiles[p1ProjectileIndex].Velocity = p1ShootDirection * 125000 * (float)gameTime.ElapsedGameTime.TotalSeconds;
                            p1Projectiles[p1ProjectileIndex].Rotation = (float)(System.Math.Atan2((p1Projectiles[p1ProjectileIndex].Velocity.X), -p1Projectiles[p1ProjectileIndex].Velocity.Y));
                            p1Projectiles[p1ProjectileIndex].Position = PlayerOne.Position + RotateVector(p1ShootDirection, 4) * 9;

                            if (p1ProjectileIndex < 99)
                            { p1ProjectileIndex++; }
                            else if (p1ProjectileIndex >= 99)
                            { p1ProjectileIndex = 0; }

                        }
                        if (PlayerOne.PrimaryWeaponIteration == 2)
                        {
                            p1Projectiles[p1ProjectileIndex].Active = true;
                            p1Projectiles[p1ProjectileIndex].Velocity = p1ShootDirection * 125000 * (float)gameTime.ElapsedGameTime.TotalSeconds;
                            p1Projectiles[p1ProjectileIndex].Rotation = (float)(System.Math.Atan2((p1Projectiles[p1ProjectileIndex].Velocity.X), -p1Projectiles[p1ProjectileIndex].Velocity.Y));
                            p1Projectiles[p1ProjectileIndex].Position = PlayerOne.Position - RotateVector(p1ShootDirection, 4) * 9;

                            if (p1ProjectileIndex < 99)
                            { p1ProjectileIndex++; }
                            else if (p1ProjectileIndex >= 99)
                            { p1ProjectileIndex = 0; }

                            p1Projectiles[p1ProjectileIndex].Active = true;
                            p1Projectiles[p1ProjectileIndex].Velocity = p1ShootDirection * 125000 * (float)gameTime.ElapsedGameTime.TotalSeconds;
                            p1Projectiles[p1ProjectileIndex].Rotation = (float)(System.Math.Atan2((p1Projectiles[p1ProjectileIndex].Velocity.X), -p1Projectiles[p1ProjectileIndex].Velocity.Y));
                            p1Projectiles[p1ProjectileIndex].Position = PlayerOne.Position + RotateVector(p1ShootDirection, 4) * 9;

                            if (p1ProjectileIndex < 99)
                            { p1ProjectileIndex++; }
                            else if (p1ProjectileIndex >= 99)
                            { p1ProjectileIndex = 0; }

                            p1Projectiles[p1ProjectileIndex].Active = true;
                            p1Projectiles[p1ProjectileIndex].Velocity = p1ShootDirection * 125000 * (float)gameTime.ElapsedGameTime.TotalSeconds;
                            p1Projectiles[p1ProjectileIndex].Rotation = (float)(System.Math.Atan2((p1Projectiles[p1ProjectileIndex].Velocity.X), -p1Projectiles[p1ProjectileIndex].Velocity.Y));
                            // The second pair sits further out at 15, so the four tracers form two
                            // symmetric pairs around the player.
                            p1Projectiles[p1ProjectileIndex].Position = PlayerOne.Position - RotateVector(p1ShootDirection, 4) * 15;

                            if (p1ProjectileIndex < 99)
                            { p1ProjectileIndex++; }
                            else if (p1ProjectileIndex >= 99)
                            { p1ProjectileIndex = 0; }

                            p1Projectiles[p1ProjectileIndex].Active = true;
                            p1Projectiles[p1ProjectileIndex].Velocity = p1ShootDirection * 125000 * (float)gameTime.ElapsedGameTime.TotalSeconds;
                            p1Projectiles[p1ProjectileIndex].Rotation = (float)(System.Math.Atan2((p1Projectiles[p1ProjectileIndex].Velocity.X), -p1Projectiles[p1ProjectileIndex].Velocity.Y));
                            p1Projectiles[p1ProjectileIndex].Position = PlayerOne.Position + RotateVector(p1ShootDirection, 4) * 15;

                            if (p1ProjectileIndex < 99)
                            { p1ProjectileIndex++; }
                            else if (p1ProjectileIndex >= 99)
                            { p1ProjectileIndex = 0; }
                        }
                        if (PlayerOne.PrimaryWeaponIteration == 3)
                        {
                            p1Projectiles[p1ProjectileIndex].Active = true;
                            p1Projectiles[p1ProjectileIndex].Velocity = p1ShootDirection * 125000 * (float)gameTime.ElapsedGameTime.TotalSeconds;
                            p1Projectiles[p1ProjectileIndex].Rotation = (float)(System.Math.Atan2((p1Projectiles[p1ProjectileIndex].Velocity.X), -p1Projectiles[p1ProjectileIndex].Velocity.Y));
                            p1Projectiles[p1ProjectileIndex].Position = PlayerOne.Position - RotateVector(p1ShootDirection, 4) * 9;

                            if (p1ProjectileIndex < 99)
                            { p1ProjectileIndex++; }
                            else if (p1ProjectileIndex >= 99)
                            { p1ProjectileIndex = 0; }

                            p1Projectiles[p1ProjectileIndex].Active = true;
                            p1Projectiles[p1ProjectileIndex].Velocity = p1ShootDirection * 125000 * (float)gameTime.ElapsedGameTime.TotalSeconds;
                            p1Projectiles[p1ProjectileIndex].Rotation = (float)(System.Math.Atan2((p1Projectiles[p1ProjectileIndex].Velocity.X), -p1Projectiles[p1ProjectileIndex].Velocity.Y));
                            p1Projectiles[p1ProjectileIndex].Position = PlayerOne.Position + RotateVector(p1ShootDirection, 4) * 9;

                            if (p1ProjectileIndex < 99)
                            { p1ProjectileIndex++; }
                            else if (p1ProjectileIndex >= 99)
                            { p1ProjectileIndex = 0; }

                            p1Projectiles[p1ProjectileIndex].Active = true;
                            p1Projectiles[p1ProjectileIndex].Velocity = p1ShootDirection * 125000 * (float)gameTime.ElapsedGameTime.TotalSeconds;
                            p1Projectiles[p1ProjectileIndex].Rotation = (float)(System.Math.Atan2((p1Projectiles[p1ProjectileIndex].Velocity.X), -p1Projectiles[p1ProjectileIndex].Velocity.Y));
                            p1Projectiles[p1ProjectileIndex].Position = PlayerOne.Position - RotateVector(p1ShootDirection, 4) * 15;

                            if (p1ProjectileIndex < 99)
                            { p1ProjectileIndex++; }
                            else if (p1ProjectileIndex >= 99)
                            { p1ProjectileIndex = 0; }

                            p1Projectiles[p1ProjectileIndex].Active = true;
                            p1Projectiles[p1ProjectileIndex].Velocity = p1ShootDirection * 125000 * (float)gameTime.ElapsedGameTime.TotalSeconds;
                            p1Projectiles[p1ProjectileIndex].Rotation = (float)(System.Math.Atan2((p1Projectiles[p1ProjectileIndex].Velocity.X), -p1Projectiles[p1ProjectileIndex].Velocity.Y));
                            p1Projectiles[p1ProjectileIndex].Position = PlayerOne.Position + RotateVector(p1ShootDirection, 4) * 15;

                            if (p1ProjectileIndex < 99)
                            { p1ProjectileIndex++; }
                            else if (p1ProjectileIndex >= 99)
                            { p1ProjectileIndex = 0; }

                            p1Projectiles[p1ProjectileIndex].Active = true;
                            p1Projectiles[p1ProjectileIndex].Velocity = p1ShootDirection * 125000 * (float)gameTime.ElapsedGameTime.TotalSeconds;
                            p1Projectiles[p1ProjectileIndex].Rotation = (float)(System.Math.Atan2((p1Projectiles[p1ProjectileIndex].Velocity.X), -p1Projectiles[p1ProjectileIndex].Velocity.Y));
                            // The outermost pair at 21 brings iteration 3 to six tracers in six
                            // consecutive pool slots.
                            p1Projectiles[p1ProjectileIndex].Position = PlayerOne.Position - RotateVector(p1ShootDirection, 4) * 21;

                            if (p1ProjectileIndex < 99)
                            { p1ProjectileIndex++; }
                            else if (p1ProjectileIndex >= 99)
                            { p1ProjectileIndex = 0; }

                            p1Projectiles[p1ProjectileIndex].Active = true;
                            p1Projectiles[p1ProjectileIndex].Velocity = p1ShootDirection * 125000 * (float)gameTime.ElapsedGameTime.TotalSeconds;
                            p1Projectiles[p1ProjectileIndex].Rotation = (float)(System.Math.Atan2((p1Projectiles[p1ProjectileIndex].Velocity.X), -p1Projectiles[p1ProjectileIndex].Velocity.Y));
                            p1Projectiles[p1ProjectileIndex].Position = PlayerOne.Position + RotateVector(p1ShootDirection, 4) * 21;

                            if (p1ProjectileIndex < 99)
                            { p1ProjectileIndex++; }
                            else if (p1ProjectileIndex >= 99)
                            { p1ProjectileIndex = 0; }
                        }

                        // The end-point impact uses missilemine_explosion with the same duration,
                        // scale and colour for every iteration. The 777 check on
                        // shotIntersectPoint.X decides whether it plays at all.
                        if (shotIntersectPoint.X != 777 && PlayerOne.PrimaryWeaponIteration == 1)
                        {
                            oneShotAnimations[oneShotAnimationIndex].Start(shotIntersectPoint, missilemine_explosion, new Game_Objects.Timer(), 14f, 0, 0.35f, new Microsoft.Xna.Framework.Color(255, 255, 255, 130));

                            if (oneShotAnimationIndex < 11) { oneShotAnimationIndex++; }
                            else { oneShotAnimationIndex = 0; }
                        }
                        else if (shotIntersectPoint.X != 777 && PlayerOne.PrimaryWeaponIteration == 2)
                        {
                            oneShotAnimations[oneShotAnimationIndex].Start(shotIntersectPoint, missilemine_explosion, new Game_Objects.Timer(), 14f, 0, 0.35f, new Microsoft.Xna.Framework.Color(255, 255, 255, 130));

                            if (oneShotAnimationIndex < 11) { oneShotAnimationIndex++; }
                            else { oneShotAnimationIndex = 0; }
                        }
                        else if (shotIntersectPoint.X != 777 && PlayerOne.PrimaryWeaponIteration == 3)
                        {
                            oneShotAnimations[oneShotAnimationIndex].Start(shotIntersectPoint, missilemine_explosion, new Game_Objects.Timer(), 14f, 0, 0.35f, new Microsoft.Xna.Framework.Color(255, 255, 255, 130));

                            if (oneShotAnimationIndex < 11) { oneShotAnimationIndex++; }
                            else { oneShotAnimationIndex = 0; }
                        }



                        for (int i = 0; i < ENEMYACTIVEAMOUNT; i++)
                        {
                            // Same conditions as the pulse hit test: segment contact, an active
                            // enemy, a reference other than 777, and a distance under the beam
                            // length.
                            if (IntersectCircleSegment(enemyActiveBounds[i].Pos, enemyActiveBounds[i].Radius, p.Point1, p.Point2) &&
                                enemiesActive[i].ObjectActive && enemiesActiveRefs[i] != 777 &&
                                Microsoft.Xna.Framework.Vector2.Distance(PlayerOne.Position, enemiesActive[i].Position) < p1PulseShotScale.Y)
                            {
                                Microsoft.Xna.Framework.Vector2 pos = new Microsoft.Xna.Framework.Vector2();
                                Microsoft.Xna.Framework.Vector2 direction = new Microsoft.Xna.Framework.Vector2();
                                direction = PlayerOne.Position - enemiesActive[i].Position;
                                // Skips normalization when the enemy sits exactly on the player;
                                // the impact then lands at the enemy's centre.
                                if (direction != Microsoft.Xna.Framework.Vector2.Zero)
                                { direction.Normalize(); }
                                // AchShotsHit rises once per enemy hit, so one sniper shot can
                                // count several hits.
                                PlayerOne.AchShotsHit++;
                                pos = enemiesActive[i].Position + (direction * 20);
                                if (PlayerOne.PrimaryWeaponIteration == 1)
                                {
                                    oneShotAnimations[oneShotAnimationIndex].Start(pos, missilemine_explosion,
                                    new Game_Objects.Timer(), 14f, 0, 0.35f, new Microsoft.Xna.Framework.Color(255, 255, 255, 130));
                                    if (oneShotAnimationIndex < 11) { oneShotAnimationIndex++; }
                                    else { oneShotAnimationIndex = 0; }
                                }
                                else if (PlayerOne.PrimaryWeaponIteration == 2)
                                {
                                    oneShotAnimations[oneShotAnimationIndex].Start(pos, missilemine_explosion,
                                    new Game_Objects.Timer(), 14f, 0, 0.35f, new Microsoft.Xna.Framework.Color(255, 255, 255, 130));
                                    if (oneShotAnimationIndex < 11) { oneShotAnimationIndex++; }
                                    else { oneShotAnimationIndex = 0; }
                                }
                                else if (PlayerOne.PrimaryWeaponIteration == 3)
                                {
                                    oneShotAnimations[oneShotAnimationIndex].Start(pos, missilemine_explosion,
                                    new Game_Objects.Timer(), 14f, 0, 0.35f, new Microsoft.Xna.Framework.Color(255, 255, 255, 130));
                                    if (oneShotAnimationIndex < 11) { oneShotAnimationIndex++; }
                                    else { oneShotAnimationIndex = 0; }
                                }
                                int cloakedBonus = 0;
                                if (p1DamageBonusTimer.TimeElapsed < 1000)
                                { cloakedBonus = PlayerOne.PrimaryDamage; }

                                if (EnemyList[enemiesActiveRefs[i]].Shields >= (PlayerOne.PrimaryDamage + cloakedBonus))
                                {
                                    EnemyList[enemiesActiveRefs[i]].Shields -= (PlayerOne.PrimaryDamage + cloakedBonus);
                                }
                                else if (EnemyList[enemiesActiveRefs[i]].Shields < (PlayerOne.PrimaryDamage + cloakedBonus))
                                {
                                    // Shields-then-armor rule as in the pulse: the excess over the
                                    // current shields comes off armor before shields are set to
                                    // zero.
                                    EnemyList[enemiesActiveRefs[i]].Armor -= ((PlayerOne.PrimaryDamage + cloakedBonus) -
                                        EnemyList[enemiesActiveRefs[i]].Shields);
                                    EnemyList[enemiesActiveRefs[i]].Shields = 0;
                                }

                                if (EnemyList[enemiesActiveRefs[i]].Shields > 0)
                                {
                                    lastP1ProjectileCollision = enemiesActiveRefs[i];
                                    EnemyList[enemiesActiveRefs[i]].ShieldFlash.RestartTimer();
                                }

                                // ExplodeEnemy is reached in the same frame the shot is fired,
                                // through enemiesActiveRefs.
                                if (EnemyList[enemiesActiveRefs[i]].Armor <= 0)
                                { ExplodeEnemy(enemiesActiveRefs[i]); }
                            }
                        }

                    }
                }
                else
                {
                   // leftPressed makes the out-of-ammo cue play once per press. It is set here and
                   // cleared only when the button is seen released.
                   if(leftPressed == false)
                   {
                    soundBank.PlayCue("outofammo");
                    leftPressed = true;
                   }
                    // Running dry clears firingPulse for every behaviour, which stops a held pulse
                    // beam as soon as ammo hits zero.
                    firingPulse = false;
                }
            }
            // Release handling runs during a fade as well, unlike the firing block above.
            if (mouseState.LeftButton == Microsoft.Xna.Framework.Input.ButtonState.Released)
            {
                leftPressed = false;
                // The pulse beam ends on release. The other behaviours leave firingPulse untouched
                // here.
                if (PlayerOne.PrimaryFiringBehavior == "pulse")
                {
                    firingPulse = false;
                }

                // mouseReleasedBeforeEnding is set only by a release seen while gameBeaten is true
                // and the screen is fading.
                if (gameBeaten && screenFading == true)
                {
                    mouseReleasedBeforeEnding = true;
                }
            }
#endregion
#region SecondaryWeapon
            // Lock-on runs every frame for either guided rocket, whatever the buttons are doing.
            // The test is in screen space: each enemy position goes through camera.getRenderPos
            // before it is compared with an 18-radius circle at mousePos.
            if (PlayerOne.SecondaryWeapon == "Guided Rocket" || PlayerOne.SecondaryWeapon == "Heavy Guided Rocket") // lockon stuff
            {
                bool enemyInRange = false;
                for (int i = 0; i < ENEMYACTIVEAMOUNT; i++)
                {
                    Primitives.Circle enemyBounds = new Primitives.Circle(ENEMYRADIUS, camera.getRenderPos(enemyActiveBounds[i].Pos));
                    Primitives.Circle mouseBounds = new Primitives.Circle(18f, mousePos); // colliding with mouse

                    // The first match wins: the crosshair switches to xhair2 and the loop stops.
                    // Each enemy tested before that sets xhair1, so with no match the crosshair
                    // ends as xhair1. A lock also needs SecondaryAmmo above zero.
                    if (enemyBounds.GetIntersectsCircle(mouseBounds) && enemiesActive[i].ObjectActive == true && PlayerOne.SecondaryAmmo > 0)
                    {
                        crosshairs_P1 = xhair2;
                        if (lockedOn == false)
                        {
                            // The timer restart and the lockon cue happen only on the change from
                            // unlocked to locked, so keeping the cursor on an enemy does not
                            // restart the timer.
                            lockedOnTimer.RestartTimer();
                            soundBank.PlayCue("lockon");
                        }
                        lockedOn = true;
                        enemyInRange = true;
                        break;
                    }
                    else
                    { crosshairs_P1 = xhair1; }
                }
                // lockedOn lasts until the cursor is off every enemy and more than 1000 has passed
                // since the lock was first made. Brushing an enemy and moving away therefore keeps
                // the lock until that 1000 is up.
                if (enemyInRange == false && lockedOnTimer.TimeElapsed > 1000)
                { lockedOn = false; }
            }

            // A launch needs secondary ammo, more than 750 on p1SecondaryTimer, and p1RocketFired
            // false. This method only ever sets p1RocketFired to true, so no second launch happens
            // here until it is false again.
            if (mouseState.RightButton == Microsoft.Xna.Framework.Input.ButtonState.Pressed &&
                PlayerOne.SecondaryAmmo > 0 && p1SecondaryTimer.TimeElapsed > 750 && p1RocketFired == false)
            {
                if (PlayerOne.SecondaryWeapon == "Rocket" || PlayerOne.SecondaryWeapon == "Heavy Rocket" ||
                    PlayerOne.SecondaryWeapon == "Mine")
                {
                    p1SecondaryTimer.RestartTimer();
                    p1SecondaryRechargeTimer.RestartTimer();
                    // One unit of secondary ammo per launch; the outer check has already made sure
                    // at least one is left.
                    PlayerOne.SecondaryAmmo -= 1;
                    p1Secondary.Active = true;
                    // Unguided types get a straight velocity from the aim, SecondarySpeed and the
                    // frame's elapsed seconds, and start 20 units ahead of the player along the
                    // aim.
                    p1Secondary.Velocity = p1ShootDirection * PlayerOne.SecondarySpeed * (float)gameTime.ElapsedGameTime.TotalSeconds;
                    p1Secondary.Rotation = (float)(System.Math.Atan2((p1Secondary.Velocity.X), -p1Secondary.Velocity.Y));
                    p1Secondary.Position = PlayerOne.Position + p1ShootDirection * 20;
                    p1RocketFired = true;
                    // Launching a secondary drops cloak with only the cue. Unlike primary fire, it
                    // does not halve shields, restart p1DamageBonusTimer or wait for
                    // p1CloakedTimer.
                    if (p1Cloaked)
                    { soundBank.PlayCue("decloak"); }
                    p1Cloaked = false;
                    soundBank.PlayCue("rocket");
                }

                // A mine takes the unguided launch above and additionally restarts mineTimer.
                if (PlayerOne.SecondaryWeapon == "Mine")
                {
                    mineTimer.RestartTimer();
                }

                // Guided types set only Active and Position here, and pick their target with the
                // same cursor-over-enemy test as lock-on. This test has no ammo condition of its
                // own, since the launch check has already required ammo.
                if (PlayerOne.SecondaryWeapon == "Guided Rocket" || PlayerOne.SecondaryWeapon == "Heavy Guided Rocket")
                {
                    bool prioLockon = false;
                    p1SecondaryTimer.RestartTimer();
                    p1SecondaryRechargeTimer.RestartTimer();
                    PlayerOne.SecondaryAmmo -= 1;
                    p1Secondary.Active = true;
                    p1Secondary.Position = PlayerOne.Position + p1ShootDirection * 20;
                    for (int i = 0; i < ENEMYACTIVEAMOUNT; i++)
                    {
                        Primitives.Circle enemyBounds = new Primitives.Circle(ENEMYRADIUS, camera.getRenderPos(enemyActiveBounds[i].Pos));
                        Primitives.Circle mouseBounds = new Primitives.Circle(18f, mousePos);
                        if (enemyBounds.GetIntersectsCircle(mouseBounds) && enemiesActive[i].ObjectActive == true)
                        {
                            // Stores the EnemyList reference of the first enemy under the cursor,
                            // not its index in the active arrays.
                            enemyToPursue = enemiesActiveRefs[i];
                            prioLockon = true;
                            break;
                        }
                    }
                    // With no enemy under the cursor at launch, enemyToPursue becomes 777, even if
                    // lockedOn is still true from the 1000 grace period.
                    if (!prioLockon)
                    { enemyToPursue = 777; }
                    // Marks the secondary as in flight, which blocks further right-button launches
                    // through the check above.
                    p1RocketFired = true;
                    if (p1Cloaked)
                    { soundBank.PlayCue("decloak"); }
                    p1Cloaked = false;
                    soundBank.PlayCue("rocket");
                }
            }
           
            

#endregion
        }


    }
}
