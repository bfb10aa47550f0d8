/*
 * Fills the first profile block with a character's level, name, id, medal count, rank icon, rank
 * points and experience. Awake finds each child by its path and takes its label or sprite,
 * overwriting any inspector values, and SetFirstProfile then writes through those components. The
 * experience text depends on whether the level is below LevelTable.LevelCap.
 */
using Eagle.UI;
using Solleren.Eagle.Network;

public class ProfileFirstProfile : UIBehaviour
{
    /// <summary>
    /// Each Obj field holds a child found in Awake; only its component is used after that.
    /// </summary>
    private UnityEngine.GameObject playerLvObj;
    [UnityEngine.SerializeField] private UILabel playerLvLabel;
    private UnityEngine.GameObject guildNameObj;
    [UnityEngine.SerializeField] private UILabel guildNameLabel;
    private UnityEngine.GameObject userIdObj;
    [UnityEngine.SerializeField] private UILabel userIdLabel;
    private UnityEngine.GameObject medalObj;
    [UnityEngine.SerializeField] private UILabel medalLabel;
    private UnityEngine.GameObject expObj;
    [UnityEngine.SerializeField] private UILabel expLabel;
    private UnityEngine.GameObject rankObj;
    [UnityEngine.SerializeField] private UISlicedSprite rankSprite;
    private UnityEngine.GameObject upPtObj;
    [UnityEngine.SerializeField] private UILabel upPtLabel;

    private void Awake()
    {
        // プレイヤレベル
        playerLvObj = transform.FindChild("PlayerLv Label").gameObject;
        playerLvLabel = playerLvObj.GetComponent<UILabel>();

        // ギルド名
        guildNameObj = transform.FindChild("Label GuildName").gameObject;
        guildNameLabel = guildNameObj.GetComponent<UILabel>();

        // ユーザID
        userIdObj = transform.FindChild("User Id Label").gameObject;
        userIdLabel = userIdObj.GetComponent<UILabel>();

        // メダル
        medalObj = transform.FindChild("Medal Root/Medal Label").gameObject;
        medalLabel = medalObj.GetComponent<UILabel>();

        // 経験値
        expObj = transform.FindChild("Exp Root/Exp Label").gameObject;
        expLabel = expObj.GetComponent<UILabel>();

        // クラス
        rankObj = transform.FindChild("RankIcon").gameObject;
        rankSprite = rankObj.GetComponent<UISlicedSprite>();

        // The rank point label sits under the UpPt Root child.
        upPtObj = transform.FindChild("UpPt Root/UpPt Id Label").gameObject;
        upPtLabel = upPtObj.GetComponent<UILabel>();
    }

    /// <summary> プロフィール情報設定 /// </summary>
    public void SetFirstProfile(CharacterInfo characterInfo, bool isMyprofile)
    {
        playerLvLabel.text = characterInfo.Level.ToString();

        guildNameLabel.text = characterInfo.Name;

        userIdLabel.text = characterInfo.Id.ToString();

        medalLabel.text = characterInfo.MedalCount.ToString();

        rankSprite.spriteName = PlayerRankTable.GetRankData(characterInfo.Rank).GetIconName();

        upPtLabel.text = characterInfo.RankPoints.ToString();

        // Below the cap, the text is current experience over the experience of the LEVEL_DATA row
        // for the current level; 120 experience with a row value of 300 shows 120/300. At or above
        // the cap, it shows a dash.
        if (characterInfo.Level < LevelTable.LevelCap)
        {
            LEVEL_DATA lvMaster = MasterDataManager.Instance.Get<LevelTable>().Get(characterInfo.Level);
            // プレイヤレベルが最大値未満の場合、現在の経験値/次のレベルに必要な経験値
            string expNext = lvMaster.experience.ToString();
            expLabel.text = characterInfo.Experience + "/" + expNext;
        }
        else
        {
            // プレイヤレベルが最大値以上の場合、「－」と表示させる
            expLabel.text = "－";
        }
    }
}
