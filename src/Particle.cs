using Microsoft.Xna.Framework;

namespace BopNPopWin
{
    /// <summary>
    /// One particle of a ParticleSystem. The system keeps a fixed pool of them and restarts a
    /// free one with Initialize; a particle is active until its age reaches its lifetime.
    /// </summary>
    public class Particle
    {
        public Vector2 Position;
        public Vector2 Velocity;
        public Vector2 Acceleration;

        /// <summary>
        /// Seconds the particle lives.
        /// </summary>
        public float Lifetime;

        /// <summary>
        /// Seconds since the particle was (re)started.
        /// </summary>
        public float TimeSinceStart;

        public float Scale;
        public float Rotation;

        /// <summary>
        /// Radians per second.
        /// </summary>
        public float RotationSpeed;

        public float RedValue;
        public float GreenValue;
        public float BlueValue;

        /// <summary>
        /// A new particle has no lifetime, so it starts out inactive, ready in the free queue.
        /// </summary>
        public bool Active
        {
            get { return TimeSinceStart < Lifetime; }
        }

        /// <summary>
        /// (Re)starts the particle at the given position, with its age back at zero.
        /// </summary>
        public void Initialize(Vector2 position, Vector2 velocity, Vector2 acceleration, float lifetime, float scale, float rotationSpeed, float red, float green, float blue)
        {
            this.Position = position;
            this.Velocity = velocity;
            this.Acceleration = acceleration;
            this.Lifetime = lifetime;
            this.Scale = scale;
            this.RotationSpeed = rotationSpeed;
            this.RedValue = red;
            this.GreenValue = green;
            this.BlueValue = blue;
            this.Rotation = 0.0f;
            this.TimeSinceStart = 0.0f;
        }

        /// <summary>
        /// Advances the particle by elapsedSeconds: velocity by acceleration, position by
        /// velocity, rotation by its speed and the age by the time.
        /// </summary>
        public void Update(float elapsedSeconds)
        {
            Velocity += Acceleration * elapsedSeconds;
            Position += Velocity * elapsedSeconds;
            Rotation += RotationSpeed * elapsedSeconds;
            TimeSinceStart += elapsedSeconds;
        }
    }
}
