// Stand-in for the GSS ad SDK (namespace GssAdSdk): the delegate that the game's scripts implement
// to hear how the SDK's config call went, and the two ad networks' init. No network: init logs
// that the ads start, with the config data or with none.
using UnityEngine;

namespace GssAdSdk
{
	public abstract class GSSNetworkHandlerDelegate : MonoBehaviour
	{
		public abstract void NetworkCallFailure(string errorMsg);
		public abstract void NetworkCallSuccess(string data);
	}

	public static class TenlogixAds
	{
		public static void init(string data)
		{
			Debug.Log("TenlogixAds start " + (data == null ? "with no config" : "with config " + data));
		}
	}

	public static class MelrovikAds
	{
		public static void init(string data)
		{
			Debug.Log("MelrovikAds start " + (data == null ? "with no config" : "with config " + data));
		}
	}
}
