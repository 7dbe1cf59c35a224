using UnityEngine;

/// <summary>
/// One shop or talent slot. ShopManager drives it by SendMessage using the method names HideE,
/// ShowE and HideGemIcon.
/// </summary>
public class ShopUnit : MonoBehaviour
{
	public GameObject 	m_Halo;
	public SpriteText 	m_Number;
	/// <summary>
	/// The equipped marker. It may stay unassigned, since ShowE and HideE check for null.
	/// </summary>
	public GameObject   E;

	public GameObject DescriptionGroup;
	public GameObject PriceType;
	
	// The talent, bow and magic slots of the talent screen: bought level, bonus levels of the equipped
	// bow, and the gray cover / lock of a slot not yet open. A part a slot does not have stays null.
	public SpriteText	m_LevelA;
	public SpriteText	m_LevelB;
	public GameObject	m_GrayBackground;
	public GameObject	m_Lock;
	
	void HideGrayBackground()
	{
		if(m_GrayBackground != null) {
			m_GrayBackground.active = false;
		}
		if(m_Lock != null) {
			m_Lock.active = false;
		}
	}
	
	void ShowGrayBackground()
	{
		if(m_GrayBackground != null) {
			m_GrayBackground.active = true;
		}
	}
	
	void ShowLock()
	{
		ShowGrayBackground();
		if(m_Lock != null) {
			m_Lock.active = true;
		}
	}
	
	void FreshLevel_A(int Level)
	{
		m_LevelA.Text = Level + "";
	}
	
	/// <summary>
	/// Zero or negative shows nothing, and a positive value shows as "+3".
	/// </summary>
	void FreshLevel_B(int Level)
	{
		if(Level > 0) {
			m_LevelB.Text = "+" + Level;
		}else {
			m_LevelB.Text = "";
		}
	}
	
	// The tip badges show how many upgrades can be paid.
	void FreshTipsNumber(int Number)
	{
		FreshNumber(Number);
	}

	void ShowHalo()
	{
		m_Halo.active = true;
		if(DescriptionGroup != null) {
			DescriptionGroup.SetActiveRecursively(true);
		}
	}
	
	void HideHalo()
	{
		m_Halo.active = false;
		if(DescriptionGroup != null) {
			DescriptionGroup.SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// Zero or negative clears the badge.
	/// </summary>
	void FreshNumber(int Number)
	{
		if(Number > 0) {
			m_Number.Text = Number + "";
		}else {
			m_Number.Text = "";
		}
	}
	
	void Start ()
	{
	
	}
	
	void Update () {
	
	}
	
	void ShowE()
	{
		if(E != null) {
			E.active = true;
		}
	}
	
	void HideE()
	{
		if(E != null) {
			E.active = false;
		}
	}


	/// <summary>
	/// Unlike the other handlers, this one requires PriceType to be assigned.
	/// </summary>
	void HideGemIcon()
	{
		PriceType.SetActive(false);
	}
}
