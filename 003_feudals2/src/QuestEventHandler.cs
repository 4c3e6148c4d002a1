namespace feudals2
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	/// <summary>
	/// Обработка событий квестов: событие проверяет условия, которые его ждут (eventsToQuestCondition),
	/// выполненное условие - условия, которые ждут его (conditionToQuestCondition). Ключи и значения - коды событий и хэши условий. </summary>
	public class QuestEventHandler
	{
		public static Dictionary<int, List<int>> eventsToQuestCondition = new Dictionary<int, List<int>>();
		public static Dictionary<int, List<int>> conditionToQuestCondition = new Dictionary<int, List<int>>();

		internal static Dictionary<int, QCConditionBlock> conditions = new Dictionary<int, QCConditionBlock>();
		internal static Dictionary<string, QCQuestBlock> quests = new Dictionary<string, QCQuestBlock>();

		private static Dictionary<string, Action<string>> functions = new Dictionary<string, Action<string>>();
		private static QuestEvent firstQuestEvent;

		/// <summary>
		/// Функции, которые условия квестов вызывают (do=имя:аргумент) </summary>
		public static void initFunctionList()
		{
			functions.Clear();
			// проверить квест сервера с id arg (ответ - событие EVENT_TYPE_COMPLETE)
			functions.Add("check_quest", arg => { GameState.serverQuestToCheck.Add(Convert.ToInt32(arg)); PostHelper.getUserQuests(); });
			functions.Add("finish_tutorial", arg => { GameState.tutorialFinish = 1; PostHelper.setTutorialFinish(); });
			// объект карты (имя bin), который нельзя трогать, пока не пройден туториал
			functions.Add("block_object", arg => GameState.blockedObjects.Add(arg));
			functions.Add("unblock_object", arg => GameState.blockedObjects.Remove(arg));
		}

		internal static void callFunction(string name, string arg)
		{
			if (functions.ContainsKey(name))
			{
				functions[name](arg);
			}
			else
			{
				Log.e("QuestEventHandler", "unknown quest function " + name);
			}
		}

		public static QuestEvent getFirstQuestEvent()
		{
			return firstQuestEvent;
		}

		public static QCConditionBlock getConditionByName(string questName, string conditionName)
		{
			if (questName != null && quests.ContainsKey(questName) && quests[questName].conditions.ContainsKey(conditionName))
			{
				return quests[questName].conditions[conditionName];
			}
			return null;
		}

		public static void handleEvent(QuestEvent e)
		{
			if (e == null)
			{
				return;
			}
			checkLinked(eventsToQuestCondition, e.getEventSubEvent(), e);
			checkLinked(eventsToQuestCondition, e.getEventType() * 1000, e);
		}

		/// <summary>
		/// Проверить условия links[key] при событии e </summary>
		internal static void checkLinked(Dictionary<int, List<int>> links, int key, QuestEvent e)
		{
			if (!links.ContainsKey(key))
			{
				return;
			}
			QuestEvent previous = firstQuestEvent;
			firstQuestEvent = e;
			foreach (int hash in new List<int>(links[key]))
			{
				try
				{
					conditions[hash].check();
				}
				catch (Exception ex)
				{
					Log.e("QuestEventHandler", "quest condition " + conditions[hash].getName(), ex);
				}
			}
			firstQuestEvent = previous;
		}

		/// <summary>
		/// Сохранённые выполненные условия (PlayerPrefs) </summary>
		public static void updateQuestsStates()
		{
			foreach (QCConditionBlock cb in conditions.Values)
			{
				if (PlayerPrefs.GetInt(cb.stateKey()) == 1)
				{
					cb.restore();
				}
			}
		}

		/// <summary>
		/// Условия, которым не нужно событие </summary>
		public static void checkAllAccomplishment()
		{
			foreach (QCConditionBlock cb in new List<QCConditionBlock>(conditions.Values))
			{
				cb.check();
			}
		}
	}
}
