/*
 * Parses the quiz table in the text asset Config/MyMath into MathTable, keyed by question id, and
 * answers lookups of single fields. Inst splits the text on carriage returns into rows and each
 * row on commas into cells, then SaveTableData turns every row after the header into a MultiMath
 * entry.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 数学题系统管理器
/// </summary>
public class MyMathMgr : MonoBehaviour
{
	private string[][] _array;

	private int _id;
	private string _title;
	private string _options_a;
	private string _options_b;
	private string _options_c;
    private string _answer;

    public struct MultiMath
	{
		public int id;
		public string title;
		public string options_a;
		public string options_b;
		public string options_c;
        public string answer;
	}

	public Dictionary<int, MultiMath> MathTable = new Dictionary<int, MultiMath>();

	public void Inst()
	{
		var v = Resources.Load("Config/MyMath") as TextAsset;
		Debug.Assert(v != null);
		string[] m = v.text.Split('\r');
		_array = new string[m.Length][];

		for(int i=0; i<m.Length; i++)
		{
			// Every comma splits a cell, so no field can hold one.
			_array[i] = m[i].Split(',');
		}
		SaveTableData(_array);
	}

	void SaveTableData(string[][] m_array)
	{
		if(m_array.Length == 0)
		{
			return;
		}

		int nRow = m_array.Length;
		// The header row sets how many cells each row is read for: 0 id, 1 title, 2 to 4 options,
		// 5 answer.
		int nCol = m_array[0].Length;
		// 从第1行开始, 第0行为列名
		for(int i=1; i<nRow; i++)
		{
			MultiMath m = new MultiMath();
			for(int j=0; j<nCol; j++)
			{
				if(j == 0)
				{
					string sId = m_array[i][j];
					// Removes the line feed left at the start of each row by CRLF line endings.
					sId = sId.Replace("\n", "");
					_id = int.Parse(sId);
				}
				if (j == 1)
				{
					_title = m_array[i][j];
				}
				if (j == 2)
				{
					_options_a = m_array[i][j];
				}
				if (j == 3)
				{
					_options_b = m_array[i][j];
				}
				if (j == 4)
				{
					_options_c = m_array[i][j];
				}
				if (j == 5)
				{
					_answer = m_array[i][j];
				}
				m.id = _id;
				m.title = _title;
				m.options_a = _options_a;
				m.options_b = _options_b;
				m.options_c = _options_c;
				m.answer = _answer;
            }
			// A repeated id makes Dictionary.Add throw.
			MathTable.Add(_id, m);
		}

	}

	/// <summary>
	/// 获取数学题内容
	/// </summary>
	public string GetMathTitle(int id, int column)
	{
		if(MathTable.ContainsKey(id))
		{
            // Columns 1 to 5 follow the file order; e.g. (7, 9) gives "0000", and an absent id 999
            // gives "999".
            if (column == 1)
            {
                return MathTable[id].title;
            }
            else if (column == 2)
            {
                return MathTable[id].options_a;
            }
            else if (column == 3)
            {
                return MathTable[id].options_b;
            }
            else if (column == 4)
            {
                return MathTable[id].options_c;
            }
            else if (column == 5)
            {
                return MathTable[id].answer;
            }
            else
            {
                return "0000";
            }
        }
		else
		{
			return id.ToString();
		}
	}


}
