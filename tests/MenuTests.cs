/*
 * Exercises the main menu, level-select, settings and pause screens built from plain GameObjects,
 * checking panel visibility, cursor state, fade timing, scene loads, time scale and audio-mixer
 * levels. The constructor wires the menu scripts to one another before every test, so each test
 * starts on the main panel with settings and levels hidden and the sliders at 0.1 for music and 1
 * for effects. The sliders forward changes to SettingsMenu through onValueChanged listeners, which
 * is how a slider value written in a test reaches the mixers and PlayerPrefs. Tests that load a
 * scene rebuild what they need afterwards, because the load destroys the earlier objects.
 */
using System.IO;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Inspector;

public class MenuTests : World
{
    Main_Menu menu;
    LevelMenu levels;
    SettingsMenu settings;
    FadeMainMenu fade;

    /// <summary>
    /// xUnit creates a new instance of the class for each test, so the menu is rebuilt before every
    /// fact.
    /// </summary>
    public MenuTests()
    {
        BuildMainMenu();
    }

    /// <summary>
    /// All three panels share one mainMenuUI object so each can return to the main panel. Because
    /// of the listeners, any later change to a slider's value calls the matching volume method.
    /// </summary>
    void BuildMainMenu()
    {
        fade = Add<FadeMainMenu>("Canvas");
        fade.fadePanel = Add<CanvasGroup>("Fade Panel");
        fade.fadePanel.alpha = 0f;
        fade.loadingPanel = new GameObject("Loading Panel");
        fade.loadingPanel.SetActive(false);

        settings = Add<SettingsMenu>("Settings Panel");
        settings.musicAudioMixer = new AudioMixer();
        settings.sfxAudioMixer = new AudioMixer();
        settings.musicSlider = Add<Slider>();
        settings.sfxSlider = Add<Slider>();
        settings.musicSlider.value = 0.1f;
        settings.sfxSlider.value = 1f;
        settings.musicSlider.onValueChanged.AddListener(settings.ChangeMusicVolume);
        settings.sfxSlider.onValueChanged.AddListener(settings.ChangeSFXVolume);
        settings.gameObject.SetActive(false);

        levels = Add<LevelMenu>("Levels Panel");
        levels.mainMenuFade = fade;
        levels.gameObject.SetActive(false);

        menu = Add<Main_Menu>("Main Panel");
        menu.mainMenuUI = settings.mainMenuUI = levels.mainMenuUI = menu.gameObject;
        menu.settingsUI = settings.gameObject;
        menu.levelsUI = levels.gameObject;
        menu.settingsMenu = settings;
        menu.mainMenuFade = fade;
    }

    /// <summary>
    /// Reads an exposed mixer parameter by name; the bool result of GetFloat is not checked.
    /// </summary>
    static float Mixer(AudioMixer mixer, string name)
    {
        mixer.GetFloat(name, out float value);
        return value;
    }

    [Fact]
    public void PlayFadesHidesTheCursorShowsLoadingAndLoadsSceneOne()
    {
        // The cursor is hidden first, so seeing it visible after one step shows the menu turned it
        // on at start-up.
        Cursor.visible = false;
        Engine.Step();
        Assert.True(Cursor.visible);

        menu.PlayGame();
        Assert.False(Cursor.visible);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);

        // Starting from alpha 0, the fade is between 0.7 and 0.8 at 0.5 s and exactly 1 by 0.7 s;
        // the loading panel appears between 0.7 and 0.8 s, and scene 1 replaces scene 0 between
        // 1.9 and 2.1 s.
        Engine.Run(0.5f);
        Assert.InRange(fade.fadePanel.alpha, 0.7f, 0.8f);
        Engine.Run(0.2f);
        Assert.Equal(1f, fade.fadePanel.alpha);
        Assert.False(fade.loadingPanel.activeSelf);
        Engine.Run(0.1f);
        Assert.True(fade.loadingPanel.activeSelf);

