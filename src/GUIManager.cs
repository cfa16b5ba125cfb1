/*
 * Switches between UI screens. Full screens call HideAll first, while settings and pause are
 * toggled on top of whatever is showing, and the game-over panel slides in by its own tweens.
 * Other code reaches it as a singleton, and entering the main menu is announced through the static
 * onEnterMainMenu delegate.
 */
using UnityEngine;
using DG.Tweening;

public class GUIManager : Singleton<GUIManager>
{
    public delegate void OnEnterMainMenu();
    public static OnEnterMainMenu onEnterMainMenu;

    public MainMenu mainmenu;
    public GameHud gamehud;
    public Setting setting;
    public Pause pause;
    public GameOver gameover;
    public ChoosePlayer choosePlayer;

    void Awake()
    {
        // Sets up DOTween with recycling off, safe mode on and only errors logged.
        DOTween.Init(false, true, LogBehaviour.ErrorsOnly);
    }

    public void HideAll()
    {
        // The game-over panel is not toggled here; it is moved in and out by its own tweens.
        mainmenu.gameObject.SetActive(false);
        gamehud.gameObject.SetActive(false);
        setting.gameObject.SetActive(false);
        pause.gameObject.SetActive(false);
        choosePlayer.gameObject.SetActive(false);
    }

    public void ShowMainMenu()
    {
        HideAll();
        mainmenu.gameObject.SetActive(true);

        // Listeners run after the menu is already active.
        if(onEnterMainMenu != null)
            onEnterMainMenu();
    }

    public void ShowGameHud()
    {
        HideAll();
        gamehud.gameObject.SetActive(true);
    }

    public void ShowSetting(bool visible)
    {
        setting.gameObject.SetActive(visible);

        if (visible)
            setting.OnVisible();
    }

    public void ShowPause(bool visible)
    {
        pause.gameObject.SetActive(visible);

        if (visible)
            pause.OnVisible();
    }

    public void ShowGameOver(Team teamWin)
    {
        gameover.FadeIn(teamWin);
    }

    public void ShowSignUp(bool visible)
    {
        HideAll();
    }

    public void ShowLobby(bool visible)
    {
        HideAll();
    }

    public void ShowChoosePlayer()
    {
        HideAll();
        choosePlayer.gameObject.SetActive(true);
        choosePlayer.OnVisible();
    }

}
