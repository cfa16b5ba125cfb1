/*
 * Shows a cross-promotion popup for other games listed in a remote JSON feed. The feed is fetched
 * from url on first demand and parsed into list, minus this game's own entries; a failed fetch or
 * parse leaves isLoaded false, so the next request fetches again. The level-completed event calls
 * LoadRandomGame, which counts calls and, every numCountToShow-th time, picks a random entry for
 * the current platform, downloads its image and fades the popup in. Yes opens the store page, and
 * both buttons log analytics and fade the popup out.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Serializable record for one promoted game; an empty store ID marks the game as absent on that
/// platform.
/// </summary>
[System.Serializable]
public class GamePromo
{
    public string name;
    public string androidID;
    public string iosID;
    public string imageLandscapeURL;
    public string imagePortraitURL;

    public GamePromo()
    {

    }

    public bool IsAndroidAvailable()
    {
        return (androidID != string.Empty);
    }

    public bool IsIOSAvailable()
    {
        return (iosID != string.Empty);
    }
}

public class Promotion : Singleton<Promotion>
{
    private const string IOSURL = "itms-apps://itunes.apple.com/app/id";
    private const string ANDROIDURL = "market://details?id=";

    public string url = string.Empty;
    public ScreenType screenType;
    /// <summary>
    /// A popup is attempted once every this many LoadRandomGame calls that get past the load check.
    /// </summary>
    public int numCountToShow = 3;
    public List<GamePromo> list = new List<GamePromo>();
    [HideInInspector]
    public bool isLoaded = false;
    [Header("UI")]
    public CanvasGroup popupCanvasGroup;
    public Image image;
    public Button btnPlay;
    public Button btnYes;
    public Button btnNo;
    [HideInInspector]
    public GamePromo currentGame = null;
    private int m_Count = 0;

    void Awake()
    {
        popupCanvasGroup.alpha = 0;
        popupCanvasGroup.gameObject.SetActive(false);

        // Starting the counter at the threshold lets the first call after loading show a popup at
        // once instead of waiting a full cycle.
        m_Count = numCountToShow;
    }

    void OnEnable()
    {
        // Unsubscribing in OnDisable pairs with this, so the static event stops calling a disabled
        // instance.
        GameManager.onLevelCompleted += LoadRandomGame;
    }

    void OnDisable()
    {
        GameManager.onLevelCompleted -= LoadRandomGame;
    }

    public void LoadJson()
    {
        StartCoroutine(IELoadJson());
    }

    IEnumerator IELoadJson()
    {
        WWW www = new WWW(url);
        yield return www;
        // On failure nothing is parsed and isLoaded stays false, so the next LoadRandomGame starts
        // another download.
        if (www.error == null)
        {
            ParseJson(www.text);
        }
        else
        {
            isLoaded = false;
            Debug.Log("-------------Cannot connect to server");
        }
    }

    private void ParseJson(string content)
    {
        list.Clear();
        JSONObject node = new JSONObject(content);
        if (node != null)
        {
            //lấy thông số enable
            bool enable = node.GetField("enable").b;
            if (!enable)
            {
                // Promotions are off: an empty list shows no popup.
                isLoaded = true;
                return;
            }

            //lấy danh sách games
            JSONObject games = node.GetField("games");
            foreach (JSONObject child in games.list)
            {
                GamePromo game = new GamePromo();
                game.name = child.GetField("name").str;
                game.androidID = child.GetField("android_id").str;
                game.iosID = child.GetField("ios_id").str;
                game.imageLandscapeURL = child.GetField("image_landscape").str;
                game.imagePortraitURL = child.GetField("image_portrait").str;

                //bỏ qua những game là chính nó
                if(game.androidID.Equals(GameConfig.PRODUCT_ID_ANDROID) || game.iosID.Equals(GameConfig.PRODUCT_ID_IOS))
                {
                    continue;
                }

                list.Add(game);
            }

            isLoaded = true;
            Debug.Log("ParseJson " + list.Count);
            Debug.Log("ListAndroid " + ListAndroidGames().Count);
            Debug.Log("ListIOS " + ListIOSGames().Count);

            // The successful load counts as one LoadRandomGame call, so the request that triggered
            // the download can still produce a popup.
            LoadRandomGame();
        }
        else
        {
            isLoaded = false;
            Debug.Log("-------------ParseJson error");
        }
    }

    public void LoadRandomGame()
    {
        // Not loaded yet: start the download and stop; ParseJson calls back into this method once
        // the feed is in.
        if(!isLoaded)
        {
            LoadJson();
            return;
        }

        // With numCountToShow 3 and the counter starting at 3, the first loaded call raises it to
        // 4 and shows a popup; the counter then goes 1, 2 and shows again at 3, so every third
        // call.
        m_Count++;
        if(m_Count < numCountToShow)
        {
            return;
        }

        m_Count = 0;
        currentGame = RandomGame();
        // Null means no entry has an ID for this platform; the counter has still been reset.
        if(currentGame == null)
        {
            return;
        }
        Debug.Log("LoadRandomGame: " + currentGame.name);
        StartCoroutine(IELoadGame(currentGame));
    }

    private IEnumerator IELoadGame(GamePromo game)
    {
        // Only Landscape uses the landscape image; every other screenType falls back to portrait.
        string imageURL = (screenType == ScreenType.Landscape) ? game.imageLandscapeURL : game.imagePortraitURL;
        WWW www = new WWW(imageURL);
        yield return www;
        // A failed image download shows nothing and does not retry; the counter has already been
        // reset.
        if (www.error == null)
        {
            Debug.Log("IELoadGame Completed");
            Texture2D tex = www.texture;

            Sprite sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), Vector2.zero);
            image.sprite = sprite;

            PromptPopup();
        }
    }

    private GamePromo RandomGame()
    {
        // Only iPhone players use the iOS list; every other platform, the editor included, uses
        // the Android list, and OnClickedYes makes the same choice.
        List<GamePromo> list = IsIphonePlatform() ? ListIOSGames() : ListAndroidGames();
        if (list.Count > 0)
        {
            return list[Random.Range(0, list.Count)];
        }

        return null;
    }

    private List<GamePromo> ListAndroidGames()
    {
        List<GamePromo> results = new List<GamePromo>();
        foreach(GamePromo game in list)
        {
            if(game.IsAndroidAvailable())
            {
                results.Add(game);
            }
        }

        return results;
    }

    private bool IsAndroidPlatform()
    {
        return (Application.platform == RuntimePlatform.Android);
    }

    private bool IsIphonePlatform()
    {
        return (Application.platform == RuntimePlatform.IPhonePlayer);
    }

    private List<GamePromo> ListIOSGames()
    {
        List<GamePromo> results = new List<GamePromo>();
        foreach (GamePromo game in list)
        {
            if (game.IsIOSAvailable())
            {
                results.Add(game);
            }
        }

        return results;
    }

    private void AddButtonListeners()
    {
        btnPlay.onClick.AddListener(OnClickedYes);
        btnYes.onClick.AddListener(OnClickedYes);
        btnNo.onClick.AddListener(OnClickedNo);
    }

    private void RemoveButtonListener()
    {
        btnPlay.onClick.RemoveListener(OnClickedYes);
        btnYes.onClick.RemoveListener(OnClickedYes);
        btnNo.onClick.RemoveListener(OnClickedNo);
    }

    void OnClickedYes()
    {
        string url = IsIphonePlatform() ? IOSURL + currentGame.iosID : ANDROIDURL + currentGame.androidID;

        UnityAnalytics.Instance.OnClickPromotion("YES");
        Application.OpenURL(url);
        HidePopup();
    }

    void OnClickedNo()
    {
        UnityAnalytics.Instance.OnClickPromotion("NO");
        HidePopup();
    }

    public void PromptPopup()
    {
        if(!isLoaded)
        {
            return;
        }

        popupCanvasGroup.alpha = 0;
        popupCanvasGroup.gameObject.SetActive(true);
        // Listeners are attached only when the one-second fade-in ends, so taps during the fade do
        // nothing.
        popupCanvasGroup.DOFade(1, 1).OnComplete(() =>
        {
            AddButtonListeners();
        });
    }

    private void HidePopup()
    {
        popupCanvasGroup.alpha = 1;
        popupCanvasGroup.DOFade(0, 1).OnComplete(() =>
        {
            popupCanvasGroup.gameObject.SetActive(false);
            RemoveButtonListener();
        });
    }
}
