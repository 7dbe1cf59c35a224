// Stand-in for the game's SMS billing bridge to the carrier billing SDKs: every purchase answers UNPAID (see below).
using UnityEngine;

/// <summary>
/// Stand-in for the game's SMS billing bridge to the carrier billing SDKs. There is no carrier here, so every
/// purchase answers UNPAID through the failure callback its caller waits for. Only a test's own call to
/// Complete(index) delivers the success callback.
/// Products: 0 unlock all stages, 1-6 shop packs, 7-9 super bombs, 10 holy water, 11 EXP multiplier, 12 1-mao pack.
/// </summary>
public class SMSIAPManager : MonoBehaviour
{
	public static SMSIAPManager m_pIns;

	public PAY_CHANNEL payChannel = PAY_CHANNEL.CHINA_MOBILE;

	// What only a paid answer (or the game's own debug build) leads to: the start's button presses never reach these.
	public static readonly string[] PaidOnly = { "UnlockStageComplete", "BuySuperBombComplete", "GetGiftPack_1mao", "Real_Relive", "GetGem", "InitGem" };

	void Awake()
	{
		m_pIns = this;
	}

	public string GetChannelName()
	{
		return payChannel.ToString();
	}

	public bool is1YUANGift()
	{
		return false;
	}

	public void BuyItemTrigger(ItemConfigData.ItemConfigType type)
	{
		BuyItemTrigger((int)type);
	}

	public void BuyItemTrigger(int index)
	{
		Debug.Log("SMSIAPManager BuyItemTrigger " + index + ": no carrier billing, not paid");
		Answer(index, false);
	}

	/// <summary>
	/// For tests only: delivers the success callback of product index.
	/// </summary>
	public void Complete(int index)
	{
		Answer(index, true);
	}

	void Answer(int index, bool paid)
	{
		GameObject ui = GameObject.Find("UIController");
		switch (index)
		{
		case 0:
			ui.SendMessage(paid ? "UnlockStageComplete" : "UnlockStageFailed");
			break;
		case 7:
		case 8:
		case 9:
			ui.SendMessage(paid ? "BuySuperBombComplete" : "BuySuperBombFailed");
			break;
		case 10:
			ui.SendMessage("callback_BuyShengShuiResult", paid);
			break;
		case (int)ItemConfigData.ItemConfigType.UPGRADE_EXPMultiple:
			ui.SendMessage("callback_UpgradeEXP_Success", paid);
			break;
		case 12:
			ui.SendMessage("callback_GiftPack1Mao_Result", paid);
			break;
		default:
			if (paid) ShopManager.m_pIns.gameObject.SendMessage("SMS_PurchaseComplete", index);
			else ShopManager.m_pIns.gameObject.SendMessage("SMS_PurchaseFailed");
			break;
		}
	}
}
