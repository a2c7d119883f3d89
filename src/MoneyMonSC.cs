using UnityEngine;

/// <summary>
/// Bonus monster caught by a tap; the reward logic sits in GamePlaySC.catchMoneyMon.
/// </summary>
public class MoneyMonSC : Singleton<MoneyMonSC>
{
    public MoneyMonSC()
    {
    }
    private void OnMouseUp()
    {
        GamePlaySC.GetInstance().catchMoneyMon();
    }
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

}
