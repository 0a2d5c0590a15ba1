using UnityEngine;

/// <summary>
/// Plays menu and game sound effects only while GameMaster.sound_flag is 0.
/// </summary>
public class soundmg : MonoBehaviour
{
    public AudioClip audioClip1;
    public AudioClip audioClip2;
    public AudioClip audioClip3;
    public AudioClip audioClip4;
    public AudioClip audioClip5;
    public AudioClip audioClip6;
    public AudioClip audioClip7;
    public AudioClip audioClip8;
    public AudioClip audioClip9;
    public AudioClip audioClip10;

    AudioSource audioSource1;
    AudioSource audioSource2;
    AudioSource audioSource3;
    AudioSource audioSource4;
    AudioSource audioSource5;
    AudioSource audioSource6;
    AudioSource audioSource7;
    AudioSource audioSource8;
    AudioSource audioSource9;
    AudioSource audioSource10;



    // Start is called before the first frame update
    void Start()
    {
        // Every GetComponent call returns the same first AudioSource, so all fields but audioSource8
        // share one source; audioSource8 gets its own, so stopping it stops the battle sound alone.
        // Each clip assignment on the shared source overwrites the one before, leaving audioClip10.
        // PlayOneShot takes its clip as an argument, so the assigned clip does not affect these effects.
        audioSource1 = gameObject.GetComponent<AudioSource>();
        audioSource1.clip = audioClip1;
        audioSource2 = gameObject.GetComponent<AudioSource>();
        audioSource2.clip = audioClip2;
        audioSource3 = gameObject.GetComponent<AudioSource>();
        audioSource3.clip = audioClip3;
        audioSource4 = gameObject.GetComponent<AudioSource>();
        audioSource4.clip = audioClip4;
        audioSource5 = gameObject.GetComponent<AudioSource>();
        audioSource5.clip = audioClip5;
        audioSource6 = gameObject.GetComponent<AudioSource>();
        audioSource6.clip = audioClip6;
        audioSource7 = gameObject.GetComponent<AudioSource>();
        audioSource7.clip = audioClip7;
        audioSource8 = gameObject.AddComponent<AudioSource>();
        audioSource8.clip = audioClip8;
        audioSource9 = gameObject.GetComponent<AudioSource>();
        audioSource9.clip = audioClip9;
        audioSource10 = gameObject.GetComponent<AudioSource>();
        audioSource10.clip = audioClip10;


    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void sound_on()
    {
        if (GameMaster.sound_flag == 0)
        {

            this.audioSource1.PlayOneShot(this.audioClip1);
        }
    }
    public void sound_idou()
    {
        // Stops the battle sound, which plays on its own source; other effects play on.
        audioSource8.Stop();
        if (GameMaster.sound_flag == 0)
        {
            this.audioSource2.PlayOneShot(this.audioClip2);
        }
    }

    public void sound_ken()
    {
        if (GameMaster.sound_flag == 0)
        {
            this.audioSource3.PlayOneShot(this.audioClip3);
        }
    }

    public void sound_datou()
    {
        // Stops the battle sound as in sound_idou, before the hit sound plays.
        audioSource8.Stop();
        if (GameMaster.sound_flag == 0)
        {
            this.audioSource4.PlayOneShot(this.audioClip4);
        }
    }

    public void sound_get()
    {
        if (GameMaster.sound_flag == 0)
        {
            this.audioSource5.PlayOneShot(this.audioClip5);
        }
    }

    public void sound_coin()
    {
        if (GameMaster.sound_flag == 0)
        {
            this.audioSource7.PlayOneShot(this.audioClip7);
        }
    }


    /// <summary>
    /// The sound flag is checked on every call, so switching sound off stops new effects but does
    /// not silence ones already playing.
    /// </summary>
    public void sound_battle()
    {
        if (GameMaster.sound_flag == 0)
        {
            this.audioSource8.PlayOneShot(this.audioClip8);
        }
    }


    public void sound_atari()
    {
        if (GameMaster.sound_flag == 0)
        {
            this.audioSource9.PlayOneShot(this.audioClip9);
        }
    }

    public void sound_hazure()
    {
        if (GameMaster.sound_flag == 0)
        {
            this.audioSource10.PlayOneShot(this.audioClip10);

        }
    }

}
