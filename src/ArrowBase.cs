/*
 * Moves one pooled arrow along its aim and, on its first trigger contact with an Enemy-tagged
 * object, sends that object one reusable MsgBattle that points back at this arrow. The bow
 * activates the arrow, then sends SetOffect and SetDirection; SetDirection clears bWait, so Update
 * starts moving it. Remove parks the arrow off view and returns it to the bow's pool through
 * AddArrowToDeadList.
 */
using UnityEngine;
using EasyMotion2D;

public class ArrowBase : MonoBehaviour
{
    public int m_Attack;
    private GameObject BowObject;
    bool bWait = true;

    /// <summary>
    /// Built once in Awake and sent on every hit, so a receiver reaches this arrow, and its current
    /// m_Attack, through the Attacker field.
    /// </summary>
    MsgBattle kInfo;
    private EasyMotion2D.SpriteRenderer spriteRenderer;
    private SpriteAnimation spriteAnimation;
    
    string ArrowName = "Arrow";

    /*range for attacks*/
    float m_AttackDistance = 1500;
    float m_MinX = 200;
    float m_MaxY = 300;
    float m_MoveSpeed = 10f;

    bool m_bAttecked = false;
    Quaternion Temple_Target;
    float m_Offset = 0;
    Vector3 m_Direction;

    void Awake()
    {
        ArrowName = transform.name;
        spriteRenderer = GetComponent<EasyMotion2D.SpriteRenderer>();
        spriteAnimation = GetComponent<SpriteAnimation>();
        spriteAnimation.Play(ArrowName + "Shoot");
        spriteRenderer.depth = 50;
        BowObject = GameObject.FindGameObjectWithTag("Bow");

        kInfo = new MsgBattle();
        kInfo.Attacker = this;
        Init();
    }

    public void Init()
    {
        m_bAttecked = false;
		bWait = true;

        //修改箭的伤害
        {
            m_Attack = GameRunningData.m_pIns.WeaponAP;
        }
        // Damage is WeaponAP scaled by MultiArrowDamage percent, then raised by g_ExtraDamage
        // percent, truncating at each step: 100 AP with 80 and 25 gives 80, then 100.
        m_Attack = (int) (GameRunningData.m_pIns.MultiArrowDamage*0.01f*m_Attack);
        m_Attack = (int)(m_Attack*(1f+GameRunningData.m_pIns.g_ExtraDamage*0.01f));
    }

    void Update()
    {
        if (!bWait)
        {
            Run();
        }
    }

    void FixedUpdate()
    {
        if (!bWait)
        {
        }
    }

    public void Attack(GameObject BeAttacker)
    {
		
        BeAttacker.SendMessage("MSG_Game", kInfo);

        Remove();
    }

    public void Run()
    {
        // The factors give 1000 units per second along m_Direction; because the y offset is added
        // after normalizing, offset arrows move slightly faster.
        transform.position += m_Direction * 100 * m_MoveSpeed * Time.deltaTime;
        // Leaving the box around the shooting start (200 behind to 1500 ahead in x, 300 either way
        // in y) returns the arrow to the pool.
        if (transform.position.x > Common.SHOOT_START_POS.x + m_AttackDistance
            || transform.position.x < Common.SHOOT_START_POS.x - m_MinX
            || transform.position.y > Common.SHOOT_START_POS.y + m_MaxY
            || transform.position.y < Common.SHOOT_START_POS.y - m_MaxY)
        {
            Remove();
        }
    }

    void OnTriggerEnter(Collider Other)
    {
        // Limits each flight to one hit, even if several enemy colliders are entered before the
        // arrow is parked.
        if (m_bAttecked)
            return;

        if (Other.gameObject.tag == "Enemy")
        {
            m_bAttecked = true;

            Attack(Other.gameObject);

            SoundController.m_pIns.PlaySoundByName("Hit");
        }
    }

    void Remove()
    {
        bWait = true;
        transform.position = Common.SPAWN_POS_NO_VIEW;

        if (BowObject != null)
        {
            BowObject.SendMessage("AddArrowToDeadList", gameObject);
        }
    }

    void SetOffect(float offect)
    {
        m_bAttecked = false;
        m_Offset = offect;

        //修改箭的伤害
        if (m_Attack == 0 || GameRunningData.m_pIns.g_IsTutorial || GameRunningData.m_pIns.g_TeachStep == 10 || GameRunningData.m_pIns.g_TeachStep == 9)
        {
            {
				// Damage is recomputed here, using the Init steps, only when it is still 0, the
				// tutorial flag is set, or the teach step is 9 or 10.
				m_Attack = GameRunningData.m_pIns.WeaponAP;	
            }
            m_Attack = (int) (GameRunningData.m_pIns.MultiArrowDamage*0.01f*m_Attack);
            m_Attack = (int)(m_Attack*(1f+GameRunningData.m_pIns.g_ExtraDamage*0.01f));
        }
    }

    void SetDirection(Vector3 Dir)
    {
        m_Direction = Dir;

        bWait = false;

        // The offset is added to y after normalizing so a volley fans out: (1,0,0) with offset
        // 0.06 becomes (1,0.06,0).
        m_Direction = m_Direction.normalized;
        //offset arrow
        m_Direction.y += m_Offset;

        ChangeDirection(m_Direction);
    }

    public void ChangeDirection(Vector3 dir)
    {
        // Vector3.Angle is unsigned, so the sign comes from y: (0,-1,0) gives 90, which is flipped
        // to -90 to turn downward about z.
        float angle = Vector3.Angle(new Vector3(1f, 0, 0), dir);

        if (dir.y < 0)
        {
            angle = -angle;
        }

        Temple_Target = Quaternion.AngleAxis(angle, Vector3.forward);
        transform.rotation = Temple_Target;
    }

    void FindBow()
    {
        BowObject = GameObject.FindGameObjectWithTag("Bow");
    }

    private void OnBecameInvisible()
    {
    }
}
