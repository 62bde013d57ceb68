/*
 * Keeps one audio object alive across scene loads and gives each bullet Sound its own AudioSource
 * routed to the effects mixer. Background music starts in Start, and playBullet plays one bullet
 * sound picked at random.
 */
using UnityEngine;
using UnityEngine.Audio;

public class AudioManager : MonoBehaviour {
    [SerializeField] public AudioSource BGMusic;
    [SerializeField] public Sound[] bulletSound;

    public AudioMixerGroup musicAudioMixer;
    public AudioMixerGroup sfxAudioMixer;

    public static AudioManager instance;
    public int randomValue;

    public float timer;

    public float offset;

    public int toPlay;
    private void Awake() {
        // The first instance persists through loads; any later copy destroys its own game object.
        if (instance == null) {
            instance = this;
            DontDestroyOnLoad(gameObject);
        } else {
            Destroy(gameObject);
        }

        // Each Sound gets a new AudioSource on this object, copying its clip and volume.
        foreach (Sound s in bulletSound) {
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;
            s.source.volume = s.volume;
            s.source.outputAudioMixerGroup = sfxAudioMixer;
        }
    }
    private void Start() {
        BGMusic.Play();
    }
   
    public void playBullet() {
            // Integer Random.Range excludes the upper bound, so the index is 0 to 4.
            randomValue = Random.Range(0, 5);
            bulletSound[randomValue].source.Play();
        
    }
}
