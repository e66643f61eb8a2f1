/*
 * Shows the end-of-level screen chosen by the GameOver preference (TimeUp, Crash or
 * LevelComplete), advances unlock progress, adds the run's earning to the stored total, and sends
 * button clicks to the next scene. Progress is shared through PlayerPrefs: Env picks between two
 * level series, Level and Level0 hold the current level in each, and UnlockedLevel and
 * UnlockedLevelcity hold how far each is unlocked. Start sets totals and labels; Update then casts
 * a ray from the main camera and passes any hit to buttonFunctions when the left button is
 * released.
 */
using UnityEngine;
using ChartboostSDK;
public class GameOverScript : MonoBehaviour {
	
	public GameObject crash;
	public GameObject timeUp;
	public GameObject levelComplete;
	public GameObject buttons;
	public GameObject restartButton;
	public GameObject mainMenuButton;
	public GameObject nextButton;
	public GameObject loading;
	public GameObject earningTxt;
	public GameObject totalEarningTxt;
	public GameObject timeTxt;
	public GameObject levelTxt;

	public GameObject dialog;
	public GameObject dialogYesButton;
	public GameObject dialogNoButton;

	public GameObject camera;

	public AudioClip levelCompleteClip;
	public AudioClip gameOverClip;
	private AudioSource mGameOverAudioSource;
	private AudioSource mLevelCompleteAudioSource;
	public int totalEarning;
	
	
	RaycastHit hit;
	Ray myRay;
	// Use this for initialization
	void Start () {


		AdmobAd.Instance().LoadInterstitialAd(false);

		
	

	
		print(PlayerPrefs.GetInt("UnlockedLevel")+":"+PlayerPrefs.GetInt("Level"));
			if(PlayerPrefs.GetString("GameOver")=="TimeUp"){
						
			 print("i m in time over");			
				mGameOverAudioSource = gameObject.AddComponent<AudioSource>();
				mGameOverAudioSource.clip = gameOverClip;
				mGameOverAudioSource.Play();
				timeUp.SetActive(true);
				
		}
		if(PlayerPrefs.GetString("GameOver")=="Crash"){
			
			mGameOverAudioSource = gameObject.AddComponent<AudioSource>();
			mGameOverAudioSource.clip = gameOverClip;
			mGameOverAudioSource.Play();
				crash.SetActive(true);
		}
		if(PlayerPrefs.GetString("GameOver")=="LevelComplete"){
				print("i m in levelcomplete");
			levelComplete.SetActive(true);

			
			if(PlayerPrefs.GetInt("Env")==0){
				print("Env over");
				
				// Progress moves only when the finished level is the highest unlocked one. For
				// example, UnlockedLevel 4 with Level 4 becomes 5, while replaying Level 2 leaves
				// it at 4.
				if(PlayerPrefs.GetInt("UnlockedLevel")==PlayerPrefs.GetInt("Level"))
					{
						PlayerPrefs.SetInt("UnlockedLevel",PlayerPrefs.GetInt("UnlockedLevel")+1);
						
				}
			}else{
				
				// The second series checks its own current-level key, Level0, and raises
				// UnlockedLevelcity by the same rule.
				if(PlayerPrefs.GetInt("UnlockedLevelcity")==PlayerPrefs.GetInt("Level0"))
					{
						print("game over");
						PlayerPrefs.SetInt("UnlockedLevelcity",PlayerPrefs.GetInt("UnlockedLevelcity")+1);
					}
				else{
					print("condition is false");
				}

			}

			mLevelCompleteAudioSource = gameObject.AddComponent<AudioSource>();
			mLevelCompleteAudioSource.clip = levelCompleteClip;
			mLevelCompleteAudioSource.Play();
		}

		// The rating dialog slides up to y = 0 on every game-over screen until RateUs becomes 1,
		// and only the yes button sets that.
		if(PlayerPrefs.GetInt("RateUs")==0){
	
		iTween.MoveTo(dialog, iTween.Hash("y",0f,"easeType",iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f));

		}
	
			// Completing level 25 of the first series sets the flag that the environment menu uses
			// to unlock the second environment.
			if (PlayerPrefs.GetString("GameOver")=="LevelComplete" && PlayerPrefs.GetInt("Level")==25){
				PlayerPrefs.SetInt("CityEnv",1);
			}

			// Completed level 26 has no follow-up, so the next button is hidden.
			if (PlayerPrefs.GetString("GameOver")=="LevelComplete" && PlayerPrefs.GetInt("Level")==26){
				levelComplete.SetActive(true);
				nextButton.SetActive(false);
			}
			


		// Each run of Start adds Earning to the stored total. For example, a total of 300 plus an
		// earning of 50 is saved as 350.
		totalEarning = PlayerPrefs.GetInt("TotalEarning")+PlayerPrefs.GetInt("Earning");
		PlayerPrefs.SetInt("TotalEarning", totalEarning);			
			
		levelTxt.transform.GetComponent<TextMesh>().text = ""+PlayerPrefs.GetInt("Level");
		
		
		timeTxt.transform.GetComponent<TextMesh>().text = " "+PlayerPrefs.GetInt("Time")+" Sec";

		earningTxt.transform.GetComponent<TextMesh>().text = " You Earned XP "+PlayerPrefs.GetInt("Earning");

		totalEarningTxt.transform.GetComponent<TextMesh>().text = " XP "+PlayerPrefs.GetInt("TotalEarning");
		
			

	}
	
