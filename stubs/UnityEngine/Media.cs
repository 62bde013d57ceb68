// Stand-in for the Unity engine's API: sound, animation, UI, events, scenes and navigation, written from what src/ calls.
using System.Collections.Generic;
using UnityEngine.Audio;
using UnityEngine.Events;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    /// <summary>
    /// Plays from Play until Stop.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public AudioMixerGroup outputAudioMixerGroup;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    /// <summary>
    /// Holds its parameters; a set trigger reads back as true through GetBool.
    /// </summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        public void SetBool(string name, bool value) => parameters[name] = value ? 1f : 0f;
        public void SetTrigger(string name) => SetBool(name, true);
        public void SetFloat(string name, float value) => parameters[name] = value;
        public bool GetBool(string name) => GetFloat(name) != 0f;
        public float GetFloat(string name) => parameters.TryGetValue(name, out float value) ? value : 0f;
    }

    public class CanvasGroup : Behaviour
    {
        float alphaValue = 1f;

        public float alpha
        {
            get => alphaValue;
            set => alphaValue = Mathf.Clamp(value, 0f, 1f);
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object
    {
    }

    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            parameters[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value)
        {
            return parameters.TryGetValue(name, out value);
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => listeners.Add(call);

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> listener in listeners.ToArray())
            {
                listener(arg0);
            }
        }
    }
}

namespace UnityEngine.UI
{
    /// <summary>
    /// Holds its value to its range and raises onValueChanged when the value changes.
    /// </summary>
    public class Slider : Behaviour
    {
        public float minValue;
        public float maxValue = 1f;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();
        float current;

        public float value
        {
            get => current;
            set
            {
                float next = Mathf.Clamp(value, minValue, maxValue);
                if (next != current)
                {
                    current = next;
                    onValueChanged.Invoke(next);
                }
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    /// <summary>
    /// No scene files: a loaded scene starts empty but for the objects kept by DontDestroyOnLoad.
    /// </summary>
    public static class SceneManager
    {
        internal static int activeBuildIndex;

        public static Scene GetActiveScene() => new Scene { buildIndex = activeBuildIndex };

        public static void LoadScene(int sceneBuildIndex)
        {
            activeBuildIndex = sceneBuildIndex;
            foreach (GameObject gameObject in Engine.objects.ToArray())
            {
                Transform root = gameObject.transform;
                while (root.parent != null)
                {
                    root = root.parent;
                }
                if (!root.gameObject.kept)
                {
                    Engine.DestroyNow(gameObject);
                }
            }
        }

        /// <summary>
        /// Done on the next frame.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            Engine.pendingLoad = new AsyncOperation { sceneBuildIndex = sceneBuildIndex };
            return Engine.pendingLoad;
        }
    }
}

namespace UnityEngine.AI
{
    /// <summary>
    /// Moves straight toward its destination at its speed each frame.
    /// </summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        internal Vector3? destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }
    }
}
