/*
 * Sets up a match for the chosen game mode and picks attack targets among the four player boards.
 * InitializeGameMode records the mode, advances the background cycle, places and starts the boards
 * that the mode uses, zeroes every attack meter and refills the playerBoards map with boards 1 to
 * 4. GetRandomBoard later reads each board's PlayerLoses flag to pick a board other than the
 * attacker's. The currentBackground counter and the credits list stay on the game object between
 * calls, so each new match shows the next background and the credits are built only once.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace BopNPopWin
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class BopNPop : Microsoft.Xna.Framework.Game
    {
        // ========================================================================
        // METHODS
        // ========================================================================

        #region Attack targets

        private Board GetRandomBoard(int currentBoard)
        {
            // Counts the boards whose PlayerLoses flag is set, checking all four whatever the
            // current mode is.
            int boardsLost = 0;
            if (this.player1Board.PlayerLoses)
            {
                boardsLost++;
            }

            if (this.player2Board.PlayerLoses)
            {
                boardsLost++;
            }

            if (this.player3Board.PlayerLoses)
            {
                boardsLost++;
            }

            if (this.player4Board.PlayerLoses)
            {
                boardsLost++;
            }

            // If three of the boards lost, we need to lock it in to others
            if (boardsLost >= 3)
            {
                // With three or more boards out, player3Board is returned no matter which board is
                // attacking or whether board 3 itself has lost, and the random search below is
                // skipped.
                return this.player3Board;
            }

            // Get a random board out of player1, 2, 3, & 4
            int boardNumber = currentBoard;
            // Draws from 1 to 4 (the upper bound of Next is exclusive) until the number differs
            // from currentBoard. For example, a currentBoard of 2 draws again on 2 and stops on 1,
            // 3 or 4, while a currentBoard outside 1 to 4 leaves the loop after one draw.
            while (boardNumber == currentBoard)
            {
                boardNumber = this.rand.Next(1, 5);
            }

            // A drawn board that has already lost triggers a fresh call, which recounts the losses
            // and draws again. The result is therefore a board still playing other than
            // currentBoard, unless the three-loss rule fires first. For example, with attacker 1
            // and board 2 lost, a draw of 2 recurses until 3 or 4 comes up.
            switch (boardNumber)
            {
                case 1:
                    if (this.player1Board.PlayerLoses)
                    {
                        return GetRandomBoard(currentBoard);
                    }
                    else
                    {
                        return this.player1Board;
                    }

                case 2:
                    if (this.player2Board.PlayerLoses)
                    {
                        return GetRandomBoard(currentBoard);
                    }
                    else
                    {
                        return this.player2Board;
                    }

                case 3:
                    if (this.player3Board.PlayerLoses)
                    {
                        return GetRandomBoard(currentBoard);
                    }
                    else
                    {
                        return this.player3Board;
                    }

                case 4:
                    if (this.player4Board.PlayerLoses)
                    {
                        return GetRandomBoard(currentBoard);
                    }
                    else
                    {
                        return this.player4Board;
                    }

                // Next(1, 5) yields only 1 to 4, so this branch is a fallback that matches the
                // three-loss choice.
                default:
                    return player3Board;
            }
        }

        #endregion

        #region InitializeGameMode
        /// <summary>
        /// Initializes the game variables based on game mode selection.
        /// </summary>
        /// <param name="mode"></param>
        private void InitializeGameMode(GameMode mode)
        {
            this.gameMode = mode;
            // Emptied first because the end of this method adds keys 1 to 4 again on every call.
            playerBoards.Clear();

            // Each call moves the background on by one, so consecutive matches rotate through the
            // four scenes.
            InitializeBackground();

            // Perform the init based on gameMode.
            switch (this.gameMode)
            {
                // Sets up a single board for player 1. Boards 2 to 4 are only marked as computer
                // controlled and are not initialized or started here.
                case GameMode.Traditional:
                    this.player1Board.SetBoardSizeNormal();
                    this.player1Board.Initialize();
                    this.player1Board.xOffset = 240;
                    this.player1Board.yOffset = 80;
                    this.player1Board.IsPlayerControlled = true;

                    this.player2Board.IsPlayerControlled = false;
                    this.player3Board.IsPlayerControlled = false;
                    this.player4Board.IsPlayerControlled = false;

                    // All four meters are zeroed even though only board 1 is started in this mode.
                    this.player1Board.AttackMeterValue = 0;
                    this.player2Board.AttackMeterValue = 0;
                    this.player3Board.AttackMeterValue = 0;
                    this.player4Board.AttackMeterValue = 0;

                    // Start and then ResetBoard run after the size and position are set, for every
                    // board set up in this method.
                    this.player1Board.Start();
                    this.player1Board.ResetBoard();
                    break;

                // Sets up two boards side by side: player 1 at x 25 using the game's enemyDelay
                // setting, and computer board 2 at x 820 with a fixed delay of 150 and its stats
                // aligned left.
                case GameMode.BattleMode:
                    this.player1Board.SetBoardSizeNormal();
                    this.player1Board.Initialize();
                    this.player1Board.xOffset = 25;
                    this.player1Board.yOffset = 80;
                    this.player1Board.EnemyDelay = this.enemyDelay;
                    this.player1Board.IsPlayerControlled = true;
                    this.player3Board.IsPlayerControlled = false;
                    this.player4Board.IsPlayerControlled = false;
                    this.player1Board.Start();
                    this.player1Board.ResetBoard();

                    this.player2Board.SetBoardSizeNormal();
                    this.player2Board.Initialize();
                    this.player2Board.xOffset = 820;
                    this.player2Board.yOffset = 80;
                    this.player2Board.EnemyDelay = 150;
                    this.player2Board.IsPlayerControlled = false;
                    this.player2Board.StatAlign = Align.Left;
                    this.player2Board.Start();
                    this.player2Board.ResetBoard();

                    this.player1Board.AttackMeterValue = 0;
                    this.player2Board.AttackMeterValue = 0;
                    this.player3Board.AttackMeterValue = 0;
                    this.player4Board.AttackMeterValue = 0;
                    break;

                // Sets up four small boards in a row at x 23, 308, 595 and 881, about 286 apart,
                // with stats on top, and only board 1 player controlled. Here Initialize runs
                // before the size is set to small, the reverse of the order in the other two
                // modes.
                case GameMode.PartyMode:
                    this.player1Board.Initialize();
                    this.player1Board.xOffset = 23;
                    this.player1Board.yOffset = 80;
                    this.player1Board.EnemyDelay = 150;
                    this.player1Board.StatAlign = Align.Top;
                    this.player1Board.SetBoardSizeSmall();
                    this.player1Board.IsPlayerControlled = true;
                    this.player1Board.Start();
                    this.player1Board.ResetBoard();

                    this.player2Board.Initialize();
                    this.player2Board.xOffset = 308;
                    this.player2Board.yOffset = 80;
                    this.player2Board.EnemyDelay = 150;
                    this.player2Board.StatAlign = Align.Top;
                    this.player2Board.SetBoardSizeSmall();
                    this.player2Board.IsPlayerControlled = false;
                    this.player2Board.Start();
                    this.player2Board.ResetBoard();

                    this.player3Board.Initialize();
                    this.player3Board.xOffset = 595;
                    this.player3Board.yOffset = 80;
                    // Computer delays rise from 150 on board 2 to 175 on board 3 and 195 on board
                    // 4.
                    this.player3Board.EnemyDelay = 175;
                    this.player3Board.StatAlign = Align.Top;
                    this.player3Board.SetBoardSizeSmall();
                    this.player3Board.IsPlayerControlled = false;
                    this.player3Board.Start();
                    this.player3Board.ResetBoard();

                    this.player4Board.Initialize();
                    this.player4Board.xOffset = 881;
                    this.player4Board.yOffset = 80;
                    this.player4Board.EnemyDelay = 195;
                    this.player4Board.StatAlign = Align.Top;
                    this.player4Board.SetBoardSizeSmall();
                    this.player4Board.Start();
                    this.player4Board.IsPlayerControlled = false;
                    this.player4Board.ResetBoard();

                    this.player1Board.AttackMeterValue = 0;
                    this.player2Board.AttackMeterValue = 0;
                    this.player3Board.AttackMeterValue = 0;
                    this.player4Board.AttackMeterValue = 0;
                    break;
            }
            // All four boards are registered under keys 1 to 4 in every mode, including boards the
            // mode does not start.
            playerBoards.Add(1, this.player1Board);
            playerBoards.Add(2, this.player2Board);
            playerBoards.Add(3, this.player3Board);
            playerBoards.Add(4, this.player4Board);

        }
        #endregion

        /// <summary>
        /// Advances currentBackground through 0 to 3, wrapping at the end, and maps it to a scene.
        /// While background.Images is null it does nothing, and the counter does not move either.
        /// </summary>
        private void InitializeBackground()
        {
            if (background.Images != null)
            {
                currentBackground++;
                // For example, a counter of 3 becomes 4 here and is reset to 0, giving Cloudscape.
                if (currentBackground > 3)
                {
                    currentBackground = 0;
                }

                BackgroundType backgroundType = BackgroundType.Cloudscape;
                // The cycle order is Cloudscape, Grassland, FutureCity, PurpleCity, which is not
                // the order in which the BackgroundType enum declares them.
                switch (currentBackground)
                {
                    case 0:
                        backgroundType = BackgroundType.Cloudscape;
                        break;
                    case 1:
                        backgroundType = BackgroundType.Grassland;
                        break;
                    case 2:
                        backgroundType = BackgroundType.FutureCity;
                        break;
                    case 3:
                        backgroundType = BackgroundType.PurpleCity;
                        break;
                    default:
                        backgroundType = BackgroundType.Cloudscape;
                        break;
                }
                background.Initialize(backgroundType);
            }
        }

        /// <summary>
        /// Sets a given scene directly without touching currentBackground, so the next call of the
        /// counter-based overload continues the cycle from where it was.
        /// </summary>
        private void InitializeBackground(BackgroundType backgroundType)
        {
            if (background.Images != null)
            {
                background.Initialize(backgroundType);
            }
        }

        #region Credits
        /// Get the credits list...optimize memory
        public List<string> GetCredits()
        {
            // The list is filled only while it is empty, so later calls return the same list
            // object without adding lines again. Changes a caller makes to that list show on the
            // next call.
            if (credits.Count == 0)
            {
                credits.Add("Bop N' Pop! 360 Edition");
                credits.Add("Copyright (C) 2009, Example Games Studio");
                // Empty strings are kept as spacer lines between sections.
                credits.Add("");
                credits.Add("C O N C E P T");
                credits.Add("P R O G R A M M I N G");
                credits.Add("S O U N D");
                credits.Add("Sam Carter");
                credits.Add("");
                credits.Add("A R T W O R K");
                credits.Add("Jordan Ellis");
                credits.Add("");
                credits.Add("T E S T E R S");
                credits.Add("Dana Carter");
                credits.Add("Jordan Ellis");
                credits.Add("Pat Quinlan");
                credits.Add("Mia Rose Landry");
                credits.Add("Evan Hale");
                credits.Add("XNA Creators Club");
                credits.Add("");

                credits.Add("K I G");
                credits.Add("Glen Porter");
                credits.Add("");

                credits.Add("R I G");
                credits.Add("Pat Quinlan");
                credits.Add("");
                credits.Add("Special thanks to...");
                credits.Add("YOU, for playing!");
                credits.Add("");
                credits.Add("In Loving Memory,");
                credits.Add("Morris L. Carter");
                credits.Add("1.1.50 - 1.1.00");
            }
            return credits;
        }

        #endregion
    }
}
