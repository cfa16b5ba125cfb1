/*
 * Owns the match: spawns and removes the ball, resets the four players, keeps score, and moves
 * between menu, play, pause, goal, out-of-bounds and game-over states. A goal or out-of-bounds
 * slows time to 0.2 and schedules Reball, which respawns the ball, resets the players and restores
 * normal speed. Scores are checked in Update only during GamePlay, so a winning goal ends the
 * match on the first frame after Reball restores play. GameOver then waits 0.3 s before showing
 * the result panel and invoking onLevelCompleted.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameManager : Singleton<GameManager>
{
    public delegate void OnLevelCompleted();
    public static OnLevelCompleted onLevelCompleted;

    public const float LIMIT_LEFT = -6.3f;
    public const float LIMIT_RIGHT = 6.3f;
    public const int SCORE_WIN = 5;

    //Character
    public Character characterL1;
    public Character characterL2;
    public Character characterR1;
    public Character characterR2;

    public Ball currentBall;

    //Score
    public int scoreLeftTeam = 0;
    public int scoreRightTeam = 0;

    public bool gameStart;

    public GameMode gamemode;
    public GameState gamestate;

    [Header("Balls")]
    public GameObject[] balls;
    public Transform ballPos;
 
    [Header("Backgrounds")]
    public SpriteRenderer background;
    public SpriteRenderer ground;
    public Sprite[] listBackground;
    public Sprite[] listGround;

    public float timeReGoal = 0.5f;

    public Vector3 ballPosition
    {
        get { return ballPos.position; }
    }

    void Awake()
    {
        // Loads the saved profile before anything reads unlock state, and starts the field with
        // players hidden and no ball.
        Profile.Instance.Load();
        SetObjectsVisible(false);
        currentBall = null;
    }

    void Start()
    {
        ChangeGameState(GameState.MainMenu, GameMode.OnePlayer);
        SoundManager.Instance.PlayMusic(SoundType.Music, true);
    }

    [ContextMenu("Clear Data")]
    public void ClearData()
    {
        PlayerPrefs.DeleteAll();
    }

    public void SetObjectsVisible(bool visible)
    {
        characterL1.gameObject.SetActive(visible);
        characterL2.gameObject.SetActive(visible);
        characterR1.gameObject.SetActive(visible);
        characterR2.gameObject.SetActive(visible);

        if (visible)
        {
            // Spawns a random ball prefab at the ballPos marker. Random.Range with ints excludes
            // the upper bound, so every prefab index can come up.
            GameObject go = Instantiate(balls[Random.Range(0, balls.Length)], ballPosition, Quaternion.identity);
            currentBall = go.GetComponent<Ball>();
            RandomBackground();
        }
        else
        {
            DestroyBall();
        }
    }

    private void RandomBackground()
    {
        // Random.Range(0, 20) gives 0–19, so each pick is a 50/50 between the first two sprites.
        background.sprite = listBackground[Random.Range(0, 20) < 10 ? 0 : 1];
        ground.sprite = listGround[Random.Range(0, 20) < 10 ? 0 : 1];
    }

    public void ResetAllObjects()
    {
        // After game over the players stay where they are for the result screen.
        if (gamestate == GameState.GameOver)
            return;
        gameStart = true;
        //Reset Character
        Time.timeScale = 1;

        characterL1.Reset();
        characterL2.Reset();
        characterR1.Reset();
        characterR2.Reset();
    }

    private void DestroyBall()
    {
        if (currentBall == null) return;

        Destroy(currentBall.gameObject);
        currentBall = null;
    }

    public void Rematch()
    {
        Play(gamemode);
    }

    public void Play(GameMode mode = GameMode.OnePlayer)
    {
        gamestate = GameState.GamePlay;
        gameStart = true;
        //Reset Score
        scoreLeftTeam = 0;
        scoreRightTeam = 0;

        // Removes the old ball before a new one is spawned, so only one ball exists.
        DestroyBall();
        SetObjectsVisible(true);
        ResetAllObjects();

        gamemode = mode;

        GUIManager.Instance.gamehud.SetButtonVisivle(mode);
        if(mode == GameMode.OnePlayer)
        {
            // One-player mode hands the left team to the AI, while the right team stays on the
            // player's input.
            characterL2.isAI = true;
            characterL1.isAI = true;
        } else
        {
            characterL2.isAI = false;
            characterL1.isAI = false;
        }

        characterR1.SetupSkin();
        characterR2.SetupSkin();
        characterL1.SetupSkin();
        characterL2.SetupSkin();

        UpdateScore();
    }


    public void Resume()
    {
        gamestate = GameState.GamePlay;
    }

    public void LeftTeamJump()
    {
        characterL1.Jump();
        characterL2.Jump();
    }

    public void LeftTeamThrowBall()
    {
        characterL1.ThrowBall();
        characterL2.ThrowBall();
    }

    public void RightTeamThrowBall()
    {
        characterR1.ThrowBall();
        characterR2.ThrowBall();
    }

    public void RightTeamJump()
    {
        characterR1.Jump();
        characterR2.Jump();
    }

    //Scored 
    public void RightTeamGoal()
    {
        SoundManager.Instance.PlaySfx(SoundType.Goal);

        gameStart = false;
        scoreRightTeam++;
        // Slow motion during the celebration. timeReGoal is in scaled time, so the default 0.5 s
        // wait for Reball takes about 2.5 s of real time.
        Time.timeScale = 0.2f;
        UpdateScore();
        DelayReGoal();
        // Leaving GamePlay blocks further goal triggers and button input until Reball.
        ChangeGameState(GameState.Goal);
        GUIManager.Instance.gamehud.OnTextVisible(GameHud.TextAnimation.Goal);

        Plugin.AdmobController.instance.showInterstitialWithCount();
    }

    public void LeftTeamGoal()
    {
        SoundManager.Instance.PlaySfx(SoundType.Goal);

        gameStart = false;
        scoreLeftTeam++;
        Time.timeScale = 0.2f;
        UpdateScore();
        DelayReGoal();
        ChangeGameState(GameState.Goal);
        GUIManager.Instance.gamehud.OnTextVisible(GameHud.TextAnimation.Goal);

        Plugin.AdmobController.instance.showInterstitialWithCount();
    }


    public void UpdateScore()
    {
        GUIManager.Instance.gamehud.txtLeftScore.text = scoreLeftTeam.ToString();
        GUIManager.Instance.gamehud.txtRightScore.text = scoreRightTeam.ToString();
    }

    public void DelayReGoal()
    {
        Invoke("Reball", timeReGoal);
    }

    void Update()
    {
        if (gamestate != GameState.GamePlay)
            return;

        // Keyboard controls are Q for the left team and W or Up Arrow for the right team; there is
        // a jump key only, with no throw key.
        if (Input.GetKeyDown(KeyCode.Q))
        {
            LeftTeamJump();
        }

        if(Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow))
        {
            RightTeamJump();
        }

        // The left score is checked first, so if both teams reach 5 the left team wins.
        if (scoreLeftTeam >= SCORE_WIN)
            GameOver(Team.Left);
        else if (scoreRightTeam >= SCORE_WIN)
            GameOver(Team.Right);
    }

    public void GameOver(Team teamWin)
    {
        gamestate = GameState.GameOver;

        StartCoroutine(DelayGameOver(teamWin));

        SoundManager.Instance.PlaySfx(SoundType.GameOver);
    }

    IEnumerator DelayGameOver(Team teamWin)
    {
        // WaitForSeconds uses scaled time, and Reball has already restored time scale 1 by then.
        yield return new WaitForSeconds(0.3f);

        GUIManager.Instance.ShowGameOver(teamWin);
        onLevelCompleted();
    }

    public void OutOfBound()
    {
        Time.timeScale = 0.2f;
        gameStart = false;
        GUIManager.Instance.gamehud.OnTextVisible(GameHud.TextAnimation.OutOfBound);
        Invoke("Reball", timeReGoal);
    }

    public void Reball()
    {
        // Once game over is set, a pending Reball is ignored.
        if (gamestate == GameState.GameOver)
            return;
        gamestate = GameState.GamePlay;
        gameStart = true;

        DestroyBall();
        SetObjectsVisible(true);
        ResetAllObjects();
    }

    public void ChangeGameState(GameState state, GameMode mode = GameMode.OnePlayer)
    {
        // Re-entering the current state does nothing, so a running match cannot be restarted
        // through this path by asking for GamePlay again.
        if (state == gamestate)
            return;

        gamestate = state;

        switch(state)
        {
            case GameState.GamePlay:
                GUIManager.Instance.ShowGameHud();
                // Play sets the state to GamePlay again and resets both scores.
                Play(mode);
                break;

            case GameState.MainMenu:
                SetObjectsVisible(false);
                GUIManager.Instance.ShowMainMenu();
                break;

            case GameState.Pause:
                GUIManager.Instance.ShowPause(true);
                break;

            // GameOver and Goal only record the state here; their effects come from the methods
            // that request them.
            case GameState.GameOver:
                break;

            case GameState.Goal:
                break;

            case GameState.OutOfBound:
                OutOfBound();
                break;
        }
    }

    //For ads
    public void CheckTimeScaleWhenShowAds()
    {
        // Freezes the goal slow motion while an ad is on screen.
        if(gamestate == GameState.Goal)
        {
            Time.timeScale = 0f;
        }
    }

    public void CheckTimeScaleWhenCloseAds()
    {
        // Restores 0.2 during a goal and full speed otherwise.
        if (gamestate == GameState.Goal)
        {
            Time.timeScale = 0.2f;
        }
        else
        {
            Time.timeScale = 1f;
        }
    }
}
