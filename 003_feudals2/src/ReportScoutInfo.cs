/*
 * Collects what a scouting run saw: a list of building levels and a list of science levels, each
 * read from a JSON array of objects. The outer constructor walks both arrays and hands every
 * element to the matching nested class, which copies its fields. Array order is kept in the lists.
 */
using System.Collections.Generic;

namespace feudals2
{
    public class ReportScoutInfo
    {
        /// <summary>
        /// One scouted building; null keys leave its fields at 0.
        /// </summary>
        public class ScoutBuildingInfo
        {
            public int id;

            public int battleId;

            public int buildingType;

            public int buildingLevel;

            public ScoutBuildingInfo(JSONObject jso)
            {
                if (!jso.isNull("id"))
                {
                    id = jso.getInt("id");
                }
                if (!jso.isNull("battle_id"))
                {
                    battleId = jso.getInt("battle_id");
                }
                if (!jso.isNull("building_type"))
                {
                    buildingType = jso.getInt("building_type");
                }
                if (!jso.isNull("building_level"))
                {
                    buildingLevel = jso.getInt("building_level");
                }
            }
        }

        /// <summary>
        /// One scouted science, read the same way as a building but from science_type and
        /// science_level.
        /// </summary>
        public class ScoutScienceInfo
        {
            public int id;

            public int battleId;

            public int scienceType;

            public int scienceLevel;

            public ScoutScienceInfo(JSONObject jso)
            {
                if (!jso.isNull("id"))
                {
                    id = jso.getInt("id");
                }
                if (!jso.isNull("battle_id"))
                {
                    battleId = jso.getInt("battle_id");
                }
                if (!jso.isNull("science_type"))
                {
                    scienceType = jso.getInt("science_type");
                }
                if (!jso.isNull("science_level"))
                {
                    scienceLevel = jso.getInt("science_level");
                }
            }
        }

        /// <summary>
        /// Both lists start empty, so a report without buildings or science keys still exposes
        /// empty lists instead of null.
        /// </summary>
        public List<ScoutBuildingInfo> buildingsInfo = new List<ScoutBuildingInfo>();

        public List<ScoutScienceInfo> sciencesInfo = new List<ScoutScienceInfo>();

        public ReportScoutInfo(JSONObject jso)
        {
            if (!jso.isNull("buildings"))
            {
                // A fresh list replaces the initial one, then each array element is added in index
                // order. An empty array leaves the list empty.
                buildingsInfo = new List<ScoutBuildingInfo>();
                JSONArray arrocMass = jso.getJSONArray("buildings");
                for (int i = 0; i < arrocMass.length(); i++)
                {
                    JSONObject jsoData = arrocMass.getJSONObject(i);
                    buildingsInfo.Add(new ScoutBuildingInfo(jsoData));
                }
            }
            // The key is science, singular, while the list is named sciencesInfo.
            if (!jso.isNull("science"))
            {
                sciencesInfo = new List<ScoutScienceInfo>();
                JSONArray arrScMass = jso.getJSONArray("science");
                for (int j = 0; j < arrScMass.length(); j++)
                {
                    JSONObject jsoData2 = arrScMass.getJSONObject(j);
                    sciencesInfo.Add(new ScoutScienceInfo(jsoData2));
                }
            }
        }
    }
}
