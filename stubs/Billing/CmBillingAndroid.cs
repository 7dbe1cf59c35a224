// Stand-in for the China Mobile billing SDK's Unity wrapper (CmBillingAndroid): there is no carrier here; its exit dialog only logs.
using UnityEngine;

public class CmBillingAndroid
{
	public static CmBillingAndroid Instance { get; } = new CmBillingAndroid();

	public void ExitWithUI()
	{
		Debug.Log("CmBillingAndroid ExitWithUI: no carrier exit dialog here");
	}
}
