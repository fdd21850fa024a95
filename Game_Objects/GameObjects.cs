/*
 * Holds the per-object state of a level as plain serializable data classes, with no behaviour
 * beyond accessors, a millisecond timer and a node adjacency table. Each texture field is marked
 * NonSerialized, so serialization skips it and a deserialized object has a null Graphic until a
 * texture is assigned again. Every object class has a parameterless constructor that leaves
 * ObjectActive false and a parameterized one that sets it true. EnemyObject creates its five Timer
 * instances in both constructors, and those timers are serialized with it. The timers only advance
 * when the caller invokes UpdateTimer once per game update.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Game_Objects
{
    /// <summary>
    /// Accumulates elapsed game time in milliseconds. Nothing advances it on its own: it stays
    /// still unless UpdateTimer is called, and RestartTimer sets it back to zero.
    /// </summary>
    [Serializable]
    public class Timer
    {
        /// <summary>
        /// Stored as a double so that fractional frame times add up instead of being cut off each
        /// frame. For example, three updates of 16.667 ms give 50.001 here, and TimeElapsed then
        /// reports 50.
        /// </summary>
        protected double timeElapsed;

        public Timer()
        {
            timeElapsed = 0;
        }

        public void RestartTimer()
        {
            timeElapsed = 0;
        }

        /// <summary>
        /// Adds the time since the previous game update, so calling it more than once per update
        /// counts that frame's time again.
        /// </summary>
        public void UpdateTimer(GameTime gameTime)
        {
            // Once the total reaches long.MaxValue (compared as a double), further time is no
            // longer added, so the long cast in TimeElapsed stays in range.
            if (timeElapsed < long.MaxValue)
            {
                timeElapsed += gameTime.ElapsedGameTime.TotalMilliseconds;
            }
        }

        #region Properties

        /// <summary>
        /// The getter truncates toward zero, so 999.9 ms reads as 999. The setter stores the whole
        /// value as a double, which also drops any fraction kept so far.
        /// </summary>
        public long TimeElapsed
        {
            get { return (long)timeElapsed; }
            set { timeElapsed = value; }
        }

        #endregion
    }

    /// <summary>
    /// Describes a placed object that does not move. Its texture, position, rotation, number, type
    /// string and linked-trigger number are set at construction, and the door flag can change
    /// later.
    /// </summary>
    [Serializable]
    public class ImmobileObject
    {
        [NonSerialized]
        protected Texture2D graphic;
        protected Vector2 position;
        protected float rotation;
        protected int objectnumber;
        protected bool objectactive;
        /// <summary>
        /// Neither constructor assigns this, so it starts false and changes only through DoorOpen.
        /// </summary>
        protected bool dooropen;
        protected String type;
        protected int linkedtrigger;

        /// <summary>
        /// Gives LinkedTrigger 101 rather than 0. It leaves Type null and ObjectActive false.
        /// </summary>
        public ImmobileObject()
        {
            graphic = null;
            position = new Vector2(0, 0);
            rotation = 0.0f;
            objectnumber = 0;
            linkedtrigger = 101;
            objectactive = false;
        }

        public ImmobileObject(Texture2D graphic, Vector2 position, float rotation, int objectnumber, string type, int linkedtrigger)
        {
            this.graphic = graphic;
            this.position = position;
            this.rotation = rotation;
            this.objectnumber = objectnumber;
            this.type = type;
            this.linkedtrigger = linkedtrigger;
            objectactive = true;
        }

        #region Properties

        public Texture2D Graphic
        {
            get { return graphic; }
            set { graphic = value; }
        }

        /// <summary>
        /// Vector2 is a struct, so the getter returns a copy. To move the object, assign a whole
        /// new Vector2 here, because changing a member of the returned copy does not change the
        /// stored position.
        /// </summary>
        public Vector2 Position
        {
            get { return position; }
            set { position = value; }
        }

        public bool DoorOpen
        {
            get { return dooropen; }
            set { dooropen = value; }
        }

        public float Rotation
        {
            get { return rotation; }
            set { rotation = value; }
        }

        public int ObjectNumber
        {
            get { return objectnumber; }
            set { objectnumber = value; }
        }

        public int LinkedTrigger
        {
            get { return linkedtrigger; }
            set { linkedtrigger = value; }
        }

        public bool ObjectActive
        {
            get { return objectactive; }
            set { objectactive = value; }
        }

        public String Type
        {
            get { return type; }
            set { type = value; }
        }

        #endregion

    }

    /// <summary>
    /// Holds the full state of one enemy: texture, motion, combat stats, weapon settings, wake-up
    /// and routing flags, and the timers that pace firing, collisions, waking and shield flashes.
    /// No logic lives here; the code that reads and writes these properties drives the behaviour.
    /// </summary>
    [Serializable]
    public class EnemyObject
    {
        [NonSerialized]
        protected Texture2D graphic;
        [NonSerialized]
        protected Texture2D weapongraphic;
        protected Vector2 position;
        protected Vector2 velocity;
        /// <summary>
        /// A separate Timer instance per enemy, created in both constructors, so it is never null
        /// on a freshly built enemy.
        /// </summary>
        protected Timer shieldflash;
        protected bool beenwokenup;
        protected bool wokenup;
        protected bool enroute;
        /// <summary>
        /// Four independent flags. Nothing in this class keeps them mutually exclusive, so more
        /// than one can be true at once.
        /// </summary>
        protected bool up;
        protected bool down;
        protected bool left;
        protected bool right;
        protected float rotation;
        protected float speed;
        protected int objectnumber;
        protected bool objectactive;

        protected float handling;
        protected int shields;
        protected int armor;
        protected String primaryweapon;
        protected float primarydamage;
        protected String secondaryweapon;
        protected float secondarydamage;
        protected float primaryspeed;
        protected float secondaryspeed;
        protected String type;
        protected String ai;
        protected int linkedtrigger;
        /// <summary>
        /// Each enemy owns its own instances. Because Timer is serializable, their elapsed totals
        /// are saved and restored along with the enemy.
        /// </summary>
        protected Timer primarycycletimer;
        protected Timer secondarycycletimer;
        protected Timer collidingtimer;
        protected Timer wakeuptimer;
        protected int primarycycle;
        protected int secondarycycle;
        /// <summary>
        /// A plain int that defaults to 0. Nothing in this class checks it against any NodeObject.
        /// </summary>
        protected int currentnode;
        protected int collisioncounter;

        /// <summary>
        /// Leaves Type, AI and both weapon names null. The stats, the cycle counts and
        /// LinkedTrigger stay zero, and no weapon texture is set.
        /// </summary>
        public EnemyObject()
        {
            graphic = null;
            position = new Vector2(0, 0);
            velocity = new Vector2(0, 0);
            primarycycletimer = new Timer();
            secondarycycletimer = new Timer();
            collidingtimer = new Timer();
            wakeuptimer = new Timer();
            shieldflash = new Timer();
            rotation = 0.0f;
            speed = 0.0f;
            objectnumber = 0;
            objectactive = false;
        }

        /// <summary>
        /// Sets only the texture, position, rotation, speed, number and type. Handling, shields,
        /// armor, the weapon fields, AI and LinkedTrigger keep their default zero or null values,
        /// and WeaponGraphic stays null until it is assigned.
        /// </summary>
        public EnemyObject(Texture2D graphic, Vector2 position, float rotation, float speed, int objectnumber, String type)
        {
            this.graphic = graphic;
            this.position = position;
            velocity = new Vector2(0, 0);
            primarycycletimer = new Timer();
            secondarycycletimer = new Timer();
            collidingtimer = new Timer();
            wakeuptimer = new Timer();
            shieldflash = new Timer();
            this.rotation = rotation;
            this.speed = speed;
            this.objectnumber = objectnumber;
            this.type = type;
            objectactive = true;
        }

        #region Properties

        public bool BeenWokenUp
        {
            get { return beenwokenup; }
            set { beenwokenup = value; }
        }

        public bool WokenUp
        {
            get { return wokenup; }
            set { wokenup = value; }
        }

        public bool Enroute
        {
            get { return enroute; }
            set { enroute = value; }
        }

        public Texture2D Graphic
        {
            get { return graphic; }
            set { graphic = value; }
        }

        public Texture2D WeaponGraphic
        {
            get { return weapongraphic; }
            set { weapongraphic = value; }
        }

        public Vector2 Position
        {
            get { return position; }
            set { position = value; }
        }

        public Vector2 Velocity
        {
            get { return velocity; }
            set { velocity = value; }
        }

        public float Speed
        {
            get { return speed; }
            set { speed = value; }
        }

        public float Handling
        {
            get { return handling; }
            set { handling = value; }
        }

        public float Rotation
        {
            get { return rotation; }
            set { rotation = value; }
        }

        public int ObjectNumber
        {
            get { return objectnumber; }
            set { objectnumber = value; }
        }

        public bool ObjectActive
        {
            get { return objectactive; }
            set { objectactive = value; }
        }

        public int Shields
        {
            get { return shields; }
            set { shields = value; }
        }

        public int Armor
        {
            get { return armor; }
            set { armor = value; }
        }

        public String PrimaryWeapon
        {
            get { return primaryweapon; }
            set { primaryweapon = value; }
        }

        public String SecondaryWeapon
        {
            get { return secondaryweapon; }
            set { secondaryweapon = value; }
        }

        public String Type
        {
            get { return type; }
            set { type = value; }
        }

        public String AI
        {
            get { return ai; }
            set { ai = value; }
        }

        public int LinkedTrigger
        {
            get { return linkedtrigger; }
            set { linkedtrigger = value; }
        }

        public float PrimaryDamage
        {
            get { return primarydamage; }
            set { primarydamage = value; }
        }

        public float SecondaryDamage
        {
            get { return secondarydamage; }
            set { secondarydamage = value; }
        }

        public float PrimarySpeed
        {
            get { return primaryspeed; }
            set { primaryspeed = value; }
        }

        public float SecondarySpeed
        {
            get { return secondaryspeed; }
            set { secondaryspeed = value; }
        }

        /// <summary>
        /// Timer is a class, so assigning one instance to two enemies makes them share a single
        /// clock. Each UpdateTimer call then advances both, and RestartTimer resets both.
        /// </summary>
        public Timer PrimaryCycleTimer
        {
            get { return primarycycletimer; }
            set { primarycycletimer = value; }
        }

        public Timer SecondaryCycleTimer
        {
            get { return secondarycycletimer; }
            set { secondarycycletimer = value; }
        }

        public Timer CollidingTimer
        {
            get { return collidingtimer; }
            set { collidingtimer = value; }
        }

        public Timer WakeUpTimer
        {
            get { return wakeuptimer; }
            set { wakeuptimer = value; }
        }

        public int CollisionCounter
        {
            get { return collisioncounter; }
            set { collisioncounter = value; }
        }

        public int PrimaryCycle
        {
            get { return primarycycle; }
            set { primarycycle = value; }
        }

        public int SecondaryCycle
        {
            get { return secondarycycle; }
            set { secondarycycle = value; }
        }

        public int CurrentNode
        {
            get { return currentnode; }
            set { currentnode = value; }
        }

        public bool Up
        {
            get { return up; }
            set { up = value; }
        }

        public bool Down
        {
            get { return down; }
            set { down = value; }
        }

        public bool Left
        {
            get { return left; }
            set { left = value; }
        }

        public bool Right
        {
            get { return right; }
            set { right = value; }
        }

        public Timer ShieldFlash
        {
            get { return shieldflash; }
            set { shieldflash = value; }
        }

        #endregion
    }

    /// <summary>
    /// Holds the state of one friendly unit: texture, position, rotation, speed, handling, shields,
    /// armor, type and a linked-trigger number. It has no velocity or timers, unlike EnemyObject.
    /// </summary>
    [Serializable]
    public class AllyObject
    {
        [NonSerialized]
        protected Texture2D graphic;
        protected Vector2 position;
        protected float rotation;
        protected float speed;
        protected int objectnumber;
        protected bool objectactive;

        protected float handling;
        protected int shields;
        protected int armor;
        protected String type;
        protected int linkedtrigger;

        /// <summary>
        /// LinkedTrigger is left at 0 here and in the other constructor, unlike ImmobileObject's
        /// default of 101. Type stays null.
        /// </summary>
        public AllyObject()
        {
            graphic = null;
            position = new Vector2(0, 0);
            rotation = 0.0f;
            speed = 0.0f;
            objectnumber = 0;
            objectactive = false;
        }

        public AllyObject(Texture2D graphic, Vector2 position, float rotation, float speed, int objectnumber, String type)
        {
            this.graphic = graphic;
            this.position = position;
            this.rotation = rotation;
            this.speed = speed;
            this.objectnumber = objectnumber;
            this.type = type;
            objectactive = true;
        }

        #region Properties

        public Texture2D Graphic
        {
            get { return graphic; }
            set { graphic = value; }
        }

        public Vector2 Position
        {
            get { return position; }
            set { position = value; }
        }

        public float Speed
        {
            get { return speed; }
            set { speed = value; }
        }

        public float Handling
        {
            get { return handling; }
            set { handling = value; }
        }

        public float Rotation
        {
            get { return rotation; }
            set { rotation = value; }
        }

        public int ObjectNumber
        {
            get { return objectnumber; }
            set { objectnumber = value; }
        }

        public bool ObjectActive
        {
            get { return objectactive; }
            set { objectactive = value; }
        }

        public int Shields
        {
            get { return shields; }
            set { shields = value; }
        }

        public int Armor
        {
            get { return armor; }
            set { armor = value; }
        }

        public String Type
        {
            get { return type; }
            set { type = value; }
        }

        public int LinkedTrigger
        {
            get { return linkedtrigger; }
            set { linkedtrigger = value; }
        }

        #endregion

    }

    /// <summary>
    /// A point in a graph of nodes. Each node has four adjacency slots that hold other node
    /// numbers, or -1 where there is no link. A link is stored only on the node whose slot was set,
    /// so a link in both directions needs both nodes updated.
    /// </summary>
    [Serializable]
    public class NodeObject
    {
        [NonSerialized]
        protected Texture2D graphic;
        protected Vector2 position;
        protected int objectnumber;
        protected bool objectactive;
        /// <summary>
        /// The field initializer creates the array before either constructor body runs, so the
        /// filling loops in both constructors always have four slots to write. The array is
        /// serialized along with the node.
        /// </summary>
        protected int[] adjacentnodes = new int[4];
        protected String type;
        protected int linkedtrigger;

        public NodeObject()
        {
            graphic = null;
            position = new Vector2(0, 0);
            objectnumber = 0;
            objectactive = false;
            for (int a = 0; a < 4; a++)
            {
                adjacentnodes[a] = -1; //default is disconnected direction index
            }
        }

        public NodeObject(Texture2D graphic, Vector2 position, int objectnumber, String type)
        {
            this.graphic = graphic;
            this.position = position;
            this.objectnumber = objectnumber;
            this.type = type;
            objectactive = true;
            for (int a = 0; a < 4; a++)
            {
                adjacentnodes[a] = -1; //default is disconnected direction index
            }
        }

        /// <summary>
        /// Returns the stored slot value, which is -1 if it was never set. The index must be 0 to
        /// 3; any other value throws IndexOutOfRangeException.
        /// </summary>
        public int GetAdjacentNode(int index)
        {
            return adjacentnodes[index];
        }

        /// <summary>
        /// The value is stored without any check that it names an existing node, so writing -1
        /// removes a link. The index is limited to 0 to 3 in the same way as GetAdjacentNode.
        /// </summary>
        public void SetAdjacentNode(int index, int value)
        {
            adjacentnodes[index] = value;
        }

        #region Properties

        public Texture2D Graphic
        {
            get { return graphic; }
            set { graphic = value; }
        }

        public Vector2 Position
        {
            get { return position; }
            set { position = value; }
        }

        public int ObjectNumber
        {
            get { return objectnumber; }
            set { objectnumber = value; }
        }

        public bool ObjectActive
        {
            get { return objectactive; }
            set { objectactive = value; }
        }

        public String Type
        {
            get { return type; }
            set { type = value; }
        }

        public int LinkedTrigger
        {
            get { return linkedtrigger; }
            set { linkedtrigger = value; }
        }

        #endregion

    }

    /// <summary>
    /// Marks a starting placement with a texture, position, rotation, number and type. It is the
    /// only object class here with neither a linked-trigger value nor any motion stats.
    /// </summary>
    [Serializable]
    public class StartObject
    {
        [NonSerialized]
        protected Texture2D graphic;
        protected Vector2 position;
        protected float rotation;
        protected int objectnumber;
        protected bool objectactive;
        protected String type;

        public StartObject()
        {
            graphic = null;
            position = new Vector2(0, 0);
            rotation = 0.0f;
            objectnumber = 0;
            objectactive = false;
        }

        /// <summary>
        /// Sets ObjectActive true. The other fields are copied as given, and a null type string is
        /// accepted.
        /// </summary>
        public StartObject(Texture2D graphic, Vector2 position, float rotation, int objectnumber, String type)
        {
            this.graphic = graphic;
            this.position = position;
            this.rotation = rotation;
            this.objectnumber = objectnumber;
            this.type = type;
            objectactive = true;
        }

        #region Properties

        public Texture2D Graphic
        {
            get { return graphic; }
            set { graphic = value; }
        }

        public Vector2 Position
        {
            get { return position; }
            set { position = value; }
        }

        public float Rotation
        {
            get { return rotation; }
            set { rotation = value; }
        }

        public int ObjectNumber
        {
            get { return objectnumber; }
            set { objectnumber = value; }
        }

        public bool ObjectActive
        {
            get { return objectactive; }
            set { objectactive = value; }
        }

        public String Type
        {
            get { return type; }
            set { type = value; }
        }

        #endregion

    }
}
