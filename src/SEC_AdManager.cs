using UnityEngine;
using UnityEngine.Advertisements;
using System;

public partial class SEC_AdManager : MonoBehaviour {

	public static SEC_AdManager Instance;
	
	#region SEC_Ad_Availability


	#endregion

	int AdEveryXRetries = 5;

	void CheckAdAvailability()
	{


	if ( GameManager.Instance.Retrying )
	{

	m_AdAvailableContinue = true ;

	}else
	{

	m_AdAvailableContinue = false ;

	}


	m_AdAvailableFreeMoney = true ;

	}

	void Awake () {
		
		if (Instance != null) {
			GameObject.Destroy (this.gameObject);
		} else {
			GameObject.DontDestroyOnLoad (this.gameObject);
			Instance = this;
		}
		
	}
	

	
	

	public void ShowAd(Action callback = null) {

	bool ShowUnityAd = true ;

	if ( GameConstants.Instance.UnityAdsOnlyOnce )
	{

	if ( PlayerPrefs.GetInt("UnityAdCount", 0 ) < 1 )
	{
	PlayerPrefs.SetInt("UnityAdCount", 1 );
	}else
	{
	ShowUnityAd = false ; 
	}

	}


	
	if ( ( !GameConstants.Instance.UnityAdsOnlyOnce && PlayerPrefs.GetInt ("UnityAdCount", 0) % AdEveryXRetries != 0 ) || !ShowUnityAd ) {
	
	//Could launch VidCoin if you set it to always be available
		
		if ( callback != null )
		callback();
		
	} else {
		
		#if UNITY_ANDROID
		
		if (Advertisement.isShowing) { if ( callback != null ) callback() ; return; }
		if (!Advertisement.isInitialized) 
		{ Advertisement.Initialize(GameConstants.Instance.UnityAdsGameId_Android, EnableTestAds); }


		if (Advertisement.isReady()) {
			
			ShowOptions options = new ShowOptions();
			options.pause = true;
			options.resultCallback = (result) => { 


				if ( GameConstants.Instance.VidCoinRewardAmount > 0 ){

				//CHECK AD WAS WATCHED TO THE END
				bool AdOK = result == ShowResult.Finished ;

				if ( AdOK )
				{
                UserManager.Instance.AddSECCoins( GameConstants.Instance.VidCoinRewardAmount );
				}

				UIController.Instance.ShowRewardPanel();

				}

				if ( callback != null )
				callback() ;
				
			};
			
			Advertisement.Show(null, options);
			
			
		} else if ( callback != null ) callback() ;
		
		#endif

		#if UNITY_IOS

		if (Advertisement.isShowing) { if ( callback != null ) callback() ; return; }
		if (!Advertisement.isInitialized) 
		{ Advertisement.Initialize(GameConstants.Instance.UnityAdsGameId_IOS, EnableTestAds); }


		if (Advertisement.isReady()) {
			
			ShowOptions options = new ShowOptions();
			options.pause = true;
			options.resultCallback = (result) => { 


				if ( GameConstants.Instance.VidCoinRewardAmount > 0 ){

				//CHECK AD WAS WATCHED TO THE END
				bool AdOK = result == ShowResult.Finished ;

				if ( AdOK )
				{
                UserManager.Instance.AddSECCoins( GameConstants.Instance.VidCoinRewardAmount );
				}

				UIController.Instance.ShowRewardPanel();

				}

				if ( callback != null )
				callback() ;
				
			};
			
			Advertisement.Show(null, options);
			
			
		} else if ( callback != null ) callback() ;
		#endif
	}
	}
	#region ShowAd
	public void ShowAdForVirtualMoney( Action actionCallBack = null ) 
	{
		
		
	
		if ( GameConstants.Instance.UseVidCoin )
		{
					UIGameplayController.Instance.ShowIAP();
		}else
	    {
		ShowAdUnity( actionCallBack ) ;
		}

	}
	
	
	public bool ShowAdForContinue( Action callback = null ) 
	{


		bool flagCancel = false ;
		 
	
		if ( GameConstants.Instance.UseVidCoin )
		{
				{
						if ( callback != null )
						callback() ;
				}
			
		}else
	    {

			ShowAdUnity( callback ) ;

		}
			

		

		return flagCancel ;
		

	}
	

	


	
	#endregion
	
	
	public void ShowAdUnity( Action callback = null) {
		
		
		#if UNITY_ANDROID

		if (Advertisement.isShowing) { if ( callback != null ) callback() ; return; }
		if (!Advertisement.isInitialized) 
			{ Advertisement.Initialize(GameConstants.Instance.UnityAdsGameId_Android, EnableTestAds); }
		
		
		if (Advertisement.isReady()) {
			ShowOptions options = new ShowOptions();
			options.pause = true;
			options.resultCallback = (result) => { 
				if ( callback != null )
				callback() ;
 
			};
			
			Advertisement.Show(null, options);
			
			
		} else if ( callback != null ) callback() ;
			#endif

		#if UNITY_IOS
		
		if (Advertisement.isShowing) { if ( callback != null ) callback() ; return; }
		if (!Advertisement.isInitialized) 
		{ Advertisement.Initialize(GameConstants.Instance.UnityAdsGameId_IOS , EnableTestAds); }
		
		
		if (Advertisement.isReady()) {
			ShowOptions options = new ShowOptions();
			options.pause = true;
			options.resultCallback = (result) => { 
				
				
				if ( callback != null )
				callback() ;
				
			};
			
			Advertisement.Show(null, options);
			
			
		} else if ( callback != null ) callback() ;
		
		#endif


		
	}	

	#region TEST_ADS
	#if DEBUG
	const bool	EnableTestAds		= false;
	#else
	const bool	EnableTestAds		= false;
	#endif
	#endregion

}
