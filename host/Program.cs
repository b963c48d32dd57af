// The host: does Android's part and no more. It creates the app's MainApplication and MainActivity
// as Android does, runs them on the one UI loop, prints the screen whenever it changes and reads
// the finger's commands from standard input: tap N, type N text, swipe N left|right|up|down, back, link URI, rotate, push TEXT, script NAME.METHOD [ARG...], wait TEXT, quit (or EOF).
// The app to start is the first argument: alrito (the default), vellatix or velrazo.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Runtime;
using Xamarin.Forms.Platform.Android;

namespace Host
{
    public static class Program
    {
        /// <summary>Starts the app as Android does: the application's OnCreate, then the launcher activity.</summary>
        public static Activity Start(string app = "alrito")
        {
            var (application, activity) = app switch
            {
                "alrito" => ((Application)new Alrito.Play.App.XF.Droid.MainApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer), (Activity)new Alrito.Play.App.XF.Droid.MainActivity()),
                "vellatix" => (new VellaTix.App.XF.Droid.MainApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer), new VellaTix.App.XF.Droid.MainActivity()),
                "velrazo" => (new Velrazo.Mobile.Droid.MainApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer), new Velrazo.Mobile.Droid.MainActivity()),
                _ => throw new ArgumentException("No app " + app + ": alrito, vellatix or velrazo."),
            };
            // Xamarin.Android loads every assembly of the app package when the process starts
            // (AndroidEnablePreloadAssemblies), so XAML finds the types of any XML namespace they declare.
            Preload(application.GetType().Assembly, new HashSet<string>());
            var instrumentation = new Instrumentation();
            instrumentation.CallApplicationOnCreate(application);
            return instrumentation.LaunchActivity(activity);
        }

        static void Preload(Assembly assembly, HashSet<string> loaded)
        {
            if (!loaded.Add(assembly.FullName))
                return;
            foreach (var name in assembly.GetReferencedAssemblies())
            {
                try { Preload(Assembly.Load(name), loaded); }
                catch (System.IO.FileNotFoundException) { }
            }
        }

        public static int Main(string[] args)
        {
            UiLoop.Main.ProcessKilled += (s, e) => Environment.Exit(0);
            Console.SetOut(printed = new Printed(Screens));
            try
            {
                Start(args.Length > 0 ? args[0] : "alrito");
            }
            catch (ArgumentException e)
            {
                Console.Error.WriteLine(e.Message);
                return 2;
            }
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

        /// <summary>The console the screens go to; the app's and the stand-ins' own lines ([player], [cast]) go through <see cref="printed"/>.</summary>
        static readonly System.IO.TextWriter Screens = Console.Out;
        static Printed printed;

        /// <summary>Standard output that keeps what is printed on it, so `wait` sees a stand-in's line too.</summary>
        sealed class Printed : System.IO.TextWriter
        {
            readonly System.IO.TextWriter output;
            readonly System.Text.StringBuilder text = new System.Text.StringBuilder();
            public Printed(System.IO.TextWriter output) => this.output = output;
            public override System.Text.Encoding Encoding => output.Encoding;
            public int Length { get { lock (text) return text.Length; } }
            public override void Write(char value) { lock (text) text.Append(value); output.Write(value); }
            public override void Write(string value) { lock (text) text.Append(value); output.Write(value); }
            public bool Since(int start, string value) { lock (text) return text.ToString(start, text.Length - start).Contains(value, StringComparison.OrdinalIgnoreCase); }
        }

        static int Run(BlockingCollection<string> commands)
        {
            string shown = null, previous = null;
            int same = 0, toasts = 0, lines = 0;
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
                if ((same > 0 || shown == null) && now != shown)
                {
                    Screens.Write("\n" + now);
                    shown = now;
                }
                if (Instrumentation.Activities.Count == 0)
                {
                    Console.WriteLine("(the app has closed)");
                    return 0;
                }
                if (shown != now || !commands.TryTake(out var command, 250))
                {
                    if (commands.IsCompleted && same > 4)
                        return 0;
                    if (shown != now || commands.IsCompleted)
                        Thread.Sleep(250);
                    continue;
                }
                command = command.Trim();
                if (command == "quit")
                    return 0;
                if (command.StartsWith("wait ", StringComparison.Ordinal))
                {
                    var text = command.Substring(5);
                    // A toast shown or a line printed since the last command counts as on the screen.
                    bool Toasted() => Android.Widget.Toast.Shown.Skip(toasts).Any(t => t.Contains(text, StringComparison.OrdinalIgnoreCase)) || printed.Since(lines, text);
                    var seen = Screen.WaitFor(s => s.Contains(text, StringComparison.OrdinalIgnoreCase) || Toasted(), TimeSpan.FromSeconds(60));
                    if (!seen.Contains(text, StringComparison.OrdinalIgnoreCase) && !Toasted())
                        Screens.WriteLine("(not seen in 60 s: " + text + ")");
                    // A page seen while it still loads (busy) is given up to 15 s more, so the next command finds its items.
                    else if (seen.Contains("(busy)", StringComparison.Ordinal))
                        Screen.WaitFor(s => !s.Contains("(busy)", StringComparison.Ordinal), TimeSpan.FromSeconds(15));
                    continue;
                }
                Console.WriteLine("> " + command);
                toasts = Android.Widget.Toast.Shown.Count;
                lines = printed.Length;
                var error = Screen.Execute(command);
                // A screen still being drawn may not number the line yet: the command is tried again for up to 15 s.
                for (var end = DateTime.UtcNow.AddSeconds(15); error != null && error.StartsWith("no [", StringComparison.Ordinal) && DateTime.UtcNow < end; error = Screen.Execute(command))
                    Screen.WaitFor(s => false, TimeSpan.FromMilliseconds(500));
                if (error != null)
                    Console.WriteLine(error);
                UiLoop.Main.WaitForIdle(TimeSpan.FromSeconds(5));
            }
        }
    }
}
