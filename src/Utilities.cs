using System;

namespace BopNPopWin
{
    public static class Utilities
    {
        public static Random Random = new Random(DateTime.Now.Millisecond);

        // Returns a float between min and max
        public static float RandomBetween(float min, float max)
        {
            // NextDouble is below 1, so max itself is never returned; 0.25 between 2 and 6 gives 2
            // + 0.25 * 4 = 3.
            return min + (float)Random.NextDouble() * (max - min);
        }
    }
}
