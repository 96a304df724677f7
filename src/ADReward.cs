/*
 * Loads a rewarded video that shows itself once it arrives: the load sets shouldShow, and the
 * listener's OnAdLoaded then calls UnionADCore.Instance.ShowReward. A ten-second timer gives up if
 * nothing has loaded by then, showing a toast and raising close_ad. OnRewarded marks m_HasReward
 * on the core, while close and error both raise close_ad. The statics are shared with the nested
 * listener, which has no reference to this component.
 */
using UnityEngine;



public class ADReward : MonoBehaviour

{

	private bool volumeOn = true;



	private Tencent.GDT.RewardVideoAd rewardVideoAd;



	private static bool isLoaded;



	/// <summary>
	/// Set on each load so the ad shows itself as soon as it arrives. Cleared once the load times
	/// out or fails.
	/// </summary>
	private static bool shouldShow;



	public void LoadRewardVideoAd()

	{

		isLoaded = false;

		shouldShow = true;

		rewardVideoAd = new Tencent.GDT.RewardVideoAd(Constants.rewardVideoPosId);

		rewardVideoAd.SetListener(new ExampleRewardVideoADListener());

		rewardVideoAd.SetVideoMuted(!volumeOn);

		rewardVideoAd.LoadAd();

		// MonoBehaviour.Invoke finds the method by its name as a string, so renaming
		// CheckLoadedOnTime silently stops the timeout.
		Invoke("CheckLoadedOnTime", 10f);

	}



	private void CheckLoadedOnTime()

	{

		// A load that already failed with an error was closed there.
		if (!isLoaded && shouldShow)

		{

			// Cleared so that a late OnAdLoaded no longer shows the ad after the timeout has
			// already closed it.
			shouldShow = false;

			ToastPlugin.ToastHelper.ShowToast("\u5e7f\u544a\u52a0\u8f7d\u5931\u8d25", false);

			GMsg.Invoke("close_ad");

		}

	}



	public void ShowRewardVideoAd()

	{

		// Only logs here; unlike the interstitial path, no close_ad is raised.
		if (rewardVideoAd == null || !isLoaded)

		{

			string message = "请先加载广告";

			if (!isLoaded)

			{

				message = "等待广告加载完成";

			}

			Debug.unityLogger.Log(Constants.tagForLog, message);

			return;

		}

		Debug.unityLogger.Log(Constants.tagForLog, "ecpm=" + rewardVideoAd.GetECPM());

		Debug.unityLogger.Log(Constants.tagForLog, "ecpm level=" + rewardVideoAd.GetECPMLevel());

		rewardVideoAd.ShowAD();

	}



	private sealed class ExampleRewardVideoADListener : Tencent.GDT.IRewardVideoAdListener

	{

		public void OnAdLoaded()

		{

			isLoaded = true;

			if (shouldShow)

			{

				UnionADCore.Instance.ShowReward();

			}

		}



		public void OnVideoCached()

		{

		}



		public void OnAdShown()

		{

		}



		public void OnAdExposured()

		{

		}



		public void OnRewarded(System.Collections.Generic.Dictionary<string, string> rewardData)

		{

			string message = "OnRewarded";

			// Set before OnAdClosed arrives, so code handling close_ad can check whether the
			// reward was earned.
			UnionADCore.Instance.m_HasReward = true;

			Debug.unityLogger.Log(Constants.tagForLog, message);

			foreach (System.Collections.Generic.KeyValuePair<string, string> rewardDatum in rewardData)

			{

				Debug.unityLogger.Log(Constants.tagForLog, rewardDatum.Key + "=" + rewardDatum.Value);

			}

		}



		public void OnAdClicked()

		{

		}



		public void OnVideoCompleted()

		{

		}



		public void OnAdClosed()

		{

			GMsg.Invoke("close_ad");

		}



		public void OnError(Tencent.GDT.AdError error)

		{

			error.GetErrorCode();

			string errorMsg = error.GetErrorMsg();

			string message = "OnError" + errorMsg;

			// Stops both the auto-show and the timeout check, so close_ad is not raised a second
			// time.
			shouldShow = false;

			GMsg.Invoke("close_ad");

			Debug.unityLogger.Log(Constants.tagForLog, message);

		}

	}

}
