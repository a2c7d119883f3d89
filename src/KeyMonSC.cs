/*
 * Forwards a mouse release on this object to GamePlaySC's catchKeyMon.
 */
using UnityEngine;

public class KeyMonSC : Singleton<KeyMonSC> {

    void OnMouseUp()
    {

		Singleton<GamePlaySC>.GetInstance().catchKeyMon();

    }

	void Start () {
	
	}
	
	void Update () {
	
	}


}
