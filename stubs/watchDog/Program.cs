// watchDog.exe 的替身：放在 weatherStations.exe 旁边，weatherStations 不在运行时就把它重新启动。
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace watchDog
{
    static class Program
    {
        /// <summary>
        /// 有没有 weatherStations 在运行：Windows 下看进程名，Mono 下看 mono 进程的命令行
        /// </summary>
        static bool running()
        {
            if (Process.GetProcessesByName("weatherStations").Length > 0)
            {
                return true;
            }
            foreach (string dir in Directory.GetDirectories("/proc"))
            {
                try
                {
                    string[] args = File.ReadAllText(dir + "/cmdline").Split('\0');
                    if (Path.GetFileName(args[0]).StartsWith("mono") && Array.Exists(args, a => Path.GetFileName(a) == "weatherStations.exe"))
                    {
                        return true;
                    }
                }
                catch (Exception)
                {
                }
            }
            return false;
        }

        static void Main()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (true)
            {
                if (!running())
                {
                    Console.WriteLine(DateTime.Now + " 重新启动 weatherStations");
                    ProcessStartInfo info = new ProcessStartInfo(Path.Combine(dir, "weatherStations.exe"));
                    info.UseShellExecute = false;
                    info.WorkingDirectory = dir;
                    Process.Start(info);
                }
                Thread.Sleep(5000);
            }
        }
    }
}
