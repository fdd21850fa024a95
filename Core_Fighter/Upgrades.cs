/*
 * Defines two serializable data records, one for weapon upgrades and one for ship upgrades, which
 * only store values. Each class keeps protected fields behind matching get/set properties. A
 * parameterless constructor resets every field, and a full constructor copies each argument into
 * its field in one step. Nothing here checks ranges or ties fields to each other, so cost, damage,
 * bonuses and the unlocked flag hold whatever callers pass in or assign later.
 */
using System;

namespace Core_Fighter
{
    /// <summary>
    /// Runtime serializers that honor this attribute store the fields rather than the properties,
    /// so renaming or retyping a field changes the stored shape of the object.
    /// </summary>
    [Serializable]
    public class WeaponUpgrade
    {
        protected string type;
        protected int iteration;
        protected int cost;
        protected string firingbehavior;
        protected int damage;
        /// <summary>
        /// Speed is the only float among the numeric stats; the rest are whole numbers.
        /// </summary>
        protected float speed;
        protected int cycle;
        protected int ammocost;
        protected bool unlocked;
        protected string tooltip;

        /// <summary>
        /// Numbers start at zero, strings start empty rather than null, and the upgrade starts
        /// locked, so a fresh instance's text can be read without null checks.
        /// </summary>
        public WeaponUpgrade()
        {
            type = "";
            iteration = 0;
            cost = 0;
            firingbehavior = "";
            damage = 0;
            speed = 0;
            cycle = 0;
            ammocost = 0;
            unlocked = false;
            tooltip = "";
        }

        /// <summary>
        /// Stores each argument exactly as given, with no range checks. Cost, damage, cycle and
        /// ammocost are all int, so arguments passed in the wrong position still compile.
        /// </summary>
        public WeaponUpgrade(string type, int iteration, int cost, string firingbehavior, int damage, float speed, int cycle, int ammocost, bool unlocked, string tooltip)
        {
            this.type = type;
            this.iteration = iteration;
            this.cost = cost;
            this.firingbehavior = firingbehavior;
            this.damage = damage;
            this.speed = speed;
            this.cycle = cycle;
            this.ammocost = ammocost;
            this.unlocked = unlocked;
            this.tooltip = tooltip;
        }

        public string Tooltip
        {
            get { return tooltip; }
            set { tooltip = value; }
        }

        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        public int Iteration
        {
            get { return iteration; }
            set { iteration = value; }
        }

        public int Cost
        {
            get { return cost; }
            set { cost = value; }
        }

        public string FiringBehavior
        {
            get { return firingbehavior; }
            set { firingbehavior = value; }
        }

        public int Damage
        {
            get { return damage; }
            set { damage = value; }
        }

        public float Speed
        {
            get { return speed; }
            set { speed = value; }
        }

        public int Cycle
        {
            get { return cycle; }
            set { cycle = value; }
        }

        public int AmmoCost
        {
            get { return ammocost; }
            set { ammocost = value; }
        }

        public bool Unlocked
        {
            get { return unlocked; }
            set { unlocked = value; }
        }
    }
    [Serializable]
    public class ShipUpgrade
    {
        protected string type;
        protected int iteration;
        protected int cost;
        /// <summary>
        /// Handling, speed, shield and armor bonuses are floats, while the firing rate, ammo drop,
        /// ramming and secondary replicate bonuses are ints, so only the first four keep fractional
        /// values.
        /// </summary>
        protected float handlingbonus;
        protected float speedbonus;
        protected float shieldbonus;
        protected float armorbonus;
        protected int firingratebonus;
        /// <summary>
        /// Unlike every other field here, this one is public, so it can be changed directly as well
        /// as through AmmoDropBonus; both paths read and write the same storage.
        /// </summary>
        public int ammodropbonus;
        protected bool unlocked;
        protected string tooltip;
        protected int rammingbonus;
        protected int secondaryreplicatebonus;
        
        /// <summary>
        /// Resets every bonus to zero and leaves the upgrade locked with an empty tooltip.
        /// </summary>
        public ShipUpgrade()
        {
            type = "";
            iteration = 0;
            cost = 0;
            handlingbonus = 0;
            speedbonus = 0;
            shieldbonus = 0;
            armorbonus = 0;
            firingratebonus = 0;
            ammodropbonus = 0;
            rammingbonus = 0;
            secondaryreplicatebonus = 0;
            unlocked = false;
            tooltip = "";
        }

        /// <summary>
        /// Parameter order differs from field declaration order: the ammo drop, ramming and
        /// secondary replicate bonuses come before unlocked and tooltip. Callers must follow this
        /// list, and because it has four floats and four ints in a row, misplaced arguments still
        /// compile.
        /// </summary>
        public ShipUpgrade(string type, int iteration, int cost, float handlingbonus, float speedbonus, float shieldbonus, float armorbonus, int firingratebonus, int ammodropbonus, int rammingbonus, int secondaryreplicatebonus, bool unlocked, string tooltip)
        {
            this.type = type;
            this.iteration = iteration;
            this.cost = cost;
            this.handlingbonus = handlingbonus;
            this.speedbonus = speedbonus;
            this.shieldbonus = shieldbonus;
            this.armorbonus = armorbonus;
            this.firingratebonus = firingratebonus;
            this.ammodropbonus = ammodropbonus;
            this.rammingbonus = rammingbonus;
            this.secondaryreplicatebonus = secondaryreplicatebonus;
            this.unlocked = unlocked;
            this.tooltip = tooltip;
        }

        public string Tooltip
        {
            get { return tooltip; }
            set { tooltip = value; }
        }

        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        public int Iteration
        {
            get { return iteration; }
            set { iteration = value; }
        }

        public int Cost
        {
            get { return cost; }
            set { cost = value; }
        }

        public float HandlingBonus
        {
            get { return handlingbonus; }
            set { handlingbonus = value; }
        }

        public float SpeedBonus
        {
            get { return speedbonus; }
            set { speedbonus = value; }
        }

        public float ShieldBonus
        {
            get { return shieldbonus; }
            set { shieldbonus = value; }
        }

        public float ArmorBonus
        {
            get { return armorbonus; }
            set { armorbonus = value; }
        }

        public int FiringRateBonus
        {
            get { return firingratebonus; }
            set { firingratebonus = value; }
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

        public int SecondaryReplicateBonus
        {
            get { return secondaryreplicatebonus; }
            set { secondaryreplicatebonus = value; }
        }

        public bool Unlocked
        {
            get { return unlocked; }
            set { unlocked = value; }
        }
    }
}
