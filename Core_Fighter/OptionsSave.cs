/*
 * Holds the player's options as public fields of a class marked for serialization: two difficulty
 * multipliers, music and effects volumes, and six key bindings.
 */
using System;
using Microsoft.Xna.Framework.Input;


namespace Core_Fighter
{
    [Serializable()]
    public class OptionsSave
    {
        public float playerWeaponDifficultyMultiplier;
        public float playerDefenseDifficultyMultiplier;
        public float musicVolume;
        public float sfxVolume;
        public Keys upKey;
        public Keys downKey;
        public Keys leftKey;
        public Keys rightKey;
        public Keys cloakKey;
        public Keys speedKey;
    }
}
