/*
 * Scrolls a texture leftward as two copies placed RepeatAt pixels apart. Update adds up elapsed
 * milliseconds and, once they reach UpdateTimeTotal, shifts both copies by StepX. A copy that
 * passes -RepeatAt is moved to just after the other. SpeedUp, SpeedDown and SpeedReset change the
 * step, and Draw renders both copies.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BopNPopWin
{
    public class BackgroundLayer
    {
        /// <summary>
        /// Position of the second copy, which starts RepeatAt pixels right of X.
        /// </summary>
        private int X2;
        public int X { get; set; }
        public int Y { get; set; }
        public int RepeatAt { get; set; }

        public Texture2D Image { get; set; }

        private double UpdateTime;

        private double UpdateTimeTotal = 1000;

        private int StepX;

        private int InitialStepX;

        public BackgroundLayer(int x, int y, int stepX, int repeatAt, Texture2D image, double updateTime)
        {
            this.X = x;
            this.Y = y;
            this.StepX = stepX;
            this.InitialStepX = stepX;
            this.X2 = x + repeatAt;
            this.RepeatAt = repeatAt;
            this.Image = image;
            this.UpdateTimeTotal = updateTime;
        }

        public void Update(GameTime gameTime)
        {
            // An update time of zero or less leaves the layer still.
            if (UpdateTimeTotal > 0)
            {
                UpdateTime += gameTime.ElapsedGameTime.Milliseconds;

                if (UpdateTime >= UpdateTimeTotal)
                {
                    X -= StepX;
                    X2 -= StepX;

                    // Example: with RepeatAt 800, X at -805 and X2 at -5, X moves to 795.
                    if (X < -RepeatAt)
                        X = X2 + RepeatAt;

                    if (X2 < -RepeatAt)
                        X2 = X + RepeatAt;

                    // Leftover time is dropped, so each Update moves at most one step.
                    UpdateTime = 0;
                }
            }
        }

        public void SpeedUp(int amount)
        {
            StepX += amount;
        }

        public void SpeedDown(int amount)
        {
            StepX -= amount;
        }

        public void SpeedReset()
        {
            StepX = InitialStepX;
        }

        public void Draw(ref SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(Image, new Rectangle(X, Y, Image.Width, Image.Height), Color.White);
            spriteBatch.Draw(Image, new Rectangle(X2, Y, Image.Width, Image.Height), Color.White);
        }
    }
}
