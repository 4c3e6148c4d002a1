namespace feudals2
{
	using System.Collections.Generic;

	/// <summary>
	/// Квест из файла квестов: имя и его условия </summary>
	public class QCQuestBlock
	{
		private string name;
		internal Dictionary<string, QCConditionBlock> conditions = new Dictionary<string, QCConditionBlock>();

		internal QCQuestBlock(string name)
		{
			this.name = name;
		}

		public string getName()
		{
			return name;
		}
	}
}
