// Stand-in for the phone's vibration motor (Microsoft.Devices.VibrateController): it has no motor to
// start, so it prints how long it would vibrate.
using System;

namespace Microsoft.Devices
{
    public sealed class VibrateController
    {
        public static VibrateController Default { get; } = new VibrateController();

        public void Start(TimeSpan duration)
        {
            Console.WriteLine("Vibrate " + duration.TotalMilliseconds + " ms");
        }
    }
}
