/*
 * Login message row: an NPC window code and four function names, each paired with an int argument.
 */
using System;

[System.Serializable]
public class LOGIN_MESSAGE_DATA : DATA
{
	public int npcWindowCode;
	public string func1;
	public int arg1;
	public string func2;
	public int arg2;
	public string func3;
	public int arg3;
	public string func4;
	public int arg4;
}
