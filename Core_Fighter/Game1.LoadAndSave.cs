/*
 * Saves game and level state to BinaryFormatter files and loads it back, with one method for each
 * kind of data. Every method runs the same steps: request a storage device, open a named
 * container, open a file under the application's base directory, run the formatter with
 * Vector2Surrogate.Selector, then close the stream and dispose the container. Save methods write
 * Game1 fields or arrays passed in, and load methods return the deserialized object to the caller.
 * LoadImmobile, LoadEnemies and LoadPlayer also reattach textures held by Game1 by matching each
 * object's Type string, so those texture fields must be set before these loaders run.
 */
#region Using Statements
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO.IsolatedStorage;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

using Primitives;
using Game_Objects;
#endregion

namespace Core_Fighter
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        #region SaveLoadMethods

        /// <summary>
        /// Deserializes an ImmobileObject array from the file named by saveName. It then sets
        /// Graphic on each of the first IMMOBILEAMOUNT entries whose Type matches a known string,
        /// and records the index of each port entry in animImmobilesObjectRefs. The caller chooses
        /// the file, so this one method loads whichever level file it is given.
        /// </summary>
        protected ImmobileObject[] LoadImmobile(string saveName)
        {
            // The deserialized array replaces this one, so the returned length is the stored
            // array's length. The loop below still indexes up to IMMOBILEAMOUNT.
            ImmobileObject[] loadedSave = new ImmobileObject[IMMOBILEAMOUNT];

            // The container is opened before the file and disposed after it. The file path is
            // built from AppContext.BaseDirectory, not from the container, so the container name
            // plays no part in which file is read.
            StorageDevice storageDevice = StorageDevice.ShowStorageDeviceGuide();
            StorageContainer storageContainer = storageDevice.OpenContainer("immobileobjects");

            // Path.Combine joins the base directory and saveName. If saveName is an absolute path,
            // Combine returns saveName unchanged.
            string filename = System.IO.Path.Combine(AppContext.BaseDirectory, saveName);
            // With OpenOrCreate and read access, a missing file is created empty. Deserialize then
            // throws on the empty stream, so a missing save shows up as an exception from this
            // method, not as an empty array.
            FileStream fileStream = File.Open(filename, FileMode.OpenOrCreate, FileAccess.Read);

            // The surrogate selector must match the one used when the file was written. The save
            // methods here use the same Vector2Surrogate.Selector.
            BinaryFormatter binaryFormatter = new BinaryFormatter { SurrogateSelector = Vector2Surrogate.Selector };

            // The cast throws InvalidCastException if the file holds a different root object, for
            // example an EnemyObject array written by SaveEnemies.
            loadedSave = (ImmobileObject[])binaryFormatter.Deserialize(fileStream);

            fileStream.Close();
            storageContainer.Dispose();

            // The loop needs at least IMMOBILEAMOUNT entries in the stored array, none of them
            // null. A shorter array throws IndexOutOfRangeException, and a null slot throws
            // NullReferenceException when .Type is read.
            for (int i = 0; i < IMMOBILEAMOUNT; i++)
            {
                // These are separate ifs, not else-if, so every string is compared for each entry.
                // A Type can equal at most one literal, so at most one branch assigns. An
                // unmatched Type leaves Graphic as deserialization left it.
                if (loadedSave[i].Type == "corridor_4branch")
                {
                    loadedSave[i].Graphic = corridor_4branch;
                }
                if (loadedSave[i].Type == "corridor_end_down")
                {
                    loadedSave[i].Graphic = corridor_end_down;
                }
                if (loadedSave[i].Type == "corridor_end_left")
                {
                    loadedSave[i].Graphic = corridor_end_left;
                }
                if (loadedSave[i].Type == "corridor_end_right")
                {
                    loadedSave[i].Graphic = corridor_end_right;
                }
                if (loadedSave[i].Type == "corridor_end_up")
                {
                    loadedSave[i].Graphic = corridor_end_up;
                }
                if (loadedSave[i].Type == "corridor_horizontal")
                {
                    loadedSave[i].Graphic = corridor_horizontal;
                }
                // The t-branch Type strings use a hyphen while the texture fields use underscores;
                // for example, "corridor_t-branch_down" maps to corridor_t_branch_down. A saved
                // Type must use the hyphen form to match.
                if (loadedSave[i].Type == "corridor_t-branch_down")
                {
                    loadedSave[i].Graphic = corridor_t_branch_down;
                }
                if (loadedSave[i].Type == "corridor_t-branch_left")
                {
                    loadedSave[i].Graphic = corridor_t_branch_left;
                }
                if (loadedSave[i].Type == "corridor_t-branch_right")
                {
                    loadedSave[i].Graphic = corridor_t_branch_right;
                }
                if (loadedSave[i].Type == "corridor_t-branch_up")
                {
                    loadedSave[i].Graphic = corridor_t_branch_up;
                }
                if (loadedSave[i].Type == "corridor_turn_downleft")
                {
                    loadedSave[i].Graphic = corridor_turn_downleft;
                }
                if (loadedSave[i].Type == "corridor_turn_downright")
                {
                    loadedSave[i].Graphic = corridor_turn_downright;
                }
                if (loadedSave[i].Type == "corridor_turn_upleft")
                {
                    loadedSave[i].Graphic = corridor_turn_upleft;
                }
                if (loadedSave[i].Type == "corridor_turn_upright")
                {
                    loadedSave[i].Graphic = corridor_turn_upright;
                }
                if (loadedSave[i].Type == "corridor_vertical")
                {
                    loadedSave[i].Graphic = corridor_vertical;
                }
                if (loadedSave[i].Type == "room_down")
                {
                    loadedSave[i].Graphic = room_down;
                }
                if (loadedSave[i].Type == "room_left")
                {
                    loadedSave[i].Graphic = room_left;
                }
                if (loadedSave[i].Type == "room_leftright")
                {
                    loadedSave[i].Graphic = room_leftright;
                }
                // All four door-room types load their _on texture, so a loaded
                // "room_leftright_downdoor" gets room_leftright_downdoor_on.
                if (loadedSave[i].Type == "room_leftright_downdoor")
                {
                    loadedSave[i].Graphic = room_leftright_downdoor_on;
                }
                if (loadedSave[i].Type == "room_leftright_updoor")
                {
                    loadedSave[i].Graphic = room_leftright_updoor_on;
                }
                if (loadedSave[i].Type == "room_right")
                {
                    loadedSave[i].Graphic = room_right;
                }
                if (loadedSave[i].Type == "room_up")
                {
                    loadedSave[i].Graphic = room_up;
                }
                if (loadedSave[i].Type == "room_updown")
                {
                    loadedSave[i].Graphic = room_updown;
                }
                if (loadedSave[i].Type == "room_updown_leftdoor")
                {
                    loadedSave[i].Graphic = room_updown_leftdoor_on;
                }
                if (loadedSave[i].Type == "room_updown_rightdoor")
                {
                    loadedSave[i].Graphic = room_updown_rightdoor_on;
                }
                // Comparison with == on strings is ordinal and case-sensitive, so
                // "Collidable_container1" would match none of these branches.
                if (loadedSave[i].Type == "collidable_container1")
                {
                    loadedSave[i].Graphic = collidable_container1;
                }
                if (loadedSave[i].Type == "collidable_container2")
                {
                    loadedSave[i].Graphic = collidable_container2;
                }
                if (loadedSave[i].Type == "collidable_container3")
                {
                    loadedSave[i].Graphic = collidable_container3;
                }
                if (loadedSave[i].Type == "collidable_container4")
                {
                    loadedSave[i].Graphic = collidable_container4;
                }
                if (loadedSave[i].Type == "collidable_debris1")
                {
                    loadedSave[i].Graphic = collidable_debris1;
                }
                if (loadedSave[i].Type == "collidable_debris2")
                {
                    loadedSave[i].Graphic = collidable_debris2;
                }
                if (loadedSave[i].Type == "collidable_debris3")
                {
                    loadedSave[i].Graphic = collidable_debris3;
                }
                if (loadedSave[i].Type == "collidable_debris4")
                {
                    loadedSave[i].Graphic = collidable_debris4;
                }
                if (loadedSave[i].Type == "collidable_equipment1")
                {
                    loadedSave[i].Graphic = collidable_equipment1;
                }
                if (loadedSave[i].Type == "collidable_equipment2")
                {
                    loadedSave[i].Graphic = collidable_equipment2;
                }
                if (loadedSave[i].Type == "collidable_equipment3")
                {
                    loadedSave[i].Graphic = collidable_equipment3;
                }
                if (loadedSave[i].Type == "collidable_equipment4")
                {
                    loadedSave[i].Graphic = collidable_equipment4;
                }
                if (loadedSave[i].Type == "collidable_support1")
                {
                    loadedSave[i].Graphic = collidable_support1;
                }
                if (loadedSave[i].Type == "collidable_support2")
                {
                    loadedSave[i].Graphic = collidable_support2;
                }
                if (loadedSave[i].Type == "collidable_support3")
                {
                    loadedSave[i].Graphic = collidable_support3;
                }
                if (loadedSave[i].Type == "collidable_support4")
                {
                    loadedSave[i].Graphic = collidable_support4;
                }
                if (loadedSave[i].Type == "noncollidable_debris1")
                {
                    loadedSave[i].Graphic = noncollidable_debris1;
                }
                if (loadedSave[i].Type == "noncollidable_debris2")
                {
                    loadedSave[i].Graphic = noncollidable_debris2;
                }
                if (loadedSave[i].Type == "noncollidable_debris3")
                {
                    loadedSave[i].Graphic = noncollidable_debris3;
                }
                if (loadedSave[i].Type == "noncollidable_debris4")
                {
                    loadedSave[i].Graphic = noncollidable_debris4;
                }
                if (loadedSave[i].Type == "noncollidable_debris5")
                {
                    loadedSave[i].Graphic = noncollidable_debris5;
                }
                if (loadedSave[i].Type == "noncollidable_debris6")
                {
                    loadedSave[i].Graphic = noncollidable_debris6;
                }
                if (loadedSave[i].Type == "noncollidable_debris7")
                {
                    loadedSave[i].Graphic = noncollidable_debris7;
                }
                if (loadedSave[i].Type == "noncollidable_debris8")
                {
                    loadedSave[i].Graphic = noncollidable_debris8;
                }
                if (loadedSave[i].Type == "noncollidable_equipment1")
                {
                    loadedSave[i].Graphic = noncollidable_equipment1;
                }
                if (loadedSave[i].Type == "noncollidable_equipment2")
                {
                    loadedSave[i].Graphic = noncollidable_equipment2;
                }
                if (loadedSave[i].Type == "noncollidable_equipment3")
                {
                    loadedSave[i].Graphic = noncollidable_equipment3;
                }
                if (loadedSave[i].Type == "noncollidable_equipment4")
                {
                    loadedSave[i].Graphic = noncollidable_equipment4;
                }
                if (loadedSave[i].Type == "noncollidable_floorwire1")
                {
                    loadedSave[i].Graphic = noncollidable_floorwire1;
                }
                if (loadedSave[i].Type == "noncollidable_floorwire2")
                {
                    loadedSave[i].Graphic = noncollidable_floorwire2;
                }
                // Port entries also record their array index. If numAnimImmobiles is 0 and entry 7
                // is a computer_port, then animImmobilesObjectRefs[0] becomes 7 and the counter
                // becomes 1. This method only increments the counter, so repeated loads keep
                // appending unless the caller resets it. The refs array must also be large enough
                // for every port in the file.
                if (loadedSave[i].Type == "computer_port")
                {
                    animImmobilesObjectRefs[numAnimImmobiles] = i;
                    numAnimImmobiles = numAnimImmobiles + 1;
                    loadedSave[i].Graphic = computerport[0];
                }
                // refit_port shares the same index list and counter as computer_port, so the two
                // kinds are interleaved in animImmobilesObjectRefs in array order.
                if (loadedSave[i].Type == "refit_port")
                {
                    animImmobilesObjectRefs[numAnimImmobiles] = i;
                    numAnimImmobiles = numAnimImmobiles + 1;
                    loadedSave[i].Graphic = replicator[0];
                }
            }

            // The returned array is the deserialized one, with its Graphic fields updated in
            // place.
            return loadedSave;
        }
        /// <summary>
        /// Reads back what SaveLevel writes to savedlevel.bin. The cast below requires the stored
        /// value to be a string.
        /// </summary>
        protected string LoadLevelName()
        {
            string loadedSave;

            // This method asks for a device and opens the container on every call; nothing is
            // cached between loads.
            StorageDevice storageDevice = StorageDevice.ShowStorageDeviceGuide();
            StorageContainer storageContainer = storageDevice.OpenContainer("playersave");

            string filename = System.IO.Path.Combine(AppContext.BaseDirectory, "savedlevel.bin");
            FileStream fileStream = File.Open(filename, FileMode.OpenOrCreate, FileAccess.Read);

            BinaryFormatter binaryFormatter = new BinaryFormatter { SurrogateSelector = Vector2Surrogate.Selector };

            loadedSave = (string)binaryFormatter.Deserialize(fileStream);

            fileStream.Close();
            storageContainer.Dispose();

            return loadedSave;

        }
        /// <summary>
        /// Counterpart of SaveOptions: both use optionssaved.bin and the OptionsSave type, so a
        /// change to OptionsSave's serialized fields affects files already written.
        /// </summary>
        protected OptionsSave LoadOptions()
        {
            OptionsSave loadedSave;

            StorageDevice storageDevice = StorageDevice.ShowStorageDeviceGuide();
            StorageContainer storageContainer = storageDevice.OpenContainer("playersave");

            string filename = System.IO.Path.Combine(AppContext.BaseDirectory, "optionssaved.bin");
            FileStream fileStream = File.Open(filename, FileMode.OpenOrCreate, FileAccess.Read);

            BinaryFormatter binaryFormatter = new BinaryFormatter { SurrogateSelector = Vector2Surrogate.Selector };

            loadedSave = (OptionsSave)binaryFormatter.Deserialize(fileStream);

            fileStream.Close();
            storageContainer.Dispose();
            return loadedSave;
        }
        /// <summary>
        /// Reads savedclass.bin, the file SaveShipClass writes shipClass into. The stored value
        /// must be a string for the cast to succeed.
        /// </summary>
        protected string LoadShipClass()
        {
            string loadedSave;

            StorageDevice storageDevice = StorageDevice.ShowStorageDeviceGuide();
            StorageContainer storageContainer = storageDevice.OpenContainer("playersave");

            string filename = System.IO.Path.Combine(AppContext.BaseDirectory, "savedclass.bin");
            FileStream fileStream = File.Open(filename, FileMode.OpenOrCreate, FileAccess.Read);

            BinaryFormatter binaryFormatter = new BinaryFormatter { SurrogateSelector = Vector2Surrogate.Selector };

            loadedSave = (string)binaryFormatter.Deserialize(fileStream);

            fileStream.Close();
            storageContainer.Dispose();

            return loadedSave;

        }
        /// <summary>
        /// Reads a string from savedname.bin. An absent or empty file makes Deserialize throw.
        /// </summary>
        protected string LoadShipName()
        {
            string loadedSave;

            StorageDevice storageDevice = StorageDevice.ShowStorageDeviceGuide();
            StorageContainer storageContainer = storageDevice.OpenContainer("playersave");

            string filename = System.IO.Path.Combine(AppContext.BaseDirectory, "savedname.bin");
            FileStream fileStream = File.Open(filename, FileMode.OpenOrCreate, FileAccess.Read);

            BinaryFormatter binaryFormatter = new BinaryFormatter { SurrogateSelector = Vector2Surrogate.Selector };

            loadedSave = (string)binaryFormatter.Deserialize(fileStream);

            fileStream.Close();
            storageContainer.Dispose();

            return loadedSave;

        }
        /// <summary>
        /// Restores the PlayerShip that SavePlayer writes to savedplayer.bin. It then picks the
        /// ship texture and the new*ShipSelected flags from the ship's Type.
        /// </summary>
        protected PlayerShip LoadPlayer()
        {
            PlayerShip loadedSave;

            StorageDevice storageDevice = StorageDevice.ShowStorageDeviceGuide();
            StorageContainer storageContainer = storageDevice.OpenContainer("playersave");

            string filename = System.IO.Path.Combine(AppContext.BaseDirectory, "savedplayer.bin");
            FileStream fileStream = File.Open(filename, FileMode.OpenOrCreate, FileAccess.Read);

            BinaryFormatter binaryFormatter = new BinaryFormatter { SurrogateSelector = Vector2Surrogate.Selector };

            // The cast requires the file's root object to be a PlayerShip.
            loadedSave = (PlayerShip)binaryFormatter.Deserialize(fileStream);

            fileStream.Close();
            storageContainer.Dispose();

            // Exactly one of the three flags ends up true. Any Type other than "lightShip" or
            // "mediumShip", including null or a case variant such as "LightShip", falls into the
            // heavy branch.
            if (loadedSave.Type == "lightShip")
            {
                // Graphic is set to frame 0 of the chosen ship's StartEndMove sequence.
                loadedSave.Graphic = lightShipStartEndMove[0];
                newLightShipSelected = true;
                newMediumShipSelected = false;
                newHeavyShipSelected = false;
            }
            else if (loadedSave.Type == "mediumShip")
            {
                loadedSave.Graphic = mediumShipStartEndMove[0];
                newMediumShipSelected = true;
                newLightShipSelected = false;
                newHeavyShipSelected = false;
            }
            else
            {
                loadedSave.Graphic = heavyShipStartEndMove[0];
                newLightShipSelected = false;
                newMediumShipSelected = false;
                newHeavyShipSelected = true;
            }
            return loadedSave;

        }
        /// <summary>
        /// Returns the stored WeaponUpgrade array as read, with no texture pass. The returned
        /// length is the stored length, not PRIMARYWEAPONAMOUNT.
        /// </summary>
        protected WeaponUpgrade[] LoadPrimaryWeapons(string saveName)
        {
            WeaponUpgrade[] loadedSave = new WeaponUpgrade[PRIMARYWEAPONAMOUNT];

            StorageDevice storageDevice = StorageDevice.ShowStorageDeviceGuide();
            StorageContainer storageContainer = storageDevice.OpenContainer("primaryweaponobjects");

            string filename = System.IO.Path.Combine(AppContext.BaseDirectory, saveName);
            FileStream fileStream = File.Open(filename, FileMode.OpenOrCreate, FileAccess.Read);

            BinaryFormatter binaryFormatter = new BinaryFormatter { SurrogateSelector = Vector2Surrogate.Selector };

            loadedSave = (WeaponUpgrade[])binaryFormatter.Deserialize(fileStream);

            fileStream.Close();
            storageContainer.Dispose();

            return loadedSave;
        }
        /// <summary>
        /// Same as LoadPrimaryWeapons except for the container name and the size constant of the
        /// initial array. Both return WeaponUpgrade arrays, so a primary weapon file passed here
        /// loads without error.
        /// </summary>
        protected WeaponUpgrade[] LoadSecondaryWeapons(string saveName)
        {
            WeaponUpgrade[] loadedSave = new WeaponUpgrade[SECONDARYWEAPONAMOUNT];

            StorageDevice storageDevice = StorageDevice.ShowStorageDeviceGuide();
            StorageContainer storageContainer = storageDevice.OpenContainer("secondaryweaponobjects");

            string filename = System.IO.Path.Combine(AppContext.BaseDirectory, saveName);
            FileStream fileStream = File.Open(filename, FileMode.OpenOrCreate, FileAccess.Read);

            BinaryFormatter binaryFormatter = new BinaryFormatter { SurrogateSelector = Vector2Surrogate.Selector };

            loadedSave = (WeaponUpgrade[])binaryFormatter.Deserialize(fileStream);

            fileStream.Close();
            storageContainer.Dispose();

            return loadedSave;
        }

        /// <summary>
        /// Loads a ShipUpgrade array without touching its contents. The returned length is whatever
        /// was stored, not the 400 used for the initial array.
        /// </summary>
        protected ShipUpgrade[] LoadUpgrades(string saveName)
        {
            ShipUpgrade[] loadedSave = new ShipUpgrade[400];

            StorageDevice storageDevice = StorageDevice.ShowStorageDeviceGuide();
            StorageContainer storageContainer = storageDevice.OpenContainer("shipupgradeobjects");

            string filename = System.IO.Path.Combine(AppContext.BaseDirectory, saveName);
            FileStream fileStream = File.Open(filename, FileMode.OpenOrCreate, FileAccess.Read);

            BinaryFormatter binaryFormatter = new BinaryFormatter { SurrogateSelector = Vector2Surrogate.Selector };

            loadedSave = (ShipUpgrade[])binaryFormatter.Deserialize(fileStream);

            fileStream.Close();
            storageContainer.Dispose();

            return loadedSave;
        }

        /// <summary>
        /// Nodes, starts, allies, collision boxes and triggers all load the same way: deserialize,
        /// close, return, with no processing after the read.
        /// </summary>
        protected NodeObject[] LoadNodes(string saveName)
        {
            NodeObject[] loadedSave = new NodeObject[NODEAMOUNT];

            StorageDevice storageDevice = StorageDevice.ShowStorageDeviceGuide();
            StorageContainer storageContainer = storageDevice.OpenContainer("nodeobjects");

            string filename = System.IO.Path.Combine(AppContext.BaseDirectory, saveName);
            FileStream fileStream = File.Open(filename, FileMode.OpenOrCreate, FileAccess.Read);

            BinaryFormatter binaryFormatter = new BinaryFormatter { SurrogateSelector = Vector2Surrogate.Selector };

            loadedSave = (NodeObject[])binaryFormatter.Deserialize(fileStream);

            fileStream.Close();
            storageContainer.Dispose();

            return loadedSave;
        }
        /// <summary>
        /// Returns the StartObject entries exactly as stored. The cast fails if the file's root
        /// object is of another type.
        /// </summary>
        protected StartObject[] LoadStarts(string saveName)
        {
            StartObject[] loadedSave = new StartObject[STARTAMOUNT];

            StorageDevice storageDevice = StorageDevice.ShowStorageDeviceGuide();
            StorageContainer storageContainer = storageDevice.OpenContainer("startobjects");

            string filename = System.IO.Path.Combine(AppContext.BaseDirectory, saveName);
            FileStream fileStream = File.Open(filename, FileMode.OpenOrCreate, FileAccess.Read);

            BinaryFormatter binaryFormatter = new BinaryFormatter { SurrogateSelector = Vector2Surrogate.Selector };

            loadedSave = (StartObject[])binaryFormatter.Deserialize(fileStream);

            fileStream.Close();
            storageContainer.Dispose();

            return loadedSave;
        }
        /// <summary>
        /// Like LoadImmobile, this reattaches textures by Type after deserialization, for five
        /// enemy kinds.
        /// </summary>
        protected EnemyObject[] LoadEnemies(string saveName)
        {
            EnemyObject[] loadedSave = new EnemyObject[ENEMYAMOUNT];

            StorageDevice storageDevice = StorageDevice.ShowStorageDeviceGuide();
            StorageContainer storageContainer = storageDevice.OpenContainer("enemyobjects");

            string filename = System.IO.Path.Combine(AppContext.BaseDirectory, saveName);
            FileStream fileStream = File.Open(filename, FileMode.OpenOrCreate, FileAccess.Read);

            BinaryFormatter binaryFormatter = new BinaryFormatter { SurrogateSelector = Vector2Surrogate.Selector };

            loadedSave = (EnemyObject[])binaryFormatter.Deserialize(fileStream);

            fileStream.Close();
            storageContainer.Dispose();

            // Needs at least ENEMYAMOUNT non-null entries. An entry whose Type is none of the five
            // strings keeps its deserialized Graphic; "Spitter" with a capital S, for example,
            // matches nothing because the comparison is case-sensitive.
            for (int i = 0; i < ENEMYAMOUNT; i++)
            {
                if (loadedSave[i].Type == "heavy_robot")
                {
                    loadedSave[i].Graphic = heavy_robot;
                }
                if (loadedSave[i].Type == "light_robot")
                {
                    loadedSave[i].Graphic = light_robot;
                }
                if (loadedSave[i].Type == "medium_robot")
                {
                    loadedSave[i].Graphic = medium_robot;
                }
                if (loadedSave[i].Type == "melee_robot")
                {
                    loadedSave[i].Graphic = melee_robot;
                }
                if (loadedSave[i].Type == "spitter")
                {
                    loadedSave[i].Graphic = spitter;
                }
            }

            return loadedSave;
        }
        /// <summary>
        /// Allies get no texture pass here, unlike enemies, so any Graphic they carry comes only
        /// from deserialization or later code.
        /// </summary>
        protected AllyObject[] LoadAllies(string saveName)
        {
            AllyObject[] loadedSave = new AllyObject[ALLYAMOUNT];

            StorageDevice storageDevice = StorageDevice.ShowStorageDeviceGuide();
            StorageContainer storageContainer = storageDevice.OpenContainer("allyobjects");

            string filename = System.IO.Path.Combine(AppContext.BaseDirectory, saveName);
            FileStream fileStream = File.Open(filename, FileMode.OpenOrCreate, FileAccess.Read);

            BinaryFormatter binaryFormatter = new BinaryFormatter { SurrogateSelector = Vector2Surrogate.Selector };

            loadedSave = (AllyObject[])binaryFormatter.Deserialize(fileStream);

            fileStream.Close();
            storageContainer.Dispose();

            return loadedSave;
        }
        /// <summary>
        /// Reads the string array written to upgradestrings.bin. The returned length is the stored
        /// length, not the 20 used for the initial array.
        /// </summary>
        protected string[] LoadUpgradeStrings()
        {
            string[] loadedSave = new string[20];

            StorageDevice storageDevice = StorageDevice.ShowStorageDeviceGuide();
            StorageContainer storageContainer = storageDevice.OpenContainer("playersave");

            string filename = System.IO.Path.Combine(AppContext.BaseDirectory, "upgradestrings.bin");
            FileStream fileStream = File.Open(filename, FileMode.OpenOrCreate, FileAccess.Read);

            BinaryFormatter binaryFormatter = new BinaryFormatter { SurrogateSelector = Vector2Surrogate.Selector };

            loadedSave = (string[])binaryFormatter.Deserialize(fileStream);

            fileStream.Close();
            storageContainer.Dispose();

            return loadedSave;
        }
        /// <summary>
        /// Collision boxes and triggers share the Rect type, so only the file name tells them
        /// apart; a trigger file passed here loads without error.
        /// </summary>
        protected Rect[] LoadCollisionBoxes(string saveName)
        {
            Rect[] loadedSave = new Rect[COLLISIONBOXAMOUNT];

            StorageDevice storageDevice = StorageDevice.ShowStorageDeviceGuide();
            StorageContainer storageContainer = storageDevice.OpenContainer("collisionobjects");

            string filename = System.IO.Path.Combine(AppContext.BaseDirectory, saveName);
            FileStream fileStream = File.Open(filename, FileMode.OpenOrCreate, FileAccess.Read);

            BinaryFormatter binaryFormatter = new BinaryFormatter { SurrogateSelector = Vector2Surrogate.Selector };

            loadedSave = (Rect[])binaryFormatter.Deserialize(fileStream);

            fileStream.Close();
            storageContainer.Dispose();

            return loadedSave;
        }
        /// <summary>
        /// Returns stored Rect entries for triggers. The array length comes from the file, not from
        /// TRIGGERAMOUNT.
        /// </summary>
        protected Rect[] LoadTriggers(string saveName)
        {
            Rect[] loadedSave = new Rect[TRIGGERAMOUNT];

            StorageDevice storageDevice = StorageDevice.ShowStorageDeviceGuide();
            StorageContainer storageContainer = storageDevice.OpenContainer("triggerobjects");

            string filename = System.IO.Path.Combine(AppContext.BaseDirectory, saveName);
            FileStream fileStream = File.Open(filename, FileMode.OpenOrCreate, FileAccess.Read);

            BinaryFormatter binaryFormatter = new BinaryFormatter { SurrogateSelector = Vector2Surrogate.Selector };

            loadedSave = (Rect[])binaryFormatter.Deserialize(fileStream);

            fileStream.Close();
            storageContainer.Dispose();

            return loadedSave;
        }

        /// <summary>
        /// Writes PlayerOne to savedplayer.bin, the file LoadPlayer reads.
        /// </summary>
        protected void SavePlayer()
        {
            // Each save requests the device and opens a container anew, just as the loaders do;
            // nothing is held open between calls.
            StorageDevice storageDevice = StorageDevice.ShowStorageDeviceGuide();
            StorageContainer storageContainer = storageDevice.OpenContainer("playersave");

            string filename = System.IO.Path.Combine(AppContext.BaseDirectory, "savedplayer.bin");
            // OpenOrCreate without a FileAccess argument opens the file for read and write. An
            // existing file is written from its start and is not truncated first; the loaders read
            // a single object graph from the start of the file.
            FileStream fileStream = File.Open(filename, FileMode.OpenOrCreate);

            BinaryFormatter binaryFormatter = new BinaryFormatter { SurrogateSelector = Vector2Surrogate.Selector };
            // The whole object graph reachable from PlayerOne is written, so every type in it must
            // be serializable or handled by Vector2Surrogate.Selector, or Serialize throws.
            binaryFormatter.Serialize(fileStream, PlayerOne);
            // Close flushes the written bytes to the file, and the container is disposed
            // afterwards, in the same order the loaders use.
            fileStream.Close();
            storageContainer.Dispose();
        }
        /// <summary>
        /// Stores currentLevel in savedlevel.bin; LoadLevelName reads it back and casts it to a
        /// string.
        /// </summary>
        protected void SaveLevel()
        {
            StorageDevice storageDevice = StorageDevice.ShowStorageDeviceGuide();
            StorageContainer storageContainer = storageDevice.OpenContainer("playersave");

            string filename = System.IO.Path.Combine(AppContext.BaseDirectory, "savedlevel.bin");
            FileStream fileStream = File.Open(filename, FileMode.OpenOrCreate);

            BinaryFormatter binaryFormatter = new BinaryFormatter { SurrogateSelector = Vector2Surrogate.Selector };
            binaryFormatter.Serialize(fileStream, currentLevel);

            fileStream.Close();
            storageContainer.Dispose();
        }
        /// <summary>
        /// Stores optionsSave in optionssaved.bin for LoadOptions to return.
        /// </summary>
        protected void SaveOptions()
        {
            StorageDevice storageDevice = StorageDevice.ShowStorageDeviceGuide();
            StorageContainer storageContainer = storageDevice.OpenContainer("playersave");

            string filename = System.IO.Path.Combine(AppContext.BaseDirectory, "optionssaved.bin");
            FileStream fileStream = File.Open(filename, FileMode.OpenOrCreate);

            BinaryFormatter binaryFormatter = new BinaryFormatter { SurrogateSelector = Vector2Surrogate.Selector };
            binaryFormatter.Serialize(fileStream, optionsSave);

            fileStream.Close();
            storageContainer.Dispose();
        }
        /// <summary>
        /// Writes to upgradestrings.bin, which LoadUpgradeStrings reads back as a string array.
        /// </summary>
        protected void SaveUpgradeStrings(string[] upgradeStringsToSave)
        {
            StorageDevice storageDevice = StorageDevice.ShowStorageDeviceGuide();
            StorageContainer storageContainer = storageDevice.OpenContainer("playersave");

            string filename = System.IO.Path.Combine(AppContext.BaseDirectory, "upgradestrings.bin");
            FileStream fileStream = File.Open(filename, FileMode.OpenOrCreate);

            BinaryFormatter binaryFormatter = new BinaryFormatter { SurrogateSelector = Vector2Surrogate.Selector };
            binaryFormatter.Serialize(fileStream, p1Upgrades);

            fileStream.Close();
            storageContainer.Dispose();
        }
        /// <summary>
        /// Stores shipClass in savedclass.bin for LoadShipClass, which casts it to a string.
        /// </summary>
        protected void SaveShipClass()
        {
            StorageDevice storageDevice = StorageDevice.ShowStorageDeviceGuide();
            StorageContainer storageContainer = storageDevice.OpenContainer("playersave");

            string filename = System.IO.Path.Combine(AppContext.BaseDirectory, "savedclass.bin");
            FileStream fileStream = File.Open(filename, FileMode.OpenOrCreate);

            BinaryFormatter binaryFormatter = new BinaryFormatter { SurrogateSelector = Vector2Surrogate.Selector };
            binaryFormatter.Serialize(fileStream, shipClass);

            fileStream.Close();
            storageContainer.Dispose();
        }

        /// <summary>
        /// The level-object save methods write fixed file names beginning with l99_, while the
        /// loaders take any file name. To load what is saved here, pass "l99_immobileObjects.bin"
        /// to LoadImmobile, which then reattaches textures by Type.
        /// </summary>
        protected void SaveImmobile(ImmobileObject[] immobileObject)
        {
            StorageDevice storageDevice = StorageDevice.ShowStorageDeviceGuide();
            StorageContainer storageContainer = storageDevice.OpenContainer("playersave");

            string filename = System.IO.Path.Combine(AppContext.BaseDirectory, "l99_immobileObjects.bin");
            FileStream fileStream = File.Open(filename, FileMode.OpenOrCreate);

            BinaryFormatter binaryFormatter = new BinaryFormatter { SurrogateSelector = Vector2Surrogate.Selector };
            binaryFormatter.Serialize(fileStream, immobileObject);

            fileStream.Close();
            storageContainer.Dispose();
        }
        /// <summary>
        /// Pairs with LoadEnemies("l99_enemyObjects.bin"), which reattaches the enemy textures by
        /// Type after reading.
        /// </summary>
        protected void SaveEnemies(EnemyObject[] enemyObject)
        {
            StorageDevice storageDevice = StorageDevice.ShowStorageDeviceGuide();
            StorageContainer storageContainer = storageDevice.OpenContainer("playersave");

            string filename = System.IO.Path.Combine(AppContext.BaseDirectory, "l99_enemyObjects.bin");
            FileStream fileStream = File.Open(filename, FileMode.OpenOrCreate);

            BinaryFormatter binaryFormatter = new BinaryFormatter { SurrogateSelector = Vector2Surrogate.Selector };
            binaryFormatter.Serialize(fileStream, enemyObject);

            fileStream.Close();
            storageContainer.Dispose();
        }
        /// <summary>
        /// Pairs with LoadPrimaryWeapons("l99_primaryWeaponObjects.bin"). Both use the
        /// "primaryweaponobjects" container name.
        /// </summary>
        protected void SavePrimaryWeapons(WeaponUpgrade[] primaryWeaponObject)
        {
            StorageDevice storageDevice = StorageDevice.ShowStorageDeviceGuide();
            StorageContainer storageContainer = storageDevice.OpenContainer("primaryweaponobjects");

            string filename = System.IO.Path.Combine(AppContext.BaseDirectory, "l99_primaryWeaponObjects.bin");
            FileStream fileStream = File.Open(filename, FileMode.OpenOrCreate);

            BinaryFormatter binaryFormatter = new BinaryFormatter { SurrogateSelector = Vector2Surrogate.Selector };
            binaryFormatter.Serialize(fileStream, primaryWeaponObject);

            fileStream.Close();
            storageContainer.Dispose();

        }
        /// <summary>
        /// Pairs with LoadSecondaryWeapons("l99_secondaryWeaponObjects.bin"). Both use the
        /// "secondaryweaponobjects" container name.
        /// </summary>
        protected void SaveSecondaryWeapons(WeaponUpgrade[] secondaryWeaponObject)
        {
            StorageDevice storageDevice = StorageDevice.ShowStorageDeviceGuide();
            StorageContainer storageContainer = storageDevice.OpenContainer("secondaryweaponobjects");

            string filename = System.IO.Path.Combine(AppContext.BaseDirectory, "l99_secondaryWeaponObjects.bin");
            FileStream fileStream = File.Open(filename, FileMode.OpenOrCreate);

            BinaryFormatter binaryFormatter = new BinaryFormatter { SurrogateSelector = Vector2Surrogate.Selector };
            binaryFormatter.Serialize(fileStream, secondaryWeaponObject);

            fileStream.Close();
            storageContainer.Dispose();

        }
        /// <summary>
        /// Pairs with LoadUpgrades("l99_shipUpgradeObjects.bin"). The length of the array saved
        /// here becomes the length LoadUpgrades returns.
        /// </summary>
        protected void SaveShipUpgrades(ShipUpgrade[] shipUpgradeObject)
        {
            StorageDevice storageDevice = StorageDevice.ShowStorageDeviceGuide();
            StorageContainer storageContainer = storageDevice.OpenContainer("shipupgradeobjects");

            string filename = System.IO.Path.Combine(AppContext.BaseDirectory, "l99_shipUpgradeObjects.bin");
            FileStream fileStream = File.Open(filename, FileMode.OpenOrCreate);

            BinaryFormatter binaryFormatter = new BinaryFormatter { SurrogateSelector = Vector2Surrogate.Selector };
            binaryFormatter.Serialize(fileStream, shipUpgradeObject);

            fileStream.Close();
            storageContainer.Dispose();
        }
        /// <summary>
        /// Pairs with LoadNodes("l99_nodeObjects.bin"). The whole array is written, including any
        /// null slots, and LoadNodes returns it unchanged.
        /// </summary>
        protected void SaveNodes(NodeObject[] nodeObject)
        {
            StorageDevice storageDevice = StorageDevice.ShowStorageDeviceGuide();
            StorageContainer storageContainer = storageDevice.OpenContainer("playersave");

            string filename = System.IO.Path.Combine(AppContext.BaseDirectory, "l99_nodeObjects.bin");
            FileStream fileStream = File.Open(filename, FileMode.OpenOrCreate);

            BinaryFormatter binaryFormatter = new BinaryFormatter { SurrogateSelector = Vector2Surrogate.Selector };
            binaryFormatter.Serialize(fileStream, nodeObject);

            fileStream.Close();
            storageContainer.Dispose();
        }
        #endregion
    }
}
