/*
 * Declares the shared state of the Game1 partial class and fills it in when the game starts. The
 * fields hold timers, menu positions, sprite frame arrays and fixed-size pools of level entities
 * and projectiles, which the other parts of Game1 read and write. XNA builds Game1, whose
 * constructor creates the graphics device manager, and then calls Initialize. Initialize sizes the
 * back buffer to the monitor, switches to fullscreen, opens the XACT audio banks and allocates the
 * pooled objects. It then writes the hint and achievement text and copies the saved options over
 * the field defaults before base.Initialize continues startup.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Xml.Serialization;
using Game_Objects;
using Primitives;
namespace Core_Fighter
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {

        /// <summary>
        /// Byte fields, so 245 is close to the 0 to 255 ceiling; no code in this file changes it.
        /// </summary>
        private byte p1CloakColor = 245;
        /// <summary>
        /// A byte value of 170 out of 255, which is about two thirds of full scale.
        /// </summary>
        private byte p1SniperAlpha = 170;
        

        
        // Audio variables
        int trackNo = 4;
        
        // Customizable game constants
        private float musicVolume = 1;
        /// <summary>
        /// Both volumes start at 1 and are overwritten from the options file in Initialize, so
        /// these values only apply until Initialize runs.
        /// </summary>
        private float sfxVolume = 1;
        // Variables controlled by difficulty
        private float playerWeaponDifficultyMultiplier = 1f;
        /// <summary>
        /// These defaults of 1f are replaced in Initialize by the multipliers stored in the options
        /// file.
        /// </summary>
        private float playerDefenseDifficultyMultiplier = 1f;
        

        // Controls
        private Keys upKey = Keys.W;
        /// <summary>
        /// The WASD, LeftControl and LeftShift defaults hold only until Initialize copies the saved
        /// key bindings over them.
        /// </summary>
        private Keys downKey = Keys.S;
        private Keys leftKey = Keys.A;
        private Keys rightKey = Keys.D;
        private Keys cloakKey = Keys.LeftControl;
        private Keys speedKey = Keys.LeftShift;

        // Timers
        
        Timer bossShieldTimer = new Timer();
        /// <summary>
        /// Each Timer is created here, so none of these fields is null when Initialize or later
        /// code uses it.
        /// </summary>
        Timer ammoRegenTimer = new Timer();
        Timer musicTimer = new Timer();
        Timer delayCommandTimer = new Timer();
        /// <summary>
        /// Only the array is allocated here, and none of its five slots is filled in this file.
        /// They stay null until something assigns a Timer to them.
        /// </summary>
        Timer[] energyGainedTimer = new Timer[5];
        Timer toolTipTimer = new Timer();
        /// <summary>
        /// Initialize leaves this timer at its default state, unlike gameSavedTimer, whose elapsed
        /// time it sets to 2500.
        /// </summary>
        Timer splashScreenTimer = new Timer();
        Timer deathScreenTimer = new Timer();
        /// <summary>
        /// Initialize gives this timer a head start of 2500 so its message is not shown when the
        /// game starts.
        /// </summary>
        Timer gameSavedTimer = new Timer();
        Timer gameTimer = new Timer();
        Timer lockedOnTimer = new Timer();
        Timer p1CloakedTimer = new Timer();
        Timer testLevelDoorTimer = new Timer();
        Timer p1ThrusterStartTimer = new Timer();
        Timer p1ThrusterMovingTimer = new Timer();
        Timer p1ThrusterEndTimer = new Timer();
        Timer p1ShieldFlashTimer = new Timer();
        Timer p1PrimaryFireTimer = new Timer();
        Timer p1ShieldRechargeTimer = new Timer();
        Timer p1ShieldRechargeTick = new Timer();
        Timer p1RespawnTimer = new Timer();
        Timer p1SpeedTimer = new Timer();
        Timer p1DamageBonusTimer = new Timer();
        Timer p1SniperTimer = new Timer();
        Timer ammoGainedTimer = new Timer();
        Timer cannotCloakTimer = new Timer();
        Timer refitPurchaseTimer = new Timer();
        Timer topMessageTimer = new Timer();
        Timer tutorialMessageTimer = new Timer();
        Timer bottomMessageTimer = new Timer();
        Timer doubleClickTimer = new Timer();
        Timer enemyWakeTimer = new Timer();
        Timer p1SecondaryRechargeTimer = new Timer();
        Timer p1SecondaryTimer = new Timer();
        Timer mineTimer = new Timer();
        Timer enemyCollisionDecrementTimer = new Timer();
        Timer screenFadeTimer = new Timer();
        // Player vars
        PlayerShip PlayerOne = new PlayerShip();
        /// <summary>
        /// Both ship objects exist from construction, whether or not a second player is ever used.
        /// </summary>
        PlayerShip PlayerTwo = new PlayerShip();
        /// <summary>
        /// Each moving-frame array holds 8 textures and each start/end array holds 10. They have
        /// the same sizes for the light, medium and heavy hulls.
        /// </summary>
        Texture2D[] lightShipMoving = new Texture2D[8];
        Texture2D[] lightShipStartEndMove = new Texture2D[10];
        Texture2D[] mediumShipMoving = new Texture2D[8];
        Texture2D[] mediumShipStartEndMove = new Texture2D[10];
        Texture2D[] heavyShipMoving = new Texture2D[8];
        Texture2D[] heavyShipStartEndMove = new Texture2D[10];

        // Game state variables
        bool mouseEnabled = true;
        /// <summary>
        /// The game starts on the splash screen with the mouse enabled.
        /// </summary>
        bool atSplashScreen = true;
        /// <summary>
        /// These indices all start at 777, the same starting value given to several other ints and
        /// to the currentLevel and currentTooltip strings.
        /// </summary>
        int p1ProjectileCollidingCircle = 777;
        int lastP1ProjectileCollision = 777;
        int lastP1SecondaryCollision = 777;
        int enemyProjectileHittingWall = 777;
        int enemyProjectileHittingPlayer = 777;
        int computerP1Over = 777;
        // Arrays for singular sprites and moving/animated sprites
        Texture2D[] computerport = new Texture2D[17];
        Texture2D[] replicator = new Texture2D[23];
        Texture2D[] projectile_impact = new Texture2D[9];
        Texture2D[] explosion3 = new Texture2D[16];
        Texture2D[] bioExplosion = new Texture2D[16];
        Texture2D[] acid_impact = new Texture2D[16];
        Texture2D[] missilemine_explosion = new Texture2D[18];
        // variables about the current level
        string currentLevel = "777";
        /// <summary>
        /// Starts at 777, like the other index fields.
        /// </summary>
        int lastTriggerVisited = 777;
        /// <summary>
        /// Has one flag per trigger rectangle, so its length matches TriggerList.
        /// </summary>
        bool[] triggerVisited = new bool[TRIGGERAMOUNT];
        /// <summary>
        /// Starts as the medium hull on Medium difficulty before any menu choice is made.
        /// </summary>
        string shipClass = "MEDIUM FIGHTER";
        string levelType = "";
        string difficulty = "Medium";
        // Indexes for sprite list arrays
        int[] animImmobilesObjectRefs = new int[50];
        /// <summary>
        /// These three arrays and the enemy Circle arrays below all have 150 slots, so an index
        /// into one can be used with the others.
        /// </summary>
        int[] animEnemiesObjectRefs = new int[150];
        int[] enemiesActiveRefs = new int[150];
        int[] primaryIndex = new int[20];
        int[] secondaryIndex = new int[20];
        int[] upgradeIndex = new int[20]; 
        // Timer-controlled game values
        int secondaryRechargeTime = 12000;
        int screenFadeSpeed = 1;
        // Achievement-related variables
        int enemyToPursue = 777;
        /// <summary>
        /// Starts at 777, the same starting value used by the other index fields.
        /// </summary>
        int lastDeadEnemy = 777;
        int lastAchievementUnlocked = 777;
        // Purchase menu variables
        string purchaseString = "";
        // Tutorial level type variables
        string topMessage = "";
        string bottomMessage = "";
        /// <summary>
        /// Sized 5 to match energyGainedTimer and energyGainedPos.
        /// </summary>
        int[] energyGainedAmount = new int[5];
        /// <summary>
        /// Fixed damage amounts with no difficulty scaling applied in this file.
        /// </summary>
        int boxDamageAmount = 3;
        int enemyCollisionDamage = 8;
        int playerOneCollidingBox = 777;
        int playerOneCollidingEnemy = 777;
        /// <summary>
        /// A string that starts as "777", in the same way as currentLevel.
        /// </summary>
        string currentTooltip = "777";
        string tutorialMessage = "";
        // Player upgrades
        string[] p1Upgrades = new string[20];
        /// <summary>
        /// Defaults of 1.5f per shield tick and a shield scale of 1.
        /// </summary>
        float shieldTick = 1.5f;
        float playerShieldScale = 1f;
        // Refit station variables
        Color MENUCOLOR = new Color(255, 255, 255, 250);
        Color REFITMENUBUTTONCOLOR = new Color(255, 255, 235);
        Color MENUBUTTONCOLOR = new Color(255, 255, 255, 240);
        bool atRefitPrimaryMenu = true;
        // Achievement array
        bool[] achievementsUnlocked = new bool[ACHIEVEMENTAMOUNT];
        string[] achievements = new string[ACHIEVEMENTAMOUNT];
        // Refit window arrays
        Vector2[] RefitItemPosition = new Vector2[REFITITEMAMOUNT];
        Color[] refitSelectionColor = new Color[REFITITEMAMOUNT];
        // Localized Hints
        string[] deathStrings = new string[50];

        // Camera variables
        Camera2D camera = new Camera2D();
        /// <summary>
        /// Both rectangles are replaced in Initialize once the screen size is known.
        /// </summary>
        Rect screenRect = new Rect();
        Rect screenRectBig = new Rect();
        Circle wakeUpCircle = new Circle();
        /// <summary>
        /// Initialize fills enemyBounds with ENEMYAMOUNT entries and the other two arrays with
        /// ENEMYACTIVEAMOUNT entries, so both counts must stay at or below 150.
        /// </summary>
        Circle[] enemyBounds = new Circle[150];
        Circle[] enemyActiveBounds = new Circle[150];
        Circle[] enemyAIBounds = new Circle[150];
        /// <summary>
        /// Filled in the NodeList loop, so NODEAMOUNT must not exceed 400.
        /// </summary>
        Circle[] nodeBounds = new Circle[400];
        /// <summary>
        /// Starts at zero, and one Random instance is shared by the whole class.
        /// </summary>
        TimeSpan elapsedTime = TimeSpan.Zero;
        Random rand = new Random();
        // Allow saving of game options
        OptionsSave optionsSave = new OptionsSave();
        // Collision entities arrays
        StartObject[] StartList = new StartObject[STARTAMOUNT]; 
        NodeObject[] NodeList = new NodeObject[NODEAMOUNT]; // A list visited Nodes
        ImmobileObject[] ImmobileList = new ImmobileObject[IMMOBILEAMOUNT]; // A list of known Immobiles
        EnemyObject[] EnemyList = new EnemyObject[ENEMYAMOUNT]; // A list of known Enemies
        AllyObject[] AllyList = new AllyObject[ALLYAMOUNT]; // A list of known Allies
        Rect[] CollisionBoxList = new Rect[COLLISIONBOXAMOUNT]; // 500 Collision Boxes on a Level
        Rect[] TriggerList = new Rect[TRIGGERAMOUNT]; // 50 Triggers on a Level
        Rect[] PathBoxList = new Rect[PATHBOXAMOUNT]; // 120 PathBoxes are viewable at a given time
        // player variables
        Projectile[] p1Projectiles = new Projectile[P1PROJECTILEAMOUNT]; // 100 Simultaneous player1 Projectiles 
		/// <summary>
		/// Projectiles live in fixed pools: 100 player slots and 90 enemy slots according to the
		/// notes. The secondary weapon is a single shared Projectile.
		/// </summary>
		Projectile[] enemyProjectiles = new Projectile[ENEMYPROJECTILEAMOUNT]; // 90 Simultaneous enemy Projectiles
        Projectile p1Secondary = new Projectile();
		private Vector2 buyWindowPos;
		private Vector2 buyButtonPos;
        /// <summary>
        /// One position per energy-gain popup, matching energyGainedAmount and energyGainedTimer.
        /// </summary>
        private Vector2[] energyGainedPos = new Vector2[5];
        // Main Menu Text
        private Vector2 titlePos;
        // Campaign Button Window
        private Vector2 campaignWindowPos;
        private Vector2 campaignWindowOrigin;
        private Vector2 lightShip3_4Pos;
        private Vector2 leftArrowPos;
        private Vector2 rightArrowPos;
        private Vector2 playCampaignButtonPos;
        private Vector2 continueButtonPos;
        private Vector2 lightShipIconPos;
        private Vector2 mediumShipIconPos;
        private Vector2 heavyShipIconPos;
        private Vector2 shipSelectorPos;
        // Main Menu Window
        private Vector2 mainWindowPos;
        /// <summary>
        /// Unlike most window origins, which start as the default zero vector, this one is set to
        /// Vector2.Zero explicitly. Neither is changed in this file.
        /// </summary>
        private Vector2 mainWindowOrigin = Vector2.Zero;
        private Vector2 campaignButtonPos;
        private Vector2 optionsButtonPos;
        private Vector2 creditsButtonPos;
        private Vector2 exitButtonPos;
        // Options Menu vars
        private Vector2 optionsWindowPos;
        private Vector2 optionsWindowOrigin;
        private Vector2 resPos;
        private Vector2 difficultyLeftArrowPos;
        private Vector2 difficultyRightArrowPos;
        private Vector2 difficultyPos;
        private Vector2 sfxLeftArrowPos;
        private Vector2 sfxRightArrowPos;
        private Vector2 sfxVolumeBarPos;
        private Vector2 musicLeftArrowPos;
        private Vector2 musicRightArrowPos;
        private Vector2 musicVolumeBarPos;
        private Vector2 player1ControlsButtonPos;
        private Vector2 player2ControlsButtonPos;
        private Vector2 saveChangesButtonPos;
        // Controls Menu Vars
        private Vector2 controlsWindowPos;
        private Vector2 controlsWindowOrigin;
        private Vector2 moveUpButtonPos;
        private Vector2 moveDownButtonPos;
        private Vector2 moveLeftButtonPos;
        private Vector2 moveRightButtonPos;
        private Vector2 toggleCloakButtonPos;
        private Vector2 toggleAfterburnersButtonPos;
        private Vector2 controlsDoneButtonPos;
        // Credits Menu Variables
        private Vector2 creditsWindowPos;
        private Vector2 creditsWindowOrigin;
        // Refit menu variables
        private Vector2 refitWindowPos;
        private Vector2 refitWindowOrigin;
        private Vector2 refitDoneButtonPos;
        private Vector2 refitPurchaseButtonPos;
        private Vector2 refitPrimaryButtonPos;
        private Vector2 refitSecondaryButtonPos;
        private Vector2 refitUpgradesButtonPos;
        private Vector2 refitRepairButtonPos;
        private Vector2 refitAmmoPos;
        // Character Sheet Variables
        private Vector2 characterSheetWindowPos;
        private Vector2 characterSheetWindowOrigin;
        private Vector2 characterSheetDonePos;
        private Vector2 characterSheetShipIconPos;
        // Overwrite window variables
        private Vector2 overwriteWindowPos;
        private Vector2 overwriteYesPos;
        private Vector2 overwriteNoPos;
        private Vector2 overwriteWindowOrigin;

        private Vector2 mousePos;
        private Vector2 xhairOrigin = Vector2.Zero;
        private Vector2 p1ShootDirection = Vector2.Zero;
        /// <summary>
        /// The scale fields start at (1, 1) so drawing with them changes nothing until they are
        /// changed. The direction and intersection vectors start at zero.
        /// </summary>
        private Vector2 p1PulseShotScale = new Vector2(1f, 1f);
        private Vector2 shotIntersectPoint = Vector2.Zero;
        private Vector2 p1SniperShotPos = Vector2.Zero;
        private Vector2 p1SniperShotScale = new Vector2(1f, 1f);
        private Vector2 lastSniperIntersect = Vector2.Zero;
        #region WEAPONS
        /// <summary>
        /// One Weapon object is created for each robot size.
        /// </summary>
        Weapon lightRobotWeapon = new Weapon();
        Weapon mediumRobotWeapon = new Weapon();
        Weapon heavyRobotWeapon = new Weapon();
        #endregion
        /// <summary>
        /// The animation, active-enemy, weapon and upgrade arrays start with null slots, and
        /// Initialize fills each of them.
        /// </summary>
        OneShotAnimation[] oneShotAnimations = new OneShotAnimation[ONESHOTANIMATIONAMOUNT];
        EnemyObject[] enemiesActive = new EnemyObject[ENEMYACTIVEAMOUNT];
        WeaponUpgrade[] primaryWeapons = new WeaponUpgrade[PRIMARYWEAPONAMOUNT];
        WeaponUpgrade[] secondaryWeapons = new WeaponUpgrade[SECONDARYWEAPONAMOUNT];
        ShipUpgrade[] shipUpgrades = new ShipUpgrade[UPGRADEAMOUNT];

        /// <summary>
        /// XNA needs the GraphicsDeviceManager to be created in the constructor, because Initialize
        /// reads graphics.GraphicsDevice, which depends on it.
        /// </summary>
        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            // The content manager is built on the game's service container, which is where the
            // graphics manager registers its device service.
            content = new ContentManager(this.Services);


        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            //Sets application resolution to defined variables, can be modified to include larger monitors or increase resolution
            screenWidth = graphics.GraphicsDevice.DisplayMode.Width;
            // Reads the monitor's current display mode, so the game renders at the desktop
            // resolution. For example, a 1920x1080 display gives a 1920x1080 back buffer.
            screenHeight = graphics.GraphicsDevice.DisplayMode.Height;

            graphics.PreferredBackBufferWidth = screenWidth;
            graphics.PreferredBackBufferHeight = screenHeight;
            // ToggleFullScreen switches the current windowed state, so it ends up fullscreen
            // because the game starts windowed. ApplyChanges then commits both the size and the
            // mode.
            graphics.ToggleFullScreen();
            graphics.ApplyChanges();
            // screen rect is the size of the screen
            screenRect = new Rect(new Vector2(0, 0), screenHeight, screenWidth);
            // The Rect arguments in use are position, height, width. The big rectangle adds a
            // quarter of the screen on every side. For 1920x1080 it starts at (-480, -270) and is
            // 2880 wide and 1620 high.
            screenRectBig = new Rect(new Vector2(-screenWidth * .25f,
                -screenHeight * .25f), screenHeight * 1.5f,
                screenWidth * 1.5f);
            // Audio Load
            audioEngine = new AudioEngine("sounds.xgs");
            // The wave bank and sound bank both take the audio engine, so the engine has to be
            // created first from the XACT settings file.
            waveBank = new WaveBank(audioEngine, "Wave Bank.xwb");
            soundBank = new SoundBank(audioEngine, "Sound Bank.xsb");
            // end
            engineCat = audioEngine.GetCategory("thruster1");
            // Categories are looked up by name in the XACT project, and these three names must
            // match the ones it defines.
            sfxCat = audioEngine.GetCategory("SFX");
            musicCat = audioEngine.GetCategory("Musak");
            for (int i = 0; i < IMMOBILEAMOUNT; i++)
            {

                // Each loop puts a new instance into every slot of its pool, up to that pool's
                // constant.
                ImmobileList[i] = new ImmobileObject();
            }
            for (int i = 0; i < NODEAMOUNT; i++)
            {
                NodeList[i] = new NodeObject();
                // nodeBounds is filled alongside NodeList, one Circle per node slot.
                nodeBounds[i] = new Circle();
            }
            for (int i = 0; i < STARTAMOUNT; i++)
            {
                
                StartList[i] = new StartObject();
            }
            for (int i = 0; i < ENEMYAMOUNT; i++)
            {
                
                EnemyList[i] = new EnemyObject();
                // Enemy bounds use the two-argument Circle constructor with 25f and Vector2.Zero,
                // while the other Circle arrays use the default constructor.
                enemyBounds[i] = new Circle(25f, Vector2.Zero);
            }
            for (int i = 0; i < ALLYAMOUNT; i++)
            {
                AllyList[i] = new AllyObject();
            }
            for (int i = 0; i < COLLISIONBOXAMOUNT; i++)
            {
                CollisionBoxList[i] = new Rect();
            }
            for (int i = 0; i < TRIGGERAMOUNT; i++)
            {
                TriggerList[i] = new Rect();
            }
            for (int i = 0; i < P1PROJECTILEAMOUNT; i++)
            {
                // Both projectile pools are filled completely, so an inactive projectile is still
                // a real object and never a null slot.
                p1Projectiles[i] = new Projectile();
            }
            for (int i = 0; i < ENEMYPROJECTILEAMOUNT; i++)
            {
                enemyProjectiles[i] = new Projectile();
            }
            for (int i = 0; i < ONESHOTANIMATIONAMOUNT; i++)
            {
                oneShotAnimations[i] = new OneShotAnimation();
            }
            for (int i = 0; i < ENEMYACTIVEAMOUNT; i++)
            {
                enemiesActive[i] = new EnemyObject();
            }
            // This loop runs over ENEMYACTIVEAMOUNT even though enemyActiveBounds and
            // enemyAIBounds have 150 slots each.
            for (int i = 0; i < ENEMYACTIVEAMOUNT; i++)
            {
                enemyActiveBounds[i] = new Circle();
                enemyAIBounds[i] = new Circle();
            }
            for (int i = 0; i < PRIMARYWEAPONAMOUNT; i++)
            {
                primaryWeapons[i] = new WeaponUpgrade();
            }
            for (int i = 0; i < SECONDARYWEAPONAMOUNT; i++)
            {
                secondaryWeapons[i] = new WeaponUpgrade();
            }
            for (int i = 0; i < UPGRADEAMOUNT; i++)
            {
                shipUpgrades[i] = new ShipUpgrade();
            }
            for (int i = 0; i < REFITITEMAMOUNT; i++)
            {
                RefitItemPosition[i] = new Vector2();
                // Each refit item starts at the zero position with opaque white as its selection
                // color.
                refitSelectionColor[i] = new Color(255, 255, 255);
            }
            #region INITIALIZE
            // Hints 
            deathStrings[0] = ("Ammunition can be purchased as well as salvaged\nfrom destroyed enemies.");
            // Hints use \n line breaks, and some include leading spaces, so the text is drawn
            // exactly as written.
            deathStrings[1] = (" If the odds are against you, retreat.  Shields\nautomatically recharge if you avoid damage for a\nshort period of time.");
            deathStrings[2] = (""
            + "Shoot wisely.  Ammunition can be replenished,\n"
            + "but running out will put you in a dangerous\n"
            + "situation.");
            deathStrings[3] = ("Don't be afraid to ram into enemies.  Ramming\n"
            + "does a moderate amount of damage and can help\n"
            + "conserve ammunition.");
            deathStrings[4] = ("Your shields are displayed as a blue bar on your\n"
            + "ship statistics display.  If they are depleted,\n"
            + "your hull will take damage instead.");
            deathStrings[5] = ("Your hull status is displayed as a colored\n"
            + "silhouette on your ship statistics display.\n");
            deathStrings[6] = ("Your ammunition is shown as a white number on your\n"
            + "ship statistics display.  If it runs out, you will\n"
            + "no longer be able to fire your primary weapon.");
            deathStrings[7] = ("Your secondary weapons are displayed as a series\n"
            + "of white icons on your ship statistics display.\n");
            deathStrings[8] = ("Destroying enemies will reward you with Energy.\n"
            + "Energy can be used to purchase weapons, upgrades,\n"
            + "and ammunition.");
            deathStrings[9] = ("When your ship is destroyed, you will respawn at\n"
            + "the cost of half of your energy.  You will return\n"
            + "at the nearest refit port you accessed or at the\n"
            + "beginning of the level.");
            deathStrings[10] = ("Some enemies can only attack by ramming your ship.\n"
            + "These enemies deal more and take less damage from\n"
            + "the impact with your ship.");
            deathStrings[11] = ("Secondary weapons do damage to all enemies within\n"
            + "their blast radius and deal more damage than most\n"
            + "primary weapons.  Use them to get out of a sticky\n"
            + "situation.");
            deathStrings[12] = ("The Frag Cannon fires five shells that spread out\n"
            + "as they travel.  It is most effective at close range\n"
            + "or against large groups of enemies.");
            deathStrings[13] = ("Cloak your ship using CTRL (default) to move\n"
            + "around undetected.  Cloak is disabled if you\n"
            + "are damaged or fire a weapon, so be careful!");
            deathStrings[14] = ("If you need a speed boost, press SHIFT (default)\n"
            + "to activate your afterburners.");
            deathStrings[15] = ("Cloak mode and Afterburners both drain your\n"
            + "shields while active.  The shield drain is\n"
            + "reduced when you stop moving.");
            deathStrings[16] = ("Firing your weapon while cloaked will drop cloak,\n"
            + "halve your current shields, and award you with a\n"
            + "2x damage bonus for one second.");
            deathStrings[17] = ("Move while fighting.  A stationary ship is an easy\n"
            + "target.  Don't be afraid to retreat towards a safer\n"
            + "location while firing!");
            deathStrings[18] = ("The Mass Driver and the Drill Beam can fire through\n"
            + "enemies, hitting multiple targets at once.  Use this\n"
            + "ability to conserve ammo and take down enemies fast.");
            deathStrings[19] = ("Don't neglect the ship upgrades available at Refit\n"
            + "Stations spread throughout the game's levels.");
            deathStrings[20] = ("Speed mode doesn't just make your ship move faster;\n"
            + "it also increases the damage your ship deals when\n"
            + "ramming enemies.");
            deathStrings[21] = ("If you're having trouble defeating enemies, try\n"
            + "reducing the game's difficulty.  The difficulty\n"
            + "setting can be adjusted in the options menu.");
            // Entries 21 through 24 hold identical text.
            deathStrings[22] = ("If you're having trouble defeating enemies, try\n"
            + "reducing the game's difficulty.  The difficulty\n"
            + "setting can be adjusted in the options menu.");
            deathStrings[23] = ("If you're having trouble defeating enemies, try\n"
            + "reducing the game's difficulty.  The difficulty\n"
            + "setting can be adjusted in the options menu.");
            deathStrings[24] = ("If you're having trouble defeating enemies, try\n"
            + "reducing the game's difficulty.  The difficulty\n"
            + "setting can be adjusted in the options menu.");
            // Achievement text
            achievements[0] = "Destroy 50 enemies in a row (without dying).";
            achievements[1] = "Destroy 25 enemies by ramming them.";
            achievements[2] = "Destroy 3 enemies with a single mine.";
            achievements[3] = "Beat an entire level without firing a shot.";
            achievements[4] = "Beat a level without taking hull damage.";
            achievements[5] = "Beat any level in the game in under 3 minutes.";
            achievements[6] = "Beat the game with over 90% weapon accuracy.";
            // Indices are written out of order (11 comes before 7), but each text still lands at
            // its own index in the array, so only the indices matter.
            achievements[11] = "Beat the entire game on Veteran.";
            achievements[7] = "Beat the entire game without dying.";
            achievements[8] = "Have over 300 energy at one time.";
            achievements[9] = "Purchase every ship upgrade in the game.";
            achievements[10] = "Unlock every schematic in the game.";
            // Set ammo color to red
            ammoColor = Color.Red;
            //Set timer elasped time for the gameSaved timer to 
            // 2500 milliseconds so this message does not display immedietly.
            // 2500(ms) = 2.5(seconds)
            gameSavedTimer.TimeElapsed = 2500;
            // Initializes primary weapons (names, speeds, damage, ammo, icons)
            // And Ship Upgrades and Secondary Weapons
            #endregion

            this.InitializeWeaponsUpgrades();

            // Allow for settings to be loaded
            currentLevel = this.LoadLevelName();
            // The cursor is shown from startup, which matches mouseEnabled starting as true.
            base.IsMouseVisible = true;
            // Attaches the mouse to the game's window
            Mouse.WindowHandle = Window.Handle;
            // Load the options file
            this.optionsSave = this.LoadOptions();
            // Set the private variables equal to the relative
            // options values
            this.sfxVolume = optionsSave.sfxVolume;
            // Copying each saved value over its field replaces the defaults declared at the top of
            // the class. If the options file stores other keys or volumes, those are the ones in
            // effect.
            this.musicVolume = optionsSave.musicVolume;
            this.playerDefenseDifficultyMultiplier
            = optionsSave.playerDefenseDifficultyMultiplier;
            this.playerWeaponDifficultyMultiplier =
            optionsSave.playerWeaponDifficultyMultiplier;
            // All six control keys come from the options file, so a rebinding saved earlier takes
            // effect here at startup.
            this.upKey = optionsSave.upKey;
            this.downKey = optionsSave.downKey;
            this.leftKey = optionsSave.leftKey;
            this.rightKey = optionsSave.rightKey;
            this.cloakKey = optionsSave.cloakKey;
            this.speedKey = optionsSave.speedKey;
            // base.Initialize comes last so that XNA's content loading, which follows from it,
            // runs after resolution, audio, pools and options are all set.
            base.Initialize();
        }

    }
}
