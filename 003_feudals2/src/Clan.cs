/*
 * Holds one clan's state, parsed from JSON objects, together with nested record types for its
 * members, opponents, news, invites, ministry activations, help resources and list entries. Each
 * JSON constructor copies a field only when its key is present and non-null; otherwise the field
 * keeps a default, which is 0 or null unless a constructor sets -1 or false. The main Clan
 * constructor also reads the clan's union sciences and achievements through the GameState lookup
 * tables, and it puts timed events on the shared EventQueue for activations and for research in
 * progress. The methods that follow keep activeUnionScience and the per-science event dictionaries
 * in step, answer resource-sufficiency and status questions from the stored clan stocks, and
 * search or edit the members list.
 */
namespace feudals2 {
    using System.Collections.Generic;
    using System;

    /// <summary>
    /// Public fields are filled by the constructors and read directly by callers; nothing here
    /// guards them beyond what each method does. Collections with initializers start empty, but
    /// opponents, news and achievements start as null and are only assigned if a caller or the
    /// achievements branch sets them.
    /// </summary>
    public class Clan {
        public  int id;
        public  string name;
        public  long creationTime;
        public int leaderId;
        public string leaderName;
        public  string description;
        public  int points;
        public  string notice;
        public int attackPoints;
        public int defencePoints;
        public int plunderPoints;
        public int totalPopulation;
        public  int memberCount;
        public  int powerPoints;
        public int level;
        public int clanPoints;
        public int realTotalPopulation;
        /// <summary>
        /// Set to -1 by the JSON constructor when "citadel_id" is missing or null; the (id, name)
        /// constructor leaves it at 0.
        /// </summary>
        public int clanHallId;
        public int rating;
        public int tax;

        /// <summary>
        /// Clan resource stocks are floats because the JSON constructor reads them with getDouble
        /// and narrows them; the resourceEnough methods compare against these values.
        /// </summary>
        public float clanWood;
        public float clanIron;
        public float clanStone;
        public float clanFood;
        public float clanEssence;
        public float clanGold;
        public float clanSilver;

        public int avatar;
        public bool privateJoin;
        public int productivityCooldown;
        public int productivityUnionscience;
        public int productivityUnionactive;

        public string newText;
        public int tmpId;
        public int newRole;

        /// <summary>
        /// The member lookups, the post and ministry searches, and exclude all scan this list in
        /// order. None of them reads or updates dictMembers.
        /// </summary>
        public  List<Member> members = new List<Member>();
		public  Dictionary<int, Member> dictMembers = new Dictionary<int, Member>();
		public  Dictionary<int, MemberCallHelpRes> dictMemberCallHelpRes = new Dictionary<int, MemberCallHelpRes>();
        public List<Opponent> opponents;
        public List<News> news;
        public  List<ClanInvite> clanInvites = new List<ClanInvite>();
        public  Dictionary<int, MinistryActivate> ministryActivate = new Dictionary<int, MinistryActivate>();
        public List<Achievement> achievements; 

        public List<UnionScience> unionScience = new List<UnionScience>();
        /// <summary>
        /// Maps each activated science to its (start, finish) pair. getUnionScienceStatus tests a
        /// science's key here before any other check.
        /// </summary>
        public Dictionary<UnionScience, Pair<long?, long?>> activeUnionScience = new Dictionary<UnionScience, Pair<long?, long?>>();
        /// <summary>
        /// Only one science is tracked as in progress: the JSON constructor takes just the first
        /// queue entry. Its type replaces the clan's own entry for that type in
        /// ClanUnionSienceList.
        /// </summary>
        public UnionScience progressUnionScience;
        public long progressStartTime;
        public long progressFinishTime;

        /// <summary>
        /// These three maps are keyed by science and hold the GameEvent objects that were put on
        /// EventQueue, so the event for a science can be found later. They are filled by
        /// activateUnionScience and cooldownUnionScience and cleared by disactivateUnionScience and
        /// finishCooldownUnionScience.
        /// </summary>
        public Dictionary<UnionScience, GameEvent> unionScienceResearchEvents = new Dictionary<UnionScience, GameEvent>();
        public Dictionary<UnionScience, GameEvent> unionScienceActivateEvents = new Dictionary<UnionScience, GameEvent>();
        public Dictionary<UnionScience, GameEvent> unionScienceCoolDownEvents = new Dictionary<UnionScience, GameEvent>();

        public Dictionary<int, List<Army>> attacksFromClan = new Dictionary<int, List<Army>>();
        public Dictionary<int, List<Army>> attacksToClan = new Dictionary<int, List<Army>>();
		public Dictionary<int, List<Army>> clanAttacks = new Dictionary<int, List<Army>>();

