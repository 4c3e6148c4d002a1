using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Feudals2.Tests
{
    // Jobs A (account), run as their user runs them (host/ against the server's stand-in). A1, the anonymous registration
    // and the next start's login, is StartTests'.
    [Collection("PostWorker")]
    public class JobsATests
    {
        // A3 and A2 on a first start whose anonymous registration is refused (10 answers "ans" 10, the name is taken):
        // EnterNameWindow stays. A3: Cancel → ChangeAccaunt (its Cancel leads back), login and password → 12 with them; a
        // refused one shows the window's Error and is not kept, an accepted one is kept with its password.
        // A2: a taken name leaves the window up; a free one registers (10 … 0) and logs in (12) with the device's password.
        [Fact]
        public void LogsIntoAnAccountOrRegistersAName()
        {
            // A missing dictionary entry falls back to the stub's own file. Here 10 answers ans
            // 10, so registration is refused, and the login Count gets an error from 12.
            using var run = new ProgramRun(new Dictionary<string, string> { { "10.json", "{\"ans\": 10}" }, { "12_Count.json", "{\"error\": \"wrong password\"}" } });
            var host = new ProgramRun.Session(run);
            // Waiting for the anonymous try first ensures that the window seen next comes from its
            // refusal.
            WaitFor(() => run.ServerLog.Contains("getter 10 anon"));
            host.WaitForScreen("EnterNameWindow\n");
            host.Do("click UI Root/EnterNameWindow/Cancel");
            host.WaitForScreen("ChangeAccaunt\n");
            host.Do("click UI Root/ChangeAccaunt/Cancel");
            host.WaitForScreen("EnterNameWindow\n");
            host.Do("click UI Root/EnterNameWindow/Cancel", "type UI Root/ChangeAccaunt/Login Count",
                "type UI Root/ChangeAccaunt/Password pw0", "click UI Root/ChangeAccaunt/Ok");
            host.WaitForScreen("ChangeAccaunt\n  Error \"Error\"");
            string prefs = Path.Combine(run.Prefs, "PlayerPrefs.json");
            // The preferences file may not exist yet; a missing file counts as empty.
            Assert.DoesNotContain("Count", File.Exists(prefs) ? File.ReadAllText(prefs) : "");
            host.Do("type UI Root/ChangeAccaunt/Login Baron", "type UI Root/ChangeAccaunt/Password pw1", "click UI Root/ChangeAccaunt/Ok");
            string screen = host.WaitForScreen("CrystalCount \"89\"");
            Assert.DoesNotContain("ChangeAccaunt", screen);
            Assert.Contains("getter 12 Baron pw1", run.ServerLog);
            Assert.Contains("\"auth_login\":\"Baron\",\"auth_password\":\"pw1\"", File.ReadAllText(prefs));
            Assert.True(host.Quit());

            // From here on only log text after the first session's end counts. That way a fresh
            // getter 10 anon belongs to the new device.
            Directory.Delete(run.Prefs, true);   // a new device
            int from = run.ServerLog.Length;
            host = new ProgramRun.Session(run);
            WaitFor(() => run.ServerLog.Substring(from).Contains("getter 10 anon"));
            host.Do("type UI Root/EnterNameWindow/Input Knight", "click UI Root/EnterNameWindow/Enter");
            WaitFor(() => run.ServerLog.Contains("getter 10 Knight"));
            host.WaitForScreen("EnterNameWindow\n");
            // The stub reads the file on each request, so changing the answer to 1 only after
            // Knight is refused lets Rider through.
            File.WriteAllText(Path.Combine(run.Data, "10.json"), "{\"ans\": 1}");
            host.Do("type UI Root/EnterNameWindow/Input Rider", "click UI Root/EnterNameWindow/Enter");
            host.WaitForScreen("CrystalCount \"89\"");
            string log = run.ServerLog.Substring(from);
            // Rider's registration and login must carry the same device id as the anonymous try.
            string device = Regex.Match(log, "getter 10 anon (\\S+)").Groups[1].Value;
            Assert.Contains("getter 10 Rider " + device + " 1 0", log);
            Assert.Contains("getter 12 Rider " + device, log);
            Assert.DoesNotContain("getter 12 Knight", log);
            Assert.True(host.Quit());
        }

        // A4: HUD More → Settings → BindEmail → EnterNameWindowPartner: the login typed → 14; refused, the window shows its
        // Restriction; accepted, the window closes.
        // A5: Settings → ChangePassword → EnterPassword: the new password → 15 with the old one; when its event is finished
        // the password is kept: the next start logs in with the bound login and the new password.
        [Fact]
        public void BindsTheAccountToALoginAndChangesItsPassword()
        {
            using var run = new ProgramRun(new Dictionary<string, string> { { "14_1.json", "{\"error\": \"login taken\"}" } });
            var host = run.StartHost();
            host.Do("click UI Root/ViewportRight/More", "click UI Root/ViewportRight/Settings", "click UI Root/Settings/BindEmail");
            host.WaitForScreen("EnterNameWindowPartner\n");
            host.Do("type UI Root/EnterNameWindowPartner/Input king@mail.example",
                "click UI Root/EnterNameWindowPartner/EnterNameWindowPartner_EnterButton");
            host.WaitForScreen("EnterNameWindowPartner\n  Restriction \"Restriction\"");
            // Without the override, 14 gets the stub's accepting answer.
            File.Delete(Path.Combine(run.Data, "14_1.json"));
            host.Do("type UI Root/EnterNameWindowPartner/Input knight@mail.example",
                "click UI Root/EnterNameWindowPartner/EnterNameWindowPartner_EnterButton");
            Assert.DoesNotContain("EnterNameWindowPartner", host.WaitForScreen("[ChangePassword]"));
            string device = Regex.Match(run.ServerLog, "getter 12 anon (\\S+)").Groups[1].Value;
            Assert.Contains("getter 14 1 knight@mail.example " + device + " 1", run.ServerLog);

            host.Do("click UI Root/Settings/ChangePassword");
            host.WaitForScreen("Title \"ENTER_NEW_PASSWORD\"");
            host.Do("type UI Root/EnterPassword/Input s3cret", "click UI Root/EnterPassword/Ok");
            WaitFor(() => run.ServerLog.Contains("getter 15 1 " + device + " s3cret"));
            // The password is stored only when the event finishes, so the test waits for the file
            // and not the request.
            WaitFor(() => File.ReadAllText(Path.Combine(run.Prefs, "PlayerPrefs.json")).Contains("s3cret"));   // its event finished
            Assert.True(host.Quit());

            int from = run.ServerLog.Length;
            run.StartHost().Quit();
            Assert.Contains("getter 12 knight@mail.example s3cret", run.ServerLog.Substring(from));
        }

        // A6: HUD More → Update re-logs in (12); a failed answer shows BadConnectionWindow, whose button logs in again and
        // brings back the HUD with the data now served. The websocket dropped by the server is opened again, and what
        // comes over it (resources to update) reaches the screen.
        [Fact]
        public void RefreshesAndReconnects()
        {
            using var run = new ProgramRun();
            var host = run.StartHost();
            // The real answer is kept so it can be put back. The garbled one makes the login fail.
            string login = File.ReadAllText(Path.Combine(run.Data, "12.json"));
            File.WriteAllText(Path.Combine(run.Data, "12.json"), "down");
            host.Do("click UI Root/ViewportRight/More", "click UI Root/ViewportRight/Update");
            host.WaitForScreen("Label \"SERVER_CONNECTION_IS_LOST\"", "ButtonText \"UPDATE\"");
            File.WriteAllText(Path.Combine(run.Data, "12.json"), login);
            // Because this is changed before the button, the second login must bring the new
            // count: 89 becomes 91.
            Edit(run, "2010.json", "\"money\": 89", "\"money\": 91");
            host.Do("click UI Root/BadConnectionWindow/Button");
            Assert.DoesNotContain("BadConnectionWindow", host.WaitForScreen("CrystalCount \"91\"", "WoodCount] \"1234\""));

            WaitFor(() => Count(run, "websocket open") >= 1);
            // Only an open counted after this baseline proves the socket was reopened.
            int opened = Count(run, "websocket open");
            run.Push("drop", "{\"drop\": 1}");
            WaitFor(() => Count(run, "websocket open") > opened);
            // The file changes before the push, so the re-ask triggered by the push returns 999.
            Edit(run, "2041.json", "\"store_wood\": 1234", "\"store_wood\": 999");
            run.Push("resources", "{\"NeedUpdateResources\": [1]}");
            host.WaitForScreen("WoodCount] \"999\"");
            Assert.True(host.Quit());
        }

        // A7: Escape in the city → ExitWindow (Button2 closes it); on the map → AssistantBigWindow "CONFIRM_EXIT", whose
        // YES ends the program.
        [Fact]
        public void QuitsWhenTheUserConfirms()
        {
            using var run = new ProgramRun();
            var host = run.StartHost();
            host.Do("key Escape");
            host.WaitForScreen("ExitWindow\n  [Button1]\n  [Button2]");
            host.Do("click UI Root/ExitWindow/Button2");
            Assert.DoesNotContain("ExitWindow", host.WaitForScreen("CrystalCount \"89\""));
            // wait 2 lets the map load, so Escape reaches the map and not the city.
            host.Do("click UI Root/ViewportRight/Map", "wait 2", "key Escape");
            host.WaitForScreen("Text \"CONFIRM_EXIT\"", "Button1Text \"YES\"");
            host.Do("click UI Root/AssistantBigWindow/Button1");
            // Once the program has ended, a command's I/O throws IOException, and that counts as
            // the end.
            WaitFor(() => { try { host.Do("wait 0"); return false; } catch (IOException) { return true; } });   // it has ended
        }

        static void WaitFor(Func<bool> condition)
        {
            // The wait is at most 150 × 200 ms = 30 s. The last check runs the condition once
            // more, so a timeout fails.
            for (int i = 0; i < 150 && !condition(); i++) Thread.Sleep(200);
            Assert.True(condition());
        }

        static int Count(ProgramRun run, string text)
        {
            // text is a regular expression, not plain text.
            return Regex.Matches(run.ServerLog, text).Count;
        }

        static void Edit(ProgramRun run, string file, string from, string to)
        {
            string path = Path.Combine(run.Data, file);
            // If from is not in the file, the file is written back unchanged.
            File.WriteAllText(path, File.ReadAllText(path).Replace(from, to));
        }
    }
}
