/*
 * Snapshots keyboard, game pad and touch input once a frame and keeps the previous frame's
 * keyboard and pad states. A new press is one that is down now and was up last frame, so held keys
 * and buttons do not repeat. Queries filter by controlling player, where null means any of the
 * four slots, and report which slot matched. Update must run exactly once a frame before any
 * query.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace Pop_Drop
{
    /// <summary>
    /// This frame's and the last frame's keyboards, game pads and touches, read once a frame.
    /// </summary>
    class InputState
    {
        /// <summary>
        /// There are four slots, one for each of PlayerIndex.One to Four; the loops cast each slot
        /// number to PlayerIndex.
        /// </summary>
        public const int MaxInputs = 4;

        public readonly KeyboardState[] CurrentKeyboardStates = new KeyboardState[MaxInputs];
        public readonly GamePadState[] CurrentGamePadStates = new GamePadState[MaxInputs];
        readonly KeyboardState[] lastKeyboardStates = new KeyboardState[MaxInputs];
        readonly GamePadState[] lastGamePadStates = new GamePadState[MaxInputs];
        public TouchCollection TouchState;

        public void Update()
        {
            // The desktop has one keyboard; every player's slot holds its state.
            KeyboardState keyboard = Keyboard.GetState();
            for (int i = 0; i < MaxInputs; i++)
            {
                // Current is copied into last before new states are read, and that order is what
                // makes a press an edge. The other order would make last equal current, and no
                // press would register.
                lastKeyboardStates[i] = CurrentKeyboardStates[i];
                lastGamePadStates[i] = CurrentGamePadStates[i];
                CurrentKeyboardStates[i] = keyboard;
                CurrentGamePadStates[i] = GamePad.GetState((PlayerIndex)i);
            }
            // Touches are not stored per player and have no last-frame copy, so callers check each
            // location's own state instead.
            TouchState = TouchPanel.GetState();
        }

        /// <summary>
        /// True when a key went down this frame, for controllingPlayer or, with null, for any
        /// player; playerIndex tells whose.
        /// </summary>
        public bool IsNewKeyPress(Keys key, PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            return IsNewPress(i => CurrentKeyboardStates[i].IsKeyDown(key) && lastKeyboardStates[i].IsKeyUp(key),
                              controllingPlayer, out playerIndex);
        }

        public bool IsNewButtonPress(Buttons button, PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            return IsNewPress(i => CurrentGamePadStates[i].IsButtonDown(button) && lastGamePadStates[i].IsButtonUp(button),
                              controllingPlayer, out playerIndex);
        }

        bool IsNewPress(Func<int, bool> pressed, PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            for (int i = 0; i < MaxInputs; i++)
            {
                playerIndex = (PlayerIndex)i;
                if ((controllingPlayer == null || controllingPlayer == playerIndex) && pressed(i))
                    return true;
            }
            // The out parameter must still be set when nothing matched. It falls back to the
            // requested player, or to One when any player was allowed.
            playerIndex = controllingPlayer ?? PlayerIndex.One;
            return false;
        }

        public bool IsMenuSelect(PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            // The first check that succeeds stops the chain. Each call overwrites playerIndex, so
            // a match leaves the slot that pressed.
            return IsNewKeyPress(Keys.Space, controllingPlayer, out playerIndex) ||
                   IsNewKeyPress(Keys.Enter, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.A, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.Start, controllingPlayer, out playerIndex);
        }

        public bool IsMenuCancel(PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            return IsNewKeyPress(Keys.Escape, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.B, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.Back, controllingPlayer, out playerIndex);
        }
    }
}
