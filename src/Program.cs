namespace BopNPopWin
{
    /// <summary>
    /// The main class.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            // The using block disposes the game and its resources once Run returns, whether the
            // window closed normally or Run threw.
            using (BopNPop game = new BopNPop())
            {
                game.Run();
            }
        }
    }

    #region Enumerations

    /// <summary>
    /// Represents which screen the game is currently showing
    /// </summary>
    public enum Screen
    {
        /// <summary>
        /// Company splash screen
        /// </summary>
        Opening,

        /// <summary>
        /// Title screen
        /// </summary>
        Title,

        /// <summary>
        /// Character Selection screen
        /// </summary>
        CharacterSelection,

        /// <summary>
        /// Battle Selector screen
        /// </summary>
        BattleSelector,

        /// <summary>
        /// Playing control screen
        /// </summary>
        InGame,

        /// <summary>
        /// How To Play screen
        /// </summary>
        HowToPlay,

        /// <summary>
        /// Options screen
        /// </summary>
        Options,

        /// <summary>
        /// Credits screen
        /// </summary>
        Credits,

        /// <summary>
        /// Results screen after the game has ended
        /// </summary>
        DidYouHaveFun
    }

    #region Backgrounds and attacks
    /// <summary>
    /// Which background will be used in the level.
    /// </summary>
    public enum BackgroundType
    {
        /// <summary>
        /// The order of these values does not set the stage cycle. InitializeBackground maps its
        /// counter to them through an explicit switch.
        /// </summary>
        Cloudscape,
        FutureCity,
        Grassland,
        PurpleCity
    }

    /// <summary>
    /// Different attacking types
    /// </summary>
    public enum AttackType
    {
        /// <summary>
        /// Each value names an effect that one board can send against another.
        /// </summary>
        ReverseControls,
        SpeedUp,
        FreezeControls,
        AddLines
    }
    #endregion

    /// <summary>
    /// Which type of game is being played
    /// </summary>
    public enum GameMode
    {
        /// <summary>
        /// Traditional uses one board, BattleMode uses two and PartyMode uses four, as set up by
        /// InitializeGameMode.
        /// </summary>
        Traditional,
        BattleMode,
        PartyMode
    }

    /// <summary>
    /// Whether the game is running or paused
    /// </summary>
    public enum GameState
    {
        Running,
        Paused,
        ClearingOrbs
    }

    /// <summary>
    /// Used by Menu.cs for the action each menu item runs
    /// </summary>
    public delegate void InvokeMenuItem(Microsoft.Xna.Framework.PlayerIndex playerIndex);

    /// <summary>
    /// Used by Board.cs to understand what board orientation to use
    /// </summary>
    public enum Align
    {
        /// <summary>
        /// Used for StatAlign: Top for the party boards and Left for the battle opponent placed on
        /// the right side.
        /// </summary>
        Top,
        Bottom,
        Left,
        Right
    }
    #endregion
}
