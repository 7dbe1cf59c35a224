/*
 * Keeps a reusable pool of effect objects so callers can show an effect without making a new one
 * each time. Start reads the saved level to decide how many idle copies of each effect type to
 * keep. It then tops every type up to that number. A request first tops its type up again, then
 * wakes the first idle copy whose name matches, reruns its Start and returns it. DestoryAllEffect
 * puts every copy back to idle and refills the pool.
 */
using UnityEngine;
using System.Collections.Generic;



public class EffectFactory : MonoBehaviour
{

    /// <summary>
    /// Set in Awake, so other scripts can reach the factory only after this object has woken.
    /// </summary>
    public static EffectFactory m_pInstance = null;

    public GameObject EffectBomb;
    public GameObject EffectFireBall;
    public GameObject EffectBombLeft;
    public GameObject EffectZex;
    public GameObject EffectTest;
    public GameObject EffectStone;
    public GameObject EffectIce;
    public GameObject EffectThunder;
    public GameObject EffectCritical;
    public GameObject EffectStoneBomb;
    public GameObject EffectHited;
    public GameObject EffectSuperBomb;
	public GameObject Effect_BigBomb;

    /// <summary>
    /// Holds the clones of every effect type together; a clone is found again by its name, and an
    /// inactive clone counts as free.
    /// </summary>
    public List<GameObject> m_EffectList;
    /// <summary>
    /// Stays 0 until Start runs InitEffectList, so a request made before then tops up nothing and
    /// gets null.
    /// </summary>
    public int EffectMaxNumber = 0;

    void Awake()
    {
        m_pInstance = this;
        if (EffectBomb == null)
        {
            Debug.Log(":EffectFactory\tAwake = null   ");
        }

        // The list is made in Awake, so requests made after Awake but before Start find an empty
        // list rather than none.
        m_EffectList = new List<GameObject>();
    }

    void Start()
    {
        InitEffectList();


    }

    void InitEffectList()
    {
		// If the key is missing, GetInt gives 0, which lands in the first band; level 75 gives 2
		// idle copies per type and level 120 gives 3.
		int MyLevel = PlayerPrefs.GetInt("Level");
		if (MyLevel <= 50)
		{
			EffectMaxNumber = 1;
			
		}
		else if (MyLevel <= 100)
		{
			EffectMaxNumber = 2;
			
		}
		else
		{
			EffectMaxNumber = 3;
			
		}

        // Tops up every type that has an assigned prefab, so the first request for each type finds
        // a copy ready.
        CheckEffect(EFFECT_TYPE.Effect_Stone);
        CheckEffect(EFFECT_TYPE.Effect_Test);
        CheckEffect(EFFECT_TYPE.Effect_Zex);
        CheckEffect(EFFECT_TYPE.Effect_Bomb);
        CheckEffect(EFFECT_TYPE.Effect_FireBall);
        CheckEffect(EFFECT_TYPE.Effect_BombLeft);
        CheckEffect(EFFECT_TYPE.Effect_Ice);
        CheckEffect(EFFECT_TYPE.Effect_Thunder);
        CheckEffect(EFFECT_TYPE.Effect_Critical);
        CheckEffect(EFFECT_TYPE.Effect_StoneBomb);
        CheckEffect(EFFECT_TYPE.Effect_Hited);
        CheckEffect(EFFECT_TYPE.Effect_SuperBomb);
    }

    GameObject GetEffectFromList(EFFECT_TYPE EffectType)
    {
        // Topping up first means an idle copy exists whenever the prefab is assigned and Start has
        // run.
        CheckEffect(EffectType);

        string MyEffect = string.Empty;
        MyEffect = EffectListName(EffectType);
        for (int i = 0; i < m_EffectList.Count; i++)
        {
            // Takes the first free clone in list order; busy clones with the same name are passed
            // over.
            if (m_EffectList[i].transform.name == MyEffect && !m_EffectList[i].active)
            {
                m_EffectList[i].SetActive(true);
                // Start runs again on a reused clone so it restarts its effect, and this happens
                // before CreateEffect moves it.
                m_EffectList[i].SendMessage("Start");
                return m_EffectList[i];
            }
        }

        // This is reached when no free clone of the type exists, for example when the type has no
        // prefab.
        return null;
    }

    void CheckEffect(EFFECT_TYPE EffectType)
    {
        int effectnumber = 0;
        int FillNumber = 0;
        GameObject NewMeffect;
        GameObject MyPrefab = null;

        string MyEffect = string.Empty;
        MyPrefab = EffectListPreb(EffectType);
        // An unassigned prefab has no name to build, so its type is left unfilled.
        if (MyPrefab == null)
        {
            return;
        }
        MyEffect = EffectListName(EffectType);

        // Only idle copies are counted, so busy copies do not fill the quota; the pool grows by
        // one copy each time every copy of a type is in use.
        for (int i = 0; i < m_EffectList.Count; i++)
        {
            if (m_EffectList[i].transform.name == MyEffect && !m_EffectList[i].active)
            {
                effectnumber++;
            }
        }

        // With EffectMaxNumber 3 and one idle copy, 2 copies are added; if more are idle than the
        // quota the result is negative, the loop is skipped and nothing is removed.
        FillNumber = EffectMaxNumber - effectnumber;

        for (int i = 0; i < FillNumber; i++)
        {
            // Each new copy is made at the origin and made inactive at once, so it waits unseen
            // until it is handed out.
            NewMeffect = (GameObject)Instantiate(MyPrefab, Vector3.zero, Quaternion.identity);
            NewMeffect.active = false;
            m_EffectList.Add(NewMeffect);
        }
    }


