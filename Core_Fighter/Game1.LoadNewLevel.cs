/*
 * Rebuilds the game world when a level starts. It picks tile textures for the level's setting,
 * replaces the object collections with data read from the level's numbered .bin files, and then
 * fills in per-type enemy statistics. Levels up to 5 use station tiles, 6 uses the Lair folder
 * tiles under the "space" type, and 7 to 11 use mine tiles. Level 99 first restores saved weapons,
 * upgrades, player and ship class, then chooses tiles from the restored player's LevelType. All of
 * this state lives in Game1 fields, so a texture field a branch does not assign keeps whatever an
 * earlier load put there.
 */
using System;
using System.IO.Compression;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Primitives;
using Game_Objects;
using Timer = Game_Objects.Timer;

namespace Core_Fighter
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
		/// <summary>
		/// Numbers outside the handled ranges, such as 12 or 50, load no tiles and leave levelType
		/// and currentLevel unchanged, but their l&lt;number&gt;_*.bin files are still read; zero
		/// and negative numbers fall into the station branch.
		/// </summary>
		protected void LoadNewLevel(int levelNumber)
		{
			// Set later when the loaded immobiles contain more than 20 "noncollidable_debris7"
			// entries; at the end it switches on the special setup of EnemyList[0] with the
			// bossqueen texture.
			bool restartLoopSound = false;
			gameTimer.RestartTimer();

			// This loop is bounded by the previous level's count, so it must run before
			// numAnimImmobiles is zeroed. The array is allocated again after the level files load,
			// sized from the new count.
			for (int i = 0; i < numAnimImmobiles; i++)
				animImmobilesTimers[i] = new Game_Objects.Timer();
			// Zeroed before the loaders run. The timer and frame arrays built after loading are
			// sized from whatever value this field holds at that point, so they are empty if
			// nothing during loading raises it.
			numAnimImmobiles = 0;

			//Loads new tiles if required
			if (levelNumber <= 5)
			{
				// The level 99 branch compares PlayerOne.LevelType with "station", "space" and
				// "mine" after LoadPlayer to choose tiles, so the value stored on the player here
				// must be one of those strings.
				PlayerOne.LevelType = "station";
				levelType = "station";
				currentLevel = "station";
				// Of all the branches, only the station branches assign all fifteen corridor and
				// all fourteen room textures.
				corridor_4branch = content.Load<Texture2D>(@"Tiles\Station\corridor1_4branch");
				corridor_end_down = content.Load<Texture2D>(@"Tiles\Station\corridor1_end_down");
				corridor_end_left = content.Load<Texture2D>(@"Tiles\Station\corridor1_end_left");
				corridor_end_right = content.Load<Texture2D>(@"Tiles\Station\corridor1_end_right");
				corridor_end_up = content.Load<Texture2D>(@"Tiles\Station\corridor1_end_up"); 
				corridor_horizontal = content.Load<Texture2D>(@"Tiles\Station\corridor1_horizontal");
				corridor_t_branch_down = content.Load<Texture2D>(@"Tiles\Station\corridor1_t-branch_down");
				corridor_t_branch_left = content.Load<Texture2D>(@"Tiles\Station\corridor1_t-branch_left");
				corridor_t_branch_right = content.Load<Texture2D>(@"Tiles\Station\corridor1_t-branch_right");
				corridor_t_branch_up = content.Load<Texture2D>(@"Tiles\Station\corridor1_t-branch_up");
				corridor_turn_downleft = content.Load<Texture2D>(@"Tiles\Station\corridor1_turn_downleft");
				corridor_turn_downright = content.Load<Texture2D>(@"Tiles\Station\corridor1_turn_downright");
				corridor_turn_upleft = content.Load<Texture2D>(@"Tiles\Station\corridor1_turn_upleft");
				corridor_turn_upright = content.Load<Texture2D>(@"Tiles\Station\corridor1_turn_upright");
				corridor_vertical = content.Load<Texture2D>(@"Tiles\Station\corridor1_vertical");
				room_down = content.Load<Texture2D>(@"Tiles\Station\room1_down");
				room_left = content.Load<Texture2D>(@"Tiles\Station\room1_left");
				room_leftright = content.Load<Texture2D>(@"Tiles\Station\room1_leftright");
				room_leftright_downdoor_on = content.Load<Texture2D>(@"Tiles\Station\room1_leftright_downdoor_on");
				room_leftright_downdoor_off = content.Load<Texture2D>(@"Tiles\Station\room1_leftright_downdoor_off");
				room_leftright_updoor_on = content.Load<Texture2D>(@"Tiles\Station\room1_leftright_updoor_on");
				room_leftright_updoor_off = content.Load<Texture2D>(@"Tiles\Station\room1_leftright_updoor_off");
				room_right = content.Load<Texture2D>(@"Tiles\Station\room1_right");
				room_up = content.Load<Texture2D>(@"Tiles\Station\room1_up");
				room_updown = content.Load<Texture2D>(@"Tiles\Station\room1_updown");
				room_updown_leftdoor_on = content.Load<Texture2D>(@"Tiles\Station\room1_updown_leftdoor_on");
				room_updown_leftdoor_off = content.Load<Texture2D>(@"Tiles\Station\room1_updown_leftdoor_off");
				room_updown_rightdoor_on = content.Load<Texture2D>(@"Tiles\Station\room1_updown_rightdoor_on");
				room_updown_rightdoor_off = content.Load<Texture2D>(@"Tiles\Station\room1_updown_rightdoor_off");
			}
			else if (levelNumber == 6)
			{
				PlayerOne.LevelType = "space";
				levelType = "space";
				// Here currentLevel differs from levelType ("asteroid belt" against "space"); in
				// the station and mine branches both hold the same string.
				currentLevel = "asteroid belt";
				// The space setting loads its corridors from the Lair folder and assigns no room
				// texture, so every room field keeps the texture from an earlier load.
				corridor_4branch = content.Load<Texture2D>(@"Tiles\Lair\corridor4_4branch");
				corridor_end_down = content.Load<Texture2D>(@"Tiles\Lair\corridor4_end_down");
				corridor_end_left = content.Load<Texture2D>(@"Tiles\Lair\corridor4_end_left");
				corridor_end_right = content.Load<Texture2D>(@"Tiles\Lair\corridor4_end_right");
				corridor_end_up = content.Load<Texture2D>(@"Tiles\Lair\corridor4_end_up");
				corridor_horizontal = content.Load<Texture2D>(@"Tiles\Lair\corridor4_horizontal");
				corridor_t_branch_down = content.Load<Texture2D>(@"Tiles\Lair\corridor4_t-branch_down");
				corridor_t_branch_left = content.Load<Texture2D>(@"Tiles\Lair\corridor4_t-branch_left");
				corridor_t_branch_right = content.Load<Texture2D>(@"Tiles\Lair\corridor4_t-branch_right");
				corridor_t_branch_up = content.Load<Texture2D>(@"Tiles\Lair\corridor4_t-branch_up");
				corridor_turn_downleft = content.Load<Texture2D>(@"Tiles\Lair\corridor4_turn_downleft");
				corridor_turn_downright = content.Load<Texture2D>(@"Tiles\Lair\corridor4_turn_downright");
				corridor_turn_upleft = content.Load<Texture2D>(@"Tiles\Lair\corridor4_turn_upleft");
				corridor_turn_upright = content.Load<Texture2D>(@"Tiles\Lair\corridor4_turn_upright");
				corridor_vertical = content.Load<Texture2D>(@"Tiles\Lair\corridor4_vertical");
			}
			else if (levelNumber >= 7 && levelNumber <= 11)
			{
				PlayerOne.LevelType = "mine";
				levelType = "mine";
				currentLevel = "mine";
				corridor_4branch = content.Load<Texture2D>(@"Tiles\Mine\corridor2_4branch");
				corridor_end_down = content.Load<Texture2D>(@"Tiles\Mine\corridor2_end_down");
				corridor_end_left = content.Load<Texture2D>(@"Tiles\Mine\corridor2_end_left");
				corridor_end_right = content.Load<Texture2D>(@"Tiles\Mine\corridor2_end_right");
				corridor_end_up = content.Load<Texture2D>(@"Tiles\Mine\corridor2_end_up");
				corridor_horizontal = content.Load<Texture2D>(@"Tiles\Mine\corridor2_horizontal");
				corridor_t_branch_down = content.Load<Texture2D>(@"Tiles\Mine\corridor2_t-branch_down");
				corridor_t_branch_left = content.Load<Texture2D>(@"Tiles\Mine\corridor2_t-branch_left");
				corridor_t_branch_right = content.Load<Texture2D>(@"Tiles\Mine\corridor2_t-branch_right");
				corridor_t_branch_up = content.Load<Texture2D>(@"Tiles\Mine\corridor2_t-branch_up");
				corridor_turn_downleft = content.Load<Texture2D>(@"Tiles\Mine\corridor2_turn_downleft");
				corridor_turn_downright = content.Load<Texture2D>(@"Tiles\Mine\corridor2_turn_downright");
				corridor_turn_upleft = content.Load<Texture2D>(@"Tiles\Mine\corridor2_turn_upleft");
				corridor_turn_upright = content.Load<Texture2D>(@"Tiles\Mine\corridor2_turn_upright");
				corridor_vertical = content.Load<Texture2D>(@"Tiles\Mine\corridor2_vertical");
				// The mine replaces only the two left-right up-door room textures; the other
				// twelve room fields keep their earlier values.
				room_leftright_updoor_on = content.Load<Texture2D>(@"Tiles\Mine\room2_leftright_updoor_on");
				room_leftright_updoor_off = content.Load<Texture2D>(@"Tiles\Mine\room2_leftright_updoor_off");

				// One computer-port texture is loaded per array slot, with names numbered from 1.
				// Slot 0 gets "minecomputer_1" and slot 2 gets "minecomputer_3", so the content
				// must hold as many numbered assets as the array has slots.
				for (int i = 0; i < computerport.Length; i++)
					computerport[i] = content.Load<Texture2D>(@"Manipulatives\computerport\mine\minecomputer_" + (i + 1));
			}
			else if (levelNumber == 99)
			{
				// Weapons and upgrades for a restore come from fixed "l99_" file names rather than
				// from names built from the level number.
				primaryWeapons = LoadPrimaryWeapons("l99_primaryWeaponObjects.bin");
				secondaryWeapons = LoadSecondaryWeapons("l99_secondaryWeaponObjects.bin");
				shipUpgrades = LoadUpgrades("l99_shipUpgradeObjects.bin");
				// PlayerOne is replaced before its LevelType is tested below, so the tile choice
				// follows the loaded player. Its Position is later overwritten from StartList[0].
				PlayerOne = LoadPlayer();
				shipClass = LoadShipClass();
				p1Upgrades = LoadUpgradeStrings();

				// None of these three branches sets currentLevel, so it keeps its previous value.
				// If LevelType matches none of the strings, no tiles are loaded at all.
				if (PlayerOne.LevelType == "station")
				{
					levelType = "station";
					corridor_4branch = content.Load<Texture2D>(@"Tiles\Station\corridor1_4branch");
					corridor_end_down = content.Load<Texture2D>(@"Tiles\Station\corridor1_end_down");
					corridor_end_left = content.Load<Texture2D>(@"Tiles\Station\corridor1_end_left");
					corridor_end_right = content.Load<Texture2D>(@"Tiles\Station\corridor1_end_right");
					corridor_end_up = content.Load<Texture2D>(@"Tiles\Station\corridor1_end_up"); 
					corridor_horizontal = content.Load<Texture2D>(@"Tiles\Station\corridor1_horizontal");
					corridor_t_branch_down = content.Load<Texture2D>(@"Tiles\Station\corridor1_t-branch_down");
					corridor_t_branch_left = content.Load<Texture2D>(@"Tiles\Station\corridor1_t-branch_left");
					corridor_t_branch_right = content.Load<Texture2D>(@"Tiles\Station\corridor1_t-branch_right");
					corridor_t_branch_up = content.Load<Texture2D>(@"Tiles\Station\corridor1_t-branch_up");
					corridor_turn_downleft = content.Load<Texture2D>(@"Tiles\Station\corridor1_turn_downleft");
					corridor_turn_downright = content.Load<Texture2D>(@"Tiles\Station\corridor1_turn_downright");
					corridor_turn_upleft = content.Load<Texture2D>(@"Tiles\Station\corridor1_turn_upleft");
					corridor_turn_upright = content.Load<Texture2D>(@"Tiles\Station\corridor1_turn_upright");
					corridor_vertical = content.Load<Texture2D>(@"Tiles\Station\corridor1_vertical");
					room_down = content.Load<Texture2D>(@"Tiles\Station\room1_down");
					room_left = content.Load<Texture2D>(@"Tiles\Station\room1_left");
					room_leftright = content.Load<Texture2D>(@"Tiles\Station\room1_leftright");
					room_leftright_downdoor_on = content.Load<Texture2D>(@"Tiles\Station\room1_leftright_downdoor_on");
					room_leftright_downdoor_off = content.Load<Texture2D>(@"Tiles\Station\room1_leftright_downdoor_off");
					room_leftright_updoor_on = content.Load<Texture2D>(@"Tiles\Station\room1_leftright_updoor_on");
					room_leftright_updoor_off = content.Load<Texture2D>(@"Tiles\Station\room1_leftright_updoor_off");
					room_right = content.Load<Texture2D>(@"Tiles\Station\room1_right");
					room_up = content.Load<Texture2D>(@"Tiles\Station\room1_up");
					room_updown = content.Load<Texture2D>(@"Tiles\Station\room1_updown");
					room_updown_leftdoor_on = content.Load<Texture2D>(@"Tiles\Station\room1_updown_leftdoor_on");
					room_updown_leftdoor_off = content.Load<Texture2D>(@"Tiles\Station\room1_updown_leftdoor_off");
					room_updown_rightdoor_on = content.Load<Texture2D>(@"Tiles\Station\room1_updown_rightdoor_on");
					room_updown_rightdoor_off = content.Load<Texture2D>(@"Tiles\Station\room1_updown_rightdoor_off");
				}
				else if (PlayerOne.LevelType == "space")
				{
					levelType = "space";
					corridor_4branch = content.Load<Texture2D>(@"Tiles\Lair\corridor4_4branch");
					corridor_end_down = content.Load<Texture2D>(@"Tiles\Lair\corridor4_end_down");
					corridor_end_left = content.Load<Texture2D>(@"Tiles\Lair\corridor4_end_left");
					corridor_end_right = content.Load<Texture2D>(@"Tiles\Lair\corridor4_end_right");
					corridor_end_up = content.Load<Texture2D>(@"Tiles\Lair\corridor4_end_up"); 
					corridor_horizontal = content.Load<Texture2D>(@"Tiles\Lair\corridor4_horizontal");
					corridor_t_branch_down = content.Load<Texture2D>(@"Tiles\Lair\corridor4_t-branch_down");
					corridor_t_branch_left = content.Load<Texture2D>(@"Tiles\Lair\corridor4_t-branch_left");
					corridor_t_branch_right = content.Load<Texture2D>(@"Tiles\Lair\corridor4_t-branch_right");
					corridor_t_branch_up = content.Load<Texture2D>(@"Tiles\Lair\corridor4_t-branch_up");
					corridor_turn_downleft = content.Load<Texture2D>(@"Tiles\Lair\corridor4_turn_downleft");
					corridor_turn_downright = content.Load<Texture2D>(@"Tiles\Lair\corridor4_turn_downright");
					corridor_turn_upleft = content.Load<Texture2D>(@"Tiles\Lair\corridor4_turn_upleft");
					corridor_turn_upright = content.Load<Texture2D>(@"Tiles\Lair\corridor4_turn_upright");
					corridor_vertical = content.Load<Texture2D>(@"Tiles\Lair\corridor4_vertical");
				}
				else if (PlayerOne.LevelType == "mine")
				{
					levelType = "mine";
					corridor_4branch = content.Load<Texture2D>(@"Tiles\Mine\corridor2_4branch");
					corridor_end_down = content.Load<Texture2D>(@"Tiles\Mine\corridor2_end_down");
					corridor_end_left = content.Load<Texture2D>(@"Tiles\Mine\corridor2_end_left");
					corridor_end_right = content.Load<Texture2D>(@"Tiles\Mine\corridor2_end_right");
					corridor_end_up = content.Load<Texture2D>(@"Tiles\Mine\corridor2_end_up");
					corridor_horizontal = content.Load<Texture2D>(@"Tiles\Mine\corridor2_horizontal");
					corridor_t_branch_down = content.Load<Texture2D>(@"Tiles\Mine\corridor2_t-branch_down");
					corridor_t_branch_left = content.Load<Texture2D>(@"Tiles\Mine\corridor2_t-branch_left");
					corridor_t_branch_right = content.Load<Texture2D>(@"Tiles\Mine\corridor2_t-branch_right");
					corridor_t_branch_up = content.Load<Texture2D>(@"Tiles\Mine\corridor2_t-branch_up");
					corridor_turn_downleft = content.Load<Texture2D>(@"Tiles\Mine\corridor2_turn_downleft");
					corridor_turn_downright = content.Load<Texture2D>(@"Tiles\Mine\corridor2_turn_downright");
					corridor_turn_upleft = content.Load<Texture2D>(@"Tiles\Mine\corridor2_turn_upleft");
					corridor_turn_upright = content.Load<Texture2D>(@"Tiles\Mine\corridor2_turn_upright");
					corridor_vertical = content.Load<Texture2D>(@"Tiles\Mine\corridor2_vertical");
					room_leftright_updoor_on = content.Load<Texture2D>(@"Tiles\Mine\room2_leftright_updoor_on");
					room_leftright_updoor_off = content.Load<Texture2D>(@"Tiles\Mine\room2_leftright_updoor_off");

					for (int i = 0; i < computerport.Length; i++)
						computerport[i] = content.Load<Texture2D>(@"Manipulatives\computerport\mine\minecomputer_" + (i + 1));
				}

			}

			//Initialises collections
			for (int i = 0; i < IMMOBILEAMOUNT; i++)
			{
				// Each slot gets a fresh default object so nothing carries over from the previous
				// level. ImmobileList, EnemyList, CollisionBoxList and TriggerList are replaced by
				// loader results a few steps later, but enemiesActive, enemyActiveBounds and
				// enemiesActiveRefs keep these defaults.
				ImmobileList[i] = null;
				ImmobileList[i] = new Game_Objects.ImmobileObject();
			}
			for (int i = 0; i < ENEMYACTIVEAMOUNT; i++)
			{
				enemiesActive[i] = null;
				enemiesActive[i] = new Game_Objects.EnemyObject();
				enemyActiveBounds[i] = null;
				enemyActiveBounds[i] = new Circle();
				// Every active-enemy reference is set to 777, the same value that
				// lastTriggerVisited receives below.
				enemiesActiveRefs[i] = 777;
			}
			for (int i = 0; i < ENEMYAMOUNT; i++)
			{
				EnemyList[i] = null;
				EnemyList[i] = new Game_Objects.EnemyObject();
			}
			for (int i = 0; i < COLLISIONBOXAMOUNT; i++)
			{
				CollisionBoxList[i] = null;
				CollisionBoxList[i] = new Rect();
			}
			for (int i = 0; i < TRIGGERAMOUNT; i++)
			{
				TriggerList[i] = null;
				TriggerList[i] = new Rect();
			}

			// Reset on every level load, including a level 99 restore.
			lastTriggerVisited = 777;

			//load level
			StartList[0] = null;
			// This default start object is discarded on the next line, where LoadStarts replaces
			// the whole array.
			StartList[0] = new Game_Objects.StartObject(); 
			// File names are built as "l" + number + suffix. Level 7 reads "l7_startObjects.bin",
			// and a restore reads "l99_startObjects.bin".
			StartList = LoadStarts("l" + levelNumber + "_startObjects.bin");
			// Needs LoadStarts to return an array whose element 0 is non-null. For level 99 this
			// replaces the position that LoadPlayer restored.
			PlayerOne.Position = StartList[0].Position;
			// The returned arrays replace the pre-filled ones. The loops below index ImmobileList
			// up to IMMOBILEAMOUNT and EnemyList up to ENEMYAMOUNT, so each loaded array needs at
			// least that many non-null entries.
			ImmobileList = LoadImmobile("l" + levelNumber + "_immobileObjects.bin");
			EnemyList = LoadEnemies("l" + levelNumber + "_enemyObjects.bin");
			AllyList = LoadAllies("l" + levelNumber + "_allyObjects.bin");
			NodeList = LoadNodes("l" + levelNumber + "_nodeObjects.bin");
			CollisionBoxList = LoadCollisionBoxes("l" + levelNumber + "_collisionObjects.bin");
			TriggerList = LoadTriggers("l" + levelNumber + "_triggerObjects.bin");

			// Both arrays are sized from the post-load count. Each new byte in the frame array
			// starts at zero, and each slot gets its own fresh Timer.
			animImmobilesTimers = new Timer[numAnimImmobiles];
			animImmobileFrameRef = new byte[numAnimImmobiles];
			for (int i = 0; i < numAnimImmobiles; i++)
				animImmobilesTimers[i] = new Timer();

			//Sets enemy attributes

			int boss3 = 0;

			// Counts debris entries of this one type: 21 or more raise the flag, while exactly 20
			// does not.
			for (int i = 0; i < IMMOBILEAMOUNT; i++)
			{
				if (ImmobileList[i].Type == "noncollidable_debris7")
					boss3++;
			}
			if (boss3 > 20)
				restartLoopSound = true;

			// Cleared only after all level data has been loaded.
			levelChangePending = false;

			// A restore skips the stat table, so enemies loaded for level 99 keep whatever
			// LoadEnemies produced, apart from the slot 0 boss changes below.
			if (levelNumber != 99)
			{
				// Each enemy is checked against every type string in separate ifs. The strings are
				// distinct, so at most one block runs; an unlisted type gets no stats, timers or
				// bounds update here.
				for (int i = 0; i < ENEMYAMOUNT; i++)
				{
					if (EnemyList[i].Type == "light_robot")
					{
						// For example, a light_robot gets Speed 255, Shields 34 and Armor 12, and
						// fires bolt1 with PrimaryCycle 600 and PrimaryDamage 9.
						EnemyList[i].Speed = 255f;
						EnemyList[i].Shields = 34;
						EnemyList[i].Armor = 12;
						// Only the position of enemyBounds[i] is set; those entries are not
						// recreated during this load, so they must already be non-null.
						enemyBounds[i].Pos = EnemyList[i].Position;
						EnemyList[i].Velocity = new Vector2(0, 0);
						EnemyList[i].PrimaryCycleTimer = new Timer();
						EnemyList[i].SecondaryCycleTimer = new Timer();
						EnemyList[i].CollidingTimer = new Timer();
						EnemyList[i].WakeUpTimer = new Timer();
						EnemyList[i].ShieldFlash = new Timer();
						// Every listed type starts ShieldFlash with TimeElapsed at 131 rather than
						// zero.
						EnemyList[i].ShieldFlash.TimeElapsed = 131;
						EnemyList[i].PrimarySpeed = 33000f;
						EnemyList[i].PrimaryCycle = 600;
						EnemyList[i].PrimaryDamage = 9f;
						EnemyList[i].WeaponGraphic = bolt1;

					}
					if (EnemyList[i].Type == "medium_robot")
					{
						EnemyList[i].Speed = 220f;
						EnemyList[i].Shields = 45;
						EnemyList[i].Armor = 16;
						enemyBounds[i].Pos = EnemyList[i].Position;
						EnemyList[i].Velocity = new Vector2(0, 0);
						EnemyList[i].PrimaryCycleTimer = new Timer();
						EnemyList[i].SecondaryCycleTimer = new Timer();
						EnemyList[i].CollidingTimer = new Timer();
						EnemyList[i].WakeUpTimer = new Timer();
						EnemyList[i].ShieldFlash = new Timer();
						EnemyList[i].ShieldFlash.TimeElapsed = 131;
						EnemyList[i].PrimarySpeed = 51000f;
						EnemyList[i].PrimaryCycle = 235;
						EnemyList[i].PrimaryDamage = 3f;
						EnemyList[i].WeaponGraphic = bullet;

					}


					if (EnemyList[i].Type == "heavy_robot")
					{
						EnemyList[i].Speed = 180f;
						EnemyList[i].Shields = 65;
						EnemyList[i].Armor = 25;
						enemyBounds[i].Pos = EnemyList[i].Position;
						EnemyList[i].Velocity = new Vector2(0, 0);
						EnemyList[i].PrimaryCycleTimer = new Timer();
						EnemyList[i].SecondaryCycleTimer = new Timer();
						EnemyList[i].CollidingTimer = new Timer();
						EnemyList[i].WakeUpTimer = new Timer();
						EnemyList[i].ShieldFlash = new Timer();
						EnemyList[i].ShieldFlash.TimeElapsed = 131;
						EnemyList[i].PrimarySpeed = 55000f;
						EnemyList[i].PrimaryCycle = 850;
						EnemyList[i].PrimaryDamage = 4f;
						EnemyList[i].WeaponGraphic = bullet;
					}

					// The melee_robot and kamikaze blocks assign no PrimarySpeed, PrimaryCycle,
					// PrimaryDamage or WeaponGraphic, so those fields keep whatever LoadEnemies
					// left in them.
					if (EnemyList[i].Type == "melee_robot")
					{
						EnemyList[i].Speed = 290f;
						EnemyList[i].Shields = 22;
						EnemyList[i].Armor = 8;
						enemyBounds[i].Pos = EnemyList[i].Position;
						EnemyList[i].Velocity = new Vector2(0, 0);
						EnemyList[i].PrimaryCycleTimer = new Timer();
						EnemyList[i].SecondaryCycleTimer = new Timer();
						EnemyList[i].CollidingTimer = new Timer();
						EnemyList[i].WakeUpTimer = new Timer();
						EnemyList[i].ShieldFlash = new Timer();
						EnemyList[i].ShieldFlash.TimeElapsed = 131;
						
					}
					if (EnemyList[i].Type == "kamikaze")
					{
						EnemyList[i].Speed = 305f;
						EnemyList[i].Shields = 35;
						EnemyList[i].Armor = 15;
						enemyBounds[i].Pos = EnemyList[i].Position;
						EnemyList[i].Velocity = new Vector2(0, 0);
						EnemyList[i].PrimaryCycleTimer = new Timer();
						EnemyList[i].SecondaryCycleTimer = new Timer();
						EnemyList[i].CollidingTimer = new Timer();
						EnemyList[i].WakeUpTimer = new Timer();
						EnemyList[i].ShieldFlash = new Timer();
						EnemyList[i].ShieldFlash.TimeElapsed = 131;
					}
					// The bull and mastodon share projectile speed 51000, damage 12 and
					// acid_impact[0]. They differ in PrimaryCycle (750 against 500), speed and
					// defences.
					if (EnemyList[i].Type == "bull")
					{
						EnemyList[i].Speed = 250f;
						EnemyList[i].Shields = 55;
						EnemyList[i].Armor = 24;
						enemyBounds[i].Pos = EnemyList[i].Position;
						EnemyList[i].Velocity = new Vector2(0, 0);
						EnemyList[i].PrimaryCycleTimer = new Timer();
						EnemyList[i].SecondaryCycleTimer = new Timer();
						EnemyList[i].CollidingTimer = new Timer();
						EnemyList[i].WakeUpTimer = new Timer();
						EnemyList[i].PrimarySpeed = 51000f;
						EnemyList[i].PrimaryCycle = 750;
						EnemyList[i].PrimaryDamage = 12f;
						EnemyList[i].WeaponGraphic = acid_impact[0];
						EnemyList[i].ShieldFlash = new Timer();
						EnemyList[i].ShieldFlash.TimeElapsed = 131;
					}
					if (EnemyList[i].Type == "mastodon")
					{
						EnemyList[i].Speed = 225f;
						EnemyList[i].Shields = 85;
						EnemyList[i].Armor = 35;
						enemyBounds[i].Pos = EnemyList[i].Position;
						EnemyList[i].Velocity = new Vector2(0, 0);
						EnemyList[i].PrimaryCycleTimer = new Timer();
						EnemyList[i].SecondaryCycleTimer = new Timer();
						EnemyList[i].CollidingTimer = new Timer();
						EnemyList[i].WakeUpTimer = new Timer();
						EnemyList[i].PrimarySpeed = 51000f;
						EnemyList[i].PrimaryCycle = 500;
						EnemyList[i].PrimaryDamage = 12f;
						EnemyList[i].WeaponGraphic = acid_impact[0];
						EnemyList[i].ShieldFlash = new Timer();
						EnemyList[i].ShieldFlash.TimeElapsed = 131;
					}
					if (EnemyList[i].Type == "spitter")
					{
						// The spitter's speed of 0.5 is far below the 180 to 305 of the other
						// types, while its Shields 110 and Armor 40 are the highest in the table;
						// it fires acid_impact[1].
						EnemyList[i].Speed = 0.5f;
						EnemyList[i].Shields = 110;
						EnemyList[i].Armor = 40;
						enemyBounds[i].Pos = EnemyList[i].Position;
						EnemyList[i].Velocity = new Vector2(0, 0);
						EnemyList[i].PrimaryCycleTimer = new Timer();
						EnemyList[i].SecondaryCycleTimer = new Timer();
						EnemyList[i].CollidingTimer = new Timer();
						EnemyList[i].WakeUpTimer = new Timer();
						EnemyList[i].PrimarySpeed = 40000f;
						EnemyList[i].PrimaryCycle = 750;
						EnemyList[i].PrimaryDamage = 12f;
						EnemyList[i].WeaponGraphic = acid_impact[1];
						EnemyList[i].ShieldFlash = new Timer();
						EnemyList[i].ShieldFlash.TimeElapsed = 131;
					}
				}
			}

			// Runs for any level number, 99 included. It writes enemyActiveBounds[0], the first
			// active-enemy slot, and not enemyBounds.
			if (restartLoopSound)
			{
				// Slot 0 is given the bossqueen texture and a bounding circle of radius 140 at its
				// loaded position.
				EnemyList[0].Graphic = content.Load<Texture2D>(@"Enemies\bossqueen");
				enemyActiveBounds[0].Pos = EnemyList[0].Position;
				enemyActiveBounds[0].Radius = 140f;
				EnemyList[0].WeaponGraphic = acid_impact[1];
				// For ordinary levels this overrides any type-based stats given to slot 0 above:
				// Speed 1, Shields 500, Armor 500, PrimaryCycle 900 and PrimaryDamage 12. For a
				// restore, only the graphic, weapon graphic and bounds change.
				if (levelNumber != 99)
				{
					EnemyList[0].Speed = 1f;
					EnemyList[0].Shields = 500;
					EnemyList[0].Armor = 500;
					EnemyList[0].Velocity = new Vector2(0, 0);
					EnemyList[0].PrimaryCycleTimer = new Timer();
					EnemyList[0].SecondaryCycleTimer = new Timer();
					EnemyList[0].CollidingTimer = new Timer();
					EnemyList[0].WakeUpTimer = new Timer();
					EnemyList[0].PrimarySpeed = 32000f;
					EnemyList[0].PrimaryCycle = 900;
					EnemyList[0].PrimaryDamage = 12f;
					EnemyList[0].ShieldFlash = new Timer();
					EnemyList[0].ShieldFlash.TimeElapsed = 131;
				}
			}

		}
    }
}
