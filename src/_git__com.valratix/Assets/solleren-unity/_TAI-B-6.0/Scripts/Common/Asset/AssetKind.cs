/// <summary>
/// アセットバンドルの種類
/// </summary>
public enum AssetKind
{
	MasterData,
	ReplayData,
	Images,
	AvatarParts,
	UIs,
}
