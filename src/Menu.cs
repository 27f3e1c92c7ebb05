/*
 * Draws a vertical list of named actions, tracks the highlighted one by its position in the
 * dictionary's enumeration order, and runs it on Enter or the A button. HandleInput turns key and
 * pad state into moves or selections, then ignores input until 500 ms have passed. Update drives a
 * wobble and pulse that Draw applies only to the highlighted entry. Disabled keys still take part
 * in navigation and show a NotAvailable overlay, but selecting them does nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace BopNPopWin
{
    public class Menu
    {
        /// <summary>
        /// When true, Back or the B button runs the item keyed "Resume", so such a menu needs that
        /// key.
        /// </summary>
        public bool CanHide;
        private int selectedMenuIndex;
        /// <summary>
        /// Rotation and scale steps are applied per Update call, not per millisecond, so the wobble
        /// speed follows the frame rate.
        /// </summary>
        private float rotationSpeed = 1f;
        private float currentRotation;
        private float maxRotation = 15f;
        private float scaleSpeed = 0.03f;
        private float currentScale = 1.25f;
        private float minScale = 1.25f;
        private float maxScale = 2f;
        private float inputTime;
        /// <summary>
        /// Milliseconds that must accumulate after an accepted input before the next one is taken.
        /// </summary>
        private float inputTimeTotal = 500;
        private bool acceptingInput = true;

        #region properties

        public string Title { get; set; }
        public Dictionary<string, InvokeMenuItem> MenuItems { get; set; }
        public Dictionary<string, Texture2D> Images { get; set; }
        public Vector2 Position { get; set; }
        public Texture2D BackgroundImage { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public bool Visible { get; set; }
        public PlayerIndex CreatedByPlayerIndex { get; set; }
        public SoundEffect MoveSound { get; set; }
        public SoundEffect SelectSound { get; set; }
        private List<string> disabledItems { get; set; }

        #endregion

        #region public methods
        public Menu()
        {
            MenuItems = new Dictionary<string, InvokeMenuItem>();
            Width = 620;
            Height = 620;
            disabledItems = new List<string>();
            
        }

        public void DisableMenuItem(string menuKey)
        {
            if (!disabledItems.Contains(menuKey))
            {
                disabledItems.Add(menuKey);
            }
        }

        public void EnableMenuItem(string menuKey)
        {
            if (disabledItems.Contains(menuKey))
            {
                disabledItems.Remove(menuKey);
            }
        }

        public void ClearDisabledMenuItems()
        {
            disabledItems.Clear();
        }

        /// <summary>
        /// Walks the dictionary until the running count equals selectedMenuIndex; returns
        /// string.Empty when the index points past the last entry.
        /// </summary>
        private string GetSelectedMenuKey()
        {
            int i = 0;
            foreach (var item in MenuItems)
            {
                if (i == selectedMenuIndex)
                {
                    return item.Key;
                }
                i++;
            }
            return string.Empty;
        }

        public void Initialize()
        {
            selectedMenuIndex = 0;
        }

        public int SelectedIndex
        {
            get { return selectedMenuIndex; }
            set { selectedMenuIndex = value; }
        }

        private void MoveUp()
        {
            if (MoveSound != null) 
            { 
                MoveSound.Play(); 
            }

            selectedMenuIndex--;

            if (selectedMenuIndex < 0)
            {
                // Wraps from the top to the last entry: with four items, 0 becomes 3.
                selectedMenuIndex = MenuItems.Count - 1;
            }
        }

        private void MoveDown()
        {
            if (MoveSound != null) 
            { 
                MoveSound.Play(); 
            }
            
            selectedMenuIndex++;

            if (selectedMenuIndex > MenuItems.Count - 1)
            {
                // Wraps past the last entry back to the top: with four items, 3 becomes 0.
                selectedMenuIndex = 0;
            }
        }

        private void InvokeSelectedItem(PlayerIndex playerIndex)
        {
            // A disabled item can still be highlighted, but its action does not run.
            if (disabledItems.Contains(GetSelectedMenuKey()))
            {
                return;
            }

            if (SelectSound != null) 
            { 
                SelectSound.Play(); 
            }
            
            //run the configured action
            MenuItems[GetSelectedMenuKey()].Invoke(playerIndex);
        }

        public void HandleInput(KeyboardState keyboard, GamePadState gamepadState, PlayerIndex playerIndex, GameTime gameTime, 
            ref GameState gameState, bool updateTime)
        {
            // Update also adds elapsed time to inputTime, so passing true in a frame where Update
            // runs counts that frame twice. Milliseconds is only the millisecond part of the span.
            if (updateTime)
            {
                inputTime += gameTime.ElapsedGameTime.Milliseconds;    
            }

            // Reopens input once 500 ms have built up, for example after 32 frames of 16 ms each.
            if (!acceptingInput && inputTime >= inputTimeTotal)
            {
                acceptingInput = true;
            }

            if (acceptingInput)
            {
                // Down is tested before Up and Up before Enter, so only one action happens per
                // call; any negative stick Y counts, with no dead zone.
                if (keyboard.IsKeyDown(Keys.Down) || gamepadState.ThumbSticks.Left.Y < 0 || gamepadState.DPad.Down == ButtonState.Pressed)
                {
                    //move down
                    MoveDown();
                    acceptingInput = false;
                }
                else if (keyboard.IsKeyDown(Keys.Up) || gamepadState.ThumbSticks.Left.Y > 0 || gamepadState.DPad.Up == ButtonState.Pressed)
                {
                    //move up
                    MoveUp();
                    acceptingInput = false;
                }
                else if (keyboard.IsKeyDown(Keys.Enter) || gamepadState.Buttons.A == ButtonState.Pressed)
                {
                    //select an item - run the configured action
                    InvokeSelectedItem(playerIndex);
                    acceptingInput = false;
                }
                else
                {
                    if (CanHide)
                    {
                        // Resume runs without a sound, without the disabled check and without
                        // closing input, so holding the button runs it again on later calls.
                        if (keyboard.IsKeyDown(Keys.Back) || gamepadState.Buttons.B == ButtonState.Pressed)
                        {
                            MenuItems["Resume"].Invoke(playerIndex);
                        }
                    }
                }

                // Reset on every call while input is open, so the 500 ms lockout is timed from the
                // frame an action was taken.
                inputTime = 0;
            }
        }

        public void Update(GameTime gameTime)
        {
            inputTime += gameTime.ElapsedGameTime.Milliseconds;
            
            currentRotation += rotationSpeed;
            currentScale += scaleSpeed;

            //rotation easing
            if (rotationSpeed > 0 && currentRotation >= maxRotation)
            {
                // Reversing both speed and target makes the angle swing between +15 and -15
                // degrees, 1 degree per call.
                rotationSpeed = -rotationSpeed;
                maxRotation = -maxRotation;
            }
            else if (rotationSpeed < 0 && currentRotation <= maxRotation)
            {
                rotationSpeed = -rotationSpeed;
                maxRotation  = -maxRotation;
            } 
            
            //scale easing
            if (scaleSpeed > 0 && currentScale >= maxScale)
            {
                // Scale pulses between 1.25 and 2 in steps of 0.03, about 25 calls each way.
                scaleSpeed = -scaleSpeed;
            }
            else if (scaleSpeed < 0 && currentScale <= minScale)
            {
                scaleSpeed = -scaleSpeed;
            }
        }

        public void Draw(ref SpriteBatch spriteBatch, ref SpriteFont font)
        {
            if (BackgroundImage != null)
            {
                spriteBatch.Draw(BackgroundImage, new Rectangle((int)Position.X, (int)Position.Y, Width, Height), Color.White);
            }

            //title
            float X = Position.X + Width / 2;
            float Y = Position.Y + 60;
            // An origin of half the measured size centers the title on (X, Y) at twice size; Width
            // / 2 is integer division.
            spriteBatch.DrawString(font, Title, new Vector2(X, Y), Color.White, 0, font.MeasureString(Title) / 2, 2, SpriteEffects.None, 0.5f);

            //menu items
            Y += 100;
            // Items start 160 pixels below Position and sit 70 apart, each centered on X like the
            // title.
            var menuIndex = 0;

            foreach (var item in MenuItems)
            {
                Color color = Color.Black;
                float rotation = 0;
                float scale = 1.25f;

                if (menuIndex == selectedMenuIndex)
                {
                    color = Color.DarkRed;
                    rotation = currentRotation;
                    scale = currentScale;
                }
                
                spriteBatch.DrawString(font, item.Key, new Vector2(X, Y), color, MathHelper.ToRadians(rotation), font.MeasureString(item.Key) / 2, scale, SpriteEffects.None, 0.5f);

                if (menuIndex == selectedMenuIndex)
                {
                    if (disabledItems.Contains(item.Key))
                    {
                        // The 430 by 49 overlay is centered horizontally on the item and starts 25
                        // above its center; Images must hold a NotAvailable texture whenever a
                        // disabled item can be highlighted.
                        spriteBatch.Draw(Images["NotAvailable"], new Rectangle((int)X - 215, (int)Y - 25, 430, 49), Color.White);    
                    }
                }

                Y += 70;
                menuIndex++;
            }
        }
        
        #endregion
    }
}
