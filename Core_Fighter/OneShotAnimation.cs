/*
 * Plays a sequence of textures once. Start loads the frames and settings and arms the animation.
 * Each Update then moves on one frame whenever the timer has passed animspeed, and clears Active
 * after the last frame has had its interval. The getters expose the current frame along with its
 * position, origin, rotation, scale and color for drawing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Game_Objects;

namespace Core_Fighter
{
    class OneShotAnimation
    {
        protected Vector2 position, origin;

        protected Texture2D graphic;

        protected Texture2D[] frames;

        protected Timer frametimer;

        /// <summary>
        /// animspeed is the threshold compared against frametimer.TimeElapsed, so its units are
        /// whatever that Timer reports.
        /// </summary>
        protected float animspeed, rotation, scale;

        /// <summary>
        /// Index into frames of the texture currently held in graphic; Start resets it to 0.
        /// </summary>
        protected byte frameref;

        protected bool active;

        /// <summary>
        /// This field is public and is also exposed through AnimColor, so both reach the same
        /// value.
        /// </summary>
        public Color color = Color.White;
        
        /// <summary>
        /// The animation starts inactive with no frames. Update is harmless before Start because
        /// the active check short-circuits before frames is read.
        /// </summary>
        public OneShotAnimation()
        {
            position = new Vector2();
            origin = new Vector2();
            graphic = null;
            frames = null;
            frametimer = new Timer();
            rotation = 0.0f;
            animspeed = 0.0f;
            scale = 1.0f;
            frameref = 0;
            active = false;
        }

        /// <summary>
        /// Frames must hold at least one texture, because Frames[0] is read at once and an empty
        /// array throws. Origin is the centre of the first frame by integer division: a 33x20
        /// texture gives (16, 10). That origin is kept for all later frames.
        /// </summary>
        public void Start(Vector2 Position, Texture2D[] Frames, Timer FrameTimer, float AnimSpeed, float Rotation, float Scale, Color color)
        {
            this.color = color;
            position = Position;
            frames = Frames;
            graphic = Frames[0];
            origin = new Vector2(graphic.Width / 2, graphic.Height / 2);
            frametimer = FrameTimer;
            animspeed = AnimSpeed;
            rotation = Rotation;
            scale = Scale;
            active = true;
            // Restarting here gives the first frame a full interval from this call. With frameref
            // reset as well, Start can replay an animation that has finished or is still running.
            frametimer.RestartTimer();
            frameref = 0;
        }

        public void Update(GameTime gameTime)
        {
            // The timer advances on every call, even while the animation is inactive.
            frametimer.UpdateTimer(gameTime);

            if (active && frametimer.TimeElapsed > animspeed)
            {
                // With 3 frames, the first elapsed interval moves 0→1 and the second 1→2. The
                // third hits this else and stops, so each frame, including the last, is shown for
                // one interval.
                if (frameref < frames.Length - 1)
                    frameref++;
                else
                {
                    active = false;
                    // Returning here skips the restart and leaves graphic on the final frame.
                    return; 
                }

                graphic = frames[(int)frameref];

                frametimer.RestartTimer();
            }
        }

        public Texture2D Graphic
        {
            get { return graphic; }
        }

        public Vector2 Position
        {
            get { return position; }
        }

        public Vector2 Origin
        {
            get { return origin; }
        }

        public Color AnimColor
        {
            get { return color; }
            set { color = value; }
        }

        public float Rotation
        {
            get { return rotation; }
        }

        public float Scale
        {
            get { return scale; }
        }

        public bool Active
        {
            get { return active; }
            set { active = value; }
        }
    }
}
