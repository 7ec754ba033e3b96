using System;
namespace Pop_Drop.Tools
{
    /// <summary>
    /// Reports each time an interval of game time has passed.
    /// </summary>
    class TimeContrl
    {
        TimeSpan interval;
        TimeSpan elapsed;
        public TimeContrl(float seconds)
        {
            interval = TimeSpan.FromSeconds(seconds);
        }
        /// <summary>
        /// Adds up elapsed time. True once each time the interval has passed; the remainder is kept.
        /// </summary>
        public bool Run(TimeSpan elapsedTime)
        {
            elapsed += elapsedTime;
            if (elapsed < interval)
                return false;
            elapsed -= interval;
            return true;
        }
    }
}
