/*
 * Holds plain state for firing. Weapon describes a weapon's type, damage, speed and reload length
 * in milliseconds, and pairs it with its own Timer for the countdown. Projectile carries one
 * shot's texture, position, velocity, rotation, type, damage and active flag. Neither class moves,
 * draws or fires anything; other code reads and updates them through their properties.
 */
using System;
using System.Linq;
using Game_Objects;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace Core_Fighter
{
    /// <summary>
    /// Declared without an access modifier, so it is internal and usable only inside this assembly,
    /// unlike the public Projectile.
    /// </summary>
    class Weapon
    {
        protected string type;
        protected int damage;

        protected int cycle; //amount of milliseconds it takes to countdown for reloading
        protected Timer cycletimer;
        protected float speed;

        public Weapon()
        {
            type = "";
            damage = 0;

            cycle = 0;
            // Each weapon gets its own timer, so the reload countdowns of different weapons share
            // no state unless CycleTimer is reassigned to a shared instance.
            cycletimer = new Timer();
            speed = 0f;
        }

        public string Type
        {
            get { return type; }
            set { type = value; }
        }
        public int Damage
        {
            get { return damage; }
            set { damage = value; }
        }
        public int Cycle
        {
            get { return cycle; }
            set { cycle = value; }
        }
        public Timer CycleTimer
        {
            get { return cycletimer; }
            set { cycletimer = value; }
        }
        public float Speed
        {
            get { return speed; }
            set { speed = value; }
        }
    }

    public class Projectile
    {
        protected bool active;
        protected float rotation; //rotation is by radians from the velocity vector
        protected float damage;
        protected Vector2 position;
        protected Vector2 velocity;
        protected Texture2D graphic;
        protected string type; //determine what type of projectile we are dealing with

        //constructors
        public Projectile()
        {
            // Type is left null, damage zero and active false; only the texture, position,
            // velocity and rotation are set explicitly.
            graphic = null;
            position = new Vector2(0f, 0f);
            velocity = new Vector2(0f, 0f);
            rotation = 0f;
        }

        /// <summary>
        /// Active and damage are not set here, so a new projectile starts inactive with zero damage
        /// until those properties are assigned.
        /// </summary>
        public Projectile(Texture2D graphic, Vector2 position, Vector2 velocity, float rotation, string type)
        {
            this.graphic = graphic;
            this.position = position;
            this.velocity = velocity;
            this.rotation = rotation;
            this.type = type;
        }

        //graphic getter/setter
        public Texture2D Graphic
        {
            get { return graphic; }
            set { graphic = value; }
        }

        //position getter/setter
        public Vector2 Position
        {
            get { return position; }
            set { position = value; }
        }

        //velocity getter/setter
        public Vector2 Velocity
        {
            get { return velocity; }
            set { velocity = value; }
        }

        //rotation getter/setter
        public float Rotation
        {
            get { return rotation; }
            set { rotation = value; }
        }

        //type getter/setter
        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        //active getter/setter
        public bool Active
        {
            get { return active; }
            set { active = value; }
        }

        /// <summary>
        /// Stored as a float while Weapon.Damage is an int, so weapon damage assigned here converts
        /// implicitly.
        /// </summary>
        public float Damage
        {
            get { return damage; }
            set { damage = value; }
        }
    }
}
