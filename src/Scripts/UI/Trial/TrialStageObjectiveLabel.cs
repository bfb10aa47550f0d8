/*
 * Hides a result icon on wake and lets ShowResult switch it on or off.
 */
using UnityEngine;

//トライアルステージの条件
//rule-class-TRIAL_STAGE-1の参照の条件表示部分
public class TrialStageObjectiveLabel : MonoBehaviour
{
    [SerializeField]
    private UISprite resultIcon;

    void Awake()
    {
        resultIcon.gameObject.SetActive(false);
    }

    void ShowResult(bool show)
    {
        resultIcon.gameObject.SetActive(show);
    }


}