    // 特效的生成 
    public GameObject CreateEffect(EFFECT_TYPE EffectType, Vector3 position)
    {
        GameObject tmp_EffectObject = null;
        tmp_EffectObject = GetEffectFromList(EffectType);
        // The position is set after the clone has been woken and its Start has already run.
        tmp_EffectObject.transform.position = position;
        return tmp_EffectObject;
    }

    public GameObject CreateEffect(EFFECT_TYPE EffectType)
    {


        // The clone keeps whatever position it had before, so the caller must place it.
        return GetEffectFromList(EffectType);
    }


    // 清除场景中的所有特效 
    public void DestoryAllEffect()
    {
        // Deactivates the copies but destroys none of them, so the whole pool becomes free for
        // reuse.
        for (int i = 0; i < m_EffectList.Count; i++)
        {
            if (m_EffectList[i] != null)
            {
                m_EffectList[i].SetActive(false);
            }
            else
            {
                Debug.Log(":  m_EffectList[i]  is null");
            }
        }

        // Works out the quota again from the current saved level and tops the types up to it.
        InitEffectList();
    }

    /// <summary>
    /// Gives null for any type not named in the chain below, and for a prefab that was never
    /// assigned.
    /// </summary>
    GameObject EffectListPreb(EFFECT_TYPE EffectType)
    {
        GameObject NewPrefab = null;
        if (EffectType == EFFECT_TYPE.Effect_Bomb)
        {
            NewPrefab = EffectBomb;
        }
        else if (EffectType == EFFECT_TYPE.Effect_FireBall)
        {
            NewPrefab = EffectFireBall;
        }
        else if (EffectType == EFFECT_TYPE.Effect_BombLeft)
        {
            NewPrefab = EffectBombLeft;
        }
        else if (EffectType == EFFECT_TYPE.Effect_Zex)
        {
            NewPrefab = EffectZex;
        }
        else if (EffectType == EFFECT_TYPE.Effect_Test)
        {
            NewPrefab = EffectTest;
        }
        else if (EffectType == EFFECT_TYPE.Effect_Stone)
        {
            NewPrefab = EffectStone;
        }
        else if (EffectType == EFFECT_TYPE.Effect_Ice)
        {
            NewPrefab = EffectIce;
        }
        else if (EffectType == EFFECT_TYPE.Effect_Thunder)
        {
            NewPrefab = EffectThunder;
        }
        else if (EffectType == EFFECT_TYPE.Effect_Critical)
        {
            NewPrefab = EffectCritical;
        }
        else if (EffectType == EFFECT_TYPE.Effect_StoneBomb)
        {
            NewPrefab = EffectStoneBomb;
        }
        else if (EffectType == EFFECT_TYPE.Effect_Hited)
        {
            NewPrefab = EffectHited;
        }
        else if (EffectType == EFFECT_TYPE.Effect_SuperBomb)
        {
            NewPrefab = EffectSuperBomb;
        }
        return NewPrefab;
    }

    /// <summary>
    /// Builds the name Unity gives a copy made by Instantiate, which is the prefab name followed by
    /// "(Clone)"; renaming a copy takes it out of the pool.
    /// </summary>
    string EffectListName(EFFECT_TYPE EffectType)
    {
        string MyName = null;
        if (EffectType == EFFECT_TYPE.Effect_Bomb)
        {
            MyName = EffectBomb.transform.name;
        }
        else if (EffectType == EFFECT_TYPE.Effect_FireBall)
        {
            MyName = EffectFireBall.transform.name;
        }
        else if (EffectType == EFFECT_TYPE.Effect_BombLeft)
        {
            MyName = EffectBombLeft.transform.name;
        }
        else if (EffectType == EFFECT_TYPE.Effect_Zex)
        {
            MyName = EffectZex.transform.name;
        }
        else if (EffectType == EFFECT_TYPE.Effect_Test)
        {
            MyName = EffectTest.transform.name;
        }
        else if (EffectType == EFFECT_TYPE.Effect_Stone)
        {
            MyName = EffectStone.transform.name;
        }
        else if (EffectType == EFFECT_TYPE.Effect_Ice)
        {
            MyName = EffectIce.transform.name;
        }
        else if (EffectType == EFFECT_TYPE.Effect_Thunder)
        {
            MyName = EffectThunder.transform.name;
        }
        else if (EffectType == EFFECT_TYPE.Effect_Critical)
        {
            MyName = EffectCritical.transform.name;
        }
        else if (EffectType == EFFECT_TYPE.Effect_StoneBomb)
        {
            MyName = EffectStoneBomb.transform.name;
        }
        else if (EffectType == EFFECT_TYPE.Effect_Hited)
        {
            MyName = EffectHited.transform.name;
        }
        else if (EffectType == EFFECT_TYPE.Effect_SuperBomb)
        {
            if (EffectSuperBomb != null)
            {
                MyName = EffectSuperBomb.transform.name;
            }
            
        }

        MyName += "(Clone)";
        return MyName;
    }


}
