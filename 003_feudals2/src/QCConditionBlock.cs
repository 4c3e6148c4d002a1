namespace feudals2
{
	using System.Collections.Generic;
	using UnityEngine;

	/// <summary>
	/// Условие квеста: когда need выполнено (через delay секунд), вызывает свои функции (do) и проверяет зависящие от него условия.
	/// Выполненность сохраняется в PlayerPrefs. </summary>
	public class QCConditionBlock
	{
		private QCQuestBlock questBlock;
		private string name;
		private bool accomplished;

		internal int hash;
		internal QCNeed need = new QCNeed();
		internal int delay;
		// имя функции (QuestEventHandler.initFunctionList) и её аргумент
		internal List<string[]> functions = new List<string[]>();

		internal QCConditionBlock(QCQuestBlock questBlock, string name, int hash)
		{
			this.questBlock = questBlock;
			this.name = name;
			this.hash = hash;
		}

		public QCQuestBlock getQuestBlock()
		{
			return questBlock;
		}

		public string getName()
		{
			return name;
		}

		public bool isAccomplishment()
		{
			return accomplished;
		}

		public void setAccomplishmented()
		{
			if (accomplished)
			{
				return;
			}
			restore();
			PlayerPrefs.SetInt(stateKey(), 1);
			foreach (string[] f in functions)
			{
				QuestEventHandler.callFunction(f[0], f[1]);
			}
			QuestEventHandler.checkLinked(QuestEventHandler.conditionToQuestCondition, hash, null);
		}

		/// <summary>
		/// Отметить выполненным без действий (сохранённое состояние) </summary>
		internal void restore()
		{
			accomplished = true;
			EventQueue.instance().Enqueue(new DeletingConditionLink(hash, need, null));
		}

		internal void check()
		{
			if (accomplished || !need.isTrue())
			{
				return;
			}
			if (delay > 0)
			{
				EventQueue.instance().Enqueue(new DelayedAccomplishConditionEvent(delay, this));
			}
			else
			{
				setAccomplishmented();
			}
		}

		internal string stateKey()
		{
			return "quest_" + questBlock.getName() + "_" + name;
		}
	}
}
