/*
 * Shows one 50-entry page of a nightmare stage ranking together with the selected player's avatar,
 * parameters and skills. NightmareRankingPopupButton instantiates the window and then sets
 * StageCode; Awake has already run by then, and Start, which runs later, uses that code to show
 * the matching stage badge and load the first page. GetRankingData fetches a page beginning at
 * startingRank, stores my rank, the maximum rank and the entries, then rebuilds the card table and
 * the paging buttons. Selecting a card, including the automatic selection of the first one,
 * rebuilds equipment from its record to redraw the avatar, parameters and skills.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.Eagle.Network;
using Solleren.IteratorTasks;
using Eagle;
using UnityEngine;

/// <summary>
/// StageCode must be set before Start runs. The prev, next, top and my-rank handlers only move
/// startingRank and fetch again.
/// </summary>
public class NightmareRankingWindow: MonoBehaviour
{
    /// <summary>
    /// ランキングの取得ゾーン:50ずつ取得する
    /// </summary>
    private const int rankingRange = 50;

    /// <summary>
    /// ナイトメアの普通のランキングカードのプレハブ
    /// </summary>
    [SerializeField]
    private GameObject normalRankingCardPrefab;

    /// <summary>
    /// 自分のランキングカードのプレハブ
    /// </summary>
    [SerializeField]
    private GameObject myRankingCardPrefab;

    /// <summary>
    /// アバターモデル
    /// </summary>
    [SerializeField]
    private AvatarModel avatarModel;

    /// <summary>
    /// プレイヤーのLv表示ラベル
    /// </summary>
    [SerializeField]
    private UILabel playerLevelLabel;

    /// <summary>
    /// プレイヤーの名前
    /// </summary>
    [SerializeField]
    private UILabel playerNameLabel;

    /// <summary>
    /// プレイヤーのトータルのパラメータをラベルにする
    /// </summary>
    [SerializeField]
    private UILabel totalParamLabel;

    /// <summary>
    /// プレイヤーのスキルパワーパラメータ
    /// </summary>
    [SerializeField]
    private UILabel skillPowerParamLabel;

    /// <summary>
    /// プレイヤーのパワーパラメータ
    /// </summary>
    [SerializeField]
    private UILabel powerParamLabel;

    /// <summary>
    /// プレイヤーのスピンパワーパラメータ
    /// </summary>
    [SerializeField]
    private UILabel spinParamLabel;

    /// <summary>
    /// プレイヤーのコントロールパラメータ
    /// </summary>
    [SerializeField]
    private UILabel controlParamLabel;

    /// <summary>
    /// プレイヤーのスタビリティパラメータ
    /// </summary>
    [SerializeField]
    private UILabel stabilityParamLabel;

    /// <summary>
    /// プレイヤーの頭のスキル情報
    /// </summary>
    [SerializeField]
    private UISkillInfo headSkillInfo;

    /// <summary>
    /// プレイヤーの上半身のスキル情報
    /// </summary>
    [SerializeField]
    private UISkillInfo upperBodySkillInfo;

    /// <summary>
    /// プレイヤーの下半身のスキル情報
    /// </summary>
    [SerializeField]
    private UISkillInfo lowerBodySkillInfo;

    /// <summary>
    /// プレイヤーの手のスキル情報
    /// </summary>
    [SerializeField]
    private UISkillInfo handsSkillInfo;

    /// <summary>
    /// プレイヤーの足のスキル情報
    /// </summary>
    [SerializeField]
    private UISkillInfo feetSkillInfo;

    /// <summary>
    /// ナイトメアのランキング一覧テーブル
    /// </summary>
    [SerializeField]
    private UITable rankingTable;

    /// <summary>
    /// ランキングカメラの男女のプレイヤーの位置を補正するためのクラス
    /// </summary>
    [SerializeField]
    private AvatarGenderCameraChanger avatarCameraChanger;

    /// <summary>
    /// コース１のランキング表示のルート
    /// </summary>
    [SerializeField]
    private GameObject Stage1BatchRoot;

    /// <summary>
    /// コース２のランキング表示のルート
    /// </summary>
    [SerializeField]
    private GameObject Stage2BatchRoot;

    /// <summary>
    /// 前のページを表示するボタン
    /// </summary>
    [SerializeField]
    private GameObject buttonPrev;

    /// <summary>
    /// 次のページを表示するボタン
    /// </summary>
    [SerializeField]
    private GameObject buttonNext;

    /// <summary>
    /// 自分の位置を表示するボタン
    /// </summary>
    [SerializeField]
    private GameObject buttonMyRank;

    /// <summary>
    /// 表示するランキングの開始の順位
    /// </summary>
    private int startingRank;

    /// <summary>
    /// 自分の位置
    /// </summary>
    private int? myRank;

    /// <summary>
    /// 全体のプレイヤーの人数のMAX
    /// </summary>
    private int maxRank;

    /// <summary>
    /// ランキングデータのリスト
    /// </summary>
    private List<NightmareStageRecordInfo> rankingDataList;

    /// <summary>
    /// 現在選択されているランキングカード
    /// </summary>
    private NightmareRankingCard currentRankingCard;

    /// <summary>
    /// ナイトメアランキングでどのステージかを登録する
    /// </summary>
    public int StageCode { get; set; }

    /// <summary>
    /// 初期化の時
    /// </summary>
    private void Awake()
    {
        //ランキングの男女のProperty使用プレイヤーを男にする
        this.avatarModel.Gender = GENDER.MALE;

        //表示する前に男女のアバターを非表示しておく
        this.avatarModel.gameObject.SetActive(false);
    }

    /// <summary>
    /// ナイトメアランキングモード開始時の準備
    /// </summary>
    private void Start()
    {
        //ステージ1のランキングルームにランキングを出す
        this.Stage1BatchRoot.SetActive(this.StageCode == 1);
        //ステージ２のランキングルームにランキングを出す
        this.Stage2BatchRoot.SetActive(this.StageCode == 2);
        //一番前のランキングリストを表示させる
        this.OnTopButton();
    }

    /// <summary>
    /// 閉じるボタン
    /// </summary>
    private void OnCloseButton()
    {
        // Closing destroys the whole window; each opening instantiates a new one from the prefab.
        UnityEngine.Object.Destroy(this.gameObject);
    }

    /// <summary>
    /// 前へボタンを押したときの処理:101なら前は51になり、変更後取得処理を呼び出す
    /// </summary>
    private void OnPrevButton()
    {
        //開始位置を変更する：1より小さくしない
        this.startingRank = Mathf.Max(1, this.startingRank - rankingRange);
        //データ取得開始
        this.GetRankingData();
    }

    /// <summary>
    /// 次へボタンを押したとき
    /// </summary>
    private void OnNextButton()
    {
        //ランキングの開始の位置の変更をする：プレイヤー数より大きくしない
        this.startingRank = Mathf.Min(this.startingRank + rankingRange, this.maxRank);
        //データ取得開始
        this.GetRankingData();
    }

    /// <summary>
    /// ランキングテーブルの一番前のランキングに移動する
    /// </summary>
    private void OnTopButton()
    {
        // Rank numbering is 1-based, so the first page starts at 1.
        this.startingRank = 1;
        this.GetRankingData();
    }

    /// <summary>
    /// マイランクに移動するメソッド
    /// </summary>
    private void OnMyRankButton()
    {
        // Without a rank of my own the button does nothing, and UpdatePageButtons hides it in that
        // case. With one, the page is requested from my rank, so row numbering starts at my
        // position.
        if (this.myRank.HasValue == false)
        {
            return;
        }

        //MyRankの時のランキングの値をstartingRankに保存する
        this.startingRank = this.myRank.Value;

        //ランキングの値によりランキングデータの再配置
        this.GetRankingData();
    }

    /// <summary>
    /// ランキングカードを押したときの処理
    /// </summary>
    private void OnClickRankingCard(NightmareRankingCard card)
    {
        this.SelectCurrentRankingCard(card);
    }

    /// <summary>
    /// 表示記録のデータの保存
    /// </summary>
    /// <param name="recordInfo"></param>
    public void SetRecordInfo(NightmareStageRecordInfo recordInfo)
    {
        //表示キャラクター情報の生成（装備データのみ）
        CharacterEquipmentInfo equipmentInfo = this.GenerateDummyEquipmentInfo(recordInfo);

        //アバターの更新
        this.UpdateAvatar((GENDER)recordInfo.CharacterGender, equipmentInfo);

        //パラメータ情報と名前とレベル表示
        this.UpdateParam(recordInfo);

        //スキルの情報表示
        this.UpdateSkillInfo(equipmentInfo);

        // 男女によるカメラのポジションの変更
        this.avatarCameraChanger.ChangeCamera();
    }

    /// <summary>
    /// アバターの更新
    /// </summary>
    /// <param name="gender">Gender.</param>
    /// <param name="equipmentInfo">Equipment info.</param>
    private void UpdateAvatar(GENDER gender, CharacterEquipmentInfo equipmentInfo)
    {
        //記録した情報のアバターを表示
        this.avatarModel.gameObject.SetActive(true);

        //アバターの性別の決定
        this.avatarModel.Gender = gender;

        //プレイヤーのゴルフクラブの追加
        this.avatarModel.IsDefaultGolfClub = true;

        //アバターを自動で生成
        this.avatarModel.GenerateAvatar(equipmentInfo, null);

        //モーションロッカーのポーズを設定する
        this.avatarModel.SendMessage("SetMotionLockerPose");

        // Turns the avatar 180 degrees about the vertical axis from its default facing.
        this.avatarModel.transform.localRotation = Quaternion.AngleAxis(180, Vector3.up);
    }

    /// <summary>
    /// プレイヤーの情報の更新
    /// </summary>
    /// <param name="recotdInfo">レコードの情報.</param>
    private void UpdateParam(NightmareStageRecordInfo recotdInfo)
    {
        //レベルを取ってくる
        playerLevelLabel.text = recotdInfo.CharacterLevel.ToString();

        //名前を取ってくる
        playerNameLabel.text = recotdInfo.CharacterName;

        //各アバターパラメータを取ってくる
        this.skillPowerParamLabel.text = recotdInfo.CharacterSkill.ToString();
        this.powerParamLabel.text = recotdInfo.CharacterPower.ToString();
        this.spinParamLabel.text = recotdInfo.CharacterSpin.ToString();
        this.controlParamLabel.text = recotdInfo.CharacterControl.ToString();
        this.stabilityParamLabel.text = recotdInfo.CharacterStability.ToString();

        // The total is the plain sum of the five shown parameters; for example, 100+120+80+90+110
        // gives 540.
        int total = recotdInfo.CharacterSkill +
                    recotdInfo.CharacterPower +
                    recotdInfo.CharacterSpin +
                    recotdInfo.CharacterControl +
                    recotdInfo.CharacterStability;
        this.totalParamLabel.text = total.ToString();
    }

    /// <summary>
    /// スキル情報の更新
    /// </summary>
    private void UpdateSkillInfo(CharacterEquipmentInfo equipmentInfo)
    {
        //頭のスキル情報
        SetSkillInfo(this.headSkillInfo, equipmentInfo.Head.MainCharacterItem);
        //上半身のスキル情報
        SetSkillInfo(this.upperBodySkillInfo, equipmentInfo.UpperBody.MainCharacterItem);
        //下半身のスキル情報
        SetSkillInfo(this.lowerBodySkillInfo, equipmentInfo.LowerBody.MainCharacterItem);
        //手のスキル情報
        SetSkillInfo(this.handsSkillInfo, equipmentInfo.Hands.MainCharacterItem);
        //足のスキル情報
        SetSkillInfo(this.feetSkillInfo, equipmentInfo.Feet.MainCharacterItem);
    }

    /// <summary>
    /// スキルの描写
    /// </summary>
    private void SetSkillInfo(UISkillInfo skillInfo, CharacterItemInfo item)
    {
        // An empty slot yields null skill data and level 0, and SetSkill then hides that slot's
        // three skill widgets.
        var skillData = item == null ? null : item.GetSkillData();
        int skillLevel = item == null ? 0 : item.SkillLevel;
        skillInfo.SetSkill(skillData, skillLevel);
    }

    /// <summary>
    /// 選択中のカードの解除
    /// </summary>
    private void UnselectCurrentRankingCard()
    {
        //現在選択中のカードが未選択の場合、処理を終了
        if (this.currentRankingCard == null)
        {
            // Nothing is selected on the first load or right after a table rebuild begins, so this
            // early return is the normal case there.
            return;
        }

        //選択解除
        this.currentRankingCard.SetCurrent(false);
        //現在選択中のカードの保存(選択なし)
        this.currentRankingCard = null;
    }

    /// <summary>
    /// 記録情報表示
    /// </summary>
    private void SelectCurrentRankingCard(NightmareRankingCard card)
    {
        //未選択状態に変更する
        this.UnselectCurrentRankingCard();

        //カードを記録に保存する
        this.currentRankingCard = card;
        //アクティブ状態
        this.currentRankingCard.SetCurrent(true);
        //表示記録の反映
        this.SetRecordInfo(card.RecordInfo);
    }

    /// <summary>
    /// 担当するランキングデータをもらい、更新するメソッド
    /// </summary>
    private void GetRankingData()
    {
        //WEBAPIの中にあるAPIInterfaceマネージャーを取ってくる
        var apiManager = WebAPIManager.GetInstance();
        // The request sends my character id, the stage code and startingRank; the response carries
        // the page entries plus my rank and the maximum rank.
        var task = apiManager.WebAPI.Interface
            .ListNightmareStageRankingAsync(apiManager.CharacterInfo.Id, this.StageCode, this.startingRank)    //ランキング情報取得
            .OnComplete(t =>    //処理を終えたら
            {
                // On a task that did not complete, nothing is updated and the current table stays.
                if (t.IsCompleted == true)
                {
                    this.myRank = t.Result.MyRank;
                    // maxRank bounds paging. OnNextButton adds 50 but not past maxRank: with
                    // maxRank 120, 51 becomes 101, and with maxRank 80, 51 becomes 80.
                    // OnPrevButton subtracts 50 with 1 as the floor, so 101 gives 51 and 30 gives
                    // 1.
                    this.maxRank = t.Result.MaxRank;
                    this.rankingDataList = t.Result.Rankings;
                    this.UpdateRankingTable();
                    // Next shows only when startingRank+50 is at most maxRank: from 51 with
                    // maxRank 120 it shows, from 101 it hides. Prev shows above rank 1, and My
                    // rank shows only when the server returned a rank.
                    this.UpdatePageButtons();
                }
            });
        // This method is passed to StartTask as its second argument, as in
        // NightmareHUD.UpdateNightmareKeyLabel.
        apiManager.WebAPI.StartTask(task, this.GetRankingData);
    }

    /// <summary>
    /// ランキング情報を記録に反映する
    /// </summary>
    private void UpdateRankingTable()
    {
        //選択状態を解除する
        this.UnselectCurrentRankingCard();

        //現在あるランキング情報の全削除する
        this.rankingTable.GetChildList().ForEach(child =>
        {
            // Selection was cleared before the old cards are destroyed, so currentRankingCard
            // never refers to one of them and the loop below can auto-select.
            NGUITools.Destroy(child.gameObject); //子オブジェクトの中身削除
        });

        //ランキングデータを全部生成
        for (int index = 0; index < this.rankingDataList.Count; index++)
        {
            // Ranks come from position, not from the record: on a page starting at 51, the third
            // entry is labelled 53.
            int rank = this.startingRank + index;
            var recordInfo = this.rankingDataList[index];

            //自分のランキングかそれ以外のランキングか決める
            bool isMe = (recordInfo.CharacterId == WebAPIManager.GetInstance().CharacterInfo.Id);
            // A card is my card when its character id equals the logged-in character's id; that
            // choice picks the separate prefab.
            GameObject prefab = isMe ? this.myRankingCardPrefab : this.normalRankingCardPrefab;  //ランキングカードのプレハブ
            var card = NGUITools.AddChild(this.rankingTable.gameObject, prefab).GetComponent<NightmareRankingCard>(); //ランキングカードをtableに加える
            card.SetupInfo(recordInfo, rank);   //記録情報を反映
            // Each card is newly created, so exactly one handler is added per card.
            card.onClick += this.OnClickRankingCard;
            //最初だけ呼ばせる処理
            if (this.currentRankingCard == null)
            {
                // currentRankingCard was cleared at the top, so only the page's first card is
                // selected here, and that also fills the avatar and parameter panel.
                this.SelectCurrentRankingCard(card);
            }
        }

        //テーブルの再配置
        this.rankingTable.repositionNow = true;
        //スクロールビューの位置補正
        UIScrollView scrollView = NGUITools.FindInParents<UIScrollView>(this.rankingTable.gameObject);
        // The table is flagged for repositioning; when it sits inside a UIScrollView, the view is
        // reset so the new page shows from its start.
        if (scrollView != null)
        {
            scrollView.ResetPosition();
        }
    }

    /// <summary>
    /// ボタンの表示を更新する
    /// </summary>
    private void UpdatePageButtons()
    {
        //開始位置が1位よりも大きい時
        this.buttonPrev.SetActive(this.startingRank > 1);
        //次のページの開始位置がMax以下の時
        this.buttonNext.SetActive(this.startingRank + rankingRange <= this.maxRank);
        //自分の順位がある時
        this.buttonMyRank.SetActive(this.myRank.HasValue);
    }

    /// <summary>
    /// NightmareStageRecordInfoからCharacterEquipmentInfoを復元する
    /// </summary>
    /// <returns>The dummy character info.</returns>
    /// <param name="recordInfo">Record info.</param>
    private CharacterEquipmentInfo GenerateDummyEquipmentInfo(NightmareStageRecordInfo recordInfo)
    {
        // Rebuilds equipment from the record's item codes and enchant level through ReplayData;
        // the result drives both the avatar and the skill display.
        return ReplayData.GenerateDummyEquipmentInfo(
            recordInfo.HeadMasterItemCode,
            recordInfo.UpperBodyMasterItemCode,
            recordInfo.LowerBodyMasterItemCode,
            recordInfo.HandsMasterItemCode,
            recordInfo.FeetMasterItemCode,
            recordInfo.ClubMasterItemCode,
            recordInfo.Accessory1MasterItemCode,
            recordInfo.Accessory2MasterItemCode,
            recordInfo.Accessory3MasterItemCode,
            recordInfo.HairMasterItemCode,
            recordInfo.FaceMasterItemCode,
            recordInfo.CharacterEnchantLevel
        );
    }

    /// <summary>
    /// スキル情報クラス
    /// </summary>
    [Serializable]
    private class UISkillInfo
    {
        /// <summary>
        /// スキルのアイコン
        /// </summary>
        [SerializeField]
        private UITexture skillIcon;

        /// <summary>
        /// スキルの中心背景のスプライト
        /// </summary>
        [SerializeField]
        private UISprite skillBg;

        /// <summary>
        /// レベルのスプライト
        /// </summary>
        [SerializeField]
        private UISprite skillLevel;

        /// <summary>
        /// スキルの書きこみ
        /// </summary>
        /// <param name="skill"></param>
        /// <param name="level"></param>
        public void SetSkill(SKILL_DATA skill, int level)
        {
            //スキルがなければ非表示
            var isEnabled = !(skill == null);

            // Icon, background and level sprite are shown or hidden together. With a skill, the
            // icon is loaded through ImageLoader and the level sprite is named by the number, so
            // level 3 uses the sprite named 3.
            this.skillLevel.enabled = this.skillBg.enabled = this.skillIcon.enabled = isEnabled;

            // スキルがない場合は終わり
            if (skill == null)
            {
                return;
            }

            //スキルのスプライトをロードする
            ImageLoader.LoadSkillIcon(skill.SpriteName, this.skillIcon);
            //スキルのLVの変更
            this.skillLevel.spriteName = level.ToString();
        }
    }
}
