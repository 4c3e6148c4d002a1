/*
 * Checks how JSONObject reads and writes. Most tests read one shared answer that holds numbers and
 * booleans given as strings, a null, a long that a double cannot hold, doubly escaped quotes, and
 * a nested object and array. has tells a missing key from a null value, isNull does not, and the
 * getters treat the two cases differently. The last test chains put calls and parses the result of
 * ToString back.
 */
using feudals2;
using Xunit;

namespace Feudals2.Tests
{
    // The reading rules of JSONObject that AfterGetHelper rests on.
    public class JSONObjectTests
    {
        /// <summary>
        /// After the C# escaping, the JSON value of text has an escaped backslash before each
        /// escaped quote.
        /// </summary>
        private static readonly JSONObject answer = new JSONObject(
            "{\"id\":\"42\",\"event_id\":9007199254740993,\"rate\":\"1.5\",\"name\":null,\"login\":\"anon\"," +
            "\"text\":\"say \\\\\\\"hi\\\\\\\"\",\"done\":\"true\",\"ok\":false," +
            "\"City\":{\"id\":7,\"title\":\"Town\"},\"mass\":[{\"id\":1},{\"id\":\"2\"}]}");

        [Fact]
        public void MissingKeyThrowsJSONExceptionAndHasIsFalse()
        {
            Assert.False(answer.has("absent"));
            Assert.True(answer.isNull("absent"));
            // Each typed getter must throw on a missing key; only the exception's class name is
            // checked.
            foreach (System.Action read in new System.Action[] {
                () => answer.getString("absent"), () => answer.getInt("absent"), () => answer.getLong("absent"),
                () => answer.getDouble("absent"), () => answer.getBoolean("absent"), () => answer.getJSONObject("absent"),
                () => answer.getJSONArray("absent") })
                Assert.Equal("JSONException", Assert.ThrowsAny<System.Exception>(read).GetType().Name);
        }

        [Fact]
        public void NullValueIsThereButNull()
        {
            Assert.True(answer.has("name"));
            Assert.True(answer.isNull("name"));
            Assert.Null(answer.getString("name"));
            // Unlike a missing key, a null value reads as 0 instead of throwing.
            Assert.Equal(0, answer.getInt("name"));
            Assert.False(answer.isNull("login"));
        }

        [Fact]
        public void NumbersAndBooleansGivenAsStringsAreConverted()
        {
            Assert.Equal(42, answer.getInt("id"));
            Assert.Equal(42L, answer.getLong("id"));
            Assert.Equal(1.5, answer.getDouble("rate"));
            Assert.Equal(1.5f, answer.getFloat("rate"));
            Assert.True(answer.getBoolean("done"));
            Assert.False(answer.getBoolean("ok"));
            // 9007199254740993 is 2^53 + 1, which a double cannot hold exactly.
            Assert.Equal(9007199254740993L, answer.getLong("event_id"));   // a long id keeps every digit
            Assert.Equal("42", answer.getString("id"));
        }

        [Fact]
        public void EscapedQuotesAreUndoneByGetStringOnly()
        {
            // getString strips the backslash left before each quote; getStringWithoutEscapes keeps
            // it.
            Assert.Equal("say \"hi\"", answer.getString("text"));
            Assert.Equal("say \\\"hi\\\"", answer.getStringWithoutEscapes("text"));
        }

        [Fact]
        public void NestedObjectAndArray()
        {
            JSONObject city = answer.getJSONObject("City");
            Assert.Equal(7, city.getInt("id"));
            Assert.Equal("Town", city.getString("title"));
            // Keys come back in the order they were written.
            Assert.Equal(new[] { "id", "title" }, city.getKeys());

            JSONArray mass = answer.getJSONArray("mass");
            Assert.Equal(2, mass.length());
            Assert.Equal(1, mass.getJSONObject(0).getInt("id"));
            Assert.Equal(2, mass.getJSONObject(1).getInt("id"));
        }

        [Fact]
        public void PutThenReadBack()
        {
            JSONObject data = new JSONObject().put("crystal", "5").put("user_id", 12L).put("queue_id", 3);
            // put returns the object, so calls can be chained. Putting crystal again replaces its
            // value but keeps its first place, as the key order checked below shows.
            data.put("resources", new JSONObject().put("food", 10)).put("crystal", "6");
            JSONObject back = new JSONObject(data.ToString());
            Assert.Equal(6, back.getInt("crystal"));
            Assert.Equal(12L, back.getLong("user_id"));
            Assert.Equal(10, back.getJSONObject("resources").getInt("food"));
            Assert.Equal(new[] { "crystal", "user_id", "queue_id", "resources" }, back.getKeys());
        }
    }
}