		public Dictionary<int, List<Army>> attacksToClanhall = new Dictionary<int, List<Army>>();

        /// <summary>
        /// Builds a bare clan with only id and transliterated name; Opponent uses it for clans
        /// known just by summary fields.
        /// </summary>
        public Clan(int id, string name)
        {
            this.id = id;
            this.name = CommonHelper.translitString(name);
        }

        /// <summary>
        /// Copies scalar fields first, then union sciences, the research queue and achievements.
        /// The science section calls activateUnionScience, which needs the event dictionaries from
        /// the field initializers and a fresh activeUnionScience, so that reset must come before
        /// the loop.
        /// </summary>
        public Clan(JSONObject jsonClan)
        {
            if (!jsonClan.isNull("id"))
                id = jsonClan.getInt("id");

            if (!jsonClan.isNull("name"))
                name = CommonHelper.translitString(jsonClan.getString("name"));

            if (!jsonClan.isNull("leader"))
                leaderId = jsonClan.getInt("leader");

            if (!jsonClan.isNull("leader_name"))
                leaderName = CommonHelper.translitString(jsonClan.getString("leader_name"));

            if (!jsonClan.isNull("level"))
                level = jsonClan.getInt("level");

            if (!jsonClan.isNull("attack_points"))
                attackPoints = jsonClan.getInt("attack_points");

            if (!jsonClan.isNull("defence_points"))
                defencePoints = jsonClan.getInt("defence_points");

            if (!jsonClan.isNull("plunder_points"))
                plunderPoints = jsonClan.getInt("plunder_points");

            if (!jsonClan.isNull("clan_points"))
                clanPoints = jsonClan.getInt("clan_points");

            if (!jsonClan.isNull("member_count"))
                memberCount = jsonClan.getInt("member_count");

            if (!jsonClan.isNull("population"))
                totalPopulation = jsonClan.getInt("population");

            if (!jsonClan.isNull("real_population"))
                realTotalPopulation = jsonClan.getInt("real_population");

            // getInt is used here, so the value is read as a 32-bit int and then widened into the
            // long field.
            if (!jsonClan.isNull("creation_time"))
                creationTime = jsonClan.getInt("creation_time");

            if (!jsonClan.isNull("citadel_id")) {
                clanHallId = jsonClan.getInt("citadel_id");
            } else {
                clanHallId = -1;
            }

            if (!jsonClan.isNull("description"))
                description = jsonClan.getString("description");

            if (!jsonClan.isNull("notice"))
                notice = jsonClan.getString("notice");

            if (!jsonClan.isNull("rating"))
                rating = jsonClan.getInt("rating");

            if (!jsonClan.isNull("tax"))
                tax = jsonClan.getInt("tax");

            if (!jsonClan.isNull("clan_wood"))
                clanWood = (float)jsonClan.getDouble("clan_wood");

            if (!jsonClan.isNull("clan_iron"))
                clanIron = (float)jsonClan.getDouble("clan_iron");

            if (!jsonClan.isNull("clan_stone"))
                clanStone = (float)jsonClan.getDouble("clan_stone");

            if (!jsonClan.isNull("clan_food"))
                clanFood = (float)jsonClan.getDouble("clan_food");

            if (!jsonClan.isNull("clan_silver"))
                clanSilver = (float)jsonClan.getDouble("clan_silver");

            if (!jsonClan.isNull("clan_essence"))
                clanEssence = (float)jsonClan.getDouble("clan_essence");

            if (!jsonClan.isNull("clan_gold"))
                clanGold = (float)jsonClan.getDouble("clan_gold");

            if (!jsonClan.isNull("avatar"))
                avatar = jsonClan.getInt("avatar");

            if (!jsonClan.isNull("power_points"))
                powerPoints = jsonClan.getInt("power_points");

            // Only the value 1 marks the clan as private; 0 or any other number leaves privateJoin
            // false.
            if (!jsonClan.isNull("private"))
                privateJoin = jsonClan.getInt("private") == 1;

            if (!jsonClan.isNull("productivity_cooldown"))
                productivityCooldown = jsonClan.getInt("productivity_cooldown");

            if (!jsonClan.isNull("productivity_unionscience"))
                productivityUnionscience = jsonClan.getInt("productivity_unionscience");

            if (!jsonClan.isNull("productivity_unionactive"))
                productivityUnionactive = jsonClan.getInt("productivity_unionactive");

            //unionscience
            unionScience = new List<UnionScience>();
            // Dictionary.Add throws on a duplicate key. If the array lists the same science twice
            // with activate_type 1, the second activateUnionScience call throws inside this
            // constructor.
            activeUnionScience = new Dictionary<UnionScience, Pair<long?, long?>>();

            if (jsonClan.has("unionsciece")) {
                JSONArray unionnscienceArray = jsonClan.getJSONArray("unionsciece");
                for (int i = 0; i < unionnscienceArray.length(); ++i) {
                    JSONObject one = unionnscienceArray.getJSONObject(i);
                    int scienceId = one.getInt("unionscience_id");
                    // Every listed science is added to unionScience, whether or not it also
                    // carries activation data.
                    UnionScience science = GameState.unionScience[scienceId];
                    unionScience.Add(science);

                    if (!one.isNull("activate_type")) {
                        int type = one.getInt("activate_type");
                        long startTime = one.getLong("start_time");
                        long finishTime = one.getLong("finish_time");

                        // Only type 1 registers an activation and enqueues an event. Type 2 and
                        // any other value leave the science merely known, so getUnionScienceStatus
                        // reports 3 for it.
                        switch (type) {
                            case 1:
                                {
                                    activateUnionScience(science, startTime, finishTime);
                                    break;
                                }
                            case 2:
                                {
                                    break;
                                }
                        }
                    }
                }
            }
            if (jsonClan.has("unionsciece_queue")) {
                JSONArray queueArray = jsonClan.getJSONArray("unionsciece_queue");
                // An empty queue array leaves progressUnionScience null and enqueues nothing. When
                // the array has several entries, only index 0 is used.
                if (queueArray.length() > 0) {
                    JSONObject one = queueArray.getJSONObject(0);
                    int scienceId = one.getInt("unionscience_id");
                    progressUnionScience = GameState.unionScience[scienceId];
                    progressStartTime = one.getLong("start_time");
                    progressFinishTime = one.getLong("finish_time");
                    // The research event goes straight onto EventQueue and is not stored in any of
                    // the per-science event dictionaries.
                    GameEvent cityEvent = new BuildUnionScienceEvent(this.id, progressUnionScience.id, progressStartTime, progressFinishTime);

                    EventQueue.instance().Enqueue(cityEvent);
                }
            }

            if (jsonClan.has("achievements")) {
                List<Achievement> achievements_ = new List<Achievement>();
                JSONArray achievementsArray = jsonClan.getJSONArray("achievements");
                for (int i = 0; i < achievementsArray.length(); i++) {
                    JSONObject one = achievementsArray.getJSONObject(i);
                    int achievementId = one.getInt("achievement_id");
                    // An id that resolves to null is skipped, so the resulting list can be shorter
                    // than the JSON array.
                    Achievement achievment = GameState.achievementClan[achievementId];
                    if (achievment != null) {
                        if (one.has("achievement_progress")) {
                            // Progress is written onto the object taken from
                            // GameState.achievementClan; the list then holds that same reference.
                            achievment.progress = one.getInt("achievement_progress");
                        }
                        achievements_.Add(achievment);
                    }
                }
                // Assigned only when the "achievements" key exists; if the key is absent,
                // achievements stays null.
                achievements = achievements_;
            }
        }

