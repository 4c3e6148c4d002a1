/*
 * Reads request fields from a JSON object: id, user_id, token and param1 to param4. Each field is
 * set only when isNull reports false for its key; otherwise id and userId stay 0 and the strings
 * stay null.
 */
namespace feudals2
{
	public class RequestParams
	{
		public int id;
		public int userId;
		public string token;
		public string param1;
		public string param2;
		public string param3;
		public string param4;

		public RequestParams(JSONObject jso)
		{
			if (!jso.isNull("id"))
			{
				this.id = jso.getInt("id");
			}
			if (!jso.isNull("user_id"))
			{
				this.userId = jso.getInt("user_id");
			}
			if (!jso.isNull("token"))
			{
				this.token = jso.getString("token");
			}
			if (!jso.isNull("param1"))
			{
				this.param1 = jso.getString("param1");
			}
			if (!jso.isNull("param2"))
			{
				this.param2 = jso.getString("param2");
			}
			if (!jso.isNull("param3"))
			{
				this.param3 = jso.getString("param3");
			}
			if (!jso.isNull("param4"))
			{
				this.param4 = jso.getString("param4");
			}
		}
	}
}
