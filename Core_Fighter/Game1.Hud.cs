/*
 * Draws player one's heads-up display over the game view, using sprite and font fields that the
 * rest of the partial class keeps. It shows the crosshair when the system cursor is hidden, then
 * the hull silhouette, the shield bar, secondary ammo icons, the primary ammo count and the energy
 * panel. The primary ammo count and the energy text shift position according to how many digits
 * they have.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Core_Fighter
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Game
    {
        /// <summary>
        /// Render the HUD elements.
        /// </summary>
        protected void DrawHUD()
        {
            // Gives the pixel width of the missing part of the shield bar: the missing fraction
            // times the bar's inner width. For example, a ratio of 0.75 on a 104-pixel bar gives
            // 0.25 * 99.7 ≈ 24.9.
            float shieldAmt = (1.0f - PlayerOne.Shields/PlayerOne.MaxShields) * (shield_bar.Width-4.3f);
            // Green is the complement of red, so the hull tint runs from pure green (red 0) to
            // pure red (red 255).
            byte p1HullGreen = (byte)(255 - p1HullRed);
            // If mouse is not visible, it should be emboldened for increased player visibility during game.
            // Also, angle crosshairs to torpedo aimpoint.
            if (!IsMouseVisible)
            {
                // Faint glow (alpha 18), centred on the cursor by using half the texture size as
                // its origin.
                draw.Draw(circularGlowRed128, mousePos, null, new Color(255, 255, 255, 18), 0,
                    new Vector2(circularGlowRed128.Width / 2, circularGlowRed128.Height / 2), 1, SpriteEffects.None, 1);
                // Atan2(X, -Y) measures the angle clockwise from straight up in screen
                // coordinates. Aiming up (0,-1) gives 0, and aiming right (1,0) gives π/2.
                draw.Draw(crosshairs_P1, mousePos, null, new Color(255, 255, 255, 190), 
                    (float)Math.Atan2(p1ShootDirection.X, -p1ShootDirection.Y), xhairOrigin, 0.75f, SpriteEffects.None, 1);
            }

            // HUD overlays
            draw.Draw(cornerHUD_P1, Vector2.Zero, MENUBUTTONCOLOR);
            // Each ship flag is tested on its own, so every flag that is set draws its silhouette
            // at the same spot.
            if (newMediumShipSelected) draw.Draw(hull_medship, new Vector2(5, 2), new Color(p1HullRed, p1HullGreen, (byte)0, (byte)240));
            if (newLightShipSelected) draw.Draw(hull_lightship, new Vector2(5, 2), new Color(p1HullRed, p1HullGreen, (byte)0, (byte)240));
            if (newHeavyShipSelected) draw.Draw(hull_heavyship, new Vector2(5, 2), new Color(p1HullRed, p1HullGreen, (byte)0, (byte)240));
            draw.Draw(shield_bar, new Vector2(50, 4), MENUBUTTONCOLOR);
            // Scales the overlay along x by shieldAmt, with its left edge at shield_bar.Width + 48
            // - shieldAmt, so the covered part grows leftward from the bar's right end.
            draw.Draw(unhealth, new Vector2(shield_bar.Width + 48 - shieldAmt, 6), null, Color.White, 0, 
                Vector2.Zero, new Vector2(shieldAmt, 1f), SpriteEffects.None, 0.9f);
            // Any weapon other than "Mine" shows rocket icons. An ammo count of zero or less draws
            // no icons.
            if (PlayerOne.SecondaryWeapon != "Mine")
            {
                for (int i = 0; i < PlayerOne.SecondaryAmmo; i++)
                {
                    draw.Draw(rocket_icon, new Vector2(179 + (i * 9), 10), MENUBUTTONCOLOR);
                }
            }
            else
            {
                for (int i = 0; i < PlayerOne.SecondaryAmmo; i++)
                {
                    draw.Draw(mine_icon, new Vector2(177 + (i * 10), 14), MENUBUTTONCOLOR);
                }
            }

            // Raise ammo count visibility with a drop shadow
            if (PlayerOne.PrimaryAmmo < 1000)
            {
                // The black copy sits one pixel down and right and is drawn first, so it shows as
                // a shadow.
                draw.DrawString(spriteFont16, "" + PlayerOne.PrimaryAmmo, new Vector2(235, 9), new Color(0, 0, 0, 245));
                draw.DrawString(spriteFont16, "" + PlayerOne.PrimaryAmmo, new Vector2(234, 8), MENUBUTTONCOLOR);
            }
            else
            {
                // Counts of 1000 or more start 3 pixels further left.
                draw.DrawString(spriteFont16, "" + PlayerOne.PrimaryAmmo, new Vector2(232, 9), new Color(0, 0, 0, 245));
                draw.DrawString(spriteFont16, "" + PlayerOne.PrimaryAmmo, new Vector2(231, 8), MENUBUTTONCOLOR);
            }
            
            // Anchored 1 pixel from the right edge and 3 pixels from the bottom edge of the
            // screen.
            draw.Draw(energyDisplay, new Vector2(screenWidth - (energyDisplay.Width + 1), screenHeight - (energyDisplay.Height + 3)), MENUBUTTONCOLOR);
            // The text starts 2 pixels further right for each digit fewer: +25 for three or more
            // digits, +27 for two, +29 for one.
            if (PlayerOne.Energy > 99)
                draw.DrawString(spriteFont7pt5, "ENERGY: " + PlayerOne.Energy, new Vector2(screenWidth - energyDisplay.Width + 25, screenHeight - energyDisplay.Height + 3), Color.Wheat);
            else if (PlayerOne.Energy > 9)
                draw.DrawString(spriteFont7pt5, "ENERGY: " + PlayerOne.Energy, new Vector2(screenWidth - energyDisplay.Width + 27, screenHeight - energyDisplay.Height + 3), Color.Wheat);
            else
                draw.DrawString(spriteFont7pt5, "ENERGY: " + PlayerOne.Energy, new Vector2(screenWidth - energyDisplay.Width + 29, screenHeight - energyDisplay.Height + 3), Color.Wheat);
        }
    }
}