        /// <summary>
        /// Records the (start, finish) pair, enqueues an ActivateUnionScienceEvent, and remembers
        /// that event under the science. The first Add throws if the science is already active, and
        /// in that case nothing is enqueued. Call disactivateUnionScience before activating the
        /// same science again.
        /// </summary>
        public virtual void activateUnionScience(UnionScience unionScience, long startTime, long finishTime) {
            var time = new Pair<long?, long?>(startTime, finishTime);
            activeUnionScience.Add(unionScience, time);

            GameEvent cityEvent = new ActivateUnionScienceEvent(this.id, unionScience.id, startTime, finishTime);
            EventQueue.instance().Enqueue(cityEvent);
            unionScienceActivateEvents.Add(unionScience, cityEvent);
        }

        /// <summary>
        /// Removes the science from both maps. Remove on a missing key returns false rather than
        /// throwing, so repeated calls are harmless. The event that was already enqueued stays on
        /// EventQueue.
        /// </summary>
        public virtual void disactivateUnionScience(UnionScience unionScience) {
            activeUnionScience.Remove(unionScience);
            unionScienceActivateEvents.Remove(unionScience);
        }

        /// <summary>
        /// Enqueues a CooldownUnionScienceEvent and then stores it. The event is already on
        /// EventQueue when the Add throws for a science that already has a cooldown entry.
        /// finishCooldownUnionScience clears the entry.
        /// </summary>
        public virtual void cooldownUnionScience(UnionScience unionScience, long startTime, long finishTime) {
            var time = new Pair<long?, long?>(startTime, finishTime);
            GameEvent cityEvent = new CooldownUnionScienceEvent(this.id, unionScience.id, startTime, finishTime);
            EventQueue.instance().Enqueue(cityEvent);
            unionScienceCoolDownEvents.Add(unionScience, cityEvent);
        }

