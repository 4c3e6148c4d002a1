using feudals2;
using Xunit;

namespace Feudals2.Tests
{
    // A request queued through PostHelper reaches wrapper2.php as a form POST of PostHelper.makeRequest's fields,
    // and its JSON answer reaches its AfterGetHelper handler (12 -> afterLoginAction); an answer with "error" is not applied.
    [Collection("PostWorker")]
    public class PostWorkerTests
    {
        /// <summary>
        /// Static, so the UI is loaded only once per process, however many instances xUnit makes.
        /// </summary>
        private static bool uiLoaded;

        public PostWorkerTests()
        {
            if (!uiLoaded) ControlCollection.getInstance().loadUI();   // afterLoginAction hides the login windows
            uiLoaded = true;
            // These are the "no session" values that ErrorAnswerIsNotApplied checks stay
            // unchanged.
            GameState.token = null;
            GameState.user_id = -1;
            GameState.server = 1;
        }

        [Fact]
        public void LoginAnswerLandsInGameState()
        {
            using var wrapper = new LocalWrapper(f => f["id"] == "12"
                ? "{\"token\":\"tok-42\",\"id\":42,\"server_id\":3,\"global_id\":7}"
                : "{\"error\":\"not in this test\"}");
            PostHelper.userAuth("anon", "secret");

            var sent = wrapper.WaitFor("12");
            Assert.Equal("anon", sent["param1"]);
            Assert.Equal("secret", sent["param2"]);
            // The login request carries no session fields.
            Assert.False(sent.ContainsKey("token"));
            Assert.False(sent.ContainsKey("user_id"));

            LocalWrapper.Pump(() => GameState.token != null);
            Assert.Equal("tok-42", GameState.token);
            Assert.Equal(42, GameState.user_id);
            // server_id in the answer becomes GameState.server.
            Assert.Equal(3, GameState.server);

            // the next request carries the session (afterLoginAction asks for the first frame)
            var frame = wrapper.WaitFor(CommonConstants.REQUEST_WELLCOM_FRAME.ToString());
            Assert.Equal("tok-42", frame["token"]);
            Assert.Equal("42", frame["user_id"]);
            // The first frame is asked for with the new user id as param1.
            Assert.Equal("42", frame["param1"]);
        }

        [Fact]
        public void ErrorAnswerIsNotApplied()
        {
            // The answer carries an error together with values. None of them may be applied.
            using var wrapper = new LocalWrapper(f => "{\"error\":\"wrong password\",\"token\":\"bad\",\"id\":5,\"server_id\":9,\"global_id\":1}");
            PostHelper.userAuth("anon", "wrong");
            wrapper.WaitFor("12");
            PostHelper.getServerTime();
            wrapper.WaitFor("2001");   // sent only once the answer to 12 has been handled

            Assert.Null(GameState.token);
            Assert.Equal(-1, GameState.user_id);
            Assert.Equal(1, GameState.server);
        }
    }
}
