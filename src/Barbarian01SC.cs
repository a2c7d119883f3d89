using UnityEngine;

public class Barbarian01SC : Singleton<Barbarian01SC>
{
    public Animator anim;

    public void playHammer()
    {
        // Restarts the swing from its first frame, as Hero001SC does for the hero's attacks.
        anim.Play("Barbarian_01_Motion_Hammer", -1, 0);
        SoundManager.GetInstance().MakeBarbarian01Sound();
    }
}
