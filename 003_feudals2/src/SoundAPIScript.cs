/*
 * Plays one looping background track and any number of one-shot sounds, taking clips from
 * API.instance.ListAudio by index. The background uses a single AudioSource added to
 * API.instance.gameObject on first use. Each sound gets its own AudioSource on SoundPoolObject,
 * which a coroutine destroys after the clip's length.
 */
using System.Collections;
using UnityEngine;

public class SoundAPIScript
{
    private float volumeBackground;

    private float volumeSounds;

    private AudioSource backgroundSound;

    public void PlayBackground(int i)
    {
        if (backgroundSound == null)
        {
            backgroundSound = API.instance.gameObject.AddComponent<AudioSource>();
        }
        backgroundSound.volume = VolumeBackground;
        backgroundSound.loop = true;
        backgroundSound.clip = API.instance.ListAudio[i];
        backgroundSound.Play();
    }

    public void StopBackground()
    {
        if (backgroundSound != null)
        {
            backgroundSound.Stop();
        }
    }

    /// <summary>
    /// The volume is set once here; later changes arrive through VolumeSounds, which updates every
    /// source still on the pool object.
    /// </summary>
    public void PlaySound(int i)
    {
        var audio = API.instance.SoundPoolObject.AddComponent<AudioSource>();
        audio.loop = false;
        audio.name = i.ToString();
        audio.clip = API.instance.ListAudio[i];
        audio.volume = VolumeSounds;
        audio.Play();
        API.instance.StartCoroutine(StopSound(API.instance.ListAudio[i].length, audio));
    }

    IEnumerator StopSound(float time, AudioSource audio)
    {
        yield return new WaitForSeconds(time);
        Object.Destroy(audio);
    }

    public float VolumeBackground
    {
        get { return volumeBackground; }
        set
        {
            volumeBackground = value;
            // Unity's bool conversion is false for a null or destroyed source.
            if (backgroundSound)
            {
                backgroundSound.volume = value;
            }
        }
    }

    public float VolumeSounds
    {
        get { return volumeSounds; }
        set
        {
            volumeSounds = value;
            AudioSource[] sounds = API.instance.SoundPoolObject.GetComponents<AudioSource>();
            foreach (AudioSource audio in sounds)
            {
                audio.volume = value;
            }
        }
    }

    public void FadeChangeBackgroundSound(int i)
    {
        API.instance.StartCoroutine(FadeChangeBackgroundSoundprivate(i));
    }

    /// <summary>
    /// Fades out by 0.02 every 0.1 s, which from 1.0 takes about 50 steps or 5 s, then starts the
    /// new clip and fades it back up to volumeBackground. A newly created source already starts at
    /// that level, so no fade-in runs.
    /// </summary>
    private IEnumerator FadeChangeBackgroundSoundprivate(int i)
    {
        if (backgroundSound != null)
        {
            while (backgroundSound.volume > 0 )
            {
                yield return new WaitForSeconds(0.1f);
                backgroundSound.volume -= 0.02f;
            }
            backgroundSound.Stop();

        }
        else
        {
            backgroundSound = API.instance.gameObject.AddComponent<AudioSource>();
            backgroundSound.volume = volumeBackground;
        }
        backgroundSound.loop = true;
        backgroundSound.clip = API.instance.ListAudio[i];
        backgroundSound.Play();
        while (backgroundSound.volume < volumeBackground)
        {
            yield return new WaitForSeconds(0.1f);
            backgroundSound.volume += 0.02f;
        }
    }
}
