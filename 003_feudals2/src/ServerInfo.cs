/*
 * Reads one game server's statistics from a JSON object: id, name, user counts, cities, online and
 * pvp values, plus a creation time kept in a private field.
 */
namespace feudals2
{
	using System;

	public class ServerInfo
	{
		public  int id;
		public  string name;
		public  int usersCount;
		public  int activeUsers;
		public  int cities;
		public  int online;
		public  int pvp;
		private long time;

		public ServerInfo(JSONObject jsoInf)
		{
			// None of these keys is checked with isNull first, so every one is expected to be
			// present in the JSON.
			id = jsoInf.getInt("id");
			name = jsoInf.getString("name");
			usersCount = jsoInf.getInt("users");
            activeUsers = jsoInf.getInt("active_users");
            cities = jsoInf.getInt("cities");
            online = jsoInf.getInt("online");
            pvp = jsoInf.getInt("pvp");
            time = (long) jsoInf.getLong("create_time");

		}

		public virtual string ServerCreateTime
		{
			get
			{
				DateTime day = new DateTime(this.time * 1000);
				return string.Empty;
			}
		}
	}
}
