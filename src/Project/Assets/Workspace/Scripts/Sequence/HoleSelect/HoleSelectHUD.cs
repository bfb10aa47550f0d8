/*
 * Drives the hole select screen for one course, whose number is read from the shared object store
 * on wake-up. It loads the header and chat UI, works out the highest contiguous unlocked area,
 * labels the area and sets the neighbouring area icons. On start it then chooses the normal or
 * hard hole layout and its background atlas. The area panel calls back into it to toggle guide
 * icons and to move to the previous or next area, which stores the new course number and reloads
 * this same scene. It also hands objects to the tutorial state machine and sends it events.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Solleren.Eagle.Network;
using Eagle;

/// <summary>
/// ホール選択シーンのヘッダーUIの表示などを、コントロールするクラス.
/// </summary>
public class HoleSelectHUD : Eagle.UI.UIBehaviour
{
    /// <summary>
    /// Lowest area id: the left icon, the left guide and the previous-area move are all disabled at
    /// or below it.
    /// </summary>
    private const int unlockedMinAreaId = 1;
    
    [SerializeField]
    private GameObject normalHoleRoot;
    
    [SerializeField]
    private GameObject hardHoleRoot;

    [SerializeField]
    private HoleDetailDialog holeDetailDialog;

    [SerializeField]
    private UILabel areaNumberLabel;

    [SerializeField]
    private UILabel areaNameLabel;

    [SerializeField] // 矢印画像.
    private GameObject leftArrow;
    [SerializeField] // エリアアイコン.
    private GameObject leftAreaIcon;
    [SerializeField] // 矢印画像.
    private GameObject rightArrow;
    [SerializeField] // エリアアイコン.
    private GameObject rightAreaIcon;
    [SerializeField] // チームイベント.
    private GameObject teamEventIcon;
    [SerializeField] // ホールボタン.
    private GameObject hole1Button;
    [SerializeField] // ホールボタン.
    private GameObject hole2Button;

    // エリアアイコンのリスト.
    [SerializeField]
    private List<string> areaIcons = new List<string>();

    [SerializeField]
    private UnityEngine.Transform ui2dCamera;

    /// <summary>
    /// Course being shown, taken from the shared key that LoadHoleSelectScene writes before
    /// reloading the scene.
    /// </summary>
    private int courseID;

    private List<int> unlockedHoleIds;
    private int unlockedMaxAreaId;

    private int GetUnlockedMaxAreaId()
    {
        List<CharacterHoleInfo> unlockedHoleInfoList = CharacterHoleInfo.GetUnlockedHoleInfoList();

        // Counts up from area 1 while some unlocked hole belongs to the next course, so the result
        // ends the first unbroken run: unlocked holes in courses 1, 2, 3 and 5 give 3.
        int holeId = unlockedMinAreaId;
        while (unlockedHoleInfoList.Exists(info => info.GetHoleData().master_course_code == holeId + 1))
        {
            holeId++;
        }

        return holeId;
    }

    private void Awake()
    {
        TutorialManager.Instance.SetUpTutorial(null);
        TutorialManager.Instance.AttachCover(this.ui2dCamera);

        // The value under this key must be a boxed int.
        this.courseID = (int)SharedObjectManager.Get(CourseButton.sharedKeySelectCourse);
        this.unlockedHoleIds = CharacterHoleInfo.GetUnlockedHoleCodes();
        this.unlockedMaxAreaId = GetUnlockedMaxAreaId();

        this.Load2DUIObjects();
        this.InitAreaIcon();
        this.InitAreaName(this.courseID);
        
        // チームイベント関連.
        this.UpdateTeamEventUI(this.courseID);

        // The tutorial FSM exists only while a tutorial runs, and its variables are filled only
        // then.
        if (TutorialManager.Instance.Fsm != null)
        {
            this.SetFsmVariables();
        }
    }

    void Start()
    {
        this.UpdateHoleInfo();
    }

    /// <summary>
    /// 2DUIのオブジェクトを読み込む.
    /// </summary>
    private void Load2DUIObjects()
    {
        UICamera uiCamera = transform.Find("2D UI Objects").GetComponentInChildren<UICamera>() as UICamera;
        Transform camera = uiCamera.transform;

        this.LoadChildUI(camera, "UIs/HeaderUI/Header UI");
        this.LoadChildUI(camera, GuildChatUI.chatUIPath);

        // ホール詳細画面を隠しておく.
        this.holeDetailDialog.gameObject.SetActive(false);
    }

    /// <summary>
    /// FSMのゲームオブジェクトをセット.
    /// </summary>
    private void SetFsmVariables()
    {
        // Exposes the HUD, the dialog's play button and the two hole buttons to the tutorial state
        // machine under these variable names, so the names must match the FSM.
        HutongGames.PlayMaker.FsmVariables fsmVariables = TutorialManager.Instance.Fsm.FsmVariables;
        fsmVariables.GetFsmGameObject("hud").Value = this.gameObject;
        fsmVariables.GetFsmGameObject("InfoDialogPlayButton").Value = this.holeDetailDialog.PlayButton;
        fsmVariables.GetFsmGameObject("hole1button").Value = this.hole1Button;
        fsmVariables.GetFsmGameObject("hole2button").Value = this.hole2Button;
    }

    /// <summary>
    /// ハードモードが開放されているかを取得.
    /// </summary>
    /// <returns>開放されている場合はTrue.</returns>
    private bool IsHardModeUnlocked()
    {
        // 一度ハードモードの表示があった場合は解放済みとして扱う.
        if (PlayerPrefsManager.GetInt(PlayerPrefsManager.CharacterKey.HardModeAppearance) != 0)
        {
            return true;
        }

        // Otherwise hard mode counts as unlocked when any hard-category hole of this course is
        // among the character's unlocked holes. The flag checked above is not keyed by course, so
        // once it is set every course shows the hard layout.
        List<int> holeIds =
            MasterDataManager.Instance
            .Get<HoleTable>()
            .All()
            .Where((HOLE_DATA h)
                   => (h.master_course_code == this.courseID && h.category == HOLE_CATEGORY.HARD))
            .Select(h => h.code)
            .ToList();
        
        return holeIds.Exists(id => this.unlockedHoleIds.Contains(id));
    }

    /// <summary>
    /// ホール情報を設定する.
    /// </summary>
    public void UpdateHoleInfo()
    {
        // In the hard layout both the normal and hard backgrounds switch to the course's atlas,
        // whose name pads the course number to two digits (course 3 loads HoleChoiceBG03). When no
        // such resource exists they keep their current atlas.
        if (this.IsHardModeUnlocked())
        {
            this.hardHoleRoot.SetActive(true);
            this.normalHoleRoot.SetActive(false);

            // 報酬背景画像を再取得.
            GameObject atlas
                = Resources.Load(
                    string.Format("UIs/HoleSelectHUD/Atlas/HoleChoiceBG{0:D2}",
                                  this.courseID)) as GameObject;

            if (atlas != null)
            {
                // 通常.
                UITiledSprite normalBG
                    = this.hardHoleRoot.transform.FindChild("Normal Root/Area Normal Bg")
                    .GetComponent<UITiledSprite> ();
                normalBG.atlas = atlas.GetComponent<UIAtlas> ();

                // ハード.
                UITiledSprite hardBG
                    = this.hardHoleRoot.transform.FindChild("Hard Root/Area Hard Bg")
                    .GetComponent<UITiledSprite> ();
                hardBG.atlas = atlas.GetComponent<UIAtlas> ();
            }

            // Runs after the layout switch, so the first-time tweens play on the now active hard
            // root.
            this.BeginHardModeAppearance();

            return;
        }

        this.hardHoleRoot.SetActive(false);
        this.normalHoleRoot.SetActive(true);

        UITiledSprite normalOnlyBG
            = this.normalHoleRoot.transform.FindChild("Area Bg")
            .GetComponent<UITiledSprite>();

        // 報酬背景画像を再取得.
        GameObject prefab
            = Resources.Load(
                string.Format("UIs/HoleSelectHUD/Atlas/HoleChoiceBG{0:D2}",
                              this.courseID)) as GameObject;

        // The normal-only layout uses the same per-course atlas lookup for its single background.
        if (prefab != null)
        {
            normalOnlyBG.atlas = prefab.GetComponent<UIAtlas>();
        }
    }

    private void BeginHardModeAppearance()
    {
        // On the first time only, sets the flag that IsHardModeUnlocked also reads. It then
        // enables the TweenPosition on each direct child of the hard root that has one, so the
        // appearance animation plays just once.
        if (PlayerPrefsManager.GetInt(PlayerPrefsManager.CharacterKey.HardModeAppearance) == 0)
        {
            PlayerPrefsManager.SetInt(PlayerPrefsManager.CharacterKey.HardModeAppearance, 1);

            foreach (Transform child in this.hardHoleRoot.transform)
            {
                TweenPosition tween = child.GetComponent<TweenPosition>();
                if (!tween)
                {
                    continue;
                }

                tween.enabled = true;
            }
        }
    }

    /// <summary>
    /// リターンボタンを押した時の処理.
    /// </summary>
    private void OnPressReturnButton()
    {
        //ホール詳細ダイアログが表示されている場合は、ダイアログを閉じるだけ.
        if (this.holeDetailDialog.gameObject.activeSelf)
        {
            this.holeDetailDialog.gameObject.SetActive(false);
            return;
        }
        //ホール解放情報ダイアログの場合は、表示を閉じるだけ.
        if (HoleUnlockInformationDialog.IsOpened)
        {
            HoleUnlockInformationDialog.Close();
            return;
        }

		// 区域選択へ.
		SceneSelector.LoadCourseSelect();
    }

    /// <summary>
    /// ホールボタンを押した時の処理.
    /// </summary>
    /// <param name="holeInfo">Hole info.</param>
    private void OnHoleButtonClick(CharacterHoleInfo holeInfo)
    {
        // Clicks are ignored while the detail dialog is already open.
        if (this.holeDetailDialog.gameObject.activeSelf)
        {
            return;
        }
        // The scale tween is reset before activation so the opening animation starts over each
        // time. The tutorial is then told that the dialog opened.
        this.holeDetailDialog.ResetTweenScale();
        this.holeDetailDialog.gameObject.SetActive(true);
        this.holeDetailDialog.SetHoleInformation(holeInfo);

        TutorialManager.Instance.SendEvent("OPEN HOLE INFO DIALOG", false);
    }
    
    private string GetAreaIcon(int courseId)
    {
        // Course ids are 1-based: course 3 reads areaIcons[2]. An id past the list gives an empty
        // name, which disables the sprite in InitAreaIcon.
        int index = courseId - 1;
        return index < areaIcons.Count ? areaIcons[index] : string.Empty;
    }

    /// <summary>
    /// エリアアイコンの表示を更新する.
    /// </summary>
    private void InitAreaIcon()
    {
        // 左.
        if (this.courseID <= unlockedMinAreaId)
        {
            this.leftAreaIcon.SetActive(false);
        }
        else
        {
            string areaIcon = GetAreaIcon(this.courseID - 1);
            UISprite sprite =
                this.leftAreaIcon.transform.FindChild("Area Left Icon").GetComponent<UISprite>();
            sprite.enabled = (!string.IsNullOrEmpty(areaIcon));
            sprite.spriteName = areaIcon;
        }
        
        // 右.
        if (this.courseID >= this.unlockedMaxAreaId)
        {
            this.rightAreaIcon.SetActive(false);
        }
        else
        {
            string areaIcon = GetAreaIcon(this.courseID + 1);
            UISprite sprite =
                this.rightAreaIcon.transform.FindChild("Area Right Icon").GetComponent<UISprite>();
            sprite.enabled = (!string.IsNullOrEmpty(areaIcon));
            sprite.spriteName = areaIcon;
        }
    }
    
    public void LoadPrevHoleSelectScene()
    {
        if (this.courseID <= unlockedMinAreaId)
        {
            return;
        }

        // Called by the area panel after a drag past the left end; it does nothing on the first
        // area.
        this.LoadHoleSelectScene(this.courseID - 1);
    }
    
    public void LoadNextHoleSelectScene()
    {
        if (this.courseID >= this.unlockedMaxAreaId)
        {
            return;
        }

        this.LoadHoleSelectScene(this.courseID + 1);
    }

    /// <summary>
    /// 指定したコースのホール選択シーンを読み込む.
    /// </summary>
    /// <param name="courseNum">読み込むコースナンバー.</param>
    private void LoadHoleSelectScene(int courseNum)
    {
        // The neighbouring course must also be in the unlocked course codes. Its number is then
        // stored under the shared key and the hole select scene reloads, so the next Awake reads
        // it.
        if (!CharacterHoleInfo.GetUnlockedCourseCodes().Contains(courseNum))
        {
            return;
        }

        SharedObjectManager.Register(CourseButton.sharedKeySelectCourse, courseNum);
        Eagle.SceneSelector.LoadHoleSelect();
    }

    /// <summary>
    /// ガイドアイコンのオンオフ.
    /// </summary>
    /// <param name="isLeftGuideIconActive">If set to <c>true</c> is left active.</param>
    /// <param name="isRightGuideIconActive">If set to <c>true</c> is right active.</param>
    public void SetActiveGuideIcon(bool isLeftGuideIconActive, bool isRightGuideIconActive)
    {
        // Each side shows either its area icon or its arrow, never both. At the first or last
        // unlocked area the icon is then forced off, so that side shows nothing while the guide is
        // active and only the arrow otherwise.
        leftAreaIcon.SetActive(isLeftGuideIconActive);
        leftArrow.SetActive(!isLeftGuideIconActive);
        rightAreaIcon.SetActive(isRightGuideIconActive);
        rightArrow.SetActive(!isRightGuideIconActive);
        
        // コースIDが最大値以上の場合は右のエリアアイコンを無効にする.
        if (this.courseID >= this.unlockedMaxAreaId)
        {
            this.rightAreaIcon.SetActive(false);
        }
        // コースIDの最低値.
        if (this.courseID <= unlockedMinAreaId)
        {
            this.leftAreaIcon.SetActive(false);
        }
    }

    /// <summary>
    /// エリア番号とエリア名を設定する.
    /// </summary>
    ///	<param name="courseID">コースID</param>
    private void InitAreaName(int courseID)
    {
        COURSE_DATA course = MasterDataManager.Instance.Get<CourseTable>().Get(courseID);
        this.areaNumberLabel.text = string.Format("區域{0}", courseID);
        this.areaNameLabel.text = course.name;
    }
    
    private void UpdateTeamEventUI(int courseCode)
    {
        TEAM_EVENT_DATA teamEvent = TeamEventTable.CurrentEvent;
        // With no current team event the icon keeps its scene state. Otherwise it shows only when
        // this course is the event's current target.
        if(teamEvent == null)
        {
            return;
        }
        bool active = (teamEvent.CurrentTargetCourseCode == courseCode);
        teamEventIcon.SetActive(active);
    }
}
