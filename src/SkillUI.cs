/*
 * Controls one skill button's overlays. Bling glows when the cooldown finishes, Shadow and LowMana
 * grey the button out, and Lock hides the Circle, which receives the cooldown commands through
 * SendMessage. Lock may be null, so every use of it is checked.
 */
using UnityEngine;

public class SkillUI : MonoBehaviour
{

    public GameObject Bling; //亮光的特效
    public GameObject Circle; //圆环
    public GameObject Shadow; //阴影
    public GameObject Lock;
    public GameObject LowMana;

    // Use this for initialization
    void Start()
    {
        Bling.active = false;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 倒计时完成
    /// </summary>
    void Finish()
    {
        SoundController.m_pIns.PlaySoundByName("CD");
        Bling.active = true;
		
		//教学关
        if (GameRunningData.m_pIns.g_TeachStep == 3)
        {
            GameObject Manager = GameObject.Find("TutorialManager");
            Manager.SendMessage("StartTeachSkill");
        }
    }

    /// <summary>
    /// CD刚刚开始
    /// </summary>
    void StartCD()
    {
        Bling.active = false;
    }

    void Restart()
    {
        Circle.SendMessage("ReStartCD");
        Bling.active = false;
        Shadow.active = false;
        LowMana.active = false;
        // Without a Lock, the Circle's active state is left as it is.
        if (Lock != null)
        {
            Lock.active = false;
            Lock.SetActive(false);
            Circle.SetActive(true);
        }
    }

    void Refresh()
    {
        Circle.SendMessage("Refresh");
        Bling.active = false;
        if (Lock != null)
        {
            Lock.active = false;
            Lock.SetActive(false);
            Circle.SetActive(true);
        }
    }

    void Locked()
    {
        if (Lock != null)
        {
            Lock.active = true;
            Circle.SetActive(false);
        }

        // Locking shows the shadow without the low mana mark, unlike ShowShadow, which shows both.
        LowMana.active = false;
        Shadow.active = true;
    }

    void CheckSKill()
    {
        // DontRequireReceiver lets the call pass silently when Circle has no CheckSkill handler.
        Circle.SendMessage("CheckSkill", SendMessageOptions.DontRequireReceiver);
    }

    void ShowShadow()
    {
        Shadow.active = true;
        LowMana.active = true;
    }

    void HideShadow()
    {
        Shadow.active = false;
        LowMana.active = false;
    }
}
