using System.Collections;
using UnityEngine;

/// <summary>
/// Boss fight monster: a hit freezes its animation, and death is applied only once the freeze ends.
/// </summary>
public class BossMonSC : Singleton<BossMonSC>
{
    public Animator anim;

    public bool isdeath;

    public void freezeAnim()
    {
        anim.enabled = false;
    }

    public void damagefree()
    {
        anim.enabled = true;
        checkDeath();
    }

    public void checkDeath()
    {
        if (isdeath)
        {
            isdeath = false;
            death();
        }
    }

    public void deathOn()
    {
        isdeath = true;
    }

    public void death()
    {
        anim.enabled = false;
        GameObject smoke = Instantiate(Resources.Load("Effect_Smoke"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        Destroy(smoke, 1.2f);
        SoundManager.GetInstance().MakeMonDeathSound();
        StartCoroutine(deleteMon());
    }

    /// <summary>
    /// The smoke plays for 0.5 s before BossSpawner clears the field and opens the payment popup.
    /// </summary>
    IEnumerator deleteMon()
    {
        yield return new WaitForSeconds(0.5f);
        BossSpawner.GetInstance().deleteMon();
    }
}
