/// <summary>
/// Billing product numbers that have a name; the others are passed to SMSIAPManager.BuyItemTrigger as plain numbers.
/// </summary>
public class ItemConfigData
{
	public enum ItemConfigType
	{
		UPGRADE_EXPMultiple = 11,
	}
}
