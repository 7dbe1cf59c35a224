/*
 * Drives one building's upgrade panel. The caller first sets the max-level flag and the
 * requirement, next-value and current-value numbers through the Fresh and Set methods. FreshUnit
 * then rearranges the panel for the max-level case, using that flag and the text already written.
 */
using UnityEngine;

public class BuildUnit : MonoBehaviour 
{
	public SpriteText 		Des_01_Number;
	public SpriteText 		Des_02_Number;
	public SpriteText 		Des_MaxLevel_Number;
	public GameObject 		Des_02_KR;
	public GameObject 		Des_03_KR;
	
	public GameObject 		Des_03_MaxLevel;
	public GameObject 		Des_03_MaxLevel_KR;
	public GameObject 		NowGroup;
	public SpriteText 		Des_05;
	
	private bool m_IsMax;
	// Use this for initialization
	void Start () 
	{
				
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	public void FreshNowGroup(int level)
	{
		if(level > 0)
			NowGroup.SetActiveRecursively(true);
		else
			NowGroup.SetActiveRecursively(false);
	}
	
	public void FreshNowNumber(int number)
	{
		NowGroup.SetActiveRecursively(true);
		Des_05.Text = number + "";
	}
	
	
	/// <summary>
	/// A value of -1 blanks the label instead of showing "-1". SetDes_01_Number has no such case.
	/// </summary>
	public void FreshDes_01_Number(int number)
	{
		Des_01_Number.Text = number + "";
		if(number == -1)
		{
			Des_01_Number.Text = "";
		}
	}
	public void FreshDes_02_Number(int number)
	{
		Des_02_Number.Text = number + "";
		if(number == -1)
		{
			Des_02_Number.Text = "";
		}
	}
	
	
	public void SetDes_01_Number(int number)
	{
		Des_01_Number.Text = number + "";
	}
	
	public void SetDes_02_Number(int number)
	{
		Des_02_Number.Text = number + "";
	}
	
	public void SetIsMaxLevel(bool isMax)
	{
		m_IsMax = isMax;
	}
	
	/// <summary>
	/// Must run after SetIsMaxLevel and the Fresh calls. At max level it copies the text already in
	/// Des_02_Number into the max-level label, then blanks both numbers and hides NowGroup.
	/// </summary>
	public void FreshUnit()
	{
		if(m_IsMax)
		{

			
			Des_03_MaxLevel.active = true;
			Des_03_MaxLevel_KR.active = true;

			
			Des_MaxLevel_Number.Text = Des_02_Number.Text;
			
			Des_02_KR.active = false;
			Des_03_KR.active = false;
			
			Des_01_Number.Text = string.Empty;
			Des_02_Number.Text = string.Empty;

			NowGroup.SetActiveRecursively(false);
			Des_05.Text = string.Empty;

		}
		else
		{
			Des_03_MaxLevel_KR.active = false;
			Des_MaxLevel_Number.Text = string.Empty;
		}
	}
}
