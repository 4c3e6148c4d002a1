using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace Feudals2.Tests
{
    // The program as its user runs it (host/start.sh): the server's stand-in on port 80 with a copy of its shipped data
    // (the /etc/hosts line is .ci/run's), then host/ with commands on standard input. A test may put files of its own
    // into the data copy (`Data`), or drop a websocket message into its push/ folder (`Push`).
    public sealed class ProgramRun : IDisposable
    {
        /// <summary>
        /// Found by walking up from the test's bin folder to the folder holding Feudals2.sln.
        /// </summary>
        public static readonly string Root = FindRoot();
        /// <summary>
        /// Fresh folders for each run, so runs share neither data nor prefs. Dispose deletes them.
        /// </summary>
        public readonly string Data = Path.Combine(Path.GetTempPath(), "feudals2-data-" + Guid.NewGuid().ToString("N"));
        public readonly string Prefs = Path.Combine(Path.GetTempPath(), "feudals2-prefs-" + Guid.NewGuid().ToString("N"));
        readonly StringBuilder serverLog = new StringBuilder();
        readonly Process server;
        readonly List<Process> hosts = new List<Process>();

        public ProgramRun(Dictionary<string, string> dataFiles = null)
        {
            string shipped = Path.Combine(Root, "stubs", "GameServer", "data");
            foreach (string file in Directory.GetFiles(shipped, "*", SearchOption.AllDirectories))
            {
                // Subfolders of the shipped data are kept under the copy.
                string to = Path.Combine(Data, Path.GetRelativePath(shipped, file));
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(file, to);
            }
            Directory.CreateDirectory(Path.Combine(Data, "push"));
            if (dataFiles != null)
                foreach (var file in dataFiles) File.WriteAllText(Path.Combine(Data, file.Key), file.Value);
            // The server gets the data folder as its argument, and no prefs path.
            server = Start("stubs/GameServer/GameServer.dll", new StringBuilder(), serverLog, null, Data);
            // Waits at most 50 × 200 ms = 10 s for port 80, then goes on either way.
            for (int i = 0; i < 50 && !Listening(); i++) Thread.Sleep(200);
        }

        // What the server was asked so far, a line a request: "GameServer: getter <id> <param1> <param2> <param3> <param4>".
        public string ServerLog { get { lock (serverLog) return serverLog.ToString(); } }

        public void Push(string name, string serverMessageJson)
        {
            // The file is written under a temporary name outside push/ and then moved, so push/
            // only ever holds a whole message.
            string temp = Path.Combine(Data, name + ".tmp");
            File.WriteAllText(temp, serverMessageJson);
            File.Move(temp, Path.Combine(Data, "push", name + ".json"));
        }

        // Starts host/ and waits until the city's HUD shows (the user's crystals from the data).
        public Session StartHost()
        {
            var session = new Session(this);
            // 89 comes from the shipped data. Data that changes the user's crystals would stop
            // every start here.
            session.WaitForScreen("CrystalCount \"89\"");
            return session;
        }

        public sealed class Session
        {
            readonly StringBuilder output = new StringBuilder();
            readonly StringBuilder errors = new StringBuilder();
            readonly Process host;

            // What the program wrote to standard error so far: its log (Debug, the plug-ins' stand-ins).
            public string Log { get { lock (errors) return errors.ToString(); } }

            internal Session(ProgramRun run)
            {
                // All sessions of one run share the run's Prefs folder.
                host = run.Start("host/Host.dll", output, errors, run.Prefs);
                run.hosts.Add(host);
            }

            // Sends commands (click, type, key, tap, wait), a line each.
            public void Do(params string[] commands)
            {
                foreach (string command in commands) host.StandardInput.WriteLine(command);
            }

            // Asks for the screen until it contains every text given (at most a minute); answers the last screen.
            public string WaitForScreen(params string[] texts)
            {
                string screen = "";
                for (int i = 0; i < 60; i++)
                {
                    int from;
                    // Only output after this "screen" command is read, so an earlier screen cannot
                    // satisfy the wait.
                    lock (output) from = output.Length;
                    Do("screen");
                    Thread.Sleep(1000);
                    lock (output) screen = output.ToString(from, output.Length - from);
                    if (Array.TrueForAll(texts, screen.Contains)) return screen;
                }
                // The message holds the last screen read.
                Assert.Fail("the screen never showed " + string.Join(", ", texts) + ":\n" + screen);
                return screen;
            }

            public bool Quit()
            {
                Do("quit");
                return Ended();
            }

            // Waits (at most 20 s) for the program to end by itself, as one of its own clicks may end it.
            public bool Ended()
            {
                return host.WaitForExit(20000);
            }
        }

        public void Dispose()
        {
            // The hosts are killed before the server, and the folders are deleted only after both.
            foreach (Process host in hosts)
                if (!host.HasExited) host.Kill();
            server.Kill();
            server.WaitForExit(5000);
            foreach (string dir in new[] { Data, Prefs })
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }

        Process Start(string dll, StringBuilder output, StringBuilder errors, string prefs, string argument = "")
        {
            // The trailing separator is trimmed so GetFileName gives the tfm. Example:
            // tests/…/bin/Release/<tfm>/ gives Root/host/bin/Release/<tfm>/Host.dll.
            string bin = AppContext.BaseDirectory.TrimEnd('/', '\\');   // .../bin/<Configuration>/<tfm>
            var info = new ProcessStartInfo("dotnet")
            {
                RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false,
                WorkingDirectory = Root
            };
            info.ArgumentList.Add(Path.Combine(Root, Path.GetDirectoryName(dll), "bin", Path.GetFileName(Path.GetDirectoryName(bin)),
                Path.GetFileName(bin), Path.GetFileName(dll)));
            // An empty argument adds nothing to the command line.
            if (argument != "") info.ArgumentList.Add(argument);
            // Only the host gets its own prefs; the server inherits the test's environment.
            if (prefs != null) info.Environment["UNITY_PERSISTENT_DATA_PATH"] = prefs;
            Process p = Process.Start(info);
            // A null Data marks the end of the stream, so it is not appended.
            p.OutputDataReceived += (s, e) => { if (e.Data != null) lock (output) output.AppendLine(e.Data); };
            p.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (errors) errors.AppendLine(e.Data); };
            p.BeginOutputReadLine();
            p.BeginErrorReadLine();
            return p;
        }

        static string FindRoot()
        {
            string root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "Feudals2.sln"))) root = Path.GetDirectoryName(root.TrimEnd('/', '\\'));
            return root;
        }

        static bool Listening()
        {
            // The connection succeeds only once the server listens on port 80.
            try { using var c = new TcpClient("127.0.0.1", 80); return true; } catch (SocketException) { return false; }
        }
    }
}
