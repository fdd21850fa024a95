/*
 * Holds the constants and instance state of the Game1 XNA game class, and runs no logic of its own
 * beyond field initializers, which C# executes before any constructor body. The constants fix the
 * difficulty factors, pool sizes, timing values, enemy specs and the refit shop's display text.
 * The instance fields hold the content manager, graphics and input snapshots, the XACT audio
 * objects, textures, fonts, per-button flash alphas, and the many boolean flags that mark which
 * menu or game phase is active. Because Game1 is partial, every field here is one shared piece of
 * state that all members of the class read and write.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Game_Objects;
using Primitives;


namespace Core_Fighter
{
    public partial class Game1 : Game
    {
        //difficulty - starting points
        private const float EASYDIFFICULTY = 1.02f;
        /// <summary>
        /// The normal factor is exactly 1 in both difficulty sets. These are private consts, so the
        /// compiler inlines each value wherever Game1 uses it, and a change takes effect only after
        /// a rebuild.
        /// </summary>
        private const float NORMALDIFFICULTY = 1f;
        private const float HARDDIFFICULTY = 1.01f;

        /// <summary>
        /// Across the defense factors, easy is double the normal value of 1 and hard is half of it.
        /// </summary>
        private const float EASYDEFENSEDIFFICULTY = 2f;
        private const float NORMALDEFENSEDIFFICULTY = 1f;
        private const float HARDDEFENSEDIFFICULTY = .5f;

        /// <summary>
        /// Declared as byte, so it fits the 0–255 range of the byte alpha fields below. Adding it
        /// to one of them still yields an int in C#, and casting that sum back to byte without a
        /// check wraps: 250 plus 35 is 285, which becomes 29.
        /// </summary>
        private const byte BUTTONFLASHBRIGHTNESS = 35;

        //arrays
        private const int STARTAMOUNT = 2;
        /// <summary>
        /// An array sized from one of these counts has valid indices from 0 to count minus one, so
        /// with NODEAMOUNT at 400 the last index is 399. Node and immobile counts are equal, but
        /// each is its own constant, so changing one leaves the other untouched.
        /// </summary>
        private const int NODEAMOUNT = 400;
        private const int IMMOBILEAMOUNT = 400;
        private const int ENEMYAMOUNT = 150;
        private const int COLLISIONBOXAMOUNT = 500;
        private const int TRIGGERAMOUNT = 50;
        private const int ALLYAMOUNT = 5;
        private const int PATHBOXAMOUNT = 120;
        private const int ACHIEVEMENTAMOUNT = 12;

        private const int SHIELDRECHARGETIME = 2000;

        //player attributes
        private const int P1PROJECTILEAMOUNT = 100;
        //number of projectiles for enemies
        private const int ENEMYPROJECTILEAMOUNT = 90; //(10 * 9)

        //one shot animations
        private const int ONESHOTANIMATIONAMOUNT = 12;

        /// <summary>
        /// The time constants (2000, 1325, 6000) are plain ints, in the same unlabeled form as
        /// screenFadeTime's starting value of 52.
        /// </summary>
        private const int ENERGYGAINEDTIME = 1325;

        //enemy attributes
        private const int ENEMYACTIVEAMOUNT = 150;
        /// <summary>
        /// ENEMYACTIVEAMOUNT is set equal to ENEMYAMOUNT at 150. The two stay in step only as long
        /// as both are edited together.
        /// </summary>
        private const int PATHAMOUNT = 20;

        //refit shop
        private const int PRIMARYWEAPONAMOUNT = 20;
        /// <summary>
        /// Primary weapons, upgrades and refit items are each 20. Secondary weapons are 5, which
        /// matches the five rocket and mine description strings declared below.
        /// </summary>
        private const int SECONDARYWEAPONAMOUNT = 5;
        private const int UPGRADEAMOUNT = 20;
        private const int REFITITEMAMOUNT = 20;

        //enemy specs
        private const float ENEMYRADIUS = 30f;
        /// <summary>
        /// Enemy specs are floats, so they combine with Vector2 components, which are also float,
        /// without conversion. The detect range of 600 is twenty times the radius of 30.
        /// </summary>
        private const float ENEMYDETECTRANGE = 600f;
        private const float VELOCITYCOMPENSATE = 35f;

        //game environment
        private const int COMPUTERSUSEDAMOUNT = 5;
        private const int MINETIME = 6000;

        //general
        private const float P1SPEEDBOOST = 1.5f;

        //weapon strings
        private const string MACHINEGUNSTRING = "Machine Gun\nRapid-fire cannon. Moderately effective\nat all ranges against single enemies." +
            "\n\nBuying this weapon will replace your\ncurrent primary weapon.";
        /// <summary>
        /// Each primary-weapon string is a compile-time concatenation with the same layout. It has
        /// a name line, a two-line description split by \n, a blank line made by \n\n, then a
        /// two-line replacement notice that is identical across all four entries.
        /// </summary>
        private const string SHOTGUNSTRING = "Frag Cannon\nSpread-fire cannon. Highly effective\nat close range against single enemies." +
            "\n\nBuying this weapon will replace your\ncurrent primary weapon.";
        private const string PULSESTRING = "Drill Beam\nContinuous beam. Moderately effective\nat all ranges against multiple enemies." +
            "\n\nBuying this weapon will replace your\ncurrent primary weapon.";
        private const string SNIPERSTRING = "Mass Driver\nSingle-shot beam. Moderately effective\nat all ranges against multiple enemies." +
            "\n\nBuying this weapon will replace your\ncurrent primary weapon.";

        /// <summary>
        /// The five secondary strings share the same layout and end with the same blast-radius line
        /// and self-replication sentence. Rocket and Heavy Rocket differ only in their name line,
        /// as do the two guided rockets. The mine differs in its name and first description line.
        /// </summary>
        private const string ROCKETSTRING = "Rocket\nUnguided rocket. Explodes on impact.\n" +
            "Damages all enemies within blast radius.\n\nSelf-replicates until capacity reached.";
        private const string HEAVYROCKETSTRING = "Heavy Rocket\nUnguided rocket. Explodes on impact.\n" +
            "Damages all enemies within blast radius.\n\nSelf-replicates until capacity reached.";
        private const string GUIDEDROCKETSTRING = "Guided Rocket\nHoming rocket. Click enemy to lock on.\n" +
            "Damages all enemies within blast radius.\n\nSelf-replicates until capacity reached.";
        private const string GUIDEDHEAVYROCKETSTRING = "Guided Heavy Rocket\nHoming rocket. Click enemy to lock on.\n" +
            "Damages all enemies within blast radius.\n\nSelf-replicates until capacity reached.";
        private const string MINESTRING = "Mine\nProximity mine. Tripped by enemies.\n" +
            "Damages all enemies within blast radius.\n\nSelf-replicates until capacity reached.";

        //refit shop strings
        private const string AMMOTOOLTIP = "Ammunition\nReplicates 8 ammunition for use by the\nship's primary weapon.";
        /// <summary>
        /// The figures in these tooltips are literal text inside the strings, not values computed
        /// from any constant. Changing a gameplay amount therefore leaves the displayed wording
        /// unchanged until the string itself is edited.
        /// </summary>
        private const string AMMODROPTOOLTIP = "Scavenger\nIncreases your chance to scavenge\nammunition from enemies by 10%.";

        /// <summary>
        /// Unlike the weapon strings, the upgrade strings carry no trailing \n\n notice. Each is
        /// three lines: a name line plus two description lines.
        /// </summary>
        private const string SHIELDUPGRADESTRING = "Shield Upgrade\nDefensive upgrade. Permanent increase\n" +
            "to ship's maximum shield capacity.";
        private const string ARMORUPGRADESTRING = "Armor Upgrade\nDefensive upgrade. Permanent increase\n" +
            "to ship's maximum armor capacity.";
        private const string SPEEDUPGRADESTRING = "Speed Upgrade\nMobility upgrade. Permanent increase to\nship's maximum speed.";
        private const string HANDLINGUPGRADESTRING = "Handling Upgrade\nMobility upgrade. Permanent increase to\nship's maneuverability.";
        private const string FIRINGRATEUPGRADESTRING = "Firing Rate Upgrade\nOffensive upgrade. Permanent increase\nto ship's rate of fire.";

        /// <summary>
        /// These two tooltips also run to three lines each: a name line followed by two description
        /// lines.
        /// </summary>
        private const string COLLISIONPLATINGTOOLTIP = "Collision Plating\nOffensive upgrade.  Increases the\ndamage dealt to enemies by ramming.";
        private const string REPLICATIONBATTIRESTOOLTIP = "Replication Batteries\nRockets and mines replicate four\nseconds faster.";

        //used for game objects
        private ContentManager content;

        //used for graphics
        private GraphicsDeviceManager graphics;
        /// <summary>
        /// In XNA, Draw calls on a SpriteBatch are only valid between its Begin and End.
        /// KeyboardState and MouseState are structs, so these fields keep whatever snapshot was
        /// last assigned rather than tracking input live.
        /// </summary>
        private SpriteBatch draw;
        private KeyboardState keyboardState;
        private MouseState mouseState;

        //used for sound
        //creation of audio engine, wave bank, sound bank and a cue for sounds
        private AudioEngine audioEngine;
        /// <summary>
        /// In XNA's XACT model, the WaveBank and SoundBank are built against an existing
        /// AudioEngine, and the SoundBank plays cues whose waves come from a loaded WaveBank.
        /// </summary>
        private WaveBank waveBank;
        private SoundBank soundBank;
        /// <summary>
        /// Each Cue field starts null. An XACT Cue plays through once and cannot be restarted after
        /// it stops, so playing a sound again takes a fresh cue from the SoundBank.
        /// </summary>
        private Cue engineSound;
        private Cue pulseSound;
        private Cue deathSound;
        private Cue music;
        private Cue menuMusic;
        /// <summary>
        /// AudioCategory is a struct, so these three fields start as default values rather than
        /// null until they are filled from the audio engine.
        /// </summary>
        private AudioCategory engineCat;
        private AudioCategory sfxCat;
        private AudioCategory musicCat;

        //textures
        private Texture2D buyWindow;
        /// <summary>
        /// Texture2D is a reference type, so every texture field in this declaration starts null
        /// until it is assigned.
        /// </summary>
        private Texture2D buyButton;

        private Texture2D bg;
        private Texture2D bgwide;

        private Texture2D menuSplashScreen;
        private Texture2D menuBackground;
        private Texture2D menuTitle;
        private Texture2D blackPixel;
        private Texture2D tutorialBG;
        private Texture2D whiteGlow;

        //main menu stuff
        private Texture2D doneButton;

        private Texture2D mainWindow;
        private Texture2D campaignButton;      
        private Texture2D creditsButton;
        private Texture2D optionsButton;
        private Texture2D exitButton;
        private Texture2D gatlingWatermark;
        private Texture2D upgradeWatermark;
        private Texture2D rocketWatermark;

        //campaign window textures
        private Texture2D campaignWindow;
        private Texture2D leftArrow;
        private Texture2D rightArrow;
        private Texture2D playCampaignButton;
        private Texture2D continueButton;
        private Texture2D shipSelector;
        private Texture2D lightShip3_4;

        //pause menu
        private Texture2D resumeButton;
        private Texture2D endGameButton;

        //achievements menu
        private Texture2D achievementsButton;
        private Texture2D achievementsMenu;
        private Texture2D strikeThru;
        private Texture2D enterNameWindow;

        //options menu
        private Texture2D optionsWindow;
        private Texture2D player1ControlsButton;
        private Texture2D player2ControlsButton;
        private Texture2D volumeBar;
        private Texture2D saveChangesButton;

        //controls
        private Texture2D controlsWindow;
        private Texture2D blankButton;

        //credits menu
        private Texture2D creditsWindow;

        //refit menu
        private Texture2D refitWindow;
        private Texture2D purchaseButton;
        private Texture2D primaryButton;
        private Texture2D secondaryButton;
        private Texture2D upgradesButton;
        private Texture2D repairButton;

        //character sheet
        private Texture2D characterSheetWindow;
        private Texture2D lightShipIcon;
        private Texture2D mediumShipIcon;
        private Texture2D heavyShipIcon;

        //message window
        private Texture2D messageWindow;
        private Texture2D yesButton;
        private Texture2D noButton;

        /// <summary>
        /// Each flashable button has its own alpha byte further down. Because no two buttons share
        /// an alpha value, each can fade independently of the others.
        /// </summary>
        private Texture2D buttonFlash;
        private Texture2D arrowButtonFlash;

        //hud textures
        private Texture2D crosshairs_P1;
        private Texture2D cornerHUD_P1;
        private Texture2D shield_bar;
        private Texture2D unhealth;
        private Texture2D hull_medship;
        private Texture2D hull_lightship;
        private Texture2D hull_heavyship;

        private Texture2D rocket_icon;
        private Texture2D mine_icon;
        private Texture2D energyDisplay;

        //map textures
        private Texture2D map_off;
        private Texture2D map_small;
        private Texture2D map_large;

        //containers
        private Texture2D collidable_container1;
        /// <summary>
        /// The collidable sets come in four categories (containers, debris, equipment, support),
        /// each numbered 1 through 4.
        /// </summary>
        private Texture2D collidable_container2;
        private Texture2D collidable_container3;
        private Texture2D collidable_container4;

        //debris
        private Texture2D collidable_debris1;
        private Texture2D collidable_debris2;
        private Texture2D collidable_debris3;
        private Texture2D collidable_debris4;

        //equipment
        private Texture2D collidable_equipment1;
        private Texture2D collidable_equipment2;
        private Texture2D collidable_equipment3;
        private Texture2D collidable_equipment4;

        //support
        private Texture2D collidable_support1;
        private Texture2D collidable_support2;
        private Texture2D collidable_support3;
        private Texture2D collidable_support4;

        //non collidable floor debris
        private Texture2D noncollidable_debris1;
        /// <summary>
        /// The non-collidable debris runs 1 through 8, while non-collidable equipment runs 1
        /// through 4 and floor wire 1 through 2.
        /// </summary>
        private Texture2D noncollidable_debris2;
        private Texture2D noncollidable_debris3;
        private Texture2D noncollidable_debris4;
        private Texture2D noncollidable_debris5;
        private Texture2D noncollidable_debris6;
        private Texture2D noncollidable_debris7;
        private Texture2D noncollidable_debris8;

        private Texture2D noncollidable_equipment1;
        private Texture2D noncollidable_equipment2;
        private Texture2D noncollidable_equipment3;
        private Texture2D noncollidable_equipment4;

        private Texture2D noncollidable_floorwire1;
        private Texture2D noncollidable_floorwire2;

        //enemies
        private Texture2D melee_robot;
        private Texture2D spitter;
        private Texture2D heavy_robot;
        private Texture2D medium_robot;
        private Texture2D light_robot;

        //corridor textures
        private Texture2D corridor_4branch;
        /// <summary>
        /// There are fifteen corridor pieces: one four-way branch, four dead ends, four T branches,
        /// four turns, and one each of horizontal and vertical.
        /// </summary>
        private Texture2D corridor_end_down;
        private Texture2D corridor_end_left;
        private Texture2D corridor_end_right;
        private Texture2D corridor_end_up;
        private Texture2D corridor_horizontal;
        private Texture2D corridor_t_branch_down;
        private Texture2D corridor_t_branch_left;
        private Texture2D corridor_t_branch_right;
        private Texture2D corridor_t_branch_up;
        private Texture2D corridor_turn_downleft;
        private Texture2D corridor_turn_downright;
        private Texture2D corridor_turn_upleft;
        private Texture2D corridor_turn_upright;
        private Texture2D corridor_vertical;

        //room textures
        private Texture2D room_down;
        /// <summary>
        /// There are fourteen room textures. The four door variants each come as an _on and _off
        /// pair, making eight of the fourteen.
        /// </summary>
        private Texture2D room_left;
        private Texture2D room_leftright;
        private Texture2D room_leftright_downdoor_on;
        private Texture2D room_leftright_downdoor_off;
        private Texture2D room_leftright_updoor_on;
        private Texture2D room_leftright_updoor_off;
        private Texture2D room_right;
        private Texture2D room_up;
        private Texture2D room_updown;
        private Texture2D room_updown_leftdoor_on;
        private Texture2D room_updown_leftdoor_off;
        private Texture2D room_updown_rightdoor_on;
        private Texture2D room_updown_rightdoor_off;

        //textures for shield and weapons
        private Texture2D shield_blue;
        private Texture2D shield_red;

        private Texture2D rocket;
        private Texture2D mine;

        private Texture2D bullet;
        private Texture2D tracer;
        private Texture2D laser1;
        private Texture2D bolt1;

        private Texture2D pulseShot;
        private Texture2D sniperShot;
        private Texture2D circularGlowRed128;
        private Texture2D circularGlowBlue64;
        private Texture2D redPixel;
        private Texture2D tooltipTopLeft;
        private Texture2D xhair1;
        private Texture2D xhair2;

        /// <summary>
        /// buyFlashAlpha is set to 0 explicitly, which is also the byte default. machineGunAlpha
        /// starts at 120 and screenFadeAlpha at 255, the byte maximum. Every other alpha byte in
        /// this declaration starts at 0.
        /// </summary>
        private byte buyFlashAlpha = 0;
        /// <summary>
        /// The byte array stays null until it is allocated. Because its elements are bytes, each
        /// frame reference can hold only 0 to 255.
        /// </summary>
        private byte[] animImmobileFrameRef;
        /// <summary>
        /// The three thruster frame references are bytes with no initializer, so each starts at 0.
        /// </summary>
        private byte p1ThrusterMovingFrameRef;
        private byte p1ThrusterEndFrameRef;
        private byte p1ThrusterStartFrameRef;
        //projectiles
        private byte p1ProjectileIndex;
        /// <summary>
        /// Both projectile and one-shot indices are bytes. Their counts of 100 and 12 fit under
        /// 256, but under C#'s default unchecked arithmetic, incrementing a byte past 255 wraps it
        /// to 0.
        /// </summary>
        private byte oneShotAnimationIndex;
        /// <summary>
        /// Stored as byte, so it spans the same 0–255 range as a Color channel.
        /// </summary>
        private byte p1HullRed;
        private byte deathScreenAlpha;
        private byte machineGunAlpha = 120;
        /// <summary>
        /// Like every flash alpha without an initializer, this and each field down to
        /// achievementsFlashAlpha start at 0.
        /// </summary>
        private byte leftArrowFlashAlpha;
        private byte rightArrowFlashAlpha;
        private byte playerCampaignFlashAlpha;
        private byte continueFlashAlpha;
        private byte sfxLeftArrowFlashAlpha;
        private byte sfxRightArrowFlashAlpha;
        private byte musicLeftArrowFlashAlpha;
        private byte musicRightArrowFlashAlpha;
        private byte difficultyLeftArrowFlashAlpha;
        private byte difficultyRightArrowFlashAlpha;
        private byte player1ControlsFlashAlpha;
        private byte player2ControlsFlashAlpha;
        private byte saveChangesFlashAlpha;
        private byte campaignFlashAlpha;
        private byte optionsFlashAlpha;
        private byte creditsFlashAlpha;
        private byte controlsDoneFlashAlpha;
        private byte controlsLeftFlashAlpha;
        private byte controlsRightFlashAlpha;
        private byte controlsUpFlashAlpha;
        private byte controlsDownFlashAlpha;
        private byte controlsCloakFlashAlpha;
        private byte controlsSpeedFlashAlpha;
        private byte refitDoneFlashAlpha;
        private byte refitPurchaseFlashAlpha;
        private byte refitPrimaryFlashAlpha;
        private byte refitSecondaryFlashAlpha;
        private byte refitRepairFlashAlpha;
        private byte refitUpgradesFlashAlpha;
        private byte exitFlashAlpha;
        private byte characterSheetDoneFlashAlpha;
        private byte overwriteYesFlashAlpha;
        private byte overwriteNoFlashAlpha;
        private byte achievementsFlashAlpha;
        //screen fade
        private byte screenFadeAlpha = 255;

        //ints
        private int screenWidth;
        /// <summary>
        /// Screen dimensions are ints that stay 0 until they are set.
        /// </summary>
        private int screenHeight;
        private int splashScreenAlpha;
        /// <summary>
        /// numAnimImmobiles is its own int, kept separately from the length of
        /// animImmobileFrameRef, so the two hold independent values.
        /// </summary>
        private int numAnimImmobiles;
        private int deathStringsIndex;
        private int p1UpgradesIndex;
        private int ammoGainedAmount;

        //enemy projectiles
        private int enemyProjectileIndex = 0;

        /// <summary>
        /// Both counters start at 0, the int default.
        /// </summary>
        private int frameRate;
        private int frameCounter;

        /// <summary>
        /// Starts at 0 like every int here that has no initializer.
        /// </summary>
        private int refitItemSelected;

        //screen fade
        private int screenFadeTime = 52;
        /// <summary>
        /// screenFadeTime starts at 52, while changingLevel is set to 0 explicitly, which matches
        /// the int default.
        /// </summary>
        private int changingLevel = 0;

        //floats
        private float lastRotation;

        /// <summary>
        /// Floats without an initializer, like these, start at 0f, the same value pulseShotRotation
        /// is given explicitly.
        /// </summary>
        private float cameraIncrement;
        private float pulseShotRotation = 0f;
        private float bottomMessageX;
        private float topMessageX;

        //bools
        private bool endOfDemo = false;

        /// <summary>
        /// buyGame is the only public field in this declaration; every other field is private to
        /// Game1.
        /// </summary>
        public bool buyGame = false;

        //achievement player name entering
        private bool mouseReleasedBeforeEnding = false;



        //tutorial only messages
        private bool tutorialDone = false;
        /// <summary>
        /// atTutorialMessage1 is the only tutorial-message flag that starts true; flags 2 through 4
        /// start false.
        /// </summary>
        private bool atTutorialMessage1 = true;
        private bool atTutorialMessage2 = false;
        private bool atTutorialMessage3 = false;
        private bool atTutorialMessage4 = false;
        private bool gameContinuing = false;
        private bool gameStarting = false;

        //screen fade
        private bool screenFading;
        /// <summary>
        /// The fade states are four independent bools, so nothing in their types prevents more than
        /// one from being true at the same time.
        /// </summary>
        private bool screenFadingIn;
        private bool screenFadingOut;
        private bool screenFaded;

        //lock on
        private bool lockedOn;

        /// <summary>
        /// Bools declared without an initializer, like these, start false, the same as those given
        /// "= false".
        /// </summary>
        private bool plusOneMissileMessage;
        private bool beatGame;
        private bool beatLevel;
        private bool achievementGained = false;
        private bool leaveLevel;
        private bool levelChangePending;
        private bool atAchievementsMenu;    
        private bool unlockedSchematicMessage;
        private bool doorOpenedMessage;

        //options input
        private bool mouseReleasedAtMainMenu = false;
        /// <summary>
        /// There is one selecting flag per rebindable control, six in all, each a separate bool
        /// rather than a single selected value.
        /// </summary>
        private bool selectingUpControl = false;
        private bool selectingDownControl = false;
        private bool selectingLeftControl = false;
        private bool selectingRightControl = false;
        private bool selectingCloakControl = false;
        private bool selectingSpeedControl = false;

        //previous screens for back functionality
        private bool atBackground = false;
        /// <summary>
        /// atCharacterSheet and atOverwriteWindow have no initializer but still start false, like
        /// the menu flags set explicitly.
        /// </summary>
        private bool mouseUnclickedAfterSplash = false;
        private bool atCharacterSheet;
        private bool atMainMenu = false;
        private bool atCampaignMenu = false;
        private bool atOptionsMenu = false;
        private bool atControlsMenu = false;
        private bool atCreditsMenu = false;
        private bool atPauseMenu = false;
        private bool atRefitMenu = false;
        private bool atRefitSecondaryMenu = false;
        private bool atRefitUpgradeMenu = false;
        private bool atOverwriteWindow;

        /// <summary>
        /// splashScreenFaded has no initializer, so it starts false alongside the explicitly false
        /// flags around it.
        /// </summary>
        private bool buyingAmmo = false;
        private bool splashScreenFaded;
        private bool isGameStarted = false;

        //gameRunning marker
        private bool gameRunning = false;

        //new player ship selected
        private bool newLightShipSelected = false;
        /// <summary>
        /// Ship choice is held as three separate bools rather than one value, so each flag can be
        /// set or cleared on its own.
        /// </summary>
        private bool newMediumShipSelected = false;
        private bool newHeavyShipSelected = false;

        //p1 bools
        private bool p1Moving;
        /// <summary>
        /// These player flags have no initializer, so each starts false; p1Destroyed is set to
        /// false explicitly.
        /// </summary>
        private bool p1ShieldFlash;
        private bool rotationAssigned;
        private bool p1Destroyed = false;
        private bool p1RocketFired;
        private bool p1OverReplicator;
        private bool p1AtSchematicComputer = false;

        /// <summary>
        /// Speed, cloak and the cannot-cloak flag all start false.
        /// </summary>
        private bool p1SpeedActivated = false;
        private bool p1Cloaked = false;
        private bool cannotCloak = false;

        //tutorial message bool
        private bool displayTutorialMessage = false;
        /// <summary>
        /// The top and bottom message flags start false, and isAmmoGained, having no initializer,
        /// does too.
        /// </summary>
        private bool displayTopMessage = false;
        private bool displayBottomMessage = false;
        private bool isAmmoGained;

        //restrict key presses so that they count individually
        private bool f1Pressed = false;
        private bool escapePressed = false;
        private bool shiftDepressed = false;
        private bool controlPressed = false;
        private bool eraseSaveKeysPressed = false;

        //sound bools
        private bool leftPressed = false;
        /// <summary>
        /// The three sound-related flags start false.
        /// </summary>
        private bool firingPulse = false;
        private bool usingRight = false;

        //game statistics
        private bool gameBeaten;

        //timers
        private Timer[] animImmobilesTimers;

        //circle collision - player 1
        private Circle playerOneBounds;

        //vector 2
        private Vector2 p1Origin;
        /// <summary>
        /// Vector2 is a struct, so each origin starts at (0, 0) and is never null.
        /// </summary>
        private Vector2 enemyShieldOrigin;
        private Vector2 shieldOrigin;

        //hud fonts
        private SpriteFont spriteFont14;
        /// <summary>
        /// There are eight SpriteFont fields, all reference types, so each is null until assigned.
        /// </summary>
        private SpriteFont spriteFont16;
        private SpriteFont spriteFont7pt5;
        private SpriteFont spriteFont10;
        private SpriteFont spriteFont12;
        private SpriteFont spriteFont20;
        private SpriteFont spriteFont24;
        private SpriteFont spriteFont26;

        //colors
        private Color ammoColor;
        /// <summary>
        /// Color is a struct whose default has all four components at 0 (transparent black), and
        /// these three fields hold that value until assigned.
        /// </summary>
        private Color bottomMessageColor;
        private Color sniperColor;

    }
}