        /// <summary>
        /// Passes 0 for both times, so the cooldown event is created with start and finish both 0.
        /// </summary>
        public virtual void cooldownUnionScience(UnionScience s) {
            cooldownUnionScience(s, 0, 0);
        }

        public virtual void finishCooldownUnionScience(UnionScience unionScience) {
            unionScienceCoolDownEvents.Remove(unionScience);
        }

        /// <summary>
        /// Returns a new list holding the same members in their current order; no sort is applied.
        /// Callers can reorder or edit the copy without changing members itself.
        /// </summary>
        public virtual List<Clan.Member> SortedMembersByRole {
            get {
                var newMembers = new List<Member>(members);
                return newMembers;
            }
        }

        /// <summary>
        /// Scans every member without stopping early, so if several share a userId the last one
        /// wins. Returns null when none matches.
        /// </summary>
        public virtual Clan.Member getMemberByUserId(int id) {
            Clan.Member result = null;
            foreach (Clan.Member member in members) {
                if (member.userId == id) {
                    result = member;
                }
            }
            return result;
        }

        /// <summary>
        /// Yields one science per type in the GameState catalogue, using each level-1 entry as the
        /// anchor for its type. The result is the clan's highest known level of that type, or the
        /// in-progress science if one exists for that type, or else the level-1 catalogue entry.
        /// For example, if the clan knows type 5 at levels 3 and 2 and has type 5 level 4 in
        /// progress, the result for type 5 is the level-4 science. With nothing known or in
        /// progress, the result is the level-1 entry.
        /// </summary>
        public virtual List<UnionScience> ClanUnionSienceList {
            get {
                List<UnionScience> resultList = new List<UnionScience>();

                foreach (UnionScience s in GameState.unionScience.Values) {
                    if (s.level != 1) {
                        continue;
                    }
                    UnionScience thisScience = s;
                    int type = s.type;

                    bool sciencceInClan = false;
                    foreach (UnionScience clanScience in unionScience) {
                        if (clanScience.type == type) {
                            sciencceInClan = true;
                            // With <=, equal levels let the later clan entry replace the current
                            // pick. A lower level never replaces a higher one: for the levels [3,
                            // 2], the pick goes 1 to 3 and then stays at 3.
                            if (thisScience.level <= clanScience.level) {
                                thisScience = clanScience;
                            }
                        }
                    }
                    // Research in progress always overrides the pick for its type, even if the
                    // clan already holds a higher level of that type.
                    if (progressUnionScience != null && progressUnionScience.type == type) {
                        sciencceInClan = true;
                        thisScience = progressUnionScience;
                    }
                    resultList.Add(thisScience);
                }

                return resultList;
            }
        }

        /// <summary>
        /// Checks only food, iron, stone and wood; silver, essence and gold are not considered.
        /// Each cost must be at most the stock. For example, costFood 100 against clanFood 100
        /// passes, while clanFood 99.5 fails the whole check.
        /// </summary>
        public virtual bool resourceEnoughResearchUScience(UnionScience science) {
            bool enough = true;

            if (science.costFood > clanFood) 
                enough = false;

            if (science.costIron > clanIron) 
                enough = false;

            if (science.costStone > clanStone) 
                enough = false;

            if (science.costWood > clanWood) 
                enough = false;

            return enough;
        }

        /// <summary>
        /// Activation depends only on essence; an equal amount counts as enough.
        /// </summary>
        public virtual bool resourceEnoughActivateUScience(UnionScience science) {
            return science.activateEssence <= clanEssence;
        }

        /// <summary>
        /// A null count returns false instead of being treated as zero. Equal amounts pass, so 50
        /// against a stock of 50 is enough. The same rule holds for the iron, stone and wood
        /// variants below.
        /// </summary>
        public virtual bool resourceEnoughFood(int? count) {
            return count != null && clanFood >= count.Value;
        }

        public virtual bool resourceEnoughIron(int? count) {
            return count != null && clanIron >= count.Value;
        }

        public virtual bool resourceEnoughStone(int? count) {
            return count != null && clanStone >= count.Value;
        }

        public virtual bool resourceEnoughWood(int? count) {
            return count != null && clanWood >= count.Value;
        }

