/*
 * Reads login message rows, each an NPC window code plus four pairs of a function name and an int
 * argument. There is no code check, so a row with code 0 is stored too.
 */
using System.Collections.Generic;

/// <summary>
/// Class for login message table
/// </summary>
public class LoginMessageTable : TableBase<LoginMessageTable, LOGIN_MESSAGE_DATA> {	
	void _unusedAOTHint ()
	{
		var daken = new SortedList<int, LOGIN_MESSAGE_DATA>();
		daken.Clear();		
	}
	protected override void AddData (FieldReader reader)
	{
		LOGIN_MESSAGE_DATA data = new LOGIN_MESSAGE_DATA();
		
		data.code = reader.Read_int("code");
		data.npcWindowCode = reader.Read_int("npc_window_code");
		// Columns func1–func4 and arg1–arg4 pair by number, in the same way as the fields of
		// LOGIN_MESSAGE_DATA.
		data.func1 = reader.Get("func1");
		data.func2 = reader.Get("func2");
		data.func3 = reader.Get("func3");
		data.func4 = reader.Get("func4");
		data.arg1 = reader.Read_int("arg1");
		data.arg2 = reader.Read_int("arg2");
		data.arg3 = reader.Read_int("arg3");
		data.arg4 = reader.Read_int("arg4");
		
		Add(data);
	}
}
