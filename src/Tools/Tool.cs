using Microsoft.Xna.Framework;
using Pop_Drop.Music;
using Pop_Drop.Shake;
namespace Pop_Drop.Tools
{
    class Tool
    {
        /// <summary>
        /// Cells are 48 px square and the grid starts 48 px down. Touch (100, 150) gives (2, 2).
        /// Y above 48, on the header line, gives a row below 0.
        /// </summary>
        public static Point GetCell(Vector2 location)
        {
            int x = (int)location.X / 48;
            int y = (int)System.Math.Floor((location.Y - 48) / 48);
            return new Point(x, y);
        }
        /// <summary>
        /// Failure sound 2 with a 300 ms vibration.
        /// </summary>
        public static void Bad()
        {
            Music.Music.PlayMusic(2);
            Shake.Shake.ShakeTime(300);
        }
        /// <summary>
        /// Success sound 1 with a 100 ms vibration.
        /// </summary>
        public static void Good()
        {
            Music.Music.PlayMusic(1);
            Shake.Shake.ShakeTime(100);
        }
    }
}
