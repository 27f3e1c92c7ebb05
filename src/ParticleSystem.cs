using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BopNPopWin
{
    /// <summary>
    /// A class that represents a graphical particle effect.  Based upon the particle system
    /// chapter of Programming the XBox 360 Using XNA Game Studio Express.
    /// </summary>
    public abstract class ParticleSystem : DrawableGameComponent
    {
        /// <summary>
        /// The number of particles that are available initially in the 
        /// particle system is equal to howManyEffects * maxNumParticles.
        /// In other words, if howManyEffects is 4 and maxNumParticles is 5000,
        /// there would be 4*5000 = 20000 particles total, but probably not more
        /// than 5000 of them active at any given time.
        /// </summary>
        private int howManyEffects;

        /// <summary>
        /// The game object.  We store this because we need it to load content.
        /// </summary>
        private BopNPop game;

        /// <summary>
        /// Texture object used to draw the particle.
        /// </summary>
        private Texture2D texture;

        /// <summary>
        /// The origin when we're drawing textures.  This will be the middle of our texture.
        /// </summary>
        private Vector2 origin;

        /// <summary>
        /// An array of particles, treated as a circular queue.
        /// </summary>
        private Particle[] particles;

        /// <summary>
        /// A queue of the free particles that are available.
        /// </summary>
        private Queue<Particle> freeParticles;

        /// <summary>
        /// Draw order for particle systems.  Particle systems with the additive blending
        /// must be drawn after all sprites that are not additive have been drawn, thus
        /// it is given a higher draw order.
        /// </summary>
        public const int AlphaBlendDrawOrder = 100;
        public const int AdditiveDrawOrder = 200;

        #region Fields to be set by subclasses
        // The following fields should be set by the constructors of derived
        // classes.

        /// <summary>
        /// The minimum and maximum number of particles that
        /// are created for each call to AddParticles.  The
        /// system will automatically pick a random number of particles
        /// between the minimum and maximum to create.
        /// </summary>
        protected int minNumParticles;
        protected int maxNumParticles;

        /// <summary>
        /// The name of the texture this particle system will use.
        /// </summary>
        protected string textureFilename;

        /// <summary>
        /// Minimum and maximum values for initial speed.
        /// </summary>
        protected float minInitialSpeed;
        protected float maxInitialSpeed;

        /// <summary>
        /// Minimum and maximum values for acceleration.
        /// </summary>
        protected float minAcceleration;
        protected float maxAcceleration;

        /// <summary>
        /// Minimum and maximum values for rotation speed.
        /// </summary>
        protected float minRotationSpeed;
        protected float maxRotationSpeed;

        /// <summary>
        /// Minimum and maximum values for how long the particles
        /// take fade away.
        /// </summary>
        protected float minLifetime;
        protected float maxLifetime;

        /// <summary>
        /// Minimum and maximum sizes of the particle effect.
        /// </summary>
        protected float minScale;
        protected float maxScale;

        /// <summary>
        /// The sprite blend mode used to draw the particles in this system.  Usually SpriteBlendMode.AlphaBlend
        /// for smoke, and SpriteBlendMode.Additive for explosions.  (A fire with a fat white hot core
        /// tends to look better.)
        /// </summary>
        protected SpriteBlendMode spriteBlendMode;
        #endregion

        /// <summary>
        /// Return the number of free particles.
        /// </summary>
        public int FreeParticleCount
        {
            get
            {
                return freeParticles.Count;
            }
        }

        /// <summary>
        /// Construct the particle system.
        /// </summary>
        /// <param name="game">Game object.</param>
        /// <param name="howManyEffects">Approximately how many effects you want to draw at one time.  
        /// The system will automatically throttling processing to save you from using too many
        /// resources.  If you ask for more effects than you actually see on the screen, you will
        /// find that your effects fade away quicker than expected.</param>
        protected ParticleSystem(BopNPop game, int howManyEffects)
            : base(game)
        {
            this.game = game;
            this.howManyEffects = howManyEffects;
        }

        /// <summary>
        /// This method should be called before Initialize to setup basic variables.
        /// These fields should generally match the constructor's parameter list, and
        /// are documented above.
        /// Example:
        ///     protected override void InitializeConstants()
        ///     {
        ///         textureFilename = "Background";
        ///         minInitialSpeed = -100f;
        ///         maxInitialSpeed = 100f;
        ///         spriteBlendMode = SpriteBlendMode.AlphaBlend;
        ///     }
        /// </summary>
        protected abstract void InitializeConstants();

        /// <summary>
        /// Automatically called when XNA is getting ready to go and
        /// initializes some default variables and queues.
        /// </summary>
        public override void Initialize()
        {
            // Must run before the arrays are sized, because their length is read from
            // maxNumParticles, which only the subclass sets.
            InitializeConstants();

            // The pool is allocated once and never grows. For an explosion system with
            // howManyEffects 4 this is 4 * 35 = 140 particles.
            particles = new Particle[howManyEffects * maxNumParticles];
            freeParticles = new Queue<Particle>(howManyEffects * maxNumParticles);

            for (int i = 0; i < particles.Length; i++)
            {
                particles[i] = new Particle();
                // Every particle starts out in the free queue. Update hands one back only after
                // seeing it go from active to inactive, so a particle is queued at most once per
                // life.
                freeParticles.Enqueue(particles[i]);
            }

            base.Initialize();
        }

        /// <summary>
        /// Automatically called when XNA is prepared to load content.
        /// Used to load the particle effect image(s) from the Content directory.
        /// </summary>
        protected override void LoadContent()
        {
            if (string.IsNullOrEmpty(textureFilename))
            {
                string message = "textureFilename wasn't set properly, so the " +
                    "particle system doesn't know what texture to load. Make " +
                    "sure your particle system's InitializeConstants function " +
                    "properly sets textureFilename.";
                // Fail at load time rather than on the first Draw, which would need a texture.
                throw new InvalidOperationException(message);
            }

            // Center our texture later when drawing.
            texture = game.Content.Load<Texture2D>(textureFilename);
            // Integer division happens before the assignment, so an odd width such as 33 gives an
            // origin of 16, not 16.5.
            origin.X = texture.Width / 2;
            origin.Y = texture.Height / 2;

            base.LoadContent();
        }

        /// <summary>
        /// Invoked each time we want to create a particle effect.
        /// </summary>
        /// <param name="where">Center position of effect.</param>
        public void AddParticles(Vector2 where, float red, float green, float blue)
        {
            // The number of particles we want for this effect is a random number
            // somewhere between the two constants specified by the subclasses.
            int numParticles = Utilities.Random.Next(minNumParticles, maxNumParticles);

            // Create that many particles, if you can.
            for (int i = 0; i < numParticles && freeParticles.Count > 0; i++)
            {
                // Grab a particle from the freeParticles queue, and Initialize it.
                Particle p = freeParticles.Dequeue();
                // Random.Next excludes its upper bound, so an effect asks for minNumParticles up
                // to maxNumParticles - 1 particles. Once the free queue is empty, the rest of the
                // request is dropped without notice.
                InitializeParticle(p, where, red, green, blue);
            }
        }

        /// <summary>
        /// Initialize the particle according to the passed in position.
        /// </summary>
        protected virtual void InitializeParticle(Particle p, Vector2 where, float red, float green, float blue)
        {
            // The same unit direction scales both velocity and acceleration. With a positive
            // acceleration range a particle speeds up along its path, and with a negative one it
            // slows down.
            Vector2 direction = PickRandomDirection();

            float velocity = Utilities.RandomBetween(minInitialSpeed, maxInitialSpeed);
            float acceleration = Utilities.RandomBetween(minAcceleration, maxAcceleration);
            float lifetime = Utilities.RandomBetween(minLifetime, maxLifetime);
            float scale = Utilities.RandomBetween(minScale, maxScale);
            float rotationSpeed = Utilities.RandomBetween(minRotationSpeed, maxRotationSpeed);

            p.Initialize(where, velocity * direction, acceleration * direction, lifetime, scale, rotationSpeed, red, green, blue);
        }

        /// <summary>
        /// Pick a random direction for the particle to fly off in.
        /// </summary>
        protected virtual Vector2 PickRandomDirection()
        {
            float angle = Utilities.RandomBetween(0, MathHelper.TwoPi);
            // Cos and sin of one angle give a vector of length 1, so the speed drawn in
            // InitializeParticle is the particle's actual speed.
            return new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle));
        }

        /// <summary>
        /// Called when the particle system needs to update the current state of its effects.
        /// </summary>
        /// <param name="gameTime">Interval time since last update in game.</param>
        public override void Update(GameTime gameTime)
        {
            // Loop through all of the active (not-free) particles and update them accordingly.
            if (particles != null)
            {
                // Particles are advanced in seconds, so speeds and accelerations are in pixels per
                // second.
                float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

                // The whole pool is walked every frame, so the cost follows the pool size rather
                // than the number of live particles.
                foreach (Particle p in particles)
                {
                    if (p.Active)
                    {
                        p.Update(elapsed);

                        // If the particle is no longer active per the particle logic,
                        // then add it back into the queue of free particles.
                        if (!p.Active)
                        {
                            freeParticles.Enqueue(p);
                        }
                    }
                }
            }
            base.Update(gameTime);
        }

        /// <summary>
        /// Called when the actual drawing of the particle system is needed.
        /// </summary>
        /// <param name="gameTime">Interval time since the last frame drawn.</param>
        public override void Draw(GameTime gameTime)
        {
            // Each system opens and closes its own batch so it can use its own blend mode. It must
            // therefore be drawn while game.spriteBatch is not already between Begin and End.
            game.spriteBatch.Begin(spriteBlendMode);
            if (particles != null)
            {
                // Loop through all of the active (not-free) particles and draw them accordingly.
                foreach (Particle p in particles)
                {
                    // How far along in the lifetime for this effect are we?
                    if (p.Active)
                    {
                        // age is the fraction of the lifetime used so far, 0 at spawn.
                        float age = p.TimeSinceStart / p.Lifetime;

                        // Apply an easing function so we first grow until max size and then begin to shrink
                        float easing = 4 * age * (1 - age);

                        // The easing value becomes alpha: 4 * age * (1 - age) is 0 at age 0, 0.75
                        // at 0.25 and 1 at 0.5, then fades back to 0.
                        Color colour = new Color(new Vector4(p.RedValue, p.GreenValue, p.BlueValue, easing));
                        // Size grows linearly from 75% to 100% of Scale. Scale 2 at age 0.5 draws
                        // at 2 * 0.875 = 1.75.
                        float particleScale = p.Scale * (0.75f + 0.25f * age);
                        game.spriteBatch.Draw(texture, p.Position, null, colour, p.Rotation, origin, particleScale, SpriteEffects.None, 0);
                    }
                }
            }
            // The batch is closed before base.Draw so that other components are drawn outside it.
            game.spriteBatch.End();

            base.Draw(gameTime);
        }
    }
}
