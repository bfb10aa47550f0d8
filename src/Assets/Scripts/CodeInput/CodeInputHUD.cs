using UnityEngine;

/// <summary>
/// コード入力画面 (招待コード・シリアルコード・合言葉)
/// </summary>
public class CodeInputHUD : MonoBehaviour
{
	public static CodeType Mode = CodeType.INVITE;
}
