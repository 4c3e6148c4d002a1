using Xunit;

namespace Feudals2.Tests
{
    // The program started as host/start.sh starts it: the first run registers (getter 10), the second, with the same
    // saved data, logs in (12 only); each time `screen` shows the city's HUD with the user's resources from the data.
    [Collection("PostWorker")]
    public class StartTests
    {
        [Fact]
        public void RegistersThenLogsInAndShowsTheCity()
        {
            using var run = new ProgramRun();
            foreach (bool first in new[] { true, false })
            {
                // ServerLog grows across both runs; only the part written since this start is
                // checked.
                int from = run.ServerLog.Length;
                var host = run.StartHost();
                string screen = host.WaitForScreen("WoodCount] \"1234\"", "StoneCount] \"2345\"", "IronCount] \"3456\"",
                    "FoodCount] \"4567\"", "SilverCount] \"567\"", "CrystalCount \"89\"");
                Assert.True(host.Quit());
                string log = run.ServerLog.Substring(from);
                // Only the first run registers with getter 10; both runs log in with 12.
                Assert.Equal(first, log.Contains("getter 10 anon"));
                Assert.Contains("getter 12 anon", log);
            }
        }
    }
}
