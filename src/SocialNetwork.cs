/*
 * Share buttons. ShareLink shares a title built from the product name together with the app URL.
 * ShareImage logs the press and starts a coroutine that captures the screen and then shares that
 * image with the same URL.
 */
using UnityEngine;
using System.Collections;
using Plugin;
using UnityEngine.UI;

public class SocialNetwork : MonoBehaviour
{
	private string imagePath
	{
		get
		{
            return Application.persistentDataPath + "/image.png";     
		}
	}

    public void ShareImage()
    {
    	Debug.Log("ShareImage");

		SoundManager.Instance.PlaySfx(SoundType.Click);
		UnityAnalytics.Instance.OnClickButton("ShareImage");

        StartCoroutine(SaveScreenshot());
    }
    
    public void ShareLink()
    {
        SoundManager.Instance.PlaySfx(SoundType.Click);
		string app = Application.productName; 
		string title = "DOWNLOAD FUN BASKETBALL GAME: " + app + " " + "#funnybasketball";
        SocialConnector.Share(title, GameConfig.GetAppUrl());
    }
    
    private IEnumerator SaveScreenshot()
    {
        // Waiting for the end of the frame makes the capture show a fully rendered frame.
        yield return new WaitForEndOfFrame();

        ScreenCapture.CaptureScreenshot("image.png");
        // The half-second pause comes before sharing because the share reads the captured file
        // through imagePath.
        yield return new WaitForSeconds(0.5f);

		string app = Application.productName; 
		SocialConnector.Share(app, GameConfig.GetAppUrl(), imagePath);
    }
}
