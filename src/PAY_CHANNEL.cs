/// <summary>
/// Carrier / store the SMS billing goes through (SMSIAPManager.payChannel).
/// </summary>
public enum PAY_CHANNEL
{
	CHINA_MOBILE,
	CHINA_UNICOM,
	TYPE_CHN_UCGAME,
	MM03,
}
