// Stand-in for the native Android ad library org.disponet.admobLibrary.AdMobPlugin (an ad service), not
// the library itself. There is no network: it keeps and logs what it is asked, counts the ads it
// "received" (each banner and interstitial loaded) and records an error where a call cannot be served.
using UnityEngine;

namespace org.disponet.admobLibrary
{
	public class AdMobPlugin
	{
		static AdMobPlugin instance;
		object[] settings, target;
		string interstitialId, lastError = "";
		bool bannerLoaded;
		int received;

		public static AdMobPlugin getInstance(string publisherId, bool isTesting, string[] testDeviceIds, bool guessSelfDeviceId, int size, int orientation, int horizontalPosition, int verticalPosition)
		{
			if (instance == null)
			{
				instance = new AdMobPlugin();
				instance.settings = new object[] { publisherId, isTesting, testDeviceIds, guessSelfDeviceId, size, orientation, horizontalPosition, verticalPosition };
			}
			return instance;
		}

		public void reconfigure(string publisherId, bool isTesting, string[] testDeviceIds, bool guessSelfDeviceId, int size, int orientation, int horizontalPosition, int verticalPosition)
		{
			settings = new object[] { publisherId, isTesting, testDeviceIds, guessSelfDeviceId, size, orientation, horizontalPosition, verticalPosition };
			bannerLoaded = false;
			Debug.Log("AdMob: reconfigured for " + publisherId);
		}

		public void setTarget(int gender, int year, int month, int day, string[] keywords, double latitude, double longitude, double altitude)
		{
			target = new object[] { gender, year, month, day, keywords, latitude, longitude, altitude };
			Debug.Log("AdMob: target set (gender " + gender + ", born " + year + "-" + month + "-" + day + ", " + keywords.Length + " keywords)");
		}

		public void createInterstitial(string publisherId, bool show)
		{
			interstitialId = publisherId;
			received++;
			Debug.Log("AdMob: interstitial loaded");
			if (show) displayInterstitial();
		}

		public void loadBanner(bool show)
		{
			bannerLoaded = true;
			received++;
			Debug.Log("AdMob: banner loaded for " + settings[0] + (show ? "" : " (hidden)"));
		}

		public void show()
		{
			if (Fails(!bannerLoaded, "no banner loaded")) return;
			Debug.Log("AdMob: banner shown");
		}

		public void hide()
		{
			Debug.Log("AdMob: banner hidden");
		}

		public void displayInterstitial()
		{
			if (Fails(interstitialId == null, "no interstitial created")) return;
			Debug.Log("AdMob: interstitial shown");
		}

		public string getLastError()
		{
			return lastError;
		}

		public int getReceived()
		{
			return received;
		}

		bool Fails(bool failed, string error)
		{
			if (failed)
			{
				lastError = error;
				Debug.LogWarning("AdMob: " + error);
			}
			return failed;
		}
	}
}
