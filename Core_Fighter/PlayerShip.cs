/*
 * Stores one player ship's state as a serializable set of values. These are its texture, position,
 * velocity and rotation, then stat groups (speed, handling, shields, armor, primary and secondary
 * damage, primary cycle), each with a base, a bonus and a current value. Weapon names, ammo
 * counts, energy and achievement counters sit alongside them. Every property is a plain get/set
 * over its field, so nothing here combines base and bonus into the current value or clamps
 * anything. Code that changes one value of a group must update the others itself.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Game_Objects;

namespace Core_Fighter
{
    [Serializable()]
    public class PlayerShip
    {
        /// <summary>
        /// Skipped by serialization, so a ship restored from saved data has a null graphic and
        /// needs a texture assigned through Graphic before it is drawn.
        /// </summary>
        [NonSerialized()]
        protected Texture2D graphic;

        protected Vector2 position, velocity;

        /// <summary>
        /// Shields and armor also keep a max next to current, base and bonus. Nothing here holds
        /// current at or below max, so a setter can push shields above maxshields.
        /// </summary>
        protected float rotation, speed, speedbonus, basespeed, handling, handlingbonus, basehandling,
                        shields, maxshields, shieldbonus, baseshields, armor, maxarmor, armorbonus, basearmor;

        /// <summary>
        /// The primary weapon is a name string plus a separate integer iteration, both freely
        /// settable; nothing here checks the name against any list of weapons.
        /// </summary>
        protected string primaryweapon;

        protected int primaryweaponiteration;

        /// <summary>
        /// Firing behaviours are plain strings too, stored and returned without interpretation.
        /// </summary>
        protected string secondaryweapon, primaryfiringbehavior, secondaryfiringbehavior;

        /// <summary>
        /// Damage bonuses are floats while base and current damage are ints. Any code that applies
        /// a bonus must convert explicitly, rounding or truncating, before writing PrimaryDamage or
        /// SecondaryDamage.
        /// </summary>
        protected float primarydamagebonus;

        protected int primarydamage, baseprimarydamage;

        protected float secondarydamagebonus;

        protected int secondarydamage, basesecondarydamage;

        /// <summary>
        /// Only the primary weapon has an ammo cost and a base/bonus split for its cycle; secondary
        /// ammo and cycle are single values. Ammo counts are not limited to their capacities.
        /// </summary>
        protected int primaryammo, primaryammocapacity, secondaryammo, secondaryammocapacity, primaryammocost,
            primarycycle, primarycyclebonus, baseprimarycycle, secondarycycle;

        protected int energy;

        /// <summary>
        /// These are separate from the ship's own speed, basespeed and speedbonus.
        /// </summary>
        protected float primaryspeed, secondaryspeed;

        protected string type;

        /// <summary>
        /// These three bonuses have no base counterpart and are only stored here, never applied.
        /// </summary>
        protected int ammodropbonus, rammingbonus, secondaryreplicationbonus;

        /// <summary>
        /// Achievement tracking lives in public fields without properties. The class never reads or
        /// resets them, so whether they cover a life, a level or a session depends entirely on the
        /// callers.
        /// </summary>
        public int AchEnemiesKilledPreDeath;
        public int AchEnemiesKilledByRamming;
        public int AchEnemiesKilledWithOneMine;
        public bool AchHasFired;
        public bool AchTakenDamage;
        /// <summary>
        /// Neither constructor assigns this, so it keeps its default until outside code sets it.
        /// </summary>
        public Timer AchLevelTimePassed;
        public int AchShotsHit;
        public int AchShotsFired;
        public bool AchTakenOffVeteran;
        public bool AchHasDied;
        public string LevelType;

        /// <summary>
        /// Leaves graphic null, type and weapon names null, and every stat, ammo count and
        /// achievement field at its default, giving an empty ship to be filled in through the
        /// properties.
        /// </summary>
        public PlayerShip()
        {
            graphic = null;
            position = new Vector2(0, 0);
            velocity = new Vector2(0, 0);
            rotation = 0.0f;
            speed = 0.0f;
        }

        /// <summary>
        /// Sets only the texture, motion fields and type. Every stat, ammo value and weapon name
        /// stays at its default until assigned.
        /// </summary>
        public PlayerShip(Texture2D graphic, Vector2 position, Vector2 velocity, float rotation, float speed, string type)
        {
            this.graphic = graphic;
            this.position = position;
            this.velocity = velocity;
            this.rotation = rotation;
            this.speed = speed;
            this.type = type;
        }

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

        public Vector2 Velocity
        {
            get { return velocity; }
            set { velocity = value; }
        }

        public int PrimaryWeaponIteration
        {
            get { return primaryweaponiteration; }
            set { primaryweaponiteration = value; }
        }

        public int AmmoDropBonus
        {
            get { return ammodropbonus; }
            set { ammodropbonus = value; }
        }

        public int RammingBonus
        {
            get { return rammingbonus; }
            set { rammingbonus = value; }
        }

        public int SecondaryReplicationBonus
        {
            get { return secondaryreplicationbonus; }
            set { secondaryreplicationbonus = value; }
        }

        /// <summary>
        /// Speed is the current value only. Setting BaseSpeed or SpeedBonus does not change it, and
        /// the same holds for the handling, shield, armor, damage and cycle groups.
        /// </summary>
        public float Speed
        {
            get { return speed; }
            set { speed = value; }
        }

        public float SpeedBonus
        {
            get { return speedbonus; }
            set { speedbonus = value; }
        }

        public float BaseSpeed
        {
            get { return basespeed; }
            set { basespeed = value; }
        }

        public float Handling
        {
            get { return handling; }
            set { handling = value; }
        }

        public float HandlingBonus
        {
            get { return handlingbonus; }
            set { handlingbonus = value; }
        }

        public float BaseHandling
        {
            get { return basehandling; }
            set { basehandling = value; }
        }

        public float Rotation
        {
            get { return rotation; }
            set { rotation = value; }
        }

        /// <summary>
        /// Shields and MaxShields are independent setters; lowering MaxShields leaves a larger
        /// Shields value as it is.
        /// </summary>
        public float Shields
        {
            get { return shields; }
            set { shields = value; }
        }

        public float MaxShields
        {
            get { return maxshields; }
            set { maxshields = value; }
        }

        public float ShieldBonus
        {
            get { return shieldbonus; }
            set { shieldbonus = value; }
        }

        public float BaseShields
        {
            get { return baseshields; }
            set { baseshields = value; }
        }

        public float Armor
        {
            get { return armor; }
            set { armor = value; }
        }

        public float MaxArmor
        {
            get { return maxarmor; }
            set { maxarmor = value; }
        }

        public float ArmorBonus
        {
            get { return armorbonus; }
            set { armorbonus = value; }
        }

        public float BaseArmor
        {
            get { return basearmor; }
            set { basearmor = value; }
        }

        public string PrimaryWeapon
        {
            get { return primaryweapon; }
            set { primaryweapon = value; }
        }

        public string SecondaryWeapon
        {
            get { return secondaryweapon; }
            set { secondaryweapon = value; }
        }

        public string PrimaryFiringBehavior
        {
            get { return primaryfiringbehavior; }
            set { primaryfiringbehavior = value; }
        }

        public string SecondaryFiringBehavior
        {
            get { return secondaryfiringbehavior; }
            set { secondaryfiringbehavior = value; }
        }

        public int BasePrimaryDamage
        {
            get { return baseprimarydamage; }
            set { baseprimarydamage = value; }
        }

        public int BaseSecondaryDamage
        {
            get { return basesecondarydamage; }
            set { basesecondarydamage = value; }
        }

        public float PrimaryDamageBonus
        {
            get { return primarydamagebonus; }
            set { primarydamagebonus = value; }
        }

        public float SecondaryDamageBonus
        {
            get { return secondarydamagebonus; }
            set { secondarydamagebonus = value; }
        }

        public int PrimaryDamage
        {
            get { return primarydamage; }
            set { primarydamage = value; }
        }

        public int SecondaryDamage
        {
            get { return secondarydamage; }
            set { secondarydamage = value; }
        }

        /// <summary>
        /// Ammo setters accept any int, including negatives or values above PrimaryAmmoCapacity, so
        /// callers enforce the range.
        /// </summary>
        public int PrimaryAmmo
        {
            get { return primaryammo; }
            set { primaryammo = value; }
        }

        public int PrimaryAmmoCapacity
        {
            get { return primaryammocapacity; }
            set { primaryammocapacity = value; }
        }

        public int SecondaryAmmo
        {
            get { return secondaryammo; }
            set { secondaryammo = value; }
        }

        public int SecondaryAmmoCapacity
        {
            get { return secondaryammocapacity; }
            set { secondaryammocapacity = value; }
        }

        /// <summary>
        /// The cost per shot is stored here but nothing in this class subtracts it from
        /// PrimaryAmmo.
        /// </summary>
        public int PrimaryAmmoCost
        {
            get { return primaryammocost; }
            set { primaryammocost = value; }
        }

        /// <summary>
        /// The cycle group is int throughout, unlike the float speed, handling, shield and armor
        /// groups, so its bonus combines without conversion.
        /// </summary>
        public int PrimaryCycle
        {
            get { return primarycycle; }
            set { primarycycle = value; }
        }

        public int PrimaryCycleBonus
        {
            get { return primarycyclebonus; }
            set { primarycyclebonus = value; }
        }

        public int BasePrimaryCycle
        {
            get { return baseprimarycycle; }
            set { baseprimarycycle = value; }
        }

        public int SecondaryCycle
        {
            get { return secondarycycle; }
            set { secondarycycle = value; }
        }

        /// <summary>
        /// Energy is a plain int with no maximum or lower bound kept by this class.
        /// </summary>
        public int Energy
        {
            get { return energy; }
            set { energy = value; }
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
        /// Type is whatever string was passed to the second constructor or set here; the default
        /// constructor leaves it null.
        /// </summary>
        public string Type
        {
            get { return type; }
            set { type = value; }
        }
    }
}
