/*
 * Plays the game's audio from one object that lasts across scenes: music on the bgms source, a
 * heartbeat clip on feverSound, and short effects as one-shots on the first AudioSource found on
 * this GameObject. The static isSoundOn flag gates the play methods. EnableSound and DisableSound
 * set that flag together with the volumes of the three assigned sources. Callers reach the object
 * through the Singleton base, as TowerMonSC does, and pick a clip by calling the matching method
 * rather than passing one in.
 */
using UnityEngine;

public class SoundManager : Singleton<SoundManager>
{
	void Start ()
    {

        // Keeps the object and its audio sources alive across scene loads, so music started in one
        // scene carries on into the next.
        DontDestroyOnLoad(gameObject);
        // Sets the flag without touching any volume; static fields start false, so any play call
        // made before this Start runs stays silent.
        isSoundOn = true;
     }
     void Update ()
    {
		
	}

    /// <summary>
    /// Shared through the class rather than an instance. When it is false, play and mute calls do
    /// nothing, and the volumes stay as the last Enable or Disable call left them.
    /// </summary>
    public static bool isSoundOn;

    public AudioClip bgmMain, bgmField, bgmTower, bgmBoss, bgmRebirth, bgmList;
    public AudioClip HeartBeatSound;
    public AudioClip NormalAttackSound;
    public AudioClip skill101Sound, skill201Sound, skill301Sound, skill401Sound;
    public AudioClip archer01Sound, soceress01Sound, barbarian01Sound, tumnus01Sound;
    public AudioClip LevelUpSound, StrUpSound, IntUpSound, FriendUpSound, FeverStartSound, MonDeathSound, DropCoinSound, MonSpawnSound, MoneyMonSpawnSound;
    public AudioClip NoPointSound;

    public AudioClip AddSkillTimeSound;

    public AudioClip Rebirth01Sound;

    /// <summary>
    /// bgms carries music and is ducked by the heartbeat, feverSound carries the heartbeat, and
    /// mySources only has its volume set here. One-shot effects go to
    /// GetComponent&lt;AudioSource&gt;() instead, which may or may not be one of these three.
    /// </summary>
    public AudioSource bgms, mySources, feverSound;

   public void EnableSound()
    {
        isSoundOn = true;
        // Music sits at half volume, the level each playbgm method and stopHeartBeatSound restore,
        // while effects and heartbeat run at full.
        bgms.volume = 0.5f;
        mySources.volume = 1f;
        feverSound.volume = 1f;
    }

    public void DisableSound()
    {
        isSoundOn = false;
        bgms.volume = 0;
        mySources.volume = 0;
        feverSound.volume = 0;
    }

    /// <summary>
    /// Mute is separate from volume, so a muted track stays silent after EnableSound; while sound
    /// is off this call is ignored and the mute state stays as it was.
    /// </summary>
    public void bgmmuteOn()
    {
    if (isSoundOn)
    {
        bgms.mute = true;
    }
    }

    public void bgmmuteOff()
    {
        if (isSoundOn)
        {
            bgms.mute = false;
        }
    }

    public void playbgmMain()
    {
        // With sound off, the old clip is neither replaced nor stopped, so a later EnableSound
        // makes the previous track audible again rather than this one.
        if (isSoundOn)
        {
            bgms.clip = bgmMain;
            bgms.Play();
            // Volume is set after Play, so a track started during the heartbeat comes in at 0.5
            // rather than the ducked 0.3.
            bgms.volume = 0.5f;
        }
    }

    public void playbgmField()
    {
        if (isSoundOn)
        {
            bgms.clip = bgmField;
            bgms.Play();
            bgms.volume = 0.5f;
        }
    }

    public void playbgmTower()
    {
        if (isSoundOn)
        {
            bgms.clip = bgmTower;
            bgms.Play();
            bgms.volume = 0.5f;
        }
    }

    public void playbgmBoss()
    {
        if (isSoundOn)
        {
            bgms.clip = bgmBoss;
            bgms.Play();
            bgms.volume = 0.5f;
        }
    }

    public void playbgmRebirth()
    {
        if (isSoundOn)
        {
            bgms.clip = bgmRebirth;
            bgms.Play();
            bgms.volume = 0.5f;
        }
    }

    public void playbgmList()
    {
        if (isSoundOn)
        {
            bgms.clip = bgmList;
            bgms.Play();
            bgms.volume = 0.5f;
        }
    }

    public void playHeartBeatSound()
    {
        if (isSoundOn)
        {
            feverSound.clip = HeartBeatSound;
            feverSound.Play();

            // Ducks the music from 0.5 to 0.3 while the heartbeat plays; stopHeartBeatSound brings
            // it back.
            bgms.volume = 0.3f;

        }
    }

    /// <summary>
    /// The heartbeat stops even while sound is off; bgms then keeps its zero volume until
    /// EnableSound.
    /// </summary>
    public void stopHeartBeatSound()
    {
        feverSound.Stop();
        if (isSoundOn)
        {
            bgms.volume = 0.5f;
        }
    }

