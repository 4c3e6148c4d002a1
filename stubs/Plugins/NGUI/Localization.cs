// Replacement of NGUI (the project's modified copy): Localization, texts by key in the chosen language, read from the
// Resources text "Localization" (CSV: KEY,English,Russian...) or else from the text named after the language (key = value a line).
// A key with no text answers itself.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class Localization
{
	static string current;
	static Dictionary<string, string> texts;

	public static string language
	{
		get { return current; }
		set
		{
			if (current == value) return;
			// Only drops the loaded texts; NGUI also broadcasts OnLocalize so shown labels
			// refresh.
			current = value;
			texts = null;
		}
	}

	public static bool Exists(string key)
	{
		return Texts().ContainsKey(key);
	}

	public static string Get(string key)
	{
		string text;
		return key != null && Texts().TryGetValue(key, out text) ? text : key;
	}

	static Dictionary<string, string> Texts()
	{
		if (texts != null) return texts;
		texts = new Dictionary<string, string>();
		TextAsset csv = Resources.Load("Localization") as TextAsset;
		if (csv != null)
		{
			List<List<string>> rows = ReadCsv(csv.text);
			int column = rows.Count > 0 ? rows[0].IndexOf(current) : -1;
			if (column < 1) column = 1;
			for (int i = 1; i < rows.Count; i++)
				if (rows[i].Count > column && rows[i][0].Length > 0)
					texts[rows[i][0]] = rows[i][column];
			return texts;
		}
		TextAsset pairs = current != null ? Resources.Load(current) as TextAsset : null;
		if (pairs != null)
		{
			foreach (string line in pairs.text.Split('\n'))
			{
				int eq = line.IndexOf('=');
				if (eq > 0 && !line.StartsWith("//"))
					texts[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim().Replace("\\n", "\n");
			}
		}
		return texts;
	}

	// Rows of fields; a field in quotes may hold commas, line breaks and doubled quotes.
	static List<List<string>> ReadCsv(string text)
	{
		List<List<string>> rows = new List<List<string>>();
		List<string> row = new List<string>();
		StringBuilder field = new StringBuilder();
		bool quoted = false;
		for (int i = 0; i < text.Length; i++)
		{
			char c = text[i];
			if (quoted)
			{
				if (c != '"') field.Append(c);
				else if (i + 1 < text.Length && text[i + 1] == '"') field.Append(text[++i]);
				else quoted = false;
			}
			else if (c == '"') quoted = true;
			else if (c == ',') { row.Add(field.ToString()); field.Length = 0; }
			else if (c == '\n') { row.Add(field.ToString()); field.Length = 0; rows.Add(row); row = new List<string>(); }
			else if (c != '\r') field.Append(c);
		}
		row.Add(field.ToString());
		rows.Add(row);
		return rows;
	}
}
