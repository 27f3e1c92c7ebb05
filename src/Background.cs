/*
 * Builds a stack of scrolling scenery layers for one background theme and passes each per-frame or
 * speed call on to every layer in list order. Images has to be filled before Initialize, because
 * each case looks up its textures by key and throws KeyNotFoundException if one is absent. Layers
 * stays null until Initialize runs, so the speed, Update and Draw methods all need Initialize to
 * have been called first.
 */
using System.Collections.Generic;

namespace BopNPopWin
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    public class Background
    {
        public List<BackgroundLayer> Layers { get; set; }
        /// <summary>
        /// Textures keyed by name; Initialize reads from it but never adds to it, so the owner must
        /// load every key the chosen theme uses.
        /// </summary>
        public Dictionary<string, Texture2D> Images { get; set; }

        #region ctor

        public Background()
        {
        }

        #endregion

        #region Background Methods

        public void Initialize(BackgroundType backgroundType)
        {
            // A fresh list on each call, so calling Initialize again replaces the previous theme
            // rather than adding a second one on top.
            Layers = new List<BackgroundLayer>();

            switch (backgroundType)
            {
                case BackgroundType.Cloudscape:
                    // Each theme adds its layers in drawing order; Update and Draw walk the list
                    // from the first entry to the last.
                    Layers.Add(new BackgroundLayer(0, 0, 0, 0, Images["BG_Cloudscape00"], 0));
                    Layers.Add(new BackgroundLayer(-500, 20, 2, 1280, Images["BG_Cloudscape01"], 800));
                    Layers.Add(new BackgroundLayer(0, 194, 2, 1280, Images["BG_Cloudscape02"], 10));
                    Layers.Add(new BackgroundLayer(-900, 210, 2, 1280, Images["BG_Cloudscape03"], 300));
                    Layers.Add(new BackgroundLayer(-100, 150, 2, 1280, Images["BG_Cloudscape04"], 100));
                    Layers.Add(new BackgroundLayer(-1100, 0, 2, 1280, Images["BG_Cloudscape05"], 40));
                    break;
                case BackgroundType.FutureCity:
                    Layers.Add(new BackgroundLayer(0, 0, 0, 0, Images["BG_FutureCity00"], 0));
                    Layers.Add(new BackgroundLayer(0, 0, 2, 2235, Images["BG_FutureCity01"], 75));
                    Layers.Add(new BackgroundLayer(-100, 221, 1, 907, Images["BG_FutureCity02"], 400));
                    Layers.Add(new BackgroundLayer(-50, 35, 1, 1260, Images["BG_FutureCity03"], 200));
                    Layers.Add(new BackgroundLayer(-500, 471, 2, 1299, Images["BG_FutureCity04"], 200));
                    Layers.Add(new BackgroundLayer(-4000, 430, 8, 6000, Images["BG_FutureCity05"], 10));
                    Layers.Add(new BackgroundLayer(-500, 508, 2, 1300, Images["BG_FutureCity06"], 100));
                    Layers.Add(new BackgroundLayer(-2000, 561, 60, 10000, Images["BG_FutureCity07"], 5));
                    Layers.Add(new BackgroundLayer(-600, 120, 6, 3000, Images["BG_FutureCity08"], 5));
                    Layers.Add(new BackgroundLayer(-2100, 385, 5, 2500, Images["BG_FutureCity09"], 30));
                    Layers.Add(new BackgroundLayer(-1000, 25, 15, 5000, Images["BG_FutureCity10"], 2));
                    break;
                case BackgroundType.Grassland:
                    Layers.Add(new BackgroundLayer(0, 0, 0, 0, Images["BG_Grassland00"], 0));
                    Layers.Add(new BackgroundLayer(0, 90, 1, 1280, Images["BG_Grassland01"], 500));
                    Layers.Add(new BackgroundLayer(0, 150, 1, 1280, Images["BG_Grassland02"], 300));
                    Layers.Add(new BackgroundLayer(0, 250, 2, 1280, Images["BG_Grassland03"], 100));
                    Layers.Add(new BackgroundLayer(0, 250, 3, 1280, Images["BG_Grassland04"], 50));
                    Layers.Add(new BackgroundLayer(0, 208, 4, 1280, Images["BG_Grassland05"], 10));
                    break;
                case BackgroundType.PurpleCity:
                    Layers.Add(new BackgroundLayer(0, 0, 0, 0, Images["BG_PurpleCity00"], 0));
                    Layers.Add(new BackgroundLayer(0, 0, 2, 1280, Images["BG_PurpleCity01"], 50));
                    // PurpleCity adds a second layer with all-zero numeric arguments after the
                    // scrolling one, so it is drawn after layer 01.
                    Layers.Add(new BackgroundLayer(0, 0, 0, 0, Images["BG_PurpleCity02"], 0));
                    break;
                // An unlisted theme leaves Layers empty, so later Update, Draw and speed calls do
                // nothing.
                default:
                    break;
            }
        }

        /// <summary>
        /// Forwards the same amount to each layer; how a layer applies it is up to BackgroundLayer.
        /// </summary>
        public void SpeedUp(int amount)
        {
            foreach (BackgroundLayer layer in Layers)
            {
                layer.SpeedUp(amount);
            }
        }

        public void SpeedDown(int amount)
        {
            foreach (BackgroundLayer layer in Layers)
            {
                layer.SpeedDown(amount);
            }
        }

        public void SpeedReset()
        {
            foreach (BackgroundLayer layer in Layers)
            {
                layer.SpeedReset();
            }
        }

        #endregion
        #region Update and Draw

        public void Update(GameTime gameTime)
        {
            foreach (BackgroundLayer layer in Layers)
            {
                layer.Update(gameTime);
            }
        }

        /// <summary>
        /// Passes the caller's sprite batch through by reference to each layer in list order, so
        /// later layers are drawn after earlier ones.
        /// </summary>
        public void Draw(ref SpriteBatch spriteBatch)
        {
            foreach (BackgroundLayer layer in Layers)
            {
                layer.Draw(ref spriteBatch);
            }
        }

        #endregion
    }
}
