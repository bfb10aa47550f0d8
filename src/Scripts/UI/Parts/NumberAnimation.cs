using UnityEngine;

/// <summary>
/// 数値のラベル。text に数値を入れると、表示中の数値からその数値まで duration 秒で数え上げて UILabel に出す
/// </summary>
[RequireComponent(typeof(UILabel))]
public class NumberAnimation : MonoBehaviour
{
    [SerializeField]
    private float duration = 0.5f;

    private UILabel label;
    private string target = string.Empty;
    private float from;
    private float to;
    private float elapsed;
    private bool playing;

    private UILabel Label
    {
        get {
            if (label == null)
            {
                label = GetComponent<UILabel>();
            }
            return label;
        }
    }

    public string text
    {
        get { return target; }
        set {
            target = value ?? string.Empty;
            int number;
            float shown;
            if (int.TryParse(target, out number) && float.TryParse(Label.text, out shown) && duration > 0f)
            {
                from = shown;
                to = number;
                elapsed = 0f;
                playing = true;
            }
            else
            {
                playing = false;
                Label.text = target;
            }
        }
    }

    void Update()
    {
        if (!playing)
        {
            return;
        }
        elapsed += Time.deltaTime;
        if (elapsed >= duration)
        {
            playing = false;
            Label.text = target;
            return;
        }
        Label.text = Mathf.RoundToInt(Mathf.Lerp(from, to, elapsed / duration)).ToString();
    }

    /// <summary> 数え上げをやめて、入れた数値をそのまま出す </summary>
    public void Reset()
    {
        playing = false;
        Label.text = target;
    }
}
