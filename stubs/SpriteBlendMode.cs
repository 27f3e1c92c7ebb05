// Stand-in for XNA 3.1's SpriteBlendMode and SpriteBatch.Begin(SpriteBlendMode), which XNA 4.0
// and MonoGame dropped. It hands on to MonoGame's SpriteBatch.Begin with deferred sorting and the
// matching BlendState.
namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// The blend modes of XNA 3.1 that the game uses.
    /// </summary>
    public enum SpriteBlendMode
    {
        /// <summary>
        /// Blends by the colour's alpha, which is not premultiplied into the colour.
        /// </summary>
        AlphaBlend,

        /// <summary>
        /// Adds the colour, weighted by its alpha, to what is already drawn.
        /// </summary>
        Additive
    }

    public static class SpriteBlendModeExtensions
    {
        /// <summary>
        /// Begins a batch with deferred sorting in the given XNA 3.1 blend mode.
        /// </summary>
        public static void Begin(this SpriteBatch spriteBatch, SpriteBlendMode blendMode)
        {
            BlendState blendState = blendMode == SpriteBlendMode.Additive ? BlendState.Additive : BlendState.NonPremultiplied;
            spriteBatch.Begin(SpriteSortMode.Deferred, blendState);
        }
    }
}
