// Stand-in for the phone's touch screen and Back key, which MonoGame's DesktopGL does not have: while
// the left mouse button is down its position goes into TouchPanel as a touch, and Escape holds the
// Back button of a virtual SDL game controller, which MonoGame reports as GamePad Buttons.Back for
// PlayerIndex.One.
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace Pop_Drop
{
    class PhoneInput : GameComponent
    {
        const string Sdl = "libSDL2-2.0.so.0";
        [DllImport(Sdl)] static extern int SDL_JoystickAttachVirtual(int type, int naxes, int nbuttons, int nhats);
        [DllImport(Sdl)] static extern IntPtr SDL_JoystickOpen(int deviceIndex);
        [DllImport(Sdl)] static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);
        [DllImport(Sdl)] static extern void SDL_JoystickUpdate();

        static readonly MethodInfo addEvent = typeof(TouchPanel).GetMethod("AddEvent", BindingFlags.Static | BindingFlags.NonPublic,
            null, new[] { typeof(int), typeof(TouchLocationState), typeof(Vector2) }, null);
        IntPtr joystick;
        bool mouseWasDown;
        bool escapeWasDown;
        Vector2 lastPosition;
        int touchId;

        public PhoneInput(Game game)
            : base(game)
        {
            // Runs before the ScreenManager, so that a touch and Back reach the screens in the
            // frame they happen, together with the Escape key itself.
            UpdateOrder = -1;
            // The player aims with the pointer where the phone has a finger.
            game.IsMouseVisible = true;
        }

        public override void Initialize()
        {
            // Type 1 is a game controller: 6 axes and 15 buttons in SDL's order, where 4 is Back.
            joystick = SDL_JoystickOpen(SDL_JoystickAttachVirtual(1, 6, 15, 0));
            base.Initialize();
        }

        public override void Update(GameTime gameTime)
        {
            MouseState mouse = Mouse.GetState();
            bool mouseDown = mouse.LeftButton == ButtonState.Pressed;
            Vector2 position = new Vector2(mouse.X, mouse.Y);
            if (mouseDown && !mouseWasDown)
                Touch(++touchId, TouchLocationState.Pressed, position);
            else if (mouseDown && position != lastPosition)
                Touch(touchId, TouchLocationState.Moved, position);
            else if (!mouseDown && mouseWasDown)
                Touch(touchId, TouchLocationState.Released, position);
            mouseWasDown = mouseDown;
            lastPosition = position;

            bool escapeDown = Keyboard.GetState().IsKeyDown(Keys.Escape);
            if (escapeDown != escapeWasDown)
            {
                SDL_JoystickSetVirtualButton(joystick, 4, (byte)(escapeDown ? 1 : 0));
                SDL_JoystickUpdate();
            }
            escapeWasDown = escapeDown;
            base.Update(gameTime);
        }

        static void Touch(int id, TouchLocationState state, Vector2 position)
        {
            addEvent.Invoke(null, new object[] { id, state, position });
        }
    }
}
