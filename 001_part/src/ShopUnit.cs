using UnityEngine;

public class ShopUnit : MonoBehaviour
{
	public GameObject 	m_Halo;
	public SpriteText 	m_Number;
	public GameObject   E;

	public GameObject DescriptionGroup;
	public GameObject PriceType;
	
	void HideGrayBackground()
	{

		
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


	void HideGemIcon()
	{
		PriceType.SetActive(false);
	}
}
