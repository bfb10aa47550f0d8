using System;
using System.Linq;
using Solleren.Eagle.Network;

/// <summary>
/// スタミナが足りないときのダイアログ
/// 持ち物からスタミナ回復アイテムを探して使うか聞き、使ったらキャラクター情報を更新して onRecovered を呼ぶ
/// 持っていなければ足りないことだけを知らせる
/// </summary>
public class RecoverStaminaDialog
{
	public static void Open(int staminaCost, Action onRecovered)
	{
		CharacterItemInfo.LoadItems(items => Open(staminaCost, FindPotion(items), onRecovered));
	}

	private static void Open(int staminaCost, CharacterItemInfo potion, Action onRecovered)
	{
		var manager = WebAPIManager.GetInstance();
		var title = TextManager.GetString("RECOVER_STAMINA_TITLE");
		if (potion == null)
		{
			YesNoDialogPanel.Open(title, TextManager.Format("RECOVER_STAMINA_NO_ITEM", staminaCost, manager.CharacterInfo.ExpectedStamina));
			return;
		}
		YesNoDialogPanel.Open(title,
			TextManager.Format("RECOVER_STAMINA_MESSAGE", staminaCost, manager.CharacterInfo.ExpectedStamina, potion.GetItemData().name, potion.Amount),
			() => UsePotion(potion, onRecovered), null);
	}

	private static CharacterItemInfo FindPotion(System.Collections.Generic.List<CharacterItemInfo> items)
	{
		if (items == null)
		{
			return null;
		}
		return items.FirstOrDefault(item => item.Amount > 0 &&
			((RESULT_TYPE)item.GetItemData().resultType == RESULT_TYPE.RESTORE_STAMINA ||
			 (RESULT_TYPE)item.GetItemData().resultType == RESULT_TYPE.RESTORE_STAMINA_PERCENT));
	}

	private static void UsePotion(CharacterItemInfo potion, Action onRecovered)
	{
		var manager = WebAPIManager.GetInstance();
		manager.WebAPI.StartTask(manager.WebAPI.Interface.UseCharacterItemAsync(manager.CharacterInfo.Id, potion.Id)
			.OnComplete(t =>
			{
				if (t.IsCompleted)
				{
					manager.CharacterInfo = t.Result.CharacterInfo;
					if (onRecovered != null)
					{
						onRecovered();
					}
				}
			}),
			() => UsePotion(potion, onRecovered));
	}
}
