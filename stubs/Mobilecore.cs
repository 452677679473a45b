// Stand-in for the MobileCore ad SDK for Android: no ad unit is ever ready here, and it reports so
// through the game object it was given, as the SDK talks to Unity.
using UnityEngine;

namespace UnityAndroid
{
	public interface MobilecoreOnAdUnitEventListener
	{
		void OnAdUnitEvent(string adUnit, string eventType, string[] triggers);
	}

	public interface MobilecoreCallbackListener
	{
		void OnConfirmation(string responseString);
	}

	public class MobilecoreAndroid
	{
		readonly GameObject receiver;
		MobilecoreOnAdUnitEventListener listener;

		public MobilecoreAndroid(string devHash, int logLevel, GameObject gameObject, string[] adUnits)
		{
			receiver = gameObject;
			Debug.Log("MobileCore: init " + string.Join(", ", adUnits));
		}

		public void SetAdUnitEventListener(MobilecoreOnAdUnitEventListener adUnitListener) => listener = adUnitListener;
		public void LoadAdUnit(string adUnit, string[] triggers) => Report(adUnit, triggers);
		public void ShowInterstitial(string trigger) => receiver.SendMessage("OnConfirmation", "INTERSTITIAL_NOT_READY");
		public void DirectToMarket(string trigger) => Report("ad_unit_direct_to_market", trigger);
		public void ShowStickee(string trigger) => Report("ad_unit_stickeez", trigger);
		public void HideStickee() => Debug.Log("MobileCore: hide stickee");
		public void SetStickeezPosition(int position) => Debug.Log("MobileCore: stickee position " + position);

		/// <summary>A raw event is "unit|event|trigger,trigger".</summary>
		public void ProcessRawEvent(string rawEvent)
		{
			var parts = rawEvent.Split('|');
			listener?.OnAdUnitEvent(parts[0], parts[1], parts[2].Split(','));
		}

		void Report(string adUnit, params string[] triggers) => receiver.SendMessage("OnRawEvent", adUnit + "|AD_UNIT_NOT_READY|" + string.Join(",", triggers));
	}
}
