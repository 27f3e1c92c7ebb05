/*
 * Configures the shared particle system for fast, additive bursts that brake to a stop over each
 * particle's lifetime.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BopNPopWin
{
    public class ExplosionParticleSystem : ParticleSystem
    {
        public ExplosionParticleSystem(BopNPop game, int howManyEffects)
            : base(game, howManyEffects)
        {
            // Nothing to do
        }

        protected override void InitializeConstants()
        {
            textureFilename = "ballexp";

            minInitialSpeed = 75;
            maxInitialSpeed = 500;

            minAcceleration = 0;
            // Left at zero because InitializeParticle replaces the random acceleration with a
            // braking value.
            maxAcceleration = 0;

            minLifetime = 0.5f;
            maxLifetime = 1f;

            minScale = 0.3f;
            maxScale = 2;

            minNumParticles = 15;
            maxNumParticles = 35;

            minRotationSpeed = -MathHelper.PiOver4;
            maxRotationSpeed = MathHelper.PiOver4;

            spriteBlendMode = SpriteBlendMode.Additive;

            DrawOrder = AdditiveDrawOrder;
        }

        protected override void InitializeParticle(Particle p, Vector2 where, float red, float green, float blue)
        {
            // With a = -v0/L, speed falls linearly to zero at the end of life: 300 units/s over a
            // 0.5 s lifetime gives 600 units/s² of braking. A minLifetime of 0.5 keeps the divisor
            // nonzero.
            base.InitializeParticle(p, where, red, green, blue);

            // The acceleration will actually be in the opposite direction of particle velocity,
            // thus slowing it over time.
            p.Acceleration = -p.Velocity / p.Lifetime;
        }
    }
}
