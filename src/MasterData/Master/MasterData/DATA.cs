using System;

/// <summary>
/// テーブルのデータベース部分
/// </summary>
public class DATA: ICloneable
{
	public int code;

	/// <summary>
	/// このデータのコピー生成
	/// </summary>
	/// <returns></returns>
	public object Clone()
	{
		// This is a shallow copy, so list fields stay shared with the original.
		return this.MemberwiseClone();
	}
}
