/*
 * Reads master tables out of CSV text assets into a sorted store for each type. LoadData finds the
 * file, clears old rows through OnLoad, splits the text into lines and hands them to ParseLine or
 * ParseField. ParseLine passes raw cells to the line version of AddData. ParseField reads a "##"
 * header into a FieldReader and calls the FieldReader version for each data row. Subclasses store
 * rows through Add, keyed by code, and Get, All and the subclass lookups then read that
 * SortedList.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Globalization;

/// <summary>
/// Maps header names to column indexes and returns cells of the current row by name, so ReadField
/// must run before SetLine and the Get calls.
/// </summary>
public class FieldReader
{
	private string[] lineCode;
	/// <summary>
	/// Maps header cell text to a zero-based column index; an empty map means no header has been
	/// read yet.
	/// </summary>
	private Dictionary<string, int> dic = new Dictionary<string, int>();

	public bool IsValidField()
	{
		return 0 != dic.Count;
	}

	public void ReadField(string[] fieldLine)
	{
		int index = 0;
		foreach (string cell in fieldLine)
		{
			if (cell.Length != 0)
			{
				// A repeated header name makes Dictionary.Add throw ArgumentException. Empty cells
				// are skipped but still advance the index, and the first cell keeps its leading
				// "##" as part of its key.
				dic.Add(cell, index);
			}
			++index;
		}
	}

	public void SetLine(string[] _lineCode)
	{
		lineCode = _lineCode;
	}

	public string Get(string key)
	{
		int index = 0;
		if (!dic.TryGetValue(key, out index))
		{
			Debug.LogError("Table column not found! : " + key);
			// A missing column logs an error and reads as empty text, which every Read_ method
			// turns into 0, false or a default DateTime.
			return string.Empty;
		}

		// A row with fewer cells than the header throws IndexOutOfRangeException here, and
		// ParseField catches it and logs the line.
		string value = lineCode[index];
		return ReplaceESC(value);
	}

	public int Read_int(string key)
	{
		string line = Get(key);
		if (line.Length == 0) return 0;
		return int.Parse(line);
	}
	public uint Read_uint(string key)
	{
		string line = Get(key);
		if (line.Length == 0) return 0;
		return uint.Parse(line);
	}
	public short Read_short(string key)
	{
		string line = Get(key);
		if (line.Length == 0) return 0;
		return short.Parse(line);
	}
	public ushort Read_ushort(string key)
	{
		string line = Get(key);
		if (line.Length == 0) return 0;
		return ushort.Parse(line);
	}
	public float Read_float(string key)
	{
		string line = Get(key);
		if (line.Length == 0) return 0.0f;
		return float.Parse(line, CultureInfo.InvariantCulture);
	}
	public bool Read_intbool(string key)
	{
		string line = Get(key);
		if (line.Length == 0) return false;
		return int.Parse(line) != 0;
	}
	public bool Read_bool(string key)
	{
		string line = Get(key);
		if (line.Length == 0) return false;

		try
		{
			// Numeric text is read with nonzero meaning true. Any other text falls back to
			// bool.Parse after a warning, and text that is neither still throws.
			return (int.Parse(line) != 0);
		}
		catch
		{
			Debug.LogWarning("old bool format : " + key + "(" + line + ")");
			return bool.Parse(line);
		}
	}
	public DateTime Read_DateTime(string key)
	{
		string line = Get(key);
		if (line.Length == 0) return new DateTime();
		return DateTime.Parse(line);
	}

	//行の中にある\nをエスケープシーケンスに統一する。
	public string ReplaceESC(string str)
	{
		// Turns the two characters backslash and n into a real newline, so a cell can hold
		// multi-line text without breaking the line split.
		return str.Replace("\\n", "\n");
	}
}

/// <summary>
/// データベースのテーブル
/// </summary>
public class TableBase<T,R> where T: class where R: DATA
{
	/// <summary>
	/// There is one slot per closed generic type, so each table class holds its own instance.
	/// </summary>
	private static T s_instance;

	/// <summary>
	/// Rows are keyed by code, so enumeration and All() return them in ascending code order.
	/// </summary>
	protected SortedList<int, R> list = new SortedList<int, R>();
	private delegate void ReadFunction(string[] lineList);

	/// <summary>
	/// インスタンス取得
	/// </summary>
	public static T GetInstance(){ return s_instance; }
	/// <summary>
	/// インスタンス設定
	/// </summary>
	public static void SetInstance(T instance)
	{
		// A second registration is logged and ignored, so RemoveInstance must run before an
		// instance can be replaced.
		if (s_instance != null)
		{
			Debug.Log(s_instance.ToString() + " : Was created to double! Ignore.");
			return;
		}
		s_instance = instance;
	}
	/// <summary>
	/// インスタンス削除
	/// </summary>
	public static void RemoveInstance()
	{
		s_instance = null;
	}


	//派生クラスは以下を定義する
	//------------------------------
	//テーブルファイル名を取得する
	protected virtual string GetFileName(){ return typeof(T).FullName; }

	//読み込み前に呼ばれます。データのクリアなど
	protected virtual void OnLoad(){ list.Clear(); }

	//CSVの１行単位で呼ばれます。これを派生クラスで実装する
	protected virtual void AddData(string[] lineColumn, int count)
	{ Debug.LogError("[MASTER] "+typeof(T).FullName+" : AddData(Line version) is empty"); }

	/// <summary>
	/// Both AddData versions only log an error by default. A table that overrides just this one
	/// must be loaded with LoadFromField, because Load would log that error once per row.
	/// </summary>
	protected virtual void AddData(FieldReader reader)
	{ Debug.LogError("[MASTER] "+typeof(T).FullName+" : AddData(FieldReader version) is empty"); }

	/// <summary>
	/// データ追加
	/// </summary>
	/// <param name="data">Data.</param>
	protected void Add(R data)
	{
		try
		{
			// On a duplicate code SortedList.Add throws, the error is logged, and the first row
			// with that code is kept.
			list.Add(data.code, data);
		}
		catch (System.ArgumentException)
		{
			UnityEngine.Debug.LogError("[MASTER] "+typeof(T).FullName+"Code duplicate : " + data.code);
		}
	}

	/// <summary>
	/// データ取得
	/// </summary>
	/// <param name="code">Code.</param>
	public virtual R Get(int code)
	{
		R data;
		if (list.TryGetValue(code, out data))
		{
			return data;
		}
		else
		{
			UnityEngine.Debug.LogError("[MASTER] "+typeof(T).FullName+" data not found! : " + code);
			// For an unknown code the caller gets null after an error log.
			return null;
		}
	}

	/// <summary>
	/// データ取得（すべて）
	/// </summary>
	public virtual List<R> All()
	{
		var rlist = new List<R>();
		using (var enumerator = list.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				// Clone is MemberwiseClone, so a caller can reassign fields of the copy without
				// touching the table, but reference fields such as lists are still shared with the
				// stored row.
				rlist.Add((R) enumerator.Current.Value.Clone());
			}
		}
		return rlist;
	}


	/// <summary>
	/// ロード
	/// </summary>
	public virtual void Load()
	{ LoadData(GetFileName(), new ReadFunction(ParseLine)); }
	public virtual void Load(string path)
	{ LoadData(path, new ReadFunction(ParseLine)); }

	public virtual void LoadFromField(string path)
	{ LoadData(path, new ReadFunction(ParseField)); }
	public virtual void LoadFromField()
	{ LoadData(GetFileName(), new ReadFunction(ParseField)); }

	/// <summary>
	/// リストから追加ロード
	/// </summary>
	public virtual void LoadFromList(List<R> source)
	{
		// Unlike Add, a duplicate code here throws ArgumentException out of the method, and the
		// rows added before it stay in the list.
		OnLoad();
		foreach (R data in source)
		{
			list.Add(data.code, data);
		}
	}

	//マスターテーブルが読み込まれるパスを取得/変更します。（デフォルトより先頭のスラッシュは除外した状態を指定してください）
	protected virtual string DirectoryPath() { return "Assets/Table/"; }

	/// <summary>
	/// データ読み込み処理
	/// </summary>
	private void LoadData(string file_name, ReadFunction read_func)
	{
		// ファイル読み込み
		string path = DirectoryPath() + file_name + ".csv";
		// With the default DirectoryPath and GetFileName, the table class SkillTable loads
		// "Assets/Table/SkillTable.csv". If the asset is missing, the method returns before OnLoad
		// runs, so rows from an earlier load stay.
		UnityEngine.Object file = Resources.LoadAssetAtPath(path, typeof(TextAsset));
		if (file == null)
		{
			Debug.LogError("[MASTER] TableRead failed:" + ToString() + " : path : " + path);
			return;
		}
		TextAsset text = (TextAsset)UnityEngine.Object.Instantiate(file);

		if (text == null) {
			return;
		}

		///オンライン化にたいして、データをクリアするように。
		this.OnLoad();

		// ファイル読み込み
		string sText = text.text;
		//改行コードをLFに統一してから、改行コードでテキストを区切って、リストにします
		string[] lineList = sText.Replace("\r\n", "\n").Split('\n');

		// CSVの1行ごとの処理 //
		if (read_func != null)
			read_func(lineList);

	}

	private void ParseLine(string[] lineList)
	{
		// CSVの1行ごとの処理 //
		int count = 0;
		// count numbers only the rows that are passed to AddData, so blank lines and "#" lines do
		// not advance it.
		for (int lineIndex = 0; lineIndex < lineList.Length; ++lineIndex)
		{
			string line = lineList[lineIndex];

			//行が空なら次の行へ
			if (line.Length <= 0) continue;
			//行の先頭が「#」は除外性能
			if (line.StartsWith("#")) continue;

			try
			{
				// Cells are split on every comma, so a cell cannot contain a comma. An exception
				// from one row is logged with its 1-based line number, and parsing goes on with
				// the next line.
				AddData(lineList[lineIndex].Split(','), count++);
			}
			catch(Exception ex)
			{
				Debug.LogError(string.Format("File:{0}, Line:{1} [{2}]", GetFileName(), lineIndex+1, line));
				Debug.LogError(ex.Message);
			}
		}
	}

	private void ParseField(string[] lineList)
	{
		// CSVの1行ごとの処理 //
		FieldReader reader = new FieldReader();
		// Lines before the first usable "##" header are skipped. After the header, any "#" line,
		// including a further "##" line, is a comment, and every other nonblank line is data.
		for (int lineIndex = 0; lineIndex < lineList.Length; ++lineIndex)
		{
			string line = lineList[lineIndex];

			//行が空なら次の行へ
			if (line.Length <= 0) continue;

			//フィールド
			if (!reader.IsValidField() && line.StartsWith("##"))
			{
				// A header whose cells are all empty leaves the map empty, so the next "##" line
				// is tried as the header.
				reader.ReadField(lineList[lineIndex].Split(','));
			}
			//フィールドが正常に作られてないなら例外はかない(=可読用コメント行扱い)
			else if (!reader.IsValidField())
			{
				continue;
			}
			//コメント行扱い
			else if (line.StartsWith("#"))
			{
				continue;
			}
			//データ行扱い
			else
			{
				// The same reader is reused, so each row replaces the previous row's cells while
				// the header map stays.
				reader.SetLine(lineList[lineIndex].Split(','));
				try
				{
					AddData(reader);
				}
				catch(Exception ex)
				{
					Debug.LogError(string.Format("File:{0}, Line:{1} [{2}]", GetFileName(), lineIndex+1, line));
					Debug.LogError(ex.Message);
				}
			}

		}
	}

	/// <summary>
	/// These helpers take a cell's text rather than a column name, for use by the line version of
	/// AddData; empty text gives the type's default value.
	/// </summary>
	protected int Read_int(string line)
	{
		if (line.Length == 0) return 0;
		return int.Parse(line);
	}
	protected uint Read_uint(string line)
	{
		if (line.Length == 0) return 0;
		return uint.Parse(line);
	}
	protected short Read_short(string line)
	{
		if (line.Length == 0) return 0;
		return short.Parse(line);
	}
	protected ushort Read_ushort(string line)
	{
		if (line.Length == 0) return 0;
		return ushort.Parse(line);
	}
	protected float Read_float(string line)
	{
		if (line.Length == 0) return 0.0f;
		return float.Parse(line, CultureInfo.InvariantCulture);
	}
	protected bool Read_intbool(string line)
	{
		if (line.Length == 0) return false;
		return Read_int(line) != 0;
	}
	protected bool Read_bool(string line)
	{
		if (line.Length == 0) return false;
		// Only "true" or "false" text is accepted here, in any case, so "1" throws
		// FormatException, unlike FieldReader.Read_bool.
		return bool.Parse(line);
	}
	protected DateTime Read_DateTime(string line)
	{
		if (line.Length == 0) return new DateTime();
		return DateTime.Parse(line);
	}
}
