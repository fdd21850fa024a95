/*
 * Draws one frame's worth of world objects, effects and on-screen text for the game, and issues
 * every draw call through the shared draw and camera fields. DrawAllObjectsInView walks the
 * fixed-size object pools in a set order: immobile scenery, enemy projectiles, on-screen enemies
 * and their shield flashes, allies, player projectiles and secondary weapon, thrust and speed
 * trails, pulse or sniper beams, the player ship, and a deferred corridor panel. Text overlays,
 * explosions, the player shield flash, the death screen, the end-of-demo text and a boss health
 * percentage come last. Besides drawing, the method writes to shared state: it swaps door graphics
 * in ImmobileList and sets the machineGunAlpha field.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Primitives;

namespace Core_Fighter
{
    public partial class Game1 : Game
    {

        /// <summary>
        /// Reads game state set elsewhere (pools, timers, flags, fonts, textures) and must run
        /// while the draw object is ready to accept Draw and DrawString calls; later calls in this
        /// method are issued after earlier ones, so the order of blocks below decides the order
        /// sprites are submitted.
        /// </summary>
        protected void DrawAllObjectsInView()
        {
            //Draw all of the immobile objects that are onscreen
            int teleporterPanel = 777;

            // Reused as the rotation and scaling origin for each sprite; it is the texture's
            // centre computed with integer division, so a 65 by 40 graphic gives (32, 20).
            Vector2 hotspot;
            // Offset from the ship's centre where the engine glow is drawn, derived from
            // PlayerOne.Rotation below.
            Vector2 thrustPosition = new Vector2(0, 0);
            // Reassigned for every enemy projectile before use, so this starting value is not
            // read.
            Vector2 projectileScale = new Vector2(1, 2);
            // The light ship puts its glow closer to its centre. At rotation 0, sin is 0 and cos
            // is 1, giving (0, 25) for the normal ship and (0, 15) for the light ship; at rotation
            // pi/2 the offset becomes (-25, 0) or (-15, 0).
            if(!newLightShipSelected)
            {
                thrustPosition.X = (float)Math.Sin(PlayerOne.Rotation) * -25;
                thrustPosition.Y = (float)Math.Cos(PlayerOne.Rotation) * 25;
            }
            else
            {
                thrustPosition.X = (float)Math.Sin(PlayerOne.Rotation) * -15;
                thrustPosition.Y = (float)Math.Cos(PlayerOne.Rotation) * 15;
            }

            // Immobile objects are drawn only when active, when they have a graphic, and when
            // their graphic-sized box around the centre overlaps screenRect; everything else is
            // skipped for this frame.
            for (int i = 0; i < IMMOBILEAMOUNT; i++)
            {
                if (ImmobileList[i].ObjectActive == true && ImmobileList[i].Graphic != null && RectIntersectsRect(screenRect, new Rect(ImmobileList[i].Position - new Vector2(ImmobileList[i].Graphic.Width / 2, ImmobileList[i].Graphic.Height / 2), ImmobileList[i].Graphic.Height, ImmobileList[i].Graphic.Width)))
                {
                    // Centre of the graphic, so rotation and placement are both about the object's
                    // Position.
                    hotspot = new Vector2(ImmobileList[i].Graphic.Width / 2, ImmobileList[i].Graphic.Height / 2);
                    // Door panels are refreshed here on every draw: a closed door (DoorOpen false)
                    // gets its _on texture and an open door its _off texture. The inequality test
                    // against the current graphic means each branch only assigns when the texture
                    // is wrong, and the else-if chain means at most one swap per object per frame.
                    if(ImmobileList[i].Type == "room_updown_leftdoor" && ImmobileList[i].DoorOpen == false && ImmobileList[i].Graphic != room_updown_leftdoor_on)
                    {
                        ImmobileList[i].Graphic = room_updown_leftdoor_on;
                    }
                    else if (ImmobileList[i].Type == "room_updown_leftdoor" && ImmobileList[i].DoorOpen == true && ImmobileList[i].Graphic != room_updown_leftdoor_off)
                    {
                        ImmobileList[i].Graphic = room_updown_leftdoor_off;
                    }
                    else if (ImmobileList[i].Type == "room_updown_rightdoor" && ImmobileList[i].DoorOpen == false && ImmobileList[i].Graphic != room_updown_rightdoor_on)
                    {
                        ImmobileList[i].Graphic = room_updown_rightdoor_on;
                    }
                    else if (ImmobileList[i].Type == "room_updown_rightdoor" && ImmobileList[i].DoorOpen == true && ImmobileList[i].Graphic != room_updown_rightdoor_off)
                    {
                        ImmobileList[i].Graphic = room_updown_rightdoor_off;
                    }
                    else if (ImmobileList[i].Type == "room_leftright_updoor" && ImmobileList[i].DoorOpen == false && ImmobileList[i].Graphic != room_leftright_updoor_on)
                    {
                        ImmobileList[i].Graphic = room_leftright_updoor_on;
                    }
                    else if (ImmobileList[i].Type == "room_leftright_updoor" && ImmobileList[i].DoorOpen == true && ImmobileList[i].Graphic != room_leftright_updoor_off)
                    {
                        ImmobileList[i].Graphic = room_leftright_updoor_off;
                    }
                    else if (ImmobileList[i].Type == "room_leftright_downdoor" && ImmobileList[i].DoorOpen == false && ImmobileList[i].Graphic != room_leftright_downdoor_on)
                    {
                        ImmobileList[i].Graphic = room_leftright_downdoor_on;
                    }
                    else if (ImmobileList[i].Type == "room_leftright_downdoor" && ImmobileList[i].DoorOpen == true && ImmobileList[i].Graphic != room_leftright_downdoor_off)
                    {
                        ImmobileList[i].Graphic = room_leftright_downdoor_off;
                    }
                    
                    //Nested if to filter out right branch on space level
                    bool dontShowBranch = true;
                    // On a space level the right-hand corridor branch is not drawn in this pass;
                    // its index is stored in teleporterPanel instead, and it is drawn after the
                    // player ship near the end of the method. If several such pieces are on
                    // screen, only the last index is kept.
                    if(levelType == "space" && ImmobileList[i].Graphic == corridor_t_branch_right)
                    {
                        dontShowBranch = false;
                    }
                    if(dontShowBranch)
                        draw.Draw(ImmobileList[i].Graphic, camera.getRenderPos(ImmobileList[i].Position), null, Color.White, ImmobileList[i].Rotation, hotspot, 1f, SpriteEffects.None, 0f);
                    else
                        teleporterPanel = i;
                    // Refit ports get a faint white glow (alpha 30) drawn after their base
                    // graphic.
                    if (ImmobileList[i].Type == "refit_port")
                    {
                        draw.Draw(whiteGlow, camera.getRenderPos(ImmobileList[i].Position), null, new Color((byte)255, (byte)255, (byte)255, (byte)30), ImmobileList[i].Rotation, new Vector2((float)whiteGlow.Width / 2, (float)whiteGlow.Height / 2), 1f, SpriteEffects.None, 0f);
                    }
                    // Computer ports show a blue glow at double scale while DoorOpen is false; the
                    // origin is moved 10 pixels off the glow texture's centre so the glow sits off
                    // the port's centre.
                    if (ImmobileList[i].Type == "computer_port")
                    {
                        if(!ImmobileList[i].DoorOpen)
                            draw.Draw(circularGlowBlue64, camera.getRenderPos(ImmobileList[i].Position), null, new Color((byte)200, (byte)200, (byte)200, (byte)100), ImmobileList[i].Rotation, new Vector2(circularGlowBlue64.Width / 2 - 10, circularGlowBlue64.Height / 2), 2f, SpriteEffects.None, 0f);
                    }
                }
            }

            // Enemy projectiles have no screen-overlap test; every active one is submitted.
            for (int i = 0; i < ENEMYPROJECTILEAMOUNT; i++)
            {
                // Scale is picked per projectile: acid_impact[1] is drawn at 2x2, every other
                // graphic at 1.5x1.5.
                if (enemyProjectiles[i].Active == true)
                {
                    //Hack to accommodate different size of acid_impact[1] graphic
                    if(enemyProjectiles[i].Graphic == acid_impact[1])
                        projectileScale = new Vector2(2, 2);
                    else
                        projectileScale = new Vector2(1.5f, 1.5f);
                    // machineGunAlpha is a shared field; bullets are drawn partly transparent at
                    // 150 alpha and all other projectile graphics at full 255.
                    if (enemyProjectiles[i].Graphic == bullet)
                    {
                        machineGunAlpha = 150;
                    }
                    else
                    {
                        machineGunAlpha = 255;
                    }
                    // Projectiles use Vector2.Zero as origin, so their Position is the texture's
                    // top-left corner rather than its centre.
                    if (enemyProjectiles[i].Graphic != null)
                    {
                        draw.Draw(enemyProjectiles[i].Graphic, camera.getRenderPos(enemyProjectiles[i].Position), null, new Color((byte)255, (byte)255, (byte)255, machineGunAlpha), enemyProjectiles[i].Rotation, Vector2.Zero, projectileScale, SpriteEffects.None, 0.9f);
                        // Bolt projectiles get a stretched blue glow trailing them: it is moved
                        // back by 2.5% of the velocity, so a velocity of (0, 400) puts it 10 units
                        // behind, plus a smaller term from RotateVector of the velocity.
                        if (enemyProjectiles[i].Graphic == bolt1)
                        {
                            draw.Draw(circularGlowBlue64, camera.getRenderPos(enemyProjectiles[i].Position - enemyProjectiles[i].Velocity * 0.025f + RotateVector(enemyProjectiles[i].Velocity, 4) * 0.0125f), null, new Color((byte)255, (byte)255, (byte)255, (byte)50), enemyProjectiles[i].Rotation, new Vector2(circularGlowBlue64.Width / 2, circularGlowBlue64.Height / 2), new Vector2(1, 2), SpriteEffects.None, 0.9f);
                        }
                    }
                }
            }
            // Enemies are culled with their entry in enemyActiveBounds, which must line up index
            // for index with enemiesActive.
            for (int i = 0; i < ENEMYACTIVEAMOUNT; i++)
            {
                if (enemiesActive[i].ObjectActive == true && enemyActiveBounds[i].GetIntersectsRectangle(screenRect))
                {
                    // Assumes an active enemy always has a Graphic assigned, since its size is
                    // read here without a null test.
                    hotspot = new Vector2(enemiesActive[i].Graphic.Width / 2, enemiesActive[i].Graphic.Height / 2);
                    draw.Draw(enemiesActive[i].Graphic, camera.getRenderPos(enemiesActive[i].Position), null, Color.White, enemiesActive[i].Rotation, hotspot, 1f, SpriteEffects.None, 0.1f);
                    // The red shield flash shows for the first 130 ms of ShieldFlash's timer. A
                    // 777 entry in enemiesActiveRefs marks an enemy with no EnemyList counterpart,
                    // and the shield is placed and rotated using that EnemyList entry, not
                    // enemiesActive.
                    if(enemiesActive[i].ShieldFlash.TimeElapsed < 130 && enemiesActiveRefs[i] != 777)
                    {
                        // Shield scale is chosen by type and bound radius: ordinary types with
                        // radius under 100 get 1x, mastodon 1.2x, bull and heavy_robot 1.1x, a
                        // spitter with radius over 100 gets 4.5x. Any other type with radius of
                        // 100 or more, including a spitter at exactly 100, falls through every
                        // branch and gets no shield drawn.
                        if((enemiesActive[i].Type != "mastodon" && enemiesActive[i].Type != "bull" && enemiesActive[i].Type != "heavy_robot") && enemyActiveBounds[i].Radius < 100) //Hack to accommodate tiny shield size
                        {
                            draw.Draw(shield_red, camera.getRenderPos(EnemyList[enemiesActiveRefs[i]].Position), null, Color.White, EnemyList[enemiesActiveRefs[i]].Rotation, enemyShieldOrigin, 1f, SpriteEffects.None, 0.9f);
                        }
                        //Hack again bc didn't resize the images.
                        else if(enemiesActive[i].Type == "mastodon")
                        {
                            //20% Bigger for mastodon to accommodate its larger size
                            draw.Draw(shield_red, camera.getRenderPos(EnemyList[enemiesActiveRefs[i]].Position), null, Color.White, EnemyList[enemiesActiveRefs[i]].Rotation, enemyShieldOrigin, 1.2f, SpriteEffects.None, 0.9f);
                        }
                        else if(enemiesActive[i].Type == "bull" || enemiesActive[i].Type == "heavy_robot")
                        {
                            //10% Bigger for bull and heavy robot to accommodate their larger size
                            draw.Draw(shield_red, camera.getRenderPos(EnemyList[enemiesActiveRefs[i]].Position), null, Color.White, EnemyList[enemiesActiveRefs[i]].Rotation, enemyShieldOrigin, 1.1f, SpriteEffects.None, 0.9f);
                        }
                        else if(enemiesActive[i].Type == "spitter" && enemyActiveBounds[i].Radius > 100) //Hack again relates to shield size
                        {
                            //4.5x size for big boss
                            draw.Draw(shield_red, camera.getRenderPos(EnemyList[enemiesActiveRefs[i]].Position), null, Color.White, EnemyList[enemiesActiveRefs[i]].Rotation, enemyShieldOrigin, 4.5f, SpriteEffects.None, 0.9f);
                        }
                    }
                }
            }
            // Active allies are drawn without the screen-overlap test used for immobiles and
            // enemies, and their Graphic is assumed to be set.
            for (int i = 0; i < ALLYAMOUNT; i++)
            {
                if (AllyList[i].ObjectActive == true)
                {
                    hotspot = new Vector2(AllyList[i].Graphic.Width / 2, AllyList[i].Graphic.Height / 2);
                    draw.Draw(AllyList[i].Graphic, camera.getRenderPos(AllyList[i].Position), null, Color.White, AllyList[i].Rotation, hotspot, 1f, SpriteEffects.None, 0.1f);
                }
            }

            // Player projectiles are drawn according to the player's current primary firing
            // behavior, not the projectile's own type.
            for (int i = 0; i < P1PROJECTILEAMOUNT; i++)
            {

                // Same 150 / 255 alpha rule as for enemy projectiles, again written to the shared
                // machineGunAlpha.
                if (p1Projectiles[i].Active == true)
                {
                    if (p1Projectiles[i].Graphic == bullet)
                    {
                        machineGunAlpha = 150;
                    }
                    else
                    {
                        machineGunAlpha = 255;
                    }

                    // No projectile sprites are drawn here for the pulse behavior; pulse fire is
                    // shown as beams further down. The origin is the bottom-centre of the graphic,
                    // so the sprite rotates about and extends from its Position.
                    if (p1Projectiles[i].Graphic != null && PlayerOne.PrimaryFiringBehavior != "pulse" && PlayerOne.PrimaryFiringBehavior != "sniper")
                    {
                        //Changed from magic numbers to speedboost wrs to balancing performance and look
                        draw.Draw(p1Projectiles[i].Graphic, camera.getRenderPos(p1Projectiles[i].Position), null, new Color((byte)255, (byte)255, (byte)255, machineGunAlpha), p1Projectiles[i].Rotation, new Vector2(p1Projectiles[i].Graphic.Width / 2, p1Projectiles[i].Graphic.Height), 1.5f, SpriteEffects.None, 0.9f);
                    }
                    // Sniper rounds draw the tracer texture in sniperColor, but the origin is
                    // still taken from the projectile's own graphic size.
                    if (p1Projectiles[i].Graphic != null && PlayerOne.PrimaryFiringBehavior == "sniper")
                    {
                        draw.Draw(tracer, camera.getRenderPos(p1Projectiles[i].Position), null, sniperColor, p1Projectiles[i].Rotation, new Vector2(p1Projectiles[i].Graphic.Width / 2, p1Projectiles[i].Graphic.Height), 1.5f, SpriteEffects.None, 0.9f);
                    }
                }
     
            }
            // A non-mine secondary shot gets a faint blue glow (alpha 39, 0.4 scale) with a
            // shifted origin, then the shot graphic itself at full colour.
            if (p1Secondary.Active == true && PlayerOne.SecondaryWeapon != "Mine")//Don't need tril for mien as much and creates more packets
            {
                draw.Draw(circularGlowBlue64, camera.getRenderPos(p1Secondary.Position), null, new Color((byte)255, (byte)255, (byte)255, (byte)39), p1Secondary.Rotation, new Vector2(circularGlowBlue64.Width / 2-9, circularGlowBlue64.Height/2-85), 0.4f, SpriteEffects.None, 0f);
                draw.Draw(p1Secondary.Graphic, camera.getRenderPos(p1Secondary.Position), null, Color.White, p1Secondary.Rotation, Vector2.Zero, 1f, SpriteEffects.None, 0.9f);
            }
            else if (p1Secondary.Active == true && PlayerOne.SecondaryWeapon == "Mine")
                draw.Draw(p1Secondary.Graphic, camera.getRenderPos(p1Secondary.Position), null, new Color((byte)255, (byte)255, (byte)255, (byte)190), p1Secondary.Rotation, Vector2.Zero, 0.75f, SpriteEffects.None, 0.9f);//190 alpha to make friendy waypoints more apparent


            // The engine glow is centred on PlayerOne.Position plus thrustPosition and only shows
            // while moving, alive and before the demo ends.
            if(p1Moving && !p1Destroyed && !endOfDemo) //Glow when moving
                draw.Draw(circularGlowBlue64, camera.getRenderPos(PlayerOne.Position + thrustPosition), null, new Color((byte)255, (byte)255, (byte)255, (byte)100), 0, new Vector2((float)circularGlowBlue64.Width / 2, (float)circularGlowBlue64.Height / 2), 1, SpriteEffects.None, 0.9f);

            // With the speed boost active, five extra glows are stepped back along the velocity by
            // 1.1% per step with alpha falling 30, 25, 20, 15, 10. At a velocity of (0, -500) the
            // steps sit 5.5, 11, 16.5, 22 and 27.5 units behind the first glow.
            if (p1Moving && !p1Destroyed && p1SpeedActivated && !endOfDemo)
            {
                draw.Draw(circularGlowBlue64, camera.getRenderPos(PlayerOne.Position + thrustPosition - PlayerOne.Velocity * 0.011f), null, new Color((byte)255, (byte)255, (byte)255, (byte)30), PlayerOne.Rotation, p1Origin, 1f, SpriteEffects.None, 0.9f);//Magic numbers here help ship appear faster
                draw.Draw(circularGlowBlue64, camera.getRenderPos(PlayerOne.Position + thrustPosition - PlayerOne.Velocity * 0.022f), null, new Color((byte)255, (byte)255, (byte)255, (byte)25), PlayerOne.Rotation, p1Origin, 1f, SpriteEffects.None, 0.9f);
                draw.Draw(circularGlowBlue64, camera.getRenderPos(PlayerOne.Position + thrustPosition - PlayerOne.Velocity * 0.033f), null, new Color((byte)255, (byte)255, (byte)255, (byte)20), PlayerOne.Rotation, p1Origin, 1f, SpriteEffects.None, 0.9f);
                draw.Draw(circularGlowBlue64, camera.getRenderPos(PlayerOne.Position + thrustPosition - PlayerOne.Velocity * 0.044f), null, new Color((byte)255, (byte)255, (byte)255, (byte)15), PlayerOne.Rotation, p1Origin, 1f, SpriteEffects.None, 0.9f);
                draw.Draw(circularGlowBlue64, camera.getRenderPos(PlayerOne.Position + thrustPosition - PlayerOne.Velocity * 0.055f), null, new Color((byte)255, (byte)255, (byte)255, (byte)10), PlayerOne.Rotation, p1Origin, 1f, SpriteEffects.None, 0.9f);
            }

            // A Y scale of 777 in p1PulseShotScale is treated as "no beam this frame". Weapon
            // iteration 1 draws one beam from the ship, origin (10, 0) so it starts at the ship
            // and extends along pulseShotRotation.
            if (firingPulse == true && p1PulseShotScale.Y != 777 && !p1Destroyed && PlayerOne.PrimaryFiringBehavior == "pulse" && PlayerOne.PrimaryWeaponIteration == 1)//1x
            {
                draw.Draw(pulseShot, camera.getRenderPos(PlayerOne.Position), null, new Color((byte)10, (byte)255, (byte)20, (byte)130), pulseShotRotation, new Vector2(10, 0), p1PulseShotScale, SpriteEffects.None, 0.9f);
            }
            // Iteration 2 adds two faint beams (alpha 35) offset either side by 6 times
            // RotateVector of p1ShootDirection, giving three beams in total.
            if (firingPulse == true && p1PulseShotScale.Y != 777 && !p1Destroyed && PlayerOne.PrimaryFiringBehavior == "pulse" && PlayerOne.PrimaryWeaponIteration == 2)//3x
            {
                draw.Draw(pulseShot, camera.getRenderPos(PlayerOne.Position), null, new Color((byte)10, (byte)255, (byte)20, (byte)130), pulseShotRotation, new Vector2(10, 0), p1PulseShotScale, SpriteEffects.None, 0.9f);
                draw.Draw(pulseShot, camera.getRenderPos(PlayerOne.Position - RotateVector(p1ShootDirection, 4) * 6), null, new Color((byte)10, (byte)255, (byte)20, (byte)35), pulseShotRotation, new Vector2(10, 0), p1PulseShotScale, SpriteEffects.None, 0.9f);
                draw.Draw(pulseShot, camera.getRenderPos(PlayerOne.Position + RotateVector(p1ShootDirection, 4) * 6), null, new Color((byte)10, (byte)255, (byte)20, (byte)35), pulseShotRotation, new Vector2(10, 0), p1PulseShotScale, SpriteEffects.None, 0.9f);
            }
            // Iteration 3 also draws three beams, with the side beams spaced out to 7 times the
            // rotated shoot direction.
            if (firingPulse == true && p1PulseShotScale.Y != 777 && !p1Destroyed && PlayerOne.PrimaryFiringBehavior == "pulse" && PlayerOne.PrimaryWeaponIteration == 3)//5x
            {
                draw.Draw(pulseShot, camera.getRenderPos(PlayerOne.Position), null, new Color((byte)10, (byte)255, (byte)20, (byte)130), pulseShotRotation, new Vector2(10, 0), p1PulseShotScale, SpriteEffects.None, 0.9f);
                draw.Draw(pulseShot, camera.getRenderPos(PlayerOne.Position - RotateVector(p1ShootDirection, 4) * 7), null, new Color((byte)10, (byte)255, (byte)20, (byte)35), pulseShotRotation, new Vector2(10, 0), p1PulseShotScale, SpriteEffects.None, 0.9f);
                draw.Draw(pulseShot, camera.getRenderPos(PlayerOne.Position + RotateVector(p1ShootDirection, 4) * 7), null, new Color((byte)10, (byte)255, (byte)20, (byte)35), pulseShotRotation, new Vector2(10, 0), p1PulseShotScale, SpriteEffects.None, 0.9f);
            }
            // The sniper beam starts at p1SniperShotPos instead of the ship and uses sniperColor.
            if (firingPulse == true && p1PulseShotScale.Y != 777 && !p1Destroyed && PlayerOne.PrimaryFiringBehavior == "sniper")
            {
                draw.Draw(pulseShot, camera.getRenderPos(p1SniperShotPos), null, sniperColor, pulseShotRotation, new Vector2(10, 0), p1PulseShotScale, SpriteEffects.None, 0.9f);
            }
            
            // p1CloakColor is used as the ship's alpha, so a lower value makes the ship more
            // see-through.
            if(!p1Destroyed)
                draw.Draw(PlayerOne.Graphic, camera.getRenderPos(PlayerOne.Position), null, new Color((byte)255, (byte)255, (byte)255, p1CloakColor), PlayerOne.Rotation, p1Origin, 1f, SpriteEffects.None, 0.9f);//255 alpha is usually opaque
            // Speed-boost afterimages of the ship use the same 1.1% velocity steps as the glow
            // trail, with alpha falling 100, 80, 60, 40, 20.
            if (p1SpeedActivated && !endOfDemo)
            {
                draw.Draw(PlayerOne.Graphic, camera.getRenderPos(PlayerOne.Position - PlayerOne.Velocity * 0.011f), null, new Color((byte)255, (byte)255, (byte)255, (byte)100), PlayerOne.Rotation, p1Origin, 1f, SpriteEffects.None, 0.9f);//Magic numbers here help ships appear faster
                draw.Draw(PlayerOne.Graphic, camera.getRenderPos(PlayerOne.Position - PlayerOne.Velocity * 0.022f), null, new Color((byte)255, (byte)255, (byte)255, (byte)80), PlayerOne.Rotation, p1Origin, 1f, SpriteEffects.None, 0.9f);
                draw.Draw(PlayerOne.Graphic, camera.getRenderPos(PlayerOne.Position - PlayerOne.Velocity * 0.033f), null, new Color((byte)255, (byte)255, (byte)255, (byte)60), PlayerOne.Rotation, p1Origin, 1f, SpriteEffects.None, 0.9f);
                draw.Draw(PlayerOne.Graphic, camera.getRenderPos(PlayerOne.Position - PlayerOne.Velocity * 0.044f), null, new Color((byte)255, (byte)255, (byte)255, (byte)40), PlayerOne.Rotation, p1Origin, 1f, SpriteEffects.None, 0.9f);
                draw.Draw(PlayerOne.Graphic, camera.getRenderPos(PlayerOne.Position - PlayerOne.Velocity * 0.055f), null, new Color((byte)255, (byte)255, (byte)255, (byte)20), PlayerOne.Rotation, p1Origin, 1f, SpriteEffects.None, 0.9f);
            }
            // 777 means no right branch piece was deferred in the immobile loop; otherwise that
            // piece is submitted here, after the player ship's calls.
            if(teleporterPanel != 777)
            {
                hotspot = new Vector2(ImmobileList[teleporterPanel].Graphic.Width / 2, ImmobileList[teleporterPanel].Graphic.Height / 2);
                draw.Draw(ImmobileList[teleporterPanel].Graphic, camera.getRenderPos(ImmobileList[teleporterPanel].Position), null, Color.White, ImmobileList[teleporterPanel].Rotation, hotspot, 1f, SpriteEffects.None, 0f);
                draw.Draw(ImmobileList[teleporterPanel].Graphic, camera.getRenderPos(ImmobileList[teleporterPanel].Position), null, Color.White, ImmobileList[teleporterPanel].Rotation, hotspot, 1f, SpriteEffects.None, 0f);
            }

            //Draw a text message on screen
            if (displayTopMessage && !p1Destroyed && !atRefitMenu == true)
            {
                // Each text item is drawn twice, black first and then in colour one pixel up and
                // left, giving a drop shadow. Top and bottom messages follow the ship's screen
                // position, offset horizontally by topMessageX or bottomMessageX.
                draw.DrawString(spriteFont20, topMessage, camera.getRenderPos(PlayerOne.Position) + new Vector2(topMessageX, -74), Color.Black);
                draw.DrawString(spriteFont20, topMessage, camera.getRenderPos(PlayerOne.Position) + new Vector2(topMessageX - 1, - 75), Color.White);
            }
            // Each tutorial flag that is set draws its own background and heading, so more than
            // one set flag would stack headings. The background's horizontal scale differs per
            // step (0.7, 0.85, 1.1, 0.95) to fit that step's text width.
            if (displayTutorialMessage && !p1Destroyed && !tutorialDone)
            {
                if(atTutorialMessage1)
                {
                    // Tutorial text uses fixed screen coordinates instead of camera.getRenderPos,
                    // so it stays put as the camera moves.
                    draw.Draw(tutorialBG, new Vector2(10, 85), null, new Color((byte)255, (byte)255, (byte)255, (byte)225), 0, Vector2.Zero, new Vector2(0.7f, 1f), SpriteEffects.None, 0.9f);
                    draw.DrawString(spriteFont24, "Tutorial 1/4", new Vector2(30, 100), Color.Black);
                    draw.DrawString(spriteFont24, "Tutorial 1/4", new Vector2(29, 99), Color.Red);
                }
                if (atTutorialMessage2)
                {
                    draw.Draw(tutorialBG, new Vector2(10, 85), null, new Color((byte)255, (byte)255, (byte)255, (byte)225), 0, Vector2.Zero, new Vector2(0.85f, 1f), SpriteEffects.None, 0.9f);
                    draw.DrawString(spriteFont24, "Tutorial 2/4", new Vector2(30, 100), Color.Black);
                    draw.DrawString(spriteFont24, "Tutorial 2/4", new Vector2(29, 99), Color.Red);
                }
                if(atTutorialMessage3)
                {
                    draw.Draw(tutorialBG, new Vector2(10, 85), null, new Color((byte)255, (byte)255, (byte)255, (byte)225), 0, Vector2.Zero, new Vector2(1.1f, 1f), SpriteEffects.None, 0.9f);
                    draw.DrawString(spriteFont24, "Tutorial 3/4", new Vector2(30, 100), Color.Black);
                    draw.DrawString(spriteFont24, "Tutorial 3/4", new Vector2(29, 99), Color.Red);
                }
                if (atTutorialMessage4)
                {
                    draw.Draw(tutorialBG, new Vector2(10, 85), null, new Color((byte)255, (byte)255, (byte)255, (byte)225), 0, Vector2.Zero, new Vector2(0.95f, 1f), SpriteEffects.None, 0.9f);
                    draw.DrawString(spriteFont24, "Tutorial 4/4", new Vector2(30, 100), Color.Black);
                    draw.DrawString(spriteFont24, "Tutorial 4/4", new Vector2(29, 99), Color.Green);
                }
                // The shared tutorialMessage body is drawn for any tutorial step, below the
                // heading at y 150.
                draw.DrawString(spriteFont16, tutorialMessage, new Vector2(30, 150), Color.Black);
                draw.DrawString(spriteFont16, tutorialMessage, new Vector2(29, 149), Color.White);

            }
            //Bottom message only if p1 health hasn't been changed in 1sec so skip black shield bar message
            if (displayBottomMessage && !p1Destroyed && !atRefitMenu == true && p1DamageBonusTimer.TimeElapsed > 1000)
            {
                // Shown only when p1DamageBonusTimer has run more than 1000 ms, so the bottom
                // message and the "2x damage!" label below never appear in the same frame.
                draw.DrawString(spriteFont16, bottomMessage, camera.getRenderPos(PlayerOne.Position) + new Vector2(bottomMessageX, 39), Color.Black);
                draw.DrawString(spriteFont16, bottomMessage, camera.getRenderPos(PlayerOne.Position) + new Vector2(bottomMessageX - 1, 38), bottomMessageColor);
            }
            // Low-ammo warning applies only when the player's level type is "space" and primary
            // ammo is below 150; it is fixed at the top left of the screen.
            if (!p1Destroyed && !atRefitMenu == true && PlayerOne.PrimaryAmmo < 150 && PlayerOne.LevelType == "space")
            {
                draw.DrawString(spriteFont14, "Low ammo.  Collecting nebula gas to replicate more.", new Vector2(10, 54), Color.Black);
                draw.DrawString(spriteFont14, "Low ammo.  Collecting nebula gas to replicate more.", new Vector2(11, 55), Color.Yellow);
            }
            // The gameTimer test keeps "2x damage!" hidden during the first second of gameTimer
            // even when p1DamageBonusTimer is under 1000 ms.
            if (p1DamageBonusTimer.TimeElapsed <1000 && gameTimer.TimeElapsed > 1000)
            {
                draw.DrawString(spriteFont16, "2x damage!", camera.getRenderPos(PlayerOne.Position) + new Vector2(-50, 35), Color.Black);
                draw.DrawString(spriteFont16, "2x damage!", camera.getRenderPos(PlayerOne.Position) + new Vector2(-49, 34), Color.Red);
            }
            //Draw a gained power message on screen
            for (int i = 0; i < 5; i++)
            {   
                // Five slots of gained or lost energy popups, each shown until its timer reaches
                // ENERGYGAINEDTIME. Positive amounts get a "+" added, so 25 shows "+25"; negative
                // amounts already carry their minus sign, so -10 shows "-10" at a different
                // offset. An amount of zero draws nothing.
                if (energyGainedTimer[i].TimeElapsed < ENERGYGAINEDTIME && energyGainedAmount[i] > 0)
                {
                    draw.DrawString(spriteFont20, "+" + energyGainedAmount[i], camera.getRenderPos(energyGainedPos[i]) + new Vector2(-50, 35), Color.Black);
                    draw.DrawString(spriteFont20, "+" + energyGainedAmount[i], camera.getRenderPos(energyGainedPos[i]) + new Vector2(-49, 34), Color.Gold);
                }
                else if (energyGainedTimer[i].TimeElapsed < ENERGYGAINEDTIME && energyGainedAmount[i] < 0)
                {
                    draw.DrawString(spriteFont20, "" + energyGainedAmount[i], camera.getRenderPos(energyGainedPos[i]) + new Vector2(-10, 45), Color.Black);
                    draw.DrawString(spriteFont20, "" + energyGainedAmount[i], camera.getRenderPos(energyGainedPos[i]) + new Vector2(-9, 44), Color.Gold);
                }
            }
            //Draw explosions
            for (int i = 0; i < ONESHOTANIMATIONAMOUNT; i++)
            {
                // Each one-shot animation supplies its own colour, origin and scale, so this loop
                // only passes them through.
                if (oneShotAnimations[i].Active)
                {
                    draw.Draw(oneShotAnimations[i].Graphic, camera.getRenderPos(oneShotAnimations[i].Position), null, oneShotAnimations[i].AnimColor, oneShotAnimations[i].Rotation, oneShotAnimations[i].Origin, oneShotAnimations[i].Scale, SpriteEffects.None, 0.9f);
                }
            }

            //Draw shield flash on P1
            if (p1ShieldFlash == true)
                draw.Draw(shield_blue, camera.getRenderPos(PlayerOne.Position), null, Color.White, PlayerOne.Rotation, shieldOrigin, playerShieldScale, SpriteEffects.None, 0.9f);

            //P1 destruction effect
            if (p1Destroyed)
            {
                // The red overlay is scaled by the screen width and height, so a one-pixel texture
                // stretches over the whole screen, and deathScreenAlpha sets how strong the tint
                // is.
                draw.Draw(redPixel, Vector2.Zero, null, new Color((byte)255, (byte)255, (byte)255, deathScreenAlpha), 0, Vector2.Zero, new Vector2(screenWidth, screenHeight), SpriteEffects.None, 0.9f);
                // Death text is shown only between 1 and 6 seconds on deathScreenTimer.
                // deathStringsIndex must be a valid index into deathStrings, and the (250, 70)
                // origin shifts that line up and left of its given position.
                if(deathScreenTimer.TimeElapsed > 1000 && deathScreenTimer.TimeElapsed < 6000)
                {
                    draw.DrawString(spriteFont24, " YOUR SHIP HAS BEEN DESTROYED.  CLICK TO RESPAWN.", new Vector2(screenWidth / 2 - 360, screenHeight / 2 - 150), Color.Black);
                    draw.DrawString(spriteFont24, " YOUR SHIP HAS BEEN DESTROYED.  CLICK TO RESPAWN.", new Vector2(screenWidth / 2 - 362, screenHeight / 2 - 152), Color.White);
                    draw.DrawString(spriteFont20, deathStrings[deathStringsIndex], new Vector2(screenWidth / 2 - 50, screenHeight / 2), Color.Black, 0, new Vector2(250, 70), 1, SpriteEffects.None, 0.9f);
                    draw.DrawString(spriteFont20, deathStrings[deathStringsIndex], new Vector2(screenWidth / 2 - 52, screenHeight / 2 - 2), Color.White, 0, new Vector2(250, 70), 1, SpriteEffects.None, 0.9f);
                }
            }
            //End of game message
            if(endOfDemo)
            {
                // End-of-demo text is centred by fixed pixel offsets from the screen's middle, so
                // changing the wording or font size needs new offsets.
                draw.DrawString(spriteFont26, "You have reached the end of the demo.", new Vector2(screenWidth / 2 - 240, screenHeight / 2 - 150), Color.Black);
                draw.DrawString(spriteFont26, "You have reached the end of the demo.", new Vector2(screenWidth / 2 - 242, screenHeight / 2 - 152), Color.White);
                draw.DrawString(spriteFont20, "The full version includes:\n-Space and mine levels\n-More weapons and upgrades\n-New enemies\n-And more!\n\nBuy it today to continue the action!", new Vector2(screenWidth / 2 + 92, screenHeight / 2), Color.Black, 0, new Vector2(250, 70), 1, SpriteEffects.None, 0.9f);
                draw.DrawString(spriteFont20, "The full version includes:\n-Space and mine levels\n-More weapons and upgrades\n-New enemies\n-And more!\n\nBuy it today to continue the action!", new Vector2(screenWidth / 2 + 90, screenHeight / 2 - 2), Color.White, 0, new Vector2(250, 70), 1, SpriteEffects.None, 0.9f);
            }
            //Draw health percent of Magnesis
            if(enemyActiveBounds[0].Radius > 100)//If magnesis
            {
                // Health is shields plus armor over 1000, capped at 1. For example 650 + 200 gives
                // 0.85 and "85%", 1200 caps to "100%", and 857 truncates to "85%" through the int
                // cast. The check above uses enemyActiveBounds[0] while the values come from
                // EnemyList[0].
                float magnesisHealthPercent = (EnemyList[0].Shields + EnemyList[0].Armor) / 1000f;
                if(magnesisHealthPercent > 1)
                    magnesisHealthPercent = 1;
                String percentDisplay = ((int)(magnesisHealthPercent * 100)) + "%";
                // Zero or negative health hides the percentage instead of showing "0%".
                if(magnesisHealthPercent > 0)
                    draw.DrawString(spriteFont26, percentDisplay, new Vector2(screenWidth - 75, 10), Color.White);
            }
        }
    }
}
