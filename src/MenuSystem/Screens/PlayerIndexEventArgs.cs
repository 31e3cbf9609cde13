/*
 * Event data carrying the PlayerIndex given at construction, exposed read-only.
 */
using System;
using Microsoft.Xna.Framework;

namespace MetalRain.MenuSystem.Screens
{
    class PlayerIndexEventArgs : EventArgs
    {
        private PlayerIndex playerIndex;

        public PlayerIndexEventArgs(PlayerIndex playerIndex)
        {
            this.playerIndex = playerIndex;
        }

        public PlayerIndex PlayerIndex
        {
            get { return playerIndex; }
        }
    }
}
