using UnityEngine;

/// <summary>
/// バックキーを受けたとき target の methodName を呼ぶ (引数は AndroidBackListener)
/// </summary>
public class AndroidBackEvent : MonoBehaviour
{
	public GameObject target;

	public string methodName;
}
