using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace Feudals2.Tests
{
    // The program started as host/start.sh starts it, against the server's stand-in (port 80, its shipped data; the
    // /etc/hosts line is .ci/run's): the first run registers (getter 10), the second, with the same saved data, logs in
    // (12 only); each time `screen` shows the city's HUD with the user's resources from the data.
    [Collection("PostWorker")]
    public class StartTests
    {
        static string root, bin;

        [Fact]
        public void RegistersThenLogsInAndShowsTheCity()
        {
            bin = AppContext.BaseDirectory.TrimEnd('/', '\\');   // .../bin/<Configuration>/<tfm>
            root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "Feudals2.sln"))) root = Path.GetDirectoryName(root.TrimEnd('/', '\\'));
            string prefs = Path.Combine(Path.GetTempPath(), "feudals2-start-" + Guid.NewGuid().ToString("N"));
            var serverLog = new StringBuilder();
            using Process server = Start("stubs/GameServer/GameServer.dll", new StringBuilder(), serverLog, null, Path.Combine(root, "stubs", "GameServer", "data"));
            try
            {
                for (int i = 0; i < 50 && !Listening(); i++) Thread.Sleep(200);
                foreach (bool first in new[] { true, false })
                {
                    int from;
                    lock (serverLog) from = serverLog.Length;
                    string screen = RunHost(prefs);
                    foreach (string shown in new[] { "WoodCount] \"1234\"", "StoneCount] \"2345\"", "IronCount] \"3456\"",
                                                     "FoodCount] \"4567\"", "SilverCount] \"567\"", "CrystalCount \"89\"" })
                        Assert.Contains(shown, screen);
                    string log;
                    lock (serverLog) log = serverLog.ToString(from, serverLog.Length - from);
                    Assert.Equal(first, log.Contains("getter 10 anon"));
                    Assert.Contains("getter 12 anon", log);
                }
            }
            finally
            {
                server.Kill();
                if (Directory.Exists(prefs)) Directory.Delete(prefs, true);
            }
        }

        // host/ with its commands: `screen` until the HUD shows the resources (at most a minute), then `quit`
        static string RunHost(string prefs)
        {
            var output = new StringBuilder();
            using Process host = Start("host/Host.dll", output, new StringBuilder(), prefs);
            string screen = "";
            for (int i = 0; i < 60 && !screen.Contains("CrystalCount \"89\""); i++)
            {
                host.StandardInput.WriteLine("wait 1");
                host.StandardInput.WriteLine("screen");
                Thread.Sleep(1000);
                lock (output) screen = output.ToString();
                screen = screen.Substring(Math.Max(0, screen.LastIndexOf("--- screen ---")));
            }
            host.StandardInput.WriteLine("quit");
            host.WaitForExit(20000);
            return screen;
        }

        static Process Start(string dll, StringBuilder output, StringBuilder errors, string prefs, string argument = "")
        {
            string dir = Path.GetDirectoryName(dll);
            var info = new ProcessStartInfo("dotnet")
            {
                RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false,
                WorkingDirectory = root
            };
            info.ArgumentList.Add(Path.Combine(root, dir, "bin", Path.GetFileName(Path.GetDirectoryName(bin)), Path.GetFileName(bin), Path.GetFileName(dll)));
            if (argument != "") info.ArgumentList.Add(argument);
            if (prefs != null) info.Environment["UNITY_PERSISTENT_DATA_PATH"] = prefs;
            Process p = Process.Start(info);
            p.OutputDataReceived += (s, e) => { if (e.Data != null) lock (output) output.AppendLine(e.Data); };
            p.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (errors) errors.AppendLine(e.Data); };
            p.BeginOutputReadLine();
            p.BeginErrorReadLine();
            return p;
        }

        static bool Listening()
        {
            try { using var c = new TcpClient("127.0.0.1", 80); return true; } catch (SocketException) { return false; }
        }
    }
}
