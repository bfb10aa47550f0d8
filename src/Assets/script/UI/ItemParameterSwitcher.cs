using UnityEngine;

/// <summary>
/// アイテムカードのパラメータ表示を一定時間ごとに切り替える(pages を順に一つずつ出す)
/// </summary>
public class ItemParameterSwitcher : MonoBehaviour
{
    [SerializeField] private GameObject[] pages = new GameObject[0];
    [SerializeField] private float interval = 2f;

    private int current;
    private float elapsed;
    private bool playing;

    public void Play()
    {
        playing = true;
        Show(0);
    }

    public void Stop()
    {
        playing = false;
        Show(0);
    }

    private void Update()
    {
        if (!playing || pages.Length == 0)
        {
            return;
        }
        elapsed += Time.deltaTime;
        if (elapsed >= interval)
        {
            Show((current + 1) % pages.Length);
        }
    }

    private void Show(int index)
    {
        current = index;
        elapsed = 0f;
        for (int i = 0; i < pages.Length; i++)
        {
            pages[i].SetActive(i == index);
        }
    }
}
