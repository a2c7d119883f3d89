using UnityEngine;

public class SorceressDamageSC : Singleton<SorceressDamageSC> 
{
	public UILabel sorceressDamageTxt;
	public int sorceressPower;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Copies the static value each frame, so the label always shows the last computed
		// sorceress power.
		sorceressPower = MyStatusSC.sorceressPower;
		sorceressDamageTxt.text = "" + sorceressPower;
	}
}
