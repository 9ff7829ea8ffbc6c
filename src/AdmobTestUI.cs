/*
 * Creates, loads and shows banner and interstitial ads through the static AdmobManager, which
 * refers to each ad by a string id. Every ad method returns early unless the app runs on Android
 * or iOS. Start sets that platform flag before it prepares the interstitial. The show and hide
 * methods reuse the ids set when the ads were prepared, so they must run after the matching create
 * step.
 */
using UnityEngine;
using com.microeyes.admob;

[ExecuteInEditMode]
public class AdmobTestUI : MonoBehaviour {
	
	/// <summary>
	/// Until Start sets this flag, every ad method returns without doing anything.
	/// </summary>
	bool 						isEnable = false; 

	// Use this for initialization
	void Start () {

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
		BannerAd banner = AdmobManager.Prepare< BannerAd>("Banner_1") ;
		
		banner.AdUnitId = "ca-app-pub-0000000000000000/BANNER_AD_UNIT_ID";
		banner.BannerType = EBannerAdType.Banner320x50 ;
		
		 
		banner.Orientation = EOrientation.Horizontal ;
		banner.AnimInType = EAnimationInType.FadeIn;
		banner.AnimOutType = EAnimationOutType.No ;
		 
		banner.SetPosition( EPosition.Center , EPosition.Bottom) ;
		
		
		banner.OnAdLoaded += MyCustom_OnAdLoadedEvent ;
		
		banner.Create () ;
		 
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
		 
		InterstitialAd interstitial = AdmobManager.PrepareInterstitialAd( "Interstitial_1" ) ; 
		 
		interstitial.AdUnitId = "ca-app-pub-0000000000000000/INTERSTITIAL_AD_UNIT_ID";
		  
		interstitial.Create() ; 
		interstitial.Load() ; 
	}
	
	void interstitial_show()
	{
		if (!isEnable) {
			return;		
		}		
		InterstitialAd interstitial = AdmobManager.Get<InterstitialAd>( "Interstitial_1" ) ; 
		 interstitial.Show() ; 
		
	}
	static int frequency_count = 4 ;
	void Show_iads_f()
	{
		if (!isEnable) {
			return;		
		}		
		// The counter starts at 4, so the first call shows an ad and resets it to 0. Each later
		// call adds 1 until the count reaches 3, so ads show on calls 1, 5, 9 and so on. The
		// counter is static, so all instances share it.
		if( frequency_count >= 3 )
		{
			frequency_count = 0 ;
			
				InterstitialAd interstitial = AdmobManager.Get<InterstitialAd>( "Interstitial_1" ) ; 
				interstitial.Show() ; 				
		}else
		{
			frequency_count ++ ;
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
