/*
 * Keeps a pool of inactive arrow objects in m_DeadBullets and fires volleys from it. Init rebuilds
 * the pool: it destroys the old entries, reads arrow count and damage from talent data, adopts
 * NPC-tagged arrows already in the scene and tops the pool up to ten. Each Update that passes the
 * tutorial, loading, stop and game-over gates aims at the point under the held mouse button, or at
 * the leftmost live enemy when editor auto-shoot is on. It fires once the cooldown reaches
 * ShootRate. Fired arrows leave the list and return through AddArrowToDeadList.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using EasyMotion2D;

public class BowBase : MonoBehaviour
{
    public GameObject m_Bullet;
    public List<GameObject> m_DeadBullets;

    float ArrowAdjustY;
    float ShootRate;
    float shootDeltaTime = 0.66f;

    /// <summary>
    /// Vertical offset for each arrow of a volley, indexed by arrow number; it must hold
    /// ArrowNumber entries.
    /// </summary>
    List<float> ArrayList;

    int ArrowNumber;
    float ArrowAdjustX = -2f;
    /// <summary>
    /// Seconds since the last volley; Attack resets it to 0 and Update compares it with ShootRate.
    /// </summary>
    float currentShootDeltaTime = 0.99f;

    string BowName = "Bow";
    private EasyMotion2D.SpriteRenderer spriteRenderer;
    private SpriteAnimation spriteAnimation;

    Vector3 temple_Vector3;
    Vector3 temple_Dir;
    Quaternion Temple_Target;
    Vector3 AttackDir;
    Ray ray;
    RaycastHit hit;

    private TalentData m_TalentData;
    bool bStopShot = false;

    void Awake()
    {
        BowName = transform.name;
        spriteRenderer = GetComponent<EasyMotion2D.SpriteRenderer>();
        spriteAnimation = GetComponent<SpriteAnimation>();
        spriteAnimation.Play(BowName + "Shoot");
        Init();
    }

    public void Init()
    {
        ShootRate = GameRunningData.m_pIns.WeaponRate;
        currentShootDeltaTime = shootDeltaTime;

        // Old pooled arrows are destroyed before the list is replaced, so a second Init does not
        // leave the previous arrows in the scene.
        for(int Num = 0; Num<m_DeadBullets.Count; Num++)
        {
            Destroy(m_DeadBullets[Num]);
        }
        m_DeadBullets = new List<GameObject>();
        m_DeadBullets.Clear();

        InitArrowPosition();
        AddArrowFromScene();
        CheckBullets();
    }

    void CheckBullets()
    {
        // Tops the pool up to ten: with 7 waiting it adds 3; with ten or more the count is zero or
        // negative and nothing is made.
        AddBullet(10 - m_DeadBullets.Count);
    }
    void AddBullet(int num)
    {
        for (int Num = 0; Num < num; Num++)
        {
            GameObject b = (GameObject)Instantiate(m_Bullet, Common.SPAWN_POS_NO_VIEW, Quaternion.identity);
            b.active = false;
            m_DeadBullets.Add(b);
        }
    }

    public void Attack()
    {
        currentShootDeltaTime = 0;
        {
            ShootNormalBullet();
        }
    }

    void ShootNormalBullet()
    {
        if (GameRunningData.m_pIns.bSpellSkill) return;
		SoundController.m_pIns.PlaySoundByName("Shoot");

        for (int Num = 0; Num < ArrowNumber; Num++)
        {
            CheckBullets();

            if (m_DeadBullets.Count>0)
            {
                // Takes the first inactive entry, rebuilding a destroyed (null) entry in place
                // first so no missing object is handed out.
                for (int i = 0; i < m_DeadBullets.Count; i++)
                {
                    if (m_DeadBullets[i] == null)
                    {
                        GameObject b = (GameObject)Instantiate(m_Bullet, Common.SPAWN_POS_NO_VIEW, Quaternion.identity);
                        b.active = false;
                        m_DeadBullets[i] = b;
                    }
                    if (!m_DeadBullets[i].active)
                    {
                        m_DeadBullets[i].active = true;
                        m_DeadBullets[i].transform.position = new Vector3(transform.position.x + ArrowAdjustX,
                                                                          transform.position.y,
                                                                          transform.position.z);
                        // SetOffect must arrive before SetDirection, because SetDirection reads
                        // the offset and starts the arrow moving.
                        m_DeadBullets[i].SendMessage("SetOffect", ArrayList[Num]);
                        m_DeadBullets[i].SendMessage("SetDirection", AttackDir);

                        // Removing the entry marks the arrow as in flight; the break limits each
                        // pass of the outer loop to at most one arrow.
                        m_DeadBullets.RemoveAt(i);
                        break;
                    }
                }
            }
            else
            {
                Debug.Log("m_DeadBullets.Count < 0 ");
            }
        }
    }

    public void AddArrowToDeadList(GameObject ArrowObject)
    {
        ArrowObject.active = false;
        m_DeadBullets.Add(ArrowObject);
    }

    public void AddArrowFromScene()
    {
        GameObject[] Arrows = GameObject.FindGameObjectsWithTag("NPC");
        foreach (GameObject Arrow in Arrows)
        {
            // Each adopted arrow looks up the Bow-tagged object again so its Remove returns it to
            // a bow's pool.
            Arrow.SendMessage("FindBow");
            Arrow.active = false;
            m_DeadBullets.Add(Arrow);
        }
    }

    void Update()
    {
        if (GameRunningData.m_pIns.g_IsTutorial && GameRunningData.m_pIns.g_TeachStep < 3) {
			return;	
		}
        if (GameRunningData.m_pIns.gLoading) return;
        // This check comes before the timer advances, so no cooldown builds up while shooting is
        // stopped; the game-over and time-scale checks return after it.
        if(bStopShot) return;
        currentShootDeltaTime += Time.deltaTime;

        if (GameRunningData.m_pIns.bGameOver) return;
        if (Time.timeScale < 0.01f) return;

        if (Common.AUTO_SHOOT && Application.isEditor)
        {
            AutoShoot();
        }
        else if (Input.GetMouseButton(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // Only a raycast that hits a collider gives an aim point; otherwise the bow neither
            // turns nor fires this frame.
            if (!Physics.Raycast(ray, out hit)) { return; }
            if (null == hit.collider) { return; }

            temple_Dir = new Vector3(hit.point.x - transform.position.x,
                                                        hit.point.y - transform.position.y, 0);
            temple_Dir = temple_Dir.normalized;
            // The length of 100 only feeds the angle; the arrow normalizes the direction again in
            // SetDirection.
            temple_Dir = temple_Dir * 100;
            ChangeDirection(temple_Dir);

            if (currentShootDeltaTime >= ShootRate)
            {
                AttackDir = temple_Dir;
                Attack();
            }
		}
    }

    public void ChangeDirection(Vector3 dir)
    {
        float angle = Vector3.Angle(new Vector3(1f, 0, 0), dir);

        if (dir.y < 0)
        {
            angle = -angle;
        }

        Temple_Target = Quaternion.AngleAxis(angle, Vector3.forward);
        transform.rotation = Temple_Target;
    }

    void InitArrowPosition()
    {
        ShootRate = GameRunningData.m_pIns.WeaponRate;
        
        ArrayList = new List<float>();
        ArrowNumber = 1;
        
        m_TalentData = TalentData.GetSingleton();
        // Copies the talent arrow count and damage into GameRunningData, where ArrowBase.Init
        // later reads WeaponAP.
        GameRunningData.m_pIns.MultiArrowNumber = m_TalentData.GetTalentArrowNumber();
        GameRunningData.m_pIns.WeaponAP = m_TalentData.GetTalentArrowDamage();
        ArrowNumber = GameRunningData.m_pIns.MultiArrowNumber;
        
        //调整射出的箭的偏移量
        if (ArrowNumber == 1)
        {
            // Offsets are added to the y of the normalized aim, mostly symmetric about zero: three
            // arrows get 0, +0.06 and -0.06. A count outside 1 to 5 leaves the list empty.
            ArrayList.Add(0.0f);
        }
        else if (ArrowNumber == 2)
        {
            ArrayList.Add(0.035f);
            ArrayList.Add(-0.035f);
        }
        else if (ArrowNumber == 3)
        {
            ArrayList.Add(0.0f);
            ArrayList.Add(0.06f);
            ArrayList.Add(-0.06f);
        }
        else if (ArrowNumber == 4)
        {
            ArrayList.Add(0.027f);
            ArrayList.Add(-0.027f);
            
            ArrayList.Add(0.08f);
            ArrayList.Add(-0.08f);
        }
        else if (ArrowNumber == 5)
        {
            ArrayList.Add(0.0f);
            ArrayList.Add(-0.05f);
            ArrayList.Add(0.05f);

            ArrayList.Add(-0.1f);
            ArrayList.Add(0.1f);
        }
    }

    void ShowAllArrows()
    {
        // Reactivates NPC-tagged objects and inactive pooled arrows; BowManager.RemoveBow sends
        // this before it destroys the bow.
        GameObject[] Arrows = GameObject.FindGameObjectsWithTag("NPC");
        foreach (GameObject Arrow in Arrows)
        {
            Arrow.active = true;
        }

        for (int Num = 0; Num < m_DeadBullets.Count; Num++)
        {
            if (m_DeadBullets[Num] != null && !m_DeadBullets[Num].active)
            {
                m_DeadBullets[Num].active = true;
            }
        }
    }

    void AutoShoot()
    {
        // Uses the same cooldown as manual shooting, so auto-shoot keeps the same rate.
        if (currentShootDeltaTime<ShootRate) { return; }

        float FirstPosition = 9999.9f;
        // If no enemy passes the checks below, index 0 stays selected and the first enemy found is
        // still the target.
        int FirstIndex = 0;

        GameObject[] Enemys = GameObject.FindGameObjectsWithTag("Enemy");
        if (Enemys.Length == 0) { return; }
        for (int i = 0; i < Enemys.Length; i++)
        { 
            EnemyBase enemyBase = Enemys[i].GetComponent("EnemyBase") as EnemyBase;
            // The target is the enemy with the smallest x that has an EnemyBase with HP above 0
            // and a y above -322.
            if (Enemys[i].transform.position.x < FirstPosition && enemyBase != null && enemyBase.m_HP>0)
            {
                if (Enemys[i].transform.position.y > -322)
                {
                    FirstPosition = Enemys[i].transform.position.x;
                    FirstIndex = i;
                }
            }
        }

        if (Enemys[FirstIndex] == null) { return; }

        // The aim point is raised by AutoShootOffest_Y above the target's position.
        temple_Dir = new Vector3(
            Enemys[FirstIndex].transform.position.x - transform.position.x,
            Enemys[FirstIndex].transform.position.y - transform.position.y + AutoShootOffest_Y, 0);
        temple_Dir = temple_Dir.normalized;
        temple_Dir = temple_Dir * 100;
        ChangeDirection(temple_Dir);

        AttackDir = temple_Dir;
        Attack();

    }
    int AutoShootOffest_Y = 50;

    void StopShot()
    {
        // Set and cleared by BowManager's StopShot and ResumeShot through SendMessage.
        bStopShot = true;
    }
    void ResumeShot()
    {
        bStopShot = false;
    }
}
