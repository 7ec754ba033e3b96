using System;
using Microsoft.Xna.Framework;

namespace Pop_Drop
{
    /// <summary>
    /// Tells an event's handlers which player raised it.
    /// </summary>
    class PlayerIndexEventArgs : EventArgs
    {
        public PlayerIndexEventArgs(PlayerIndex playerIndex)
        {
            PlayerIndex = playerIndex;
        }

        public PlayerIndex PlayerIndex { get; private set; }
    }
}
