using UnityEngine;
using DG.Tweening;


/// <summary>
/// Only one hero instance is reachable at a time through the singleton.
/// </summary>
public class Hero001SC : Singleton<Hero001SC>
{
    public Animator anim;

    public void playAttack01()
    {
        // Layer -1 plays the first state with this name found, and normalized time 0 restarts the
        // clip from its beginning even if it is already playing.
        anim.Play("Hero_001_Motion_Attack01", -1, 0);
        SoundManager.GetInstance().MakeNormalAttackSound();
    }
    public void playAttack02()
    {
        anim.Play("Hero_001_Motion_Attack02", -1, 0);
        SoundManager.GetInstance().MakeNormalAttackSound();
    }
    public void playAttack03()
    {
        anim.Play("Hero_001_Motion_Attack03", -1, 0);
        SoundManager.GetInstance().MakeNormalAttackSound();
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