        /// <summary>
        /// Status codes in order of precedence: 4 if the science is active, 2 if research in
        /// progress has the same type, 3 if the science is in unionScience, and 1 otherwise. The
        /// in-progress test compares types, so any level of that type reports 2 while research
        /// runs. An active science reports 4 even when it is also known or of the in-progress type.
        /// </summary>
        public virtual int getUnionScienceStatus(UnionScience science) {
            // ContainsKey and Contains rely on UnionScience equality, which for a class without
            // overrides means the same instance as the one stored from GameState.unionScience.
            if (activeUnionScience.ContainsKey(science) == true) {
                return 4;
            }

            if (progressUnionScience != null && progressUnionScience.type == science.type) {
                return 2;
            }

            if (unionScience.Contains(science) == true) {
                return 3;
            }

            return 1;
        }

        /// <summary>
        /// True only when the member's masterId equals the current user's id. It reads
        /// GameState.currentUser, which must be set before this is called.
        /// </summary>
        public virtual bool checkRemoveFromSquad(Clan.Member member) {
            if (member.masterId == GameState.currentUser.id)
                return true;

            return false;
        }

        /// <summary>
        /// List.Remove drops only the first matching entry. Members whose masterId pointed at the
        /// removed user then get masterId 0, so no member keeps a master outside the list.
        /// </summary>
        public virtual void exclude(Clan.Member member) {
            this.members.Remove(member);

            foreach (Clan.Member m in this.members) {
                if (m.masterId == member.userId)
                    m.masterId = 0;
            }
        }

        /// <summary>
        /// Returns the first member holding the post, or null. If several members share a post,
        /// only the earliest in the list is found.
        /// </summary>
        public Member returnClanMemberByPost(int post) {
            foreach (Clan.Member member in this.members) {
                if (member.post == post) {
                    return member;
                }
            }
            return null;
        }

        /// <summary>
        /// Maps the building type to a ClanPost through GameState.dicClanPost, then returns the
        /// first member with that post's id. Returns null if the type has no mapping or no member
        /// holds the post.
        /// </summary>
        public Member getMinistrByMinistryType(int buildingType) {
            ClanPost p;
            if (GameState.dicClanPost.TryGetValue(buildingType, out p)) {
                int ministryPostId = p.id;
                foreach (Clan.Member member in this.members) {
                    if (member.post == ministryPostId)
                        return member;
                }
            }

            return null;
        }

		/// <summary>
		/// Built either from a member JSON object or from an invite. The JSON path sets the send_,
		/// get_ and battle counters to -1 when their keys are absent, so a missing value can be
		/// told apart from a real 0. The invite path leaves those counters at 0.
		/// </summary>
		public class Member {

            public int userId;
            public int clanId;
            public string userName;
            public long lastActivity;
            public int rang;
            public  int post;
            public int battleRole;
            public int masterId;
            public int population;
            public int capitalId;
            public string capitalName;
            public long capitalCellCoord;
            public int userRatingAttack;
            public int userRatingDefence;
            public bool isOnline;

            public int sendFood;
            public int sendIron;
            public int sendWood;
            public int sendSilver;
            public int sendStone;
            public int sendEssence;
            public int sendCrystal;
            public int getFood;
            public int getIron;
            public int getWood;
            public int getSilver;
            public int getStone;
            public int getEssence;
            public int getCrystal;
            public long entry_time;
            public int sendSpeedUp;
            public int getSpeedUp;
            public int sendDefence;
            public int getDefence;

            public int maxBattlePoint;
            public int bonus;

            public int clan_attack;
            public int battlePoints;

