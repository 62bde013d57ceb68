// The start: does the host's part for scene 0, the main menu, with the game's own scripts,
// presses Play as the button does and prints what the player would see.
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

GameObject canvas = new GameObject("Canvas");

GameObject loadingPanel = new GameObject("Loading Panel");
loadingPanel.SetActive(false);
FadeMainMenu fade = canvas.AddComponent<FadeMainMenu>();
fade.fadePanel = new GameObject("Fade Panel").AddComponent<CanvasGroup>();
fade.fadePanel.alpha = 0f;
fade.loadingPanel = loadingPanel;

GameObject mainPanel = new GameObject("Main Panel");
GameObject levelsPanel = new GameObject("Levels Panel");
GameObject settingsPanel = new GameObject("Settings Panel");
levelsPanel.SetActive(false);
settingsPanel.SetActive(false);

SettingsMenu settings = settingsPanel.AddComponent<SettingsMenu>();
settings.mainMenuUI = mainPanel;
settings.musicAudioMixer = new AudioMixer();
settings.sfxAudioMixer = new AudioMixer();
settings.musicSlider = new GameObject("Music Slider").AddComponent<Slider>();
settings.sfxSlider = new GameObject("SFX Slider").AddComponent<Slider>();
settings.musicSlider.value = 0.8f;
settings.sfxSlider.value = 0.5f;
settings.musicSlider.onValueChanged.AddListener(settings.ChangeMusicVolume);
settings.sfxSlider.onValueChanged.AddListener(settings.ChangeSFXVolume);

LevelMenu levels = levelsPanel.AddComponent<LevelMenu>();
levels.mainMenuUI = mainPanel;
levels.mainMenuFade = fade;

Main_Menu menu = mainPanel.AddComponent<Main_Menu>();
menu.mainMenuUI = mainPanel;
menu.levelsUI = levelsPanel;
menu.settingsUI = settingsPanel;
menu.settingsMenu = settings;
menu.mainMenuFade = fade;

GameObject music = new GameObject("Music");
AudioSource musicSource = music.AddComponent<AudioSource>();
music.AddComponent<MainMenuMusicLoop>();

Engine.Step();
menu.PlayGame();
Engine.Run(2.5f);

Debug.Log("Fade panel alpha: " + fade.fadePanel.alpha);
Debug.Log("Loading panel shown: " + loadingPanel.activeSelf);
Debug.Log("Cursor visible: " + Cursor.visible + ", lock: " + Cursor.lockState);
Debug.Log("Music playing: " + musicSource.isPlaying);
Debug.Log("Saved volumes: music " + PlayerPrefs.GetFloat("musicVolume") + ", sfx " + PlayerPrefs.GetFloat("sfxVolume"));
Debug.Log("Active scene: " + SceneManager.GetActiveScene().buildIndex);
