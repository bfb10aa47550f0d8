/*
 * Builds a horizontally scrolling row of skill buttons for the current player and tracks which
 * button sits in the centre. ShowSkillTable rebuilds the buttons from the player's usable skills,
 * springs the panel to the player's current skill, and sets each button's size and transparency.
 * When a centring move ends, OnCenteredFinish stores the centred button, enlarges it, updates the
 * information panel and raises onChangeSkillSelect. After each rebuild, the first entry of
 * receivers is the fixed no-skill button. OnClickTableButton hands the centred skill to the course
 * controller.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SkillTableUI : MonoBehaviour {
    [Tooltip("スキルテーブルのボタンのプレハブ")]
    [SerializeField]
    private GameObject skillButtonPrefab;

    private GolfCourseController controller;

    private GolfPlayer player;

    // 中央になったスキルボタンを判断するのに必要
    private UICenterOnChild centerChild;

    /// <summary>
    /// Receiver of the button found in the centre last; it stays null until the first centring
    /// finishes, and until then SelectSkill returns SkillInfo.Empty.
    /// </summary>
    private SkillSelectReceiver lastCenter;

    // UITableとUIScrollViewはインスペクタでつけれないので探す
    private UIScrollView table;

    private UIGrid grid;

    private SpringPanel spring;

    private SkillInfomationPanel infomationPanel;

    // 基本情報
    // スキルのボタンの拡大率
    private Vector3 defaultScale = Vector3.one;

    public event Action<SkillInfo> onChangeSkillSelect;

    /// <summary>
    /// 現在選択しているスキルを返します。nullの場合もあります。
    /// </summary>
    public SkillInfo SelectSkill {
        get {
            return lastCenter == null ? SkillInfo.Empty : lastCenter.Skill;
        }
    }

    // スキルテーブルのボタンのレシーバの配列
    // 先頭のボタンは何もスキルを選ばないボタン
    private List<SkillSelectReceiver> receivers = new List<SkillSelectReceiver>();

    // Use this for initialization
    void Awake () {
        // The controller is looked up by the scene object name "Controller".
        controller = GameObject.Find( "Controller" ).GetComponent<GolfCourseController>();
        centerChild = transform.GetComponentInChildren<UICenterOnChild>();
        table = transform.GetComponentInChildren<UIScrollView>();
        table.dampenStrength = 4.5f;
        grid = transform.GetComponentInChildren<UIGrid>();
        infomationPanel= transform.GetComponentInChildren<SkillInfomationPanel>();
        // The no-skill button is part of the prefab hierarchy at this path and is kept across
        // rebuilds, unlike the generated buttons.
        emptySkill = transform.FindChild( "SkillTableRoot/Table/UIGrid/Skill Table Button" ).GetComponent<SkillSelectReceiver>();
        // Centring done by UICenterOnChild ends in the same handler as the spring started by
        // CenteringButton.
        centerChild.onFinished = OnCenteredFinish;
        infomationPanel.gameObject.SetActive( false );

        // The activate button is handed to the tutorial state machine only when one is running.
        if( TutorialManager.Instance.Fsm != null ) {
            SetFsmVariables();
        }
    }

    private void SetFsmVariables() {
        var vars = TutorialManager.Instance.Fsm.FsmVariables;
        vars.GetFsmGameObject( "activateButton" ).Value = infomationPanel.activateButton.gameObject;
    }

    private void ResetSkillButtonTable() {
        foreach( var r in receivers ) {
            // Generated buttons are detached before Destroy because Unity removes them only at the
            // end of the frame, and grid.Reposition later in this method would otherwise still lay
            // them out.
            if( r != emptySkill ) {
                r.transform.parent = null;
                Destroy( r.gameObject );
            }
        }
        receivers.Clear();
        receivers.Add( emptySkill );
        // Numbering starts at 1 so that selectIndex matches the button's position in receivers,
        // where index 0 is the no-skill button; UpdateScale depends on this match.
        int i = 1;
        foreach( var kv in player.UseableSkillList ) {
            GameObject g = NGUITools.AddChild(grid.gameObject, skillButtonPrefab);
            SkillSelectReceiver r = g.GetComponent<SkillSelectReceiver>();
            r.selectIndex = i++;
            r.SetSkillInfo( kv );
            receivers.Add( r );
        }
        AdjustMomentumAmount( receivers.Count );
        grid.Reposition();
    }

    void Start() {
        spring = transform.GetComponentInChildren<SpringPanel>();
        emptySkill.SetSkillInfo( SkillInfo.Empty );
    }

    /// <summary>
    /// Resets every button to defaultScale and enlarges only the one at index by 1.2; an index
    /// outside the list leaves all buttons at normal size.
    /// </summary>
    private void UpdateScale( int index ) {
        for( int i = 0, n = receivers.Count; i < n; i++ ) {
            var scale = defaultScale;
            if( i == index ) {
                scale *= 1.2f;
            }
            receivers[ i ].transform.localScale = scale;
        }
    }

    private void UpdateAlpha() {
        foreach( var r in receivers ) {
            if( r.Skill == null ) {
                continue;
            }
            // Skills the player cannot use right now stay visible, but their panel drops to alpha
            // 0.25; a receiver whose Skill is null is skipped.
            r.GetComponent<UIPanel>().alpha = player.CanUseSkill( r.Skill ) ? 1 : disableSkillAlpha;
        }
    }

    public void StopScroll() {
        // Raises the spring strength far above the 13 that CenteringButton uses, so a running
        // spring settles sooner.
        spring.strength = 100;
    }

    public bool IsScroll() {
        return spring != null && spring.enabled;
    }

    public void ShowSkillTable( GolfPlayer player ) {
        // The player must be stored before ResetSkillButtonTable and UpdateAlpha run, because both
        // read it.
        this.player = player;
        ResetSkillButtonTable();
        var s = this.player.UseSkill;
        // If there is no current skill, or its code matches no button, the no-skill button at
        // index 0 is centred.
        int index = s == null ? 0 :  GetIndexFromSkillCode( s.Code );
        infomationPanel.gameObject.SetActive( false );
        CenteringButton( index );
        UpdateScale( index );
        UpdateAlpha();
    }

    private void UpdateInfomationPanel() {
        var skill = lastCenter.Skill;
        // Start sets emptySkill.Skill to SkillInfo.Empty, so centring the no-skill button hides
        // the panel instead of describing a skill.
        if( skill == emptySkill.Skill ) {
            infomationPanel.gameObject.SetActive( false );
            return;
        }
        infomationPanel.gameObject.SetActive( true );
        infomationPanel.SetSkill( skill, player );
    }

    private static readonly float momentumCoefficient = 12;
    private static readonly float momentumMax = momentumCoefficient * 14;
    // スクロールしたときの慣性の量
    private void AdjustMomentumAmount( int count ) {
        // Longer lists get more inertia: 12 per button, clamped to the range 12 to 168. For
        // example, 5 buttons give 60, and 20 buttons give 240, which is clamped to 168.
        table.momentumAmount = Mathf.Clamp( momentumCoefficient * count, momentumCoefficient, momentumMax );
    }
    
    private int GetIndexFromSkillCode( int skillCode ) {
        int ret = receivers.FindIndex( obj => obj.GetSkillCode() == skillCode );
        if( ret < 0 ) {
            ret = 0;
        }
        return ret;
    }

    private void CenteringButton( int index ) {
        // Moves the scroll view left by one cell width per index; for example, cellWidth 100 and
        // index 3 spring to x = -300, so button 3 takes the place where button 0 started.
        var y = grid.cellWidth * index;
        SpringPanel.Begin( table.gameObject, new Vector3( -y, 0, 0 ), 13 ).onFinished = OnCenteredFinish;
    }
    
    public void OnClickTableButton() {
        controller.SelectUseSkill( SelectSkill );
    }

	private void OnCenteredFinish() {
        centerChild.Recenter();
	    // Recenter picks the child nearest the centre; if that child carries no
	    // SkillSelectReceiver, the scale and panel stay as they were and no event is raised.
	    lastCenter = centerChild.centeredObject.GetComponentInChildren<SkillSelectReceiver>();
        if( lastCenter == null ) {
            return;
        }
        UpdateScale( lastCenter.selectIndex );
	    UpdateInfomationPanel();
        // Switching the spring off is what makes IsScroll report that scrolling has ended.
        spring.enabled = false;
        if( onChangeSkillSelect != null ) {
            onChangeSkillSelect( lastCenter.Skill );
        }
	}

    // スキルを選択しないボタン
    public SkillSelectReceiver emptySkill;

    private static readonly float disableSkillAlpha = 0.25f;
}
