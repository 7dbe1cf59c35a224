/*
 * Creates, controls and removes the player's bow through the Bow tag. ShowBow instantiates the
 * prefab chosen by the saved CurrentEquip index and CreateTechBow instantiates the last prefab.
 * The other methods find the bow and forward StopShot, ResumeShot or ShowAllArrows by SendMessage.
 * RemoveBow then destroys the bow and every NPC-tagged arrow.
 */
using UnityEngine;

public class BowManager : MonoBehaviour
{
    public GameObject[] Bow;
    GameObject CurrentBow;
    int CurrentEquip;

    GameObject[] Arrows;


	void Start ()
    {
        
	}
	
	void Update ()
    {
	
	}

    void HideBow()
    {
    }

    void ShowBow()
    {
        // GetInt returns 0 when the key was never saved, so the first prefab is used.
        CurrentEquip = PlayerPrefs.GetInt("CurrentEquip");
        Instantiate(Bow[CurrentEquip], Common.SHOOT_START_POS, Quaternion.identity);
    }

    void CreateTechBow()
    {
		Debug.Log ("♂* CreateTechBow  ♥*");
        Instantiate(Bow[Bow.Length - 1], Common.SHOOT_START_POS, Quaternion.identity);
        GameObject BowObject = GameObject.FindGameObjectWithTag("Bow");
        
        if (BowObject != null)
        {
            // Init runs again after the bow's own Awake, which re-reads talent data and rebuilds
            // the pool.
            BowObject.SendMessage("Init");
        }
    }

    void StopShot()
    {
        GameObject BowObject = GameObject.FindGameObjectWithTag("Bow");
        if (BowObject != null)
        {
            BowObject.SendMessage("StopShot");
        }
    }
    void ResumeShot()
    {
        GameObject BowObject = GameObject.FindGameObjectWithTag("Bow");
        if (BowObject != null)
        {
            BowObject.SendMessage("ResumeShot");
        }
    }

    void RemoveBow()
    {
        GameObject BowObject = GameObject.FindGameObjectWithTag("Bow");
        if (BowObject != null)
        {
            BowObject.SendMessage("ShowAllArrows");
            Destroy(BowObject);
        }

        RemoveAll();
      
    }

    void RemoveAll()
    {
        Arrows = GameObject.FindGameObjectsWithTag("NPC");
        foreach (GameObject Arrow in Arrows)
        {
            Destroy(Arrow);
        }
    }
}
