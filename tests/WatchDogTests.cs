/*
 * Checks that a second start is refused while two processes named weatherStations are running, and
 * that the status timer starts watchDog.exe only once. Both fakes are copies of watchDog.exe run
 * under mono from a temporary directory. The finally block kills every watchDog and fake process
 * and resets the form, because the test changes the current directory and the private noWatchDog
 * field.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using brirarel;
using Xunit;

namespace tests
{
    public class WatchDogTests
    {
        [Fact]
        public void SecondInstanceRefused_WatchDogStartedOnce()
        {
            MainForm.Reset();
            // 临时目录里的 watchDog.exe，和一个冒名的 weatherStations.exe（也是 watchDog 的替身，只会等着）
            string dir = Path.Combine(Path.GetTempPath(), "wd_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string dog = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "watchDog.exe");
            File.Copy(dog, Path.Combine(dir, "watchDog.exe"));
            File.Copy(dog, Path.Combine(dir, "weatherStations.exe"));
            Process[] fakes = new Process[2];
            try
            {
                for (int i = 0; i < 2; i++)
                {
                    fakes[i] = Process.Start(new ProcessStartInfo("mono", "weatherStations.exe") { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true });
                }
                // Main is called only once both fakes are visible by name.
                MainForm.WaitFor(() => module.getProcessesByName("weatherStations").Length == 2);
                string shown = MainForm.Do(() => Helpers.AnswerMessageBoxes(() =>
                    typeof(FrmMain).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null)));
                Assert.Contains("程序已经在运行了", shown);

                // The tick runs with dir as the current directory, where the copied watchDog.exe
                // sits.
                Directory.SetCurrentDirectory(dir);
                FieldInfo noDog = typeof(FrmMain).GetField("noWatchDog", BindingFlags.Instance | BindingFlags.NonPublic);
                // false lets the tick take its watchdog branch; set back to true after the checks.
                noDog.SetValue(MainForm.Form, false);
                MainForm.Do(() => Helpers.Call(MainForm.Form, "timer_checkStatus_Tick", null, EventArgs.Empty));
                MainForm.WaitFor(() => module.getProcessesByName("watchDog").Length == 1);
                Assert.True(MainForm.Do(() => MainForm.Get<Button>("btn_restart").Visible));
                // A second tick, followed by a one-second wait, must not start another watchDog
                // process.
                MainForm.Do(() => Helpers.Call(MainForm.Form, "timer_checkStatus_Tick", null, EventArgs.Empty));
                System.Threading.Thread.Sleep(1000);
                Assert.Single(module.getProcessesByName("watchDog"));
                noDog.SetValue(MainForm.Form, true);
            }
            finally
            {
                foreach (Process p in module.getProcessesByName("watchDog")) { p.Kill(); }
                foreach (Process p in fakes) { if (p != null && !p.HasExited) { p.Kill(); } }
                MainForm.Reset();
            }
        }
    }
}
