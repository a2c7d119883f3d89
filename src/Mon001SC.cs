/*
 * Drives the hit, death and reward sequence of the monster currently on screen. A hit runs
 * startAttack, which freezes the animator briefly and then, on resuming, calls checkDeath. deathOn
 * only marks the monster dead and counts down the static key-drop counter, so the death itself
 * waits for that resume. death plays smoke and sound, then checkFloorNumber pays coins by floor
 * and, half a second later, asks MonsterSpawner to remove the monster so the next one can spawn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class Mon001SC : Singleton<Mon001SC>
{
    public Animator anim;
    public int floorNumber;

    /// <summary>
    /// Set by deathOn and consumed by checkDeath, which clears it before calling death so a later
    /// hit does not replay the death sequence.
    /// </summary>
    public bool isdeath;

    public Mon001SC()
    {
    }

    // 공격받을 때 공통 호출 
    public void startAttack()
    {
        StartCoroutine(damageMon());
    }

    public void startRespawnSmallMons()
    {
        StartCoroutine(respawnSmallMons());
    }

    /// <summary>
    /// The 0.5 s wait lets the coin and smoke effects play before MonsterSpawner.deleteMon destroys
    /// the monster and flags the next spawn.
    /// </summary>
    IEnumerator respawnSmallMons()
    {
        yield return new WaitForSeconds(0.5f);
        deletelastMon();
    }

    public void deletelastMon()
    {
        MonsterSpawner.GetInstance().deleteMon();
    }

    public void selectSmallMons()
    {
        MonsterSpawner.GetInstance().selectSmallMons();
    }

    public void freezeAnim ()
    {
        anim.enabled = false;
    }

    /// <summary>
    /// Holds the hit pose: the animator stops 0.1 s after the hit and restarts 0.3 s later, so the
    /// death check happens about 0.4 s after startAttack.
    /// </summary>
    IEnumerator damageMon()
    {
        yield return new WaitForSeconds(0.1f);
        freezeAnim();
        yield return new WaitForSeconds(0.3f);
        damagefree();
    }

    public void damagefree ()
    {
        anim.enabled = true;
        checkDeath();
    }

    public void checkDeath ()
    {
        if (isdeath)
        {
            isdeath = false;
            death();
        }
    }

    public void checkFloorNumber ()
    {
        floorNumber = GamePlaySC.currentFloor;

        // This coin effect and sound play on every death, whatever the floor; the coin amount
        // itself is added further down.
        var deathEffect = Instantiate(Resources.Load("Effect_Coin20"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        Destroy(deathEffect, 1.1f);
        SoundManager.GetInstance().MakeDropCoinSound();

        // deathOn decrements this counter on each kill. With the counter at 1, the kill brings it
        // to 0, so a key is granted here and the counter is reset to 23 and saved.
        if (GamePlaySC.dropKeyCount <= 0)
        {
            GamePlaySC.dropKeyCount = 23;
            GamePlaySC.GetInstance().saveDropKeyCount();
            var dropKey = Instantiate(Resources.Load("Effect_GetKey"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            Destroy(dropKey, 1.1f);
            MyStatusSC.GetInstance().addMyKey();
        }

        // Reward tiers: floors 1–3 pay 20, 4–6 pay 30, 7–9 pay 50 and 10 pays 100, so floor 5 adds
        // 30 and saves. A floor outside 1–10 adds no coins and never starts the respawn, so the
        // monster is not deleted.
        if (floorNumber == 1 || floorNumber == 2 || floorNumber == 3)
        {
            startRespawnSmallMons();
            var coinTextEffect = Instantiate(Resources.Load("Effect_TextCoin20"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            Destroy(coinTextEffect, 1.1f);
            MyStatusSC.myCoin += 20;
            MyStatusSC.GetInstance().saveMyCoin();
        }
        if (floorNumber == 4 || floorNumber == 5 || floorNumber == 6)
        {
            startRespawnSmallMons();
            var coinTextEffect = Instantiate(Resources.Load("Effect_TextCoin30"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            Destroy(coinTextEffect, 1.1f);
            MyStatusSC.myCoin += 30;
            MyStatusSC.GetInstance().saveMyCoin();

        }
        if (floorNumber == 7 || floorNumber == 8 || floorNumber == 9)
        {
            startRespawnSmallMons();
            var coinTextEffect = Instantiate(Resources.Load("Effect_TextCoin50"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            Destroy(coinTextEffect, 1.1f);
            MyStatusSC.myCoin += 50;
            MyStatusSC.GetInstance().saveMyCoin();
        }
        if (floorNumber == 10)
        {
            startRespawnSmallMons();
            var coinTextEffect = Instantiate(Resources.Load("Effect_TextCoin100"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            Destroy(coinTextEffect, 1.1f);
            MyStatusSC.myCoin += 100;
            MyStatusSC.GetInstance().saveMyCoin();
        }
    }

    /// <summary>
    /// The death only plays when damagefree later calls checkDeath, so this must run before that
    /// resume for the death to happen on this hit. Otherwise it waits for the next hit. The key
    /// counter drops here, at marking time, not when the death plays.
    /// </summary>
    public void deathOn()
    {
        isdeath = true;

        GamePlaySC.dropKeyCount--;
        GamePlaySC.GetInstance().saveDropKeyCount();
    }

    public void death()
    {
        // Stops the animation so the monster holds its last pose while the smoke and coin effects
        // play.
        anim.enabled = false;
        var smokeEffect = Instantiate(Resources.Load("Effect_Smoke"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        Destroy(smokeEffect, 1.2f);
        SoundManager.GetInstance().MakeMonDeathSound();
        checkFloorNumber();
    }

    // Mission 클리어 시 메인화면으로

    public void loadMainScene()
    {
        GamePlaySC.GetInstance().loadMainScene();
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
