/*
 * Each frame copies MyStatusSC's static tumnusPower and shows it as the label's text.
 */
using UnityEngine;

public class TumnusDamageSC : Singleton<TumnusDamageSC> {

	public UILabel tumnusDamageTxt;
	public int tumnusPower;

	void Start () {
	
	}
	
	void Update () {
		tumnusPower = MyStatusSC.tumnusPower;
		tumnusDamageTxt.text = string.Empty + tumnusPower;
	}
}
