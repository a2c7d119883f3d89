using UnityEngine;

public class NormalAttackDamageSC : Singleton<NormalAttackDamageSC> 
{
	public UILabel naDamageTxt;
	public int naPower;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Polls every frame, so the label follows power changes without needing a notification.
		naPower = MyStatusSC.myPower;
		naDamageTxt.text = "" + naPower;
	}
}
