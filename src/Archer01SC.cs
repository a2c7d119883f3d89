using UnityEngine;

public class Archer01SC : Singleton<Archer01SC>
{
    public Animator anim;

    public void playShoot()
    {
        // Restarts the shot from its first frame, as Hero001SC does for the hero's attacks.
        anim.Play("Archer_01_Motion_Shoot", -1, 0);
        SoundManager.GetInstance().MakeArcher01Sound();
    }
}
