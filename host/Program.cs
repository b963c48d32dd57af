// The host: does Android's part and no more. It creates the app's MainApplication and MainActivity
// as Android does, runs them on the one UI loop, prints the screen whenever it changes and reads
// the finger's commands from standard input: tap N, type N text, back, wait TEXT, quit (or EOF).
using System;
using System.Collections.Concurrent;
using System.Threading;
using Alrito.Play.App.XF.Droid;
using Android.App;
using Android.Runtime;
using Xamarin.Forms.Platform.Android;

namespace Host
{
    public static class Program
    {
        /// <summary>Starts the app as Android does: the application's OnCreate, then the launcher activity.</summary>
        public static Activity Start()
        {
            // Xamarin.Android loads every assembly of the app package when the process starts
            // (AndroidEnablePreloadAssemblies), so XAML finds the types of any XML namespace they declare.
            foreach (var file in System.IO.Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
            {
                try { System.Reflection.Assembly.LoadFrom(file); }
                catch (BadImageFormatException) { }
            }
            var app = new MainApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
            var instrumentation = new Instrumentation();
            instrumentation.CallApplicationOnCreate(app);
            return instrumentation.LaunchActivity(new MainActivity());
        }

        public static int Main()
        {
            UiLoop.Main.ProcessKilled += (s, e) => Environment.Exit(0);
            Start();
            var commands = new BlockingCollection<string>();
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                    commands.Add(line);
                commands.CompleteAdding();
            }) { IsBackground = true }.Start();
            return Run(commands);
        }

        static int Run(BlockingCollection<string> commands)
        {
            string printed = null, previous = null;
            var same = 0;
            while (true)
            {
                // The first screen is printed at once; later ones once they have looked the same twice (no half-made changes).
                string now;
                try
                {
                    now = Screen.Render();
                }
                catch (Exception e)
                {
                    now = "(the screen can't be drawn: " + e + ")\n";
                }
                same = now == previous ? same + 1 : 0;
                previous = now;
                if ((same > 0 || printed == null) && now != printed)
                {
                    Console.Write("\n" + now);
                    printed = now;
                }
                if (Instrumentation.Activities.Count == 0)
                {
                    Console.WriteLine("(the app has closed)");
                    return 0;
                }
                if (printed != now || !commands.TryTake(out var command, 250))
                {
                    if (commands.IsCompleted && same > 4)
                        return 0;
                    if (printed != now || commands.IsCompleted)
                        Thread.Sleep(250);
                    continue;
                }
                command = command.Trim();
                if (command == "quit")
                    return 0;
                if (command.StartsWith("wait ", StringComparison.Ordinal))
                {
                    var text = command.Substring(5);
                    if (!Screen.WaitFor(s => s.Contains(text, StringComparison.OrdinalIgnoreCase), TimeSpan.FromSeconds(60)).Contains(text, StringComparison.OrdinalIgnoreCase))
                        Console.WriteLine("(not seen in 60 s: " + text + ")");
                    continue;
                }
                Console.WriteLine("> " + command);
                var error = Screen.Execute(command);
                if (error != null)
                    Console.WriteLine(error);
                UiLoop.Main.WaitForIdle(TimeSpan.FromSeconds(5));
            }
        }
    }
}
