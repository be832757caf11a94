// Stand-in for the Unity engine's UI, art and sound components (Unity is not rebuilt): they hold
// what the scripts set, and a sound prints what it plays.
using System;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
            Debug.Log(gameObject.name + " plays " + clip.name);
        }

        public void PlayOneShot(AudioClip clip)
        {
            Debug.Log(gameObject.name + " plays " + clip.name);
        }

        public void Stop()
        {
            Debug.Log(gameObject.name + " stops " + clip.name);
        }
    }

    public class Animator : Behaviour
    {
    }

    public class MeshRenderer : Behaviour
    {
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
        public float fillAmount = 1;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public bool interactable = true;

        /// <summary>
        /// Host only: what a tap runs, as Unity's onClick event does.
        /// </summary>
        public Action onClick;

        /// <summary>
        /// Host only: the player's tap; a hidden, disabled or not interactable button does nothing.
        /// </summary>
        public void Press()
        {
            if (interactable && enabled && gameObject.activeInHierarchy)
            {
                onClick?.Invoke();
            }
        }
    }
}
