using UnityEngine;
using com.microeyes.admob;

[ExecuteInEditMode]
public class AdmobTestUI : MonoBehaviour {
	
	bool 						isEnable = false; 

	// Use this for initialization
	void Start () {

		// Off Android and iPhone, including the editor under ExecuteInEditMode, every ad helper
		// returns early.
		isEnable = isMobile (); 
		
		interstitial_Ads(); 
	}
	
	bool isMobile()
	{
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
			return true;
		else
			return false;
	}
	
	Rect			m_rect ;
	void bannerads_create()
	{
		if (!isEnable) {
			return;		
		}		
		BannerAd 배너 = AdmobManager.Prepare< BannerAd>("Banner_1") ;
		
		배너.AdUnitId = "ca-app-pub-0000000000000000/BANNER_AD_UNIT_ID";
		배너.BannerType = EBannerAdType.Banner320x50 ;
		
		 
		배너.Orientation = EOrientation.Horizontal ;
		배너.AnimInType = EAnimationInType.FadeIn;
		배너.AnimOutType = EAnimationOutType.No ;
		 
		배너.SetPosition( EPosition.Center , EPosition.Bottom) ;
		
		
		// Subscribed before Load so the handler is attached when loading finishes.
		배너.OnAdLoaded += MyCustom_OnAdLoadedEvent ;
		
		배너.Create () ;
		 
		 AdmobManager.Load("Banner_1") ; 
 	}
	
	void show_banner()
	{
		if (!isEnable) {
			return;		
		}		
		AdmobManager.ShowBanner ("Banner_1");
	}
	
	void hide_banner()
	{
		if (!isEnable) {
			return;		
		}		
		AdmobManager.HideBanner ("Banner_1");
	}
	
	
	void interstitial_Ads()
	{
		if (!isEnable) {
			return;		
		}		
		 
		InterstitialAd 전면 = AdmobManager.PrepareInterstitialAd( "Interstitial_1" ) ; 
		 
		전면.AdUnitId = "ca-app-pub-0000000000000000/INTERSTITIAL_AD_UNIT_ID";
		  
		전면.Create() ; 
		전면.Load() ; 
	}
	
	void interstitial_show()
	{
		if (!isEnable) {
			return;		
		}		
		// Expects interstitial_Ads to have prepared "Interstitial_1" first.
		InterstitialAd 전면 = AdmobManager.Get<InterstitialAd>( "Interstitial_1" ) ; 
		 전면.Show() ; 
		
	}
	static int freqency_sets = 4 ;
	void Show_iads_f()
	{
		if (!isEnable) {
			return;		
		}		
		// The counter starts at 4, so the first call shows the ad, then every fourth call after
		// (1st, 5th, 9th). Being static, all instances share it.
		if( freqency_sets >= 3 )
		{
			freqency_sets = 0 ;
			
				InterstitialAd 전면 = AdmobManager.Get<InterstitialAd>( "Interstitial_1" ) ; 
				전면.Show() ; 				
		}else
		{
			freqency_sets ++ ;
		}
		
	}
	
	void MyCustom_OnAdLoadedEvent(string a_id  )
	{
		Debug.LogError("MyCustom_OnAdLoadedEvent") ;
	} 
	
	// Update is called once per frame
	void Update () {       
	}
}
