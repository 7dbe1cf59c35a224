/*
 * Holds static starting HP values for each enemy kind and a shared IceDeltaTime value; instances
 * do nothing in Start or Update.
 */
using UnityEngine;

public class EnemyData : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }

    public static int BaseHP_YuanShiRen = 90;
    public static int BaseHP_BaoZi = 95;
    public static int BaseHP_YeZhu = 300;

    public static int BaseHP_TouShiRen = 60;
    public static int BaseHP_FeiLong = 115;

    public static int BaseHP_XingXing = 800;
    public static int BaseHP_TouShiChe = 1300;

    public static float IceDeltaTime = 6;
}