    public void MakeNormalAttackSound()
    {
        if (isSoundOn)
        {
            // Looked up on every call; each one-shot layers over clips already playing on that
            // source instead of cutting them off, so rapid calls overlap.
            AudioSource myAudio = GetComponent<AudioSource>();
            myAudio.PlayOneShot(NormalAttackSound);
        }
    }

    public void MakeSkill01Sound()
    {
        if(isSoundOn)
        {
            AudioSource myAudio = GetComponent<AudioSource>();
            myAudio.PlayOneShot(skill101Sound);
        }
    }

    public void MakeSkill02Sound()
    {
        if(isSoundOn)
        {
            AudioSource myAudio = GetComponent<AudioSource>();
            myAudio.PlayOneShot(skill201Sound);
        }
    }

    public void MakeSkill03Sound()
    {
        if(isSoundOn)
        {
            AudioSource myAudio = GetComponent<AudioSource>();
            myAudio.PlayOneShot(skill301Sound);
        }
    }

    public void MakeSkill04Sound()
    {
        if(isSoundOn)
        {
            AudioSource myAudio = GetComponent<AudioSource>();
            myAudio.PlayOneShot(skill401Sound);
        }
    }

    public void MakeArcher01Sound()
    {
        if(isSoundOn)
        {
            AudioSource myAudio = GetComponent<AudioSource>();
            myAudio.PlayOneShot(archer01Sound);
        }
    }

    public void MakeSoceress01Sound()
    {
        if(isSoundOn)
        {
            AudioSource myAudio = GetComponent<AudioSource>();
            myAudio.PlayOneShot(soceress01Sound);
        }
    }

    public void MakeBarbarian01Sound()
    {
        if(isSoundOn)
        {
            AudioSource myAudio = GetComponent<AudioSource>();
            myAudio.PlayOneShot(barbarian01Sound);
        }
    }

    public void MakeTumnus01Sound()
    {
        if(isSoundOn)
        {
            AudioSource myAudio = GetComponent<AudioSource>();
            myAudio.PlayOneShot(tumnus01Sound);
        }
    }

    public void MakeLevelUpSound()
    {
        if(isSoundOn)
        {
            AudioSource myAudio = GetComponent<AudioSource>();
            myAudio.PlayOneShot(LevelUpSound);
        }
    }

    public void MakeStrUpSound()
    {
        if(isSoundOn)
        {
            AudioSource myAudio = GetComponent<AudioSource>();
            myAudio.PlayOneShot(StrUpSound);
        }
    }

    public void MakeIntUpSound()
    {
        if(isSoundOn)
        {
            AudioSource myAudio = GetComponent<AudioSource>();
            myAudio.PlayOneShot(IntUpSound);
        }
    }
    
    public void MakeFriendUpSound()
    {
        if(isSoundOn)
        {
            AudioSource myAudio = GetComponent<AudioSource>();
            myAudio.PlayOneShot(FriendUpSound);
        }
    }

    public void MakeNoPointSound()
    {
        if(isSoundOn)
        {
            AudioSource myAudio = GetComponent<AudioSource>();
            myAudio.PlayOneShot(NoPointSound);
        }
    }

    public void MakeFeverStartSound()
    {
        if(isSoundOn)
        {
            AudioSource myAudio = GetComponent<AudioSource>();
            // Plays the fever cue as a one-shot; the heartbeat itself is started separately
            // through playHeartBeatSound.
            myAudio.PlayOneShot(FeverStartSound);
        }
    }

    public void MakeMonDeathSound()
    {
        if(isSoundOn)
        {
            AudioSource myAudio = GetComponent<AudioSource>();
            myAudio.PlayOneShot(MonDeathSound);
        }
    }

    public void MakeDropCoinSound()
    {
        if(isSoundOn)
        {
            AudioSource myAudio = GetComponent<AudioSource>();
            myAudio.PlayOneShot(DropCoinSound);
        }
    }

    public void MakeMonSpawnSound()
    {
        if(isSoundOn)
        {
            AudioSource myAudio = GetComponent<AudioSource>();
            myAudio.PlayOneShot(MonSpawnSound);
        }
    }

    public void MakeMoneyMonSpawnSound()
    {
        if(isSoundOn)
        {
            AudioSource myAudio = GetComponent<AudioSource>();
            myAudio.PlayOneShot(MoneyMonSpawnSound);
        }
    }

    public void MakeAddSkillTimeSound()
    {
        if(isSoundOn)
        {
            AudioSource myAudio = GetComponent<AudioSource>();
            myAudio.PlayOneShot(AddSkillTimeSound);
        }
    }

    public void MakeRebirth01Sound()
    {
        if(isSoundOn)
        {
            AudioSource myAudio = GetComponent<AudioSource>();
            // As with every Make method, nothing is queued while sound is off, so a call made then
            // is lost.
            myAudio.PlayOneShot(Rebirth01Sound);
        }
    }
}
