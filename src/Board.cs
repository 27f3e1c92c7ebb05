using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace BopNPopWin
 
{
    /// <summary>
    /// Represents an instance of the board in the game.
    /// </summary>
    public partial class Board
    {
        /// <summary>
        /// The current alignment of the stats
        /// </summary>
        public Align StatAlign { get; set; }

        /// <summary>
        /// The time elapsed since the AI last applied gravity
        /// </summary>
        private double enemyDelayTime;

        /// <summary>
        /// Whether or not the board is settled to accept updates
        /// </summary>
        private bool boardSettled = true;

        /// <summary>
        /// Stack counter to help me locate colors and score them quicker
        /// </summary>
        private Hashtable orbCounts = new Hashtable();

        /// <summary>
        /// The height of the board
        /// </summary>
        private const int boardHeight = 13;

        /// <summary>
        /// The width of the board
        /// </summary>
        private const int boardWidth = 9;

        /// <summary>
        /// The width of the small board
        /// </summary>
        private const int boardWidthSmall = 7;

        /// <summary>
        /// The height of each column's stack
        /// </summary>
        private int[] stackHeights = new int[boardWidth];

        /// <summary>
        /// The top orb of each column's stack
        /// </summary>
        private int[] stackTops = new int[boardWidth];

        /// <summary>
        /// The character's scale used for growing him
        /// </summary>
        private float characterScale = 1.25f;

        /// <summary>
        /// The character's maximum size
        /// </summary>
        private float characterScaleMax = 1.30f;

        /// <summary>
        /// The character's minimum size
        /// </summary>
        private float characterScaleMin = 0.90f;

        /// <summary>
        /// The amount to increment the character's scale
        /// </summary>
        private float characterScaleSpeed = 0.025f;

        /// <summary>
        /// The amount of time to animate the character size
        /// </summary>
        private double characterScaleTime;

        /// <summary>
        /// The total time to animate the character size
        /// </summary>
        private double characterScaleTimeTotal = 20;

        /// <summary>
        /// The maximum value for the attack meter
        /// </summary>
        public int AttackMeterValueMax = 8;

        /// <summary>
        /// The amount of pieces to rotate through the board
        /// </summary>
        private int drillCount;

        /// <summary>
        /// A flag to determine if the board has reached the top yet
        /// </summary>
        private bool boardReachedTop;

        /// <summary>
        /// A flag to determine if the player is allowed to score or not
        /// </summary>
        private bool canScore;

        /// <summary>
        /// Number of orbs that were stacked
        /// </summary>
        private int orbCount;

        /// <summary>
        /// The current 2d array of orbs that make up the board
        /// </summary>
        private Orb[,] board;

        /// <summary>
        /// The next piece in the queue
        /// </summary>
        private Orb nextPiece;

        /// <summary>
        /// The current attack meter
        /// </summary>
        public int AttackMeterValue;

        /// <summary>
        /// The x offset to align the board on the screen
        /// </summary>
        public int xOffset { get; set; }

        /// <summary>
        /// The y offset to align the board on the screen
        /// </summary>
        public int yOffset { get; set; }

        /// <summary>
        /// An array of images
        /// </summary>
        public Dictionary<string, Texture2D> Images { get; set; }

        /// <summary>
        /// A Random class instance
        /// </summary>
        private Random rand = new Random();

        /// <summary>
        /// Boolean value to determine if the attack
        /// meter is in glowing mode.
        /// </summary>
        private bool attackMeterGlowing;

        /// <summary>
        /// The amount of time to animate the glow effect
        /// </summary>
        private float glowTime;

        /// <summary>
        /// The total time to animate the glow effect
        /// </summary>
        private float glowTimeTotal = 5;

        /// <summary>
        /// The alpha color value of the glowing animation
        /// </summary>
        private float currentGlowAlpha = 1.00f;

        /// <summary>
        /// The direction of the glowing animation
        /// </summary>
        private float glowDirection = 1; 

        /// <summary>
        /// Number of total columns on board
        /// </summary>
        private int width = boardWidth;

        /// <summary>
        /// Determines if the board is small or not
        /// </summary>
        private bool isSmallBoard = false;

        /// <summary>
        /// Whether or not player is frozen from attack
        /// </summary>
        public bool AttackFrozen { get; set; }

        /// <summary>
        /// Whether or not player's movements are reversed
        /// </summary>
        public bool AttackReversed { get; set; }

        /// <summary>
        /// Whether or not player is sped up from attack
        /// </summary>
        public bool AttackSpedUp { get; set; }
        
        /// <summary>
        /// The enemy bar
        /// </summary>
        public int EnemyBar { get; set; }

        /// <summary>
        /// The current player's selected index
        /// </summary>
        public int SelectedPlayerIndex { get; set; }

        /// <summary>
        /// The name of the player
        /// </summary>
        public string PlayerName { get; set; }

        /// <summary>
        /// Whether or not the player has made a selection
        /// </summary>
        public bool PlayerSelectionMade { get; set; }

        /// <summary>
        /// The current player score
        /// </summary>
        public int PlayerScore { get; set; }

        /// <summary>
        /// The current winning amount for the player
        /// </summary>
        public int PlayerWinCount { get; set; }

        /// <summary>
        /// The current lines that the player has cleared
        /// </summary>
        public int PlayerLines { get; set; }

        /// <summary>
        /// Holds the id of the next piece
        /// </summary>
        public int NextPiece { get; set; }

        /// <summary>
        /// Holds the id of the current piece
        /// </summary>
        public int CurrentPiece { get; set; }

        /// <summary>
        /// A boolean value indicating if this player has lost the round or not
        /// </summary>
        public bool PlayerLoses { get; set; }

        /// <summary>
        /// A boolean value indicating if this player has won the round or not
        /// </summary>
        public bool PlayerWins { get; set; }

        /// <summary>
        /// The total time to animate the attack symbol
        /// </summary>
        private float attackTimeTotal = 8000;

        /// <summary>
        /// The time to animate the attack symbol
        /// </summary>
        private float attackTime;

        /// <summary>
        /// The amount of times the player has drilled
        /// </summary>
        public int TotalDrillCount { get; set; }

        /// <summary>
        /// The original delay time for the opponent's delay time
        /// </summary>
        private double attackOriginalDelayTime;

        public double EnemyDelay { get; set; }

        private Boolean vibrating;

        private float vibrationIntensity = .5f;

        private float vibrationTime;

        private float vibrationTimeTotal = 800;

        /// <summary>
        /// Whether or not this player using a controller
        /// </summary>
        public Boolean IsPlayerControlled { get; set; }

        public PlayerIndex ControllerIndex { get; set; }

        /// <summary>
        /// Whether or not to show the ready icon for this player
        /// </summary>
        public Boolean ShowReady { get; set; }

        /// <summary>
        /// Whether or not to show the go icon for this player
        /// </summary>
        public Boolean ShowGo { get; set; }

        /// <summary>
        /// A visual explosion effect on the gameBoard
        /// </summary>
        private ExplosionParticleSystem explosion;

        /// <summary>
        /// The current game instance
        /// </summary>
        private BopNPop game;

        /// <summary>
        /// Constructs a Board object
        /// </summary>
        /// <param name="game">The current game instance</param>
        public Board(BopNPop game,ref ExplosionParticleSystem explosion)
        {
            this.game = game;
            this.explosion = explosion;
            // Builds the orb grid right away, so Draw and UpdateAnimation can index it even before
            // Initialize or Start runs.
            ResetBoard();
        }

        /// <summary>
        /// Initializes the board logic
        /// </summary>
        public void Initialize()
        {
            // Falls back to a default character only when no name has been chosen; the name also
            // keys the portrait in Images, so it must match an image entry.
            if (String.IsNullOrEmpty(this.PlayerName))
            {
                this.PlayerName = "Chaz";
                this.SelectedPlayerIndex = 0;
            }

            this.StatAlign = Align.Right;
            boardSettled = true;
            this.PlayerScore = 0;
            this.PlayerWins = false;
            this.PlayerLoses = false;
            // Resets wins and lines to zero, so calling this between rounds clears the whole
            // match; ResetBoard leaves these counters alone.
            this.PlayerWinCount = 0;
            this.PlayerLines = 0;
            NextPiece = 0;
            this.xOffset = 0;
            this.yOffset = 0;
            this.EnemyBar = 0;
            this.PlayerSelectionMade = false;
            this.ShowReady = false;
            this.ShowGo = false;
        }

        /// <summary>
        /// Lets the game start
        /// </summary>
        public void Start()
        {
            // The order matters: GetNextPiece fills NextPiece, and DropNextPiece then places it
            // and queues a fresh one. Dropping first would place whatever NextPiece held before.
            GetNextPiece();
            DropNextPiece();
        }

        /// <summary>
        /// Attack method to add lines to this board
        /// </summary>
        public void AttackAddLines()
        {
            VibrateController();
            AddLine();
            AddLine();
        }

        /// <summary>
        /// Attack method to remove lines from this board
        /// </summary>
        public void AttackRemoveLines()
        {
            VibrateController();
            int removeLineCount = 2;
            boardSettled = false;

            // Clears rows 11 and 10, the two lowest playable rows, because row 12 is the solid
            // floor of -1 tracers. The outer columns are wall tracers too, so only the playable
            // columns between them are cleared.
            for (int i = 11; i > 11 - removeLineCount; i--)
            {
                for (int j = 1; j < width - 1; j++)
                {
                    board[i, j].Value = 0;
                }
            }

            // Runs gravity until the board reports settled, so the orbs above the cleared rows
            // fall before the next frame. If ApplyGravity never sets boardSettled to true, this
            // loop never ends.
            while (!boardSettled)
            {
                ApplyGravity();
            }
        }

        /// <summary>
        /// Attack method to reverse this player's controls
        /// </summary>
        public void AttackReverseControls()
        {
            VibrateController();
            attackTime = 0;
            AttackReversed = true;
        }

        /// <summary>
        /// Attack method to freeze this player's controls
        /// </summary>
        public void AttackFreezeControls()
        {
            VibrateController();
            attackTime = 0;
            AttackFrozen = true;
        }

        /// <summary>
        /// Attack method to speed up the enemy
        /// </summary>
        public void AttackSpeedUp()
        {
            VibrateController();
            attackTime = 0;
            // Saves the delay before halving it so UpdateAnimation can restore it. A second
            // speed-up while one is still active keeps the delay saved by the first.
            if (!AttackSpedUp)
                attackOriginalDelayTime = EnemyDelay;
            AttackSpedUp = true;
            // Example: a delay of 400 ms becomes 200 ms, so the AI forces gravity twice as often.
            EnemyDelay /= 2;
        }

        /// <summary>
        /// Updates all animations for this board
        /// </summary>
        /// <param name="gameTime">The current GameTime</param>
        public void UpdateAnimation(GameTime gameTime)
        {
            if (this.AttackFrozen || this.AttackSpedUp || this.AttackReversed)
            {
                // A single timer is shared by freeze, reverse and speed-up. Each new attack sets
                // it back to zero, and when it expires all three effects end together.
                attackTime += gameTime.ElapsedGameTime.Milliseconds;

                // attackTimeTotal is 8000, so any attack lasts about eight seconds after the
                // latest one landed.
                if (attackTime >= attackTimeTotal)
                {
                    if (this.AttackSpedUp)
                        this.EnemyDelay = attackOriginalDelayTime;

                    this.AttackFrozen = false;
                    this.AttackSpedUp = false;
                    this.AttackReversed = false;
                    game.item3Sound.Play();
                }
            }

            if (vibrating)
            {
                vibrationTime += gameTime.ElapsedGameTime.Milliseconds;

                if (vibrationTime >= vibrationTimeTotal)
                {
                    vibrating = false;
                    // Stops the rumble after about 800 ms. If this is skipped, the pad keeps
                    // vibrating, because SetVibration stays in effect until it is changed.
                    GamePad.SetVibration(ControllerIndex, 0, 0);
                }
            }

            if (AttackMeterValue >= AttackMeterValueMax)
                attackMeterGlowing = true;
            else
                attackMeterGlowing = false;

            if (attackMeterGlowing)
            {
                glowTime += gameTime.ElapsedGameTime.Milliseconds;

                if (glowTime >= glowTimeTotal)
                {
                    // The glow alpha steps by 0.03 roughly every 5 ms, reversing at 1 and at 0. It
                    // can slightly overshoot either bound before it flips direction.
                    currentGlowAlpha += (.03f * glowDirection);

                    if (currentGlowAlpha >= 1.0f && glowDirection == 1)
                        glowDirection = -1;
                    else if (currentGlowAlpha <= 0.0f && glowDirection == -1)
                        glowDirection = 1;

                    glowTime = 0;
                }
            }

            nextPiece.Update(gameTime);

            for (int i = 0; i < boardHeight; i++)
            {
                for (int j = 0; j < width; j++)
                {
                    // Skips empty cells and the -1 wall and floor tracers, so only real orbs
                    // animate.
                    if (board[i, j].Value > 0)
                    {
                        board[i, j].Update(gameTime);
                    }
                }
            }
        }

        /// <summary>
        /// Updates the main game logic for this board
        /// </summary>
        /// <param name="gameTime">The current GameTime</param>
        /// <param name="gameMode">The current game mode</param>
        /// <param name="winTime">The current time elapsed from winning</param>
        /// <param name="acceptingInput">Flag to indicate whether or not the game is accepting input</param>
        public void Update(GameTime gameTime, GameMode gameMode, ref double winTime, ref bool acceptingInput)
        {
            // The board logic freezes once the round is decided or while the Ready or Go banner is
            // showing.
            if (!PlayerWins && !PlayerLoses && !ShowReady && !ShowGo)
            {
                ApplyGravity();
                if (boardSettled)
                {
                    DropNextPiece();
                }

                if (gameMode == GameMode.Traditional)
                {
                    // With a pending enemy bar, each frame has about a 2.5% chance (draws 976 to
                    // 999 out of 1 to 999) to spend one segment as an added line.
                    if (EnemyBar > 0 && rand.Next(1, 1000) > 975)
                    {
                        EnemyBar -= 1;
                        AddLine();
                    }

                    // A bar reaching exactly 12 counts as a win in classic mode. Since the check
                    // is for equality, a bar that jumps past 12 does not trigger it.
                    if (EnemyBar == 12)
                    {
                        PlayerWins = true;
                        PlayerWinCount += 1;
                        game.item5Sound.Play();
                        winTime = 0;
                        // Regenerates the preview piece so the board shows a fresh one after the
                        // round ends.
                        GetNextPiece();
                        acceptingInput = false;
                    }
                }

                //Check lose condition
                if (boardReachedTop)
                {
                    PlayerLoses = true;
                    boardReachedTop = false;
                    winTime = 0;
                    GetNextPiece();
                    // In party mode other boards keep playing, so input stays enabled when a
                    // single player loses.
                    if (gameMode != GameMode.PartyMode)
                        acceptingInput = false;
                }
            }
        }

        /// <summary>
        /// Updates the main AI game logic for this board
        /// </summary>
        /// <param name="gameTime">The current GameTime</param>
        public void UpdateAI(GameTime gameTime)
        {
            if (!ShowReady && !ShowGo)
            {
                int ballColumn = GetCurrentBallColumn();
                int bestColumn = 1;
                int lowestHeightSoFar = boardHeight;


                // Skips the first and last entries, which are the wall columns. The column with
                // the lowest stack wins, and on a tie the leftmost one is kept.
                for (int i = 1; i < stackHeights.Length - 1; i++)
                {
                    if (stackHeights[i] < lowestHeightSoFar)
                    {
                        bestColumn = i;
                        lowestHeightSoFar = stackHeights[i];
                    }
                }

                // A column whose top orb matches the current piece, either by id or as the id
                // minus 10, overrides the lowest column. The first match from the left is used.
                for (int i = 0; i < stackTops.Length; i++)
                {
                    if (stackTops[i] == CurrentPiece || stackTops[i] == CurrentPiece - 10)
                    {
                        bestColumn = i;
                        break;
                    }
                }

                enemyDelayTime += gameTime.ElapsedGameTime.Milliseconds;

                // Moves at most one column per update toward the target. A frozen AI still falls,
                // but it cannot steer.
                if (bestColumn < ballColumn && !AttackFrozen)
                    MoveLeft();
                else if (bestColumn > ballColumn && !AttackFrozen)
                    MoveRight();

                // The AI forces gravity on its own timer, EnemyDelay, which AttackSpeedUp halves.
                if (enemyDelayTime >= this.EnemyDelay)
                {
                    ApplyGravity();
                    enemyDelayTime = 0;
                }
            }
        }

        /// <summary>
        /// Render method to display this board and basic logic based on game mode
        /// </summary>
        /// <param name="gameTime">The current GameTime</param>
        /// <param name="gameMode">The current game mode</param>
        /// <param name="spriteBatch">An XNA SpriteBatch object.</param>
        /// <param name="font">A SpriteFont object.</param>
        public void Draw(GameTime gameTime, GameMode gameMode, ref SpriteBatch spriteBatch, ref SpriteFont font)
        {
            //Draw board
            if (!isSmallBoard)
            {
                if (gameMode == GameMode.BattleMode)
                    spriteBatch.Draw(Images["BoardBattle"], new Rectangle(xOffset - 1 + 48, yOffset, 338, 600), Color.White);
                else
                    spriteBatch.Draw(Images["Board"], new Rectangle(xOffset - 1 + 48, yOffset, 338, 578), Color.White);
            }
            else
            {
                spriteBatch.Draw(Images["BoardSmall"], new Rectangle(xOffset - 1 + 48, yOffset, 274, 600), Color.White);
            }

            if (!this.IsPlayerControlled)
            {
                spriteBatch.DrawString(font, "Press    to join!", new Vector2(xOffset + 48, yOffset - 28), Color.White, 0, new Vector2(0, 0), 0.65f, SpriteEffects.None, 0.5f);
                spriteBatch.Draw(Images["ButtonA"], new Rectangle(xOffset + 100, yOffset - 32, 32, 32), Color.White);
            }

            int x;
            int y;

            if (gameMode == GameMode.Traditional)
            {
                //Draw enemy bar
                spriteBatch.Draw(Images["EnemyBar"], new Rectangle(xOffset - 1 - 32, yOffset, 40, 578), Color.White);

                //Draw score board
                spriteBatch.Draw(Images["ScoreBoard"], new Rectangle(775, yOffset, 205, 578), Color.White);

                //Draw the enemy bar segments
                DrawEnemyBar(ref spriteBatch);

                //Draw player
                spriteBatch.Draw(Images[PlayerName], new Rectangle(815, 103, 131, 136), Color.White);
                spriteBatch.Draw(nextPiece.GetImage(), new Vector2(830, 100), null, Color.White, 0, new Vector2(24, 24), this.characterScale, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, Strings.Character, new Vector2(879, 268), Color.White, 0, font.MeasureString(Strings.Character) / 2, 1, SpriteEffects.None, 0.5f);
                spriteBatch.DrawString(font, this.PlayerName, new Vector2(879, 321), Color.White, 0, font.MeasureString(this.PlayerName) / 2, 1, SpriteEffects.None, 0.5f);
                spriteBatch.DrawString(font, Strings.Score, new Vector2(879, 374), Color.White, 0, font.MeasureString(Strings.Score) / 2, 1, SpriteEffects.None, 0.5f);
                spriteBatch.DrawString(font, this.PlayerScore.ToString(), new Vector2(879, 427), Color.White, 0, font.MeasureString(this.PlayerScore.ToString()) / 2, 1, SpriteEffects.None, 0.5f);
                spriteBatch.DrawString(font, Strings.Wins, new Vector2(879, 478), Color.White, 0, font.MeasureString(Strings.Wins) / 2, 1, SpriteEffects.None, 0.5f);
                spriteBatch.DrawString(font, this.PlayerWinCount.ToString(), new Vector2(879, 530), Color.White, 0, font.MeasureString(this.PlayerWinCount.ToString()) / 2, 1, SpriteEffects.None, 0.5f);
                spriteBatch.DrawString(font, Strings.Lines, new Vector2(879, 583), Color.White, 0, font.MeasureString(Strings.Lines) / 2, 1, SpriteEffects.None, 0.5f);
                spriteBatch.DrawString(font, this.PlayerLines.ToString(), new Vector2(879, 636), Color.White, 0, font.MeasureString(this.PlayerLines.ToString()) / 2, 1, SpriteEffects.None, 0.5f);
            }
            else if (gameMode == GameMode.BattleMode)
            {
                int statX = xOffset - 1 + 400;

                // With left alignment the score panel is placed to the left of the board, and the
                // portrait is mirrored further down.
                if (StatAlign == Align.Left)
                    statX = xOffset - 1 - 175;

                //Draw score board
                spriteBatch.Draw(Images["ScoreBoard"], new Rectangle(statX, yOffset, 205, 578), Color.White);

                //Draw player
                if (StatAlign != Align.Left)
                {
                    spriteBatch.Draw(Images[PlayerName], new Rectangle(statX + 35, yOffset + 23, 131, 136), Color.White);
                    spriteBatch.Draw(nextPiece.GetImage(), new Vector2(statX + 50, yOffset + 19), null, Color.White, 0, new Vector2(24, 24), this.characterScale, SpriteEffects.None, 0);
                }
                else
                {
                    spriteBatch.Draw(Images[PlayerName], new Rectangle(statX + 35, yOffset + 23, 131, 136), null, Color.White, 0, new Vector2(0, 0), SpriteEffects.FlipHorizontally, 0);
                    spriteBatch.Draw(nextPiece.GetImage(), new Vector2(statX + 150, yOffset + 19), null, Color.White, 0, new Vector2(24, 24), this.characterScale, SpriteEffects.None, 0);
                }

                spriteBatch.DrawString(font, Strings.Character, new Vector2(statX + 102, 268), Color.White, 0, font.MeasureString(Strings.Character) / 2, 1, SpriteEffects.None, 0.5f);
                spriteBatch.DrawString(font, this.PlayerName, new Vector2(statX + 102, 321), Color.White, 0, font.MeasureString(this.PlayerName) / 2, 1, SpriteEffects.None, 0.5f);
                spriteBatch.DrawString(font, Strings.Score, new Vector2(statX + 102, 374), Color.White, 0, font.MeasureString(Strings.Score) / 2, 1, SpriteEffects.None, 0.5f);
                spriteBatch.DrawString(font, this.PlayerScore.ToString(), new Vector2(statX + 102, 427), Color.White, 0, font.MeasureString(this.PlayerScore.ToString()) / 2, 1, SpriteEffects.None, 0.5f);
                spriteBatch.DrawString(font, Strings.Wins, new Vector2(statX + 102, 478), Color.White, 0, font.MeasureString(Strings.Wins) / 2, 1, SpriteEffects.None, 0.5f);
                spriteBatch.DrawString(font, this.PlayerWinCount.ToString(), new Vector2(statX + 102, 530), Color.White, 0, font.MeasureString(this.PlayerWinCount.ToString()) / 2, 1, SpriteEffects.None, 0.5f);
                spriteBatch.DrawString(font, Strings.Lines, new Vector2(statX + 102, 583), Color.White, 0, font.MeasureString(Strings.Lines) / 2, 1, SpriteEffects.None, 0.5f);
                spriteBatch.DrawString(font, this.PlayerLines.ToString(), new Vector2(statX + 102, 636), Color.White, 0, font.MeasureString(this.PlayerLines.ToString()) / 2, 1, SpriteEffects.None, 0.5f);

                //Draw attack meter
                int meterWidth = (int)(336 * ((double)AttackMeterValue / AttackMeterValueMax));

                if (attackMeterGlowing)
                    spriteBatch.Draw(Images["AttackMeterGlow"], new Rectangle(xOffset + 48 - 32, yOffset + 578 - 27, 400, 75), new Color(1f, 1f, 1f, currentGlowAlpha));

                spriteBatch.Draw(Images["AttackMeter"], new Rectangle(xOffset + 48, yOffset + 578, meterWidth, 21), new Rectangle(0, 0, meterWidth, 21), Color.White);
            }
            else if (gameMode == GameMode.PartyMode)
            {
                x = xOffset + 274;
                spriteBatch.Draw(nextPiece.GetImage(), new Rectangle(x + 16, yOffset + 10, 28, 28), Color.White);
                string winDisplay = Strings.Wins + " " + this.PlayerWinCount;
                string scoreDisplay = Strings.Score + " " + this.PlayerScore;
                spriteBatch.DrawString(font, winDisplay, new Vector2(x + 45, yOffset + 50), Color.White, MathHelper.ToRadians(90), new Vector2(0, 0), 0.85f, SpriteEffects.None, 0.5f);
                spriteBatch.DrawString(font, scoreDisplay, new Vector2(x + 45, yOffset + 300), Color.White, MathHelper.ToRadians(90), new Vector2(0, 0), .85f, SpriteEffects.None, 0.5f);

                //Draw attack meter
                int meterWidth = (int)(272 * ((double)AttackMeterValue / AttackMeterValueMax));

                if (attackMeterGlowing)
                    spriteBatch.Draw(Images["AttackMeterGlow"], new Rectangle(xOffset + 48 - 32, yOffset + 578 - 27, 334, 75), new Color(1f, 1f, 1f, currentGlowAlpha));

                spriteBatch.Draw(Images["AttackMeterSmall"], new Rectangle(xOffset + 48, yOffset + 578, meterWidth, 21), new Rectangle(0, 0, meterWidth, 21), Color.White);
            }


            x = xOffset;
            y = yOffset;

            //Draw Orbs
            for (int i = 0; i < 12; i++)
            {
                for (int j = 0; j < width; j++)
                {
                    if (board[i, j].Value > 0)
                    {
                        spriteBatch.Draw(board[i, j].GetImage(), new Rectangle(x, y, 48, 48), Color.White);
                    }

                    x += 48;
                }

                x = xOffset;
                y += 48;
            }

            //Player wins display
            if (this.PlayerWins)
            {
                if (gameMode != GameMode.PartyMode)
                    spriteBatch.Draw(Images["YouWin"], new Rectangle(xOffset + 48 + 5, yOffset + 30, 330, 170), Color.White);
                else
                    spriteBatch.Draw(Images["YouWin"], new Rectangle(xOffset + 48 + 5, yOffset + 30, 230, 100), Color.White);
            }
            else if (this.PlayerLoses)
            {
                if (gameMode != GameMode.PartyMode)
                    spriteBatch.Draw(Images["YouLose"], new Rectangle(xOffset + 48 + 5, yOffset + 30, 330, 170), Color.White);
                else
                    spriteBatch.Draw(Images["YouLose"], new Rectangle(xOffset + 48 + 5, yOffset + 30, 230, 100), Color.White);
            }

            //Draw ready
            if (this.ShowReady)
            {
                if (gameMode != GameMode.PartyMode)
                    spriteBatch.Draw(Images["Ready"], new Rectangle(xOffset + 48 + 5, yOffset + 30, 330, 170), Color.White);
                else
                    spriteBatch.Draw(Images["Ready"], new Rectangle(xOffset + 48 + 5, yOffset + 30, 230, 100), Color.White);
            }
            else if (this.ShowGo)
            {
                if (gameMode != GameMode.PartyMode)
                    spriteBatch.Draw(Images["Go"], new Rectangle(xOffset + 48 + 5, yOffset + 30, 330, 170), Color.White);
                else
                    spriteBatch.Draw(Images["Go"], new Rectangle(xOffset + 48 + 5, yOffset + 30, 230, 100), Color.White);
            }
        }

        /// <summary>
        /// Gets the current column that the ball is falling
        /// </summary>
        /// <returns>An integer value of the column in the array.</returns>
        public int GetCurrentBallColumn()
        {
            // Returns the first cell from the top that holds an orb with empty space directly
            // below it. This is taken to be the falling ball; it can also match an unsettled stack
            // orb.
            for (int i = 0; i < 12; i++)
            {
                for (int j = 0; j < width; j++)
                {
                    // i + 1 is at most 12, which is the floor row, so the index stays inside the
                    // board.
                    if (board[i, j].Value > 0 && board[i + 1, j].Value == 0)
                    {
                        return j;
                    }
                }
            }

            // The fallback of 1 is the first playable column, used when nothing is falling.
            return 1;
        }

        /// <summary>
        /// Drops the next queued up piece onto the board
        /// </summary>
        public void DropNextPiece()
        {
            CurrentPiece = NextPiece;
            // Spawns the piece in the top row, centre column. Example: a width of 9 gives column
            // 4; a width of 7 gives column 3.
            board[0, (width - 1) / 2].Value = CurrentPiece;
            GetNextPiece();
            canScore = true;
        }

        /// <summary>
        /// Generates the next queued up piece of the board
        /// </summary>
        public void GetNextPiece()
        {
            // Once orbs are on the board, about 21% of pieces (draws 79 to 99) are special ones,
            // with ids 11 to 15.
            if (rand.Next(0, 100) > 78 && orbCount > 0)
            {
                NextPiece = rand.Next( 11 , 16);

                if( rand.Next(0,100) < 90)
                {
                    // Rerolls until the colour matching the special piece, its id minus 10, has a
                    // count in orbCounts. This relies on orbCount > 0 meaning some colour is
                    // counted; otherwise the loop never exits.
                    while( !OrbExists( NextPiece - 10 ) )
                    {
                        NextPiece = rand.Next(11, 16);
                    }
                }
                else
                {
                    // About 10% of special draws become the piece with id 99 instead of a coloured
                    // one.
                    NextPiece = 99;
                }
            }
            else
            {
                // An ordinary orb, colour 1 to 5.
                NextPiece = rand.Next(1, 6);
            }

            // The preview Orb object must be rebuilt every time NextPiece changes, because Draw
            // and UpdateAnimation read the object, not the id.
            nextPiece = new Orb(game, NextPiece);
        }

        /// <summary>
        /// Sets the board to its normal width
        /// </summary>
        public void SetBoardSizeNormal()
        {
            // This does not rebuild the grid. ResetBoard must follow it so the grid matches the
            // new width.
            width = boardWidth;
            stackHeights = new int[boardWidth];
            stackTops = new int[boardWidth];

            isSmallBoard = false;
        }


        public void SetBoardSizeSmall()
        {
            width = boardWidthSmall;
            stackHeights = new int[boardWidthSmall];
            stackTops = new int[boardWidthSmall];

            isSmallBoard = true;
        }
        
        public void ResetBoard()
        {
            this.AttackFrozen = false;
            this.AttackSpedUp = false;
            this.AttackReversed = false;

            boardReachedTop = false;
            this.TotalDrillCount = 0;

            // This local variable shadows the width field. It is derived from isSmallBoard so the
            // grid matches the size set by SetBoardSize*.
            int width = boardWidth;

            if (isSmallBoard)
            {
                width = boardWidthSmall;
            }

            board = new Orb[boardHeight, width];

            for (int i = 0; i < boardHeight; i++)
            {
                for (int j = 0; j < width; j++)
                {
                    int tracer = 0;

                    // -1 marks the wall columns and the bottom row as solid, which lets the AI and
                    // gravity run into edges instead of out-of-range indices.
                    if (j == 0 || j == width -1 || i == 12)
                        tracer = -1;

                    board[i, j] = new Orb(game, tracer);
                }
            }

            orbCount = 0;
            GetNextPiece();
        }

        /// <summary>
        /// Vibrates the controller if its supported.
        /// </summary>
        public void VibrateController()
        {
            if (this.IsPlayerControlled)
            {
                vibrating = true;
                vibrationTime = 0;
                GamePad.SetVibration(ControllerIndex, vibrationIntensity, vibrationIntensity);
            }
        }

        private void DrillDown(int i, int j, int orbId, ref int count)
        {
            // Recursively clears a vertical run of one colour downward from (i, j). Each orb
            // cleared adds 75 points and one attack charge, which is capped at the maximum.
            count += 1;
            board[i, j].Value = 0;

            this.PlayerScore += 75;

            float rotationAmount = 0;
            float xAccKey = 0;
            float yAccKey = 0;

            // Each colour id gets its own particle motion; any other id leaves all three values at
            // zero.
            switch (orbId)
            {
                case 1:
                    yAccKey = 1;
                    break;
                case 2:
                    xAccKey = 1;
                    break;
                case 3:
                    rotationAmount = 1;
                    break;
                case 4:
                    rotationAmount = 1;
                    xAccKey = 1;
                    break;
                case 5:
                    rotationAmount = 1;
                    yAccKey = 1;
                    break;
            }

            this.explosion.AddParticles(new Vector2(xOffset + (j * 48) + 24, yOffset + (i * 48) + 24), rotationAmount, xAccKey, yAccKey);
            this.AttackMeterValue += 1;

            if (this.AttackMeterValue > AttackMeterValueMax)
                this.AttackMeterValue = AttackMeterValueMax;

            // Stops at the floor row, since -1 never equals a valid orbId. Because of that, i + 1
            // never goes past row 12.
            if (board[i + 1, j] != null && board[i + 1, j].Value == orbId)
            {
                DrillDown(i + 1, j, orbId, ref count);
            }
        }

        /// <summary>
        /// Moves every orb that has an empty cell below it down one row. The rows are walked from
        /// the bottom up, so each orb falls at most one row a call. When nothing moves, the board
        /// has come to rest: the piece dropped last resolves, the stack counts are brought up to
        /// date and the board is settled.
        /// </summary>
        public void ApplyGravity()
        {
            bool moved = false;

            // Row 11 rests on the floor row, so the first row that can fall is 10.
            for (int i = boardHeight - 3; i >= 0; i--)
            {
                for (int j = 1; j < width - 1; j++)
                {
                    if (board[i, j].Value > 0 && board[i + 1, j].Value == 0)
                    {
                        board[i, j].Swap(ref board[i + 1, j]);
                        moved = true;
                    }
                }
            }

            if (moved)
            {
                boardSettled = false;
                return;
            }

            // The special piece resolves once per dropped piece, when it first comes to rest.
            if (canScore)
            {
                ResolveSpecialPiece();
                canScore = false;
            }

            CountOrbs();

            // An orb resting in the top row means the stack has reached the top.
            for (int j = 1; j < width - 1; j++)
            {
                if (board[0, j].Value > 0)
                    boardReachedTop = true;
            }

            boardSettled = true;
        }

        /// <summary>
        /// Moves the falling piece one column to the left, if that cell is empty.
        /// </summary>
        public void MoveLeft()
        {
            MoveFallingPiece(-1);
        }

        /// <summary>
        /// Moves the falling piece one column to the right, if that cell is empty.
        /// </summary>
        public void MoveRight()
        {
            MoveFallingPiece(1);
        }

        /// <summary>
        /// Pushes every orb up one row and fills the bottom playable row with random colours. An
        /// orb pushed out of the top row means the board has reached the top.
        /// </summary>
        public void AddLine()
        {
            for (int j = 1; j < width - 1; j++)
            {
                if (board[0, j].Value > 0)
                    boardReachedTop = true;

                // Swapping each cell with the one below carries the top value down to row 11,
                // where the new colour replaces it.
                for (int i = 0; i < boardHeight - 2; i++)
                {
                    board[i, j].Swap(ref board[i + 1, j]);
                }

                board[boardHeight - 2, j].Value = rand.Next(1, 6);
            }

            CountOrbs();
        }

        /// <summary>
        /// Moves the falling piece, found as GetCurrentBallColumn finds it, one column in the
        /// given direction when the cell there is empty. Walls and orbs stop it.
        /// </summary>
        private void MoveFallingPiece(int direction)
        {
            for (int i = 0; i < boardHeight - 1; i++)
            {
                for (int j = 0; j < width; j++)
                {
                    if (board[i, j].Value > 0 && board[i + 1, j].Value == 0)
                    {
                        if (board[i, j + direction].Value == 0)
                        {
                            board[i, j].Swap(ref board[i, j + direction]);
                        }

                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Resolves a special piece that has come to rest. An activator on an orb of its colour,
        /// or the 99 piece on any colour, drills that run and is cleared. An activator with no
        /// orb of its colour below stays as a plain orb of its colour, and a 99 with no colour
        /// below is cleared.
        /// </summary>
        private void ResolveSpecialPiece()
        {
            for (int i = 0; i < boardHeight - 1; i++)
            {
                for (int j = 1; j < width - 1; j++)
                {
                    int value = board[i, j].Value;

                    if (value <= 10)
                        continue;

                    int colour = value == 99 ? board[i + 1, j].Value : value - 10;

                    if (colour >= 1 && colour <= 5 && board[i + 1, j].Value == colour)
                    {
                        drillCount = 0;
                        DrillDown(i + 1, j, colour, ref drillCount);
                        board[i, j].Value = 0;

                        this.TotalDrillCount += drillCount;
                        this.PlayerLines += 1;
                        this.EnemyBar += 1;
                        game.popSound.Play();
                    }
                    else if (value == 99)
                    {
                        board[i, j].Value = 0;
                    }
                    else
                    {
                        board[i, j].Value = colour;
                    }

                    return;
                }
            }
        }

        /// <summary>
        /// Brings the per-column stack heights and top values, the per-colour counts and their
        /// total up to date.
        /// </summary>
        private void CountOrbs()
        {
            orbCounts.Clear();
            orbCount = 0;

            for (int j = 1; j < width - 1; j++)
            {
                stackHeights[j] = 0;
                stackTops[j] = 0;

                for (int i = boardHeight - 2; i >= 0; i--)
                {
                    int value = board[i, j].Value;

                    if (value <= 0)
                        break;

                    stackHeights[j] = boardHeight - 1 - i;
                    stackTops[j] = value;

                    if (value <= 5)
                    {
                        orbCounts[value] = (orbCounts[value] == null ? 0 : (int)orbCounts[value]) + 1;
                        orbCount++;
                    }
                }
            }
        }

        /// <summary>
        /// Draws the enemy bar segments in classic game mode
        /// </summary>
        /// <param name="spriteBatch">An XNA SpriteBatch object</param>
        private void DrawEnemyBar(ref SpriteBatch spriteBatch)
        {
            int x = xOffset - 32;
            // Segments stack upward from the bottom of the 578-pixel bar, 48 pixels each. Twelve
            // segments fill 576 pixels, which is exactly the win count.
            int y = yOffset + 577 - 48;

            for (int i = 0; i < EnemyBar; i++)
            {
                spriteBatch.Draw(Images["EnemyBar_Segment"], new Rectangle(x, y, 38, 48), Color.White);
                y -= 48;
            }
        }

        /// <summary>
        /// Checks if an orb exists in its 2D array
        /// </summary>
        /// <param name="id">The orb id.</param>
        /// <returns>A boolean value on whether the orb exists or not.</returns>
        private bool OrbExists(int id)
        {
            // A missing key and a zero count both mean the colour is absent.
            if (orbCounts[id] != null && (int)orbCounts[id] > 0)
                return true;

            return false;
        }
    }
}
