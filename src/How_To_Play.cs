using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BopNPopWin
{
    public enum HowToPlayFrame
    {
        /// <summary>
        /// One value for each numbered page of the How To Play screen, named in page order.
        /// </summary>
        Frame1_Orbs,
        Frame2_Activators,
        Frame3_EnemyBar,
        Frame4_BattleMode,
        Frame5_YouWin
    }

    /// <summary>
    /// Which part of the How To Play screen the player is on.
    /// </summary>
    public enum HowToPlayState
    {
        Description,
        Animation
    }
}
