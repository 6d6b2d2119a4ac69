/*
 * Mutes or unmutes the main camera's music source from the Music preference. It plays one-shot
 * click, kick and goal clips at this object's position only while the SoundFX preference is true.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class AudioManager : MonoBehaviour
{

    public AudioClip buttonClickedSound;
    public AudioClip kickSound;
    public AudioClip goalSound;

    private AudioSource source;
    private AudioSource musicSource;

    /// <summary>
    /// Awake takes the camera's source and runs MusicCheck, so the music mute state is set before
    /// any Start runs.
    /// </summary>
    void Awake()
    {
        musicSource = Camera.main.GetComponent<AudioSource>();
        MusicCheck();
    }

    void Start()
    {
        source = GetComponent<AudioSource>();
    }

    /// <summary>
    /// Call again after the Music preference changes so that the new value takes effect.
    /// </summary>
    public void MusicCheck()
    {
        if (PlayerPrefsX.GetBool("Music") == true)
        {
            musicSource.mute = false;
        }
        else
        {
            musicSource.mute = true;
        }
    }

    public void PlayClickedSound()
    {
        if (PlayerPrefsX.GetBool("SoundFX") == true)
        {
            AudioSource.PlayClipAtPoint(buttonClickedSound, gameObject.transform.position);
        }
    }

    public void PlayKickSound()
    {
        if (PlayerPrefsX.GetBool("SoundFX") == true)
        {
            AudioSource.PlayClipAtPoint(kickSound, gameObject.transform.position);
        }
    }
    public void PlayGoalSound()
    {
        if (PlayerPrefsX.GetBool("SoundFX") == true)
        {
            AudioSource.PlayClipAtPoint(goalSound, gameObject.transform.position);
        }
    }
}
