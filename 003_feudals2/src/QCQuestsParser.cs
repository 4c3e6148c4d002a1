/*
 * Rebuilds the QuestEventHandler quest tables from a text resource. It clears them first, then for
 * each line reuses or creates the quest block and creates one condition. The condition's hash is
 * the number of conditions registered before it. Event codes and after links go into reverse maps
 * through link: event code to condition hashes, and condition hash to the conditions that depend
 * on it. An after= name resolves only against conditions of the same quest on earlier lines, so
 * line order matters.
 */
namespace feudals2
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	/// <summary>
	/// Читает файл квестов (Resources, текст). Нет файла - нет квестов. Одно условие на строку, поля через пробел:
	///   квест условие [event=тип*1000+подтип [pN(==|!=|<|<=|>|>=)значение]...]... [after=условие]... [delay=секунды] [do=функция[:аргумент]]...
	/// after - условие того же квеста выше по файлу; строки с # - комментарии. Пример:
	///   tutorial tap_farm event=1002 p5=="farm.bin" do=unblock_object:farm.bin
	///   tutorial build_science after=tap_farm event=2003 p2==1 </summary>
	public class QCQuestsParser
	{
		public static void parseFile(string fileName)
		{
			// The tables are cleared before loading, so a missing file leaves no quests at all.
			QuestEventHandler.quests.Clear();
			QuestEventHandler.conditions.Clear();
			QuestEventHandler.eventsToQuestCondition.Clear();
			QuestEventHandler.conditionToQuestCondition.Clear();

			TextAsset file = Resources.Load(fileName) as TextAsset;
			if (file == null)
			{
				Log.w("QCQuestsParser", "no quest file " + fileName);
				return;
			}
			foreach (string fileLine in file.text.Split('\n'))
			{
				string line = fileLine.Trim();
				if (line.Length == 0 || line.StartsWith("#"))
				{
					continue;
				}
				// A null separator splits on any whitespace, and RemoveEmptyEntries drops the gaps
				// between repeated spaces.
				string[] tokens = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				// Lines need at least a quest name and a condition name.
				if (tokens.Length < 2)
				{
					continue;
				}
				if (!QuestEventHandler.quests.ContainsKey(tokens[0]))
				{
					QuestEventHandler.quests.Add(tokens[0], new QCQuestBlock(tokens[0]));
				}
				QCQuestBlock quest = QuestEventHandler.quests[tokens[0]];
				// The first condition gets hash 0 and the second gets 1, since the count grows
				// only at the Add below.
				QCConditionBlock cb = new QCConditionBlock(quest, tokens[1], QuestEventHandler.conditions.Count);
				// Comparison tokens apply to the nearest event= on their left. Before any event=
				// token the code is 0.
				int eventSubEvent = 0;
				for (int i = 2; i < tokens.Length; i++)
				{
					string t = tokens[i];
					if (t.StartsWith("event="))
					{
						// A value that is not a number makes Convert.ToInt32 throw, which stops
						// the parse with the tables only partly filled.
						eventSubEvent = Convert.ToInt32(t.Substring(6));
						cb.need.getNeededEvents().Add(eventSubEvent);
						link(QuestEventHandler.eventsToQuestCondition, eventSubEvent, cb.hash);
					}
					else if (t.StartsWith("after="))
					{
						string after = t.Substring(6);
						if (quest.conditions.ContainsKey(after))
						{
							cb.need.getNeededConditions().Add(quest.conditions[after].hash);
							link(QuestEventHandler.conditionToQuestCondition, quest.conditions[after].hash, cb.hash);
						}
						else
						{
							Log.e("QCQuestsParser", "unknown condition " + after + " in: " + line);
						}
					}
					else if (t.StartsWith("delay="))
					{
						cb.delay = Convert.ToInt32(t.Substring(6));
					}
					else if (t.StartsWith("do="))
					{
						// The split happens at the first colon only. "do=a:b:c" gives function "a"
						// and argument "b:c"; without a colon the argument is null.
						string[] f = t.Substring(3).Split(new char[] { ':' }, 2);
						cb.functions.Add(new string[] { f[0], f.Length > 1 ? f[1] : null });
					}
					else
					{
						// Any other token is treated as a parameter comparison against the current
						// event code.
						QCCompare compare = QCCompare.parseCompare(eventSubEvent, t);
						if (compare != null)
						{
							cb.need.compares.Add(compare);
						}
						else
						{
							Log.e("QCQuestsParser", "bad token " + t + " in: " + line);
						}
					}
				}
				// If a condition name repeats within a quest, the later line replaces the earlier
				// one for after= lookups. Both conditions stay in the global table under their own
				// hashes.
				quest.conditions[cb.getName()] = cb;
				QuestEventHandler.conditions.Add(cb.hash, cb);
			}
		}

		/// <summary>
		/// Appends without checking for duplicates, so the same event code twice in one line links
		/// the condition twice.
		/// </summary>
		private static void link(Dictionary<int, List<int>> links, int key, int hash)
		{
			if (!links.ContainsKey(key))
			{
				links.Add(key, new List<int>());
			}
			links[key].Add(hash);
		}
	}
}
