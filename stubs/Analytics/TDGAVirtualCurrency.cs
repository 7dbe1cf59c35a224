// Stand-in for the TalkingData SDK's payment tracking (TDGAVirtualCurrency): logs each charge.
public class TDGAVirtualCurrency
{
	public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType)
	{
		AnalyticsLog.Event("TDGAVirtualCurrency.OnChargeRequest", orderId + " " + iapId + " " + currencyAmount + " " + currencyType + " " + virtualCurrencyAmount + " " + paymentType);
	}

	public static void OnChargeSuccess(string orderId)
	{
		AnalyticsLog.Event("TDGAVirtualCurrency.OnChargeSuccess", orderId);
	}
}
