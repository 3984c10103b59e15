// Plain stand-in for the ad service: no ads are fetched or shown. A request is remembered, and
// showing one that was requested logs it.
using UnityEngine;

public class AD : MonoBehaviour
{
	private bool requested;
	public void RequestInterstitial()
	{
		this.requested = true;
		UnityEngine.Debug.Log("ad requested");
	}
	public void ShowInterstitial()
	{
		if (this.requested)
		{
			this.requested = false;
			UnityEngine.Debug.Log("ad shown");
		}
	}
}
public class RandomAd
{
	public static bool AdLoaded;
}
