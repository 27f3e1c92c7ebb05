// Stand-in for Xbox LIVE's gamer services (sign-in, marketplace, messages, trial licence), which
// no platform here provides. It is not a working service: nobody is signed in, every Show call
// only reports on standard output that no LIVE service is here, and the game stays a trial.
using System;
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// The LIVE Guide: the trial licence and the dialogs the game opens.
    /// </summary>
    public static class Guide
    {
        /// <summary>
        /// Always true (unpaid). Only a test may set it, through InternalsVisibleTo.
        /// </summary>
        public static bool IsTrialMode { get; internal set; } = true;

        public static void ShowMarketplace(PlayerIndex player)
        {
            Report("ShowMarketplace(" + player + ")");
        }

        public static void ShowSignIn(int paneCount, bool onlineOnly)
        {
            Report("ShowSignIn(" + paneCount + ", " + onlineOnly + ")");
        }

        public static void ShowComposeMessage(PlayerIndex player, string text, IEnumerable<Gamer> recipients)
        {
            Report("ShowComposeMessage(" + player + ", \"" + text + "\", " + (recipients == null ? "null" : "recipients") + ")");
        }

        private static void Report(string call)
        {
            Console.WriteLine("Guide." + call + ": no Xbox LIVE service is here.");
        }
    }

    /// <summary>
    /// A LIVE profile. None is ever signed in here.
    /// </summary>
    public class Gamer
    {
        public static SignedInGamerCollection SignedInGamers { get; } = new SignedInGamerCollection();
    }

    /// <summary>
    /// The profiles signed in on each controller: null for every one.
    /// </summary>
    public class SignedInGamerCollection
    {
        public Gamer this[PlayerIndex player]
        {
            get { return null; }
        }
    }

    /// <summary>
    /// The component that pumps gamer services; there is nothing here for it to pump.
    /// </summary>
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game)
            : base(game)
        {
        }
    }
}
