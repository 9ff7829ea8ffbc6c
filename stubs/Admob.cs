// Stand-in for the AdMob plug-in (com.microeyes.admob), an ad service: ads are kept by name, Load
// raises OnAdLoaded, and showing or hiding an ad prints.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.microeyes.admob
{
	public enum EBannerAdType { Banner320x50 }
	public enum EOrientation { Horizontal }
	public enum EAnimationInType { FadeIn }
	public enum EAnimationOutType { No }
	public enum EPosition { Center, Bottom }

	public class Ad
	{
		public string Id;
		public string AdUnitId;
		public event Action<string> OnAdLoaded;

		public void Create() { }

		public void Load()
		{
			OnAdLoaded?.Invoke(Id);
		}
	}

	public class BannerAd : Ad
	{
		public EBannerAdType BannerType;
		public EOrientation Orientation;
		public EAnimationInType AnimInType;
		public EAnimationOutType AnimOutType;

		public void SetPosition(EPosition horizontal, EPosition vertical) { }
	}

	public class InterstitialAd : Ad
	{
		public void Show()
		{
			Debug.Log(Id + " shown");
		}
	}

	public static class AdmobManager
	{
		static readonly Dictionary<string, Ad> ads = new Dictionary<string, Ad>();

		public static T Prepare<T>(string id) where T : Ad, new()
		{
			T ad = new T { Id = id };
			ads[id] = ad;
			return ad;
		}

		public static InterstitialAd PrepareInterstitialAd(string id)
		{
			return Prepare<InterstitialAd>(id);
		}

		public static T Get<T>(string id) where T : Ad
		{
			return (T)ads[id];
		}

		public static void Load(string id) { ads[id].Load(); }

		public static void ShowBanner(string id) { Debug.Log(id + " banner shown"); }

		public static void HideBanner(string id) { Debug.Log(id + " banner hidden"); }
	}
}
