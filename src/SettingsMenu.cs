/*
 * Stores music and sound-effect volumes in PlayerPrefs as linear slider values and applies them to
 * two audio mixers in decibels. Construct copies saved values into the sliders if a music key
 * exists; otherwise it saves and applies the current slider values.
 */
using UnityEngine.Audio;
using UnityEngine;
using UnityEngine.UI;

public class SettingsMenu : MonoBehaviour
{
    public GameObject mainMenuUI;
    public AudioMixer sfxAudioMixer;
    public AudioMixer musicAudioMixer;

    public Slider musicSlider, sfxSlider;

    public void Construct(){
        
        // Only the music key is checked. A missing sfxVolume key reads back as 0.
        if(PlayerPrefs.HasKey("musicVolume"))
            LoadVolume();
        else
            SetVolume();
    }

    public void SettingsBack()
    {
        mainMenuUI.SetActive(true);
        gameObject.SetActive(false);
    }

    public void SetVolume(){
        float volume = musicSlider.value;
        // Converts the linear value to decibels: 1 gives 0 dB, 0.5 about -6 dB, and 0.1 gives -20
        // dB. A value of 0 gives Log10(0), which is negative infinity.
        musicAudioMixer.SetFloat("MusicVolume",Mathf.Log10(volume)*20);
        PlayerPrefs.SetFloat("musicVolume", volume);

        volume = sfxSlider.value;
        sfxAudioMixer.SetFloat("SFXVolume",Mathf.Log10(volume)*20);
        PlayerPrefs.SetFloat("sfxVolume", volume);
    }

    public void ChangeMusicVolume(float volume){
        musicAudioMixer.SetFloat("MusicVolume",Mathf.Log10(volume)*20);
        PlayerPrefs.SetFloat("musicVolume", volume);
    }

    public void ChangeSFXVolume(float volume){
        sfxAudioMixer.SetFloat("SFXVolume",Mathf.Log10(volume)*20);
        PlayerPrefs.SetFloat("sfxVolume", volume);
    }

    /// <summary>
    /// Only moves the sliders. This method does not touch either mixer.
    /// </summary>
    public void LoadVolume(){
        musicSlider.value = PlayerPrefs.GetFloat("musicVolume");
        sfxSlider.value = PlayerPrefs.GetFloat("sfxVolume");
    }
}
