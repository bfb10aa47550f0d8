using UnityEngine;

/// <summary>
/// 音を鳴らす係。BGM と SE の音量を VolumeManager (PlayerPrefs に保存した値) から読み込む
/// </summary>
public class SoundManager : MonoBehaviour
{
	private static SoundManager instance;

	public static SoundManager Instance
	{
		get
		{
			if (instance == null)
			{
				var go = new GameObject("SoundManager");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<SoundManager>();
				instance.ReloadVolume();
			}
			return instance;
		}
	}

	public float BGMVolume { get; private set; }

	public float SEVolume { get; private set; }

	/// <summary>音量を設定から読み直す</summary>
	public void ReloadVolume()
	{
		BGMVolume = VolumeManager.BGM;
		SEVolume = VolumeManager.SE;
	}
}
