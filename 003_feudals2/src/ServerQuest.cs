/*
 * Holds a quest definition built from its protocol message: localized name, task and description,
 * resource rewards, type, completion time, priority and icon. Nested classes wrap the quest's
 * restriction and condition messages. The constructor fills neither the condition nor the
 * restriction list.
 */
namespace feudals2
{
	using System;
	using System.Collections.Generic;

	using Com.synelix.proto;

	public class ServerQuest
	{
		public  int id;
		public  string name;
		public  string task;
		public  string description;
		public  int gainWood;
		public  int gainIron;
		public  int gainFood;
		public  int gainStone;
		public  int gainMoney;
		public  int gainSilver;
		public  int type;
		public  long questTime;

		public  int priority;
		public  string icon_image;

		public  Condition condition;
		public  List<Resriction> restrictions = new List<Resriction>();

		internal ServerQuest(Com.synelix.proto.Quest p)
		{
			id = p.Id;
			name = LocalizedStrings.getString(p.Name, p.NameParam1);
			task = LocalizedStrings.getString(p.Task, p.TaskParam1);
			description = LocalizedStrings.getString(p.Content, p.ContentParam1);
			gainWood = p.GainWood;
			gainIron = p.GainIron;
			gainFood = p.GainFood;
			gainStone = p.GainStone;
			gainMoney = p.GainMoney;
			gainSilver = p.GainSilver;
			type = p.QuestTypeId;
			questTime = p.TimeToComplete;
			priority = p.Priority;
			icon_image = p.IconImage;
		}

		public class Resriction
		{

			public int id;
			public int questId;
			public int type;
			public int data;

			internal Resriction(Com.synelix.proto.QuestRestriction p)
			{
				id = p.Id;
				questId = p.QuestId;
				type = p.Type;
				data = p.Data;
			}

			/// <summary>
			/// data packs a building requirement as type * 100 + level, so 1507 gives type 15 and
			/// level 7. Unique reads the same quotient as BuildingType.
			/// </summary>
			public virtual int BuildingLevel
			{
				get
				{
					return data % 100;
				}
			}

			public virtual int BuildingType
			{
				get
				{
					return data / 100;
				}
			}

			/// <summary>
			/// The troop reading packs data as type * 100000 + count instead, so 300250 gives troop
			/// type 3 and count 250. Nothing in this class chooses between the two readings.
			/// </summary>
			public virtual int TroopType
			{
				get
				{
					return data / 100000;
				}
			}

			public virtual int TroopCount
			{
				get
				{
					return data % 100000;
				}
			}

			public virtual int Unique
			{
				get
				{
					return data / 100;
				}
			}
		}

		public class Condition
		{

			public int id;
			public int questId;
			public int conditionId;

			internal Condition(Com.synelix.proto.QuestCondition p)
			{
				id = p.Id;
				questId = p.QuestId;
				conditionId = p.ConditionId;
			}
		}
	}
}
