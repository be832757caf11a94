using UnityEngine;

/// <summary>
/// Music and sound effects. The first instance lives on across scene loads; a later scene's copy
/// removes itself.
/// </summary>
public class AudioManager : MonoBehaviour
{
    private static AudioManager _instance = null;

    public static AudioManager getInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<AudioManager>();
            }
            return _instance;
        }
    }

    public AudioSource musicSource;
    public AudioSource effectsSource;
    // Index 0 is the title music, 1 the race music.
    public AudioClip[] musicClips;
    // One clip per SOUNDEFFECT, in its order.
    public AudioClip[] effectClips;

    void Awake()
    {
        if (_instance != null && _instance != this)
        {
            Destroy(gameObject);
            return;
        }
        _instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        ChangeMusic(0);
    }

    public void PlayEffect(SOUNDEFFECT effect)
    {
        if (PlayerPrefs.GetInt("sfx", 1) == 1)
        {
            effectsSource.PlayOneShot(effectClips[(int)effect]);
        }
    }

    public void ChangeMusic(int index)
    {
        musicSource.clip = musicClips[index];
        UpdateMusic(PlayerPrefs.GetInt("music", 1) == 1);
    }

    public void UpdateMusic(bool isOn)
    {
        if (isOn)
        {
            musicSource.Play();
        }
        else
        {
            musicSource.Stop();
        }
    }
}
