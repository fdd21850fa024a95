/*
 * Builds the fixed weapon and ship-upgrade catalogue for Game1, and loads and releases its
 * graphics assets. InitializeWeaponsUpgrades writes constant WeaponUpgrade and ShipUpgrade entries
 * into three arrays that must already exist with at least 12, 5 and 10 slots. LoadContent, which
 * the XNA framework calls once the graphics device exists, goes to LoadGraphicsContent(true): it
 * creates the SpriteBatch and pulls fonts, single textures and numbered frame sequences through
 * the content manager into fields. UnloadContent goes to UnloadGraphicsContent(true), which
 * releases everything that manager loaded in one call, so the texture and font fields must not be
 * drawn with afterwards.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

#endregion

namespace Core_Fighter
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        #region Weapon and upgrade initialization
        /// <summary>
        /// Assigns each slot by fixed index, so running it again resets the catalogue to these
        /// values. If an array is shorter than the highest index used here, that assignment throws
        /// IndexOutOfRangeException. Entries are placed by position alone, so reordering lines
        /// changes what any index-based lookup returns.
        /// </summary>
        protected void InitializeWeaponsUpgrades()
        {
            //PRIMARY WEAPONS
            primaryWeapons[0] = new WeaponUpgrade("Machine Gun", 1, 25, "machinegun", 4, 100000, 100, 1, true,
                MACHINEGUNSTRING);
            // Primary weapons form families of three consecutive slots, and the second argument
            // runs 1, 2, 3 within a family, so a slot is family * 3 + (second argument - 1).
            // Example: Frag Cannon with second argument 2 is family 1, giving 1 * 3 + 1 = 4. In
            // every family the third argument climbs 25, 80, 200.
            primaryWeapons[1] = new WeaponUpgrade("Machine Gun", 2, 80, "machinegun", 4, 100000, 100, 2, false, 
                MACHINEGUNSTRING);
            // Across the Machine Gun entries only the second argument (1/2/3), the third
            // (25/80/200), the eighth (1/2/3) and the boolean change. The boolean is true only on
            // the first entry. The name, the "machinegun" key and the other numbers are shared.
            primaryWeapons[2] = new WeaponUpgrade("Machine Gun", 3, 200, "machinegun", 4, 100000, 100, 3, false,
                MACHINEGUNSTRING);

            // Frag Cannon raises the fifth argument by one per step (6, 7, 8), and its eighth
            // argument is three times the second (1 → 3, 2 → 6, 3 → 9). Only the first entry
            // passes true.
            primaryWeapons[3] = new WeaponUpgrade("Frag Cannon", 1, 25, "shotgun", 6, 80000, 650, 3, true, SHOTGUNSTRING);
            primaryWeapons[4] = new WeaponUpgrade("Frag Cannon", 2, 80, "shotgun", 7, 80000, 650, 6, false, SHOTGUNSTRING);
            primaryWeapons[5] = new WeaponUpgrade("Frag Cannon", 3, 200, "shotgun", 8, 80000, 650, 9, false, SHOTGUNSTRING);

            // Drill Beam and Mass Driver pass 0 as the sixth argument, where the first two
            // families pass 100000 and 80000. Every entry in these two families passes false for
            // the boolean.
            primaryWeapons[6] = new WeaponUpgrade("Drill Beam", 1, 25, "pulse", 3, 0, 90, 1, false, PULSESTRING);
            primaryWeapons[7] = new WeaponUpgrade("Drill Beam", 2, 80, "pulse", 5, 0, 90, 2, false, PULSESTRING);
            primaryWeapons[8] = new WeaponUpgrade("Drill Beam", 3, 200, "pulse", 7, 0, 90, 3, false, PULSESTRING);

            // Mass Driver scales linearly with the second argument: the fifth argument is 20 times
            // it (20, 40, 60) and the eighth is 6 times it (6, 12, 18).
            primaryWeapons[9] = new WeaponUpgrade("Mass Driver", 1, 25, "sniper", 20, 0, 900, 6, false, SNIPERSTRING);
            primaryWeapons[10] = new WeaponUpgrade("Mass Driver", 2, 80, "sniper", 40, 0, 900, 12, false, SNIPERSTRING);
            primaryWeapons[11] = new WeaponUpgrade("Mass Driver", 3, 200, "sniper", 60, 0, 900, 18, false, SNIPERSTRING);

            //SECONDARY WEAPONS
            secondaryWeapons[0] = new WeaponUpgrade("Rocket", 0, 5, "unguided", 17, 40000, 0, 1, true, ROCKETSTRING);
            // Each secondary weapon is a single entry, with 0 as its second and seventh arguments,
            // rather than a three-slot family. Of the five, only Rocket and Guided Rocket pass
            // true. Mine, like Drill Beam and Mass Driver, passes 0 as its sixth argument.
            secondaryWeapons[1] = new WeaponUpgrade("Heavy Rocket", 0, 100, "unguided", 50, 45000, 0, 1, false, HEAVYROCKETSTRING);
            secondaryWeapons[2] = new WeaponUpgrade("Guided Rocket", 0, 25, "guided", 15, 35000, 0, 1, true, GUIDEDROCKETSTRING);
            secondaryWeapons[3] = new WeaponUpgrade("Heavy Guided Rocket", 0, 125, "guided", 45, 40000, 0, 1, false, GUIDEDHEAVYROCKETSTRING);
            secondaryWeapons[4] = new WeaponUpgrade("Mine", 0, 55, "mine", 32, 0, 0, 1, false, MINESTRING);

            //UPGRADES
            shipUpgrades[0] = new ShipUpgrade("Shield Upgrade", 1, 30, 0, 0, 25, 0, 0, 0, 0, 0, 
                false, SHIELDUPGRADESTRING);
            // In every ShipUpgrade entry exactly one of the fourth through eleventh arguments is
            // nonzero, so each entry changes a single value. The second Shield entry doubles both
            // the third argument (30 → 60) and the sixth (25 → 50).
            shipUpgrades[1] = new ShipUpgrade("Shield Upgrade", 2, 60, 0, 0, 50, 0, 0, 0, 0, 0,
                false, SHIELDUPGRADESTRING);

            // Armor uses the seventh argument, 20 on the first entry.
            shipUpgrades[2] = new ShipUpgrade("Armor Upgrade", 1, 25, 0, 0, 0, 20, 0, 0, 0, 0, 
                false, ARMORUPGRADESTRING);
            // As with Shield, the second tier doubles both the third argument (25 → 50) and the
            // armor value (20 → 40).
            shipUpgrades[3] = new ShipUpgrade("Armor Upgrade", 2, 50, 0, 0, 0, 40, 0, 0, 0, 0,
                false, ARMORUPGRADESTRING);

            // Speed has only one tier, and its value of 100 sits in the fifth argument.
            shipUpgrades[4] = new ShipUpgrade("Speed Upgrade", 1, 40, 0, 100, 0, 0, 0, 0, 0, 0,
                false, SPEEDUPGRADESTRING);

            // Handling puts its 100 in the fourth argument. It is the only ship upgrade that
            // passes true for the boolean.
            shipUpgrades[5] = new ShipUpgrade("Handling Upgrade", 1, 30, 100, 0, 0, 0, 0, 0, 0, 0, 
                true, HANDLINGUPGRADESTRING);

            // Firing Rate sets the eighth argument to 5.
            shipUpgrades[6] = new ShipUpgrade("Firing Rate Upgrade", 1, 60, 0, 0, 0, 0, 5, 0, 0, 0, 
                false, FIRINGRATEUPGRADESTRING);

            // From here the second argument is 0, matching the single-entry secondaries. The final
            // argument also switches to a different set of text constants. Scavenger sets the
            // ninth argument to 10.
            shipUpgrades[7] = new ShipUpgrade("Scavenger", 0, 40, 0, 0, 0, 0, 0, 10, 0, 0, 
                false, AMMODROPTOOLTIP);
            // Collision Plating sets the tenth argument to 5.
            shipUpgrades[8] = new ShipUpgrade("Collision Plating", 0, 30, 0, 0, 0, 0, 0, 0, 5, 0,
                false, COLLISIONPLATINGTOOLTIP);
            // Replication Batteries sets the eleventh argument to 4000, far larger in scale than
            // the other nonzero values here.
            shipUpgrades[9] = new ShipUpgrade("Replication Batteries", 0, 50, 0, 0, 0, 0, 0, 0, 0, 4000, 
                false, REPLICATIONBATTIRESTOOLTIP);
        }
        #endregion
        #region Graphics Content
        protected override void LoadContent()
        {
            // Passing true takes the full load path; it is the only argument LoadContent ever
            // passes.
            LoadGraphicsContent(true);
        }

        protected void LoadGraphicsContent(bool loadAllContent)
        {
            // Every load happens inside this branch, so a call with false leaves all fields
            // untouched.
            if (loadAllContent)
            {
                // The batch is bound to graphics.GraphicsDevice, which XNA has created by the time
                // LoadContent runs. A second full load replaces this reference with a new batch.
                draw = new SpriteBatch(graphics.GraphicsDevice);

                //font
                spriteFont14 = content.Load<SpriteFont>("Nina");
                // The font asset suffixes do not follow the fields' point sizes in order (Nina7
                // feeds spriteFont12, Nina5 feeds spriteFont20), so match fonts by the pairs
                // written here, not by suffix.
                spriteFont16 = content.Load<SpriteFont>("Nina2");
                spriteFont7pt5 = content.Load<SpriteFont>("Nina3");
                spriteFont10 = content.Load<SpriteFont>("Nina4");
                spriteFont12 = content.Load<SpriteFont>("Nina7");
                spriteFont20 = content.Load<SpriteFont>("Nina5");
                spriteFont24 = content.Load<SpriteFont>("Nina6");
                spriteFont26 = content.Load<SpriteFont>("Nina8");

                //buy screen
                buyWindow = content.Load<Texture2D>("mainmenu\\buywindow");
                buyButton = content.Load<Texture2D>("mainmenu\\buybutton");
                bg = content.Load<Texture2D>("mainmenu\\backgroundfull");
                tooltipTopLeft = content.Load<Texture2D>("mainmenu\\tooltips\\topleft");
                whiteGlow = content.Load<Texture2D>("Effects\\whiteglow");
                upgradeWatermark = content.Load<Texture2D>("mainmenu\\upgradewatermark");
                rocketWatermark = content.Load<Texture2D>("mainmenu\\rocketwatermark");
                gatlingWatermark = content.Load<Texture2D>("mainmenu\\gatlingwatermark");

                //world
                collidable_container1 = content.Load<Texture2D>("Decorations\\collidable_container1");
                collidable_equipment1 = content.Load<Texture2D>("Decorations\\collidable_equipment1");
                collidable_equipment2 = content.Load<Texture2D>("Decorations\\collidable_equipment2");
                noncollidable_debris1 = content.Load<Texture2D>("Decorations\\noncollidable_debris1");
                noncollidable_debris2 = content.Load<Texture2D>("Decorations\\noncollidable_debris2");
                noncollidable_debris3 = content.Load<Texture2D>("Decorations\\noncollidable_debris3");
                noncollidable_debris4 = content.Load<Texture2D>("Decorations\\noncollidable_debris4");
                noncollidable_debris5 = content.Load<Texture2D>("Decorations\\noncollidable_debris5");
                noncollidable_debris6 = content.Load<Texture2D>("Decorations\\noncollidable_debris6");
                noncollidable_debris7 = content.Load<Texture2D>("Decorations\\noncollidable_debris7");
                noncollidable_floorwire1 = content.Load<Texture2D>("Decorations\\noncollidable_floorwire1");

                //tiles
                corridor_4branch = content.Load<Texture2D>("Tiles\\Station\\corridor1_4branch");
                corridor_end_down = content.Load<Texture2D>("Tiles\\Station\\corridor1_end_down");
                corridor_end_left = content.Load<Texture2D>("Tiles\\Station\\corridor1_end_left");
                corridor_end_right = content.Load<Texture2D>("Tiles\\Station\\corridor1_end_right");
                corridor_end_up = content.Load<Texture2D>("Tiles\\Station\\corridor1_end_up");
                corridor_horizontal = content.Load<Texture2D>("Tiles\\Station\\corridor1_horizontal");
                corridor_t_branch_down = content.Load<Texture2D>("Tiles\\Station\\corridor1_t-branch_down");
                corridor_t_branch_left = content.Load<Texture2D>("Tiles\\Station\\corridor1_t-branch_left");
                corridor_t_branch_right = content.Load<Texture2D>("Tiles\\Station\\corridor1_t-branch_right");
                corridor_t_branch_up = content.Load<Texture2D>("Tiles\\Station\\corridor1_t-branch_up");
                corridor_turn_downleft = content.Load<Texture2D>("Tiles\\Station\\corridor1_turn_downleft");
                corridor_turn_downright = content.Load<Texture2D>("Tiles\\Station\\corridor1_turn_downright");
                corridor_turn_upleft = content.Load<Texture2D>("Tiles\\Station\\corridor1_turn_upleft");
                corridor_turn_upright = content.Load<Texture2D>("Tiles\\Station\\corridor1_turn_upright");
                corridor_vertical = content.Load<Texture2D>("Tiles\\Station\\corridor1_vertical");
                room_down = content.Load<Texture2D>("Tiles\\Station\\room1_down");
                room_left = content.Load<Texture2D>("Tiles\\Station\\room1_left");
                room_leftright = content.Load<Texture2D>("Tiles\\Station\\room1_leftright");
                // Door tiles come in on/off pairs, each loaded as its own texture, so switching a
                // door's look means swapping textures rather than changing one.
                room_leftright_downdoor_on = content.Load<Texture2D>("Tiles\\Station\\room1_leftright_downdoor_on");
                room_leftright_downdoor_off = content.Load<Texture2D>("Tiles\\Station\\room1_leftright_downdoor_off");
                room_leftright_updoor_on = content.Load<Texture2D>("Tiles\\Station\\room1_leftright_updoor_on");
                room_leftright_updoor_off = content.Load<Texture2D>("Tiles\\Station\\room1_leftright_updoor_off");
                room_right = content.Load<Texture2D>("Tiles\\Station\\room1_right");
                room_up = content.Load<Texture2D>("Tiles\\Station\\room1_up");
                room_updown = content.Load<Texture2D>("Tiles\\Station\\room1_updown");
                room_updown_leftdoor_on = content.Load<Texture2D>("Tiles\\Station\\room1_updown_leftdoor_on");
                room_updown_leftdoor_off = content.Load<Texture2D>("Tiles\\Station\\room1_updown_leftdoor_off");
                room_updown_rightdoor_on = content.Load<Texture2D>("Tiles\\Station\\room1_updown_rightdoor_on");
                room_updown_rightdoor_off = content.Load<Texture2D>("Tiles\\Station\\room1_updown_rightdoor_off");

                // Each frame array must already be allocated, and its Length decides how many
                // frames are requested. Asset suffixes are 1-based (i + 1), so a length of 8 loads
                // _1 through _8. A missing frame throws ContentLoadException and stops the rest of
                // the load. A length of 0 loads nothing.
                for (int i = 0; i < lightShipMoving.Length; i++)
                    lightShipMoving[i] = content.Load<Texture2D>("Players\\lightship\\light_moving\\ship_light_moving_" + (i + 1));

                // The path is split across two literals that join into one asset name. The folder
                // and file naming differs between ship classes, so each loop's string must match
                // its own files exactly.
                for (int i = 0; i < lightShipStartEndMove.Length; i++)
                    lightShipStartEndMove[i] = content.Load<Texture2D>("Players\\lightship\\light_startendmove\\" +
                        "ship_light_startendmove_" + (i + 1));

                for (int i = 0; i < mediumShipMoving.Length; i++)
                    mediumShipMoving[i] = content.Load<Texture2D>("Players\\mediumship\\medium_moving\\ship_medium_moving_" + (i + 1));

                // Here the literals join to "ship_medium_startend_move_", with an underscore
                // inside "startend_move" that the light ship's name does not have.
                for (int i = 0; i < mediumShipStartEndMove.Length; i++)
                    mediumShipStartEndMove[i] = content.Load<Texture2D>("Players\\mediumship\\medium_startendmove\\" +
                        "ship_medium_startend_move_" + (i + 1));

                for (int i = 0; i < heavyShipMoving.Length; i++)
                    heavyShipMoving[i] = content.Load<Texture2D>("Players\\heavyship\\heavy_moving\\ship_heavy_moving_" + (i + 1));

                // The two literals join to "ship_heavy_start_end_move_", a third spelling distinct
                // from the light and medium sequences.
                for (int i = 0; i < heavyShipStartEndMove.Length; i++)
                    heavyShipStartEndMove[i] = content.Load<Texture2D>("Players\\heavyship\\heavy_startendmove\\ship_heavy_start_" +
                        "end_move_" + (i + 1));

                //enemies
                melee_robot = content.Load<Texture2D>("Enemies\\melee_robot_drill_1");
                spitter = content.Load<Texture2D>("Enemies\\spitter");
                heavy_robot = content.Load<Texture2D>("Enemies\\heavy_robot");
                light_robot = content.Load<Texture2D>("Enemies\\light_robot");
                medium_robot = content.Load<Texture2D>("Enemies\\medium_robot");

                //land manipulative platforms
                for (int i = 0; i < computerport.Length; i++)
                    computerport[i] = content.Load<Texture2D>("Manipulatives\\computerport\\computerport_" + (i + 1));
                // Follows the same pattern as the other frame loops: replicator.Length decides the
                // count, and the suffixes start at 1.
                for (int i = 0; i < replicator.Length; i++)
                    replicator[i] = content.Load<Texture2D>("Manipulatives\\replicator\\replicator_" + (i + 1));

                //projectiles
                shield_blue = content.Load<Texture2D>("Effects\\shields\\shield_blue");
                shield_red = content.Load<Texture2D>("Effects\\shields\\shield_red");
                rocket = content.Load<Texture2D>("Effects\\Projectiles\\rocket\\rocket_1");
                mine = content.Load<Texture2D>("Effects\\Projectiles\\mine");
                tracer = content.Load<Texture2D>("Effects\\Projectiles\\tracer");
                bullet = content.Load<Texture2D>("Effects\\Projectiles\\bullet");
                laser1 = content.Load<Texture2D>("Effects\\Projectiles\\laser1");
                bolt1 = content.Load<Texture2D>("Effects\\Projectiles\\bolt1");
                // Field names and asset names do not line up here: pulseShot gets "snipershot" and
                // sniperShot gets "snipershot2".
                pulseShot = content.Load<Texture2D>("Effects\\Projectiles\\snipershot");
                sniperShot = content.Load<Texture2D>("Effects\\Projectiles\\snipershot2");

                //circle glows
                circularGlowRed128 = content.Load<Texture2D>("Effects\\circularglow128");
                // Follows the same single-texture pattern as the red glow above; each texture is
                // assigned once per full load.
                circularGlowBlue64 = content.Load<Texture2D>("Effects\\circularglowblue64");
                redPixel = content.Load<Texture2D>("Effects\\redpixel");

                //impacts
                for (int i = 0; i < projectile_impact.Length; i++)
                    projectile_impact[i] = content.Load<Texture2D>("Effects\\projectile_impact\\projectile_impact_" + (i + 1));
                //explosions
                for (int i = 0; i < explosion3.Length; i++)
                    explosion3[i] = content.Load<Texture2D>("Effects\\explosion4\\explosion4_" + (i + 1));
                //bio attack explosions
                for (int i = 0; i < explosion3.Length; i++)
                    bioExplosion[i] = content.Load<Texture2D>("Effects\\bioexplosion\\bioexplosion_" + (i + 1));
                //missile mine explosion
                for (int i = 0; i < missilemine_explosion.Length; i++)
                    missilemine_explosion[i] = content.Load<Texture2D>("Effects\\missilemine_explosion\\missilemine_explosion_" + (i + 1));
                //acid impact
                for (int i = 0; i < acid_impact.Length; i++)
                    acid_impact[i] = content.Load<Texture2D>("Effects\\Projectiles\\acid_impact\\acidimpact_" + (i + 1));

                //hud
                crosshairs_P1 = content.Load<Texture2D>("HUD\\newcrosshair");
                // This requests the same asset name as crosshairs_P1. ContentManager returns its
                // cached instance for a repeated name, so both fields refer to one texture object.
                xhair1 = content.Load<Texture2D>("HUD\\newcrosshair");
                xhair2 = content.Load<Texture2D>("HUD\\newcrosshair2");
                tutorialBG = content.Load<Texture2D>("mainmenu\\tutorialbg");
                cornerHUD_P1 = content.Load<Texture2D>("HUD\\player1_corner");
                shield_bar = content.Load<Texture2D>("HUD\\shield_bar");
                unhealth = content.Load<Texture2D>("HUD\\shield_bar_unhealth");
                hull_medship = content.Load<Texture2D>("HUD\\hull_medship");
                hull_lightship = content.Load<Texture2D>("HUD\\hull_lightship");
                hull_heavyship = content.Load<Texture2D>("HUD\\hull_heavyship");
                rocket_icon = content.Load<Texture2D>("HUD\\rocket_icon");
                mine_icon = content.Load<Texture2D>("HUD\\mine_icon");
                map_off = content.Load<Texture2D>("HUD\\map_off");
                map_small = content.Load<Texture2D>("HUD\\map_small");
                map_large = content.Load<Texture2D>("HUD\\map_large");
                // Loaded the same way as the other HUD textures.
                energyDisplay = content.Load<Texture2D>("HUD\\energydisplay");

                //menu
                menuSplashScreen = content.Load<Texture2D>("mainmenu\\splashscreen");
                menuTitle = content.Load<Texture2D>("mainmenu\\title");

                doneButton = content.Load<Texture2D>("mainmenu\\donebutton");
                // A plain button texture, loaded alongside the named buttons.
                blankButton = content.Load<Texture2D>("mainmenu\\blankbutton");

                mainWindow = content.Load<Texture2D>("mainmenu\\mainmenuwindow");
                campaignButton = content.Load<Texture2D>("mainmenu\\campaignbutton");
                creditsButton = content.Load<Texture2D>("mainmenu\\creditsbutton");
                optionsButton = content.Load<Texture2D>("mainmenu\\optionsbutton");
                exitButton = content.Load<Texture2D>("mainmenu\\exitbutton");
                resumeButton = content.Load<Texture2D>("mainmenu\\resumebutton");
                endGameButton = content.Load<Texture2D>("mainmenu\\endgame");
                achievementsButton = content.Load<Texture2D>("mainmenu\\achievementsbutton");

                campaignWindow = content.Load<Texture2D>("mainmenu\\campaignmenu_window");
                leftArrow = content.Load<Texture2D>("mainmenu\\leftarrowbutton");
                rightArrow = content.Load<Texture2D>("mainmenu\\rightarrowbutton");
                playCampaignButton = content.Load<Texture2D>("mainmenu\\playcampaignbutton");
                continueButton = content.Load<Texture2D>("mainmenu\\continuebutton");
                shipSelector = content.Load<Texture2D>("mainmenu\\shipselection");
                lightShip3_4 = content.Load<Texture2D>("mainmenu\\3_4view_lightship");
                enterNameWindow = content.Load<Texture2D>("mainmenu\\enternamewindow");

                optionsWindow = content.Load<Texture2D>("mainmenu\\optionswindow");
                player1ControlsButton = content.Load<Texture2D>("mainmenu\\player1controlsbutton");
                player2ControlsButton = content.Load<Texture2D>("mainmenu\\player2controlsbutton");
                volumeBar = content.Load<Texture2D>("mainmenu\\volumebar");
                saveChangesButton = content.Load<Texture2D>("mainmenu\\savechangesbutton");
                controlsWindow = content.Load<Texture2D>("mainmenu\\controlswindow");
                creditsWindow = content.Load<Texture2D>("mainmenu\\creditswindow");
                achievementsMenu = content.Load<Texture2D>("mainmenu\\achievementsmenu");
                // Loaded with the other achievements textures.
                strikeThru = content.Load<Texture2D>("mainmenu\\strikethru");

                refitWindow = content.Load<Texture2D>("mainmenu\\refitwindow");
                purchaseButton = content.Load<Texture2D>("mainmenu\\purchasebutton");
                primaryButton = content.Load<Texture2D>("mainmenu\\primarybutton");
                secondaryButton = content.Load<Texture2D>("mainmenu\\secondarybutton");
                upgradesButton = content.Load<Texture2D>("mainmenu\\upgradesbutton");
                repairButton = content.Load<Texture2D>("mainmenu\\repairbutton");
                characterSheetWindow = content.Load<Texture2D>("mainmenu\\charactersheet");

                lightShipIcon = content.Load<Texture2D>("mainmenu\\lightshipicon");
                mediumShipIcon = content.Load<Texture2D>("mainmenu\\mediumshipicon");
                heavyShipIcon = content.Load<Texture2D>("mainmenu\\heavyshipicon");

                messageWindow = content.Load<Texture2D>("mainmenu\\confirmbox");
                noButton = content.Load<Texture2D>("mainmenu\\nobutton");
                yesButton = content.Load<Texture2D>("mainmenu\\yesbutton");

                buttonFlash = content.Load<Texture2D>("mainmenu\\buttonflash");
                // The arrow buttons get their own flash texture, separate from buttonFlash above.
                arrowButtonFlash = content.Load<Texture2D>("mainmenu\\arrowbuttonflash");

                //effects
                blackPixel = content.Load<Texture2D>("Effects\\black");
            }
        }
        #endregion

        #region Unload Graphics Content
        /// <summary>
        /// XNA calls this during shutdown. It passes true so the whole content manager is released.
        /// </summary>
        protected override void UnloadContent()
        {
            // Always passes true, so the unload branch below always runs on this path.
            UnloadGraphicsContent(true);
        }

        /// <summary>
        /// Mirrors LoadGraphicsContent: a call with false does nothing.
        /// </summary>
        protected void UnloadGraphicsContent(bool unloadAllContent)
        {
            // Everything is released together, so there is no partial-unload path.
            if (unloadAllContent == true)
            {
                // ContentManager.Unload disposes every asset this manager loaded, including fonts
                // and every frame in the sequence arrays. The fields keep references to those
                // disposed objects, so drawing requires a new LoadGraphicsContent(true), whose
                // Load calls then read the assets fresh.
                content.Unload();
            }
        }
        #endregion
    }
}
