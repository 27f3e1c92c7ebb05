/*
 * Sets up the game's host object: graphics, four player boards that share one explosion particle
 * system, gamer services, and the title and pause menus whose handlers switch screens and game
 * modes. The constructor builds the boards and registers components. Initialize then requests
 * fullscreen 1280x720, sets up party mode as the default, builds the menus, and only then calls
 * base.Initialize. Menu handlers mostly write shared fields (currentScreen, previousScreen,
 * gameState, acceptingInput and the timers), which other code in the class reads. Trial mode
 * changes which menu items exist and what they do. Most timer totals here are in milliseconds.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace BopNPopWin
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class BopNPop : Game
    {
        /// <summary>
        /// Created in the constructor, because the XNA framework needs the GraphicsDeviceManager to
        /// exist before Initialize runs.
        /// </summary>
        GraphicsDeviceManager graphics;
        public SpriteBatch spriteBatch;

        double frameTime = 0;
        double frameTimeTotal = 700;

        /// <summary>
        /// Every menu handler that changes screen sets acceptingInput to false and inputTime to 0
        /// together, so input handling starts again from a fresh timer on the new screen.
        /// </summary>
        double inputTime = 0;
        double inputTimeTotal = 85; //milliseconds.
        /// <summary>
        /// This is a longer delay than inputTimeTotal, kept apart for the character selection
        /// screen.
        /// </summary>
        double inputTimeTotalCharSelect = 125; //milliseconds.

        /// <summary>
        /// winTime counts up toward winTimeTotal; the pair is kept apart from the input and frame
        /// timers.
        /// </summary>
        double winTime = 0;
        double winTimeTotal = 2000; //milliseconds.

        bool acceptingInput = true;

        /// <summary>
        /// Seeded from the current millisecond, so only 1000 seeds are possible, and two runs
        /// started at the same millisecond value will get the same sequence.
        /// </summary>
        private System.Random rand = new Random(DateTime.Now.Millisecond);

        GameMode gameMode;

        public Dictionary<string, Texture2D> Images = new Dictionary<string, Texture2D>();

        private Texture2D imgBNPLogo,
                          imgWhiteDot,
                          imgAttackReverse,
                          imgAttackFreeze,
                          imgAttackAddLines,
                          imgAttackRemoveLines,
                          imgBG_Cloudscape00,
                                imgBG_Cloudscape01,
                                imgBG_Cloudscape02,
                                imgBG_Cloudscape03,
                                imgBG_Cloudscape04,
                                imgBG_Cloudscape05,

                          imgBG_Grassland00,
                                imgBG_Grassland01,
                                imgBG_Grassland02,
                                imgBG_Grassland03,
                                imgBG_Grassland04,
                                imgBG_Grassland05,

                          imgBG_PurpleCity00,
                                imgBG_PurpleCity01,
                                imgBG_PurpleCity02,
                          imgBG_FutureCity00,
                                imgBG_FutureCity01,
                                imgBG_FutureCity02,
                                imgBG_FutureCity03,
                                imgBG_FutureCity04,
                                imgBG_FutureCity05,
                                imgBG_FutureCity06,
                                imgBG_FutureCity07,
                                imgBG_FutureCity08,
                                imgBG_FutureCity09,
                                imgBG_FutureCity10,
                                imgBG_FutureCity11,

                          imgBlueOrb,
                          imgRedOrb,
                          imgGreenOrb,
                          imgYellowOrb,
                          imgPurpleOrb,
                          imgBlueActivator,
                          imgRedActivator,
                          imgGreenActivator,
                          imgYellowActivator,
                          imgPurpleActivator,
                          imgChaz,
                          imgPyro,
                          imgPetey,
                          imgZeffer,
                          imgLena,
                          imgAttackMeter,
                          imgAttackMeterSmall,
                          imgAttackMeterGlow,
                          imgBoard,
                          imgBoardBattle,
                          imgBoardSmall,
                          imgScoreBoard,
                          imgEnemyBar,
                          imgEnemyBar_Segment,
                          imgYouWin,
                          imgYouLose,
                          imgBlackDot,
                          imgMenu,
                          imgTitleScreen,
                          imgButtonA,
                          imgButtonB,
                          imgButtonX,
                          imgButtonY,
                          imgReady,
                          imgGo,
                          imgAlderioLogo,
                          imgAlderioLogoSmall,
                          imgBlueChecker,
                          imgRedChecker,
                          imgSelectChaz,
                          imgSelectPyro,
                          imgSelectLena,
                          imgSelectPetey,
                          imgSelectZeffer,
                          imgNameChaz,
                          imgNameLena,
                          imgNamePetey,
                          imgNamePyro,
                          imgNameZeffer,
                          imgCharChaz,
                          imgCharLena,
                          imgCharPetey,
                          imgCharPyro,
                          imgCharZeffer,
                          imgCharChazR,
                          imgCharLenaR,
                          imgCharPeteyR,
                          imgCharPyroR,
                          imgCharZefferR,
                          imgP1_off,
                          imgP1_on,
                          imgP1_current,
                          imgP2_off,
                          imgP2_on,
                          imgP2_current,
                          imgP3_off,
                          imgP3_on,
                          imgP3_current,
                          imgP4_off,
                          imgP4_on,
                          imgP4_current,
                          imgCPU_off,
                          imgCPU_on,
                          imgCPU_current,
                          imgBlue_0,
                          imgGreen_0,
                          imgRed_0,
                          imgYellow_0,
                          imgPurple_0,
                          imgTutorialWindow,
                          imgGlowBall,
                          imgGlowActivator,
                          imgGlowEnemyBar,
                          imgNotAvailable,
                          imgDidYouHaveFun;

        Song themeSong;

        /// <summary>
        /// One instance is shared by all four boards and is also registered in Components, so the
        /// framework updates and draws it once, whichever board triggers explosions.
        /// </summary>
        ExplosionParticleSystem explosion;

        Dictionary<int, Board> playerBoards = new Dictionary<int, Board>();
        /// <summary>
        /// Records where How To Play should return to: title menu entry sets Title, while the pause
        /// menu and party mode set InGame.
        /// </summary>
        Screen previousScreen = Screen.Title;

        Board player1Board;
        Board player2Board;
        Board player3Board;
        Board player4Board;

        /// <summary>
        /// startingMatch and startTime are set to true and 0 by each mode handler, so every new
        /// match starts its ready countdown from zero against readyTimeTotal.
        /// </summary>
        bool winAdded = false;
        bool startingMatch = false;
        float startTime = 0;
        float readyTimeTotal = 1000;

        public SoundEffect joinSound;
        public SoundEffect alderioSound;
        public SoundEffect yesSound;
        public SoundEffect noSound;
        public SoundEffect giggleSound;
        public SoundEffect item1Sound;
        public SoundEffect item2Sound;
        public SoundEffect item3Sound;
        public SoundEffect item4Sound;
        public SoundEffect item5Sound;
        public SoundEffect youLoseSound;
        public SoundEffect youWinSound;
        public SoundEffect popSound;

        /// <summary>
        /// This is twice readyTimeTotal (2000 vs 1000).
        /// </summary>
        private float goTimeTotal = 2000;

        GameState gameState;
        Screen currentScreen;

        /// <summary>
        /// Both menus are built by InitializeMenus, which clears them first, so running it again
        /// does not add duplicate items.
        /// </summary>
        Menu TitleMenu = new Menu();
        Menu PauseMenu = new Menu();

        float selectFlashTime = 0;
        float selectFlashTimeTotal = 75;

        /// <summary>
        /// Keyed by an int player number, not by PlayerIndex.
        /// </summary>
        Dictionary<int, string> PlayerCharacters = new Dictionary<int, string>();

        float screenDelay = 0;
        float screenDelayTotal = 200;

        /// <summary>
        /// randomizerTimeTotal starts out equal to randomizerTimeStart (10), and randomizerTimeEnd
        /// (250) is kept alongside as the far bound.
        /// </summary>
        float randomizerTime = 0;
        float randomizerTimeTotal = 10;
        float randomizerTimeStart = 10;
        float randomizerTimeEnd = 250;

        float battleSelectorDelay = 0;
        float battleSelectorDelayTotal = 500;
        float enemyDelay = 175;

        bool isNextRound = false;
        bool themeStarted = false;

        List<string> credits = new List<string>();
        /// <summary>
        /// initialCreditScrollY keeps the start value so the scroll can be reset; 700 sits near the
        /// bottom of the 720-pixel-high back buffer.
        /// </summary>
        int creditScrollY = 700;
        int initialCreditScrollY = 700;
        float creditTime = 0;
        float creditTimeTotal = 50;

        /// <summary>
        /// The glow starts fully opaque (alpha 1), with glowDirection 1 as its starting direction.
        /// </summary>
        float currentGlowAlpha = 1;
        float glowTime = 0;
        float glowTimeTotal = 5;
        float glowDirection = 1;

        /// <summary>
        /// Each mode handler replaces this list and seeds it with the controller that chose the
        /// item, so that controller is always taken first and is bound to player1Board.
        /// </summary>
        List<PlayerIndex> controllersTaken = new List<PlayerIndex>();

        /// <summary>
        /// Runs before Initialize, so the boards are built before any graphics device or content
        /// exists.
        /// </summary>
        public BopNPop()
            : base()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";

            // Built before the boards, because each board gets it by ref; a board can therefore
            // see this exact field, not a copy of the reference made later.
            explosion = new ExplosionParticleSystem(this, 40);

            // players
            player1Board = new Board(this, ref explosion);
            player2Board = new Board(this, ref explosion);
            player3Board = new Board(this, ref explosion);
            player4Board = new Board(this, ref explosion);

            Components.Add(explosion);

            // Gamer services component 
            GamerServicesComponent gamerServices = new GamerServicesComponent(this);
            // Registering gamer services is what makes the Guide and Gamer.SignedInGamers calls in
            // the menu handlers usable.
            Components.Add(gamerServices);
        }


        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            // Culture is set before InitializeMenus reads the Strings labels. The next call's bool
            // result is ignored: if no supported display mode is exactly 1280x720, the graphics
            // settings stay as they were.
            Strings.Culture = System.Globalization.CultureInfo.CurrentCulture;

            // force 720p
            InitGraphicsMode(1280, 720, true);

            // Party mode is set up as the default before any menu choice; each mode handler calls
            // InitializeGameMode again with its own mode.
            InitializeGameMode(GameMode.PartyMode);


            // Menus are built before base.Initialize, which in XNA goes on to initialize
            // components and load content.
            InitializeMenus(); 

            base.Initialize();
        }

        /// <summary>
        /// Applies a back buffer size and returns true only when it is usable. A windowed size must
        /// fit within the current desktop mode. A fullscreen size must exactly match one of the
        /// adapter's supported modes. For example, a fullscreen 1280x720 request on an adapter
        /// listing 1920x1080 and 1280x720 matches the second mode and is applied. If nothing
        /// matches, it returns false and changes nothing.
        /// </summary>
        private bool InitGraphicsMode(int iWidth, int iHeight, bool bFullScreen)
        {
            if (!bFullScreen)
            {
                if ((iWidth <= GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width)
                    && (iHeight <= GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height))
                {
                    graphics.PreferredBackBufferWidth = iWidth;
                    graphics.PreferredBackBufferHeight = iHeight;
                    graphics.IsFullScreen = bFullScreen;
                    graphics.ApplyChanges();
                    return true;
                }
            }
            else
            {
                foreach (DisplayMode displayMode in GraphicsAdapter.DefaultAdapter.SupportedDisplayModes)
                {
                    if ((displayMode.Width == iWidth) && (displayMode.Height == iHeight))
                    {
                        graphics.PreferredBackBufferWidth = iWidth;
                        graphics.PreferredBackBufferHeight = iHeight;
                        graphics.IsFullScreen = bFullScreen;
                        graphics.ApplyChanges();
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Rebuilds both menus from scratch. In trial mode, Traditional and Party Mode are added as
        /// no-op items and then disabled, so the item order stays the same. Marketplace takes the
        /// place of Credits, and Quit leads to the Did You Have Fun screen instead of exiting.
        /// </summary>
        private void InitializeMenus()
        {
            // Title
            TitleMenu.MenuItems.Clear();
            TitleMenu.ClearDisabledMenuItems();
            TitleMenu.CreatedByPlayerIndex = PlayerIndex.One;
            TitleMenu.Title = string.Empty;
            TitleMenu.Position = new Vector2(325, 80);
            TitleMenu.Initialize();
            TitleMenu.Visible = true;
            TitleMenu.MoveSound = this.popSound;

            if (Guide.IsTrialMode)
            {
                // Add Fake to make Disabled Menu Item
                TitleMenu.MenuItems.Add(Strings.Traditional, (ActivationMethod) => { });
                TitleMenu.DisableMenuItem(Strings.Traditional);
            }
            else
            {
                // Traditional and Battle Mode go to character selection first, while Party Mode
                // goes straight in game. In each case the controller that pressed the item becomes
                // player 1's controller.
                TitleMenu.MenuItems.Add(Strings.Traditional, (playerIndex) =>
                {
                    TitleMenu.Visible = false;

                    currentScreen = Screen.CharacterSelection;
                    InitializeGameMode(GameMode.Traditional);

                    controllersTaken = new List<PlayerIndex>();
                    controllersTaken.Add(playerIndex);
                    player1Board.ControllerIndex = playerIndex;

                    startingMatch = true;
                    startTime = 0;
                    gameState = GameState.Running;
                    screenDelay = 0;
                    item1Sound.Play();

                    // Input is blocked so the same button press that picked the item is not read
                    // again on the next screen.
                    acceptingInput = false;
                    inputTime = 0;
                });
            }

            TitleMenu.MenuItems.Add(Strings.BattleMode, (playerIndex) =>
            {
                TitleMenu.Visible = false;

                currentScreen = Screen.CharacterSelection;
                InitializeGameMode(GameMode.BattleMode);

                controllersTaken = new List<PlayerIndex>();
                controllersTaken.Add(playerIndex);
                player1Board.ControllerIndex = playerIndex;

                startingMatch = true;
                startTime = 0;
                gameState = GameState.Running;
                screenDelay = 0;
                item1Sound.Play();

                acceptingInput = false;
                inputTime = 0;
            });

            if (Guide.IsTrialMode)
            {
                // Add Fake to make Disabled Menu Item
                TitleMenu.MenuItems.Add(Strings.PartyMode, (ActivationMethod) => { });
                TitleMenu.DisableMenuItem(Strings.PartyMode);
            }
            else
            {
                TitleMenu.MenuItems.Add(Strings.PartyMode, (playerIndex) =>
                {
                    TitleMenu.Visible = false;

                    // Because party mode skips character selection, previousScreen is set here, so
                    // How To Play opened from pause returns to the game.
                    currentScreen = Screen.InGame;
                    previousScreen = Screen.InGame;
                    InitializeGameMode(GameMode.PartyMode);

                    controllersTaken = new List<PlayerIndex>();
                    controllersTaken.Add(playerIndex);
                    player1Board.ControllerIndex = playerIndex;

                    startingMatch = true;
                    startTime = 0;
                    gameState = GameState.Running;
                    screenDelay = 0;
                    item1Sound.Play();

                    acceptingInput = false;
                    inputTime = 0;
                });
            }

            // Resets both howToInputTime and inputTime, and records the calling controller so only
            // that pad is tracked as howToPlayerIndex.
            TitleMenu.MenuItems.Add(Strings.HowToPlay, (playerIndex) =>
            {
                TitleMenu.Visible = false;
                InitializeBackground(BackgroundType.Grassland);

                currentScreen = Screen.HowToPlay;
                currentHowToFrame = HowToPlayFrame.Frame1_Orbs;
                currentHowToState = HowToPlayState.Description;
                howToPlayerIndex = playerIndex;

                currentHowToAnimationFrame = 0;

                screenDelay = 0; // Current Screen Display Time
                acceptingInput = false;
                howToInputTime = 0;

                previousScreen = Screen.Title;
                item1Sound.Play();

                // Wait To Receive Button Inputs
                acceptingInput = false;
                inputTime = 0;
            });

            
            if (Guide.IsTrialMode)
            {
                // Marketplace needs a signed-in gamer on that controller; otherwise a one-pane,
                // online-only sign-in is shown. Exceptions are swallowed, for example when the
                // Guide is already visible.
                TitleMenu.MenuItems.Add(Strings.GoToMarketplace, (playerIndex) =>
                {
                    if (Gamer.SignedInGamers[playerIndex] != null)
                    {
                        try
                        {
                            Guide.ShowMarketplace(playerIndex);
                        }
                        catch { }
                    }
                    else
                    {
                        try
                        {
                            Guide.ShowSignIn(1, true);
                        }
                        catch { }
                    }
                });
            }
            else
            {
                // Remembers which controller opened the credits, in creditsPlayerIndex.
                TitleMenu.MenuItems.Add(Strings.Credits, (playerIndex) =>
                {
                    TitleMenu.Visible = false;

                    InitializeBackground(BackgroundType.PurpleCity);

                    currentScreen = Screen.Credits;
                    creditsPlayerIndex = playerIndex;
                    screenDelay = 0; // Current Screen Display Time
                    acceptingInput = false;
                    inputTime = 0;
                });
            }

            // The message is composed with no recipients (null), leaving the choice to the gamer;
            // the same sign-in fallback applies.
            TitleMenu.MenuItems.Add(Strings.TellAFriend, (playerIndex) =>
            {
                if (Gamer.SignedInGamers[playerIndex] != null)
                {
                    try
                    {
                        Guide.ShowComposeMessage(playerIndex, Strings.TellAFriendMessage, null);
                    }
                    catch { }
                }
                else
                {
                    try
                    {
                        Guide.ShowSignIn(1, true);
                    }
                    catch { }
                }
            });

            if (Guide.IsTrialMode)
            {
                // In trial mode, quitting does not exit. It moves to the Did You Have Fun screen,
                // timed by didYouHaveFunTime against 3000.
                TitleMenu.MenuItems.Add(Strings.Quit, (playerIndex) =>
                {
                    TitleMenu.Visible = false;

                    acceptingInput = false;
                    inputTime = 0;

                    currentScreen = Screen.DidYouHaveFun;
                });
            }
            else
            {
                TitleMenu.MenuItems.Add(Strings.Quit, (playerIndex) =>
                {
                    Exit();
                });
            }

            if (Guide.IsTrialMode)
            {
                // Index 0 (Traditional) is disabled in trial mode, so the cursor starts on index
                // 1, Battle Mode.
                TitleMenu.SelectedIndex = 1;
            }

            // Pause
            PauseMenu.MenuItems.Clear();
            // Unlike the title menu, the pause menu is not made visible here and is marked as able
            // to hide.
            PauseMenu.CanHide = true;
            PauseMenu.ClearDisabledMenuItems();
            PauseMenu.CreatedByPlayerIndex = PlayerIndex.One;
            PauseMenu.Title = "Paused";
            PauseMenu.Position = new Vector2(325, 40);
            PauseMenu.Initialize();
            PauseMenu.MoveSound = this.popSound;

            // Each pause item resumes MediaPlayer playback before its own action.
            PauseMenu.MenuItems.Add(Strings.Resume, (playerIndex) => {
                // play the theme song
                MediaPlayer.Resume();
                PauseMenu.Visible = false;
                gameState = GameState.Running;
                acceptingInput = false;
                inputTime = 0;
            });

            // Leaves PauseMenu visibility and gameState unchanged and keeps the current
            // background; previousScreen InGame sends How To Play back to the match.
            PauseMenu.MenuItems.Add(Strings.HowToPlay, (playerIndex) => {
                 MediaPlayer.Resume();

                currentScreen = Screen.HowToPlay;
                currentHowToFrame = HowToPlayFrame.Frame1_Orbs;
                currentHowToState = HowToPlayState.Description;
                currentHowToAnimationFrame = 0;
                howToPlayerIndex = playerIndex;

                screenDelay = 0; // Current Screen Display Time
                acceptingInput = false;
                howToInputTime = 0;

                previousScreen = Screen.InGame;
            });

            // In trial mode, Marketplace adds a fifth pause item; otherwise the pause menu has
            // four.
            if (Guide.IsTrialMode)
            {
                PauseMenu.MenuItems.Add(Strings.GoToMarketplace, (playerIndex) =>
                {
                    MediaPlayer.Resume();
                    if (Gamer.SignedInGamers[playerIndex] != null)
                    {
                        try
                        {
                            Guide.ShowMarketplace(playerIndex);
                        }
                        catch { }
                    }
                    else
                    {
                        try
                        {
                            Guide.ShowSignIn(1, true);
                        }
                        catch { }
                    }
                });
            }
            PauseMenu.MenuItems.Add(Strings.TellAFriend, (playerIndex) =>
            {
                MediaPlayer.Resume();
                if (Gamer.SignedInGamers[playerIndex] != null)
                {
                    try
                    {
                        Guide.ShowComposeMessage(playerIndex, Strings.TellAFriendMessage, null);
                    }
                    catch { }
                }
                else
                {
                    try
                    {
                        Guide.ShowSignIn(1, true);
                    }
                    catch { }
                }
            });
            // Sets gameState back to Running so the title screen is not left paused, restores the
            // cloudscape background and shows the title menu again.
            PauseMenu.MenuItems.Add(Strings.MainMenu, (playerIndex) =>
            {
                MediaPlayer.Resume();
                PauseMenu.Visible = false;
                gameState = GameState.Running;
                currentScreen = Screen.Title;
                InitializeBackground(BackgroundType.Cloudscape);
                TitleMenu.Visible = true;
            });

            // The trial flag is cached at the time the menus are built.
            isTrialMode = Guide.IsTrialMode;
        }

        #region Screen Transitions - Fading

        /// <summary>
        /// The title sound is due 500 into the 4000 title time; playedTitleSound makes sure it
        /// plays only once.
        /// </summary>
        float titleTime = 0;
        float titleTimeTotal = 4000;
        float titleSoundTime = 500;
        bool playedTitleSound = false;

        #region Background

        int backgroundX = 0;
        int backgroundY = 0;

        public Background background = new Background();

        /// <summary>
        /// -1 means no background has been chosen yet.
        /// </summary>
        int currentBackground = -1;
        float backScrollTime = 0;
        float backScrollTimeTotal = 10;
        #endregion

        #region Screen Transition - FadingInFromWhite
        /// <summary>
        /// If fadeValue falls by fadeValueStep per step, going from 1 to 0 takes 50 steps.
        /// </summary>
        bool FadingInFromWhite = false;
        float fadeTime = 0;
        float fadeTimeTotal = 30;
        float fadeValue = 1;
        float fadeValueStep = .02f;

        /// <summary>
        /// Restarts the white fade from full strength; it resets the same fadeValue and fadeTime
        /// that the attack fade uses.
        /// </summary>
        private void FadeInFromWhite()
        {
            FadingInFromWhite = true;
            fadeValue = 1;
            fadeTime = 0;
        }
        #endregion

        #region Screen Transition - CharacterFlyIn
        /// <summary>
        /// flyInDistance counts from 0 toward flyInDistanceMax (20), with flyInXStep and
        /// flyInDirection setting the horizontal movement.
        /// </summary>
        bool CharacterFlyingIn = false;
        float flyInTime = 0;
        float flyInTimeTotal = 50;
        int flyInDirection = 1;
        int flyInX = 0;
        int flyInY = 0;
        int flyInXStep = 1;
        int flyInDistance = 0;
        int flyInDistanceMax = 20;
        Texture2D flyInImage;

        /// <summary>
        /// Stores the image, start position and direction, and resets time and distance before
        /// raising the flag, so a second call restarts any fly-in already running.
        /// </summary>
        private void CharacterFlyIn(Texture2D characterImage, int x, int y, int direction)
        {
            flyInDirection = direction;
            flyInX = x;
            flyInY = y;
            flyInTime = 0;
            flyInImage = characterImage;
            flyInDistance = 0;

            CharacterFlyingIn = true;
        }
        #endregion

        #region Screen Transition - FadeInFromAttack
        bool FadingInFromAttack = false;
        /// <summary>
        /// Shares fadeValue and fadeTime with the white fade, so starting either fade restarts the
        /// shared counters; the image to show is kept in attackImage.
        /// </summary>
        private void FadeInFromAttack(Texture2D image)
        {
            FadingInFromAttack = true;
            fadeValue = 1;
            fadeTime = 0;
            attackImage = image;
        }

        Texture2D attackImage;
        #endregion


        #endregion Screen Transitions - Fading

        #region How To Play Screen Data

        /// <summary>
        /// Animation frames advance against howToAnimationTimeTotal, while input is gated
        /// separately by howToInputTime against howToInputTimeTotal.
        /// </summary>
        float howToAnimationTime = 0;
        float howToAnimationTimeTotal = 400;
        bool howToAnimationEnded = false;
        float howToInputTime = 0;
        float howToInputTimeTotal = 400;
        PlayerIndex howToPlayerIndex;
        bool playedHowToParticles = false;

        /// <summary>
        /// Reset to 0 by both How To Play menu entries, together with the frame and the state.
        /// </summary>
        int currentHowToAnimationFrame = 0; 

        HowToPlayFrame currentHowToFrame;
        HowToPlayState currentHowToState;
        #endregion


        /// <summary>
        /// Set by the Credits menu item to the controller that opened it.
        /// </summary>
        PlayerIndex creditsPlayerIndex;
        bool isTrialMode = false;
        float didYouHaveFunTime = 0;
        float didYouHaveFunTimeTotal = 3000;
    }
}
