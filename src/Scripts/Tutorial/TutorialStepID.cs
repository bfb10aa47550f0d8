/// <summary>
/// チュートリアルの段階。値はサーバーに保存する UserInfo.TutorialStep で、その段階を終えると保存される
/// (TutorialStep >= 値 ならその段階は終わっている)。
/// 400 未満: コース選択からのゴルフ、500 未満: ロッカー、500: 合成、600: レビュー、700/725: 1-2, 1-3 ホールへの案内
/// GolfPlayTips 以降はイベントのチュートリアルで、UserFlags で進める。
/// </summary>
public enum TutorialStepID
{
    None = 0,
    CharacterCreate = 100,
    AreaSelect = 200,
    HoleSelect = 300,
    SingleGolfPlay = 400,
    Locker = 500,
    Composition = 600,
    Review = 700,
    GuideToTheHole2 = 725,
    GuideToTheHole3 = 750,
    GolfPlayTips = 800,
    FreeGacha = 900,
    RareGacha = 1000,
}
