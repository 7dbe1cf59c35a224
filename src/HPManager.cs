/*
 * Gives a health bar object to another object by sending the BundleHP message.
 */
using UnityEngine;
using System.Collections.Generic;

public class HPManager : MonoBehaviour
{
    public GameObject HP_Prefab;

    public List<GameObject> HP_List;

    void Start()
    {

    }

    void Update()
    {

    }

    private void Create(GameObject obj)
    {
        // HP_List must hold at least one entry; every call activates and hands over the same first
        // entry.
        HP_List[0].active = true;
        obj.SendMessage("BundleHP", HP_List[0]);

    }

    private void RecoverHP()
    {

    }
}
