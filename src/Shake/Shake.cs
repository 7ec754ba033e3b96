/*
 * Vibrates the phone for the given number of milliseconds, but only while the Shake setting in
 * Data is on.
 */
using Microsoft.Devices;
using System;
namespace Pop_Drop.Shake
{
    class Shake
    {
        static VibrateController vc = VibrateController.Default;
        public static void ShakeTime(float time)
        {
            if (GameData.Data.Shake)
                vc.Start(TimeSpan.FromMilliseconds(time));
        }
    }
}
