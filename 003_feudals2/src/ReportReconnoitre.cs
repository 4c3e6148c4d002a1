/*
 * Turns one scouting report row from the server into public fields for both sides' ids, cities,
 * names and avatars, plus the counts found and the report time. All work happens in the
 * constructor, with no shared state and no later processing. Each field is either read from its
 * key or left at a default.
 */
namespace feudals2
{
    public class ReportReconnoitre
    {
        public int id;

        public int report_id;

        public int attacker_id;

        public int defencer_id;

        public int attacker_city_id;

        public int defencer_city_id;

        public int troops_count;

        public int castle_level;

        public int science_count;

        public int resource_sum;

        public string attacker_city_name;

        public string defencer_city_name;

        public string time;

        public long unixtime;

        public long attacker_coords;

        public long defencer_coords;

        public bool unread;

        public bool attacker_won;

        public string attacker_name;

        public string attacker_avatar;

        public string defencer_name;

        public string defencer_avatar;

        /// <summary>
        /// Keys that isNull reports as null are skipped, leaving ints and longs at 0 and strings at
        /// null. The two avatar fields are the exception and always receive a value.
        /// </summary>
        public ReportReconnoitre(JSONObject jso)
        {
            if (!jso.isNull("id"))
            {
                id = jso.getInt("id");
            }
            if (!jso.isNull("report_id"))
            {
                report_id = jso.getInt("report_id");
            }
            if (!jso.isNull("attacker_id"))
            {
                attacker_id = jso.getInt("attacker_id");
            }
            if (!jso.isNull("defencer_id"))
            {
                defencer_id = jso.getInt("defencer_id");
            }
            if (!jso.isNull("attacker_city_id"))
            {
                attacker_city_id = jso.getInt("attacker_city_id");
            }
            if (!jso.isNull("defencer_city_id"))
            {
                defencer_city_id = jso.getInt("defencer_city_id");
            }
            if (!jso.isNull("troops_count"))
            {
                troops_count = jso.getInt("troops_count");
            }
            if (!jso.isNull("castle_level"))
            {
                castle_level = jso.getInt("castle_level");
            }
            if (!jso.isNull("science_count"))
            {
                science_count = jso.getInt("science_count");
            }
            if (!jso.isNull("resource_sum"))
            {
                resource_sum = jso.getInt("resource_sum");
            }
            if (!jso.isNull("defencer_city_name"))
            {
                defencer_city_name = jso.getString("defencer_city_name");
            }
            if (!jso.isNull("attacker_city_name"))
            {
                attacker_city_name = jso.getString("attacker_city_name");
            }
            if (!jso.isNull("time"))
            {
                time = jso.getString("time");
            }
            if (!jso.isNull("unixtime"))
            {
                unixtime = jso.getLong("unixtime");
            }
            // The coordinate keys contain a city_ part that the field names drop, so
            // defencer_city_coords fills defencer_coords. Each is read as a long.
            if (!jso.isNull("defencer_city_coords"))
            {
                defencer_coords = jso.getLong("defencer_city_coords");
            }
            if (!jso.isNull("attacker_city_coords"))
            {
                attacker_coords = jso.getLong("attacker_city_coords");
            }
            // The server sends a read flag, which is stored inverted. read 1 gives unread false,
            // and read 0 or any other number gives unread true. A null read key leaves unread at
            // its default false.
            if (!jso.isNull("read"))
            {
                if (jso.getInt("read") == 1)
                {
                    unread = false;
                }
                else
                {
                    unread = true;
                }
            }
            // Only the value 1 counts as a win; 0, 2 or any other number gives false.
            if (!jso.isNull("attacker_won"))
            {
                if (jso.getInt("attacker_won") == 1)
                {
                    attacker_won = true;
                }
                else
                {
                    attacker_won = false;
                }
            }
            if (!jso.isNull("attacker_name"))
            {
                attacker_name = jso.getString("attacker_name");
            }
            // Avatars become resource names rather than numbers. An avatar value of 7 yields
            // avatar_7_circle, and a null key falls back to avatar 1, giving avatar_1_circle.
            if (!jso.isNull("attacker_avatar"))
            {
                attacker_avatar = string.Format("avatar_{0}_circle", jso.getInt("attacker_avatar"));
            }
            else
            {
                attacker_avatar = string.Format("avatar_{0}_circle", 1);
            }
            if (!jso.isNull("defencer_name"))
            {
                defencer_name = jso.getString("defencer_name");
            }
            // The same rule applies to the other side, so neither avatar field is null after
            // construction.
            if (!jso.isNull("defencer_avatar"))
            {
                defencer_avatar = string.Format("avatar_{0}_circle", jso.getInt("defencer_avatar"));
            }
            else
            {
                defencer_avatar = string.Format("avatar_{0}_circle", 1);
            }
        }
    }
}