            /// <summary>
            /// Identity, rank, post, role, population, capital and rating fields default to 0 or
            /// null when missing. The counter fields below default to -1 instead.
            /// </summary>
            public Member(JSONObject jsoMember) {
                if (!jsoMember.isNull("user_id"))
                    userId = jsoMember.getInt("user_id");

                if (!jsoMember.isNull("clan_id"))
                    clanId = jsoMember.getInt("clan_id");

                if (!jsoMember.isNull("user_name"))
                    userName = CommonHelper.translitString(jsoMember.getString("user_name"));

                if (!jsoMember.isNull("rang"))
                    rang = jsoMember.getInt("rang");

                if (!jsoMember.isNull("post"))
                    post = jsoMember.getInt("post");

                if (!jsoMember.isNull("battle_role"))
                    battleRole = jsoMember.getInt("battle_role");

                if (!jsoMember.isNull("master"))
                    masterId = jsoMember.getInt("master");

                if (!jsoMember.isNull("population"))
                    population = jsoMember.getInt("population");

                if (!jsoMember.isNull("capital_id"))
                    capitalId = jsoMember.getInt("capital_id");

                if (!jsoMember.isNull("capital_name")) {
                    // The name is trimmed before transliteration, so leading and trailing spaces
                    // from the JSON are dropped.
                    this.capitalName = CommonHelper.translitString(jsoMember.getString("capital_name").Trim());
                }

                // Read with getInt and widened into the long field, so only 32-bit coordinates
                // come through intact.
                if (!jsoMember.isNull("capital_coord"))
                    capitalCellCoord = jsoMember.getInt("capital_coord");

                if (!jsoMember.isNull("user_rating_attack"))
                    userRatingAttack = jsoMember.getInt("user_rating_attack");

                if (!jsoMember.isNull("user_rating_defence"))
                    userRatingDefence = jsoMember.getInt("user_rating_defence");

                // Only the value 1 counts as online; a missing key or any other number gives
                // false.
                if (!jsoMember.isNull("online")) {
                    isOnline = jsoMember.getInt("online") == 1;
                } else {
                    isOnline = false;
                }

                if (!jsoMember.isNull("send_food")) {
                    sendFood = jsoMember.getInt("send_food");
                } else {
                    sendFood = -1;
                }

                if (!jsoMember.isNull("send_stone")) {
                    sendStone = jsoMember.getInt("send_stone");
                } else {
                    sendStone = -1;
                }

                if (!jsoMember.isNull("send_wood")) {
                    sendWood = jsoMember.getInt("send_wood");
                } else {
                    sendWood = -1;
                }

                if (!jsoMember.isNull("send_iron")) {
                    sendIron = jsoMember.getInt("send_iron");
                } else {
                    sendIron = -1;
                }

                if (!jsoMember.isNull("send_silver")) {
                    sendSilver = jsoMember.getInt("send_silver");
                } else {
                    sendSilver = -1;
                }

                if (!jsoMember.isNull("send_essence")) {
                    sendEssence = jsoMember.getInt("send_essence");
                } else {
                    sendEssence = -1;
                }

                if (!jsoMember.isNull("send_crystal")) {
                    sendCrystal = jsoMember.getInt("send_crystal");
                } else {
                    sendCrystal = -1;
                }



                if (!jsoMember.isNull("get_food")) {
                    getFood = jsoMember.getInt("get_food");
                } else {
                    getFood = -1;
                }

                if (!jsoMember.isNull("get_stone")) {
                    getStone = jsoMember.getInt("get_stone");
                } else {
                    getStone = -1;
                }

                if (!jsoMember.isNull("get_wood")) {
                    getWood = jsoMember.getInt("get_wood");
                } else {
                    getWood = -1;
                }

                if (!jsoMember.isNull("get_iron")) {
                    getIron = jsoMember.getInt("get_iron");
                } else {
                    getIron = -1;
                }

                if (!jsoMember.isNull("get_silver")) {
                    getSilver = jsoMember.getInt("get_silver");
                } else {
                    getSilver = -1;
                }

                if (!jsoMember.isNull("get_essence")) {
                    getEssence = jsoMember.getInt("get_essence");
                } else {
                    getEssence = -1;
                }

                if (!jsoMember.isNull("get_crystal")) {
                    getCrystal = jsoMember.getInt("get_crystal");
                } else {
                    getCrystal = -1;
                }



                if (!jsoMember.isNull("max_battle_points")) {
                    maxBattlePoint = jsoMember.getInt("max_battle_points");
                } else {
                    maxBattlePoint = -1;
                }

                if (!jsoMember.isNull("bonus")) {
                    bonus = jsoMember.getInt("bonus");
                } else {
                    bonus = -1;
                }

                if (!jsoMember.isNull("entry_time")) {
                    // Like the other counters in this block, entry_time is set to -1 when absent;
                    // it is read as a 32-bit int.
                    entry_time = jsoMember.getInt("entry_time");
                } else {
                    entry_time = -1;
                }

                if (!jsoMember.isNull("clan_attack")) {
                    clan_attack = jsoMember.getInt("clan_attack");
                } else {
                    clan_attack = -1;
                }

                if (!jsoMember.isNull("send_defence")) {
                    sendDefence = jsoMember.getInt("send_defence");
                } else {
                    sendDefence = -1;
                }

                if (!jsoMember.isNull("battle_points")) {
                    battlePoints = jsoMember.getInt("battle_points");
                } else {
                    battlePoints = -1;
                }

                if (!jsoMember.isNull("get_defence")) {
                    getDefence = jsoMember.getInt("get_defence");
                } else {
                    getDefence = -1;
                }

                if (!jsoMember.isNull("send_speed_up")) {
                    sendSpeedUp = jsoMember.getInt("send_speed_up");
                } else {
                    sendSpeedUp = -1;
                }

                if (!jsoMember.isNull("get_speed_up")) {
                    getSpeedUp = jsoMember.getInt("get_speed_up");
                } else {
                    getSpeedUp = -1;
                }
            }

