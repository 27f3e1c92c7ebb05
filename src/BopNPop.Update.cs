/*
 * Advances the whole game by one frame, choosing one screen's logic through currentScreen: the
 * opening splash, a match, the title menu, character selection, the battle opponent spin, the
 * how-to guide, the credits and the exit prompt. Millisecond timers kept in fields grow each frame
 * and gate every repeating action, and each one is reset by whatever consumes it. One shared
 * acceptingInput flag is cleared by any handled press and set again by a cooldown, so it paces
 * input for all players at once. During a match each of up to four boards takes human input or
 * runs its AI, attacks and drill payouts move lines between boards, and each round's result is
 * settled once through winAdded before the boards reset after winTimeTotal. Screens hand over by
 * setting currentScreen and zeroing the timers the next screen reads.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using System;
using System.Collections.Generic;

namespace BopNPopWin
{
    public partial class BopNPop : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// The trial check, the shared timers, the fade and the Escape check run before the screen
        /// dispatch on every frame. The dispatch is an if/else chain, so only one screen's logic
        /// runs per frame. When a screen sets currentScreen partway through, the new screen's
        /// branch first runs on the next frame.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {
            // Guide.IsTrialMode can change while the game runs, so the menus are rebuilt whenever
            // it differs from the cached value. Otherwise trial-only or full-only menu entries
            // would go stale.
            if (isTrialMode != Guide.IsTrialMode)
            {
                isTrialMode = Guide.IsTrialMode;
                // The cached value is updated before the menus are rebuilt, so the rebuild happens
                // once per change and not on every frame while the mode differs.
                InitializeMenus();
            }

            // ElapsedGameTime.Milliseconds is only the millisecond component (0-999) of the
            // TimeSpan. A frame longer than a second therefore adds less than its real length to
            // these timers.
            frameTime += gameTime.ElapsedGameTime.Milliseconds;
            // inputTime, winTime and startTime grow on every screen, not only in a match. Each
            // consumer zeroes its timer before it relies on it: startTime is set to 0 wherever
            // startingMatch is set, and inputTime is zeroed with each handled move. winTime is
            // also handed by ref to every Board.Update call below.
            inputTime += gameTime.ElapsedGameTime.Milliseconds;
            winTime += gameTime.ElapsedGameTime.Milliseconds;
            startTime += gameTime.ElapsedGameTime.Milliseconds;

            // The fade only moves every fadeTimeTotal ms, by fadeValueStep each time. Both fade
            // flags are cleared together once fadeValue reaches zero or below.
            if (FadingInFromWhite || FadingInFromAttack)
            {
                // fadeTime grows only while a fade flag is set. For example, with fadeValue 1,
                // fadeValueStep 0.1 and fadeTimeTotal 20, the fade takes ten steps and ends after
                // about 200 ms.
                fadeTime += gameTime.ElapsedGameTime.Milliseconds;
                if (fadeTime >= fadeTimeTotal)
                {
                    fadeValue -= fadeValueStep;
                    // fadeTime goes back to zero rather than dropping by fadeTimeTotal, so
                    // milliseconds past the threshold are lost and each step takes at least
                    // fadeTimeTotal ms.
                    fadeTime = 0;
                }

                // This check is outside the step, so it runs on every fading frame. fadeValue
                // keeps whatever value the last step left, which can be a little below zero.
                if (fadeValue <= 0f)
                {
                    FadingInFromWhite = false;
                    FadingInFromAttack = false;
                }
            }

            // This state is read only for the Escape check. Every later check calls
            // Keyboard.GetState again, with the ControllerIndex of the board or menu concerned.
            KeyboardState input = Keyboard.GetState(PlayerIndex.One);

            // Escape on keyboard one exits from every screen, including mid-match.
            if (input.IsKeyDown(Keys.Escape)) this.Exit();

            if (currentScreen == Screen.Opening)
            {
                // titleTime grows only on the opening screen, and both the sound and the screen
                // change are timed from it.
                titleTime += gameTime.ElapsedGameTime.Milliseconds;
                // playedTitleSound latches, so the sound plays once even though titleTime stays
                // past titleSoundTime on every later opening frame.
                if (titleTime >= titleSoundTime && !playedTitleSound)
                {
                    alderioSound.Play();
                    playedTitleSound = true;
                }

                // When titleTimeTotal is reached the screen becomes Title and the cloudscape is
                // built. The theme song starts on the first Title frame, through the themeStarted
                // latch there.
                if (titleTime >= titleTimeTotal)
                {
                    currentScreen = Screen.Title;
                    InitializeBackground(BackgroundType.Cloudscape);
                }
            }
            else if (currentScreen == Screen.InGame)
            {
                // Losing window focus forces the pause menu. CreatedByPlayerIndex is left
                // unchanged here, so the menu answers whichever index last opened it.
                if (!IsActive)
                {
                    // These steps repeat on every frame while the window has no focus, so
                    // SelectedIndex stays pinned to 0 until focus comes back.
                    MediaPlayer.Pause();
                    PauseMenu.Visible = true;
                    gameState = GameState.Paused;
                    PauseMenu.SelectedIndex = 0;
                }

                // The background animates above the Running check, so it keeps moving while the
                // pause menu is open.
                background.Update(gameTime);

                // Check for pausing
                if (!PauseMenu.Visible && (Keyboard.GetState(player1Board.ControllerIndex).IsKeyDown(Keys.P) || 
                    GamePad.GetState(player1Board.ControllerIndex).Buttons.Start == ButtonState.Pressed))
                {
                    // Player one can pause with the P key or a pad's Start button. The chain takes
                    // the first board whose Start is held, so when several players press Start on
                    // the same frame the lowest board number owns the menu.
                    MediaPlayer.Pause();
                    PauseMenu.Visible = true;
                    PauseMenu.CreatedByPlayerIndex = player1Board.ControllerIndex;
                    gameState = GameState.Paused;
                    PauseMenu.SelectedIndex = 0;
                }
                else if (!PauseMenu.Visible && GamePad.GetState(player2Board.ControllerIndex).Buttons.Start == ButtonState.Pressed && player2Board.IsPlayerControlled)
                {
                    // Boards two to four pause only through a gamepad's Start button and only
                    // while a human controls them. A computer board's ControllerIndex is never
                    // read for pausing.
                    MediaPlayer.Pause();
                    PauseMenu.Visible = true;
                    PauseMenu.CreatedByPlayerIndex = player2Board.ControllerIndex;
                    gameState = GameState.Paused;
                    PauseMenu.SelectedIndex = 0;
                }
                else if (!PauseMenu.Visible && GamePad.GetState(player3Board.ControllerIndex).Buttons.Start == ButtonState.Pressed && player3Board.IsPlayerControlled)
                {
                    MediaPlayer.Pause();
                    PauseMenu.Visible = true;
                    PauseMenu.CreatedByPlayerIndex = player3Board.ControllerIndex;
                    gameState = GameState.Paused;
                    PauseMenu.SelectedIndex = 0;
                }
                else if (!PauseMenu.Visible && GamePad.GetState(player4Board.ControllerIndex).Buttons.Start == ButtonState.Pressed && player4Board.IsPlayerControlled)
                {
                    MediaPlayer.Pause();
                    PauseMenu.Visible = true;
                    PauseMenu.CreatedByPlayerIndex = player4Board.ControllerIndex;
                    gameState = GameState.Paused;
                    PauseMenu.SelectedIndex = 0;
                }

                // acceptingInput is one flag shared by every board. Any move by any player turns
                // it off, which blocks all boards until the cooldown further down turns it back on
                // after inputTimeTotal ms. No input is read during the ready/go start, while
                // paused, or once anyone has won.
                if (acceptingInput && !startingMatch && !PauseMenu.Visible &&
                    !player1Board.PlayerWins && !player2Board.PlayerWins && !player3Board.PlayerWins && !player4Board.PlayerWins)
                {
                    // Each board takes either the human branch or the AI branch, picked by
                    // IsPlayerControlled. A board that has just joined by drop-in moves over to
                    // the human branch from the next frame.
                    if (player1Board.IsPlayerControlled)
                    {
                        // A frozen board ignores every press, its own attack button included. Its
                        // meter is left alone, so an attack charged before the freeze can still be
                        // fired once the freeze ends.
                        if (!player1Board.AttackFrozen)
                        {
                            // The stick counts as left or right only past 0.4, which gives a dead
                            // zone against drift. Left, right, down and attack are exclusive, so
                            // only one action is taken per frame.
                            if (Keyboard.GetState(player1Board.ControllerIndex).IsKeyDown(Keys.Left) || GamePad.GetState(player1Board.ControllerIndex).ThumbSticks.Left.X < -0.4 || GamePad.GetState(player1Board.ControllerIndex).DPad.Left == ButtonState.Pressed)
                            {
                                // A reverse attack swaps the meaning of left and right for as long
                                // as AttackReversed is set.
                                if (!player1Board.AttackReversed) player1Board.MoveLeft();
                                else player1Board.MoveRight();
                                // The outer condition was tested once at the top, so clearing the
                                // flag here does not stop boards two to four from acting later in
                                // this same frame. It blocks all boards from the next frame until
                                // the cooldown sets the flag again.
                                acceptingInput = false;
                                inputTime = 0;
                            }
                            else if (Keyboard.GetState(player1Board.ControllerIndex).IsKeyDown(Keys.Right) || GamePad.GetState(player1Board.ControllerIndex).ThumbSticks.Left.X > 0.4 || GamePad.GetState(player1Board.ControllerIndex).DPad.Right == ButtonState.Pressed)
                            {
                                if (!player1Board.AttackReversed) player1Board.MoveRight();
                                else player1Board.MoveLeft();
                                acceptingInput = false;
                                inputTime = 0;
                            }
                            else if (Keyboard.GetState(player1Board.ControllerIndex).IsKeyDown(Keys.Down) || GamePad.GetState(player1Board.ControllerIndex).ThumbSticks.Left.Y < -0.4 || GamePad.GetState(player1Board.ControllerIndex).DPad.Down == ButtonState.Pressed)
                            {
                                // A down press calls ApplyGravity once. While the direction is
                                // held, the input cooldown sets how often it repeats.
                                player1Board.ApplyGravity();
                                acceptingInput = false;
                                inputTime = 0;
                            }
                            else if (gameMode == GameMode.BattleMode && player1Board.AttackMeterValue >= player1Board.AttackMeterValueMax &&
                                (Keyboard.GetState(player1Board.ControllerIndex).IsKeyDown(Keys.Enter) || 
                                GamePad.GetState(player1Board.ControllerIndex).Buttons.A == ButtonState.Pressed || 
                                GamePad.GetState(player1Board.ControllerIndex).Buttons.B == ButtonState.Pressed ||
                                GamePad.GetState(player1Board.ControllerIndex).Buttons.X == ButtonState.Pressed || 
                                GamePad.GetState(player1Board.ControllerIndex).Buttons.Y == ButtonState.Pressed))
                            {
                                // A fired attack adds a flat 575 to the attacker's score and
                                // empties the meter, so the meter must fill up to
                                // AttackMeterValueMax again before the next attack.
                                player1Board.PlayerScore += 575;
                                player1Board.AttackMeterValue = 0;
                                player1Board.VibrateController();

                                // The portrait image is looked up by the key "Select" followed by
                                // PlayerName, so every name in PlayerCharacters needs an entry in
                                // Images. The last argument, 1, is the positive direction, the
                                // counterpart of player two's -1.
                                CharacterFlyIn(Images[string.Format("Select{0}", player1Board.PlayerName)], -10, 10, 1);

                                // Four outcomes with equal odds. Cases 0-2 hit the rival and case
                                // 3 clears lines on the attacker's own board. Reverse only makes
                                // sense against a human, so case 0 turns into a freeze against the
                                // computer. That makes a freeze come up half the time against a
                                // CPU.
                                switch (Utilities.Random.Next(0, 4))
                                {
                                    case 0:
                                        if (player2Board.IsPlayerControlled)
                                        {
                                            // Against a human rival, case 0 reverses that rival's
                                            // left and right. The rival's own move branch checks
                                            // AttackReversed.
                                            player2Board.AttackReverseControls();
                                            FadeInFromAttack(imgAttackReverse);
                                        }
                                        else
                                        {
                                            player2Board.AttackFreezeControls();
                                            FadeInFromAttack(imgAttackFreeze);
                                        }
                                        break;
                                    case 1:
                                        player2Board.AttackFreezeControls();
                                        FadeInFromAttack(imgAttackFreeze);
                                        break;
                                    case 2:
                                        player2Board.AttackAddLines();
                                        FadeInFromAttack(imgAttackAddLines);
                                        break;
                                    case 3:
                                        // Case 3 helps the attacker rather than hurting player
                                        // two, yet it still counts as the attack and uses up the
                                        // meter.
                                        player1Board.AttackRemoveLines();
                                        FadeInFromAttack(imgAttackRemoveLines);
                                        break;
                                }
                                
                                // item4Sound plays for every outcome, and the attacker's input is
                                // then blocked for one cooldown like any other move.
                                item4Sound.Play();
                                acceptingInput = false;
                                inputTime = 0;
                            }
                            else if (gameMode == GameMode.PartyMode && player1Board.AttackMeterValue >= player1Board.AttackMeterValueMax && 
                                (Keyboard.GetState(player1Board.ControllerIndex).IsKeyDown(Keys.Enter) || 
                                    GamePad.GetState(player1Board.ControllerIndex).Buttons.A == ButtonState.Pressed || 
                                    GamePad.GetState(player1Board.ControllerIndex).Buttons.B == ButtonState.Pressed ||
                                    GamePad.GetState(player1Board.ControllerIndex).Buttons.X == ButtonState.Pressed || 
                                    GamePad.GetState(player1Board.ControllerIndex).Buttons.Y == ButtonState.Pressed))
                            {
                                // Party mode attacks do not call CharacterFlyIn, so only battle
                                // mode shows the portrait flying in.
                                player1Board.PlayerScore += 575;
                                player1Board.AttackMeterValue = 0;
                                player1Board.VibrateController();

                                // In party mode the target is picked by GetRandomBoard with the
                                // attacker's number. The same reverse-to-freeze rule applies when
                                // that board is computer driven.
                                Board victim = GetRandomBoard(1);
                                // GetRandomBoard is called before the roll, so a victim is picked
                                // even when case 3 then works on the attacker's own board.
                                switch (Utilities.Random.Next(0, 4))
                                {
                                    case 0:
                                        if (victim.IsPlayerControlled)
                                        {
                                            victim.AttackReverseControls();
                                            FadeInFromAttack(imgAttackReverse);
                                        }
                                        else
                                        {
                                            victim.AttackFreezeControls();
                                            FadeInFromAttack(imgAttackFreeze);
                                        }
                                        break;
                                    case 1:
                                        victim.AttackFreezeControls();
                                        FadeInFromAttack(imgAttackFreeze);
                                        break;
                                    case 2:
                                        victim.AttackAddLines();
                                        FadeInFromAttack(imgAttackAddLines);
                                        break;
                                    case 3:
                                        // As in battle mode, case 3 clears lines on the attacker's
                                        // board, whoever the victim was.
                                        player1Board.AttackRemoveLines();
                                        FadeInFromAttack(imgAttackRemoveLines);
                                        break;
                                }

                                item4Sound.Play();
                                acceptingInput = false;
                                inputTime = 0;
                            }
                        }
                    }
                    else
                    {
                        // The computer only plays while the game is running, so it stays still
                        // during a pause.
                        if (gameState == GameState.Running)
                            player1Board.UpdateAI(gameTime);
                    }

                    // Player two's keyboard keys are A, D and S for left, right and drop, and
                    // Space fires the attack. Each of them is read from the keyboard at player
                    // two's ControllerIndex.
                    if (player2Board.IsPlayerControlled)
                    {
                        if (!player2Board.AttackFrozen)
                        {
                            if (Keyboard.GetState(player2Board.ControllerIndex).IsKeyDown(Keys.A) || GamePad.GetState(player2Board.ControllerIndex).ThumbSticks.Left.X < -0.4 || GamePad.GetState(player2Board.ControllerIndex).DPad.Left == ButtonState.Pressed)
                            {
                                if (!player2Board.AttackReversed) player2Board.MoveLeft();
                                else player2Board.MoveRight();
                                acceptingInput = false;
                                inputTime = 0;
                            }
                            else if (Keyboard.GetState(player2Board.ControllerIndex).IsKeyDown(Keys.D) || GamePad.GetState(player2Board.ControllerIndex).ThumbSticks.Left.X > 0.4 || GamePad.GetState(player2Board.ControllerIndex).DPad.Right == ButtonState.Pressed)
                            {
                                // Under a reverse attack the right press moves left, the mirror of
                                // the left press above.
                                if (!player2Board.AttackReversed) player2Board.MoveRight();
                                else player2Board.MoveLeft();
                                acceptingInput = false;
                                inputTime = 0;
                            }
                            else if (Keyboard.GetState(player2Board.ControllerIndex).IsKeyDown(Keys.S) || GamePad.GetState(player2Board.ControllerIndex).ThumbSticks.Left.Y < -0.4 || GamePad.GetState(player2Board.ControllerIndex).DPad.Down == ButtonState.Pressed)
                            {
                                player2Board.ApplyGravity();
                                acceptingInput = false;
                                inputTime = 0;
                            }
                            else if (gameMode == GameMode.BattleMode && player2Board.AttackMeterValue >= player2Board.AttackMeterValueMax && 
                                (Keyboard.GetState(player2Board.ControllerIndex).IsKeyDown(Keys.Space) || 
                                    GamePad.GetState(player2Board.ControllerIndex).Buttons.A == ButtonState.Pressed || 
                                    GamePad.GetState(player2Board.ControllerIndex).Buttons.B == ButtonState.Pressed ||
                                    GamePad.GetState(player2Board.ControllerIndex).Buttons.X == ButtonState.Pressed || 
                                    GamePad.GetState(player2Board.ControllerIndex).Buttons.Y == ButtonState.Pressed))
                            {
                                player2Board.PlayerScore += 575;
                                player2Board.AttackMeterValue = 0;
                                // VibrateController runs for the attacker's pad before the effect
                                // lands on the rival.
                                player2Board.VibrateController();

                                // The "R" image suffix and the negative direction make player
                                // two's portrait fly in from the right side.
                                CharacterFlyIn(Images[string.Format("Select{0}R", player2Board.PlayerName)], 683, 157, -1);

                                // Unlike player one's battle attack, case 0 here reverses player
                                // one with no IsPlayerControlled check, so each of the four
                                // outcomes keeps its 25% share.
                                switch (Utilities.Random.Next(0, 4))
                                {
                                    case 0:
                                        player1Board.AttackReverseControls();
                                        FadeInFromAttack(imgAttackReverse);
                                        break;
                                    case 1:
                                        player1Board.AttackFreezeControls();
                                        FadeInFromAttack(imgAttackFreeze);
                                        break;
                                    case 2:
                                        player1Board.AttackAddLines();
                                        FadeInFromAttack(imgAttackAddLines);
                                        break;
                                    case 3:
                                        // On case 3 player two clears its own lines and player one
                                        // is left alone.
                                        player2Board.AttackRemoveLines();
                                        FadeInFromAttack(imgAttackRemoveLines);
                                        break;
                                }
                                
                                item4Sound.Play();
                                acceptingInput = false;
                                inputTime = 0;
                            }
                            else if (gameMode == GameMode.PartyMode && player2Board.AttackMeterValue >= player2Board.AttackMeterValueMax && 
                                (Keyboard.GetState(player2Board.ControllerIndex).IsKeyDown(Keys.Space) ||
                                    GamePad.GetState(player2Board.ControllerIndex).Buttons.A == ButtonState.Pressed ||
                                    GamePad.GetState(player2Board.ControllerIndex).Buttons.B == ButtonState.Pressed ||
                                    GamePad.GetState(player2Board.ControllerIndex).Buttons.X == ButtonState.Pressed ||
                                    GamePad.GetState(player2Board.ControllerIndex).Buttons.Y == ButtonState.Pressed))
                            {
                                player2Board.PlayerScore += 575;
                                player2Board.AttackMeterValue = 0;
                                // Party attacks by player two pass 2 to GetRandomBoard, the same
                                // key the drill payout uses for this board.
                                player2Board.VibrateController();

                                Board victim = GetRandomBoard(2);
                                switch (Utilities.Random.Next(0, 4))
                                {
                                    case 0:
                                        if (victim.IsPlayerControlled)
                                        {
                                            victim.AttackReverseControls();
                                            FadeInFromAttack(imgAttackReverse);
                                        }
                                        else
                                        {
                                            victim.AttackFreezeControls();
                                            FadeInFromAttack(imgAttackFreeze);
                                        }
                                        break;
                                    case 1:
                                        victim.AttackFreezeControls();
                                        FadeInFromAttack(imgAttackFreeze);
                                        break;
                                    case 2:
                                        victim.AttackAddLines();
                                        FadeInFromAttack(imgAttackAddLines);
                                        break;
                                    case 3:
                                        player2Board.AttackRemoveLines();
                                        FadeInFromAttack(imgAttackRemoveLines);
                                        break;
                                }
                                
                                item4Sound.Play();
                                acceptingInput = false;
                                inputTime = 0;
                            }
                        }
                    }
                    else
                    {
                        // A computer board moves only while the game is running. Its AI, its
                        // attack roll and the drop-in join check are all skipped while paused.
                        if (gameState == GameState.Running)
                        {
                            // In traditional mode this test fails, so board two neither moves nor
                            // takes a join.
                            if (gameMode == GameMode.BattleMode || gameMode == GameMode.PartyMode)
                            {
                                // The AI moves first, so a meter it fills this frame can be fired
                                // on this same frame if the roll comes up.
                                player2Board.UpdateAI(gameTime);

                                // A computer with a full meter attacks only when Next(0,100)
                                // returns 95-99. That is a 5% chance per frame, so it holds a
                                // charged meter for a random while instead of firing at once.
                                if (gameMode == GameMode.BattleMode && player2Board.AttackMeterValue >= player2Board.AttackMeterValueMax && Utilities.Random.Next(0, 100) > 94)
                                {
                                    // A computer attack gives the same 575 score and empties the
                                    // meter just as a human attack does.
                                    player2Board.PlayerScore += 575;
                                    player2Board.AttackMeterValue = 0;
                                    player2Board.VibrateController();

                                    // The computer's battle attack shows the same right-side
                                    // portrait fly-in as a human player two.
                                    CharacterFlyIn(Images[string.Format("Select{0}R", player2Board.PlayerName)], 683, 157, -1);

                                    switch (Utilities.Random.Next(0, 4))
                                    {
                                        case 0:
                                            player1Board.AttackReverseControls();
                                            FadeInFromAttack(imgAttackReverse);
                                            break;
                                        case 1:
                                            player1Board.AttackFreezeControls();
                                            FadeInFromAttack(imgAttackFreeze);
                                            break;
                                        case 2:
                                            player1Board.AttackAddLines();
                                            FadeInFromAttack(imgAttackAddLines);
                                            break;
                                        case 3:
                                            player2Board.AttackRemoveLines();
                                            FadeInFromAttack(imgAttackRemoveLines);
                                            break;
                                    }
                                    
                                    // The computer's attack also clears the shared acceptingInput
                                    // and zeroes inputTime, so a human player is held off for one
                                    // cooldown after each computer attack.
                                    item4Sound.Play();
                                    acceptingInput = false;
                                    inputTime = 0;
                                }
                                else if (gameMode == GameMode.PartyMode && player2Board.AttackMeterValue >= player2Board.AttackMeterValueMax && Utilities.Random.Next(0, 100) > 94)
                                {
                                    // In party mode the computer takes the same 5% roll per frame,
                                    // but it aims through GetRandomBoard and keeps the
                                    // reverse-to-freeze swap for computer victims.
                                    player2Board.PlayerScore += 575;
                                    player2Board.AttackMeterValue = 0;
                                    player2Board.VibrateController();

                                    // The victim is chosen before the roll, as with a human
                                    // attacker in party mode.
                                    Board victim = GetRandomBoard(2);
                                    switch (Utilities.Random.Next(0, 4))
                                    {
                                        case 0:
                                            if (victim.IsPlayerControlled)
                                            {
                                                victim.AttackReverseControls();
                                                FadeInFromAttack(imgAttackReverse);
                                            }
                                            else
                                            {
                                                victim.AttackFreezeControls();
                                                FadeInFromAttack(imgAttackFreeze);
                                            }
                                            break;
                                        case 1:
                                            victim.AttackFreezeControls();
                                            FadeInFromAttack(imgAttackFreeze);
                                            break;
                                        case 2:
                                            victim.AttackAddLines();
                                            FadeInFromAttack(imgAttackAddLines);
                                            break;
                                        case 3:
                                            player2Board.AttackRemoveLines();
                                            FadeInFromAttack(imgAttackRemoveLines);
                                            break;
                                    }

                                    item4Sound.Play();
                                    acceptingInput = false;
                                    inputTime = 0;
                                }

                                // Drop-in join: pressing A on a pad not already in
                                // controllersTaken hands this computer board to that pad. The list
                                // stops one pad from driving two boards, and the chain joins at
                                // most one pad per frame.
                                if (GamePad.GetState(PlayerIndex.One).Buttons.A == ButtonState.Pressed && !controllersTaken.Contains(PlayerIndex.One))
                                {
                                    // The pad goes into controllersTaken before this board turns
                                    // human, so the join chains for boards three and four, which
                                    // run later in this frame, already see it as taken.
                                    controllersTaken.Add(PlayerIndex.One);
                                    player2Board.IsPlayerControlled = true;
                                    // From now on this board reads the pad at its new
                                    // ControllerIndex for moves, attacks and pausing.
                                    player2Board.ControllerIndex = PlayerIndex.One;
                                    joinSound.Play();
                                }
                                else if (GamePad.GetState(PlayerIndex.Two).Buttons.A == ButtonState.Pressed && !controllersTaken.Contains(PlayerIndex.Two))
                                {
                                    controllersTaken.Add(PlayerIndex.Two);
                                    player2Board.IsPlayerControlled = true;
                                    player2Board.ControllerIndex = PlayerIndex.Two;
                                    // Each join plays joinSound once. The else chain lets only the
                                    // first free pad holding A take the board this frame.
                                    joinSound.Play();
                                }
                                else if (GamePad.GetState(PlayerIndex.Three).Buttons.A == ButtonState.Pressed && !controllersTaken.Contains(PlayerIndex.Three))
                                {
                                    controllersTaken.Add(PlayerIndex.Three);
                                    player2Board.IsPlayerControlled = true;
                                    player2Board.ControllerIndex = PlayerIndex.Three;
                                    joinSound.Play();
                                }
                                else if (GamePad.GetState(PlayerIndex.Four).Buttons.A == ButtonState.Pressed && !controllersTaken.Contains(PlayerIndex.Four))
                                {
                                    controllersTaken.Add(PlayerIndex.Four);
                                    player2Board.IsPlayerControlled = true;
                                    player2Board.ControllerIndex = PlayerIndex.Four;
                                    joinSound.Play();
                                }
                            }
                        }
                    }

                    // Board three's human branch has no battle mode attack, only a party mode one,
                    // so its meter can be fired in party mode only.
                    if (player3Board.IsPlayerControlled)
                    {
                        if (!player3Board.AttackFrozen)
                        {
                            // Boards three and four use the F/H/G and J/L/K keys for left, right and
                            // drop.
                            if (Keyboard.GetState(player3Board.ControllerIndex).IsKeyDown(Keys.F) || GamePad.GetState(player3Board.ControllerIndex).ThumbSticks.Left.X < -0.4 || GamePad.GetState(player3Board.ControllerIndex).DPad.Left == ButtonState.Pressed)
                            {
                                // Board three's left and right follow the same reverse rule as the
                                // first two boards.
                                if (!player3Board.AttackReversed) player3Board.MoveLeft();
                                else player3Board.MoveRight();
                                acceptingInput = false;
                                inputTime = 0;
                            }
                            else if (Keyboard.GetState(player3Board.ControllerIndex).IsKeyDown(Keys.H) || GamePad.GetState(player3Board.ControllerIndex).ThumbSticks.Left.X > 0.4 || GamePad.GetState(player3Board.ControllerIndex).DPad.Right == ButtonState.Pressed)
                            {
                                if (!player3Board.AttackReversed) player3Board.MoveRight();
                                else player3Board.MoveLeft();
                                acceptingInput = false;
                                inputTime = 0;
                            }
                            else if (Keyboard.GetState(player3Board.ControllerIndex).IsKeyDown(Keys.G) || GamePad.GetState(player3Board.ControllerIndex).ThumbSticks.Left.Y < -0.4 || GamePad.GetState(player3Board.ControllerIndex).DPad.Down == ButtonState.Pressed)
                            {
                                // G, the middle key of the F/G/H group, is board three's drop.
                                player3Board.ApplyGravity();
                                acceptingInput = false;
                                inputTime = 0;
                            }
                            else if (gameMode == GameMode.PartyMode && player3Board.AttackMeterValue >= player3Board.AttackMeterValueMax &&
                                (Keyboard.GetState(player3Board.ControllerIndex).IsKeyDown(Keys.Enter) ||
                                    GamePad.GetState(player3Board.ControllerIndex).Buttons.A == ButtonState.Pressed ||
                                    GamePad.GetState(player3Board.ControllerIndex).Buttons.B == ButtonState.Pressed ||
                                    GamePad.GetState(player3Board.ControllerIndex).Buttons.X == ButtonState.Pressed ||
                                    GamePad.GetState(player3Board.ControllerIndex).Buttons.Y == ButtonState.Pressed))
                            {
                                // Party attacks from board three use the same bonus, meter reset
                                // and vibration as the other boards.
                                player3Board.PlayerScore += 575;
                                player3Board.AttackMeterValue = 0;
                                player3Board.VibrateController();

                                // Board three passes 3 to GetRandomBoard, the key it also uses for
                                // drill payouts.
                                Board victim = GetRandomBoard(3);
                                switch (Utilities.Random.Next(0, 4))
                                {
                                    case 0:
                                        if (victim.IsPlayerControlled)
                                        {
                                            victim.AttackReverseControls();
                                            FadeInFromAttack(imgAttackReverse);
                                        }
                                        else
                                        {
                                            victim.AttackFreezeControls();
                                            FadeInFromAttack(imgAttackFreeze);
                                        }
                                        break;
                                    case 1:
                                        victim.AttackFreezeControls();
                                        FadeInFromAttack(imgAttackFreeze);
                                        break;
                                    case 2:
                                        victim.AttackAddLines();
                                        FadeInFromAttack(imgAttackAddLines);
                                        break;
                                    case 3:
                                        // Case 3 works on board three's own lines, whoever was
                                        // picked as victim.
                                        player3Board.AttackRemoveLines();
                                        FadeInFromAttack(imgAttackRemoveLines);
                                        break;
                                }

                                item4Sound.Play();
                                acceptingInput = false;
                                inputTime = 0;
                            }
                        }
                    }
                    else
                    {
                        if (gameState == GameState.Running)
                        {
                            // A computer board three runs only in party mode, so in the other
                            // modes it stays untouched.
                            if (gameMode == GameMode.PartyMode)
                            {
                                player3Board.UpdateAI(gameTime);

                                // The repeated party mode check always holds here. Whether the
                                // computer fires depends only on a full meter and the 95-99 roll.
                                if (gameMode == GameMode.PartyMode && player3Board.AttackMeterValue >= player3Board.AttackMeterValueMax && Utilities.Random.Next(0, 100) > 94)
                                {
                                    player3Board.PlayerScore += 575;
                                    player3Board.AttackMeterValue = 0;
                                    player3Board.VibrateController();

                                    // The victim comes from GetRandomBoard with key 3, the same as
                                    // for a human board three.
                                    Board victim = GetRandomBoard(3);
                                    switch (Utilities.Random.Next(0, 4))
                                    {
                                        case 0:
                                            if (victim.IsPlayerControlled)
                                            {
                                                victim.AttackReverseControls();
                                                FadeInFromAttack(imgAttackReverse);
                                            }
                                            else
                                            {
                                                victim.AttackFreezeControls();
                                                FadeInFromAttack(imgAttackFreeze);
                                            }
                                            break;
                                        case 1:
                                            victim.AttackFreezeControls();
                                            FadeInFromAttack(imgAttackFreeze);
                                            break;
                                        case 2:
                                            victim.AttackAddLines();
                                            FadeInFromAttack(imgAttackAddLines);
                                            break;
                                        case 3:
                                            player3Board.AttackRemoveLines();
                                            FadeInFromAttack(imgAttackRemoveLines);
                                            break;
                                    }

                                    item4Sound.Play();
                                    acceptingInput = false;
                                    inputTime = 0;
                                }

                                // Board three's drop-in join works like board two's, and
                                // controllersTaken keeps a pad from taking more than one board.
                                if (GamePad.GetState(PlayerIndex.One).Buttons.A == ButtonState.Pressed && !controllersTaken.Contains(PlayerIndex.One))
                                {
                                    controllersTaken.Add(PlayerIndex.One);
                                    player3Board.IsPlayerControlled = true;
                                    player3Board.ControllerIndex = PlayerIndex.One;
                                    joinSound.Play();
                                }
                                else if (GamePad.GetState(PlayerIndex.Two).Buttons.A == ButtonState.Pressed && !controllersTaken.Contains(PlayerIndex.Two))
                                {
                                    controllersTaken.Add(PlayerIndex.Two);
                                    player3Board.IsPlayerControlled = true;
                                    player3Board.ControllerIndex = PlayerIndex.Two;
                                    joinSound.Play();
                                }
                                else if (GamePad.GetState(PlayerIndex.Three).Buttons.A == ButtonState.Pressed && !controllersTaken.Contains(PlayerIndex.Three))
                                {
                                    controllersTaken.Add(PlayerIndex.Three);
                                    player3Board.IsPlayerControlled = true;
                                    player3Board.ControllerIndex = PlayerIndex.Three;
                                    joinSound.Play();
                                }
                                else if (GamePad.GetState(PlayerIndex.Four).Buttons.A == ButtonState.Pressed && !controllersTaken.Contains(PlayerIndex.Four))
                                {
                                    controllersTaken.Add(PlayerIndex.Four);
                                    player3Board.IsPlayerControlled = true;
                                    player3Board.ControllerIndex = PlayerIndex.Four;
                                    joinSound.Play();
                                }
                            }
                        }
                    }

                    // Board four's human branch also has only a party mode attack.
                    if (player4Board.IsPlayerControlled)
                    {
                        if (!player4Board.AttackFrozen)
                        {
                            // J, L and K are board four's left, right and drop.
                            if (Keyboard.GetState(player4Board.ControllerIndex).IsKeyDown(Keys.J) || GamePad.GetState(player4Board.ControllerIndex).ThumbSticks.Left.X < -0.4 || GamePad.GetState(player4Board.ControllerIndex).DPad.Left == ButtonState.Pressed)
                            {
                                if (!player4Board.AttackReversed) player4Board.MoveLeft();
                                else player4Board.MoveRight();
                                acceptingInput = false;
                                inputTime = 0;
                            }
                            else if (Keyboard.GetState(player4Board.ControllerIndex).IsKeyDown(Keys.L) || GamePad.GetState(player4Board.ControllerIndex).ThumbSticks.Left.X > 0.4 || GamePad.GetState(player4Board.ControllerIndex).DPad.Right == ButtonState.Pressed)
                            {
                                if (!player4Board.AttackReversed) player4Board.MoveRight();
                                else player4Board.MoveLeft();
                                acceptingInput = false;
                                inputTime = 0;
                            }
                            else if (Keyboard.GetState(player4Board.ControllerIndex).IsKeyDown(Keys.K) || GamePad.GetState(player4Board.ControllerIndex).ThumbSticks.Left.Y < -0.4 || GamePad.GetState(player4Board.ControllerIndex).DPad.Down == ButtonState.Pressed)
                            {
                                // A down press on board four calls ApplyGravity once per cooldown
                                // while it is held.
                                player4Board.ApplyGravity();
                                acceptingInput = false;
                                inputTime = 0;
                            }
                            else if (gameMode == GameMode.PartyMode && player4Board.AttackMeterValue >= player4Board.AttackMeterValueMax && 
                                (Keyboard.GetState(player4Board.ControllerIndex).IsKeyDown(Keys.Enter) ||
                                    GamePad.GetState(player4Board.ControllerIndex).Buttons.A == ButtonState.Pressed ||
                                    GamePad.GetState(player4Board.ControllerIndex).Buttons.B == ButtonState.Pressed ||
                                    GamePad.GetState(player4Board.ControllerIndex).Buttons.X == ButtonState.Pressed ||
                                    GamePad.GetState(player4Board.ControllerIndex).Buttons.Y == ButtonState.Pressed))
                            {
                                // Board four's party attack follows the same steps as the other
                                // boards' attacks.
                                player4Board.PlayerScore += 575;
                                player4Board.AttackMeterValue = 0;
                                player4Board.VibrateController();

                                // Board four passes 4 to GetRandomBoard.
                                Board victim = GetRandomBoard(4);
                                switch (Utilities.Random.Next(0, 4))
                                {
                                    case 0:
                                        if (victim.IsPlayerControlled)
                                        {
                                            victim.AttackReverseControls();
                                            FadeInFromAttack(imgAttackReverse);
                                        }
                                        else
                                        {
                                            victim.AttackFreezeControls();
                                            FadeInFromAttack(imgAttackFreeze);
                                        }
                                        break;
                                    case 1:
                                        victim.AttackFreezeControls();
                                        FadeInFromAttack(imgAttackFreeze);
                                        break;
                                    case 2:
                                        victim.AttackAddLines();
                                        FadeInFromAttack(imgAttackAddLines);
                                        break;
                                    case 3:
                                        player4Board.AttackRemoveLines();
                                        FadeInFromAttack(imgAttackRemoveLines);
                                        break;
                                }

                                item4Sound.Play();
                                acceptingInput = false;
                                inputTime = 0;
                            }
                        }
                    }
                    else
                    {
                        if (gameState == GameState.Running)
                        {
                            // A computer board four runs only in party mode, matching board three.
                            if (gameMode == GameMode.PartyMode)
                            {
                                // Board four's AI moves before its attack roll, so a meter filled
                                // this frame can fire at once.
                                player4Board.UpdateAI(gameTime);

                                // This is the same 5% per frame roll as the other computer boards
                                // use.
                                if (gameMode == GameMode.PartyMode && player4Board.AttackMeterValue >= player4Board.AttackMeterValueMax && Utilities.Random.Next(0, 100) > 94)
                                {
                                    player4Board.PlayerScore += 575;
                                    player4Board.AttackMeterValue = 0;
                                    player4Board.VibrateController();

                                    // The victim for board four's computer attack comes from
                                    // GetRandomBoard with key 4.
                                    Board victim = GetRandomBoard(4);
                                    switch (Utilities.Random.Next(0, 4))
                                    {
                                        case 0:
                                            if (victim.IsPlayerControlled)
                                            {
                                                victim.AttackReverseControls();
                                                FadeInFromAttack(imgAttackReverse);
                                            }
                                            else
                                            {
                                                victim.AttackFreezeControls();
                                                FadeInFromAttack(imgAttackFreeze);
                                            }
                                            break;
                                        case 1:
                                            victim.AttackFreezeControls();
                                            FadeInFromAttack(imgAttackFreeze);
                                            break;
                                        case 2:
                                            victim.AttackAddLines();
                                            FadeInFromAttack(imgAttackAddLines);
                                            break;
                                        case 3:
                                            player4Board.AttackRemoveLines();
                                            FadeInFromAttack(imgAttackRemoveLines);
                                            break;
                                    }

                                    item4Sound.Play();
                                    acceptingInput = false;
                                    inputTime = 0;
                                }

                                // Board four is the last to be offered a drop-in join, so a pad
                                // that has just joined an earlier board in this frame is already
                                // in controllersTaken and is skipped here.
                                if (GamePad.GetState(PlayerIndex.One).Buttons.A == ButtonState.Pressed && !controllersTaken.Contains(PlayerIndex.One))
                                {
                                    controllersTaken.Add(PlayerIndex.One);
                                    player4Board.IsPlayerControlled = true;
                                    player4Board.ControllerIndex = PlayerIndex.One;
                                    joinSound.Play();
                                }
                                else if (GamePad.GetState(PlayerIndex.Two).Buttons.A == ButtonState.Pressed && !controllersTaken.Contains(PlayerIndex.Two))
                                {
                                    controllersTaken.Add(PlayerIndex.Two);
                                    player4Board.IsPlayerControlled = true;
                                    player4Board.ControllerIndex = PlayerIndex.Two;
                                    joinSound.Play();
                                }
                                else if (GamePad.GetState(PlayerIndex.Three).Buttons.A == ButtonState.Pressed && !controllersTaken.Contains(PlayerIndex.Three))
                                {
                                    controllersTaken.Add(PlayerIndex.Three);
                                    player4Board.IsPlayerControlled = true;
                                    player4Board.ControllerIndex = PlayerIndex.Three;
                                    joinSound.Play();
                                }
                                else if (GamePad.GetState(PlayerIndex.Four).Buttons.A == ButtonState.Pressed && !controllersTaken.Contains(PlayerIndex.Four))
                                {
                                    controllersTaken.Add(PlayerIndex.Four);
                                    player4Board.IsPlayerControlled = true;
                                    player4Board.ControllerIndex = PlayerIndex.Four;
                                    joinSound.Play();
                                }
                            }
                        }
                    }
                }
                else if (PauseMenu.Visible)
                {
                    // Only the pad or keyboard that opened the pause menu can work it. gameState
                    // is passed by ref so the menu can resume or leave the match.
                    PauseMenu.HandleInput(Keyboard.GetState(PauseMenu.CreatedByPlayerIndex), GamePad.GetState(PauseMenu.CreatedByPlayerIndex), PauseMenu.CreatedByPlayerIndex, gameTime, ref gameState, true);
                    // The pause menu's own Update runs after its input on every visible frame,
                    // including frames where the pause was forced by lost focus.
                    PauseMenu.Update(gameTime);
                }

                // Everything below only advances while running, so a pause freezes the fly-in,
                // animations, the start sequence and the board simulation.
                if (gameState == GameState.Running)
                {
                    // The fly-in is kept inside the Running check, so a pause holds the portrait
                    // where it is.
                    if (CharacterFlyingIn)
                    {
                        flyInTime += gameTime.ElapsedGameTime.Milliseconds;
                        // The portrait moves flyInXStep pixels in flyInDirection every
                        // flyInTimeTotal ms. It stops once its travel reaches flyInDistanceMax,
                        // measured positively for rightward moves and negatively for leftward
                        // ones.
                        if (flyInTime >= flyInTimeTotal)
                        {
                            // flyInDiff carries the sign of flyInDirection, so flyInX and
                            // flyInDistance move the same way. For example, with step 5 and
                            // direction -1 each step moves the portrait 5 px left and takes 5 from
                            // flyInDistance.
                            int flyInDiff = flyInXStep * flyInDirection;
                            flyInX += flyInDiff;
                            flyInDistance += flyInDiff;
                         
                            // Leftover milliseconds past flyInTimeTotal are dropped, as with the
                            // other timers.
                            flyInTime = 0;
                        }

                        // For example, with flyInXStep 5, flyInDirection -1 and flyInDistanceMax
                        // 100, flyInDistance goes -5, -10 and so on, and the fly-in stops once it
                        // reaches -100 after 20 steps.
                        if ((flyInDirection > 0 && flyInDistance >= flyInDistanceMax) || 
                            (flyInDirection < 0 && flyInDistance <= (flyInDistanceMax * -1)))
                        {
                            // Only the flag is cleared. flyInX keeps its last value and the
                            // portrait rests there.
                            CharacterFlyingIn = false;
                        }
                    }

                    // The explosion effect advances only while the game is running.
                    explosion.Update(gameTime);

                    // Update animations
                    if (gameMode == GameMode.Traditional)
                    {
                        // Only the boards in play for the mode animate: one in traditional mode,
                        // two in battle mode and four in party mode.
                        player1Board.UpdateAnimation(gameTime);
                    }
                    else if (gameMode == GameMode.BattleMode)
                    {
                        player1Board.UpdateAnimation(gameTime);
                        player2Board.UpdateAnimation(gameTime);
                    }
                    else if (gameMode == GameMode.PartyMode)
                    {
                        player1Board.UpdateAnimation(gameTime);
                        player2Board.UpdateAnimation(gameTime);
                        player3Board.UpdateAnimation(gameTime);
                        player4Board.UpdateAnimation(gameTime);
                    }

                    // Toggle game start show ready or go sequences
                    if (startingMatch)
                    {
                        // Ready and Go are timed from the same startTime. Ready shows below
                        // readyTimeTotal, Go shows up to goTimeTotal, and after that startingMatch
                        // clears, which lets input through.
                        if (startTime < readyTimeTotal)
                        {
                            // All four boards are flagged whatever the mode, and boards that are
                            // not in play just carry the flag.
                            player1Board.ShowReady = true;
                            player2Board.ShowReady = true;
                            player3Board.ShowReady = true;
                            player4Board.ShowReady = true;
                        }
                        else if (startTime < goTimeTotal)
                        {
                            // For example, with readyTimeTotal 1000 and goTimeTotal 2000, Ready
                            // shows for the first second, Go for the next, and input opens after
                            // two seconds.
                            player1Board.ShowReady = false;
                            player2Board.ShowReady = false;
                            player3Board.ShowReady = false;
                            player4Board.ShowReady = false;
                            player1Board.ShowGo = true;
                            player2Board.ShowGo = true;
                            player3Board.ShowGo = true;
                            player4Board.ShowGo = true;
                        }
                        else
                        {
                            player1Board.ShowGo = false;
                            player2Board.ShowGo = false;
                            player3Board.ShowGo = false;
                            player4Board.ShowGo = false;
                            // Clearing startingMatch is the only way the in-game input block above
                            // can open after a round starts.
                            startingMatch = false;
                        }
                    }

                    // Outside party mode, a loss on either of the first two boards also keeps
                    // input shut. In party mode only a win does, so the players still standing
                    // keep control after others lose.
                    if (gameMode != GameMode.PartyMode)
                    {
                        // Check for input cooldown
                        if (inputTime >= inputTimeTotal && !player1Board.PlayerLoses && !player1Board.PlayerWins && !player2Board.PlayerLoses && !player2Board.PlayerWins)
                        {
                            // In battle and traditional mode a result on board one or two keeps
                            // input closed until the boards reset, since those flags are cleared
                            // only at the reset.
                            acceptingInput = true;
                            // inputTime is zeroed when input reopens, so the next handled press
                            // starts a fresh cooldown.
                            inputTime = 0;
                        }
                    }
                    else
                    {
                        // Check for input cooldown
                        if (inputTime >= inputTimeTotal && !player1Board.PlayerWins && !player2Board.PlayerWins && !player3Board.PlayerWins && !player4Board.PlayerWins)
                        {
                            // In party mode only a win closes input, so players still standing
                            // keep moving after others lose.
                            acceptingInput = true;
                            inputTime = 0;
                        }
                    }

                    // The board simulation runs at most once every frameTimeTotal ms, no matter
                    // how often Update is called.
                    if (frameTime >= frameTimeTotal)
                    {
                        // Only boards in play for the mode are simulated, and each mode settles
                        // its own results and reset.
                        switch (gameMode)
                        {
                            case GameMode.Traditional:
                                // winTime and acceptingInput are passed by ref, so Board.Update
                                // can change the shared timer and the shared input flag directly.
                                player1Board.Update(gameTime, gameMode, ref winTime, ref acceptingInput);

                                // Traditional mode has one board, so a win or a loss on it ends
                                // the round.
                                if (player1Board.PlayerLoses || player1Board.PlayerWins)
                                {
                                    if (winTime >= winTimeTotal)
                                    {
                                        player1Board.PlayerLoses = false;
                                        player1Board.PlayerWins = false;
                                        // Both result flags are cleared before ResetBoard, so the
                                        // next frame does not count the old result again.
                                        player1Board.ResetBoard();
                                        InitializeBackground();
                                        // EnemyBar goes back to 0 for the new round.
                                        player1Board.EnemyBar = 0;

                                        // Setting startingMatch with startTime at 0 replays Ready
                                        // and Go, and input stays closed until it ends.
                                        startingMatch = true;
                                        startTime = 0;
                                    }
                                }

                                break;
                            case GameMode.BattleMode:
                                player1Board.Update(gameTime, gameMode, ref winTime, ref acceptingInput);
                                // Both boards update before drill payouts, so lines earned this
                                // frame are paid out this same frame.
                                player2Board.Update(gameTime, gameMode, ref winTime, ref acceptingInput);

                                // Drill counts turn into garbage lines for the rival: 2-4 sends
                                // one, 5-6 sends two, 7 or more sends three. A count of 0 or 1
                                // carries over to later frames. Each payout resets the count to
                                // zero.
                                if (player1Board.TotalDrillCount >= 2 && player1Board.TotalDrillCount < 5)
                                {
                                    // For example, a TotalDrillCount of 3 sends player two one
                                    // line, a 6 sends two, and a 9 sends three. Any payout sets
                                    // the count back to 0.
                                    player2Board.AddLine();
                                    player1Board.TotalDrillCount = 0;
                                }
                                else if (player1Board.TotalDrillCount >= 5 && player1Board.TotalDrillCount < 7)
                                {
                                    player2Board.AddLine();
                                    player2Board.AddLine();
                                    player1Board.TotalDrillCount = 0;
                                    // Next(0,10) > 6 plays the sound 30% of the time. Below, > 4
                                    // gives 50% and > 2 gives 70%.
                                    if (rand.Next(0, 10) > 6) noSound.Play();
                                }
                                else if (player1Board.TotalDrillCount >= 7)
                                {
                                    player2Board.AddLine();
                                    player2Board.AddLine();
                                    player2Board.AddLine();
                                    player1Board.TotalDrillCount = 0;
                                    if (rand.Next(0, 10) > 4) noSound.Play();
                                }

                                // Player two's payout is checked after player one's, so on the
                                // same frame both boards can gain lines.
                                if (player2Board.TotalDrillCount >= 2 && player2Board.TotalDrillCount < 5)
                                {
                                    player1Board.AddLine();
                                    player2Board.TotalDrillCount = 0;
                                }
                                else if (player2Board.TotalDrillCount >= 5 && player2Board.TotalDrillCount < 7)
                                {
                                    player1Board.AddLine();
                                    player1Board.AddLine();
                                    player2Board.TotalDrillCount = 0;
                                    // Player two's 5-6 payout plays noSound with Next(0,10) > 2,
                                    // which is 70% of the time.
                                    if (rand.Next(0, 10) > 2) noSound.Play();
                                }
                                else if (player2Board.TotalDrillCount >= 7)
                                {
                                    player1Board.AddLine();
                                    player1Board.AddLine();
                                    player1Board.AddLine();
                                    player2Board.TotalDrillCount = 0;
                                    if (rand.Next(0, 10) > 4) noSound.Play();
                                }

                                // winAdded makes sure a result is settled and counted once per
                                // round, even though the flags stay set across later frames. The
                                // first matching branch wins when both boards change on the same
                                // frame.
                                if (player1Board.PlayerWins && !winAdded)
                                {
                                    // The other board's loss flag is set so that both boards show
                                    // the result and the reset check below sees it on board one.
                                    player2Board.PlayerLoses = true;
                                    winAdded = true;
                                    acceptingInput = false;
                                }
                                else if (player1Board.PlayerLoses && !winAdded)
                                {
                                    // A loss on board one makes board two the winner, adds to its
                                    // win count and plays item5Sound.
                                    player2Board.PlayerWins = true;
                                    player2Board.PlayerWinCount += 1;
                                    item5Sound.Play();
                                    winAdded = true;
                                    acceptingInput = false;
                                }
                                else if (player2Board.PlayerWins && !winAdded)
                                {
                                    player1Board.PlayerLoses = true;
                                    winAdded = true;
                                    acceptingInput = false;
                                }
                                else if (player2Board.PlayerLoses && !winAdded)
                                {
                                    // A loss on board two makes player one the winner and raises
                                    // PlayerWinCount, which the every-second-win check below
                                    // reads.
                                    player1Board.PlayerWins = true;
                                    player1Board.PlayerWinCount += 1;
                                    item5Sound.Play();
                                    winAdded = true;
                                    acceptingInput = false;
                                }

                                // Boards reset only after winTimeTotal ms have passed since the
                                // result, so the win or lose display stays on screen for that
                                // long.
                                if (player1Board.PlayerLoses || player1Board.PlayerWins)
                                {
                                    // The reset check looks only at board one's flags. Every
                                    // result branch above sets a flag on board one, either
                                    // directly or through Board.Update, so all outcomes reach this
                                    // point.
                                    if (winTime >= winTimeTotal)
                                    {
                                        // After every second win against the computer, player one
                                        // is sent to the selector to face a new opponent. The
                                        // chain does not fire after a human rival's win, or after
                                        // a loss.
                                        if (player1Board.PlayerWinCount > 0 && player1Board.PlayerWinCount % 2 == 0 && !player2Board.IsPlayerControlled && player1Board.PlayerWins)
                                        {
                                            // Take player to next enemy selection
                                            currentScreen = Screen.BattleSelector;

                                            // SelectedPlayerIndex is rebuilt from the name, since
                                            // the selector works by index. A name not in this list
                                            // leaves the old index in place.
                                            switch (player1Board.PlayerName.ToUpper())
                                            {
                                                case "CHAZ":
                                                    // The index set here is later used to pick names
                                                    // from PlayerCharacters, so these numbers have to
                                                    // match that list's order.
                                                    player1Board.SelectedPlayerIndex = 0;
                                                    break;
                                                case "PYRO":
                                                    player1Board.SelectedPlayerIndex = 1;
                                                    break;
                                                case "LENA":
                                                    player1Board.SelectedPlayerIndex = 2;
                                                    break;
                                                case "PETEY":
                                                    player1Board.SelectedPlayerIndex = 3;
                                                    break;
                                                case "ZEFFER":
                                                    player1Board.SelectedPlayerIndex = 4;
                                                    break;
                                            }

                                            // Next(1,5) yields 1 to 4, so index 0 is never the
                                            // starting pick. The spin in the selector then moves
                                            // the index on from there.
                                            player2Board.SelectedPlayerIndex = rand.Next(1, 5);
                                            // Both selector timers start from zero, so the spin
                                            // and its hold delay begin fresh on the selector
                                            // screen.
                                            randomizerTime = 0;
                                            battleSelectorDelay = 0;

                                            // isNextRound stops the selector from calling
                                            // InitializeGameMode again, so win counts carry over
                                            // between opponents.
                                            isNextRound = true;
                                            
                                            // Each new opponent gets 10 less EnemyDelay, never
                                            // going below 30. For example, 60 becomes 50, then 40,
                                            // then 30, and stays at 30.
                                            player2Board.EnemyDelay -= 10;
                                            // For example, an EnemyDelay of 35 drops to 25 and is
                                            // raised back to 30.
                                            if (player2Board.EnemyDelay < 30)
                                                player2Board.EnemyDelay = 30;
                                        }

                                        // The reset runs after a possible move to the selector, so
                                        // both boards are clean whether the next round is in this
                                        // match or against a new opponent.
                                        player1Board.PlayerLoses = false;
                                        player1Board.PlayerWins = false;
                                        player1Board.ResetBoard();

                                        player2Board.PlayerLoses = false;
                                        player2Board.PlayerWins = false;
                                        player2Board.ResetBoard();

                                        InitializeBackground();
                                        // winAdded is cleared only here, at the reset, so the next
                                        // round's result can be settled.
                                        winAdded = false;

                                        // startingMatch is set even when the screen has just moved
                                        // to the selector, and the selector sets it again before
                                        // returning in-game.
                                        startingMatch = true;
                                        startTime = 0;
                                    }
                                }

                                break;
                            case GameMode.PartyMode:
                                player1Board.Update(gameTime, gameMode, ref winTime, ref acceptingInput);
                                player2Board.Update(gameTime, gameMode, ref winTime, ref acceptingInput);
                                player3Board.Update(gameTime, gameMode, ref winTime, ref acceptingInput);
                                // All four boards update before the payouts below, so each board's
                                // drill count for this frame is complete.
                                player4Board.Update(gameTime, gameMode, ref winTime, ref acceptingInput);

                                // Each board's drill payout goes to a board from GetRandomBoard
                                // with its own key. Two boards can hit the same victim on one
                                // frame.
                                foreach (KeyValuePair<int, Board> b in playerBoards)
                                {
                                    // Payouts use the same 2-4, 5-6 and 7+ bands as battle mode,
                                    // but party mode plays no noSound.
                                    if (b.Value.TotalDrillCount >= 2 && b.Value.TotalDrillCount < 5)
                                    {
                                        // The victim is picked afresh for each payout with the
                                        // paying board's key.
                                        Board victim = GetRandomBoard(b.Key);
                                        victim.AddLine();
                                        b.Value.TotalDrillCount = 0;
                                    }
                                    else if (b.Value.TotalDrillCount >= 5 && b.Value.TotalDrillCount < 7)
                                    {
                                        Board victim = GetRandomBoard(b.Key);
                                        victim.AddLine();
                                        victim.AddLine();
                                        b.Value.TotalDrillCount = 0;
                                    }
                                    else if (b.Value.TotalDrillCount >= 7)
                                    {
                                        Board victim = GetRandomBoard(b.Key);
                                        victim.AddLine();
                                        victim.AddLine();
                                        victim.AddLine();
                                        b.Value.TotalDrillCount = 0;
                                    }
                                }

                                // Party mode is last one standing: a board wins only when the
                                // other three have all lost.
                                if (player2Board.PlayerLoses && player3Board.PlayerLoses && player4Board.PlayerLoses && !winAdded)
                                {
                                    // Only the first branch that fits adds a win, and winAdded
                                    // stops the same round from being counted again.
                                    player1Board.PlayerWins = true;
                                    player1Board.PlayerWinCount += 1;
                                    item5Sound.Play();
                                    winAdded = true;
                                    acceptingInput = false;
                                }
                                else if (player1Board.PlayerLoses && player3Board.PlayerLoses && player4Board.PlayerLoses && !winAdded)
                                {
                                    player2Board.PlayerWins = true;
                                    player2Board.PlayerWinCount += 1;
                                    item5Sound.Play();
                                    winAdded = true;
                                    acceptingInput = false;
                                }
                                else if (player1Board.PlayerLoses && player2Board.PlayerLoses && player4Board.PlayerLoses && !winAdded)
                                {
                                    player3Board.PlayerWins = true;
                                    player3Board.PlayerWinCount += 1;
                                    item5Sound.Play();
                                    winAdded = true;
                                    acceptingInput = false;
                                }
                                else if (player1Board.PlayerLoses && player2Board.PlayerLoses && player3Board.PlayerLoses && !winAdded)
                                {
                                    player4Board.PlayerWins = true;
                                    player4Board.PlayerWinCount += 1;
                                    item5Sound.Play();
                                    winAdded = true;
                                    acceptingInput = false;
                                }

                                // Party mode resets only after a win. Losses alone keep the boards
                                // showing their result until a last one stands.
                                if (player1Board.PlayerWins || player2Board.PlayerWins || player3Board.PlayerWins || player4Board.PlayerWins)
                                {
                                    if (winTime >= winTimeTotal)
                                    {
                                        foreach (KeyValuePair<int, Board> b in playerBoards)
                                        {
                                            // Every board's flags are cleared and its board is
                                            // reset, including boards that lost early.
                                            b.Value.PlayerLoses = false;
                                            b.Value.PlayerWins = false;
                                            b.Value.ResetBoard();

                                            startingMatch = true;
                                            startTime = 0;
                                        }

                                        // winAdded and the background are reset once, after the
                                        // loop.
                                        winAdded = false;
                                        InitializeBackground();
                                    }
                                }

                                break;
                        }

                        // frameTime goes back to zero after each simulation step, so milliseconds
                        // past frameTimeTotal are lost and a slow frame never runs two steps.
                        frameTime = 0;
                    }
                }
            }
            else if (currentScreen == Screen.Title)
            {
                // The title background animates under the menu.
                background.Update(gameTime);

                if (!themeStarted)
                {
                    // Volume and repeat are set once, together with the first play, and the
                    // themeStarted latch keeps the song from restarting each frame.
                    MediaPlayer.Volume = 0.75f;
                    MediaPlayer.Play(themeSong);
                    MediaPlayer.IsRepeating = true;
                    themeStarted = true;
                }

                // All four inputs can drive the title menu. Only player one's call passes true for
                // the last argument.
                if (TitleMenu.Visible)
                {
                    TitleMenu.HandleInput(Keyboard.GetState(PlayerIndex.One), GamePad.GetState(PlayerIndex.One), PlayerIndex.One, gameTime, ref gameState, true);
                    TitleMenu.HandleInput(Keyboard.GetState(PlayerIndex.Two), GamePad.GetState(PlayerIndex.Two), PlayerIndex.Two, gameTime, ref gameState, false);
                    TitleMenu.HandleInput(Keyboard.GetState(PlayerIndex.Three), GamePad.GetState(PlayerIndex.Three), PlayerIndex.Three, gameTime, ref gameState, false);
                    TitleMenu.HandleInput(Keyboard.GetState(PlayerIndex.Four), GamePad.GetState(PlayerIndex.Four), PlayerIndex.Four, gameTime, ref gameState, false);

                    // The menu's Update runs once per frame after all four inputs have been
                    // offered to it.
                    TitleMenu.Update(gameTime);
                }
            }
            else if (currentScreen == Screen.CharacterSelection)
            {
                // Three timers run here: backScrollTime for the scrolling backdrop,
                // selectFlashTime for the flashing labels, and screenDelay to hold input off right
                // after the screen opens.
                backScrollTime += gameTime.ElapsedGameTime.Milliseconds;
                selectFlashTime += gameTime.ElapsedGameTime.Milliseconds;
                screenDelay += gameTime.ElapsedGameTime.Milliseconds;

                // Input is read only once screenDelay reaches screenDelayTotal, so a press carried
                // over from the menu does not move the selection.
                if (acceptingInput && screenDelay >= screenDelayTotal)
                {
                    if (player1Board.IsPlayerControlled)
                    {
                        // Selection wraps around both ways. Up from index 0 goes to Count - 1, and
                        // down from Count - 1 goes to 0. The name is copied from PlayerCharacters
                        // each time.
                        if (!player1Board.PlayerSelectionMade && (Keyboard.GetState(player1Board.ControllerIndex).IsKeyDown(Keys.Up) || GamePad.GetState(player1Board.ControllerIndex).ThumbSticks.Left.Y > 0f || GamePad.GetState(player1Board.ControllerIndex).DPad.Up == ButtonState.Pressed))
                        {
                            // For example, with five characters, pressing up at index 0 goes to
                            // index 4.
                            player1Board.SelectedPlayerIndex -= 1;
                            if (player1Board.SelectedPlayerIndex < 0)
                                player1Board.SelectedPlayerIndex = PlayerCharacters.Count - 1;

                            // PlayerName is updated with every move, so a confirmed choice is
                            // whatever name is showing.
                            player1Board.PlayerName = PlayerCharacters[player1Board.SelectedPlayerIndex];

                            acceptingInput = false;
                            inputTime = 0;
                        }
                        else if (!player1Board.PlayerSelectionMade && (Keyboard.GetState(player1Board.ControllerIndex).IsKeyDown(Keys.Down) || GamePad.GetState(player1Board.ControllerIndex).ThumbSticks.Left.Y < 0f || GamePad.GetState(player1Board.ControllerIndex).DPad.Down == ButtonState.Pressed))
                        {
                            player1Board.SelectedPlayerIndex += 1;
                            if (player1Board.SelectedPlayerIndex > PlayerCharacters.Count - 1)
                                player1Board.SelectedPlayerIndex = 0;

                            player1Board.PlayerName = PlayerCharacters[player1Board.SelectedPlayerIndex];

                            acceptingInput = false;
                            inputTime = 0;
                        }
                        else if ((Keyboard.GetState(player1Board.ControllerIndex).IsKeyDown(Keys.Enter) || GamePad.GetState(player1Board.ControllerIndex).Buttons.A == ButtonState.Pressed || GamePad.GetState(player1Board.ControllerIndex).Buttons.Start == ButtonState.Pressed) &&
                            !player1Board.PlayerSelectionMade)
                        {
                            // Confirming clears acceptingInput but leaves inputTime running, so
                            // input can come back sooner than after a move.
                            player1Board.PlayerSelectionMade = true;
                            joinSound.Play();

                            acceptingInput = false;
                        }
                        else if (Keyboard.GetState(player1Board.ControllerIndex).IsKeyDown(Keys.Back) || GamePad.GetState(player1Board.ControllerIndex).Buttons.B == ButtonState.Pressed)
                        {
                            // Back first undoes a confirmation. Pressed again before confirming,
                            // it returns to the title menu.
                            if (player1Board.PlayerSelectionMade)
                                player1Board.PlayerSelectionMade = false;
                            else
                            {
                                InitializeBackground(BackgroundType.Cloudscape);
                                TitleMenu.Visible = true;
                                currentScreen = Screen.Title;
                                acceptingInput = false;
                            }

                            // item3Sound plays on both Back outcomes.
                            item3Sound.Play();
                        }
                    }

                    if (player2Board.IsPlayerControlled)
                    {
                        // Player two scrolls with W and S and confirms with Space, each read at
                        // player two's ControllerIndex.
                        if (!player2Board.PlayerSelectionMade && (Keyboard.GetState(player2Board.ControllerIndex).IsKeyDown(Keys.W) || GamePad.GetState(player2Board.ControllerIndex).ThumbSticks.Left.Y > 0f || GamePad.GetState(player2Board.ControllerIndex).DPad.Up == ButtonState.Pressed))
                        {
                            player2Board.SelectedPlayerIndex -= 1;
                            if (player2Board.SelectedPlayerIndex < 0)
                                player2Board.SelectedPlayerIndex = PlayerCharacters.Count - 1;

                            player2Board.PlayerName = PlayerCharacters[player2Board.SelectedPlayerIndex];

                            acceptingInput = false;
                            inputTime = 0;
                        }
                        else if (!player2Board.PlayerSelectionMade && (Keyboard.GetState(player2Board.ControllerIndex).IsKeyDown(Keys.S) || GamePad.GetState(player2Board.ControllerIndex).ThumbSticks.Left.Y < 0f || GamePad.GetState(player2Board.ControllerIndex).DPad.Down == ButtonState.Pressed))
                        {
                            player2Board.SelectedPlayerIndex += 1;
                            if (player2Board.SelectedPlayerIndex > PlayerCharacters.Count - 1)
                                player2Board.SelectedPlayerIndex = 0;

                            player2Board.PlayerName = PlayerCharacters[player2Board.SelectedPlayerIndex];

                            acceptingInput = false;
                            inputTime = 0;
                        }
                        else if ((Keyboard.GetState(player2Board.ControllerIndex).IsKeyDown(Keys.Space) || GamePad.GetState(player2Board.ControllerIndex).Buttons.A == ButtonState.Pressed || GamePad.GetState(player2Board.ControllerIndex).Buttons.Start == ButtonState.Pressed) &&
                            !player2Board.PlayerSelectionMade)
                        {
                            // Player two's confirm zeroes inputTime, unlike player one's.
                            player2Board.PlayerSelectionMade = true;
                            joinSound.Play();

                            acceptingInput = false;
                            inputTime = 0;
                        }
                        else if (Keyboard.GetState(player2Board.ControllerIndex).IsKeyDown(Keys.Back) || GamePad.GetState(player2Board.ControllerIndex).Buttons.B == ButtonState.Pressed)
                        {
                            // Player two's Back only undoes a confirmation. It never leaves the
                            // screen.
                            if (player2Board.PlayerSelectionMade)
                            {
                                player2Board.PlayerSelectionMade = false;
                                item3Sound.Play();

                                acceptingInput = false;
                                inputTime = 0;
                            }
                        }
                    }
                    else
                    {
                        // In battle mode a second pad can join during character select by pressing
                        // A. The new player starts on the last character and still has to confirm.
                        if (gameMode == GameMode.BattleMode)
                        {
                            // Pad one joining as player two is handled here too, so a single pad
                            // can be taken by either board as long as controllersTaken allows it.
                            if (GamePad.GetState(PlayerIndex.One).Buttons.A == ButtonState.Pressed && !controllersTaken.Contains(PlayerIndex.One))
                            {
                                controllersTaken.Add(PlayerIndex.One);
                                player2Board.IsPlayerControlled = true;
                                player2Board.ControllerIndex = PlayerIndex.One;
                                // A new player starts on the last character in PlayerCharacters
                                // and has to confirm before the match can start.
                                player2Board.SelectedPlayerIndex = PlayerCharacters.Count - 1;
                                player2Board.PlayerSelectionMade = false;
                                joinSound.Play();

                                acceptingInput = false;
                                inputTime = 0;
                            }
                            else if ((Keyboard.GetState(player2Board.ControllerIndex).IsKeyDown(Keys.Space) || GamePad.GetState(PlayerIndex.Two).Buttons.A == ButtonState.Pressed) && !controllersTaken.Contains(PlayerIndex.Two))
                            {
                                // For pad two the Space key at player two's current
                                // ControllerIndex also counts as a join press.
                                controllersTaken.Add(PlayerIndex.Two);
                                player2Board.IsPlayerControlled = true;
                                player2Board.ControllerIndex = PlayerIndex.Two;
                                player2Board.SelectedPlayerIndex = PlayerCharacters.Count - 1;
                                player2Board.PlayerSelectionMade = false;
                                joinSound.Play();

                                acceptingInput = false;
                                inputTime = 0;
                            }
                            else if (GamePad.GetState(PlayerIndex.Three).Buttons.A == ButtonState.Pressed && !controllersTaken.Contains(PlayerIndex.Three))
                            {
                                controllersTaken.Add(PlayerIndex.Three);
                                player2Board.IsPlayerControlled = true;
                                player2Board.ControllerIndex = PlayerIndex.Three;
                                player2Board.SelectedPlayerIndex = PlayerCharacters.Count - 1;
                                player2Board.PlayerSelectionMade = false;
                                joinSound.Play();

                                acceptingInput = false;
                                inputTime = 0;
                            }
                            else if (GamePad.GetState(PlayerIndex.Four).Buttons.A == ButtonState.Pressed && !controllersTaken.Contains(PlayerIndex.Four))
                            {
                                controllersTaken.Add(PlayerIndex.Four);
                                player2Board.IsPlayerControlled = true;
                                player2Board.ControllerIndex = PlayerIndex.Four;
                                player2Board.SelectedPlayerIndex = PlayerCharacters.Count - 1;
                                player2Board.PlayerSelectionMade = false;
                                joinSound.Play();

                                acceptingInput = false;
                                inputTime = 0;
                            }
                        }
                    }
                }

                // This cooldown also moves the screen forward. One confirmed human against the
                // computer goes to the opponent selector in battle mode, or straight into the game
                // otherwise. Two humans start only once both have confirmed.
                if (inputTime >= inputTimeTotalCharSelect)
                {
                    // This cooldown runs outside the screenDelay gate, so acceptingInput comes
                    // back on schedule even while input is held off.
                    acceptingInput = true;

                    // One human against the computer starts as soon as player one confirms. The
                    // computer needs no confirmation.
                    if (player1Board.IsPlayerControlled && !player2Board.IsPlayerControlled)
                    {
                        if (player1Board.PlayerSelectionMade)
                        {
                            if (gameMode == GameMode.BattleMode)
                            {
                                // Battle mode goes to the opponent spin rather than straight
                                // in-game.
                                currentScreen = Screen.BattleSelector;
                               
                                // The opponent index starts somewhere from 1 to 4 and the spin
                                // moves it on from there, so the final pick depends on both this
                                // start and the number of spin steps.
                                player2Board.SelectedPlayerIndex = rand.Next(1, 5);
                                randomizerTime = 0;
                                battleSelectorDelay = 0;

                                // isNextRound false tells the selector to call InitializeGameMode,
                                // which sets up a fresh battle match.
                                isNextRound = false;
                            }
                            else
                            {
                                currentScreen = Screen.InGame;
                                // previousScreen is the screen the how-to guide goes back to when
                                // it closes.
                                previousScreen = Screen.InGame;
                                startingMatch = true;
                                startTime = 0;
                            }
                        }
                    }
                    else if (player1Board.IsPlayerControlled && player2Board.IsPlayerControlled)
                    {
                        // With two humans the match starts only once both have confirmed, and it
                        // goes straight in-game even in battle mode.
                        if (player1Board.PlayerSelectionMade && player2Board.PlayerSelectionMade)
                        {
                            currentScreen = Screen.InGame;
                            previousScreen = Screen.InGame;
                            startingMatch = true;
                            startTime = 0;
                            gameState = GameState.Running;
                            screenDelay = 0;
                        }
                    }

                    // inputTime is zeroed each time the cooldown fires, whether or not the screen
                    // changed.
                    inputTime = 0;
                }

                // The backdrop moves 2 px every backScrollTimeTotal ms, and leftover milliseconds
                // are dropped at each step.
                if (backScrollTime >= backScrollTimeTotal)
                {
                    backgroundX += 2;
                    backgroundY += 2;

                    // The tiled background scrolls 2 px diagonally and snaps back to 0 at 253,
                    // which keeps the offset within one repeat.
                    if (backgroundX >= 253)
                    {
                        backgroundX = 0;
                        backgroundY = 0;
                    }

                    backScrollTime = 0;
                }

                if (selectFlashTime >= selectFlashTimeTotal)
                {
                    // Each flash period swaps a label between its on and off images, so it blinks
                    // at half the rate of selectFlashTimeTotal.
                    if (imgP1_current == imgP1_off)
                        imgP1_current = imgP1_on;
                    else
                        imgP1_current = imgP1_off;

                    if (imgP2_current == imgP2_off)
                        imgP2_current = imgP2_on;
                    else
                        imgP2_current = imgP2_off;

                    selectFlashTime = 0;
                }
            }
            else if (currentScreen == Screen.BattleSelector)
            {
                // battleSelectorDelay grows during the spin too, but it is zeroed when the spin
                // ends, so only the time after the pick counts.
                backScrollTime += gameTime.ElapsedGameTime.Milliseconds;
                selectFlashTime += gameTime.ElapsedGameTime.Milliseconds;
                battleSelectorDelay += gameTime.ElapsedGameTime.Milliseconds;
                randomizerTime += gameTime.ElapsedGameTime.Milliseconds;

                // The selector spin slows down as it goes. Each step adds 10 ms to
                // randomizerTimeTotal, and once that reaches randomizerTimeEnd the pick is fixed.
                // For example, starting at 50 with an end of 300 gives 25 steps.
                if (randomizerTimeTotal >= randomizerTimeEnd)
                {
                    // After the spin ends, the chosen opponent stays on screen until
                    // battleSelectorDelay reaches battleSelectorDelayTotal.
                    if (battleSelectorDelay >= battleSelectorDelayTotal)
                    {
                        // On a follow-up opponent InitializeGameMode is skipped, so win counts and
                        // the lowered EnemyDelay carry over.
                        if (!isNextRound)
                            InitializeGameMode(GameMode.BattleMode);

                        // The spin speed is reset for the next visit before going in-game. Both
                        // meters are cleared so no charge carries into the new match.
                        randomizerTimeTotal = randomizerTimeStart;

                        // Ready and Go play again and the game is set to Running before the switch
                        // to in-game.
                        startingMatch = true;
                        startTime = 0;
                        gameState = GameState.Running;
                        screenDelay = 0;

                        currentScreen = Screen.InGame;

                        // Both meters are cleared so no charge from the spin screen or the last
                        // match carries in.
                        player1Board.AttackMeterValue = 0;
                        player2Board.AttackMeterValue = 0;
                    }
                }
                else
                {
                    if (randomizerTime >= randomizerTimeTotal)
                    {
                        // Each spin step moves the opponent to the next character, going back to 0
                        // past the end, and shows that name at once.
                        player2Board.SelectedPlayerIndex += 1;
                        if (player2Board.SelectedPlayerIndex > PlayerCharacters.Count - 1)
                            player2Board.SelectedPlayerIndex = 0;

                        player2Board.PlayerName = PlayerCharacters[player2Board.SelectedPlayerIndex];
                        randomizerTime = 0;
                        // Each step raises the wait before the next step by 10 ms, so the spin
                        // slows down.
                        randomizerTimeTotal += 10;

                        if (randomizerTimeTotal >= randomizerTimeEnd)
                        {
                            // joinSound plays once, on the step that ends the spin.
                            joinSound.Play();
                            // battleSelectorDelay restarts here, so the chosen opponent stays on
                            // screen for battleSelectorDelayTotal ms before the match starts.
                            battleSelectorDelay = 0;
                        }
                    }
                }

                if (backScrollTime >= backScrollTimeTotal)
                {
                    // The selector backdrop moves the other way, 2 px up and to the left per step.
                    backgroundX -= 2;
                    backgroundY -= 2;

                    // Same wrap as the character screen, but scrolling the other way.
                    if (backgroundX <= -253)
                    {
                        backgroundX = 0;
                        backgroundY = 0;
                    }

                    backScrollTime = 0;
                }

                if (selectFlashTime >= selectFlashTimeTotal)
                {
                    if (imgP1_current == imgP1_off)
                        imgP1_current = imgP1_on;
                    else
                        imgP1_current = imgP1_off;

                    // The selector flashes the computer label in place of player two's label.
                    if (imgCPU_current == imgCPU_off)
                        imgCPU_current = imgCPU_on;
                    else
                        imgCPU_current = imgCPU_off;

                    selectFlashTime = 0;
                }
            }
            else if (currentScreen == Screen.HowToPlay)
            {
                // The guide's background animates whatever the guide's state.
                background.Update(gameTime);

                // Every action in the guide is gated by acceptingInput, which comes back through
                // howToInputTime at the end of this branch.
                if (acceptingInput)
                {
                    // Enter moves to the next page only after the current page's animation has
                    // ended. From the last page it returns to the screen that opened the guide.
                    if ((Keyboard.GetState(howToPlayerIndex).IsKeyDown(Keys.Enter) || GamePad.GetState(howToPlayerIndex).Buttons.A == ButtonState.Pressed) &&
                        currentHowToState == HowToPlayState.Animation && howToAnimationEnded)
                    {
                        // The pages run in order from Frame1_Orbs to Frame5_YouWin, and Enter on
                        // the last page closes the guide.
                        switch (currentHowToFrame)
                        {
                            case HowToPlayFrame.Frame1_Orbs:
                                currentHowToFrame = HowToPlayFrame.Frame2_Activators;
                                break;
                            case HowToPlayFrame.Frame2_Activators:
                                currentHowToFrame = HowToPlayFrame.Frame3_EnemyBar;
                                // Only this step zeroes howToInputTime inside the switch, but it
                                // is zeroed again after the switch for every page.
                                howToInputTime = 0;
                                break;
                            case HowToPlayFrame.Frame3_EnemyBar:
                                currentHowToFrame = HowToPlayFrame.Frame4_BattleMode;
                                break;
                            case HowToPlayFrame.Frame4_BattleMode:
                                currentHowToFrame = HowToPlayFrame.Frame5_YouWin;
                                break;
                            case HowToPlayFrame.Frame5_YouWin:
                                // Leaving the guide returns to previousScreen, and the cloudscape
                                // is rebuilt only when that screen is the title.
                                currentScreen = previousScreen;
                                if (previousScreen == Screen.Title)
                                    InitializeBackground(BackgroundType.Cloudscape);

                                // TitleMenu.Visible is set whichever screen the guide returns to.
                                TitleMenu.Visible = true;
                                break;
                        }

                        // Every new page opens in the Description state, with its animation and
                        // particle flags cleared.
                        currentHowToState = HowToPlayState.Description;
                        acceptingInput = false;
                        howToAnimationEnded = false;
                        playedHowToParticles = false;
                        howToInputTime = 0;
                    }
                    else if (Keyboard.GetState(howToPlayerIndex).IsKeyDown(Keys.Back) || GamePad.GetState(howToPlayerIndex).Buttons.B == ButtonState.Pressed)
                    {
                        // In Description, Back goes one page back, and on the first page it closes
                        // the guide.
                        if (currentHowToState == HowToPlayState.Description)
                        {
                            switch (currentHowToFrame)
                            {
                                case HowToPlayFrame.Frame1_Orbs:
                                    currentScreen = previousScreen;
                                    if (previousScreen == Screen.Title)
                                        InitializeBackground(BackgroundType.Cloudscape);

                                    TitleMenu.Visible = true;
                                    break;
                                case HowToPlayFrame.Frame2_Activators:
                                    currentHowToFrame = HowToPlayFrame.Frame1_Orbs;
                                    break;
                                case HowToPlayFrame.Frame3_EnemyBar:
                                    currentHowToFrame = HowToPlayFrame.Frame2_Activators;
                                    break;
                                case HowToPlayFrame.Frame4_BattleMode:
                                    currentHowToFrame = HowToPlayFrame.Frame3_EnemyBar;
                                    break;
                                case HowToPlayFrame.Frame5_YouWin:
                                    currentHowToFrame = HowToPlayFrame.Frame4_BattleMode;
                                    break;
                            }

                            // Going back a page does not clear howToAnimationEnded, so that flag
                            // keeps its old value until an Enter page change clears it.
                            acceptingInput = false;
                            playedHowToParticles = false;
                            howToInputTime = 0;

                            item3Sound.Play();
                        }
                        else
                        {
                            // During an animation, Back leaves the page as it is and returns to
                            // its description.
                            currentHowToState = HowToPlayState.Description;
                            playedHowToParticles = false;
                            acceptingInput = false;

                            item3Sound.Play();
                        }
                    }
                    else if (Keyboard.GetState(howToPlayerIndex).IsKeyDown(Keys.NumPad0) || GamePad.GetState(howToPlayerIndex).Buttons.Y == ButtonState.Pressed)
                    {
                        // NumPad0 or Y leaves the guide from any page or state.
                        currentScreen = previousScreen;
                        if (previousScreen == Screen.Title)
                            InitializeBackground(BackgroundType.Cloudscape);

                        TitleMenu.Visible = true;
                        acceptingInput = false;
                    }

                    // This is reached only when nothing above turned off acceptingInput this
                    // frame. Because of that, one press cannot both change the page and start its
                    // animation.
                    if (acceptingInput)
                    {
                        // Enter in Description starts the page's animation from frame 0 and plays
                        // item1Sound.
                        if (currentHowToState == HowToPlayState.Description)
                        {
                            if (Keyboard.GetState(howToPlayerIndex).IsKeyDown(Keys.Enter) || GamePad.GetState(howToPlayerIndex).Buttons.A == ButtonState.Pressed)
                            {
                                currentHowToState = HowToPlayState.Animation;
                                currentHowToAnimationFrame = 0;
                                acceptingInput = false;

                                item1Sound.Play();
                            }
                        }
                        else if (currentHowToState == HowToPlayState.Animation && howToAnimationEnded)
                        {
                            if (Keyboard.GetState(howToPlayerIndex).IsKeyDown(Keys.Enter) || GamePad.GetState(howToPlayerIndex).Buttons.A == ButtonState.Pressed)
                            {
                                currentHowToState = HowToPlayState.Description;
                                currentHowToAnimationFrame = 0;
                                acceptingInput = false;
                            }
                        }
                    }
                }

                // Update displays
                glowTime += gameTime.ElapsedGameTime.Milliseconds;
                // howToAnimationTime and howToInputTime grow on every guide frame, whether or not
                // input is being accepted.
                howToAnimationTime += gameTime.ElapsedGameTime.Milliseconds;
                howToInputTime += gameTime.ElapsedGameTime.Milliseconds;

                if (glowTime >= glowTimeTotal)
                {
                    // The glow alpha ping-pongs in steps of 0.03. It may pass 1 or 0 by up to one
                    // step before it turns around.
                    currentGlowAlpha += (float)(0.03 * glowDirection);
                    // For example, starting at 0 with direction 1, the alpha reaches 1.02 after 34
                    // steps and then turns back down.
                    if (currentGlowAlpha >= 1 && glowDirection == 1f)
                        glowDirection = -1f;
                    else if (currentGlowAlpha <= 0 && glowDirection == -1f)
                        glowDirection = 1f;

                    glowTime = 0;
                }

                if (howToAnimationTime >= howToAnimationTimeTotal)
                {
                    // The animation frame moves on in every state. It is set back to 0 when an
                    // animation starts.
                    currentHowToAnimationFrame++;
                    howToAnimationTime = 0;
                }

                // Input in the guide comes back after howToInputTime reaches howToInputTimeTotal,
                // which slows down a held button.
                if (howToInputTime >= howToInputTimeTotal)
                {
                    // howToInputTime is zeroed each time it fires, so acceptingInput comes back at
                    // most once per howToInputTimeTotal.
                    acceptingInput = true;
                    howToInputTime = 0;
                }
            }
            else if (currentScreen == Screen.Credits)
            {
                // The credits background keeps animating while the text scrolls.
                background.Update(gameTime);

                // Check for input
                if (Keyboard.GetState(creditsPlayerIndex).IsKeyDown(Keys.Back) || GamePad.GetState(creditsPlayerIndex).Buttons.B == ButtonState.Pressed || GamePad.GetState(creditsPlayerIndex).Buttons.Back == ButtonState.Pressed)
                {
                    // Leaving by Back restores the scroll position, so the next visit starts from
                    // the top.
                    creditScrollY = initialCreditScrollY;
                    currentScreen = Screen.Title;
                    InitializeBackground(BackgroundType.Cloudscape);
                    TitleMenu.Visible = true;
                }

                creditTime += gameTime.ElapsedGameTime.Milliseconds;
                if (creditTime >= creditTimeTotal)
                {
                    // The text moves up 2 px every creditTimeTotal ms.
                    creditScrollY -= 2;

                    // Credits end once the scroll has moved 40 px for every line beyond the first
                    // three. For example, 23 lines end below -800.
                    if (creditScrollY < (GetCredits().Count - 3) * -40)
                    {
                        // When the scroll ends, the screen returns to the title in the same way as
                        // leaving by Back.
                        creditScrollY = initialCreditScrollY;
                        currentScreen = Screen.Title;
                        InitializeBackground(BackgroundType.Cloudscape);
                        TitleMenu.Visible = true;
                    }

                    creditTime = 0;
                }
            }
            else if (currentScreen == Screen.DidYouHaveFun)
            {
                // didYouHaveFunTime is never zeroed on this screen, so once the delay has passed
                // input stays open.
                didYouHaveFunTime += gameTime.ElapsedGameTime.Milliseconds;

                // The exit prompt ignores Enter and A until didYouHaveFunTimeTotal has passed, so
                // a press carried over from the previous screen does not quit at once.
                if (acceptingInput)
                {
                    // Exit game
                    if (Keyboard.GetState(PlayerIndex.One).IsKeyDown(Keys.Enter) || GamePad.GetState(PlayerIndex.One).Buttons.A == ButtonState.Pressed)
                    {
                        // Exit is read only on player one's keyboard and pad.
                        this.Exit();
                    }
                }

                // The marketplace can be opened at any time on this screen, with no delay.
                if (Keyboard.GetState(PlayerIndex.One).IsKeyDown(Keys.M) || GamePad.GetState(PlayerIndex.One).Buttons.Y == ButtonState.Pressed)
                {
                    // The marketplace check runs outside the acceptingInput gate and is checked
                    // every frame while M or Y is held.
                    Guide.ShowMarketplace(PlayerIndex.One);
                }

                // acceptingInput is set after the exit check, so the first frame past the delay
                // still ignores Enter and A.
                if (didYouHaveFunTime >= didYouHaveFunTimeTotal)
                    acceptingInput = true;
            }

            // base.Update is still needed to update the framework's game components.
            base.Update(gameTime);
        }
    }
}
