/*
 * Tests the KEngine command handlers in four ways: by capturing console output, by closing dialogs
 * automatically, by building temporary working folders, and by running the example program as a
 * separate mono process. Output and Dialogs wrap a call and return what it printed or showed.
 * Folder changes the process-wide current directory, so test parallelization is disabled for the
 * assembly. Tests that need an exit code or a startup failure use RunExample instead of calling
 * the code in-process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
namespace KEngine
{
    public class KEngineTests
    {
        /// <summary>
        /// Sends Console.Out to a buffer while call runs and restores the previous writer even if
        /// call throws. Blank lines are dropped, so "a", "", "b" comes back as two entries.
        /// </summary>
        static string[] Output(Action call)
        {
            StringWriter writer = new StringWriter();
            TextWriter previous = Console.Out;
            Console.SetOut(writer);
            try { call(); }
            finally { Console.SetOut(previous); }
            return writer.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// A WinForms timer ticks every 200 ms on the message loop that a modal dialog runs. Each
        /// tick records every open form's caption followed by its button labels, then closes the
        /// form so call can return. If nothing is shown, the result stays empty.
        /// </summary>
        static string[] Dialogs(Action call)
        {
            string[] seen = { };
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                // ToArray takes a copy first, because closing a form changes Application.OpenForms
                // while it is being enumerated.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    seen = seen.Concat(new[] { form.Text }).Concat(form.Controls.OfType<Button>().Select(b => b.Text)).ToArray();
                    form.Close();
                }
            };
            timer.Start();
            try { call(); }
            finally { timer.Stop(); }
            return seen;
        }

        /// <summary>
        /// Creates a random temp folder containing a data subfolder and, if requested, an empty
        /// file with the game executable's name. It then makes this folder the current directory,
        /// which the startup and update tests rely on.
        /// </summary>
        static string Folder(bool withGame)
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(folder, "data"));
            if (withGame)
            {
                File.WriteAllText(Path.Combine(folder, "data", "Pasha's adventures episode 1.exe"), "");
            }
            Directory.SetCurrentDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Writes input to the child's stdin and closes it, so the console loop sees end of input
        /// and the process can exit.
        /// </summary>
        static Process RunExample(string folder, string input)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Example.exe");
            Process process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"")
            {
                WorkingDirectory = folder, UseShellExecute = false, RedirectStandardInput = true
            });
            process.StandardInput.Write(input);
            process.StandardInput.Close();
            process.WaitForExit();
            return process;
        }

        [Fact]
        public void GameMessages()
        {
            Assert.Equal(new[] { "dead", "DON'T DO IT", "NOOOOOOOOOOO" },
                Output(() => { Engine.deadPasha(); Engine.DONTDOIT(); Engine.PrintDie(); }));
        }

        [Fact]
        public void InfoAndUnknownCommand()
        {
            Assert.Equal(new[] { "NORTHWIND STUDIO", "Welcome to the PC Info! V 1.0.0", "KEngine V 1.0.0", "ERROR: Command not found" },
                Output(() => { InfoCommands.ShowInfo(); InfoCommands.ShowCommandNotFound(); }));
        }

        [Fact]
        public void DialogsHaveTheirCaptionAndOnlyOk()
        {
            // The critical dialog has an empty caption, and each dialog offers only an OK button.
            Assert.Equal(new[] { "", "OK" }, Dialogs(ErrorDialogs.ShowCriticalError));
            Assert.Equal(new[] { "Ошибка", "OK" }, Dialogs(ErrorDialogs.ShowRussianLicenseError));
            Assert.Equal(new[] { "Error", "OK" }, Dialogs(ErrorDialogs.ShowEnglishLicenseError));
        }

        [Fact]
        public void StartUpFindsTheGameFile()
        {
            Folder(true);
            Assert.Equal(new[] { "KEngine initialized" }, Output(Engine.StartProgram));
        }

        [Fact]
        public void StartUpWithoutTheGameFileLogsAndFails()
        {
            string folder = Folder(false);
            // Startup failure ends the whole process, so it is checked in a child process through
            // exit code 1 and log.txt.
            Assert.Equal(1, RunExample(folder, "").ExitCode);
            Assert.Contains("Critical error. File not found.", File.ReadAllText(Path.Combine(folder, "log.txt")));
        }

        [Fact]
        public void ExitEndsWithZero()
        {
            Assert.Equal(0, RunExample(Folder(true), "exit\n").ExitCode);
        }

        [Fact]
        public void UpdateCheckAsksOnlyForANewerVersion()
        {
            string folder = Folder(false);
            string served = Path.Combine(folder, "served.txt");
            Environment.SetEnvironmentVariable("KENGINE_UPDATE_ADDRESS", new Uri(served).AbsoluteUri);
            File.WriteAllText(served, "1.0.1.0\n");
            Assert.Equal(new[] { "Download?", "Yes", "No" }, Dialogs(PasAdvEp1UpdateInt.CheckVer));
            File.WriteAllText(served, "1.0.0.0\n");
            Assert.Empty(Dialogs(PasAdvEp1UpdateInt.CheckVer));
            Assert.Equal("1.0.0.0\n", File.ReadAllText(Path.Combine(folder, "ver.txt")));
            // An address to a nonexistent file makes the check print the connection message
            // instead of showing a dialog.
            Environment.SetEnvironmentVariable("KENGINE_UPDATE_ADDRESS", new Uri(served + ".gone").AbsoluteUri);
            Assert.StartsWith("The internet connection", Output(PasAdvEp1UpdateInt.CheckVer)[0]);
        }
    }
}