            /// <summary>
            /// Builds a provisional member from an invite. rang is set to -1, and clanId, post and
            /// masterId stay 0.
            /// </summary>
            public Member(ClanInvite invite) {

                this.userId = invite.inviteUserId;
                this.userName = CommonHelper.translitString(invite.inviteUserName);
                this.rang = -1;
                this.population = invite.inviteUserPopulation;
                this.userRatingAttack = invite.inviteUserAttackRating;
                this.userRatingDefence = invite.inviteUserDefenceRating;
                this.isOnline = invite.inviteUserOnline;


                // Picks battleRole from the two ratings: attack 100 against defence 250 gives 1,
                // and equal ratings or a higher attack give 2.
                if (invite.inviteUserAttackRating < invite.inviteUserDefenceRating) {
                    battleRole = 1;
                } else {
                    battleRole = 2;
                }
            }
        }

        /// <summary>
        /// Builds a Clan object only when both opponent_clan_id and name are present; otherwise
        /// clan stays null while clanId and relationship may still be set.
        /// </summary>
        public class Opponent {
            public  int clanId;
            public  int relationship;
            public  Clan clan; 

            public Opponent(JSONObject jsoOpponent) {
                if (!jsoOpponent.isNull("opponent_clan_id"))
                    this.clanId = jsoOpponent.getInt("opponent_clan_id");

                if (!jsoOpponent.isNull("relationship"))
                    this.relationship = jsoOpponent.getInt("relationship");

                if (!jsoOpponent.isNull("opponent_clan_id") && !jsoOpponent.isNull("name")) {
                    this.clan = new Clan(jsoOpponent.getInt("opponent_clan_id"), jsoOpponent.getString("name"));

                    if (!jsoOpponent.isNull("level"))
                        this.clan.level = jsoOpponent.getInt("level");

                    if (!jsoOpponent.isNull("attack_points"))
                        this.clan.attackPoints = jsoOpponent.getInt("attack_points");

                    // These opponent keys are "real_total_population" and "leader_id", unlike
                    // "real_population" and "leader" in Clan's JSON constructor.
                    if (!jsoOpponent.isNull("real_total_population")) {
                        this.clan.realTotalPopulation = jsoOpponent.getInt("real_total_population");
                    }

                    if (!jsoOpponent.isNull("member_count"))
                        this.clan.memberCount = jsoOpponent.getInt("member_count");

                    if (!jsoOpponent.isNull("leader_id"))
                        this.clan.leaderId = jsoOpponent.getInt("leader_id");

                    // leaderName is stored as given here, without the transliteration that Clan's
                    // JSON constructor applies.
                    if (!jsoOpponent.isNull("leader_name"))
                        this.clan.leaderName = jsoOpponent.getString("leader_name");
                }
            }
        }

        /// <summary>
        /// text is never null after either constructor: a missing value or a null argument becomes
        /// string.Empty.
        /// </summary>
        public class News {
            public int newsId;
            public int clanId;
            public long newsTime;
            public string text;

            public News(JSONObject jsoNews) {
                if (!jsoNews.isNull("id"))
                    this.newsId = jsoNews.getInt("id");

                if (!jsoNews.isNull("clan_id"))
                    this.clanId = jsoNews.getInt("clan_id");

                // Read with getInt and widened into the long newsTime.
                if (!jsoNews.isNull("time"))
                    this.newsTime = jsoNews.getInt("time");

                if (!jsoNews.isNull("news"))
                    this.text = jsoNews.getString("news");
                else
                    text = string.Empty;
            }

            public News(int id, int clanId, long time, string news) {
                this.newsId = id;
                this.clanId = clanId;
                this.newsTime = time;
                this.text = news;

                if (text == null) {
                    text = string.Empty;
                }
            }

        }

        public class ClanInvite {
            public int inviteId;
            public int inviteUserId;
            public string inviteUserName;
            public int inviteUserAttackRating;
            public int inviteUserDefenceRating;
            public int inviteUserPopulation;
            public bool inviteUserOnline;
            public long inviteTime;
            public long inviteType;

