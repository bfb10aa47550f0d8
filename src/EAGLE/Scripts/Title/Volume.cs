/*
 * Drives one volume row, either BGM or SE by the serialized type, through a slider and a mute
 * button. Slider changes update the level icons, then SetVolume writes the value to VolumeManager
 * and reloads the sound manager. Muting saves the slider value in player prefs as the default and
 * drops the slider to 0. Unmuting restores that saved value, which falls back to 1.0 when none is
 * stored. isMute tells a button mute apart from the slider being dragged to 0.
 */
using System.Collections.Generic;
using Eagle;
using UnityEngine;

/// <summary>
/// サウンド音量調整クラス
/// </summary>
public class Volume : MonoBehaviour
{
    private enum Type
    {
        BGM,
        SE
    }

    readonly static Color defaultColor = new Color32(255, 255, 255, 255);
    readonly static Color grayOutColor = new Color32(102, 102, 102, 255);

    private const PlayerPrefsManager.AppKey BGMVolumeDefaultKey = PlayerPrefsManager.AppKey.BGMVolumeDefault;
    private const PlayerPrefsManager.AppKey SEVolumeDefaultKey = PlayerPrefsManager.AppKey.SEVolumeDefault;

    [SerializeField]
    UISprite muteSprite;

    [SerializeField]
    Type type;

    //音量調整用のスライダー
    [SerializeField]
    UISlider slider;

    // ミュートボタンView
    [SerializeField]
    UIButton muteImageButton;

    // ゼロ音量時の見た目UI
    [SerializeField]
    UISprite volumeZero;

    //音量用
    [SerializeField]
    private List<UISprite> volumeSprites = new List<UISprite>();

    bool isMute;

    void Awake()
    {
        // A zero volume counts as muted only while a positive default is stored, and an unset
        // default reads as 1.0.
        isMute = this.GetVolume() == 0.0f && this.GetDefaultVolume() > 0.0f;
        slider.value = this.GetVolume();
    }

    public void OnSliderChange(float value)
    {
        if (value > 0.0f)
        {
            isMute = false;
        }

        muteImageButton.isEnabled = true;

      
            muteSprite.gameObject.SetActive(value == 0);

            // The list needs at least three entries; a value of 0.6 shows the first two icons and
            // hides the third.
            volumeSprites[0].gameObject.SetActive(value > 0.1f);
            volumeSprites[1].gameObject.SetActive(value > 0.5f);
            volumeSprites[2].gameObject.SetActive(value > 0.9f);
       
        // スライダーが0になったとき
        if (isMute == false && value == 0)
        {
            this.SetDefaultVolume(value);

            // ミュートボタンをグレーアウトする
            volumeZero.color = grayOutColor;
            muteImageButton.isEnabled = false;
        }

        this.SetVolume();
    }
   
    private void OnClickMuteButton()
    {
        float currentValue = slider.value;
        // Values of 0.01 or less are treated as silent, so the click unmutes instead.
        if (currentValue > 0.01f)
        {
            this.Mute();
        }
        else
        {
            this.Unmute();
        }
    }

    private void Mute()
    {
        this.SetDefaultVolume(slider.value);
        // isMute is set before the slider drops to 0, so that change is not handled as a manual
        // drag to 0.
        isMute = true;

        // ミュートボタン表示
        volumeZero.color = defaultColor;

        slider.value = 0.0f;
    }

    private void Unmute()
    {
        slider.value = this.GetDefaultVolume();
        isMute = false;
    }

    /// <summary>
    /// 音量調整
    /// </summary>
    public void SetVolume()
    {
        float value = slider.value;
        if (this.type == Type.BGM)
        {
            VolumeManager.BGM = value;
        }
        else if (this.type == Type.SE)
        {
            VolumeManager.SE = value;
        }
        SoundManager.Instance.ReloadVolume();
    }

    private float GetVolume()
    {
        if (this.type == Type.BGM)
        {
            return VolumeManager.BGM;
        }
        return VolumeManager.SE;
    }

    private void SetDefaultVolume(float value)
    {
        if (this.type == Type.BGM)
        {
            PlayerPrefsManager.SetFloat(BGMVolumeDefaultKey, value);
        }
        else
        {
            PlayerPrefsManager.SetFloat(SEVolumeDefaultKey, value);
        }
    }

    private float GetDefaultVolume()
    {
        if (this.type == Type.BGM)
        {
            return PlayerPrefsManager.GetFloat(BGMVolumeDefaultKey, 1.0f);
        }
        return PlayerPrefsManager.GetFloat(SEVolumeDefaultKey, 1.0f);
    }

}
