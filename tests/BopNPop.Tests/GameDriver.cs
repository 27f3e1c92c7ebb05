using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BopNPopWin.Tests
{
    /// <summary>
    /// Runs the game in this process, on the screen that DISPLAY names, one frame at a time: the
    /// first frame through MonoGame (Initialize, LoadContent), then the game's own Update and Draw
    /// with 1/60 s a frame, as a fixed time step gives them, without waiting for the clock. Keys
    /// are held by putting them in the list that MonoGame's keyboard state reads.
    /// </summary>
    public sealed class GameDriver : IDisposable
    {
        private const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        private static readonly TimeSpan FrameTime = TimeSpan.FromTicks(166667);
        private static readonly MethodInfo UpdateMethod = typeof(Game).GetMethod("Update", Members);
        private static readonly MethodInfo DrawMethod = typeof(Game).GetMethod("Draw", Members);

        private readonly List<Keys> keys;
        private TimeSpan totalTime;

        public BopNPop Game { get; }

        /// <summary>
        /// Starts the game; fullVersion sets the trial check off for this game's life.
        /// </summary>
        public GameDriver(bool fullVersion = false)
        {
            Guide.IsTrialMode = !fullVersion;
            Game = new BopNPop();
            keys = (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Game.RunOneFrame();
        }

        public void Frames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                totalTime += FrameTime;
                GameTime gameTime = new GameTime(totalTime, FrameTime);
                UpdateMethod.Invoke(Game, new object[] { gameTime });
                DrawMethod.Invoke(Game, new object[] { gameTime });
            }
        }

        public void Seconds(double seconds)
        {
            Frames((int)Math.Ceiling(seconds * 60));
        }

        /// <summary>
        /// Holds the key for the given number of frames, then lets it go for 0.1 s, past the
        /// in-game input delay.
        /// </summary>
        public void Press(Keys key, int frames = 2)
        {
            keys.Add(key);
            Frames(frames);
            keys.Remove(key);
            Frames(6);
        }

        /// <summary>
        /// Presses a menu key and waits out the menus' half-second lockout.
        /// </summary>
        public void MenuPress(Keys key)
        {
            Press(key);
            Seconds(0.6);
        }

        /// <summary>
        /// Runs frames until the condition holds, for at most the given game time.
        /// </summary>
        public bool Until(Func<bool> condition, double seconds)
        {
            for (int i = 0; i < seconds * 60; i++)
            {
                if (condition())
                    return true;
                Frames(1);
            }

            return condition();
        }

        /// <summary>
        /// Whether the game has asked MonoGame to exit.
        /// </summary>
        public bool Exited
        {
            get { return Get<bool>("_shouldExit"); }
        }

        public T Get<T>(string field)
        {
            return Get<T>(Game, field);
        }

        public void Set(string field, object value)
        {
            Set(Game, field, value);
        }

        /// <summary>
        /// Reads a private field, or an auto-property's backing field, of the object.
        /// </summary>
        public static T Get<T>(object target, string field)
        {
            return (T)Field(target, field).GetValue(target);
        }

        public static void Set(object target, string field, object value)
        {
            Field(target, field).SetValue(target, value);
        }

        private static FieldInfo Field(object target, string field)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo info = type.GetField(field, Members) ?? type.GetField("<" + field + ">k__BackingField", Members);
                if (info != null)
                    return info;
            }

            throw new MissingFieldException(target.GetType().Name, field);
        }

        public void Dispose()
        {
            keys.Clear();
            Game.Dispose();
            Guide.IsTrialMode = true;
        }
    }

    /// <summary>
    /// A Random that always answers the lowest value asked for, so a board deals only plain blue
    /// orbs and never spends its enemy bar.
    /// </summary>
    internal sealed class LowestRandom : Random
    {
        public override int Next(int minValue, int maxValue)
        {
            return minValue;
        }
    }
}
