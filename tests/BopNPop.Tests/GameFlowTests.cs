/*
 * Plays the game through a GameDriver from the title screen into each menu entry, a battle match,
 * pause, a traditional win, the How To Play pages, the credits and party mode. Keys are pressed
 * and simulated time is advanced, then private fields read by name, such as currentScreen,
 * gameMode and each board's orb array, are checked. Each test builds its own driver in a using
 * block, so its game is disposed when the test ends. The helpers keep one order: wait past the
 * splash, move the title selection down, then confirm with Enter.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace BopNPopWin.Tests
{
    /// <summary>
    /// What a player reaches from the title screen, driven with the keyboard.
    /// </summary>
    public class GameFlowTests
    {
        private static Menu TitleMenu(GameDriver driver)
        {
            // Read afresh on every call, so each assertion sees the menu as it is after the latest
            // key press.
            return driver.Get<Menu>("TitleMenu");
        }

        private static string[] MenuKeys(GameDriver driver, string menu)
        {
            // Assert.Equal compares these arrays element by element, so the tests depend on the
            // order in which MenuItems yields its keys.
            return driver.Get<Menu>(menu).MenuItems.Keys.ToArray();
        }

        /// <summary>
        /// Waits out the splash, then picks the title menu entry at the given index.
        /// </summary>
        private static void Choose(GameDriver driver, int index)
        {
            // 4.3 s passes the point where the opening test first sees the title screen, at 4.2 s.
            driver.Seconds(4.3);
            // Only moves down: if the selection already starts past index, Enter picks the current
            // entry. Choose(driver, 0) is therefore used only in the full version, whose menu
            // starts at 0; the trial menu starts at 1.
            while (TitleMenu(driver).SelectedIndex < index)
                driver.MenuPress(Keys.Down);
            driver.MenuPress(Keys.Enter);
        }

        /// <summary>
        /// Picks Battle Mode, the first character, and waits for the computer's pick and Go.
        /// </summary>
        private static Board StartBattle(GameDriver driver)
        {
            Board player1 = driver.Get<Board>("player1Board");
            // The private rand field of player one's board is replaced before the mode is chosen,
            // so the replacement is already in place when the match begins.
            GameDriver.Set(player1, "rand", new LowestRandom());
            Choose(driver, 1);
            Assert.Equal(Screen.CharacterSelection, driver.Get<Screen>("currentScreen"));
            // Enter on the character screen takes the first character without moving the
            // selection.
            driver.MenuPress(Keys.Enter);
            driver.Seconds(4);
            Assert.Equal(Screen.InGame, driver.Get<Screen>("currentScreen"));
            Assert.Equal(GameMode.BattleMode, driver.Get<GameMode>("gameMode"));
            // Another 2.8 s passes before the board is returned; the traditional test waits the
            // same 2.8 s after entering the game.
            driver.Seconds(2.8);
            return player1;
        }

        /// <summary>
        /// Returns whatever the action writes to Console.Out while it runs.
        /// </summary>
        private static string Output(Action action)
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                // Restored in finally, so later code writes to the original console even if the
                // action throws; the exception then propagates and no text is returned.
                Console.SetOut(console);
            }

            return output.ToString();
        }

        [Fact]
        public void OpensOnTheSplashThenShowsTheTitleMenu()
        {
            using (GameDriver driver = new GameDriver())
            {
                // The game starts on the Opening splash before any time passes.
                Assert.Equal(Screen.Opening, driver.Get<Screen>("currentScreen"));
                // The splash counts whole milliseconds, 16 a frame, so its 4 s last 250 frames.
                driver.Seconds(4);
                Assert.Equal(Screen.Opening, driver.Get<Screen>("currentScreen"));
                // 4.2 s in all crosses the end of the splash and shows the title with its menu.
                driver.Seconds(0.2);
                Assert.Equal(Screen.Title, driver.Get<Screen>("currentScreen"));
                Assert.True(TitleMenu(driver).Visible);

                // Escape on the title screen ends the game, seen through driver.Exited.
                driver.Press(Keys.Escape);
                Assert.True(driver.Exited);
            }
        }

        [Fact]
        public void TrialMenuLocksFullGameAndQuitAsksIfYouHadFun()
        {
            using (GameDriver driver = new GameDriver())
            {
                Assert.Equal(new[] { "Traditional", "BATTLE MODE", "Party Mode", "How To Play", "Go to Marketplace", "Tell A Friend", "Quit" }, MenuKeys(driver, "TitleMenu"));
                // The trial menu starts on BATTLE MODE at index 1, and the next line shows
                // Traditional and Party Mode as the disabled entries.
                Assert.Equal(1, TitleMenu(driver).SelectedIndex);
                Assert.Equal(new[] { "Traditional", "Party Mode" }, GameDriver.Get<System.Collections.Generic.List<string>>(TitleMenu(driver), "disabledItems"));

                // Nobody is signed in, so Go to Marketplace and Tell A Friend ask for a sign-in.
                string output = Output(() => Choose(driver, 4));
                // Index 4 in the trial list is Go to Marketplace; the guide call is printed to the
                // console, and the game stays on the title screen.
                Assert.Contains("Guide.ShowSignIn(1, True): no Xbox LIVE service is here.", output);
                Assert.Equal(Screen.Title, driver.Get<Screen>("currentScreen"));
                // Down moves from index 4 to 5, Tell A Friend, which prints the same sign-in call.
                driver.MenuPress(Keys.Down);
                output = Output(() => driver.MenuPress(Keys.Enter));
                Assert.Contains("Guide.ShowSignIn(1, True)", output);

                // Down reaches Quit at index 6; in the trial version it opens the DidYouHaveFun
                // screen instead of exiting.
                driver.MenuPress(Keys.Down);
                driver.MenuPress(Keys.Enter);
                Assert.Equal(Screen.DidYouHaveFun, driver.Get<Screen>("currentScreen"));

                // M on this screen prints a marketplace call for player One.
                output = Output(() => driver.Press(Keys.M, 1));
                Assert.Contains("Guide.ShowMarketplace(One): no Xbox LIVE service is here.", output);
                // An Enter right away leaves the game running; only an Enter after a further 3 s
                // ends it.
                driver.Press(Keys.Enter);
                Assert.False(driver.Exited);
                driver.Seconds(3);
                driver.Press(Keys.Enter);
                Assert.True(driver.Exited);
            }
        }

        [Fact]
        public void FullVersionMenuOffersEveryModeAndQuitExits()
        {
            using (GameDriver driver = new GameDriver(fullVersion: true))
            {
                // The full version lists Credits where the trial lists Go to Marketplace, and it
                // starts on index 0.
                Assert.Equal(new[] { "Traditional", "BATTLE MODE", "Party Mode", "How To Play", "Credits", "Tell A Friend", "Quit" }, MenuKeys(driver, "TitleMenu"));
                Assert.Equal(0, TitleMenu(driver).SelectedIndex);

                driver.Seconds(4.3);

                // A disabled entry stays on the title screen.
                TitleMenu(driver).DisableMenuItem("Traditional");
                driver.MenuPress(Keys.Enter);
                Assert.Equal(Screen.Title, driver.Get<Screen>("currentScreen"));

                // Up from index 0 wraps to 6, Quit, which in the full version exits at once with
                // no DidYouHaveFun screen.
                driver.MenuPress(Keys.Up);
                Assert.Equal(6, TitleMenu(driver).SelectedIndex);
                driver.MenuPress(Keys.Enter);
                Assert.True(driver.Exited);
            }
        }

        [Fact]
        public void BattleMatchIsPlayedAgainstTheComputer()
        {
            using (GameDriver driver = new GameDriver())
            {
                Board player1 = StartBattle(driver);
                Board player2 = driver.Get<Board>("player2Board");
                // The array is held by reference, so writes into board below change the live
                // board. It is indexed [row, column], and row 11 is the bottom.
                Orb[,] board = GameDriver.Get<Orb[,]>(player1, "board");

                // The piece falls from the middle column and moves with the keys.
                Assert.True(driver.Until(() => player1.GetCurrentBallColumn() == 4, 1));
                driver.Press(Keys.Left);
                Assert.Equal(3, player1.GetCurrentBallColumn());
                // The piece drops from column 3 to the bottom row and lands there as value 1.
                driver.Press(Keys.Down, 90);
                Assert.Equal(1, board[11, 3].Value);
                driver.Seconds(0.2);

                // A full attack meter attacks with Enter.
                player1.AttackMeterValue = player1.AttackMeterValueMax;
                // Score taken just before the attack, so the assertion isolates the 575 the attack
                // adds.
                int score = player1.PlayerScore;
                driver.Press(Keys.Enter);
                Assert.Equal(0, player1.AttackMeterValue);
                Assert.Equal(score + 575, player1.PlayerScore);

                // Drilled orbs push lines into the opponent's board from below.
                player1.TotalDrillCount = 5;
                driver.Seconds(0.75);
                Assert.Equal(0, player1.TotalDrillCount);
                Orb[,] opponent = GameDriver.Get<Orb[,]>(player2, "board");
                Assert.All(Enumerable.Range(1, 7), j => Assert.True(opponent[10, j].Value > 0 && opponent[11, j].Value > 0));

                // A stack that reaches the top loses, and the opponent wins the round.
                for (int i = 1; i < 12; i++)
                    for (int j = 1; j < 8; j++)
                        board[i, j].Value = 2;
                // Rows 1 to 11 are filled and row 0 is left as it was; within 3 s this makes
                // player one lose, and player two's win count goes from 0 to 1.
                Assert.True(driver.Until(() => player1.PlayerLoses, 3));
                Assert.True(player2.PlayerWins);
                Assert.Equal(1, player2.PlayerWinCount);

                // The next round starts on Ready.
                Assert.True(driver.Until(() => !player1.PlayerLoses, 3));
                // One frame after the loss flag clears, the new round shows Ready.
                driver.Frames(1);
                Assert.True(player1.ShowReady);
            }
        }

        [Fact]
        public void PauseMenuStopsTheMatchAndResumes()
        {
            using (GameDriver driver = new GameDriver())
            {
                StartBattle(driver);
                Menu pauseMenu = driver.Get<Menu>("PauseMenu");

                // P opens the pause menu and sets the game state to Paused.
                driver.Press(Keys.P);
                Assert.True(pauseMenu.Visible);
                Assert.Equal(GameState.Paused, driver.Get<GameState>("gameState"));
                Assert.Equal(new[] { "Resume", "How To Play", "Go to Marketplace", "Tell A Friend", "Main Menu" }, MenuKeys(driver, "PauseMenu"));

                // 0.6 s passes before any menu input; the second pause below waits the same time.
                driver.Seconds(0.6);
                // Back closes the pause menu and sets the state to Running again without choosing
                // an entry.
                driver.MenuPress(Keys.Back);
                Assert.False(pauseMenu.Visible);
                Assert.Equal(GameState.Running, driver.Get<GameState>("gameState"));

                driver.Press(Keys.P);
                driver.Seconds(0.6);
                // Up and then Enter land on Main Menu, the last of the five entries, which returns
                // to the title menu.
                driver.MenuPress(Keys.Up);
                driver.MenuPress(Keys.Enter);
                Assert.Equal(Screen.Title, driver.Get<Screen>("currentScreen"));
                Assert.True(TitleMenu(driver).Visible);
            }
        }

        [Fact]
        public void TraditionalModeShowsTheEnemyBarAndIsWonAtTwelve()
        {
            using (GameDriver driver = new GameDriver(fullVersion: true))
            {
                Board player1 = driver.Get<Board>("player1Board");
                GameDriver.Set(player1, "rand", new LowestRandom());
                // Index 0 is Traditional in the full version; the Enter after it picks the first
                // character.
                Choose(driver, 0);
                driver.MenuPress(Keys.Enter);
                Assert.Equal(Screen.InGame, driver.Get<Screen>("currentScreen"));
                Assert.Equal(GameMode.Traditional, driver.Get<GameMode>("gameMode"));
                driver.Seconds(2.8);

                // A blue activator that lands on blue fills one enemy bar segment: the twelfth.
                Orb[,] board = GameDriver.Get<Orb[,]>(player1, "board");
                // Every cell of rows 0 to 11 in columns 1 to 7 is cleared, so only the orb set on
                // the next line can take part.
                for (int i = 0; i < 12; i++)
                    for (int j = 1; j < 8; j++)
                        board[i, j].Value = 0;
                board[11, 2].Value = 1;
                // One segment short of the twelve the test title calls a win.
                player1.EnemyBar = 11;
                player1.NextPiece = 11;
                // NextPiece is set first so that DropNextPiece brings in piece 11; two Left
                // presses then move it over column 2, onto the single orb.
                player1.DropNextPiece();
                driver.Press(Keys.Left);
                driver.Press(Keys.Left);
                driver.Press(Keys.Down, 90);
                Assert.True(driver.Until(() => player1.PlayerWins, 1));

                Assert.Equal(12, player1.EnemyBar);
                Assert.True(player1.PlayerWins);
                Assert.Equal(1, player1.PlayerWinCount);
            }
        }

        [Fact]
        public void HowToPlayPagesOpenOnTheirPoseThenAnimateAndBurst()
        {
            using (GameDriver driver = new GameDriver())
            {
                ExplosionParticleSystem explosion = driver.Get<ExplosionParticleSystem>("explosion");
                // The free count is taken before any page runs, so a lower count later means
                // particles were taken from the pool.
                int pool = explosion.FreeParticleCount;
                Choose(driver, 3);
                Assert.Equal(Screen.HowToPlay, driver.Get<Screen>("currentScreen"));
                Assert.Equal(HowToPlayFrame.Frame1_Orbs, driver.Get<HowToPlayFrame>("currentHowToFrame"));
                Assert.Equal(HowToPlayState.Description, driver.Get<HowToPlayState>("currentHowToState"));

                // On a page's Description state, Enter starts its Animation, which sets
                // howToAnimationEnded within 3 s.
                driver.Press(Keys.Enter);
                Assert.Equal(HowToPlayState.Animation, driver.Get<HowToPlayState>("currentHowToState"));
                Assert.True(driver.Until(() => driver.Get<bool>("howToAnimationEnded"), 3));

                // Page 2 opens on its pose; its animation pops the column in bursts of particles.
                driver.Seconds(0.5);
                // Enter after the first animation opens page 2 on its Description state, and a
                // second Enter starts its animation.
                driver.Press(Keys.Enter);
                Assert.Equal(HowToPlayFrame.Frame2_Activators, driver.Get<HowToPlayFrame>("currentHowToFrame"));
                Assert.Equal(HowToPlayState.Description, driver.Get<HowToPlayState>("currentHowToState"));
                driver.Seconds(0.5);
                driver.Press(Keys.Enter);
                Assert.True(driver.Until(() => explosion.FreeParticleCount < pool, 3));

                // The particles fly out, slow down and go back to the pool within a second.
                Particle particle = GameDriver.Get<Particle[]>(explosion, "particles").First(p => p.Active);
                float speed = particle.Velocity.Length();
                driver.Seconds(0.2);
                // 0.2 s later the same particle is slower than when it was first seen active.
                Assert.True(particle.Velocity.Length() < speed);
                // Within 1.1 s every particle is back, so the free count equals the starting pool
                // again.
                Assert.True(driver.Until(() => explosion.FreeParticleCount == pool, 1.1));
            }
        }

        [Fact]
        public void CreditsScrollUntilBack()
        {
            using (GameDriver driver = new GameDriver(fullVersion: true))
            {
                // Index 4 in the full version is Credits.
                Choose(driver, 4);
                Assert.Equal(Screen.Credits, driver.Get<Screen>("currentScreen"));
                int scroll = driver.Get<int>("creditScrollY");
                driver.Seconds(1);
                // creditScrollY goes down over time, so the credits move upward on screen.
                Assert.True(driver.Get<int>("creditScrollY") < scroll);

                // Back leaves the credits for the title, with its menu visible.
                driver.Press(Keys.Back);
                Assert.Equal(Screen.Title, driver.Get<Screen>("currentScreen"));
                Assert.True(TitleMenu(driver).Visible);
            }
        }

        [Fact]
        public void PartyModeStartsFourSmallBoards()
        {
            using (GameDriver driver = new GameDriver(fullVersion: true))
            {
                Choose(driver, 2);
                // Boards three and four are set to player control on pads three and four right
                // after the mode is chosen.
                driver.Get<Board>("player3Board").IsPlayerControlled = true;
                driver.Get<Board>("player3Board").ControllerIndex = PlayerIndex.Three;
                driver.Get<Board>("player4Board").IsPlayerControlled = true;
                driver.Get<Board>("player4Board").ControllerIndex = PlayerIndex.Four;
                Assert.Equal(Screen.InGame, driver.Get<Screen>("currentScreen"));
                Assert.Equal(GameMode.PartyMode, driver.Get<GameMode>("gameMode"));

                Board player1 = driver.Get<Board>("player1Board");
                // In party mode the piece reaches column 3 within 3.5 s, and Right moves it to 4.
                Assert.True(driver.Until(() => player1.GetCurrentBallColumn() == 3, 3.5));
                driver.Press(Keys.Right);
                Assert.Equal(4, player1.GetCurrentBallColumn());
                foreach (string name in new[] { "player1Board", "player2Board", "player3Board", "player4Board" })
                    Assert.Equal(7, GameDriver.Get<Orb[,]>(driver.Get<Board>(name), "board").GetLength(1));

                // Players three and four, joined on pads three and four, are frozen and reversed
                // by attacks like the others.
                foreach (var (name, right) in new[] { ("player3Board", Keys.H), ("player4Board", Keys.L) })
                {
                    Board player = driver.Get<Board>(name);
                    int column = player.GetCurrentBallColumn();
                    player.AttackFreezeControls();
                    driver.Press(right);
                    // While frozen, the right key leaves the column unchanged.
                    Assert.Equal(column, player.GetCurrentBallColumn());
                    // The freeze is cleared by hand before reversing, so the next press tests
                    // reversal alone: right now moves one column left.
                    player.AttackFrozen = false;
                    player.AttackReverseControls();
                    driver.Press(right);
                    Assert.Equal(column - 1, player.GetCurrentBallColumn());
                }
            }
        }
    }
}
