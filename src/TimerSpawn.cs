/// <summary>
/// Fires a callback once after a delay: while enabled, each Update call adds the frame time, and
/// once the total passes the interval the callback gets the row numbers and copied enemy info, then
/// the timer disables itself until SetEnable(true) restarts the count.
/// </summary>
public class TimerSpawn {

  public delegate void callFunc( int HNum, int VNum, EnemyInfo InEnemyInfo );
  private callFunc m_Func;
  private float m_fIntervalTime;
  private float m_fTimer;
  private EnemyInfo m_Info;

  private bool m_bEnable = true;

  private int m_HRowNum = -1;
  private int m_VRowNum = -1;

  public TimerSpawn(callFunc func, float interTime, bool able, int HNum, int VNum, EnemyInfo InEnemyInfo) {
    m_Func = func;
    m_fIntervalTime = interTime;
    m_bEnable = able;
    m_fTimer = 0;

    m_HRowNum = HNum;
    m_VRowNum = VNum;
    // Builds its own EnemyInfo from the caller's x, y and type instead of keeping the caller's
    // instance.
    m_Info = new EnemyInfo(InEnemyInfo.x, InEnemyInfo.y);
    m_Info.m_EnemyType = InEnemyInfo.m_EnemyType;

  }

  public void Update() {

    if (!m_bEnable) {
      return;
    }

    m_fTimer += UnityEngine.Time.deltaTime;

    // The comparison is strict, so an interval of 0 fires on the first enabled frame with nonzero
    // deltaTime.
    if (m_fTimer > m_fIntervalTime) {
      TriggerImmidately();
    }
  }
  public void SetEnable(bool able) {
    m_bEnable = able;
    // Re-enabling restarts the full interval from zero; the copied info is kept for the next firing.
    m_fTimer = 0;

  }
  public void TriggerImmidately() {
    if (m_Func != null) {
      m_Func(m_HRowNum, m_VRowNum, m_Info);
    }
    // This also runs when called directly on a disabled timer, so each call still fires the
    // callback.
    SetEnable(false);
  }

  public bool IsEnable() {
    return m_bEnable;
  }
}
