using System;
using System.IO;
using feudals2;
using Xunit;

namespace Feudals2.Tests
{
    // The login is kept in the game's storage: none at the first start (register), then the saved login (log in).
    // A quest condition is met only by the event (and parameters) its quest file line names.
    // In the PostWorker collection: those tests log in too, and the storage folder is process-wide.
    [Collection("PostWorker")]
    public class ModelRulesTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance per test, so each test gets its own folder.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "feudals2-model-" + Guid.NewGuid().ToString("N"));
        readonly string persistentPath = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
        /// <summary>
        /// Both variables are saved here and restored in Dispose, since they are process-wide.
        /// </summary>
        readonly string dataPath = Environment.GetEnvironmentVariable("UNITY_DATA_PATH");

        public ModelRulesTests()
        {
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.Combine(dir, "persistent"));
            Environment.SetEnvironmentVariable("UNITY_DATA_PATH", dir);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", persistentPath);
            Environment.SetEnvironmentVariable("UNITY_DATA_PATH", dataPath);
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }

        [Fact]
        public void LoginIsNoneThenCreatedThenKeptAcrossARestart()
        {
            AuthData firstStart = new AuthData();
            // State 0: no login is stored yet.
            Assert.Equal(0, firstStart.State);            // TestAPI registers an anonymous user

            // Creating with a login stores it in the persistent folder.
            new AuthData("knight");                       // afterLoginAction: the server's login for the created user

            AuthData nextStart = new AuthData();          // a new start reads the storage again
            Assert.Equal(1, nextStart.State);             // TestAPI logs in
            Assert.Equal("knight", nextStart.Login);
            // The password made at the first start is kept, not made again.
            Assert.Equal(firstStart.Password, nextStart.Password);
        }

        [Fact]
        public void QuestConditionIsMetOnlyByItsEvent()
        {
            Directory.CreateDirectory(Path.Combine(dir, "Resources"));
            File.WriteAllText(Path.Combine(dir, "Resources", "quests_test.txt"),
                "# tap on the farm (event 1, subtype 2: map object; p5 = its bin name)\n" +
                "tutorial tap_farm event=1002 p5==\"farm.bin\"\n");
            QuestEventHandler.initFunctionList();
            QCQuestsParser.parseFile("quests_test");
            QCConditionBlock tapFarm = QuestEventHandler.getConditionByName("tutorial", "tap_farm");

            QuestEventHandler.handleEvent(new QuestEvent(1, 1, null, null, null, null, null));              // a tile
            // Type and subtype are right, but p5 names another object.
            QuestEventHandler.handleEvent(new QuestEvent(1, 2, "3", "4", null, "quarry.bin", null));        // another object
            Assert.False(tapFarm.isAccomplishment());

            QuestEventHandler.handleEvent(new QuestEvent(1, 2, "5", "6", null, "farm.bin", null));
            Assert.True(tapFarm.isAccomplishment());
        }
    }
}
