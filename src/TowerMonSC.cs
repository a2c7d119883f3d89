/*
 * Animates a tower monster's hit and death. startAttack pauses its Animator briefly and then
 * checks whether deathOn was called. A death spawns effects and pays 3300 coins and a dia through
 * MyStatusSC. On floors 1 to 10 it then starts a delayed call to TowerSpawner.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TowerMonSC : Singleton<TowerMonSC>
{
    public Animator anim;

    public int floorNumber;

    public bool isdeath;

    void Start ()
    {

	}

    public void startAttack()
    {
        StartCoroutine(damageMon());
    }

    public void startRespawnSmallMons()
    {
        StartCoroutine(respawnSmallMons());
    }

    IEnumerator respawnSmallMons()
    {
        yield return new WaitForSeconds(0.5f);
        deletelastMon();
    }

    public void deletelastMon()
    {
        TowerSpawner.GetInstance().deleteMon();
    }

    public void selectSmallMons()
    {
        TowerSpawner.GetInstance().selectSmallMons();
    }


    public void freezeAnim()
    {
        anim.enabled = false;
    }

    /// <summary>
    /// The Animator is frozen 0.1 seconds after the hit, for 0.3 seconds, so death is handled about
    /// 0.4 seconds after startAttack. Disabling this object before then stops the coroutine, and
    /// the death check with it.
    /// </summary>
    IEnumerator damageMon()
    {
        yield return new WaitForSeconds(0.1f);
        freezeAnim();
        yield return new WaitForSeconds(0.3f);
        damagefree();
    }

    public void damagefree()
    {
        anim.enabled = true;
        checkDeath();
    }

    public void checkDeath()
    {
        if (isdeath == true)
        {
            // Clearing the flag before death() makes each deathOn produce one death, even if
            // several attacks finish afterwards.
            isdeath = false;
            death();
        }
    }

    public void checkFloorNumber()

    {
        floorNumber = TowerPlaySC.currentFloor;

        // Floors 1 through 10 all start the same delayed call, each matching one branch only; any
        // other floor number starts nothing.
        if (floorNumber == 1 || floorNumber == 2 || floorNumber == 3)
        {
            startRespawnSmallMons();
        }

        if (floorNumber == 4 || floorNumber == 5 || floorNumber == 6)
        {
            startRespawnSmallMons();
        }

        if (floorNumber == 7 || floorNumber == 8 || floorNumber == 9)
        {
            startRespawnSmallMons();
        }

        if (floorNumber == 10)
        {
            startRespawnSmallMons();
        }
    }

    public void deathOn()
    {
        isdeath = true;
    }

    public void death()
    {
        anim.enabled = false;

        // Effects are loaded from Resources by name and placed at the world origin rather than at
        // the monster; each is destroyed about a second after it spawns.
        GameObject mySmokeEffect = Instantiate(Resources.Load("Effect_Smoke"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        Destroy(mySmokeEffect, 1.2f);
        SoundManager.GetInstance().MakeMonDeathSound();
        GameObject myRewardCoinEffect = Instantiate(Resources.Load("Effect_Coin1000"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        Destroy(myRewardCoinEffect, 1.1f);
        SoundManager.GetInstance().MakeDropCoinSound();
        GameObject myRewardCoinText = Instantiate(Resources.Load("Effect_TextCoin3300"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        Destroy(myRewardCoinText, 1.1f);
        // Coins are added to the static total before saveMyCoin is called, so the saved value
        // includes this reward.
        MyStatusSC.myCoin += 3300;
        MyStatusSC.GetInstance().saveMyCoin();
        GameObject myDiaEffect = Instantiate(Resources.Load("Effect_GetDia"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        Destroy(myDiaEffect, 1.1f);
        TowerPlaySC.GetInstance().showDiaIcon();
        MyStatusSC.GetInstance().addMyDia();


        checkFloorNumber();

    }

    public void loadMainScene()
    {
        TowerPlaySC.GetInstance().loadMainScene();
    }

    void Update ()
    {
		
	}
}
