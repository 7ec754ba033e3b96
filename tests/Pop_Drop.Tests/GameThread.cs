using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Pop_Drop.Tests
{
    /// <summary>
    /// Runs a started Game1 on one thread of its own: MonoGame does its graphics on the first
    /// thread that used it. Needs a display (Xvfb).
    /// </summary>
    static class GameThread
    {
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        static GameThread()
        {
            new Thread(() => { foreach (Action action in work.GetConsumingEnumerable()) action(); }) { IsBackground = true }.Start();
        }

        public static void Run(Action<Game1, ScreenManager> body)
        {
            ExceptionDispatchInfo failure = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                work.Add(() =>
                {
                    try
                    {
                        using (Game1 game = new Game1())
                        {
                            game.RunOneFrame();
                            body(game, game.Components.OfType<ScreenManager>().Single());
                        }
                    }
                    catch (Exception e) { failure = ExceptionDispatchInfo.Capture(e); }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            failure?.Throw();
        }

        /// <summary>
        /// A private field of target, declared in type or in target's own class.
        /// </summary>
        public static FieldInfo Field(object target, string name, Type type = null)
        {
            return (type ?? target.GetType()).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
        }
    }
}
