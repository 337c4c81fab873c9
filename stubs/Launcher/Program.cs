// Stand-in for the phone: creates MainActivity, runs its lifecycle in Android's order, lays out the
// view, then runs frames in real time (60 a second) and takes `tap X Y`, `wait SECONDS` and `quit`
// from standard input. It prints the running layer's class name whenever the scene changes.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using CocosSharp;
using Jeepers.Droid;

namespace Jeepers.Launcher
{
    static class Program
    {
        const float FrameSeconds = 1f / 60f;

        static int Main()
        {
            var commands = new BlockingCollection<string>();
            var reader = new Thread(() =>
            {
                string line;
                while ((line = Console.In.ReadLine()) != null)
                    commands.Add(line);
                commands.CompleteAdding();
            }) { IsBackground = true };
            reader.Start();

            var activity = new MainActivity();
            activity.PerformCreate(null);
            activity.PerformResume();
            // The layout is fixed at 800 by 480, the default design size. On a phone, Android lays
            // the view out at the measured screen size.
            activity.ContentView.Layout(0, 0, 800, 480);
            var view = (CCGameView)activity.FindViewById(Resource.Id.GameView);

            CCScene shown = Report(view, null);
            var clock = Stopwatch.StartNew();
            double nextFrame = 0, waitUntil = 0;
            bool quit = false;

            while (!quit && !view.Director.IsEnded)
            {
                if (clock.Elapsed.TotalSeconds >= waitUntil)
                {
                    if (commands.TryTake(out var line))
                        Run(line, view, clock, ref waitUntil, ref quit);
                    else if (commands.IsCompleted)
                        quit = true;
                }

                view.Tick(FrameSeconds);
                shown = Report(view, shown);

                nextFrame += FrameSeconds;
                var sleep = nextFrame - clock.Elapsed.TotalSeconds;
                if (sleep > 0)
                    Thread.Sleep(TimeSpan.FromSeconds(sleep));
            }

            activity.PerformPause();
            activity.PerformStop();
            activity.PerformDestroy();
            return 0;
        }

        static void Run(string line, CCGameView view, Stopwatch clock, ref double waitUntil, ref bool quit)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return;
            var culture = CultureInfo.InvariantCulture;
            switch (words[0])
            {
                case "tap" when words.Length == 3:
                    view.Tap(new CCPoint(float.Parse(words[1], culture), float.Parse(words[2], culture)));
                    break;
                case "wait" when words.Length == 2:
                    waitUntil = clock.Elapsed.TotalSeconds + double.Parse(words[1], culture);
                    break;
                case "quit":
                    quit = true;
                    break;
                default:
                    Console.Error.WriteLine("unknown command: " + line + " (tap X Y, wait SECONDS, quit)");
                    break;
            }
        }

        static CCScene Report(CCGameView view, CCScene shown)
        {
            var scene = view.Director.RunningScene;
            if (scene != null && scene != shown)
            {
                var layer = scene.Children.FirstOrDefault();
                Console.WriteLine(layer != null ? layer.GetType().Name : scene.GetType().Name);
            }
            return scene;
        }
    }
}
