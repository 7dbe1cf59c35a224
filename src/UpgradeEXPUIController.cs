/*
 * Runs the dialogs for buying the next experience-multiplier tier, which is capped at 5 and stored
 * in GameRunningData.m_pIns.EXP_Multiple. When the value is below 5, the upgrade button goes
 * straight to _invoke_UpgradeEXP_Yes, which starts the purchase through SMSIAPManager and closes
 * the confirm alert. At 5 or more, it opens the alert as a notice instead.
 * callback_Upgrade_Success takes the purchase result, raises and saves the multiplier on success,
 * refreshes the next-tier label and opens the result alert, which _invoke_CloseUpgradeSuccessAlert
 * hides.
 */
using UnityEngine;

public class UpgradeEXPUIController : MonoBehaviour
{
    
    public GameObject m_UpgradeEXPConfirmAlert;

    public SpriteText m_UpgradeEXPDescSprite;
    
    public SpriteText m_UpgradeEXPSureSprite;

    public GameObject m_UpgradeEXPConfirmNoBtn;

    public GameObject m_UpgradeEXPConfirmYesBtn;

    public GameObject m_UpgradeSuccessAlert;

    public SpriteText m_UpgradeSuccessSprite;

    public SpriteText m_NextUpgradeEXPSprite;
	
	// Use this for initialization
	void Start () {
        // Both alerts start hidden, so they only appear through the button and callback handlers.
        m_UpgradeEXPConfirmAlert.SetActive(false);

        m_UpgradeSuccessAlert.SetActive(false);

        UpgradeExpTextTip();

	}
	
	// Update is called once per frame
	void Update () {
	    	
	}

    public void _invoke_UpgradeEXPMultiple()
    {
        // Below the cap, no dialog is shown and the purchase is triggered at once.
        if (GameRunningData.m_pIns.EXP_Multiple < 5)
        {
            _invoke_UpgradeEXP_Yes();
            return;
        }

        SoundController.m_pIns.PlaySoundByName("Button_Menu");
        Debug.Log("_invoke_UpgradeEXPMultiple, EXP_Multiple:" + GameRunningData.m_pIns.EXP_Multiple);
        if (m_UpgradeEXPConfirmAlert != null)
        {
            m_UpgradeEXPConfirmAlert.SetActive(true);

            string descStr = "只需花费5元,就可以让升级速度再度翻倍,达到迅捷的三倍!";
            string sureStr = "是否激活?";

            // At the cap, the No button is hidden and the text and Yes button are moved, so the
            // alert becomes a one-button notice.
            if (GameRunningData.m_pIns.EXP_Multiple >= 5)
            {
                descStr = "神啊,已经升到顶级了!";
                sureStr = string.Empty;

                m_UpgradeEXPConfirmNoBtn.SetActive(false);

                m_UpgradeEXPDescSprite.transform.localPosition = new Vector3(461.3828f, 368.6485f, -377.8f);

                m_UpgradeEXPConfirmYesBtn.transform.localPosition = new Vector3(446.5244f, 155.5755f, -372.300f);
            }
            else if (GameRunningData.m_pIns.EXP_Multiple == 4)
            {
                descStr = "只需花费5元,可以让升级速度翻啊翻啊翻,达到如神般的五倍!";
            }
            else if (GameRunningData.m_pIns.EXP_Multiple == 3)
            {
                descStr = "只需花费5元,可以让升级速度再度翻翻倍,达到令人发指的四倍.";
            }
            

            m_UpgradeEXPDescSprite.Text = string.Empty + descStr;

            m_UpgradeEXPSureSprite.Text = string.Empty + sureStr;
        }
    }

    //升级的最终回调
    public void _invoke_UpgradeEXP_Yes()
    {
        SoundController.m_pIns.PlaySoundByName("Button_Menu");

        // The cap is checked again here, so pressing Yes at the top tier only plays the sound and
        // closes the alert.
        if (GameRunningData.m_pIns.EXP_Multiple < 5)
        {
            SMSIAPManager.m_pIns.BuyItemTrigger(ItemConfigData.ItemConfigType.UPGRADE_EXPMultiple);
        }

        // Reuses the No handler to clear the description and hide the confirm alert.
        _invoke_UpgradeEXP_No();
    }

    public void _invoke_UpgradeEXP_No()
    {
        SoundController.m_pIns.PlaySoundByName("Button_Menu");
        if (m_UpgradeEXPConfirmAlert != null)
        {
            m_UpgradeEXPDescSprite.Text = string.Empty;
            m_UpgradeEXPConfirmAlert.SetActive(false);
        }
    }

    public void callback_Upgrade_Success(bool success)
    {
        // On failure, or when the multiplier is already capped, the value stays the same, but the
        // result alert still opens with the matching message.
        if (success && GameRunningData.m_pIns.EXP_Multiple < 5)
        {
            GameRunningData.m_pIns.EXP_Multiple++;

            // Saved to PlayerPrefs under "EXP_Multiple" so the new tier outlasts the session.
            PlayerPrefs.SetInt("EXP_Multiple", GameRunningData.m_pIns.EXP_Multiple);

            UpgradeExpTextTip();
        }

        ShowUpgradeSuccessAlert(success);
    }

    private void UpgradeExpTextTip()
    {
        if (m_NextUpgradeEXPSprite != null)
        {
            // Shows the tier the next purchase gives. For example, a multiplier of 3 shows "x4",
            // and a multiplier of 5 or more stays at "x5".
            m_NextUpgradeEXPSprite.Text = (GameRunningData.m_pIns.EXP_Multiple >= 5 ? "x5" : "x" + (GameRunningData.m_pIns.EXP_Multiple + 1));
        }
    }

    private void ShowUpgradeSuccessAlert(bool success)
    {
        m_UpgradeSuccessAlert.SetActive(true);

        if (success)
        {
            // The success text and the failure text use different vertical positions.
            m_UpgradeSuccessSprite.transform.localPosition = new Vector3(461.3828f, 439.6934f, -377.8f);
            m_UpgradeSuccessSprite.Text = "经验升级倍数已经变为" + GameRunningData.m_pIns.EXP_Multiple + "倍! 赶紧去战斗,看看成长的速度吧!";
        }
        else 
        {
            m_UpgradeSuccessSprite.transform.localPosition = new Vector3(461.3828f, 368.6485f, -377.8f);
            m_UpgradeSuccessSprite.Text = "升级失败，再试试?";
        }
    }

    public void _invoke_CloseUpgradeSuccessAlert()
    {
        SoundController.m_pIns.PlaySoundByName("Button_Menu");

        m_UpgradeSuccessSprite.Text = string.Empty;
        m_UpgradeSuccessAlert.SetActive(false);

    }
}
