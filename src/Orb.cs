using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BopNPopWin
{
    public class Orb
    {
        private BopNPop game;
        private float frameTime;
        /// <summary>
        /// Milliseconds per animation frame. With 5 frames a full loop takes about 400 ms.
        /// </summary>
        private float frameTimeTotal = 80;
        
        #region properties
        
        public int Value { get; set; }
        public int CurrentFrame { get; set; }
        public int NumberOfFrames { get; set; }

        #endregion

        #region ctor

        /// <summary>
        /// Represents a single orb item on the Bop N' Pop screen.
        /// </summary>
        /// <param name="game">Reference to the BopNPop object;</param>
        /// <param name="value">The orb value, to determine its color.</param>
        public Orb(BopNPop game, int value)
        {
            this.game = game;
            Value = value;
            Initialize();
        }

        public void Initialize()
        {
            NumberOfFrames = 5;
            // Next excludes its upper bound, so the starting frame is 0 to 3.
            CurrentFrame = Utilities.Random.Next(0, NumberOfFrames - 1);
        }

        #endregion

        /// <summary>
        /// Retrieves the current orb image for the spring animations.
        /// </summary>
        /// <returns>animated image of an orb.</returns>
        public Texture2D GetImage()
        {
            // Images are keyed as value, underscore, frame; Value 2 on frame 3 looks up "2_3".
            return game.Images[Value + "_" + CurrentFrame];
        }

        /// <summary>
        /// Loops through the spring animation. Meant to be called by BopNPop.
        /// </summary>
        /// <param name="gameTime">The GameTime object.</param>
        public void Update(GameTime gameTime)
        {
            // Any time past 80 ms is discarded when frameTime resets. At 17 ms per update each
            // frame change takes 85 ms.
            frameTime += gameTime.ElapsedGameTime.Milliseconds;

            if (frameTime >= frameTimeTotal)
            {
                CurrentFrame += 1;
                if (CurrentFrame >= NumberOfFrames)
                {
                    CurrentFrame = 0;
                }
                frameTime = 0;
            }
        }

        /// <summary>
        /// Only colour and current frame are exchanged; each orb keeps its own frameTime.
        /// </summary>
        public void Swap(ref Orb otherOrb)
        {
            int otherOrbValue = otherOrb.Value;
            int otherOrbCurrentFrame = otherOrb.CurrentFrame;

            otherOrb.Value = Value;
            otherOrb.CurrentFrame = CurrentFrame;

            Value = otherOrbValue;
            CurrentFrame = otherOrbCurrentFrame;
        }
    }
}