            public ClanInvite(JSONObject jsoInvite) {
                if (!jsoInvite.isNull("id"))
                    this.inviteId = jsoInvite.getInt("id");

                if (!jsoInvite.isNull("user_id"))
                    this.inviteUserId = jsoInvite.getInt("user_id");

                if (!jsoInvite.isNull("invite_type"))
                    this.inviteType = jsoInvite.getInt("invite_type");

                if (!jsoInvite.isNull("user_rating_attack"))
                    this.inviteUserAttackRating = jsoInvite.getInt("user_rating_attack");

                if (!jsoInvite.isNull("user_rating_defence"))
                    this.inviteUserDefenceRating = jsoInvite.getInt("user_rating_defence");

                if (!jsoInvite.isNull("population"))
                    this.inviteUserPopulation = jsoInvite.getInt("population");

                // The isNull check short-circuits, so getInt is only called when the key holds a
                // value; a missing key or any value other than 1 gives false.
                if (!jsoInvite.isNull("online") && jsoInvite.getInt("online") == 1)
                    this.inviteUserOnline = true;
                else
                    this.inviteUserOnline = false;

                if (!jsoInvite.isNull("user_name"))
                    this.inviteUserName = CommonHelper.translitString(jsoInvite.getString("user_name"));

                // Scaled by 1000, so 120 becomes 120000; no other time field in this file is
                // scaled.
                if (!jsoInvite.isNull("time"))
                    this.inviteTime = jsoInvite.getLong("time") * 1000;
            }
        }

        public class MinistryActivate {
            public int id;
            public int ministryType;
            public long startTime;
            public long finishTime;

            /// <summary>
            /// Reads object_type as ministryType and the "made" and "expire" keys as start and
            /// finish times, each with getInt widened to long.
            /// </summary>
            public MinistryActivate(JSONObject jsoInvite) {
                if (!jsoInvite.isNull("id"))
                    this.id = jsoInvite.getInt("id");

                if (!jsoInvite.isNull("object_type"))
                    this.ministryType = jsoInvite.getInt("object_type");

                if (!jsoInvite.isNull("made"))
                    this.startTime = jsoInvite.getInt("made");

                if (!jsoInvite.isNull("expire"))
                    this.finishTime = jsoInvite.getInt("expire");
            }
        }

		/// <summary>
		/// Resource amounts tied to one user; any missing key leaves its field at 0.
		/// </summary>
		public class MemberCallHelpRes {
			public int userId;
			public int wood;
			public int stone;
			public int food;
			public int iron;
            public int silver;
			
			public MemberCallHelpRes(JSONObject memberCallHelp) {
				if (!memberCallHelp.isNull("user_id")) {
					this.userId = memberCallHelp.getInt("user_id");
				}
				if (!memberCallHelp.isNull("wood")) {
					this.wood = memberCallHelp.getInt("wood");
				}
				if (!memberCallHelp.isNull("stone")) {
					this.stone = memberCallHelp.getInt("stone");
				}
				if (!memberCallHelp.isNull("food")) {
					this.food = memberCallHelp.getInt("food");
				}
				if (!memberCallHelp.isNull("iron")) {
					this.iron = memberCallHelp.getInt("iron");
				}
                if (!memberCallHelp.isNull("silver")) {
                    this.silver = memberCallHelp.getInt("silver");
                }
			}
		}

        /// <summary>
        /// A summary row for a clan listing. clanPoints is read with getLong, and privacy keeps the
        /// raw "private" integer rather than converting it to a bool as Clan does.
        /// </summary>
        public class ClanInList {
            public long clanPoints;
            public string clanName;
            public string clanLeaderName;
            public int privacy;
            public int clanid;
            public int clanLeadId;

            public ClanInList(JSONObject jsonClanInList) {
                if (!jsonClanInList.isNull("private")) {
                    this.privacy = jsonClanInList.getInt("private");
                }
                if (!jsonClanInList.isNull("clanlead_name")) {
                    this.clanLeaderName = CommonHelper.translitString(jsonClanInList.getString("clanlead_name"));
                }
                if (!jsonClanInList.isNull("clan_name")) {
                    this.clanName = CommonHelper.translitString(jsonClanInList.getString("clan_name"));
                }
                if (!jsonClanInList.isNull("clan_points")) {
                    this.clanPoints = jsonClanInList.getLong("clan_points");
                }
                if (!jsonClanInList.isNull("clan_id")) {
                    this.clanid = jsonClanInList.getInt("clan_id");
                }
                if (!jsonClanInList.isNull("clanlead_id")) {
                    this.clanLeadId = jsonClanInList.getInt("clanlead_id");
                }

            }


        }


    }
}
