/*
 * Maps ad placement keys to completion handlers, and Init must run before any lookup because it
 * clears and refills the table. The offline and outcome handlers set the shared reward multiplier
 * from config before raising the reward message, so listeners read the new value.
 */
using System;

using System.Collections.Generic;



using Random = UnityEngine.Random;



public class ADEvents

{



	public Dictionary<string, Action> adEvents = new Dictionary<string, Action>();



	public ADEvents()

	{

	}



	public void Init()

	{

		adEvents.Clear();

		// Add throws on a duplicate key, so the Clear above is what lets Init run more than once.
		adEvents.Add("offline_ad", OfflineADEnd);

		adEvents.Add("outcome_ad", OutComeADEnd);

		adEvents.Add("head_ad", HeadADEnd);

	}



	public void OfflineADEnd()

	{

		UnityEngine.Debug.Log("离线奖励获取");

		GData.ad_reward_multi = C.config.offline_reward_multiple;

		GMsg.Invoke("get_ad_reward");

	}



	public void OutComeADEnd()

	{

		UnityEngine.Debug.Log("结算视屏奖励获取");

		GData.ad_reward_multi = C.config.game_reward_multiple;

		GMsg.Invoke("get_ad_reward");

	}



	public void HeadADEnd()

	{

		GMsg.Invoke("get_headad_reward");

	}



}