        Engine.Run(1.1f);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Engine.Run(0.2f);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        // Unity overloads == so a destroyed object compares equal to null; here it shows the scene
        // load removed the menu.
        Assert.True(menu == null);
    }

    [Fact]
    public void LevelsAndSettingsSwapPanelsAndExitQuits()
    {
        Engine.Step();
        menu.Levels();
        Assert.False(menu.gameObject.activeSelf);
        Assert.True(levels.gameObject.activeSelf);
        levels.LevelBack();
        Assert.True(menu.gameObject.activeSelf);
        Assert.False(levels.gameObject.activeSelf);

        menu.Settings();
        Assert.False(menu.gameObject.activeSelf);
        Assert.True(settings.gameObject.activeSelf);

        // Console output is captured to read the "Exit" message, then standard output is restored
        // so later writes still reach it.
        bool quit = false;
        Application.quitting += () => quit = true;
        StringWriter log = new StringWriter();
        System.Console.SetOut(log);
        menu.ExitGame();
        System.Console.SetOut(new StreamWriter(System.Console.OpenStandardOutput()) { AutoFlush = true });
        Assert.True(quit);
        Assert.Equal("Exit", log.ToString().Trim());
    }

    [Fact]
    public void MenuMusicLoopsAndLevelSceneStartLocksCursorAndBuildsSettings()
    {
        // The menu panel is disabled so that on start-up only the music, cursor and GameStart
        // scripts act.
        menu.gameObject.SetActive(false);
        AudioSource music = Add<AudioSource>("Music");
        music.gameObject.AddComponent<MainMenuMusicLoop>();
        Engine.Step();
        Assert.True(music.isPlaying);
        // After the music is stopped, the step that starts LockCursor and GameStart is expected to
        // find it playing again, with the cursor hidden and confined and the 0.1 music slider
        // value saved.
        music.Stop();
        Add<LockCursor>();
        Add<GameStart>().SettingsMenu = settings;
        Engine.Step();
        Assert.True(music.isPlaying);
        Assert.False(Cursor.visible);
        Assert.Equal(CursorLockMode.Confined, Cursor.lockState);
        Assert.Equal(0.1f, PlayerPrefs.GetFloat("musicVolume"));
    }

    [Fact]
    public void EachLevelButtonLoadsItsSceneAfterTwoSeconds()
    {
        // Button methods are invoked by name through reflection; each one's position in this array
        // plus one is the build index it must load.
        string[] buttons = { "TutorialLevel", "Level1", "Level2", "Level3", "GameEnd" };
        for (int scene = 1; scene <= buttons.Length; scene++)
        {
            // The previous iteration loaded another scene, so the engine is reset and the menu
            // rebuilt before each button.
            Engine.Reset();
            BuildMainMenu();
            Engine.Step();
            levels.gameObject.SetActive(true);
            typeof(LevelMenu).GetMethod(buttons[scene - 1]).Invoke(levels, null);

            Assert.True(fade.fadeIn);
            Assert.False(Cursor.visible);
            Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
            // The load lands between 1.9 and 2.1 s after the click.
            Engine.Run(1.9f);
            Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
            Engine.Run(0.2f);
            Assert.Equal(scene, SceneManager.GetActiveScene().buildIndex);
        }
    }

    [Fact]
    public void WithNothingSavedSlidersAreSavedAndSetTheMixers()
    {
        // With nothing saved, start-up saves the slider values. The expected mixer levels equal
        // 20·log10 of the slider value: 0.1 gives -20 dB, 1 gives 0 and 0.01 gives -40.
        Engine.Step();
        Assert.Equal(0.1f, PlayerPrefs.GetFloat("musicVolume"));
        Assert.Equal(1f, PlayerPrefs.GetFloat("sfxVolume"));
        Assert.Equal(-20f, Mixer(settings.musicAudioMixer, "MusicVolume"), 3);
        Assert.Equal(0f, Mixer(settings.sfxAudioMixer, "SFXVolume"), 3);

        // Setting the slider fires its listener, which updates the mixer and the saved value
        // immediately.
        settings.sfxSlider.value = 0.01f;
        Assert.Equal(-40f, Mixer(settings.sfxAudioMixer, "SFXVolume"), 3);
        Assert.Equal(0.01f, PlayerPrefs.GetFloat("sfxVolume"));

        settings.gameObject.SetActive(true);
        menu.gameObject.SetActive(false);
        settings.SettingsBack();
        Assert.True(menu.gameObject.activeSelf);
        Assert.False(settings.gameObject.activeSelf);
    }

    [Fact]
    public void WithValuesSavedSlidersTakeThemAndMixersFollow()
    {
        // Saved values win over the sliders' 0.1 and 1, and the mixers follow them: 0.01 gives
        // -40, 0.1 gives -20.
        PlayerPrefs.SetFloat("musicVolume", 0.01f);
        PlayerPrefs.SetFloat("sfxVolume", 0.1f);
        Engine.Step();
        Assert.Equal(0.01f, settings.musicSlider.value);
        Assert.Equal(0.1f, settings.sfxSlider.value);
        Assert.Equal(-40f, Mixer(settings.musicAudioMixer, "MusicVolume"), 3);
        Assert.Equal(-20f, Mixer(settings.sfxAudioMixer, "SFXVolume"), 3);
    }

    /// <summary>
    /// The pause panel and its settings sub-panel start hidden; PauseGame on the player holds the
    /// panel it shows.
    /// </summary>
    static PauseMenu BuildPause()
    {
        PauseMenu pause = Add<PauseMenu>("Pause Panel");
        PauseGame pauseGame = Add<PauseGame>("Player");
        pause.settingsMenuUI = new GameObject("Pause Settings");
        pause.settingsMenuUI.SetActive(false);
        pause.gameObject.SetActive(false);
        pauseGame.pauseMenu = pause.gameObject;
        return pause;
    }

    [Fact]
    public void EscapePausesAndEscapeAgainResumes()
    {
        PauseMenu pause = BuildPause();
        Engine.Step();

        Press(KeyCode.Escape);
        Assert.True(pause.gameObject.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Cursor.visible);

        // Settings is opened while paused so the second Escape can be seen closing it together
        // with the pause panel.
        pause.settingsMenuUI.SetActive(true);
        Press(KeyCode.Escape);
        Assert.False(pause.gameObject.activeSelf);
        Assert.False(pause.settingsMenuUI.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Cursor.visible);
    }

    [Fact]
    public void PauseSettingsStayPausedAndRestartOrMainMenuRunTime()
    {
        // Loading scene 2 first lets Restart be checked by the build index it reloads.
        SceneManager.LoadScene(2);
        PauseMenu pause = BuildPause();
        Engine.Step();
        Press(KeyCode.Escape);

        pause.Settings();
        Assert.True(pause.settingsMenuUI.activeSelf);
        Assert.False(pause.gameObject.activeSelf);
        Assert.True(pause.gameIsPaused);
        Assert.Equal(0f, Time.timeScale);

        // Restart reloads the current scene, which destroys this panel, and puts time back to
        // normal speed.
        pause.Restart();
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.True(pause == null);
        Assert.Equal(1f, Time.timeScale);

        // A fresh panel is needed because the reload destroyed the previous one.
        pause = BuildPause();
        pause.Pause();
        pause.MainMenu();
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(1f, Time.timeScale);
    }
}
