/*
 * Keeps background-music and sound-effect volume in static fields backed by PlayerPrefsManager.
 * The first read of either property loads both values, with 1 as the fallback when nothing is
 * stored. Setting a different value updates the cache, asks SoundManager to reload volumes and
 * then stores the new value.
 */
using UnityEngine;
using Eagle;
using Eagle.UI;

public class VolumeManager {
 
    private const PlayerPrefsManager.AppKey BGMVolumeKey = PlayerPrefsManager.AppKey.BGMVolue;
    private const PlayerPrefsManager.AppKey SEVolumeKey = PlayerPrefsManager.AppKey.SEVolume;

    static private float BGMVolume = 1f;
    static private float SEVolume = 1f;
    private static bool loaded = false;

    /// <summary>
    /// Loads both volumes at once, so reading BGM also makes SE current and the other way round.
    /// </summary>
    static private void Load() {
        loaded = true;
        BGMVolume = PlayerPrefsManager.GetFloat(BGMVolumeKey, 1f);
        SEVolume = PlayerPrefsManager.GetFloat(SEVolumeKey, 1f);
    }

    static public float BGM {
        get {
            if (!loaded) {
                Load();
            }
            return BGMVolume;
        }
        set {
            // This is an exact float comparison, so assigning the current value does nothing:
            // there is no reload and no write.
            if (BGMVolume != value) {
                BGMVolume = value;
                SoundManager.Instance.ReloadVolume();
                PlayerPrefsManager.SetFloat(BGMVolumeKey, value);
            }
        }
    }
    
    static public float SE {
        get {
            if (!loaded) {
                Load();
            }
            return SEVolume;
        }
        set {
            if (SEVolume != value) {
                SEVolume = value;
                SoundManager.Instance.ReloadVolume();
                PlayerPrefsManager.SetFloat(SEVolumeKey, value);
            }
        }
    }
}
