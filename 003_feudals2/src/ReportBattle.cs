/*
 * Turns a battle report detail, given as JSON text or as a parsed JSONObject, into a flat set of
 * public fields plus lists of troop, destruction and scout entries. The JSON constructor reads
 * each key only when it is present and not null. Missing numeric keys leave their field at 0,
 * while names and avatars fall back to fixed defaults. Some values arrive as nested JSON strings
 * and are parsed a second time. The copy constructor and the static combine method work as a pair:
 * combine clones the first report and folds the second into the clone, summing counters and
 * merging troops and destructions by id. printSelf writes a selection of the fields to the log.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace feudals2
{
    /// <summary>
    /// Holds one battle report detail as an IReportDetail. Every field is public and is written
    /// directly by the constructors and by combine.
    /// </summary>
    public class ReportBattle : IReportDetail
    {
        public int id;

        public int attackerCityId;

        public int attackerId;

        /// <summary>
        /// Read as a single integer from attacker_city_coords, and set to 0 when that key is absent
        /// or null.
        /// </summary>
        public int attackerCityCoords;

        /// <summary>
        /// Holds the transliterated city name, or the text from TextConstants.CITY_DESTROY() when
        /// the report carries no attacker city name.
        /// </summary>
        public string attackerCityName;

        public string attackerUserName;

        /// <summary>
        /// Holds the GameState.avatarList entry looked up by the numeric avatar index, not the
        /// index itself.
        /// </summary>
        public string attackerUserAvatar;

        public int defencerCityId;

        public int defencerId;

        public int defencerCityCoords;

        /// <summary>
        /// Taken from a nested JSON string. A name_id gives a localized string, which replaces any
        /// literal name. The field stays null if the nested object has neither key.
        /// </summary>
        public string defencerCityName;

        public string defencerUserName;

        /// <summary>
        /// Holds the literal avatar text from the nested object, the avatarList entry for
        /// avatar_id, or the formatted default avatar_1_circle.
        /// </summary>
        public string defencerUserAvatar;

        /// <summary>
        /// Resources taken in the battle. combine adds these up across reports.
        /// </summary>
        public int gainWood;

        public int gainStone;

        public int gainIron;

        public int gainFood;

        public int gainSilver;

        public int gainEssence;

        public int attackersAttack;

        public int defencersAttack;

        /// <summary>
        /// Copied from won_side as given. combine keeps the first report's value rather than
        /// summing.
        /// </summary>
        public int wonSide;

        public int attackPoints;

        public int defencePoints;

        public int secondaryAttackPoints;

        public int secondaryDefencePoints;

        public int approval;

        public int captured;

        public int missionType;

        public int attackTroopsFood;

        public int defenceTroopsFood;

        /// <summary>
        /// Read from the was_* keys. combine keeps the first report's values instead of adding them
        /// up.
        /// </summary>
        public int wasWood;

        public int wasStone;

        public int wasIron;

        public int wasFood;

        public int wasSilver;

        public int wasEssence;

        /// <summary>
        /// Built from a JSON string nested under attacker_hero_json. It is null when that key is
        /// absent.
        /// </summary>
        public ReportBattleHero attackerHeroJson;

        /// <summary>
        /// Built from the first entry of the defencer_heroes_json object only, so it holds a single
        /// hero.
        /// </summary>
        public ReportBattleHero defencerHeroesJson;

        public int cityIsRuined;

        public int gainGold;

        public Dictionary<int?, int?> capturedGemsJson;

        public Dictionary<int?, int?> discoveredGemsJson;

        public int happyNewYear;

        /// <summary>
        /// Holds the troops whose battleSide is 1. Every other side value goes to defencerTroops.
        /// Neither list is null after any constructor.
        /// </summary>
        public List<ReportBattleTroop> attackerTroops;

        public List<ReportBattleTroop> defencerTroops;

        public List<ReportBattleDestruction> destructions;

        /// <summary>
        /// Null unless the report carries a scout object.
        /// </summary>
        public ReportScoutInfo scoutInfo;

        /// <summary>
        /// Parses the raw text into a JSONObject and hands it to the parsing constructor, so both
        /// entry points fill the fields the same way.
        /// </summary>
        public ReportBattle(string strDetail) : this(new JSONObject(strDetail))
        {
        }

        /// <summary>
        /// Each key is checked with isNull before it is read, so a missing or null key never
        /// reaches getInt or getString. Numeric fields without a key keep the int default of 0.
        /// </summary>
        public ReportBattle(JSONObject jsoDetail)
        {
            if (!jsoDetail.isNull("id"))
            {
                id = jsoDetail.getInt("id");
            }
            if (!jsoDetail.isNull("attacker_id"))
            {
                attackerId = jsoDetail.getInt("attacker_id");
            }
            if (!jsoDetail.isNull("defencer_id"))
            {
                defencerId = jsoDetail.getInt("defencer_id");
            }
            if (!jsoDetail.isNull("attacker_city_id"))
            {
                attackerCityId = jsoDetail.getInt("attacker_city_id");
            }
            // The else branch sets 0, which is the same value the field would hold without it.
            if (!jsoDetail.isNull("attacker_city_coords"))
            {
                attackerCityCoords = jsoDetail.getInt("attacker_city_coords");
            }
            else
            {
                attackerCityCoords = 0;
            }
            if (!jsoDetail.isNull("attacker_city_name"))
            {
                // City and user names pass through CommonHelper.translitString before they are
                // stored.
                attackerCityName = CommonHelper.translitString(jsoDetail.getString("attacker_city_name"));
            }
            else
            {
                // A missing attacker city name is shown as destroyed-city text instead of being
                // left null.
                attackerCityName = TextConstants.CITY_DESTROY();
            }
            if (!jsoDetail.isNull("attacker_user_name"))
            {
                attackerUserName = CommonHelper.translitString(jsoDetail.getString("attacker_user_name"));
            }
            else
            {
                // A missing attacker user name becomes an empty string, not null.
                attackerUserName = string.Empty;
            }
            if (!jsoDetail.isNull("attacker_user_avatar"))
            {
                // The integer from the JSON is used as an index into GameState.avatarList. Without
                // the key, index 1 is used.
                attackerUserAvatar = GameState.avatarList[jsoDetail.getInt("attacker_user_avatar")];
            }
            else
            {
                attackerUserAvatar = GameState.avatarList[1];
            }
            if (!jsoDetail.isNull("defencer_city_id"))
            {
                defencerCityId = jsoDetail.getInt("defencer_city_id");
            }
            if (!jsoDetail.isNull("defencer_city_coords"))
            {
                defencerCityCoords = jsoDetail.getInt("defencer_city_coords");
            }
            else
            {
                defencerCityCoords = 0;
            }
            if (!jsoDetail.isNull("defencer_city_name"))
            {
                // defencer_city_name holds JSON text, so it is parsed into its own object. The
                // name_id check runs second, so when both keys exist the localized string wins
                // over the transliterated name.
                JSONObject strCityName = new JSONObject(jsoDetail.getString("defencer_city_name"));
                if (!strCityName.isNull("name"))
                {
                    defencerCityName = CommonHelper.translitString(strCityName.getString("name"));
                }
                if (!strCityName.isNull("name_id"))
                {
                    defencerCityName = LocalizedStrings.getString(strCityName.getInt("name_id"));
                }
            }
            else
            {
                defencerCityName = TextConstants.CITY_DESTROY();
            }
            if (!jsoDetail.isNull("defencer_user_name"))
            {
                // Same nested pattern as the city name: a present name_id overrides the literal
                // name.
                JSONObject strDefencerUserName = new JSONObject(jsoDetail.getString("defencer_user_name"));
                if (!strDefencerUserName.isNull("name"))
                {
                    defencerUserName = CommonHelper.translitString(strDefencerUserName.getString("name"));
                }
                if (!strDefencerUserName.isNull("name_id"))
                {
                    defencerUserName = LocalizedStrings.getString(strDefencerUserName.getInt("name_id"));
                }
            }
            else
            {
                // A missing key gives an empty string. When the nested object exists but has
                // neither name nor name_id, the field stays null.
                defencerUserName = string.Empty;
            }
            if (!jsoDetail.isNull("defencer_user_avatar"))
            {
                // Same two-key pattern: a present avatar_id overrides a literal avatar value.
                JSONObject strDefencerUserAvatar = new JSONObject(jsoDetail.getString("defencer_user_avatar"));
                if (!strDefencerUserAvatar.isNull("avatar"))
                {
                    defencerUserAvatar = strDefencerUserAvatar.getString("avatar");
                }
                if (!strDefencerUserAvatar.isNull("avatar_id"))
                {
                    defencerUserAvatar = GameState.avatarList[strDefencerUserAvatar.getInt("avatar_id")];
                }
            }
            else
            {
                // The format call yields avatar_1_circle. The name is built directly rather than
                // looked up in avatarList, unlike the attacker fallback.
                defencerUserAvatar = string.Format("avatar_{0}_circle", 1);
            }
            if (!jsoDetail.isNull("gain_wood"))
            {
                gainWood = jsoDetail.getInt("gain_wood");
            }
            if (!jsoDetail.isNull("gain_stone"))
            {
                gainStone = jsoDetail.getInt("gain_stone");
            }
            if (!jsoDetail.isNull("gain_iron"))
            {
                gainIron = jsoDetail.getInt("gain_iron");
            }
            if (!jsoDetail.isNull("gain_food"))
            {
                gainFood = jsoDetail.getInt("gain_food");
            }
            if (!jsoDetail.isNull("gain_silver"))
            {
                gainSilver = jsoDetail.getInt("gain_silver");
            }
            if (!jsoDetail.isNull("gain_essence"))
            {
                gainEssence = jsoDetail.getInt("gain_essence");
            }
            if (!jsoDetail.isNull("attackers_attack"))
            {
                attackersAttack = jsoDetail.getInt("attackers_attack");
            }
            if (!jsoDetail.isNull("defencers_attack"))
            {
                defencersAttack = jsoDetail.getInt("defencers_attack");
            }
            if (!jsoDetail.isNull("won_side"))
            {
                wonSide = jsoDetail.getInt("won_side");
            }
            if (!jsoDetail.isNull("attack_points"))
            {
                attackPoints = jsoDetail.getInt("attack_points");
            }
            if (!jsoDetail.isNull("defence_points"))
            {
                defencePoints = jsoDetail.getInt("defence_points");
            }
            if (!jsoDetail.isNull("secondary_attack_points"))
            {
                secondaryAttackPoints = jsoDetail.getInt("secondary_attack_points");
            }
            if (!jsoDetail.isNull("secondary_defence_points"))
            {
                secondaryDefencePoints = jsoDetail.getInt("secondary_defence_points");
            }
            if (!jsoDetail.isNull("approval"))
            {
                approval = jsoDetail.getInt("approval");
            }
            if (!jsoDetail.isNull("captured"))
            {
                captured = jsoDetail.getInt("captured");
            }
            if (!jsoDetail.isNull("mission_type"))
            {
                missionType = jsoDetail.getInt("mission_type");
            }
            if (!jsoDetail.isNull("attack_troops_food"))
            {
                attackTroopsFood = jsoDetail.getInt("attack_troops_food");
            }
            if (!jsoDetail.isNull("defence_troops_food"))
            {
                defenceTroopsFood = jsoDetail.getInt("defence_troops_food");
            }
            if (!jsoDetail.isNull("was_wood"))
            {
                wasWood = jsoDetail.getInt("was_wood");
            }
            if (!jsoDetail.isNull("was_stone"))
            {
                wasStone = jsoDetail.getInt("was_stone");
            }
            if (!jsoDetail.isNull("was_iron"))
            {
                wasIron = jsoDetail.getInt("was_iron");
            }
            if (!jsoDetail.isNull("was_food"))
            {
                wasFood = jsoDetail.getInt("was_food");
            }
            if (!jsoDetail.isNull("was_silver"))
            {
                wasSilver = jsoDetail.getInt("was_silver");
            }
            if (!jsoDetail.isNull("was_essence"))
            {
                wasEssence = jsoDetail.getInt("was_essence");
            }
            if (!jsoDetail.isNull("city_is_ruined"))
            {
                cityIsRuined = jsoDetail.getInt("city_is_ruined");
            }
            if (!jsoDetail.isNull("gain_gold"))
            {
                gainGold = jsoDetail.getInt("gain_gold");
            }
            if (!jsoDetail.isNull("happy_new_year"))
            {
                happyNewYear = jsoDetail.getInt("happy_new_year");
            }
            if (!jsoDetail.isNull("attacker_hero_json"))
            {
                // The hero arrives as a JSON string inside the report, so it needs a second parse
                // before ReportBattleHero can read it.
                string strHero = jsoDetail.getString("attacker_hero_json");
                JSONObject hero = new JSONObject(strHero);
                attackerHeroJson = new ReportBattleHero(hero);
            }
            if (!jsoDetail.isNull("defencer_heroes_json"))
            {
                string strDefencerHero = jsoDetail.getString("defencer_heroes_json");
                JSONObject json = new JSONObject(strDefencerHero);
                // Only the value under the first key of the defender heroes object is kept. If the
                // object has no keys, First throws InvalidOperationException.
                string key = json.getKeys().First<string>();
                json = json.getJSONObject(key);
                defencerHeroesJson = new ReportBattleHero(json);
            }
            // Both lists are created before the troops check, so they are empty rather than null
            // when the report has no troops. combine and printSelf iterate them without null
            // checks.
            attackerTroops = new List<ReportBattleTroop>();
            defencerTroops = new List<ReportBattleTroop>();
            if (!jsoDetail.isNull("troops"))
            {
                JSONArray jsoTroops = jsoDetail.getJSONArray("troops");
                for (int i = 0; i < jsoTroops.length(); i++)
                {
                    JSONObject jsoTroop = jsoTroops.getJSONObject(i);
                    ReportBattleTroop reportBattleTroop = new ReportBattleTroop(jsoTroop);
                    // Side 1 marks the attacker. For example, troops with sides 1, 2, 1 give two
                    // attacker entries and one defender entry.
                    if (reportBattleTroop.battleSide == 1)
                    {
                        attackerTroops.Add(reportBattleTroop);
                    }
                    else
                    {
                        defencerTroops.Add(reportBattleTroop);
                    }
                }
            }
            // Created unconditionally for the same reason as the troop lists.
            destructions = new List<ReportBattleDestruction>();
            if (!jsoDetail.isNull("destruct"))
            {
                // Each destruction object becomes one entry, in array order. No side split is made
                // here.
                JSONArray jsoDestructs = jsoDetail.getJSONArray("destruct");
                for (int j = 0; j < jsoDestructs.length(); j++)
                {
                    JSONObject jsoDestruct = jsoDestructs.getJSONObject(j);
                    ReportBattleDestruction reportBattleDestruct = new ReportBattleDestruction(jsoDestruct);
                    destructions.Add(reportBattleDestruct);
                }
            }
            scoutInfo = null;
            if (!jsoDetail.isNull("scout"))
            {
                // scout is read directly as an object, not as nested JSON text like the hero keys.
                JSONObject jsonObject = jsoDetail.getJSONObject("scout");
                scoutInfo = new ReportScoutInfo(jsonObject);
            }
        }

        /// <summary>
        /// Builds a new report from an existing one for combine, and names pass through
        /// translitString again. The three lists are new List instances holding the source's
        /// entries, so combine can add and remove entries on the result without changing the
        /// source's lists. Heroes and scoutInfo are assigned by reference.
        /// </summary>
        public ReportBattle(ReportBattle rep)
        {
            id = rep.id;
            attackerId = rep.attackerId;
            defencerId = rep.defencerId;
            attackerCityId = rep.attackerCityId;
            attackerCityCoords = rep.attackerCityCoords;
            attackerCityName = CommonHelper.translitString(rep.attackerCityName);
            attackerUserName = CommonHelper.translitString(rep.attackerUserName);
            attackerUserAvatar = rep.attackerUserAvatar;
            defencerCityId = rep.defencerCityId;
            defencerCityCoords = rep.defencerCityCoords;
            defencerCityName = CommonHelper.translitString(rep.defencerCityName);
            defencerUserName = CommonHelper.translitString(rep.defencerUserName);
            defencerUserAvatar = rep.defencerUserAvatar;
            gainWood = rep.gainWood;
            gainStone = rep.gainStone;
            gainIron = rep.gainIron;
            gainFood = rep.gainFood;
            gainSilver = rep.gainSilver;
            gainEssence = rep.gainEssence;
            attackersAttack = rep.attackersAttack;
            defencersAttack = rep.defencersAttack;
            wonSide = rep.wonSide;
            attackPoints = rep.attackPoints;
            defencePoints = rep.defencePoints;
            secondaryAttackPoints = rep.secondaryAttackPoints;
            secondaryDefencePoints = rep.secondaryDefencePoints;
            approval = rep.approval;
            captured = rep.captured;
            missionType = rep.missionType;
            attackTroopsFood = rep.attackTroopsFood;
            defenceTroopsFood = rep.defenceTroopsFood;
            wasWood = rep.wasWood;
            wasStone = rep.wasStone;
            wasIron = rep.wasIron;
            wasFood = rep.wasFood;
            wasSilver = rep.wasSilver;
            wasEssence = rep.wasEssence;
            cityIsRuined = rep.cityIsRuined;
            gainGold = rep.gainGold;
            happyNewYear = rep.happyNewYear;
            attackerHeroJson = rep.attackerHeroJson;
            defencerHeroesJson = rep.defencerHeroesJson;
            attackerTroops = new List<ReportBattleTroop>();
            defencerTroops = new List<ReportBattleTroop>();
            destructions = new List<ReportBattleDestruction>();
            foreach (ReportBattleTroop attackerTroop in rep.attackerTroops)
            {
                attackerTroops.Add(attackerTroop);
            }
            foreach (ReportBattleTroop defencerTroop in rep.defencerTroops)
            {
                defencerTroops.Add(defencerTroop);
            }
            foreach (ReportBattleDestruction destruction in rep.destructions)
            {
                destructions.Add(destruction);
            }
            scoutInfo = rep.scoutInfo;
        }

        /// <summary>
        /// Returns a new report that starts as a copy of rep1 and folds rep2 into it, leaving both
        /// arguments' lists unchanged. Gains, attack and defence points, captured, troop food and
        /// gold are summed. Ids, names, avatars, wonSide, approval, missionType, cityIsRuined,
        /// happyNewYear and the was_* values stay as rep1 had them.
        /// </summary>
        public static ReportBattle combine(ReportBattle rep1, ReportBattle rep2)
        {
            ReportBattle rep = new ReportBattle(rep1);
            rep.gainWood += rep2.gainWood;
            rep.gainStone += rep2.gainStone;
            rep.gainIron += rep2.gainIron;
            rep.gainFood += rep2.gainFood;
            rep.gainSilver += rep2.gainSilver;
            rep.gainEssence += rep2.gainEssence;
            rep.attackersAttack += rep2.attackersAttack;
            rep.defencersAttack += rep2.defencersAttack;
            rep.attackPoints += rep2.attackPoints;
            rep.defencePoints += rep2.defencePoints;
            rep.secondaryAttackPoints += rep2.secondaryAttackPoints;
            rep.secondaryDefencePoints += rep2.secondaryDefencePoints;
            rep.captured += rep2.captured;
            rep.attackTroopsFood += rep2.attackTroopsFood;
            rep.defenceTroopsFood += rep2.defenceTroopsFood;
            rep.gainGold += rep2.gainGold;
            // Troops are merged by troopId. The first matching entry in the result is removed and
            // replaced by a new entry with summed count, lost and wounded, carrying rep2's
            // battleId and battleSide. Example: rep1 has troopId 5 with 10, 2, 1 and rep2 has
            // troopId 5 with 4, 1, 0, giving one entry of 14, 3, 1 at the end of the list.
            foreach (ReportBattleTroop attackerTroop in rep2.attackerTroops)
            {
                int count = 0;
                int lost = 0;
                int wounded = 0;
                ReportBattleTroop existing = null;
                // The inner loop breaks at the first match, so only one existing entry per troopId
                // is folded in.
                foreach (ReportBattleTroop troop in rep.attackerTroops)
                {
                    if (troop.troopId != attackerTroop.troopId)
                    {
                        continue;
                    }
                    count += troop.troopCount;
                    lost += troop.troopLost;
                    wounded += troop.troopWounded;
                    existing = troop;
                    break;
                }
                // When nothing matched, existing is null and Remove returns false without changing
                // the list. The rep2 troop is then added with its own numbers.
                rep.attackerTroops.Remove(existing);
                count += attackerTroop.troopCount;
                lost += attackerTroop.troopLost;
                wounded += attackerTroop.troopWounded;
                // A fresh troop is built instead of editing the matched one, so the troop objects
                // that rep1's lists also reference keep their values.
                rep.attackerTroops.Add(new ReportBattleTroop(attackerTroop.battleId, attackerTroop.battleSide, attackerTroop.troopId, count, lost, wounded));
            }
            // Defender troops go through the same merge-by-troopId steps as the attacker loop
            // above.
            foreach (ReportBattleTroop defencerTroop in rep2.defencerTroops)
            {
                int count = 0;
                int lost = 0;
                int wounded = 0;
                ReportBattleTroop existing = null;
                foreach (ReportBattleTroop troop in rep.defencerTroops)
                {
                    if (troop.troopId != defencerTroop.troopId)
                    {
                        continue;
                    }
                    count += troop.troopCount;
                    lost += troop.troopLost;
                    wounded += troop.troopWounded;
                    existing = troop;
                    break;
                }
                rep.defencerTroops.Remove(existing);
                count += defencerTroop.troopCount;
                lost += defencerTroop.troopLost;
                wounded += defencerTroop.troopWounded;
                rep.defencerTroops.Add(new ReportBattleTroop(defencerTroop.battleId, defencerTroop.battleSide, defencerTroop.troopId, count, lost, wounded));
            }
            // Destructions are merged by buildingType so the entry spans both reports. newLevel
            // always comes from rep2, and previousLevel comes from the matched entry when there is
            // one. Example: rep1 records building type 3 going from level 5 to 4 and rep2 records
            // 4 to 2, so the merged entry reads 5 to 2.
            foreach (ReportBattleDestruction destruction in rep2.destructions)
            {
                int previousLevel = 0;
                int newLevel = 0;
                ReportBattleDestruction destroy = null;
                foreach (ReportBattleDestruction destr in rep.destructions)
                {
                    if (destr.buildingType != destruction.buildingType)
                    {
                        continue;
                    }
                    // previousLevel starts at 0, so this addition simply takes the matched entry's
                    // level.
                    previousLevel += destr.previousLevel;
                    destroy = destr;
                    break;
                }
                rep.destructions.Remove(destroy);
                // When no entry matched, previousLevel is still 0 and is replaced by rep2's own
                // previous level.
                previousLevel = destroy != null ? previousLevel : destruction.previousLevel;
                newLevel = destruction.newLevel;
                rep.destructions.Add(new ReportBattleDestruction(destruction.battleId, destruction.buildingType, previousLevel, newLevel));
            }
            return rep;
        }

        /// <summary>
        /// Writes one tag and value pair per call through Log.i and changes no state. It covers
        /// only a subset of the fields.
        /// </summary>
        public virtual void printSelf()
        {
            Log.i("ReportBattle", "--- printSelf() ---");
            Log.i("id", Convert.ToString(id));
            Log.i("attackerCityId", Convert.ToString(attackerCityId));
            Log.i("defencerCityId", Convert.ToString(defencerCityId));
            Log.i("gainWood", Convert.ToString(gainWood));
            Log.i("gainStone", Convert.ToString(gainStone));
            Log.i("gainIron", Convert.ToString(gainIron));
            Log.i("gainFood", Convert.ToString(gainFood));
            Log.i("gainEssence", Convert.ToString(gainEssence));
            Log.i("attackersAttack", Convert.ToString(attackersAttack));
            Log.i("defencersAttack", Convert.ToString(defencersAttack));
            Log.i("wonSide", Convert.ToString(wonSide));
            Log.i("attackPoints", Convert.ToString(attackPoints));
            Log.i("defencePoints", Convert.ToString(defencePoints));
            Log.i("secondaryAttackPoints", Convert.ToString(secondaryAttackPoints));
            Log.i("secondaryDefencePoints", Convert.ToString(secondaryDefencePoints));
            Log.i("approval", Convert.ToString(approval));
            Log.i("captured", Convert.ToString(captured));
            Log.i("missionType", Convert.ToString(missionType));
            Log.i("attackTroopsFood", Convert.ToString(attackTroopsFood));
            Log.i("defenceTroopsFood", Convert.ToString(defenceTroopsFood));
            Log.i("wasWood", Convert.ToString(wasWood));
            Log.i("wasStone", Convert.ToString(wasStone));
            Log.i("wasIron", Convert.ToString(wasIron));
            Log.i("wasFood", Convert.ToString(wasFood));
            Log.i("cityIsRuined", Convert.ToString(cityIsRuined));
            Log.i("gainGold", Convert.ToString(gainGold));
            Log.i("happyNewYear", Convert.ToString(happyNewYear));
            // Hero details are logged only when the hero was present in the report, since both
            // hero fields can be null.
            if (attackerHeroJson != null)
            {
                Log.i("attackerHeroJson.health", Convert.ToString(attackerHeroJson.health));
                Log.i("attackerHeroJson.heroClass", Convert.ToString(attackerHeroJson.heroClass));
                Log.i("attackerHeroJson.heroType", Convert.ToString(attackerHeroJson.heroType));
                Log.i("attackerHeroJson.level", Convert.ToString(attackerHeroJson.level));
            }
            if (defencerHeroesJson != null)
            {
                Log.i("defencerHeroesJson.health", Convert.ToString(defencerHeroesJson.health));
                Log.i("defencerHeroesJson.heroClass", Convert.ToString(defencerHeroesJson.heroClass));
                Log.i("defencerHeroesJson.heroType", Convert.ToString(defencerHeroesJson.heroType));
                Log.i("defencerHeroesJson.level", Convert.ToString(defencerHeroesJson.level));
            }
            // Logs the list size first, then each troop field by field, closed by a separator
            // line.
            Log.i("attackerTroops.size()", Convert.ToString(attackerTroops.Count));
            foreach (ReportBattleTroop troop in attackerTroops)
            {
                Log.i("attaker.battleId", Convert.ToString(troop.battleId));
                Log.i("attaker.battleSide", Convert.ToString(troop.battleSide));
                Log.i("attaker.id", Convert.ToString(troop.id));
                Log.i("attaker.troopCount", Convert.ToString(troop.troopCount));
                Log.i("attaker.troopId", Convert.ToString(troop.troopId));
                Log.i("attaker.troopLost", Convert.ToString(troop.troopLost));
                Log.i("____", "____");
            }
            Log.i("defencerTroops.size()", Convert.ToString(defencerTroops.Count));
            foreach (ReportBattleTroop troop in defencerTroops)
            {
                Log.i("defencer.battleId", Convert.ToString(troop.battleId));
                Log.i("defencer.battleSide", Convert.ToString(troop.battleSide));
                Log.i("defencer.id", Convert.ToString(troop.id));
                Log.i("defencer.troopCount", Convert.ToString(troop.troopCount));
                Log.i("defencer.troopId", Convert.ToString(troop.troopId));
                Log.i("defencer.troopLost", Convert.ToString(troop.troopLost));
                Log.i("____", "____");
            }
            Log.i("destructions.size()", Convert.ToString(destructions.Count));
            // Each destruction is logged with its building type and its previous and new level,
            // followed by a separator line.
            foreach (ReportBattleDestruction destr in destructions)
            {
                Log.i("defencer.battleId", Convert.ToString(destr.battleId));
                Log.i("defencer.buildingType", Convert.ToString(destr.buildingType));
                Log.i("defencer.id", Convert.ToString(destr.id));
                Log.i("defencer.newLevel", Convert.ToString(destr.newLevel));
                Log.i("defencer.previousLevel", Convert.ToString(destr.previousLevel));
                Log.i("____", "____");
            }
        }
    }
}
