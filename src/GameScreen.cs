using System;
using Microsoft.Xna.Framework;

namespace Pop_Drop
{
    /// <summary>
    /// Where a screen is in its life: fading on, shown, fading off, or not drawn.
    /// </summary>
    enum ScreenState
    {
        TransitionOn,
        Active,
        TransitionOff,
        Hidden,
    }

    /// <summary>
    /// One layer of the game (a menu, the round, a popup), kept by the ScreenManager. A screen fades
    /// on and off over its transition times.
    /// </summary>
    abstract class GameScreen
    {
        bool otherScreenHasFocus;
        bool isExiting;

        public bool IsPopup { get; protected set; }
        public TimeSpan TransitionOnTime { get; protected set; }
        public TimeSpan TransitionOffTime { get; protected set; }

        /// <summary>
        /// 0 when fully shown, 1 when fully faded off.
        /// </summary>
        public float TransitionPosition { get; protected set; } = 1;
        public float TransitionAlpha { get { return 1f - TransitionPosition; } }
        public ScreenState ScreenState { get; protected set; } = ScreenState.TransitionOn;

        /// <summary>
        /// Only an active screen reacts to input and runs its own logic.
        /// </summary>
        public bool IsActive
        {
            get { return !otherScreenHasFocus && (ScreenState == ScreenState.TransitionOn || ScreenState == ScreenState.Active); }
        }

        public ScreenManager ScreenManager { get; internal set; }

        /// <summary>
        /// The player whose input this screen takes, or null for any player.
        /// </summary>
        public PlayerIndex? ControllingPlayer { get; internal set; }

        public virtual void LoadContent() { }

        public virtual void UnloadContent() { }

        /// <summary>
        /// Moves the transition on or off. A screen covered by a non-popup screen fades off; one
        /// that has finished exiting is removed.
        /// </summary>
        public virtual void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            this.otherScreenHasFocus = otherScreenHasFocus;
            if (isExiting)
            {
                ScreenState = ScreenState.TransitionOff;
                if (!UpdateTransition(gameTime, TransitionOffTime, 1))
                    ScreenManager.RemoveScreen(this);
            }
            else if (coveredByOtherScreen)
                ScreenState = UpdateTransition(gameTime, TransitionOffTime, 1) ? ScreenState.TransitionOff : ScreenState.Hidden;
            else
                ScreenState = UpdateTransition(gameTime, TransitionOnTime, -1) ? ScreenState.TransitionOn : ScreenState.Active;
        }

        /// <summary>
        /// Moves TransitionPosition toward 0 (direction -1) or 1 (direction 1); false once there.
        /// </summary>
        bool UpdateTransition(GameTime gameTime, TimeSpan time, int direction)
        {
            float delta = time == TimeSpan.Zero ? 1 : (float)(gameTime.ElapsedGameTime.TotalMilliseconds / time.TotalMilliseconds);
            TransitionPosition = MathHelper.Clamp(TransitionPosition + delta * direction, 0, 1);
            return TransitionPosition > 0 && TransitionPosition < 1;
        }

        public virtual void HandleInput(InputState input) { }

        public virtual void Draw(GameTime gameTime) { }

        /// <summary>
        /// Fades the screen off and removes it, at once when it has no off transition.
        /// </summary>
        public void ExitScreen()
        {
            if (TransitionOffTime == TimeSpan.Zero)
                ScreenManager.RemoveScreen(this);
            else
                isExiting = true;
        }
    }
}