	// Update is called once per frame
	void Update () {
		
		myRay = Camera.main.ScreenPointToRay(Input.mousePosition);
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

		// With Env 0 the buttons build scene names from "Level" plus Level; otherwise they use
		// "Level0" plus Level0.
		if(PlayerPrefs.GetInt("Env")==0){
			print("i m in env");

			


			if(mhit.collider.gameObject == restartButton.gameObject)
		{
			AdmobAd.Instance().LoadInterstitialAd(false);
		
				loading.SetActive(true);
			Application.LoadLevel("Level"+PlayerPrefs.GetInt("Level"));
		}
		
		if(mhit.collider.gameObject == mainMenuButton.gameObject)
		{
					loading.SetActive(true);
			Application.LoadLevel("Main Menu");
		}
		
		if(mhit.collider.gameObject == nextButton.gameObject)
		{
			AdmobAd.Instance().LoadInterstitialAd(false);		

			// Next after level 25 moves on to the second series: Level0 goes up by one before the
			// name is built, so 0 becomes 1 and loads "Level01".
			if(PlayerPrefs.GetInt("Level")== 25)
				{
					loading.SetActive(true);
							PlayerPrefs.SetInt("Level0", PlayerPrefs.GetInt("Level0") + 1);
							
							Application.LoadLevel("Level0"+PlayerPrefs.GetInt("Level0"));
							
						}
					else if(PlayerPrefs.GetInt("Level")< 26)
				
					{
						loading.SetActive(true);
				// The level goes up before the scene name is built, so finishing level 3 loads
				// "Level4". At 26 or above, the current scene reloads instead.
				PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
						
				Application.LoadLevel("Level"+PlayerPrefs.GetInt("Level"));
			}else{

				loading.SetActive(true);
					
				Application.LoadLevel("Level"+PlayerPrefs.GetInt("Level"));
			}
		
		}

		}else{




			

			if(mhit.collider.gameObject == restartButton.gameObject)
			{
				AdmobAd.Instance().LoadInterstitialAd(false);
				loading.SetActive(true);
				
				Application.LoadLevel("Level0"+PlayerPrefs.GetInt("Level0"));
			}
			
			if(mhit.collider.gameObject == mainMenuButton.gameObject)
			{
				loading.SetActive(true);
				Application.LoadLevel("Main Menu");
			}
			
			if(mhit.collider.gameObject == nextButton.gameObject)
			{
				AdmobAd.Instance().LoadInterstitialAd(false);
		
					// The second series stops at the same number: below 26 Level0 advances,
					// otherwise the current scene reloads.
					if(PlayerPrefs.GetInt("Level0")< 26)
				
					{
						loading.SetActive(true);
					PlayerPrefs.SetInt("Level0", PlayerPrefs.GetInt("Level0") + 1);
							
							Application.LoadLevel("Level0"+PlayerPrefs.GetInt("Level0"));
				
					
				}else{

					loading.SetActive(true);
				
					Application.LoadLevel("Level0"+PlayerPrefs.GetInt("Level0"));
				}
			
			}



			}




		if(mhit.collider.gameObject == dialogYesButton.gameObject)
		{
			
			Application.OpenURL ("market://details?id=com.examplestudio.oiltrucktransporter2");
			// Saving 1 here stops later Start calls from raising the dialog, and the tween then
			// slides it down to y = -5.
			PlayerPrefs.SetInt("RateUs",1);
			iTween.MoveTo(dialog, iTween.Hash("y",-5f,"easeType",iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 1f));
			
		}
		
		if(mhit.collider.gameObject == dialogNoButton.gameObject)
		{
			AdmobAd.Instance().LoadInterstitialAd(false);
			iTween.MoveTo(dialog, iTween.Hash("y",-5f,"easeType",iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 1f));

		}


		
	}
}
