/*
 * Renders the game's screens each frame from fields of this partial class. currentScreen picks one
 * branch, and fade, scroll, selection and tutorial fields decide where and how strongly each
 * sprite lands. Every screen sprite, effect overlay and the white fade goes into one SpriteBatch
 * pass between Begin and End, so the order of calls is the stacking order. The tutorial branch has
 * side effects: it plays the pop sound, queues explosion bursts and sets playedHowToParticles and
 * howToAnimationEnded to true, and nothing here sets either back to false. After the pass,
 * particles are drawn only while a match is clearing orbs, and then the base Game draws its
 * components.
 */
#region Using Statements
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace BopNPopWin {
	public partial class BopNPop : Microsoft.Xna.Framework.Game {

		/// <summary>
		/// Renders exactly one screen per frame, picked by currentScreen, and everything goes
		/// through a single SpriteBatch pass. The white fade overlay is queued last inside that
		/// pass so it covers whichever screen was drawn. Particles are drawn only after the pass
		/// has ended.
		/// </summary>
		protected override void Draw(GameTime gameTime) {
			
			// AlphaBlend is what lets the colours built from fadeValue and currentGlowAlpha fade
			// sprites in and out. A non-blending mode would draw the attack, fly-in, glow and
			// white overlays fully opaque.
			spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

			// ContentManager caches each loaded asset by name. Only the first call reads from
			// disk, and later frames get the same font object back.
			SpriteFont arialFont = Content.Load<SpriteFont>("Arial");
			SpriteFont arialSmall = Content.Load<SpriteFont>("ArialSmall");

			// The clear still happens before any sprite appears, because SpriteBatch in this mode
			// queues draw calls and submits them at End. Every frame starts from black.
			GraphicsDevice.Clear(Color.Black);

			//=======START PER-SCREEN DISPLAYS========//
			if (currentScreen == Screen.Opening) {
				// The opening screen queues a single 165x371 image on the black clear, spanning x
				// 558 to 723 and y 175 to 546. Its centre, x 640.5 and y 360.5, falls on the
				// middle of the 1280x720 screen.
				spriteBatch.Draw(imgAlderioLogo, new Rectangle(558, 175, 165, 371), Color.White);
			}
			else if (currentScreen == Screen.Title)	{
				background.Draw(ref spriteBatch);
				// The title logo is stretched to 900x200 whatever the texture's own size, covering
				// x 175 to 1075 and y 30 to 230 near the top of the screen.
				spriteBatch.Draw(imgBNPLogo, new Rectangle(175, 30, 900, 200), Color.White);
				// The small logo ends at x 1184 and y 674, which leaves 96 pixels to the right
				// edge and 46 to the bottom of the 1280x720 screen.
				spriteBatch.Draw(imgAlderioLogoSmall, new Rectangle(1140, 580, 44, 94), Color.White);
				// With a zero origin and scale 1, the position is the text's top-left corner, so
				// the line starts at (90, 650) in the smaller font and in black rather than white.
				spriteBatch.DrawString(arialSmall, "Copyright (C) 2009, Bluefield Games", new Vector2(90f, 650f), Color.Black, 0, new Vector2(0, 0), 1, SpriteEffects.None, 0.5f);
				if (TitleMenu.Visible) {
					TitleMenu.Draw(ref spriteBatch, ref arialFont);
				}
			}
			else if (currentScreen == Screen.CharacterSelection) {
				//Draw Blue Checkerboard
				int i;
				// i and j are plain loop counters. The checkerboard is never stored; it is rebuilt
				// from 54 separate tile draws on every frame this screen is shown.
				int j;
				// These six rows and nine columns are the counts the coverage figures below rely
				// on. Changing the tile size or screen size means checking them again.
				int rows = 6;
				int columns = 9;
				// The grid starts one 253-pixel tile up and left of the scroll offset, so a partly
				// scrolled background still covers the top-left corner. For example, with
				// backgroundX = 100 the first column starts at -153, and 9 columns reach 2124,
				// well past the 1280-wide screen.
				int xDraw = backgroundX - 253;
				// yDraw gets the same one-tile lift as xDraw. With backgroundY at 0 the first row
				// spans y -253 to 0 and is entirely off screen, so the visible board begins with
				// the second row.
				int yDraw = backgroundY - 253;
				// The 6 rows give 1518 pixels and the 9 columns give 2277 pixels. That covers the
				// 1280x720 screen for any offset between 0 and one tile.
				for (i = 0; i < rows; i++) {
					// Each pass of the inner loop lays one row from left to right, nine tiles in
					// 253-pixel steps. The step and the tile width must stay equal, or seams or
					// overlaps appear between neighbouring tiles.
					for (j = 0; j < columns; j++) {
						// The destination rectangle stretches the checker texture to 253x253
						// whatever its own size, so the texture only needs to look right at that
						// size.
						spriteBatch.Draw(imgBlueChecker, new Rectangle(xDraw, yDraw, 253, 253), Color.White);
						xDraw += 253;
					}
					// x goes back to the left edge for each row, while y only ever moves down.
					xDraw = backgroundX - 253;
					// After the sixth row yDraw has moved 1518 pixels down from where it started.
					// Its value is not used again once the loops finish.
					yDraw += 253;
				}

				// Each slot sits 60 pixels left of and 112 pixels below the one above, forming a
				// diagonal that runs alongside the -62 degree title text. The list order must
				// match the character image order below and the values of SelectedPlayerIndex. An
				// index outside 0 to 4 throws here.
				List<Rectangle> characterPositions = new List<Rectangle>();
				// Slot 0 spans x 625 to 896 and y 80 to 190. Each following slot starts 112 pixels
				// lower, but a slot is only 110 tall, so a 2-pixel gap separates them vertically.
				// The last step moves left by 57 rather than 60, and the fifth slot ends at y 638.
				characterPositions.Add(new Rectangle(625, 80, 271, 110));
				characterPositions.Add(new Rectangle(565, 192, 271, 110));
				characterPositions.Add(new Rectangle(505, 304, 271, 110));
				characterPositions.Add(new Rectangle(445, 416, 271, 110));
				characterPositions.Add(new Rectangle(388, 528, 271, 110));
				// The five slot images are fixed to their slots and do not depend on any
				// selection. Only the markers and the large portraits below move with
				// SelectedPlayerIndex.
				spriteBatch.Draw(imgSelectChaz, characterPositions[0], Color.White);
				spriteBatch.Draw(imgSelectPyro, characterPositions[1], Color.White);
				spriteBatch.Draw(imgSelectLena, characterPositions[2], Color.White);
				spriteBatch.Draw(imgSelectPetey, characterPositions[3], Color.White);
				spriteBatch.Draw(imgSelectZeffer, characterPositions[4], Color.White);
                // The portrait key is "Select" plus the character name from PlayerCharacters. The
                // Images dictionary must contain that key for every selectable character, or the
                // lookup throws while drawing.
                spriteBatch.Draw(Images["Select" + PlayerCharacters[player1Board.SelectedPlayerIndex]], new Rectangle(40, 30, 500, 500), Color.White);
                // The name plate at (200, 500) overlaps the bottom 30 rows of the 500x500
                // portrait, which ends at y 530, and is queued after it so it covers that strip.
                // Both lookups index PlayerCharacters with the same SelectedPlayerIndex, so Images
                // also needs a "Name" entry for every character.
                spriteBatch.Draw(Images["Name" + PlayerCharacters[player1Board.SelectedPlayerIndex]], new Rectangle(200, 500, 158, 75), Color.White); 
				// The P1 marker is drawn after all five slot images so it sits on top of the
				// highlighted slot.
				spriteBatch.Draw(imgP1_current, characterPositions[player1Board.SelectedPlayerIndex], Color.White);

				// The second portrait and marker appear only once player 2 is human-controlled.
				// Until then, battle mode shows the join prompt instead.
				if (player2Board.IsPlayerControlled)
				{
					// The P2 marker is queued after the P1 marker, so when both players sit on the
					// same slot the P2 marker is the one shown on top. Player 2's index has to
					// stay within 0 to 4, just like player 1's.
					spriteBatch.Draw(imgP2_current, characterPositions[player2Board.SelectedPlayerIndex], Color.White);
                    // The "R" suffix selects a separate right-side portrait asset rather than
                    // mirroring through SpriteEffects, so each character needs both versions.
                    spriteBatch.Draw(Images["Select" + PlayerCharacters[player2Board.SelectedPlayerIndex] + "R"], new Rectangle(755, 175, 500, 500), null, Color.White, 0, new Vector2(0, 0), SpriteEffects.None, 0f);
                    // Player 2's plate at (940, 150) spans y 150 to 225 and so reaches 50 pixels
                    // into the right portrait, which starts at y 175. It is queued after the
                    // portrait, so the plate covers that part of it.
                    spriteBatch.Draw(Images["Name" + PlayerCharacters[player2Board.SelectedPlayerIndex]], new Rectangle(940, 150, 158, 75), Color.White);
				}
				//Else draw "join" text to be player 2
				else if (gameMode == GameMode.BattleMode)
				{
					// The spaces inside the string leave a gap on the second line. The button icon
					// drawn at (905, 460) fills that gap, so moving or resizing the text means
					// moving the icon too.
					spriteBatch.DrawString(arialFont, "Player 2\nPress     to join!", new Vector2(820.0f, 420.0f), Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, 0.5f);
					// The icon needs an Images entry named "ButtonA", or the lookup throws. With
					// the text's top-left at (820, 420), the icon covers x 905 to 953 and y 460 to
					// 508, overlapping the text's area below its first line.
					spriteBatch.Draw(Images["ButtonA"], new Rectangle(905, 460, 48, 48), Color.White);
				}

				// Using half the measured string size as the origin makes the text rotate and
				// scale around its own centre. That keeps the -62 degree title centred on (535,
				// 330) whatever the string length.
				spriteBatch.DrawString(arialFont, Strings.SelectACharacter, new Vector2(535, 330), Color.White, MathHelper.ToRadians(-62), arialFont.MeasureString(Strings.SelectACharacter) / 2, 1.35f, SpriteEffects.None, 0.5f);
			}
			else if (currentScreen == Screen.BattleSelector) {
				//Draw Red Checkerboard
				int i;
				int j;
				int rows = 6;
				int columns = 9;
				// Same offset tiling as the blue board. Only the tile texture differs between the
				// two selection screens.
				int xDraw = backgroundX - 253;
				int yDraw = backgroundY - 253;
				// The red board uses the same six rows and nine columns, so it also costs 54 tile
				// draws per frame and covers the screen for the same range of scroll offsets.
				for (i = 0; i < rows; i++) {
					for (j = 0; j < columns; j++) {
						// Only imgRedChecker differs from the blue loop. A change to the tile
						// size, the counts or the one-tile lift has to be made in both copies, or
						// the two selection screens will scroll differently.
						spriteBatch.Draw(imgRedChecker, new Rectangle(xDraw, yDraw, 253, 253), Color.White);
						xDraw += 253;
					}
					// The row reset mirrors the blue board: x returns to one tile left of
					// backgroundX, and only y keeps advancing.
					xDraw = backgroundX - 253;
					yDraw += 253;
				}

				// These slot positions must stay identical to the character selection screen, so
				// markers line up whichever screen is shown.
				List<Rectangle> characterPositions = new List<Rectangle>();
				characterPositions.Add(new Rectangle(625, 80, 271, 110));
				characterPositions.Add(new Rectangle(565, 192, 271, 110));
				characterPositions.Add(new Rectangle(505, 304, 271, 110));
				characterPositions.Add(new Rectangle(445, 416, 271, 110));
				characterPositions.Add(new Rectangle(388, 528, 271, 110));
				// The slot artwork is queued before any portrait or marker, in the same order as
				// on the character screen. The list positions are what tie a SelectedPlayerIndex
				// value to a slot.
				spriteBatch.Draw(imgSelectChaz, characterPositions[0], Color.White);
				spriteBatch.Draw(imgSelectPyro, characterPositions[1], Color.White);
				spriteBatch.Draw(imgSelectLena, characterPositions[2], Color.White);
				spriteBatch.Draw(imgSelectPetey, characterPositions[3], Color.White);
				spriteBatch.Draw(imgSelectZeffer, characterPositions[4], Color.White);
                // Player 1's portrait and name plate use the same rectangles and key scheme as the
                // character selection screen, so moving between the two screens does not shift
                // them.
                spriteBatch.Draw(Images["Select" + PlayerCharacters[player1Board.SelectedPlayerIndex]], new Rectangle(40, 30, 500, 500), Color.White);
                spriteBatch.Draw(Images["Name" + PlayerCharacters[player1Board.SelectedPlayerIndex]], new Rectangle(200, 500, 158, 75), Color.White);  
				// Player 1 keeps the P1 marker here. Only the second board's marker differs,
				// switching from the P2 marker to the CPU marker below.
				spriteBatch.Draw(imgP1_current, characterPositions[player1Board.SelectedPlayerIndex], Color.White);

				// The CPU marker is always drawn on this screen, so the second board's
				// SelectedPlayerIndex must already be a valid 0 to 4 index before this screen
				// appears.
				spriteBatch.Draw(imgCPU_current, characterPositions[player2Board.SelectedPlayerIndex], Color.White);
                // Unlike the character screen, this right-hand portrait does not depend on
                // IsPlayerControlled. The second board's choice is always drawn, using the "R"
                // portrait key for its character.
                spriteBatch.Draw(Images["Select" + PlayerCharacters[player2Board.SelectedPlayerIndex] + "R"], new Rectangle(755, 175, 500, 500), null, Color.White, 0, new Vector2(0, 0), SpriteEffects.None, 0f);   
                // The name plate here sits at x 920, which differs from 940 on the character
                // selection screen.
                spriteBatch.Draw(Images["Name" + PlayerCharacters[player2Board.SelectedPlayerIndex]], new Rectangle(920, 150, 158, 75), Color.White);

				// Same centred rotation as the character selection title, with a different string.
				spriteBatch.DrawString(arialFont, Strings.BattleModeTitle, new Vector2(535, 330), Color.White, MathHelper.ToRadians(-62), arialFont.MeasureString(Strings.BattleModeTitle) / 2, 1.35f, SpriteEffects.None, 0.5f);
			}
			else if (currentScreen == Screen.InGame) {
				// The in-game background is queued first. Every board, both effect overlays and
				// the pause menu below are layered over it in call order.
				background.Draw(ref spriteBatch);
				// The number of boards drawn follows the game mode: one for Traditional, two for
				// BattleMode, four for PartyMode. A mode not listed draws only the background.
				switch (gameMode) {
					// Each board receives the shared batch, the font and the current gameMode, and
					// queues its own sprites into this pass. In Traditional mode only the first
					// board is drawn, whatever state the other boards hold.
					case GameMode.Traditional:
						player1Board.Draw(gameTime, gameMode, ref spriteBatch, ref arialFont);
						break;
					case GameMode.BattleMode:
						// In BattleMode player 2's board is queued after player 1's. If their
						// drawn areas ever overlap, player 2's sprites appear on top.
						player1Board.Draw(gameTime, gameMode, ref spriteBatch, ref arialFont);
						player2Board.Draw(gameTime, gameMode, ref spriteBatch, ref arialFont);
						break;
					case GameMode.PartyMode:
						// PartyMode draws boards one to four in that order, so wherever two boards
						// overlap, the later board is the one on top.
						player1Board.Draw(gameTime, gameMode, ref spriteBatch, ref arialFont);
						player2Board.Draw(gameTime, gameMode, ref spriteBatch, ref arialFont);
						player3Board.Draw(gameTime, gameMode, ref spriteBatch, ref arialFont);
						player4Board.Draw(gameTime, gameMode, ref spriteBatch, ref arialFont);
						break;
				}
				// Both effect overlays are queued after the boards so they appear on top of them.
				// Both use fadeValue as alpha, and so does the white fade overlay, so all three
				// share one fade value whenever they run together.
				if (FadingInFromAttack) {
					// The attack image is stretched over the whole 1280x720 screen. The white tint
					// keeps its colours, and the fourth component scales its alpha, so fadeValue 0
					// hides it and 1 shows it fully.
					spriteBatch.Draw(attackImage, new Rectangle(0, 0, 1280, 720), new Color(1.0f, 1.0f, 1.0f, fadeValue));
				}
				// The fly-in test is independent of the attack test, so both can show in the same
				// frame. In that case the fly-in image is on top because it is queued second.
				if (CharacterFlyingIn) {
					// The fly-in image keeps a fixed 607x553 size, and only its position moves
					// with flyInX and flyInY.
					spriteBatch.Draw(flyInImage, new Rectangle(flyInX, flyInY, 607, 553), new Color(1.0f, 1.0f, 1.0f, fadeValue));
				}
				// The pause menu comes after the effects so it stays readable over an attack or
				// fly-in.
				if (PauseMenu.Visible) {
					// The pause menu gets the same batch and font by ref. Apart from the white
					// fade queued after the screen branches, it is the last thing drawn on this
					// screen.
					PauseMenu.Draw(ref spriteBatch, ref arialFont);
				}
			}
			else if (currentScreen == Screen.Credits) {
				//Draw background
				background.Draw(ref spriteBatch);

				// Credit lines are anchored at a right-hand column. Each line's position marks
				// where its text ends, not where it starts.
				int creditColumn = 1100;
				// creditScrollY is the y of the first line. Changing it elsewhere scrolls the
				// whole block, because every later line is placed relative to it.
				int creditRowY = creditScrollY;
				// GetCredits is enumerated again on every frame, and each string it yields becomes
				// one line. With creditScrollY at 700 the first line ends just above y 700 and the
				// tenth just above 1060, below the screen. Lines outside the screen are still
				// queued but not seen, and an empty sequence leaves only the background.
				foreach (string s in GetCredits()) {
					// Using the full measured size as the origin puts the text's bottom-right
					// corner at the given point. Each line therefore ends at x 1100 and sits just
					// above its row y.
					spriteBatch.DrawString(arialFont, s, new Vector2(creditColumn, creditRowY), Color.White, 0, arialFont.MeasureString(s), 1.0f, SpriteEffects.None, 0.5f);
					// Rows are spaced a fixed 40 pixels apart, so a font taller than that would
					// make lines overlap.
					creditRowY += 40;
				}
			}
			else if (currentScreen == Screen.HowToPlay) {
				//Draw background
				background.Draw(ref spriteBatch);

				// Tutorial layout grid: cells are 48 pixels square, and row r sits at startY + 48
				// * r for rows 0 to 11. Column c (counting from 1) sits at startX - 1 + 48 * c.
				// For example, with startX 240 and startY 80, the bottom row is at y 608 and the
				// fourth column at x 431.
				int startX;
				// startX and startY are assigned just below rather than where they are declared.
				// startY never changes after that on any path through this screen.
				int startY;
				// Starting from string.Empty gives the later DrawString a defined string on every
				// path through the switch that picks the text.
				string frameText = string.Empty;

				// startX 240 puts column 1 at x 287 and the end of column 7 at 623, inside the
				// board image that runs from 287 to 625. Seven 48-pixel columns take 336 of its
				// 338 pixels. The two-board frames overwrite startX with 25 before any cell is
				// drawn.
				startX = 240;
				// startY 80 holds for every frame. Rows 0 to 11 cover y 80 to 656, and the
				// 578-pixel board image runs from 80 to 658, so twelve 48-pixel rows fill it with
				// two pixels to spare.
				startY = 80;

				//Draw image first - it may get overwritten
				if (currentHowToFrame == HowToPlayFrame.Frame3_EnemyBar) {
					// The 80x650 glow centres on the enemy bar. With startX 240 the glow spans x
					// 187 to 267 and y 44 to 694, and the bar spans x 207 to 247 and y 80 to 658,
					// so both centre on x 227 and y 369. Because the glow is queued first, the bar
					// hides its middle and only the rim shows around it.
					spriteBatch.Draw(imgGlowEnemyBar, new Rectangle((startX - 1 - 52), startY - 36, 80, 650), new Color(1f, 1f, 1f, currentGlowAlpha));
				}
				// Frames 1 to 3 show a single board with the enemy bar to its left and the help
				// window to its right.
				if (currentHowToFrame == HowToPlayFrame.Frame1_Orbs || currentHowToFrame == HowToPlayFrame.Frame2_Activators || currentHowToFrame == HowToPlayFrame.Frame3_EnemyBar) {
					//Draw enemy bar
					spriteBatch.Draw(imgEnemyBar, new Rectangle(startX - 1 - 32, startY, 40, 578), Color.White);
					//Draw board
					spriteBatch.Draw(imgBoard, new Rectangle(startX - 1 + 48, startY, 338, 578), Color.White);
					// The help window starts at x 639 and y 56. That is 14 pixels right of the
					// board's right edge at 625 and 24 pixels above the board's top, so the
					// window's upper edge rises slightly past the board.
					spriteBatch.Draw(imgTutorialWindow, new Rectangle(startX - 1 + 400, startY - 24, 450, 550), Color.White);
					// The heading's origin is half its measured size, so (864, 120) is its centre.
					// x 864 is also the centre of the 450-wide window, 639 plus 225, which keeps
					// the heading centred over the window whatever the string's length. The 1.5
					// scale applies around that same centre.
					spriteBatch.DrawString(arialFont, Strings.HowToPlay, new Vector2(startX - 1 + 625, startY + 40), Color.White, 0, arialFont.MeasureString(Strings.HowToPlay) / 2, 1.5f, SpriteEffects.None, 0.5f);
				}
				else if (currentHowToFrame == HowToPlayFrame.Frame4_BattleMode || currentHowToFrame == HowToPlayFrame.Frame5_YouWin) {
					// Reassigning startX moves every startX-based position for the rest of this
					// screen, including the frame text and the player's orbs below. startY is left
					// at 80.
					startX = 25;
					//Draw your board
					spriteBatch.Draw(imgBoard, new Rectangle(startX - 1 + 48, startY, 338, 578), Color.White);
					
					//Draw enemy board
					spriteBatch.Draw(imgBoard, new Rectangle(867, startY, 338, 578), Color.White);
					// The two-board layout uses -10 instead of -1 here, so the window sits 9
					// pixels further left than startX alone would put it.
					spriteBatch.Draw(imgTutorialWindow, new Rectangle(startX - 10 + 400, startY - 24, 450, 550), Color.White);
					// With startX 25 the window runs from x 415 to 865, in the gap between the
					// player board (72 to 410) and the enemy board fixed at 867. The heading
					// centre at x 640 is both the window's centre and the screen's.
					spriteBatch.DrawString(arialFont, Strings.HowToPlay, new Vector2(startX - 10 + 625, startY + 40), Color.White, 0, arialFont.MeasureString(Strings.HowToPlay) / 2, 1.5f, SpriteEffects.None, 0.5f);
				}

				// frameText stays empty if currentHowToFrame matches none of the five frames, and
				// the draw below then renders nothing visible.
				switch (currentHowToFrame) {
					// The cases only pick text. The layout for each frame has already been queued
					// above, and the pose is queued by the second switch below.
					case HowToPlayFrame.Frame1_Orbs:
						frameText = Strings.HowToPlayFrame1Text;
						break;
					case HowToPlayFrame.Frame2_Activators:
						frameText = Strings.HowToPlayFrame2Text;
						break;
					case HowToPlayFrame.Frame3_EnemyBar:
						frameText = Strings.HowToPlayFrame3Text;
						break;
					case HowToPlayFrame.Frame4_BattleMode:
						frameText = Strings.HowToPlayFrame4Text;
						break;
					case HowToPlayFrame.Frame5_YouWin:
						frameText = Strings.HowToPlayFrame5Text;
						break;
				}

				// The frame text is queued after the help window so it appears on top of it. In
				// this batch mode, draws appear in call order and the 0.5 layer depth has no
				// effect.
				spriteBatch.DrawString(arialFont, frameText, new Vector2(startX - 1 + 440, startY + 100), Color.Black, 0, new Vector2(0, 0), 0.8f, SpriteEffects.None, 0.5f);

				// Each frame first draws a fixed starting board. currentHowToState then decides
				// between the opening pose (Description) and the animation, where
				// currentHowToAnimationFrame advances the picture one step at a time. Any frame
				// number past the last listed step draws the final pose and marks the animation as
				// finished.
				switch (currentHowToFrame) {
					//Draw frame1 - most orbs
					case HowToPlayFrame.Frame1_Orbs:
						// This is the shared base pile for the player board. Frames 2 to 5 repeat
						// it, without the column-4 blue stack that frame 1 adds here.
						spriteBatch.Draw(imgBlue_0,		new Rectangle(startX - 1 + 48,	startY + (48 * 11), 48, 48), Color.White);
						// Cells are addressed as startX - 1 + 48 * column and startY + 48 * row.
						// With startX 240, column 2 is at x 335 and row 11 at y 608, the bottom
						// row, whose lower edge at 656 sits two pixels above the board's bottom.
						spriteBatch.Draw(imgRed_0,		new Rectangle(startX - 1 + 96,	startY + (48 * 11), 48, 48), Color.White);
						spriteBatch.Draw(imgRed_0,		new Rectangle(startX - 1 + 144,	startY + (48 * 11), 48, 48), Color.White);
						spriteBatch.Draw(imgRed_0,		new Rectangle(startX - 1 + 144, startY + (48 * 10), 48, 48), Color.White);
						// Column 4, x 431 with startX 240, gets a four-orb blue stack in rows 8 to
						// 11. This stack is drawn only in frame 1; the other frames draw that
						// column in their own branches or leave it out.
						spriteBatch.Draw(imgBlue_0,		new Rectangle(startX - 1 + 192, startY + (48 * 11), 48, 48), Color.White);
						spriteBatch.Draw(imgBlue_0,		new Rectangle(startX - 1 + 192, startY + (48 * 10), 48, 48), Color.White);
						spriteBatch.Draw(imgBlue_0,		new Rectangle(startX - 1 + 192, startY + (48 * 9), 48, 48), Color.White);
						spriteBatch.Draw(imgBlue_0,		new Rectangle(startX - 1 + 192, startY + (48 * 8), 48, 48), Color.White);
						// Columns 5 and 6 finish the pile: a purple orb in column 5, and a green
						// orb in column 6 with two yellows above it in rows 10 and 9. Column 7
						// stays empty in every player pile.
						spriteBatch.Draw(imgPurple_0,	new Rectangle(startX - 1 + 240, startY + (48 * 11), 48, 48), Color.White);
						spriteBatch.Draw(imgGreen_0,	new Rectangle(startX - 1 + 288, startY + (48 * 11), 48, 48), Color.White);
						spriteBatch.Draw(imgYellow_0,	new Rectangle(startX - 1 + 288, startY + (48 * 10), 48, 48), Color.White);
						spriteBatch.Draw(imgYellow_0,	new Rectangle(startX - 1 + 288, startY + (48 * 9), 48, 48), Color.White);
						// The glow is 96 pixels square and offset 24 pixels up and left, so it
						// centres on the 48-pixel orb. For example, the orb at x 192 and row 2 (y
						// 96) gets a glow at x 168 and y 72.
						if (currentHowToState == HowToPlayState.Description) {
							// The Description pose is the same picture as animation step 0, so
							// moving from the description to the animation shows no jump. With
							// startX 240 the glow spans x 407 to 503 and y 152 to 248, centred on
							// (455, 200), which is the centre of the orb below.
							spriteBatch.Draw(imgGlowBall, new Rectangle(startX - 1 + 168, startY + (48 * 1) + 24, 96, 96), new Color(1f, 1f, 1f, currentGlowAlpha));
							// The orb is queued after its glow, so its solid sprite covers the
							// centre of the glow and only the halo shows around it.
							spriteBatch.Draw(imgBlue_0, new Rectangle(startX - 1 + 192, startY + (48 * 2), 48, 48), Color.White);
						}
						else {
							// Each step moves the falling orb and its glow down one row, from row
							// 2 at step 0 to row 7 at step 5. That leaves it resting on top of the
							// blue stack, which reaches up to row 8.
							if (currentHowToAnimationFrame == 0) {
								// Step 0 repeats the Description pose exactly, with the orb still
								// at row 2.
								spriteBatch.Draw(imgGlowBall, new Rectangle(startX - 1 + 168, startY + (48 * 1) + 24, 96, 96), new Color(1f, 1f, 1f, currentGlowAlpha));
								spriteBatch.Draw(imgBlue_0, new Rectangle(startX - 1 + 192, startY + (48 * 2), 48, 48), Color.White);
							}
							else if (currentHowToAnimationFrame == 1) {
								// Step 1 puts the orb at row 3, y 224 with startY 80, and its glow
								// at y 200. Orb and glow always move together by 48 pixels per
								// step.
								spriteBatch.Draw(imgGlowBall, new Rectangle(startX - 1 + 168, startY + (48 * 2) + 24, 96, 96), new Color(1f, 1f, 1f, currentGlowAlpha));
								spriteBatch.Draw(imgBlue_0, new Rectangle(startX - 1 + 192, startY + (48 * 3), 48, 48), Color.White);
							}
							else if (currentHowToAnimationFrame == 2) {
								// Step 2 puts the orb at row 4, y 272, and the glow at y 248.
								spriteBatch.Draw(imgGlowBall, new Rectangle(startX - 1 + 168, startY + (48 * 3) + 24, 96, 96), new Color(1f, 1f, 1f, currentGlowAlpha));
								spriteBatch.Draw(imgBlue_0, new Rectangle(startX - 1 + 192, startY + (48 * 4), 48, 48), Color.White);
							}
							else if (currentHowToAnimationFrame == 3) {
								// Step 3 puts the orb at row 5, y 320, and the glow at y 296.
								spriteBatch.Draw(imgGlowBall, new Rectangle(startX - 1 + 168, startY + (48 * 4) + 24, 96, 96), new Color(1f, 1f, 1f, currentGlowAlpha));
								spriteBatch.Draw(imgBlue_0, new Rectangle(startX - 1 + 192, startY + (48 * 5), 48, 48), Color.White);
							}
							else if (currentHowToAnimationFrame == 4) {
								// Step 4 puts the orb at row 6, y 368, and the glow at y 344.
								spriteBatch.Draw(imgGlowBall, new Rectangle(startX - 1 + 168, startY + (48 * 5) + 24, 96, 96), new Color(1f, 1f, 1f, currentGlowAlpha));
								spriteBatch.Draw(imgBlue_0, new Rectangle(startX - 1 + 192, startY + (48 * 6), 48, 48), Color.White);
							}
							else if (currentHowToAnimationFrame == 5) {
								// Step 5 puts the orb at row 7, y 416. Its lower edge at 464 meets
								// the top of the row-8 orb of the blue stack.
								spriteBatch.Draw(imgGlowBall, new Rectangle(startX - 1 + 168, startY + (48 * 6) + 24, 96, 96), new Color(1f, 1f, 1f, currentGlowAlpha));
								spriteBatch.Draw(imgBlue_0, new Rectangle(startX - 1 + 192, startY + (48 * 7), 48, 48), Color.White);
							} else {
								// Any step above 5, and any negative value, lands here and repeats
								// the step-5 pose. howToAnimationEnded is set to true on every
								// such frame, and this method never sets it back to false.
								spriteBatch.Draw(imgGlowBall, new Rectangle(startX - 1 + 168, startY + (48 * 6) + 24, 96, 96), new Color(1f, 1f, 1f, currentGlowAlpha));
								spriteBatch.Draw(imgBlue_0, new Rectangle(startX - 1 + 192, startY + (48 * 7), 48, 48), Color.White);
								//Animation ended - now just idle
								howToAnimationEnded = true;
							}
						}
						// Frame 1 never touches playedHowToParticles and adds no particles. Its
						// animation only moves sprites.
						break;
					case HowToPlayFrame.Frame2_Activators:
						// Frame 2 repeats the base pile but leaves out column 4. Each branch below
						// supplies that column itself, so it can vanish on the pop step.
						spriteBatch.Draw(imgBlue_0, new Rectangle(startX - 1 + 48, startY + (48 * 11), 48, 48), Color.White);
						spriteBatch.Draw(imgRed_0, new Rectangle(startX - 1 + 96, startY + (48 * 11), 48, 48), Color.White);
						spriteBatch.Draw(imgRed_0, new Rectangle(startX - 1 + 144, startY + (48 * 11), 48, 48), Color.White);
						spriteBatch.Draw(imgRed_0, new Rectangle(startX - 1 + 144, startY + (48 * 10), 48, 48), Color.White);
						spriteBatch.Draw(imgPurple_0, new Rectangle(startX - 1 + 240, startY + (48 * 11), 48, 48), Color.White);
						spriteBatch.Draw(imgGreen_0, new Rectangle(startX - 1 + 288, startY + (48 * 11), 48, 48), Color.White);
						spriteBatch.Draw(imgYellow_0, new Rectangle(startX - 1 + 288, startY + (48 * 10), 48, 48), Color.White);
						spriteBatch.Draw(imgYellow_0, new Rectangle(startX - 1 + 288, startY + (48 * 9), 48, 48), Color.White);

						// The activator starts at row 2 above a blue column of orbs in rows 7 to
						// 11. Each step moves it down a row, and on step 5 the column is no longer
						// drawn and pops instead.
						if (currentHowToState == HowToPlayState.Description) {
							// The blue column here is five orbs, rows 7 to 11, one taller than
							// frame 1's stack. The five cells do not overlap, so the order in
							// which they are queued does not affect the picture.
							spriteBatch.Draw(imgBlue_0, new Rectangle(startX - 1 + 192, startY + (48 * 7), 48, 48), Color.White);
							spriteBatch.Draw(imgBlue_0, new Rectangle(startX - 1 + 192, startY + (48 * 11), 48, 48), Color.White);
							spriteBatch.Draw(imgBlue_0, new Rectangle(startX - 1 + 192, startY + (48 * 10), 48, 48), Color.White);
							spriteBatch.Draw(imgBlue_0, new Rectangle(startX - 1 + 192, startY + (48 * 9), 48, 48), Color.White);
							spriteBatch.Draw(imgBlue_0, new Rectangle(startX - 1 + 192, startY + (48 * 8), 48, 48), Color.White);
							// The activator has its own glow texture, placed with the same
							// 24-pixel offset and 96-pixel size as the orb glow, so it centres on
							// the activator's cell at row 2.
							spriteBatch.Draw(imgGlowActivator, new Rectangle(startX - 1 + 168, startY + (48 * 1) + 24, 96, 96), new Color(1f, 1f, 1f, currentGlowAlpha));
							spriteBatch.Draw(imgBlueActivator, new Rectangle(startX - 1 + 192, startY + (48 * 2), 48, 48), Color.White);
						}
						else {
							// Steps 0 to 4 repeat the same five blue orbs and differ only in the
							// activator's row.
							if (currentHowToAnimationFrame == 0) {
								// Step 0 is the same picture as the Description pose, with the
								// activator still at row 2.
								spriteBatch.Draw(imgBlue_0, new Rectangle(startX - 1 + 192, startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0, new Rectangle(startX - 1 + 192, startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0, new Rectangle(startX - 1 + 192, startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0, new Rectangle(startX - 1 + 192, startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0, new Rectangle(startX - 1 + 192, startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgGlowActivator, new Rectangle(startX - 1 + 168, startY + (48 * 1) + 24, 96, 96), new Color(1f, 1f, 1f, currentGlowAlpha));
								spriteBatch.Draw(imgBlueActivator, new Rectangle(startX - 1 + 192, startY + (48 * 2), 48, 48), Color.White);
							}
							else if (currentHowToAnimationFrame == 1) {
								// Step 1 lowers only the activator and its glow, by one row to row
								// 3. The blue column is unchanged.
								spriteBatch.Draw(imgBlue_0, new Rectangle(startX - 1 + 192, startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0, new Rectangle(startX - 1 + 192, startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0, new Rectangle(startX - 1 + 192, startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0, new Rectangle(startX - 1 + 192, startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0, new Rectangle(startX - 1 + 192, startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgGlowActivator, new Rectangle(startX - 1 + 168, startY + (48 * 2) + 24, 96, 96), new Color(1f, 1f, 1f, currentGlowAlpha));
								spriteBatch.Draw(imgBlueActivator, new Rectangle(startX - 1 + 192, startY + (48 * 3), 48, 48), Color.White);
							}
							else if (currentHowToAnimationFrame == 2) {
								//startY + (48 * 3) + 24 = vale for glowball in activator
								//startY + (48 * 4) = value for blueactivator in activator
								spriteBatch.Draw(imgBlue_0, new Rectangle(startX - 1 + 192, startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0, new Rectangle(startX - 1 + 192, startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0, new Rectangle(startX - 1 + 192, startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0, new Rectangle(startX - 1 + 192, startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0, new Rectangle(startX - 1 + 192, startY + (48 * 8), 48, 48), Color.White);
								// At step 2 the activator reaches row 4, y 272 with startY 80, and
								// its glow sits at y 248.
								spriteBatch.Draw(imgGlowActivator, new Rectangle(startX - 1 + 168, startY + (48 * 3) + 24, 96, 96), new Color(1f, 1f, 1f, currentGlowAlpha));
								spriteBatch.Draw(imgBlueActivator, new Rectangle(startX - 1 + 192, startY + (48 * 4), 48, 48), Color.White);
							}
							else if (currentHowToAnimationFrame == 3) {
								spriteBatch.Draw(imgBlue_0, new Rectangle(startX - 1 + 192, startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0, new Rectangle(startX - 1 + 192, startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0, new Rectangle(startX - 1 + 192, startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0, new Rectangle(startX - 1 + 192, startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0, new Rectangle(startX - 1 + 192, startY + (48 * 8), 48, 48), Color.White);
								// At step 3 the activator is at row 5, y 320.
								spriteBatch.Draw(imgGlowActivator, new Rectangle(startX - 1 + 168, startY + (48 * 4) + 24, 96, 96), new Color(1f, 1f, 1f, currentGlowAlpha));
								spriteBatch.Draw(imgBlueActivator, new Rectangle(startX - 1 + 192, startY + (48 * 5), 48, 48), Color.White);
							}
							else if (currentHowToAnimationFrame == 4) {
								spriteBatch.Draw(imgBlue_0, new Rectangle(startX - 1 + 192, startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0, new Rectangle(startX - 1 + 192, startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0, new Rectangle(startX - 1 + 192, startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0, new Rectangle(startX - 1 + 192, startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0, new Rectangle(startX - 1 + 192, startY + (48 * 8), 48, 48), Color.White);
								// At step 4 the activator is at row 6, y 368. Its lower edge at
								// 416 touches the top of the row-7 orb, so the next step is the
								// pop.
								spriteBatch.Draw(imgGlowActivator, new Rectangle(startX - 1 + 168, startY + (48 * 5) + 24, 96, 96), new Color(1f, 1f, 1f, currentGlowAlpha));
								spriteBatch.Draw(imgBlueActivator, new Rectangle(startX - 1 + 192, startY + (48 * 6), 48, 48), Color.White);
							}
							else if (currentHowToAnimationFrame == 5) {
								// Draw runs every frame while step 5 lasts. The flag makes the pop
								// sound and particle bursts happen once rather than every frame,
								// so it has to be cleared elsewhere before the animation can play
								// again.
								if (!playedHowToParticles) {
									// At step 5 neither the column nor the activator is queued, so
									// both vanish on the frame the bursts start. The sound sits
									// inside the same guard as the bursts, so it plays once until
									// playedHowToParticles is cleared.
									popSound.Play();
									// Adding 24 to both coordinates puts each burst at the centre
									// of a 48-pixel cell in column 4.
									explosion.AddParticles(new Vector2(startX - 1 + 192 + 24, startY + (48 * 11) + 24), 0.0f, 0.0f, 1.0f);
									// 481 is written out here instead of 48 * 10.
									explosion.AddParticles(new Vector2(startX - 1 + 192 + 24, startY + 481 + 24), 0.0f, 0.0f, 1.0f);
									// With startX 240 the bursts are centred on x 455, the middle
									// of column 4. Rows 11, 9 and 8 put them at y 632, 536 and
									// 488.
									explosion.AddParticles(new Vector2(startX - 1 + 192 + 24, startY + (48 * 9) + 24), 0.0f, 0.0f, 1.0f);
									explosion.AddParticles(new Vector2(startX - 1 + 192 + 24, startY + (48 * 8) + 24), 0.0f, 0.0f, 1.0f);
									// Setting the flag after queueing all the bursts means a later
									// frame at this step adds no more particles.
									playedHowToParticles = true;
								}
							} else {
								//Animation ended - now just idle
								howToAnimationEnded = true;
							}
						}
						// For steps above 5, frame 2's final pose draws only the base pile. The
						// column and activator stay gone, and no new particles are added.
						break;
					case HowToPlayFrame.Frame3_EnemyBar:
						// Frame 3 has no falling piece. The base pile without column 4 stays still
						// while the enemy bar fills beside it.
						spriteBatch.Draw(imgBlue_0, new Rectangle(startX - 1 + 48, startY + (48 * 11), 48, 48), Color.White);
						spriteBatch.Draw(imgRed_0, new Rectangle(startX - 1 + 96, startY + (48 * 11), 48, 48), Color.White);
						spriteBatch.Draw(imgRed_0, new Rectangle(startX - 1 + 144, startY + (48 * 11), 48, 48), Color.White);
						spriteBatch.Draw(imgRed_0, new Rectangle(startX - 1 + 144, startY + (48 * 10), 48, 48), Color.White);
						spriteBatch.Draw(imgPurple_0, new Rectangle(startX - 1 + 240, startY + (48 * 11), 48, 48), Color.White);
						spriteBatch.Draw(imgGreen_0, new Rectangle(startX - 1 + 288, startY + (48 * 11), 48, 48), Color.White);
						spriteBatch.Draw(imgYellow_0, new Rectangle(startX - 1 + 288, startY + (48 * 10), 48, 48), Color.White);
						spriteBatch.Draw(imgYellow_0, new Rectangle(startX - 1 + 288, startY + (48 * 9), 48, 48), Color.White);

						// Enemy bar segments are 48 pixels tall and stack upward from startY +
						// 529, one more segment per step. The fifth segment, at startY + 337,
						// appears only in the final pose.
						if (currentHowToState == HowToPlayState.Description) {
							// startX + 20 - 52 puts each segment over the enemy bar, which is
							// drawn at startX - 33.
							spriteBatch.Draw(imgEnemyBar_Segment, new Rectangle(startX + 20 - 52, startY + 529, 38, 48), Color.White);
						}
						else {
							if (currentHowToAnimationFrame == 0) {
								// Step 0 and the Description pose both show one segment, y 609 to
								// 657 with startY 80, one pixel above the bar's bottom at 658.
								// With startX 240 the segment spans x 208 to 246, one pixel inside
								// the 207 to 247 bar on each side.
								spriteBatch.Draw(imgEnemyBar_Segment, new Rectangle(startX + 20 - 52, startY + 529, 38, 48), Color.White);
							}
							else if (currentHowToAnimationFrame == 1) {
								// Step 1 adds a second segment at y 561. It ends exactly where the
								// first begins (561 + 48 = 609), so the segments stack without
								// gaps.
								spriteBatch.Draw(imgEnemyBar_Segment, new Rectangle(startX + 20 - 52, startY + 529, 38, 48), Color.White);
								spriteBatch.Draw(imgEnemyBar_Segment, new Rectangle(startX + 20 - 52, startY + 481, 38, 48), Color.White);
							}
							else if (currentHowToAnimationFrame == 2) {
								// Step 2 adds a third segment at y 513.
								spriteBatch.Draw(imgEnemyBar_Segment, new Rectangle(startX + 20 - 52, startY + 529, 38, 48), Color.White);
								spriteBatch.Draw(imgEnemyBar_Segment, new Rectangle(startX + 20 - 52, startY + 481, 38, 48), Color.White);
								spriteBatch.Draw(imgEnemyBar_Segment, new Rectangle(startX + 20 - 52, startY + 433, 38, 48), Color.White);
							}
							else if (currentHowToAnimationFrame == 3) {
								// Step 3 adds a fourth segment at y 465.
								spriteBatch.Draw(imgEnemyBar_Segment, new Rectangle(startX + 20 - 52, startY + 529, 38, 48), Color.White);
								spriteBatch.Draw(imgEnemyBar_Segment, new Rectangle(startX + 20 - 52, startY + 481, 38, 48), Color.White);
								spriteBatch.Draw(imgEnemyBar_Segment, new Rectangle(startX + 20 - 52, startY + 433, 38, 48), Color.White);
								spriteBatch.Draw(imgEnemyBar_Segment, new Rectangle(startX + 20 - 52, startY + 385, 38, 48), Color.White);
							}
							else {
								// Every step of 4 or more, and any negative step, shows all five
								// segments up to y 417 and sets the finished flag. Frame 3
								// therefore ends one step earlier than frames 1 and 2, which
								// finish only after step 5. The five segments fill 240 of the
								// bar's 578 pixels.
								spriteBatch.Draw(imgEnemyBar_Segment, new Rectangle(startX + 20 - 52, startY + 529, 38, 48), Color.White);
								spriteBatch.Draw(imgEnemyBar_Segment, new Rectangle(startX + 20 - 52, startY + 481, 38, 48), Color.White);
								spriteBatch.Draw(imgEnemyBar_Segment, new Rectangle(startX + 20 - 52, startY + 433, 38, 48), Color.White);
								spriteBatch.Draw(imgEnemyBar_Segment, new Rectangle(startX + 20 - 52, startY + 385, 38, 48), Color.White);
								spriteBatch.Draw(imgEnemyBar_Segment, new Rectangle(startX + 20 - 52, startY + 337, 38, 48), Color.White);
								
								//Animation ended - now just idle
								howToAnimationEnded = true;
							}
						}
						// Frame 3 plays no sound and adds no particles.
						break;
					case HowToPlayFrame.Frame4_BattleMode:
						//YOUR BOARD
						spriteBatch.Draw(imgBlue_0,		new Rectangle(startX - 1 + 48,	startY + (48 * 11), 48, 48), Color.White);
						// With startX 25 the player's column 1 is at x 72, the same x as the
						// player board's left edge, and column 7 would end at x 408, inside the
						// board's right edge at 410.
						spriteBatch.Draw(imgRed_0,		new Rectangle(startX - 1 + 96,	startY + (48 * 11), 48, 48), Color.White);
						spriteBatch.Draw(imgRed_0,		new Rectangle(startX - 1 + 144,	startY + (48 * 11), 48, 48), Color.White);
						spriteBatch.Draw(imgRed_0,		new Rectangle(startX - 1 + 144, startY + (48 * 10), 48, 48), Color.White);
						spriteBatch.Draw(imgPurple_0,	new Rectangle(startX - 1 + 240, startY + (48 * 11), 48, 48), Color.White);
						spriteBatch.Draw(imgGreen_0,	new Rectangle(startX - 1 + 288, startY + (48 * 11), 48, 48), Color.White);
						spriteBatch.Draw(imgYellow_0,	new Rectangle(startX - 1 + 288, startY + (48 * 10), 48, 48), Color.White);
						spriteBatch.Draw(imgYellow_0,	new Rectangle(startX - 1 + 288, startY + (48 * 9), 48, 48), Color.White);

						// The opening pose of frame 4 repeats the end of frame 2, with the
						// activator at row 6 resting on the blue column. That way the pop can
						// continue straight into the attack shown next.
						if (currentHowToState == HowToPlayState.Description) {
							// Outside Description, frame 4 never draws the player's column or the
							// activator, so both disappear the moment the animation starts.
							spriteBatch.Draw(imgBlue_0, new Rectangle(startX - 1 + 192, startY + (48 * 7), 48, 48), Color.White);
							spriteBatch.Draw(imgBlue_0, new Rectangle(startX - 1 + 192, startY + (48 * 11), 48, 48), Color.White);
							spriteBatch.Draw(imgBlue_0, new Rectangle(startX - 1 + 192, startY + (48 * 10), 48, 48), Color.White);
							spriteBatch.Draw(imgBlue_0, new Rectangle(startX - 1 + 192, startY + (48 * 9), 48, 48), Color.White);
							spriteBatch.Draw(imgBlue_0, new Rectangle(startX - 1 + 192, startY + (48 * 8), 48, 48), Color.White);
							spriteBatch.Draw(imgGlowActivator, new Rectangle(startX - 1 + 168, startY + (48 * 5) + 24, 96, 96), new Color(1f, 1f, 1f, currentGlowAlpha));
							spriteBatch.Draw(imgBlueActivator, new Rectangle(startX - 1 + 192, startY + (48 * 6), 48, 48), Color.White);
							//ENEMY BOARD
							spriteBatch.Draw(imgGreen_0, new Rectangle(846 - startX - 1 + 48, startY + (48 * 11), 48, 48), Color.White);
							spriteBatch.Draw(imgPurple_0, new Rectangle(846 - startX - 1 + 96, startY + (48 * 11), 48, 48), Color.White);
							// Column 3 is the tall one, six orbs from row 6 to row 11. The later
							// steps keep lifting it until frame 5 pushes it up to row 0.
							spriteBatch.Draw(imgRed_0, new Rectangle(846 - startX - 1 + 144, startY + (48 * 11), 48, 48), Color.White);
							spriteBatch.Draw(imgRed_0, new Rectangle(846 - startX - 1 + 144, startY + (48 * 10), 48, 48), Color.White);
							spriteBatch.Draw(imgRed_0, new Rectangle(846 - startX - 1 + 144, startY + (48 * 9), 48, 48), Color.White);
							spriteBatch.Draw(imgPurple_0, new Rectangle(846 - startX - 1 + 144, startY + (48 * 8), 48, 48), Color.White);
							spriteBatch.Draw(imgGreen_0, new Rectangle(846 - startX - 1 + 144, startY + (48 * 7), 48, 48), Color.White);
							spriteBatch.Draw(imgGreen_0, new Rectangle(846 - startX - 1 + 144, startY + (48 * 6), 48, 48), Color.White);
							// Columns 5 to 7 hold the rest of the enemy's starting pile: blue in
							// column 5, a stack three rows high in column 6, and a single green in
							// column 7. Column 4 is empty.
							spriteBatch.Draw(imgBlue_0, new Rectangle(846 - startX - 1 + 240, startY + (48 * 11), 48, 48), Color.White);
							spriteBatch.Draw(imgBlue_0, new Rectangle(846 - startX - 1 + 288, startY + (48 * 11), 48, 48), Color.White);
							spriteBatch.Draw(imgPurple_0, new Rectangle(846 - startX - 1 + 288, startY + (48 * 10), 48, 48), Color.White);
							spriteBatch.Draw(imgPurple_0, new Rectangle(846 - startX - 1 + 288, startY + (48 * 9), 48, 48), Color.White);
							spriteBatch.Draw(imgGreen_0, new Rectangle(846 - startX - 1 + 288, startY + (48 * 9), 48, 48), Color.White);
							spriteBatch.Draw(imgGreen_0, new Rectangle(846 - startX - 1 + 336, startY + (48 * 11), 48, 48), Color.White);
						}
						else {
							// On step 0 the player's column pops, using the same once-only flag as
							// frame 2. The opponent board stays unchanged for this step and the
							// next.
							if (currentHowToAnimationFrame == 0) {
								// Frame 4 shares playedHowToParticles and the four burst positions
								// with frame 2 but plays no sound. If the flag is still true when
								// this step is reached, no bursts appear here.
								if (!playedHowToParticles) {
									// With startX 25 the bursts are centred on x 240, from 25 - 1
									// + 192 + 24, over the cells where the player's column was
									// drawn during the description.
									explosion.AddParticles(new Vector2(startX - 1 + 192 + 24, startY + (48 * 11) + 24), 0.0f, 0.0f, 1.0f);
									explosion.AddParticles(new Vector2(startX - 1 + 192 + 24, startY + 481 + 24), 0.0f, 0.0f, 1.0f);
									explosion.AddParticles(new Vector2(startX - 1 + 192 + 24, startY + (48 * 9) + 24), 0.0f, 0.0f, 1.0f);
									explosion.AddParticles(new Vector2(startX - 1 + 192 + 24, startY + (48 * 8) + 24), 0.0f, 0.0f, 1.0f);
									playedHowToParticles = true;
								}
								//PLAYER 2 BOARD
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 48,	startY + (48 * 11), 48, 48), Color.White);
								// Steps 0 and 1 draw the same enemy pile as the Description pose,
								// cell for cell.
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 96,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 144,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 144,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 144,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 6), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 240,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 288,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 288,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 288,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 288,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 336,	startY + (48 * 11), 48, 48), Color.White);
							}
							else if (currentHowToAnimationFrame == 1) {
								// Step 1 shows the same picture as step 0. The only difference is
								// that it does not touch the particle flag.
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 48,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 96,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 144,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 144,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 144,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 6), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 240,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 288,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 288,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 288,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 288,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 336,	startY + (48 * 11), 48, 48), Color.White);
							}
							else if (currentHowToAnimationFrame == 2) {
								// From step 2 the opponent's pile is drawn one row higher, and a
								// new seven-orb row is pushed in at row 11 underneath it.
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 48,	startY + (48 * 10), 48, 48), Color.White);
								// From here every orb of the old pile is drawn at its row minus
								// one. The tall column 3 now spans rows 5 to 10, and its top is at
								// y 320 with startY 80.
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 96,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 144,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 144,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 144,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 6), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 5), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 240,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 288,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 288,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 288,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 288,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 336,	startY + (48 * 10), 48, 48), Color.White);
								// These glows are 96 pixels square and start 24 pixels left and up
								// of rows 10 and 11, so each one centres on the new bottom-row
								// orb. For example, the bottom orb at y 528 has its centre at 552,
								// which is also the centre of a glow placed at 504.
								spriteBatch.Draw(imgGlowBall, new Rectangle(846 - startX - 1 + 24, startY + (48 * 10) + 24, 96, 96), new Color(1f, 1f, 1f, currentGlowAlpha));
								// The seven glows step 48 pixels apart, one per column, from
								// offset 24 to 312, which matches orb offsets 48 to 336 minus the
								// 24-pixel centring shift.
								spriteBatch.Draw(imgGlowBall, new Rectangle(846 - startX - 1 + 72, startY + (48 * 10) + 24, 96, 96), new Color(1f, 1f, 1f, currentGlowAlpha));
								spriteBatch.Draw(imgGlowBall, new Rectangle(846 - startX - 1 + 120, startY + (48 * 10) + 24, 96, 96), new Color(1f, 1f, 1f, currentGlowAlpha));
								spriteBatch.Draw(imgGlowBall, new Rectangle(846 - startX - 1 + 168, startY + (48 * 10) + 24, 96, 96), new Color(1f, 1f, 1f, currentGlowAlpha));
								spriteBatch.Draw(imgGlowBall, new Rectangle(846 - startX - 1 + 216, startY + (48 * 10) + 24, 96, 96), new Color(1f, 1f, 1f, currentGlowAlpha));
								spriteBatch.Draw(imgGlowBall, new Rectangle(846 - startX - 1 + 264, startY + (48 * 10) + 24, 96, 96), new Color(1f, 1f, 1f, currentGlowAlpha));
								spriteBatch.Draw(imgGlowBall, new Rectangle(846 - startX - 1 + 312, startY + (48 * 10) + 24, 96, 96), new Color(1f, 1f, 1f, currentGlowAlpha));
								// The new bottom row is queued after the glows so its orbs are
								// drawn over the glow centres.
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 48,	startY + (48 * 11), 48, 48), Color.White);
								// The pushed-in row fills all seven columns, so unlike the old
								// pile it has no gaps. Column 4 of the enemy board gets its first
								// orb here.
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 96,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 144,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 192,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 240,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 288,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgYellow_0,	new Rectangle(846 - startX - 1 + 336,	startY + (48 * 11), 48, 48), Color.White);
							} else {
								//PLAYER 2 BOARD
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 48,	startY + (48 * 10), 48, 48), Color.White);
								// Steps above 2, and negative steps, repeat the step-2 picture
								// with its glows and set the finished flag.
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 96,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 144,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 144,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 144,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 6), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 5), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 240,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 288,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 288,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 288,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 288,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 336,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgGlowBall, new Rectangle(846 - startX - 1 + 24, startY + (48 * 10) + 24, 96, 96), new Color(1f, 1f, 1f, currentGlowAlpha));
								spriteBatch.Draw(imgGlowBall, new Rectangle(846 - startX - 1 + 72, startY + (48 * 10) + 24, 96, 96), new Color(1f, 1f, 1f, currentGlowAlpha));
								spriteBatch.Draw(imgGlowBall, new Rectangle(846 - startX - 1 + 120, startY + (48 * 10) + 24, 96, 96), new Color(1f, 1f, 1f, currentGlowAlpha));
								spriteBatch.Draw(imgGlowBall, new Rectangle(846 - startX - 1 + 168, startY + (48 * 10) + 24, 96, 96), new Color(1f, 1f, 1f, currentGlowAlpha));
								spriteBatch.Draw(imgGlowBall, new Rectangle(846 - startX - 1 + 216, startY + (48 * 10) + 24, 96, 96), new Color(1f, 1f, 1f, currentGlowAlpha));
								spriteBatch.Draw(imgGlowBall, new Rectangle(846 - startX - 1 + 264, startY + (48 * 10) + 24, 96, 96), new Color(1f, 1f, 1f, currentGlowAlpha));
								spriteBatch.Draw(imgGlowBall, new Rectangle(846 - startX - 1 + 312, startY + (48 * 10) + 24, 96, 96), new Color(1f, 1f, 1f, currentGlowAlpha));
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 48,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 96,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 144,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 192,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 240,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 288,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgYellow_0,	new Rectangle(846 - startX - 1 + 336,	startY + (48 * 11), 48, 48), Color.White);
								
								//Animation ended - now just idle
								howToAnimationEnded = true;
							}
						} break;
					// Frame 5 keeps the startX of 25 set before the first switch, so all enemy
					// positions follow the same 820 + 48 * column rule as in frame 4.
					case HowToPlayFrame.Frame5_YouWin:
						//PLAYER 1 BOARD
						spriteBatch.Draw(imgBlue_0,		new Rectangle(startX - 1 + 48,	startY + (48 * 11), 48, 48), Color.White);
						// The player's base pile stays the same through all of frame 5. Only the
						// enemy board and the banner change.
						spriteBatch.Draw(imgRed_0,		new Rectangle(startX - 1 + 96,	startY + (48 * 11), 48, 48), Color.White);
						spriteBatch.Draw(imgRed_0,		new Rectangle(startX - 1 + 144,	startY + (48 * 11), 48, 48), Color.White);
						spriteBatch.Draw(imgRed_0,		new Rectangle(startX - 1 + 144,	startY + (48 * 10), 48, 48), Color.White);
						spriteBatch.Draw(imgPurple_0,	new Rectangle(startX - 1 + 240,	startY + (48 * 11), 48, 48), Color.White);
						spriteBatch.Draw(imgGreen_0,	new Rectangle(startX - 1 + 288,	startY + (48 * 11), 48, 48), Color.White);
						spriteBatch.Draw(imgYellow_0,	new Rectangle(startX - 1 + 288,	startY + (48 * 10), 48, 48), Color.White);
						spriteBatch.Draw(imgYellow_0,	new Rectangle(startX - 1 + 288,	startY + (48 * 9), 48, 48), Color.White);

						// Frame 5 opens where frame 4 ended, minus the glows. The opponent board
						// is one row higher, with the pushed-in row at row 11.
						if (currentHowToState == HowToPlayState.Description) {
							//Draw everything static first
							spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 48,	startY + (48 * 10), 48, 48), Color.White);
							// Description shows the old pile at rows 5 to 10 and the pushed-in row
							// at row 11, with no glows, matching frame 4's last picture without
							// its highlights.
							spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 96,	startY + (48 * 10), 48, 48), Color.White);
							spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 144,	startY + (48 * 10), 48, 48), Color.White);
							spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 144,	startY + (48 * 9), 48, 48), Color.White);
							spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 144,	startY + (48 * 8), 48, 48), Color.White);
							spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 7), 48, 48), Color.White);
							spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 6), 48, 48), Color.White);
							spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 5), 48, 48), Color.White);
							spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 240,	startY + (48 * 10), 48, 48), Color.White);
							spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 288,	startY + (48 * 10), 48, 48), Color.White);
							spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 288,	startY + (48 * 9), 48, 48), Color.White);
							spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 288,	startY + (48 * 8), 48, 48), Color.White);
							spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 288,	startY + (48 * 8), 48, 48), Color.White);
							spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 336,	startY + (48 * 10), 48, 48), Color.White);
							spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 48,	startY + (48 * 11), 48, 48), Color.White);
							spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 96,	startY + (48 * 11), 48, 48), Color.White);
							spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 144,	startY + (48 * 11), 48, 48), Color.White);
							spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 192,	startY + (48 * 11), 48, 48), Color.White);
							spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 240,	startY + (48 * 11), 48, 48), Color.White);
							spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 288,	startY + (48 * 11), 48, 48), Color.White);
							spriteBatch.Draw(imgYellow_0,	new Rectangle(846 - startX - 1 + 336,	startY + (48 * 11), 48, 48), Color.White);
						}
						else {
							// Each step raises the opponent's whole stack one more row and adds
							// another full row at the bottom. By step 4 the tallest column reaches
							// row 0, the top of the board.
							if (currentHowToAnimationFrame == 0) {
								//PLAYER 2 BOARD
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 48,	startY + (48 * 9), 48, 48), Color.White);
								// Step 0 moves everything from the Description pose up one more
								// row and adds a second full row at row 11. The tall column 3 now
								// tops out at row 4, y 272 with startY 80.
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 96,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 144,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 144,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 144,	startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 6), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 5), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 4), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 240,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 288,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 288,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 288,	startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 288,	startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 336,	startY + (48 * 9), 48, 48), Color.White);
								// The row pushed in during frame 4 now sits at row 10 with its
								// colours unchanged.
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 48,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 96,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 144,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 192,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 240,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 288,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgYellow_0,	new Rectangle(846 - startX - 1 + 336,	startY + (48 * 10), 48, 48), Color.White);
								// A new seven-orb row enters at row 11. Each later step adds
								// another full row beneath the rest.
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 48,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 96,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgYellow_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 192,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 240,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 288,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 336,	startY + (48 * 11), 48, 48), Color.White);
							}
							else if (currentHowToAnimationFrame == 1) {
								// Step 1 lifts column 3 to row 3, y 224, and three full rows now
								// fill rows 9 to 11.
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 48,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 96,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 144,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 144,	startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 144,	startY + (48 * 6), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 5), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 4), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 3), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 240,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 288,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 288,	startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 288,	startY + (48 * 6), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 288,	startY + (48 * 6), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 336,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 48,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 96,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 144,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 192,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 240,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 288,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgYellow_0,	new Rectangle(846 - startX - 1 + 336,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 48,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 96,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgYellow_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 192,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 240,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 288,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 336,	startY + (48 * 10), 48, 48), Color.White);
								// Row 11 holds the newest pushed-in row. The two rows above it
								// keep the colours they had in step 0.
								spriteBatch.Draw(imgYellow_0,	new Rectangle(846 - startX - 1 + 48,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 96,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 192,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 240,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 288,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 336,	startY + (48 * 11), 48, 48), Color.White);
							}
							else if (currentHowToAnimationFrame == 2) {
								//PLAYER 2 BOARD
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 48,	startY + (48 * 7), 48, 48), Color.White);
								// Step 2 lifts column 3 to row 2, y 176 with startY 80, and four
								// full rows fill rows 8 to 11.
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 96,	startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 144,	startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 144,	startY + (48 * 6), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 144,	startY + (48 * 5), 48, 48), Color.White);
								// 196 is written out here instead of 48 * 4.
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 144,	startY + 196, 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 3), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 2), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 240,	startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 288,	startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 288,	startY + (48 * 6), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 288,	startY + (48 * 5), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 288,	startY + (48 * 5), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 336,	startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 48,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 96,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 144,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 192,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 240,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 288,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgYellow_0,	new Rectangle(846 - startX - 1 + 336,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 48,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 96,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgYellow_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 192,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 240,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 288,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 336,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgYellow_0,	new Rectangle(846 - startX - 1 + 48,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 96,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 192,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 240,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 288,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 336,	startY + (48 * 10), 48, 48), Color.White);
								// The newest full row enters at row 11 again, and the previous
								// three move up one row each.
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 48,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 96,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 192,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgYellow_0,	new Rectangle(846 - startX - 1 + 240,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgYellow_0,	new Rectangle(846 - startX - 1 + 288,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 336,	startY + (48 * 11), 48, 48), Color.White);
							}
							else if (currentHowToAnimationFrame == 3) {
								//PLAYER 2 BOARD
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 48,	startY + (48 * 6), 48, 48), Color.White);
								// Step 3 lifts column 3 to row 1, y 128, and five full rows fill
								// rows 7 to 11.
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 96,	startY + (48 * 6), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 144,	startY + (48 * 6), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 144,	startY + (48 * 5), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 144,	startY + 196, 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 3), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 2), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 1), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 240,	startY + (48 * 6), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 288,	startY + (48 * 6), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 288,	startY + (48 * 5), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 288,	startY + 196, 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 288,	startY + 196, 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 336,	startY + (48 * 6), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 48,	startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 96,	startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 144,	startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 192,	startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 240,	startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 288,	startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgYellow_0,	new Rectangle(846 - startX - 1 + 336,	startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 48,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 96,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgYellow_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 192,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 240,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 288,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 336,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgYellow_0,	new Rectangle(846 - startX - 1 + 48,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 96,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 192,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 240,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 288,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 336,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 48,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 96,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 192,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgYellow_0,	new Rectangle(846 - startX - 1 + 240,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgYellow_0,	new Rectangle(846 - startX - 1 + 288,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 336,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgYellow_0,	new Rectangle(846 - startX - 1 + 48,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 96,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgYellow_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 192,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 240,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 288,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 336,	startY + (48 * 11), 48, 48), Color.White);
							}
							else if (currentHowToAnimationFrame == 4) {
								//PLAYER 2 BOARD
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 48,	startY + (48 * 5), 48, 48), Color.White);
								// Step 4 lifts column 3 to row 0, y 80, the top edge of the board,
								// and six full rows fill rows 6 to 11. The picture stops changing
								// after this step.
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 96,	startY + (48 * 5), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 144,	startY + (48 * 5), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 144,	startY + 196, 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 144,	startY + (48 * 3), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 2), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 1), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 0), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 240,	startY + (48 * 5), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 288,	startY + (48 * 5), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 288,	startY + 196, 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 288,	startY + (48 * 3), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 288,	startY + (48 * 3), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 336,	startY + (48 * 5), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 48,	startY + (48 * 6), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 96,	startY + (48 * 6), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 144,	startY + (48 * 6), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 192,	startY + (48 * 6), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 240,	startY + (48 * 6), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 288,	startY + (48 * 6), 48, 48), Color.White);
								spriteBatch.Draw(imgYellow_0,	new Rectangle(846 - startX - 1 + 336,	startY + (48 * 6), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 48,	startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 96,	startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgYellow_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 192,	startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 240,	startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 288,	startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 336,	startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgYellow_0,	new Rectangle(846 - startX - 1 + 48,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 96,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 192,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 240,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 288,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 336,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 48,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 96,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 192,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgYellow_0,	new Rectangle(846 - startX - 1 + 240,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgYellow_0,	new Rectangle(846 - startX - 1 + 288,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 336,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgYellow_0,	new Rectangle(846 - startX - 1 + 48,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 96,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgYellow_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 192,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 240,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 288,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 336,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 48,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 96,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 144,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 192,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgYellow_0,	new Rectangle(846 - startX - 1 + 240,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 288,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 336,	startY + (48 * 11), 48, 48), Color.White);
							}
							else if (currentHowToAnimationFrame == 5) {
								//PLAYER 2 BOARD
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 48,	startY + (48 * 5), 48, 48), Color.White);
								// Step 5 repeats step 4 cell for cell. The only thing it adds is
								// the banner, so the banner appears one step after the stack
								// reaches the top.
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 96,	startY + (48 * 5), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 144,	startY + (48 * 5), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 144,	startY + 196, 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 144,	startY + (48 * 3), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 2), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 1), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 0), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 240,	startY + (48 * 5), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 288,	startY + (48 * 5), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 288,	startY + 196, 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 288,	startY + (48 * 3), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 288,	startY + (48 * 3), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 336,	startY + (48 * 5), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 48,	startY + (48 * 6), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 96,	startY + (48 * 6), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 144,	startY + (48 * 6), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 192,	startY + (48 * 6), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 240,	startY + (48 * 6), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 288,	startY + (48 * 6), 48, 48), Color.White);
								spriteBatch.Draw(imgYellow_0,	new Rectangle(846 - startX - 1 + 336,	startY + (48 * 6), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 48,	startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 96,	startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgYellow_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 192,	startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 240,	startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 288,	startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 336,	startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgYellow_0,	new Rectangle(846 - startX - 1 + 48,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 96,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 192,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 240,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 288,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 336,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 48,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 96,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 192,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgYellow_0,	new Rectangle(846 - startX - 1 + 240,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgYellow_0,	new Rectangle(846 - startX - 1 + 288,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 336,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgYellow_0,	new Rectangle(846 - startX - 1 + 48,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 96,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgYellow_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 192,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 240,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 288,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 336,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 48,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 96,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 144,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 192,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgYellow_0,	new Rectangle(846 - startX - 1 + 240,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 288,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 336,	startY + (48 * 11), 48, 48), Color.White);
								// The banner is queued after the player board so it sits over the
								// player's orbs.
								spriteBatch.Draw(imgYouWin, new Rectangle(startX + 48 + 5, startY + 30, 330, 170), Color.White);
							}
							else {
								//PLAYER 2 BOARD
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 48,	startY + (48 * 5), 48, 48), Color.White);
								// Steps above 5, and negative steps, repeat the step-5 picture,
								// banner included.
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 96,	startY + (48 * 5), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 144,	startY + (48 * 5), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 144,	startY + 196, 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 144,	startY + (48 * 3), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 2), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 1), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 0), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 240,	startY + (48 * 5), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 288,	startY + (48 * 5), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 288,	startY + 196, 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 288,	startY + (48 * 3), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 288,	startY + (48 * 3), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 336,	startY + (48 * 5), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 48,	startY + (48 * 6), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 96,	startY + (48 * 6), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 144,	startY + (48 * 6), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 192,	startY + (48 * 6), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 240,	startY + (48 * 6), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 288,	startY + (48 * 6), 48, 48), Color.White);
								spriteBatch.Draw(imgYellow_0,	new Rectangle(846 - startX - 1 + 336,	startY + (48 * 6), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 48,	startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 96,	startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgYellow_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 192,	startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 240,	startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 288,	startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 336,	startY + (48 * 7), 48, 48), Color.White);
								spriteBatch.Draw(imgYellow_0,	new Rectangle(846 - startX - 1 + 48,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 96,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 192,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 240,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 288,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 336,	startY + (48 * 8), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 48,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 96,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 192,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgYellow_0,	new Rectangle(846 - startX - 1 + 240,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgYellow_0,	new Rectangle(846 - startX - 1 + 288,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 336,	startY + (48 * 9), 48, 48), Color.White);
								spriteBatch.Draw(imgYellow_0,	new Rectangle(846 - startX - 1 + 48,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 96,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgYellow_0,	new Rectangle(846 - startX - 1 + 144,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgGreen_0,	new Rectangle(846 - startX - 1 + 192,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 240,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 288,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 336,	startY + (48 * 10), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 48,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgRed_0,		new Rectangle(846 - startX - 1 + 96,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 144,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 192,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgYellow_0,	new Rectangle(846 - startX - 1 + 240,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgBlue_0,		new Rectangle(846 - startX - 1 + 288,	startY + (48 * 11), 48, 48), Color.White);
								spriteBatch.Draw(imgPurple_0,	new Rectangle(846 - startX - 1 + 336,	startY + (48 * 11), 48, 48), Color.White);
								// The final pose keeps the step-5 picture on screen while setting
								// the finished flag.
								spriteBatch.Draw(imgYouWin, new Rectangle(startX + 48 + 5, startY + 30, 330, 170), Color.White);
								//Animation ended - now just idle
								howToAnimationEnded = true;
							}
						}
						break;
				}

			}
			else if (currentScreen == Screen.DidYouHaveFun) {
				// This full-screen image covers the black clear completely.
				spriteBatch.Draw(imgDidYouHaveFun, new Rectangle(0, 0, 1280, 720), Color.White);
			}
			//=======END PER-SCREEN DISPLAYS========//

			//=======START TRANSITIONS========//		
			if (FadingInFromWhite) {
				// "WhiteDot" is stretched to 1280x720, so any small white texture under that key
				// works. The key must exist in Images or the lookup throws.
				spriteBatch.Draw(Images["WhiteDot"], new Rectangle(0, 0, 1280, 720), new Color(1.0f, 1.0f, 1.0f, fadeValue));
			}
			//=======END TRANSITIONS========//

			spriteBatch.End();

			//For now just don't do particle stuff unless in-game
			if (currentScreen == Screen.InGame && gameState == GameState.ClearingOrbs) {
				// Both conditions must hold: on any other screen, or in any other game state
				// during a match, the particle draw is skipped for that frame. The call comes
				// after End, so it is outside this method's batch.
				explosion.Draw(gameTime);
			}

			// This lets the base Game draw its registered drawable components after this method's
			// own drawing.
			base.Draw(gameTime);
		}
	}
}
