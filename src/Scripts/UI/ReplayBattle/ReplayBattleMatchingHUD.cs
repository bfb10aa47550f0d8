/*
 * Drives the screen shown before a replay battle or a trial stage. It shows each side's name,
 * level, equipment total, guild, rank icon, speech balloon and avatar, and when start is pressed
 * it hands the chosen opponent and hole set to the shared CharacterHoleInfo. Start fetches guild
 * info and, for replay battles, the first opponent through nested web calls, so the loading screen
 * closes only after both sides are drawn. Opponents already shown are kept in a queue of at most
 * four. Once the queue is full, or when the server returns no new opponent, changing enemy rotates
 * through that queue instead of making a request. Buttons are disabled at start and on each enemy
 * change, and the avatar-generation callback re-enables them once both avatars are generated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using Solleren.IteratorTasks;
using Solleren.Eagle.Network;
using ReplayBattleMatchingSeason2;

using Eagle;
using Sounds;
using Jingles = Sounds.Jingle;

using GameMode = Eagle.GameMode;

public class ReplayBattleMatchingHUD : Eagle.UI.UIBehaviour {

	//------------
	// listを4つまでしか保持しないことにしています
	//------------
	const int replayBattleRecordMax = 4;

	// 次のScene遷移までの間隔
	const float sceneChangeWaitTime = 1.0f;
	
	// コメントエリアのオフセット
	const float commentOffset = 12.8f;

	/// <summary>
	/// Pairs a replay battle id with the opponent data it came with, so a queued opponent can be
	/// shown again and started without another server call.
	/// </summary>
	private class ReplayBattleEnemyRecord {
		public int replayBattleId;
		public ReplayBattleInfo opponentInfo;

		public ReplayBattleEnemyRecord(int battleId, ReplayBattleInfo opponent) {
			this.replayBattleId = battleId;
			this.opponentInfo = opponent;
		}
	}

	/// <summary>
	/// Holds the label and sprite references for one side's status block; FindCharacterComponents
	/// fills it in Start before any Setup method writes to it.
	/// </summary>
	class CharacterStatusComponents {
		public UILabel name;	// 名前
		public UILabel lv;	// レベル
		public UILabel totalParam;	// 合計補正値

		public UILabel guildName;	// ギルド名
		public UISprite rankIcon;	// プレイヤーランク画像
	}

	[SerializeField]
	private UIPanel playerRoot;

	[SerializeField]
	private UIPanel enemyRoot;

	/// <summary>
	/// Every button in this list is switched together by SetButtonEnabled, so start and
	/// change-enemy are never enabled separately.
	/// </summary>
	[SerializeField] List<UIButton> buttonList;

	// 勝利時の増減ポイント
	[SerializeField] UILabel rankPointLabel;
	// 獲得ポイント画像
	[SerializeField] UISprite winBonusSprite;
	// ランク昇格画像
	[SerializeField] UISprite winPromotionSprite;

	[SerializeField] UILabel playerComment;
	[SerializeField] UISprite playerCommentBackground;

	[SerializeField] UILabel enemyComment;
	[SerializeField] UISprite enemyCommentBackground;

	[SerializeField] GameObject replayBattleRoot;
	[SerializeField] GameObject changeEnemyButtonRoot;
	[SerializeField] GameObject emptyEnemyButtonRoot;
	[SerializeField] GameObject trialBossBattleRoot;

	AvatarModel	playerModel;
	AvatarModel	enemyModel;

	HOLE_SET_DATA holeSetData;
	HoleSetInfoPanel holeSetInfoPanel;

	CharacterStatusComponents playerComponents = new CharacterStatusComponents();
	CharacterStatusComponents enemyComponents = new CharacterStatusComponents();

	SoundLoader jingle;
	SoundLoader advent;
	/// <summary>
	/// Starts false so the first avatars appear silently; OnChangeEnemyButton sets it true before
	/// each server-driven change and nothing sets it back.
	/// </summary>
	bool enableAvatarAdventSound;

	int replayBattleId;
	int changeEnemyClickCount = 0;
	/// <summary>
	/// Opponents shown so far, oldest first. In a replay battle it starts with the opening opponent
	/// and grows by one per successful ChangeEnemy; OnChangeEnemyButton stops calling ChangeEnemy
	/// once it holds replayBattleRecordMax, so it does not grow past four.
	/// </summary>
	Queue<ReplayBattleEnemyRecord> replayBattleEnemyRecords;

	/// <summary>
	/// Both avatar models are found by scene path and hidden until a Setup call activates them; the
	/// section roots are switched on game mode and event mode so only the matching parts are
	/// visible.
	/// </summary>
	void Awake() {
		replayBattleEnemyRecords = new Queue<ReplayBattleEnemyRecord>();

		playerModel = GameObject.Find( "Avatar/Player/Avatar Model" ).GetComponent<AvatarModel>();
		playerModel.gameObject.SetActive( false );

		enemyModel = GameObject.Find( "Avatar/Enemy/Avatar Model" ).GetComponent<AvatarModel>();
		enemyModel.gameObject.SetActive( false );

		replayBattleRoot.SetActive( GameMode.IsReplayBattle );
		changeEnemyButtonRoot.SetActive( !EventMode.IsEncountBattle );
		emptyEnemyButtonRoot.SetActive( EventMode.IsEncountBattle );
		trialBossBattleRoot.SetActive( GameMode.IsTrialStage );
	}

	/// <summary>
	/// Components must be found before any Setup method writes to them, which is why this runs
	/// ahead of the web requests.
	/// </summary>
	void Start() {
		SetButtonEnabled( false );

		jingle = Jingle.VsEntry;
		advent = SE.ReplayBattleEnemyAdvent;

		FindCharacterComponents( playerComponents, playerRoot.transform );
		FindCharacterComponents( enemyComponents, enemyRoot.transform );

		var holeInfo = SharedObjectManager.Get<CharacterHoleInfo>();
		if( GameMode.IsReplayBattle ){
			// Stores the current time as the last battle time each time this screen opens for a
			// replay battle.
			PlayerPrefsManager.SetDateTime( PlayerPrefsManager.CharacterKey.LastBattleTime, DateTime.Now );
			replayBattleId = holeInfo.ReplayBattleId;
			holeSetData = MasterDataManager.Instance.Get<HoleSetTable>().Get( holeInfo.HoleSetCode );
			SetRankPointLabel();
			
			// When this flag is off holeSetInfoPanel stays null, and SetHoleSetInfoPanel then does
			// nothing on later enemy changes.
			if(EnabledFeatures.Instance.IsFeatureEnabled("ReplayBattleSeason2"))
			{
				CreateHoleSetInfoPanel();
			}

			// 順序執行する必要がある
			GetPlayerGuildInfo( ( guildInfo ) => {
				// Runs inside the guild callback so both results are in hand before either side is
				// drawn; loading closes and the jingle plays only after both setups have started
				// avatar generation.
				GetReplayBattleInfo( holeInfo.ParentBattleId, ( replayBattleInfo ) => {
					// The opening opponent becomes the first queue entry, paired with the replay
					// battle id read from CharacterHoleInfo.
					replayBattleEnemyRecords.Enqueue( new ReplayBattleEnemyRecord( replayBattleId, replayBattleInfo ) );
					SetupPlayerInfo( guildInfo );
					SetupEnemyInfo( replayBattleInfo );

					SceneSelector.CloseNowLoading();
					BGM.Stop();
					jingle.Play();
				} );
			} );
		}

		// A trial stage fetches no opponent: the enemy side comes from the play record already
		// stored in CharacterHoleInfo, and the queue stays unused.
		if( GameMode.IsTrialStage ){
			// 順序執行する必要がある
			GetPlayerGuildInfo( guildInfo => {
				SetupPlayerInfo( guildInfo );
				SetupEnemyInfo( holeInfo.PlayRecordInfo );

				SceneSelector.CloseNowLoading();
				BGM.Stop();
				jingle.Play();
			} );
		}
	}

	void OnStartButton() {
		SetButtonEnabled( false );
		StartCoroutine( DelayedStartButton() );
	}
	/// <summary>
	/// Buttons were disabled by OnStartButton, so they stay off during this one-second wait; the
	/// encounter check runs before the replay battle starts, and each mode check is made on its
	/// own.
	/// </summary>
	IEnumerator DelayedStartButton(){
		yield return new WaitForSeconds( sceneChangeWaitTime );
		if( GameMode.IsReplayBattle ){
			ChallengerEncount.Instance.CheckEncount( ChallengerEncount.EncountCheckType.ReplayBattle );
			StartReplayBattle();
		}
		if( GameMode.IsTrialStage ){
			StartTrialStage();
		}
	}

	void OnChangeEnemyButton() {
		SetButtonEnabled( false );

		// The click count lives as long as this HUD and is sent as the event value, with the
		// player's rank name as the label.
		changeEnemyClickCount++;
		var rank = WebAPIManager.GetInstance().CharacterInfo.GetRankData();
		GoogleAnalytics.Instance.TrackEvent(
			"ReplayBattle",
			"ChangeEnemy",
			rank.name,
			changeEnemyClickCount
		);

		// With four opponents queued the server is not asked again: the queue head is shown and
		// moved to the back. Below four, ChangeEnemy requests a new opponent, with the advent
		// sound turned on first.
		if( replayBattleEnemyRecords.Count >= replayBattleRecordMax ){
			GetReplayBattleFromRecordQueue();
		}else{
			enableAvatarAdventSound = true;
			ChangeEnemy();
		}
	}

	/// <summary>
	/// 全てのUIButtonの`isEnabled`を切り替える
	/// </summary>
	/// <param name="enable">ボタンを押せるか</param>
	void SetButtonEnabled( bool enable ) {
		buttonList.ForEach( b => b.isEnabled = enable );
	}

	/// <summary>
	/// 対戦ボタンを押せるかを更新する
	/// </summary>
	void UpdateStartButtonEnable() {
		//──────────────────────
		// 両キャラクター画像の生成できていないと
		// ボタンを押した時の実行オブジェクトがない
		//──────────────────────
		var enable = playerModel.IsAvatarGenerated && enemyModel.IsAvatarGenerated;
		// Called from each avatar's generation callback, so whichever avatar finishes second turns
		// the buttons back on.
		SetButtonEnabled( enable );
	}

	/// <summary>
	/// The promotion and bonus sprites are never shown together; on promotion the point label is
	/// emptied, otherwise {0} in the BATTLE_WIN_RANK_POINT text is replaced by the rank's
	/// win_point, e.g. 30.
	/// </summary>
	void SetRankPointLabel() {
		var isPromotive = WebAPIManager.GetInstance().CharacterInfo.IsRankPromotive();

		winPromotionSprite.enabled = isPromotive;
		winBonusSprite.enabled = !isPromotive;

		var rank = WebAPIManager.GetInstance().CharacterInfo.GetRankData();
		var textFormat = TextManager.GetString("BATTLE_WIN_RANK_POINT");
		// 仕様上、これ以上赤ランクポイントは増えないので-は付かない
		// 昇格時はランクポイント表記を表示しない
		rankPointLabel.text = isPromotive ? string.Empty : string.Format( textFormat, rank.win_point );
	}

	void ChangeEnemy() {

		var webApiClient = WebAPIManager.GetInstance();
		var webClient = webApiClient.WebAPI;
		var apiClient = webClient.Interface;

		//──────────────────────
		// 現在表示している枠を格納する
		//──────────────────────
		List<int?> replayBattleIds = replayBattleEnemyRecords.Select( r => (int?)r.opponentInfo.CharacterId ).ToList();

		// Asks the server for a new opponent for the selected character and current hole set code,
		// sending the CharacterId of each queued opponent, oldest first.
		var task = apiClient.CreateEncountReplayBattleAsync(
				webApiClient.UserInfo.SelectedCharacterId,
				replayBattleIds,
				holeSetData.code
		).OnComplete( task_ => {
			// If the task did not complete, the shown opponent, replayBattleId and queue are left
			// unchanged.
			if( task_.IsCompleted ){
				//──────────────────────
				// 他の人の作った枠(ホールデータ)が無い場合、
				// キューに溜められている枠変更を始める
				//──────────────────────
				if( task_.Result.ReplayBattleInfo == null ){
					GetReplayBattleFromRecordQueue();
				}else{
					//──────────────────────
					// 常設クエから逐次API取得する時用
					//──────────────────────
					replayBattleId = task_.Result.ReplayBattleInfo.Id;
					// replayBattleId follows the newly created battle and the hole set follows the
					// new opponent's record, so StartReplayBattle later uses this pair.
					holeSetData = MasterDataManager.Instance.Get<HoleSetTable>().Get( task_.Result.OpponentBattleInfo.MasterHoleSetCode );
					SetHoleSetInfoPanel();
					SetupEnemyInfo( task_.Result.OpponentBattleInfo );
					// Enqueued after drawing; this path runs only when OnChangeEnemyButton saw
					// fewer than four entries, so the count stays at most four.
					replayBattleEnemyRecords.Enqueue( new ReplayBattleEnemyRecord( replayBattleId, task_.Result.OpponentBattleInfo ) );
				}
			}
		} );

		// StartTask receives a callback that repeats the whole ChangeEnemy call, rebuilding the id
		// list from the queue as it is at that moment.
		webClient.StartTask( task, () => ChangeEnemy() );
	}

	/// <summary>
	/// Round-robin over the queue: the head is shown and re-enqueued at the back, so the count
	/// never changes. With A, B, C, D queued this shows A and leaves B, C, D, A; the next press
	/// shows B. replayBattleId and holeSetData are restored from the record so starting uses that
	/// opponent's battle.
	/// </summary>
	void GetReplayBattleFromRecordQueue() {
		var record = replayBattleEnemyRecords.Dequeue();
		replayBattleId = record.replayBattleId;
		holeSetData = MasterDataManager.Instance.Get<HoleSetTable>().Get( record.opponentInfo.MasterHoleSetCode );
		SetHoleSetInfoPanel();

		SetupEnemyInfo( record.opponentInfo);

		replayBattleEnemyRecords.Enqueue( record );
	}

	/// <summary>
	/// The child paths are fixed, so the player and enemy panels must contain the same hierarchy
	/// under their roots.
	/// </summary>
	void FindCharacterComponents( CharacterStatusComponents components, Transform componentsRoot ) {
		components.name = componentsRoot.FindChild("Base Status/Name Label").GetComponent<UILabel>();
		components.lv = componentsRoot.FindChild("Base Status/Lv Label").GetComponent<UILabel>();
		components.totalParam = componentsRoot.FindChild("Base Status/Total Param Label").GetComponent<UILabel>();
		components.guildName = componentsRoot.FindChild("Guild/Name Label").GetComponent<UILabel>();
		components.rankIcon = componentsRoot.FindChild("Wins/Rank Icon").GetComponent<UISprite>();
	}

	void SetupPlayerInfo( GuildInfo playerGuildInfo ) {
		var info = WebAPIManager.GetInstance().CharacterInfo;

		var name = info.Name;
		var level = info.Level;
		var totalParam = info.EquipmentAttributesTotal;
		// A null guild, as GetPlayerGuildInfo passes when there is none, shows an empty guild
		// name.
		var guildName = playerGuildInfo != null ? playerGuildInfo.Name : string.Empty;
		var rank = info.Rank;

		// The wrapped text is set before FitCommentBalloon sizes the balloon from the label.
		playerComment.text = InsertNewLine( WebAPIManager.GetInstance().CharacterInfo.ReplayBattleComment );
		FitCommentBalloon( playerCommentBackground, playerComment );

		UpdateCharacterComponents( playerComponents, name, level, totalParam, guildName, rank );
		CreatePlayerAvatarModel();
	}

	void SetupEnemyInfo( HolePlayRecordInfo playRecordInfo ) {
		var name = playRecordInfo.CharacterName;
		var level = playRecordInfo.CharacterLevel;
		var guildName = playRecordInfo.CharacterGuildName;
		var totalParam = playRecordInfo.EquipmentAttributesTotal;
		var rank = playRecordInfo.CharacterRank;

		enemyComment.text = InsertNewLine( playRecordInfo.CharacterComment );
		FitCommentBalloon( enemyCommentBackground, enemyComment );
		// Only the enemy text is repositioned, after the balloon width is set, because the
		// position is computed from that width.
		FitEnemyCommentPosition();

		UpdateCharacterComponents( enemyComponents, name, level, totalParam, guildName, rank );
		CreateEnemyAvatarModel( playRecordInfo );
	}

	void SetupEnemyInfo( ReplayBattleInfo replayBattleInfo ) {
		var name = replayBattleInfo.CharacterName;
		var level = replayBattleInfo.CharacterLevel;
		var guildName = replayBattleInfo.CharacterGuildName;
		var totalParam = replayBattleInfo.EquipmentAttributesTotal;
		var rank = replayBattleInfo.CharacterRank;

		enemyComment.text = InsertNewLine( replayBattleInfo.CharacterComment );
		FitCommentBalloon( enemyCommentBackground, enemyComment );
		// Same steps as the HolePlayRecordInfo overload; only the source type differs.
		FitEnemyCommentPosition();

		UpdateCharacterComponents( enemyComponents, name, level, totalParam, guildName, rank );
		CreateEnemyAvatarModel( replayBattleInfo );
	}

	/// <summary>
	/// A null or empty comment hides both balloon and text. Otherwise the balloon is the label size
	/// plus commentOffset on each side, with 10 more in height: a 100 by 40 label gives 125.6 by
	/// 75.6, truncated by the int cast to 125 by 75.
	/// </summary>
	void FitCommentBalloon( UIWidget background, UILabel comment ) {
		if( string.IsNullOrEmpty( comment.text ) ){
			background.gameObject.SetActive( false );
			comment.gameObject.SetActive( false );
		}else{
			// コメントの幅にあわせて背景を調整
			background.width = (int)(comment.width + commentOffset*2.0f);
			background.height = (int)(comment.height + commentOffset*2.0f + 10);

			background.gameObject.SetActive( true );
			comment.gameObject.SetActive( true );
		}
	}

	// 敵はセリフの幅にあわせて右揃えにする
	void FitEnemyCommentPosition() {
		// The text's x becomes the balloon's x minus the balloon width plus 10; a balloon at x 300
		// with width 125 puts the text at 185.
		var localPosition = enemyComment.transform.localPosition;
		localPosition.x = enemyCommentBackground.transform.localPosition.x - enemyCommentBackground.width + 10;
		enemyComment.transform.localPosition = localPosition;
	}

	// セリフをX文字で改行する
	const int maximumCommentColumn = 20;

	/// <summary>
	/// Inserts at most one break, just before the character at index maximumCommentColumn (20), and
	/// only if no newline appeared at or before that index. A 25-character line becomes 20
	/// characters, a break, then 5; text of 20 characters or fewer is returned unchanged.
	/// </summary>
	string InsertNewLine( string text ) {
		var result = string.Empty;
		var remarksNewLine = false;
		for( int i = 0, max = text.Length; i < max; ++i ) {
			// 最初から指定のある場合は最初から改行を入れない
			if( text[i] == '\n' ) {
				remarksNewLine = true;
			}
			// 指定の文字数で改行する
			if( (i == maximumCommentColumn) && remarksNewLine == false ) {
				result += '\n';
			}
			result += text[i];
		}
		return result;
	}

	void UpdateCharacterComponents( CharacterStatusComponents components, string charaName, int level, int totalParam, string guildName, int rank ) {
		components.name.text = charaName;
		components.lv.text = level.ToString();
		components.totalParam.text = totalParam.ToString();
		components.guildName.text = guildName;
		// The sprite name comes from the PlayerRankTable entry for this rank value.
		components.rankIcon.spriteName = PlayerRankTable.GetRankData(rank).GetIconName();
	}

	void CreateAvatarModel(AvatarModel avatar, CharacterEquipmentInfo equipment) {
		// Generation finishes in this callback, which poses the model, rechecks whether both
		// avatars are ready and, once enemy changes have begun, plays the advent sound.
		avatar.GenerateAvatar( equipment, () => {
			avatar.SendMessage("SetMotionBattlePose");

			UpdateStartButtonEnable();

			// 敵のアバターが呼び出された時に効果音を鳴らす
			// 初期表示の時には鳴らさない
			if( enableAvatarAdventSound ){
				advent.Play();
			}
		}, false );

		// Runs right after GenerateAvatar is called, not inside its callback.
		avatar.BaseModel.transform.localPosition = Vector3.zero;
	}

	void CreatePlayerAvatarModel() {
		playerModel.gameObject.SetActive( true );

		playerModel.Gender = (GENDER)WebAPIManager.GetInstance().CharacterInfo.Gender;
		// The player uses the default golf club together with their own equipment info.
		playerModel.IsDefaultGolfClub = true;

		var equipment = WebAPIManager.GetInstance().CharacterEquipmentInfo;
		CreateAvatarModel( playerModel, equipment );
	}

	void CreateEnemyAvatarModel( HolePlayRecordInfo playRecordInfo ) {
		enemyModel.gameObject.SetActive( true );

		enemyModel.Gender = (GENDER)playRecordInfo.CharacterGender;
		enemyModel.IsDefaultGolfClub = true;

		// Enemy equipment is built from the record by ReplayData.GenerateDummyEquipmentInfo rather
		// than fetched.
		var equipment = ReplayData.GenerateDummyEquipmentInfo( playRecordInfo );
		CreateAvatarModel( enemyModel, equipment );
	}

	void CreateEnemyAvatarModel( ReplayBattleInfo replayBattleInfo ) {
		enemyModel.gameObject.SetActive( true );

		enemyModel.Gender = (GENDER)replayBattleInfo.CharacterGender;
		enemyModel.IsDefaultGolfClub = true;

		var equipment = ReplayData.GenerateDummyEquipmentInfo( replayBattleInfo );
		CreateAvatarModel( enemyModel, equipment );
	}

	void CreateHoleSetInfoPanel() {
		// Loads the panel as a child of this HUD, fills it from the current holeSetData and wires
		// its detail button to open a hole detail HUD.
		holeSetInfoPanel = LoadChildUI( transform, "UIs/ReplayBattleSeason2HUD/HoleSetInfoPanel" ).GetComponent<HoleSetInfoPanel>();
		SetHoleSetInfoPanel();
		holeSetInfoPanel.onDetailButtonClick += CreateHoleDetailHUD;
	}

	void SetHoleSetInfoPanel() {
		// Null when the season 2 flag is off, so enemy-change paths can call this unconditionally.
		if ( holeSetInfoPanel == null ) {
			return;
		}

		holeSetInfoPanel.SetTitle( holeSetData.set_name );
		holeSetInfoPanel.SetHoleNames( holeSetData.GetHoleLabelList() );
	}

	void CreateHoleDetailHUD() {
		// Each detail click loads a new HoleDetailHUD child and passes it the hole set currently
		// shown.
		var holeDetailHUD = LoadChildUI( transform, "UIs/HoleDetailHUD/HoleDetailHUD" ).GetComponent<HoleDetailHUD>();
		holeDetailHUD.SetHoleSetData( holeSetData );
	}

	void GetPlayerGuildInfo( Action<GuildInfo> next ){
		var webApiClient = WebAPIManager.GetInstance();
		var webClient = webApiClient.WebAPI;
		var apiClient = webClient.Interface;

		// Without a guild id, next gets null at once and no request is sent; with one, next gets
		// the fetched GuildInfo, or null if the task did not complete.
		if( webApiClient.CharacterInfo.GuildId == null ){
			if( next != null ){
				next(null);
			}
			return;
		}
		var guildId = webApiClient.CharacterInfo.GuildId.Value;

		GuildInfo guildInfo = null;
		var task = apiClient.GetGuildInfoAsync(
			guildId
		).OnComplete( task_ => {
			if( task_.IsCompleted ){
				guildInfo = task_.Result.GuildInfo;
			}
			if( next != null ){
				next( guildInfo );
			}
		} );

		// StartTask receives a callback that repeats this call with the same continuation.
		webClient.StartTask( task, () => GetPlayerGuildInfo(next) );
	}

	//──────────────────────
	// 常設クエ対戦相手を取得
	//──────────────────────
	void GetReplayBattleInfo( int battleId, Action<ReplayBattleInfo> onAction ){
		var webApiClient = WebAPIManager.GetInstance();
		var webClient = webApiClient.WebAPI;
		var apiClient = webClient.Interface;

		var task = apiClient.GetReplayBattleAsync(
			webApiClient.UserInfo.SelectedCharacterId,
			battleId
		).OnComplete( task_ => {
			// onAction runs only when the task completed; it is never called with a result
			// otherwise.
			if( task_.IsCompleted ){
				onAction( task_.Result.ReplayBattleInfo );
			}
		} );

		webClient.StartTask( task, () => GetReplayBattleInfo( battleId, onAction ) );
	}

	void StartReplayBattle() {
		var holeInfo = SharedObjectManager.Get<CharacterHoleInfo>();
		// Writes the chosen battle and hole set into the shared CharacterHoleInfo before starting,
		// beginning at the set's first master hole code and index 0.
		holeInfo.ReplayBattleId = replayBattleId;
		holeInfo.HoleSetCode = holeSetData.code;
		holeInfo.MasterHoleCode = holeSetData.master_hole_code[0];
		holeInfo.CurrentHoleSetIndex = 0;

		holeInfo.StartReplayBattle();
	}

	void StartTrialStage() {
		// The trial stage loads from CharacterHoleInfo as it was; nothing chosen on this screen is
		// written back.
		var holeInfo = SharedObjectManager.Get<CharacterHoleInfo>();
		SceneSelector.LoadTrialStageGolfCourse(holeInfo);
	}

}

namespace ReplayBattleMatchingSeason2 {
	/// <summary>
	/// Shows a hole set title and up to three hole names, and forwards its detail button to
	/// onDetailButtonClick for the HUD to handle.
	/// </summary>
	public class HoleSetInfoPanel : MonoBehaviour {
		#region Inspector設定
		[SerializeField] UILabel titleLabel;

		[SerializeField] UILabel holeSet0;
		[SerializeField] UILabel holeSet1;
		[SerializeField] UILabel holeSet2;
		[SerializeField] UIButton holeDescription;
		#endregion

		//──────────────────────
		private List<UILabel> labelList;
		//──────────────────────

		public event Action onDetailButtonClick;

		#region Unity lifecycle
		void Awake() {
			// The list must exist before Clear, which iterates it; label order matches hole order.
			labelList = new List<UILabel>(){
				holeSet0, holeSet1, holeSet2
			};

			Clear();
		}
		#endregion

		/// <summary>
		/// パネルをクリアする
		/// </summary>
		public void Clear() {
			titleLabel.text = string.Empty;
			labelList.ForEach( label => label.text = string.Empty );
		}

		#region BUTTON CALLBACK
		void OnClickDetailButton() {
			if( onDetailButtonClick != null ){
				onDetailButtonClick();
			}
		}
		#endregion

		#region SET
		/// <summary>
		/// タイトルを設定する
		/// </summary>
		/// <param name="text">テキスト</param>
		public void SetTitle( string text ) {
			titleLabel.text = text;
		}

		/// <summary>
		/// セット名の一覧を設定する
		/// </summary>
		/// <param name="holeNames">ホール名の一覧</param>
		public void SetHoleNames( List<string> holeNames ) {
			// Only as many labels as both lists allow are written: with two names the third label
			// keeps its previous text, and with five only the first three are used. Null or empty
			// names blank their label.
			var setLabelCount = Math.Min( labelList.Count, holeNames.Count );
			for( int i=0; i<setLabelCount; i++ ) {
				if( !string.IsNullOrEmpty( holeNames[ i ] ) ) {
					labelList[ i ].text = holeNames[ i ];
				}
				else {
					labelList[ i ].text = string.Empty;
				}
			}
		}
		#endregion
	}
	
}
namespace ReplayBattleMatchingSeason2 {
	/// <summary>
	/// Shows current and previous ranks, a fixed top message, a stamina cost and a movement text
	/// derived from the two ranks; its two buttons are forwarded to parent events.
	/// </summary>
	public class InfoPanel : MonoBehaviour {
		#region Inspector設定
		[SerializeField] UILabel yesterdayRankLabel;
		[SerializeField] UILabel rankLabel;
		[SerializeField] UILabel infoLabel;
		[SerializeField] UILabel messageLabel;
		[SerializeField] UILabel staminaLabel;
		#endregion
		
		#region 定数
		private static readonly string YesterdayRankTextFormat	= "昨日の順位 :{0}";
		private static readonly string RankTextFormat			= "今の順位 :{0}";
		private static readonly string StaminaTextFormat		= "スタミナ{0}消費";
		#endregion

		#region Callbacks for parent
		public event Action OnBattleClick;
		public event Action OnDescriptionClick;
		#endregion
		
		#region Unity lifecycle
		public void Awake()
		{
			// Set once here; Clear leaves messageLabel alone, so this text survives clearing.
			messageLabel.text = TextManager.GetString("REPLAY_BATTLE_SEASON_2_TOP_MESSAGE");
		}
		#endregion

		/// <summary>
		/// パネルをクリアする
		/// </summary>
		public void Clear()
		{
			// 意図的に空文字を入れているメンバはクリアしない
			yesterdayRankLabel.text	= string.Empty;
			rankLabel.text			= string.Empty;
			infoLabel.text			= string.Empty;
			staminaLabel.text		= string.Empty;
			
			// The cached strings are reset too, so UpdateInfo does nothing until both ranks are
			// set again.
			rank			= string.Empty;
			yesterdayRank	= string.Empty;
		}
		
		#region BUTTON CALLBACK
		void OnBtBattleClick()
		{
			if( OnBattleClick != null )
			{
				OnBattleClick();
			}
		}
		void OnBtDescriptionClick()
		{
			if( OnDescriptionClick != null )
			{
				OnDescriptionClick();
			}
		}
		#endregion
		
		/// <summary>
		/// Raw rank strings kept for UpdateInfo; they are not required to be numeric.
		/// </summary>
		private string	rank;
		private string	yesterdayRank;
		
		#region SET
		/// <summary>
		/// 順位を設定する
		/// </summary>
		/// <param name="rank">今の順位</param>
		public void SetRank( string rank ) {
			this.rank = rank;
			
			rankLabel.text = string.Format( RankTextFormat, rank );
		}
		/// <summary>
		/// 昨日の順位を設定する
		/// </summary>
		/// <param name="yesterdayRank">昨日の順位</param>
		public void SetYesterdayRank( string yesterdayRank ) {
			this.yesterdayRank = yesterdayRank;
			
			yesterdayRankLabel.text = string.Format( YesterdayRankTextFormat, yesterdayRank );
		}
		/// <summary>
		/// スタミナの値を設定する
		/// </summary>
		public void SetStamina( int stamina ) {
			staminaLabel.text = string.Format( StaminaTextFormat, stamina );
		}
		/// <summary>
		/// 順位情報を更新する
		/// </summary>
		public void UpdateInfo()
		{
			// Either string null or empty leaves the info label as it is.
			if( string.IsNullOrEmpty( rank ) || string.IsNullOrEmpty( yesterdayRank ) ) {
				return;
			}

			int rankInt, yesterdayRankInt;
			bool parseRank = int.TryParse( rank, out rankInt );
			bool parseYesterday = int.TryParse( yesterdayRank, out yesterdayRankInt );

			// A smaller number is a better rank: 3 today against 5 yesterday shows PLUS, 5 against
			// 3 shows MINUS, and equal numbers fall through to EQUAL.
			if( parseRank && parseYesterday ) {
				if( rankInt < yesterdayRankInt ) {
					infoLabel.text = TextManager.GetString( "REPLAY_BATTLE_SEASON_2_RANK_TEXT_PLUS" );
					return;
				}
				else if( rankInt > yesterdayRankInt ) {
					infoLabel.text = TextManager.GetString( "REPLAY_BATTLE_SEASON_2_RANK_TEXT_MINUS" );
					return;
				}
			}
			else if( parseRank ) {
				// When only the current rank parses it counts as a rise, when only yesterday's
				// parses it counts as a drop, and when neither parses EQUAL is shown.
				infoLabel.text = TextManager.GetString( "REPLAY_BATTLE_SEASON_2_RANK_TEXT_PLUS" );
				return;
			}
			else if( parseYesterday ) {
				infoLabel.text = TextManager.GetString( "REPLAY_BATTLE_SEASON_2_RANK_TEXT_MINUS" );
				return;
			}
			infoLabel.text = TextManager.GetString( "REPLAY_BATTLE_SEASON_2_RANK_TEXT_EQUAL" );
		}
		#endregion
	}
}
namespace ReplayBattleMatchingSeason2 {
	/// <summary>
	/// A ranking row showing rating, name and rank that switches between a current-player look and
	/// a button look and reports taps and long presses to its parent.
	/// </summary>
	public class RankingCard : MonoBehaviour {
		/// <summary>
		/// Seconds of holding before a press counts as a long tap, measured on
		/// Time.realtimeSinceStartup so time scale does not affect it.
		/// </summary>
		static readonly float LongTapTimeThreshold = 0.4f;

		#region Inspector設定
		[SerializeField] UILabel scoreLabel;
		[SerializeField] UILabel currentNameLabel;
		[SerializeField] UILabel buttonNameLabel;
		[SerializeField] UILabel rankLabel;
		[SerializeField] UISprite topIcon;
		[SerializeField] UISprite currentSelect;
		[SerializeField] GameObject currentRoot;
		[SerializeField] GameObject buttonRoot;
		#endregion

		#region Callbacks for parent
		public event Action<RankingCard> onClick;
		public event Action<RankingCard> onLongTap;
		#endregion

		// ランキング情報
		private ReplayBattleRankingInfo info;

		// ロングタップ関連
		private float pressTime;
		/// <summary>
		/// True from a press until release, a drag or the long tap firing; Update reads it every
		/// frame.
		/// </summary>
		private bool isDown;

		public void SetInfo( ReplayBattleRankingInfo info ) {
			// Each call resets the card to the button look; a caller wanting the current look sets
			// it afterwards.
			this.info = info;

			// カードを初期化する
			SetCurrent( false );

			scoreLabel.text = info.Rating.ToString();
			currentNameLabel.text = info.Name;
			buttonNameLabel.text = info.Name;
			rankLabel.text = info.DisplayRank;

			UpdateTopIcon( info.Rank );
		}

		public ReplayBattleRankingInfo GetInfo() {
			return info;
		}
		
		public void SetCurrent( bool isCurrent ) {
			// Exactly one of the two roots is active.
			currentRoot.SetActive( isCurrent );
			buttonRoot.SetActive( !isCurrent );
		}

		#region Unity lifecycle
		void Update() {
			// ロングタップ判定
			if( isDown ) {
				// Fires once per press because isDown is cleared before the event is raised:
				// pressing at 10.0 s fires on the first frame after 10.4 s, and later frames of
				// the same hold do nothing.
				var now = Time.realtimeSinceStartup;
				if( now - pressTime > LongTapTimeThreshold ) {
					isDown = false;
					if( onLongTap != null ) {
						onLongTap( this );
					}
				}
			}
		}
		#endregion

		#region BUTTON CALLBACK
		void OnClick()
		{
			// ロングタップだった場合はコールバックを飛ばさない
			if( Time.realtimeSinceStartup - this.pressTime > LongTapTimeThreshold ){
				return;
			}

			// UIButtonのOnClickコールバック
			if( onClick != null ){
				onClick( this );
			}
		}
		void OnPress( bool isDown )
		{
			this.isDown = isDown;
			// The time is recorded only on press; release keeps it so OnClick can measure how long
			// the press lasted.
			if ( isDown ) {
				pressTime = Time.realtimeSinceStartup;
			}
		}
		// ドラッグ中はボタンイベントを処理しない
		void OnDrag()
		{
			// Clearing isDown stops Update from reporting a long tap while dragging.
			isDown = false;
		}
		#endregion
		
		private void UpdateTopIcon( int rank ) {
			// Ranks above 3 hide the top icon; otherwise the sprite name is Rank followed by the
			// number, e.g. Rank2.
			if( rank > 3 ) {
				topIcon.enabled = false;
			}
			else {
				topIcon.enabled = true;
				topIcon.spriteName = string.Format( "Rank{0}", rank );
			}
		}
	}
}
