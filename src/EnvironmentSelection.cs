/*
 * Lets the player pick a driving environment by clicking 3D buttons. Each frame a ray is cast from
 * the HUD camera through the pointer, and the collider it hits decides which scene loads. Picking
 * an environment stores its index in the Env preference (0 or 1) for later scenes to read. The
 * second environment only responds once the CityEnv preference is 1, and that same value hides the
 * lock overlay in Start.
 */
using UnityEngine;
using ChartboostSDK;

public class EnvironmentSelection : MonoBehaviour {


	public Camera HudCamera;
	public GameObject greenEnv;
	public GameObject cityEnv;
	public GameObject Lock;
	public GameObject Back;
	RaycastHit hit;
	Ray myRay;


	void Awake(){
	}
	void Start () {

			 print(PlayerPrefs.GetInt("CityEnv",0)+"env selection");
		if (PlayerPrefs.GetInt("CityEnv",0)==1){
			Lock.SetActive(false);
		}


		GoogleAnalytics.instance.LogScreen("Main Menu");

		AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.SmartBanner, AdmobAd.AdLayout.Bottom);
		AdmobAd.Instance().ShowBannerAd();			
		AdmobAd.Instance().LoadInterstitialAd(false);
		Chartboost.cacheInterstitial (CBLocation.Default);
	

	}

	void Update () {

		myRay = HudCamera.ScreenPointToRay(Input.mousePosition);
		// A click counts only when the ray hits a collider on the frame the left button is
		// released, so releases over empty space do nothing.
		if(Physics.Raycast(myRay, out hit))
		{
			if(Input.GetMouseButtonUp(0))
			{
				buttonFunctions(hit);
			}
		}
	}

	void buttonFunctions(RaycastHit mhit)
	{
	

		if (mhit.collider.gameObject == greenEnv.gameObject) {

			PlayerPrefs.SetInt("Env",0);
			Application.LoadLevel("Level Selection");
			
			
				
		}



		if (mhit.collider.gameObject == Back.gameObject) {

			Application.LoadLevel("Truck Selection");
			
			
		}

		// Before CityEnv is set to 1, clicks on the locked environment fall through every check
		// and nothing loads.
		if ((PlayerPrefs.GetInt("CityEnv",0)==1)&&(mhit.collider.gameObject == cityEnv.gameObject)) {

			AdmobAd.Instance().LoadInterstitialAd(false);
							

			PlayerPrefs.SetInt("Env",1);
			print("City env is selected");
			Application.LoadLevel("Level SelectionCity");
			
			
				
		}





		
	}



	public void SendFeedbackMail()
	{
		AndroidJavaClass ajc = new AndroidJavaClass("com.oas.emailcompose.EmailActivity");
		AndroidJavaObject javaObject;
		javaObject = ajc.CallStatic<AndroidJavaObject>("instance");
		
		javaObject.Call("sendEmail", "Garbage Truck Simulator", "com.galbenia.garbagetrucksimulator", " 1, 1.0 ", "admin@feedback.example");
	}
}
