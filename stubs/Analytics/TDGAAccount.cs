// Stand-in for the TalkingData SDK's account (TDGAAccount) and its AccountType: logs the account it is given.
public enum AccountType
{
	ANONYMOUS,
}

public class TDGAAccount
{
	public static TDGAAccount SetAccount(string accountId)
	{
		AnalyticsLog.Event("TDGAAccount.SetAccount", accountId);
		return new TDGAAccount();
	}

	public void SetAccountType(AccountType type)
	{
		AnalyticsLog.Event("TDGAAccount.SetAccountType", type.ToString());
	}
}
