/*
 * Plays the game's music and sound effects through two audio sources and toggles their volume
 * through an audio mixer. A static instance is kept across scene loads, and a second copy destroys
 * itself in Awake. Update reads the exposed mixer volumes each frame, so the toggle methods act on
 * current values and change the start and pause button sprites together. The soundtrack methods
 * are coroutines that swap the music clip after timed waits, so they must be run through
 * StartCoroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class SoundManager : MonoBehaviour
{
    //Not to be Destroyed anytime, All game, only 1 instance
    //Handles with all the sounds of the game

    public AudioSource sourceMusic;
    public AudioSource sourceSounds;

    /// <summary>
    /// Set by the first copy to wake, and left in place while that copy lives.
    /// </summary>
    public static SoundManager instance;

    public AudioClip Sprint;
    public AudioClip DiveSplash;
    public AudioClip Headlight;
    public AudioClip Shark;
    /// <summary>
    /// CoinSound picks indices 0 to 6, so this array needs at least seven clips.
    /// </summary>
    public AudioClip[] Coin;
    public AudioClip RecordDistance;

    //Main Menu Songs
    public AudioClip IntroS;

    //Level 1
    public AudioClip Level1Intro;
    public AudioClip MainS1;

    //Level 2
    public AudioClip Level2Intro;
    public AudioClip MainS2;

    //Level 3
    public AudioClip Level3Intro;
    public AudioClip MainS3;

    //Level 4
    public AudioClip Level4Intro;
    public AudioClip MainS4;

    //Level 5
    public AudioClip Level5Intro;
    public AudioClip MainS5;

    //Level 6
    public AudioClip Level6Intro;
    public AudioClip MainS6;

    public AudioClip GameOver;


    public Player playerscript;

    /// <summary>
    /// Copies of the mixer's exposed volumes in decibels, refreshed each frame by Update and read
    /// by the two toggles.
    /// </summary>
    float CurrentSoundsVolume;
    float CurrentMusicVolume;

    //Allows the soundManager access to see and control the Audio Mixer
    public AudioMixer MasterMixer;

    //Sounds and Music UI buttons images
    public Sprite[] MusicButton;
    public Sprite[] SoundButton;


    //Image Component that access to the Image
    public Image MusicImageStart;

    public Image SoundImageStart;

    public Image MusicImagePause;
    public Image SoundImagePause;


    void Awake()
    {
        //To keep it alive
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            // Destroy takes effect at the end of the frame, so the call below still runs on the
            // copy being removed.
            Destroy(gameObject);
        }
        // Keeps this object when a new scene loads, so the music source is not cut by scene
        // changes.
        DontDestroyOnLoad(gameObject);
    }


    void Update()
    {
        //Allows to get the Current Volume of the group 
        MasterMixer.GetFloat("SoundsVolume", out CurrentSoundsVolume);
        MasterMixer.GetFloat("MusicVolume", out CurrentMusicVolume);
    }

    public void SoundVol()
    {
        //If volume is ON
        if (CurrentSoundsVolume >= -15f)
        {
            //Muting the volume
            CurrentSoundsVolume = -80f;

            //Moving to desire Image
            SoundImageStart.sprite = SoundButton[1];
            SoundImagePause.sprite = SoundButton[1];
        }
        else if (CurrentSoundsVolume == -80f)
        {
            //Disabling the mute
            CurrentSoundsVolume = -15f;

            //Moving to desired Image
            SoundImageStart.sprite = SoundButton[0];
            SoundImagePause.sprite = SoundButton[0];
        }
        // Any value strictly between -80 and -15 matches neither branch. In that case the same
        // value is written back and the sprites stay as they are; for example, -40 stays -40.
        MasterMixer.SetFloat("SoundsVolume", CurrentSoundsVolume);
    }

    /// <summary>
    /// Toggles music between 0 dB and -80 dB.
    /// </summary>
    public void MusicVol()
    {
        //If volume is ON
        if (CurrentMusicVolume >= 0f)
        {
            //Muting the volume
            CurrentMusicVolume = -80f;

            //Moving to desire Image
            MusicImageStart.sprite = MusicButton[1];
            MusicImagePause.sprite = MusicButton[1];
        }
        else if (CurrentMusicVolume == -80f)
        {
            //Disabling the mute
            CurrentMusicVolume = 0f;

            //Moving to desired Image
            MusicImageStart.sprite = MusicButton[0];
            MusicImagePause.sprite = MusicButton[0];
        }
        // A music level strictly between -80 and 0, such as -20, matches neither branch and is
        // written back unchanged.
        MasterMixer.SetFloat("MusicVolume", CurrentMusicVolume);
    }

    //Runtime Sounds
    public void SprintSound()
    {
        sourceSounds.PlayOneShot(Sprint);
    }

    public void SharkSound()
    {
        sourceSounds.PlayOneShot(Shark);
    }

    public void HeadLight()
    {
        sourceSounds.PlayOneShot(Headlight);
    }

    public void SplashSound()
    {
        // The splash plays on the music source, so it follows that source's volume and output
        // rather than the effects source's.
        sourceMusic.PlayOneShot(DiveSplash);
    }
    public void CoinSound()
    {
        // Random.Range with int bounds excludes the upper one, so the index runs from 0 to 6.
        int randomsound = Random.Range(0, 7);
        sourceSounds.PlayOneShot(Coin[randomsound], .35f);
    }

    public void RecordMusic()
    {
        sourceMusic.PlayOneShot(RecordDistance);

    }

    //UI and Levels Sounds
    public IEnumerator PlayIntroSoundtrack()
    {
        // A zero-second wait still defers the clip change until a later frame.
        yield return new WaitForSeconds(0);
        sourceMusic.clip = IntroS;
        sourceMusic.Play();
    }

    public IEnumerator GameOverSoundtrack()
    {
        yield return new WaitForSeconds(0);
        sourceMusic.clip = GameOver;
        sourceMusic.Play();
    }

    public IEnumerator PlayMainS1()
    {
        // Clearing the clip and calling Play comes before a 0.2 second gap. The level intro then
        // plays for 4 seconds before the main track replaces it, so the main track starts about
        // 4.2 seconds after the coroutine begins, whatever the intro's length.
        sourceMusic.clip = null;
        sourceMusic.Play();
        yield return new WaitForSeconds(.2f);
        sourceMusic.clip = Level1Intro;
        sourceMusic.Play();
        yield return new WaitForSeconds(4f);
        sourceMusic.clip = MainS1;
        sourceMusic.Play();
    }

    public IEnumerator PlayMainS2()
    {
        // Same timing as the level 1 coroutine, with the level 2 intro and main track.
        sourceMusic.clip = null;
        sourceMusic.Play();
        yield return new WaitForSeconds(.2f);
        sourceMusic.clip = Level2Intro;
        sourceMusic.Play();
        yield return new WaitForSeconds(4f);
        sourceMusic.clip = MainS2;
        sourceMusic.Play();

    }

    public IEnumerator PlayMainS3()
    {
        // Same timing, with the level 3 clips.
        sourceMusic.clip = null;
        sourceMusic.Play();
        yield return new WaitForSeconds(.2f);
        sourceMusic.clip = Level3Intro;
        sourceMusic.Play();
        yield return new WaitForSeconds(4f);
        sourceMusic.clip = MainS3;
        sourceMusic.Play();
    }

    public IEnumerator PlayMainS4()
    {
        // Same timing, with the level 4 clips.
        sourceMusic.clip = null;
        sourceMusic.Play();
        yield return new WaitForSeconds(.2f);
        sourceMusic.clip = Level4Intro;
        sourceMusic.Play();
        yield return new WaitForSeconds(4f);
        sourceMusic.clip = MainS4;
        sourceMusic.Play();
    }

    public IEnumerator PlayMainS5()
    {
        // Same timing, with the level 5 clips.
        sourceMusic.clip = null;
        sourceMusic.Play();
        yield return new WaitForSeconds(.2f);
        sourceMusic.clip = Level5Intro;
        sourceMusic.Play();
        yield return new WaitForSeconds(4f);
        sourceMusic.clip = MainS5;
        sourceMusic.Play();
    }

    public IEnumerator PlayMainS6()
    {
        // Same timing, with the level 6 clips.
        sourceMusic.clip = null;
        sourceMusic.Play();
        yield return new WaitForSeconds(.2f);
        sourceMusic.clip = Level6Intro;
        sourceMusic.Play();
        yield return new WaitForSeconds(4f);
        sourceMusic.clip = MainS6;
        sourceMusic.Play();
    }
}
