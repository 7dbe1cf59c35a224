/*
 * Makes a new effect object at the origin on every call and keeps no pool; Awake sets the static
 * instance so other code can reach it.
 */
using UnityEngine;



public class EffectFactory3 : MonoBehaviour {

    public static EffectFactory3 m_pInstance = null;

    public GameObject EffectBomb;
    public GameObject EffectFireBall;
    public GameObject EffectMagicCircle;

    void Awake()
    {
        m_pInstance = this;
        if (EffectBomb == null)
        {
        }

    }

    public void Test()
    {
        Debug.Log(":  Test  ");
    }

    // 特效的生成 create bomb
    public GameObject CreateBomb()
    {

        // With no bomb prefab assigned, this logs a message and returns null instead of making a
        // copy.
        if (EffectBomb == null)
        {
            Debug.Log(": null   ");
            return null;
        }

        GameObject bomb = (GameObject)Instantiate(EffectBomb, Vector3.zero, Quaternion.identity);

        return bomb;

    }

    public GameObject CreateEffect(EFFECT_TYPE EffectType)
    {
        switch (EffectType)
        {
            case EFFECT_TYPE.Effect_Bomb:

                // The caller owns each new copy, must place it, and must get rid of it when done.
                return (GameObject)Instantiate(EffectBomb, Vector3.zero, Quaternion.identity);

            case EFFECT_TYPE.Effect_FireBall:

                return (GameObject)Instantiate(EffectFireBall, Vector3.zero, Quaternion.identity);
            case EFFECT_TYPE.Effect_MagicCircle:

                return (GameObject)Instantiate(EffectMagicCircle, Vector3.zero, Quaternion.identity);
            default:

                // Types other than these three give null.
                return null;

        }

    }

}
