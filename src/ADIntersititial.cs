/*
 * Loads and shows three kinds of interstitial ad, each from its own placement id. Each load call
 * builds a new ad object, attaches a new listener and starts loading. Each show call goes through
 * InnerShowAd, which checks the ad exists and has loaded. One static isLoaded flag is shared by
 * all three kinds and by the listeners, so it reflects whichever ad loaded last. Whenever there is
 * nothing to show, or an ad fails or closes, the code raises close_ad.
 */
using UnityEngine;



public class ADIntersititial : MonoBehaviour

{

	private Tencent.GDT.UnifiedInterstitialAd noVideoAd;



	private Tencent.GDT.UnifiedInterstitialAd videoAd;



	private Tencent.GDT.UnifiedInterstitialAd fullScreenVideoAd;



	/// <summary>
	/// Static so that the nested listener, which holds no reference to this component, can set it.
	/// </summary>
	private static bool isLoaded;



	public void LoadNoVideoAd()

	{

		// Reset before the new ad exists, so a show call made before OnAdLoaded takes the close_ad
		// path.
		isLoaded = false;

		noVideoAd = new Tencent.GDT.UnifiedInterstitialAd(Constants.intersititialNoVideoPosId);

		noVideoAd.SetListener(new UnifiedInterstitialAdListener());

		noVideoAd.LoadAd();

	}



	public void ShowNoVideoAd()

	{



		InnerShowAd(noVideoAd, false);

	}



	private void InnerShowAd(Tencent.GDT.UnifiedInterstitialAd ad, bool isFullScreen)

	{

		// Raises the same close_ad message that OnError and OnAdClosed use.
		if (ad == null || !isLoaded)

		{

			GMsg.Invoke("close_ad");

			return;

		}

		Debug.unityLogger.Log(Constants.tagForLog, "ecpm=" + ad.GetECPM());

		Debug.unityLogger.Log(Constants.tagForLog, "ecpm level=" + ad.GetECPMLevel());

		if (isFullScreen)

		{

			ad.ShowFullScreenAd();

		}

		else

		{

			ad.Show();

		}

	}



	public void LoadVideoAd()

	{

		isLoaded = false;

		videoAd = new Tencent.GDT.UnifiedInterstitialAd(Constants.intersititialVideoPosId);

		videoAd.SetListener(new UnifiedInterstitialAdListener());

		videoAd.LoadAd();

	}



	public void ShowVideoAd()

	{

		InnerShowAd(videoAd, false);

	}



	public void LoadFullScreenVideoAd()

	{

		isLoaded = false;

		fullScreenVideoAd = new Tencent.GDT.UnifiedInterstitialAd(Constants.intersititialFullScreenVideoPosId);

		fullScreenVideoAd.SetListener(new UnifiedInterstitialAdListener());

		// Full-screen video plays with sound and loads through LoadFullScreenAd, which pairs with
		// the ShowFullScreenAd branch chosen when isFullScreen is true.
		fullScreenVideoAd.SetVideoMuted(false);

		fullScreenVideoAd.LoadFullScreenAd();

	}



	public void ShowFullScreenVideoAd()

	{

		InnerShowAd(fullScreenVideoAd, true);

	}



	private class UnifiedInterstitialAdListener : Tencent.GDT.IUnifiedInterstitialAdListener

	{

		public void OnAdLoaded()

		{

			isLoaded = true;

		}



		public void OnError(Tencent.GDT.AdError error)

		{

			// A failed load or show ends the same way as a normal close.
			GMsg.Invoke("close_ad");

		}



		public void OnAdShown()

		{

		}



		public void OnAdExposured()

		{

		}



		public void OnAdClicked()

		{

		}



		public void OnAdLeaveApp()

		{

		}



		public void OnAdClosed()

		{

			GMsg.Invoke("close_ad");

		}



		public void OnAdRenderSuccess()

		{

		}



		public void OnAdRenderFail()

		{

		}



		public void OnVideoCached()

		{

		}



		public void OnVideoInit()

		{

		}



		public void OnVideoLoading()

		{

		}



		public void OnVideoStarted()

		{

		}



		public void OnVideoPaused()

		{

		}



		public void OnVideoCompleted()

		{

		}



		public void OnVideoError()

		{

		}



		public void OnVideoDetailPageShown()

		{

		}



		public void OnVideoDetailPageClosed()

		{

		}

	}

}
