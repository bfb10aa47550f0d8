/*
 * Controls one course button on the course map. When the button wakes, it looks up its child
 * sprites, greys the button out if the player has not unlocked the course, and for a locked course
 * shows an unlock button aimed at the course's first hole. It shows a team event flag when the
 * current event targets this course. Clicking an unlocked course registers its number under
 * SelectCourse and loads the hole selection scene that matches the game mode.
 */
using UnityEngine;
using System.Linq;
using Solleren.Eagle.Network;

public class CourseButton : MonoBehaviour
{
    [SerializeField]
    private int courseNum;

    private bool isUnlock;
    private UISprite lockLine;
    private UISprite buttonSprite;

    private GameObject flagRoot;
    private UISprite flagSprite;
    private UISprite eventIconSprite;

    /// <summary>
    /// Key under which OnSelectCourse registers the chosen course number.
    /// </summary>
    public static readonly string sharedKeySelectCourse = "SelectCourse";

    public int CourseNum
    {
        get { return courseNum; }
    }

    void Awake()
    {
        // The lock line child may be missing and is then left null; the button sprite path is used
        // without a check.
        var lockLineTransform = transform.FindChild("unlock");
        lockLine = (lockLineTransform == null) ? null : lockLineTransform.GetComponent<UISprite>();
        buttonSprite = transform.FindChild("button/sprite").GetComponent<UISprite>();

        // TeamEvent用Object のFindを行うので件数を絞る
        Transform evenRootTransform = transform.FindChild("button/Team Event Area Root");
        // Without the event area, flagRoot stays null and UpdateTeamEventFlag returns at once.
        if (evenRootTransform)
        {
            flagRoot = evenRootTransform.gameObject;
            flagSprite = evenRootTransform.FindChild("Team Event Area Flag").GetComponent<UISprite>();
            eventIconSprite = evenRootTransform.FindChild("Team Event Area Icon").GetComponent<UISprite>();            
        }

        UpdateUnlock();
        UpdateTeamEventFlag();
    }

    void UpdateUnlock()
    {
        var unlockedCourses = CharacterHoleInfo.GetUnlockedCourseCodes();
        isUnlock = unlockedCourses.Contains(courseNum);
        if (lockLine != null)
        {
            lockLine.spriteName = (isUnlock ? "unlock_1_on" : "unlock_1_off");
        }

        // Unlocked courses get full white and locked ones grey (100,100,100); the flag and icon
        // get the same tint so they match the button.
        Color32 colorTarget;

        if (isUnlock)
        {
            colorTarget = new Color32(255, 255, 255, 255);
        }
        else
        {
            colorTarget = new Color32(100, 100, 100, 255);
        }

        buttonSprite.color = colorTarget;

        if (flagSprite )
        {
            flagSprite.color = colorTarget;
        }
        if (eventIconSprite )
        {
            eventIconSprite.color = colorTarget;
        }

        // 解除ボタン
        var unlockButton = GetComponentInChildren<HoleLockButton>();
        // Only buttons with a HoleLockButton child go further: it is hidden for unlocked courses,
        // and otherwise shown and given the first hole's code.
        if (unlockButton == null)
        {
            return;
        }

        if (isUnlock)
        {
            unlockButton.gameObject.SetActive(false);
            return;
        }

        unlockButton.gameObject.SetActive(true);
        unlockButton.HoleId = GetFirstHoleId();
    }

    /// <summary>
    /// Picks this course's hole whose hole number is 1 from the master table, returning 0 when no
    /// hole matches.
    /// </summary>
    int GetFirstHoleId()
    {
        var holes = MasterDataManager.Instance.Get<HoleTable>().All();
        var q = from h in holes where h.master_course_code == courseNum && h.hole_num == 1 select h;
        var hole = q.FirstOrDefault();
        return (hole != null) ? hole.code : 0;
    }

    void OnSelectCourse()
    {
        // Locked courses ignore the click; in any mode other than single play or replay battle the
        // course is registered but no scene loads.
        if (isUnlock)
        {
            Eagle.SharedObjectManager.Register(sharedKeySelectCourse, courseNum);

            // ボタンを押したコースを記録
            if (Eagle.GameMode.IsSinglePlay)
            {
                Eagle.SceneSelector.LoadHoleSelect();
            }
            else if (Eagle.GameMode.IsReplayBattle)
            {
                Eagle.SceneSelector.LoadReplayHoleSetSelect();
            }
        }
     }   
    /// <summary>
    /// Teameven用フラグを更新する
    /// </summary>
    void UpdateTeamEventFlag()
    {
        if (!flagRoot)
        {
            return;
        }
        var data = TeamEventTable.CurrentEvent;
        // Team Eventが存在しない
        if (data == null)
        {
            return;
        }
        
        // The flag shows only when the event's target course equals this button's number; if there
        // is no event, the flag keeps its prefab state.
        bool setFlagActive = (data.CurrentTargetCourseCode == courseNum);
        flagRoot.SetActive(setFlagActive);
    }
}
