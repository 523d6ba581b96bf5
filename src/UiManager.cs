/*
 * Runs the menus and in-game screens for the main menu, level select and gameplay scenes from a
 * single canvas. Awake activates the canvas's first child and that child's direct children so
 * GameObject.Find can reach each panel, caches those references, and then hides every panel except
 * the one for the loaded scene. In gameplay, Update handles canvas visibility, zoom, win
 * detection, the countdown, button pulsing, the tutorial hand and tracer camera syncing each
 * frame. A mission ends through FncMissionComplete, which pauses through FncPauseGame; the Next,
 * Replay and rewarded-video paths all resume through AfterMissionCompleteUiDisplayed. Buttons
 * reach FncBtnPress by their GameObject name, and static flags hold the interstitial and banner
 * readiness reported by the ad agent.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class UiManager : MonoBehaviour
{
	/// <summary>
	/// Awake overwrites this with each newly loaded UiManager, so other scripts always reach the
	/// one from the current scene.
	/// </summary>
	public static UiManager Instance=null;
	/// <summary>
	/// Written only by FncPauseGame; Update reads it to decide which canvases are shown.
	/// </summary>
	public bool IsGamePaused=false;
	/// <summary>
	/// Base countdown seconds per spawned soldier, which FncSoldiersSpawned scales by level. For
	/// example, 4 soldiers on level id 0 give 4*15*3 = 180 seconds.
	/// </summary>
	public int TimePerSoldier=15;
	/// <summary>
	/// Size units per unscaled second for ButtonPopup. Because it uses unscaled time, the pulse
	/// keeps running while timeScale is 0.
	/// </summary>
	public int BtnAnimSpeed=5;
	public float BtnPopupScale=1.5f;
	public float BtnPopdownScale=1.5f;

	private GameObject player;
	public GameObject ImgTracer;
	private Camera fpsCamera;
	private Camera tracerCamera;
	private GameObject pnlMainMenu;
	private GameObject pnlSelectLevel;
	private GameObject pnlGamePlay;
	private GameObject pnlMissionComplete;
	private GameObject pnlPause;
	private GameObject pnlSceneFader;
	private GameObject pnlQuit;
	private GameObject pnlAdvertLoading;
	private GameObject pnlBtnsPass;
	private GameObject pnlBtnsFail;
	private GameObject pnlRateUs;	
	/// <summary>
	/// Base sizeDelta values captured in GetGameOjects. ButtonPopup pulses the buttons around these
	/// values.
	/// </summary>
	private Vector2 btnNextSize;
	private Vector2 btnSaveMeSize;	
	private Button btnNextLevel;
	private Button btnReplay;
	private Button btnSaveMe;
	private Image imgArmor;
	private Image imgHealth;
	private Slider sldrZoom;
	private Text txtMissionComplete;
	private Text txtTime;
	private Text txtSoldiers;
	private Text txtLevel;
	private Text txtAdColony;
	private Text txtInterstitial;
	private GameObject[] imgTracers;
	private GameObject imgTracer;
	/// <summary>
	/// Start captures this position of the first child of Save Me's parent. A failed result
	/// restores it, while a passed result moves that child to the parent's position.
	/// </summary>
	private Vector3 bannerMissionCompletePos;
	/// <summary>
	/// Makes FncMissionComplete build the result panel only once per round. FncSoldiersSpawned and
	/// a successful rewarded video reset it.
	/// </summary>
	private bool isMissionCompleted=false;
	private bool isAiming=false;
	/// <summary>
	/// Gates both Timer and MissionProgress. It is cleared when a round ends, so neither can fire a
	/// second result.
	/// </summary>
	private bool isMissionStarted=true;
	private bool isAdvertShown = false;
	/// <summary>
	/// While false, Update asks the IAS_Handler to change its advert every frame until
	/// FncIasAdvertChanged(true) arrives.
	/// </summary>
	private bool isIasAdvertChanged=true;
	/// <summary>
	/// Sets the pulse direction: true shrinks the buttons toward base minus BtnPopdownScale, false
	/// grows them toward base plus BtnPopupScale.
	/// </summary>
	private bool isPopup=false;
	private float totalMissionTime=0;
	/// <summary>
	/// Accumulates scaled time after every tracked enemy reaches zero hp, so the win screen waits
	/// more than 2 seconds.
	/// </summary>
	private float timeSinceEnemiesKilled=0f;
	private float timeSinceAdvert=0;
	private float timeBtnPopup=0;
	private int totalSoldiers=0;
	/// <summary>
	/// Only decreases through FncSoldierKilled. Timer stops counting down once it reaches 0.
	/// </summary>
	private int soldiersRemaining=0;

	//Tutorial Parameters
	private RectTransform hint1;
	private RectTransform hint2;
	private RectTransform hint3;
	private RectTransform hint4;	
	/// <summary>
	/// Scratch value that TutMoveHand rereads each frame from the active hint's hand image before
	/// lerping it.
	/// </summary>
	private Vector3 rImgHand;
	private Vector3 rImgArrow;
	private bool isTutorialOn=false;
	/// <summary>
	/// Flips every 0.7 unscaled seconds and selects which of two targets the tutorial hand moves
	/// toward, making it swing back and forth.
	/// </summary>
	private bool canMoveToNewPos=false;
	private float timehandChangeDir=0;
	/// <summary>
	/// Cycles 0→1→2→0 on each mouse press. Hint 1 advances on the press that makes it 1, and hint 2
	/// on the press that makes it 2.
	/// </summary>
	private int clickCount=0;

	//Accessing Scripts
	private Gun gunScript;
	private GunHanddle gunHanddleScript;
	private FPSController fpsMotor;
	private SceneFader sceneFaderScript;
	private GoogleAnalyticsV3 googleAnalyticsV3Script;
	private AdmobAdAgent admobAdAgentScript;

	//Advert related variables
	private static bool _isBannerAdLoaded = false;
	private static bool _isInterstitialAdLoaded = false;
	private float txtAdHideTime;

	void Awake()
	{
		// The order below matters. Children must be active before GetGameOjects, because
		// GameObject.Find only returns active objects. EnableDisableObjects then hides what each
		// scene does not need.
		Instance = this;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Undoes a zero time scale that FncPauseGame may have left in place when a scene change
		// happened from a paused screen.
		Time.timeScale=1;
		EnableAllChildObjects();
		GetGameOjects();
		EnableDisableObjects();

		// These static AdColony callbacks are rebound to this instance's handlers on every scene
		// load.
		AdColony.OnVideoFinished = OnVideoFinished;
		AdColony.OnV4VCResult = OnV4VCResult;
	}


	void Start ()
	{
		LevelStateCheck();
		PlayTutorial();
		AdColony.Configure( "1.0.6" , "YOUR_ADCOLONY_APP_ID" , "YOUR_ADCOLONY_ZONE_ID");
		// Requests an interstitial only if none is loaded yet, then hides the advert loading
		// panel.
		FncLoadAdmobInterstitialAd();

		if(GoogleAnalyticsV3.instance)
			switch(Application.loadedLevelName)
			{
			case "S0_MainMenu":
				GoogleAnalyticsV3.instance.LogScreen("Scene Main Menu");
				break;
			case "S0_SelectLevel":
				GoogleAnalyticsV3.instance.LogScreen("Scene Select Level");
				break;
			case "S1_GamePlay":
				break;
			}

		// In gameplay, hints 2–4 start hidden and PlayTutorial decides hint 1. The failure banner
		// position is stored here, and background audio drops to 0.2; other scenes play it at full
		// volume.
		if(Application.loadedLevelName=="S1_GamePlay")
		{
			hint2.gameObject.SetActive(false);
			hint3.gameObject.SetActive(false);
			hint4.gameObject.SetActive(false);
			bannerMissionCompletePos=btnSaveMe.transform.parent.GetChild(0).GetComponent<RectTransform>().position;

			if(GameObject.FindGameObjectWithTag("GameAudio"))
				GameObject.FindGameObjectWithTag("GameAudio").GetComponent<AudioSource>().volume=0.2f;
		}
		else
		{
			if(GameObject.FindGameObjectWithTag("GameAudio"))
				GameObject.FindGameObjectWithTag("GameAudio").GetComponent<AudioSource>().volume=1.0f;			
		}
	}

	void Update ()
	{
		// Runs before the scene check so Escape toggles the quit dialog in every scene.
		Quiting();
		if(Application.loadedLevelName=="S1_GamePlay")
		{
			// Three cases apply. With the FPS camera on and the game running, only Canvas_HeadShot
			// is hidden. With the FPS camera off and the game running, only Canvas_HeadShot is
			// shown. When paused with the FPS camera on, every canvas except "Canvas" is hidden.
			// Paused with the FPS camera off leaves the canvases unchanged.
			for(int i=0;i<GameObject.FindObjectsOfType<Canvas>().Length;i++)
			if(fpsCamera.enabled && !IsGamePaused)
			{
				if(GameObject.FindObjectsOfType<Canvas>()[i].name=="Canvas_HeadShot")
					GameObject.FindObjectsOfType<Canvas>()[i].enabled=false;
				else
					GameObject.FindObjectsOfType<Canvas>()[i].enabled=true;
			}
			else if(!fpsCamera.enabled && !IsGamePaused)
			{
				if(GameObject.FindObjectsOfType<Canvas>()[i].name=="Canvas_HeadShot")
					GameObject.FindObjectsOfType<Canvas>()[i].enabled=true;
				else
					GameObject.FindObjectsOfType<Canvas>()[i].enabled=false;
			}
			else if(fpsCamera.enabled && IsGamePaused)
			{
				if(GameObject.FindObjectsOfType<Canvas>()[i].name!="Canvas")
					GameObject.FindObjectsOfType<Canvas>()[i].enabled=false;
			}
		}
		else
			GetComponent<Canvas>().enabled=true;

		if(Application.loadedLevelName=="S1_GamePlay")
		{
			// Zoom follows the slider only while FpsInput is active.
			if(player.GetComponent<FpsInput>().isActiveAndEnabled)
				Zoom();
			MissionProgress();
			Timer();
			ButtonPopup();
			TutMoveHand();
			Tracing();
		}

		if(!isIasAdvertChanged)
			pnlMissionComplete.GetComponentInChildren<IAS_Handler>(true).FncChangeIasAdvert();
	}

	/// <summary>
	/// Activates only the first child and its direct children. Deeper descendants keep their own
	/// active state.
	/// </summary>
	void EnableAllChildObjects()
	{
		transform.GetChild(0).gameObject.SetActive(true);
		for(int i=0;i<transform.GetChild(0).childCount;i++)
			transform.GetChild(0).GetChild(i).gameObject.SetActive(true);
	}

	/// <summary>
	/// The gameplay-only references below stay null in menu scenes. Zoom, Tracing and TutMoveHand
	/// are therefore called only inside Update's gameplay branch.
	/// </summary>
	void GetGameOjects()
	{
		player=GameObject.FindGameObjectWithTag("Player");
		if(Application.loadedLevelName=="S1_GamePlay")
		{
			fpsCamera=player.transform.FindChild("FPSmain/FPSCamera").GetComponent<Camera>();
			tracerCamera=player.transform.FindChild("FPSmain/TracerCamera").GetComponent<Camera>();
		}

		if(Application.loadedLevelName=="S1_GamePlay")
		{
			gunScript=player.GetComponentInChildren<Gun>();
			gunHanddleScript=player.GetComponent<GunHanddle>();
			fpsMotor=player.GetComponent<FPSController>();
			hint1 = GameObject.Find("Hint (1)").GetComponent<RectTransform>();
			hint2 = GameObject.Find("Hint (2)").GetComponent<RectTransform>();
			hint3 = GameObject.Find("Hint (3)").GetComponent<RectTransform>();
			hint4 = GameObject.Find("Hint (4)").GetComponent<RectTransform>();
		}
		sceneFaderScript=GetComponentInChildren<SceneFader>();
		pnlMainMenu=GameObject.Find("Pnl_MainMenu");
		pnlSelectLevel=GameObject.Find("Pnl_SelectLevel");
		pnlGamePlay=GameObject.Find("Pnl_GamePlay");
		pnlMissionComplete=GameObject.Find("Pnl_MissionComplete");
		pnlPause=GameObject.Find("Pnl_Pause");
		pnlSceneFader=GameObject.Find("Pnl_SceneFader");
		pnlQuit=GameObject.Find("Pnl_Quit");
		pnlAdvertLoading=GameObject.Find("Pnl_AdvertLoading");
		pnlBtnsPass=GameObject.Find("Pnl_ButtonsPass");
		pnlBtnsFail=GameObject.Find("Pnl_ButtonsFail");
		pnlRateUs=GameObject.Find("Pnl_RateUs");
		btnNextLevel = GameObject.Find("Btn_NextLevel").GetComponent<Button>();
		btnSaveMe = GameObject.Find("Btn_SaveMe").GetComponent<Button>();
		// Captured once, while the buttons are at their authored size, so ButtonPopup has fixed
		// centres to pulse around.
		btnNextSize = btnNextLevel.GetComponent<RectTransform>().sizeDelta;
		btnSaveMeSize = btnSaveMe.GetComponent<RectTransform>().sizeDelta;
		imgHealth=GameObject.Find("Img_HealthFg").GetComponent<Image>();
		sldrZoom=GameObject.Find("Sldr_Zoom").GetComponent<Slider>();
		txtMissionComplete=GameObject.Find("Txt_MissionComplete").GetComponent<Text>();
		txtTime=GameObject.Find("Txt_Time").GetComponent<Text>();
		txtSoldiers=GameObject.Find("Txt_Soldiers").GetComponent<Text>();
		txtLevel=GameObject.Find("Txt_Level").GetComponent<Text>();
		txtAdColony=GameObject.Find("Txt_Ad").GetComponent<Text>();
	}

	/// <summary>
	/// The result, pause, quit, advert-loading and rate panels start hidden in every scene. SetIds
	/// runs only in the main menu.
	/// </summary>
	void EnableDisableObjects()
	{
		pnlMissionComplete.SetActive(false);
		pnlPause.SetActive(false);
		pnlQuit.SetActive(false);
		pnlAdvertLoading.SetActive(false);
		pnlRateUs.SetActive(false);

		switch(Application.loadedLevelName)
		{
		case "S0_MainMenu":
			pnlMainMenu.SetActive(true);
			pnlSelectLevel.SetActive(false);
			pnlGamePlay.SetActive(false);
			SetIds();
			break;
		case "S0_SelectLevel":
			pnlMainMenu.SetActive(false);
			pnlSelectLevel.SetActive(true);
			pnlGamePlay.SetActive(false);
			break;
		case "S1_GamePlay":
			pnlMainMenu.SetActive(false);
			pnlSelectLevel.SetActive(false);
			pnlGamePlay.SetActive(true);
			break;
		}
	}

	void CheckForObjectRedundancy()
	{
		if(Instance==null)
			Instance=this;
	}

	/// <summary>
	/// Writes tracking and ad unit identifiers into the analytics and ad agent objects found by
	/// name. These objects must exist in the main menu scene.
	/// </summary>
	void SetIds()
	{
		googleAnalyticsV3Script=GameObject.Find("GAv3").GetComponent<GoogleAnalyticsV3>();
		googleAnalyticsV3Script.androidTrackingCode= "UA-XXXXXXXX-X"; 
		googleAnalyticsV3Script.productName="Sniper Shooter Desert Kill 3D";
		googleAnalyticsV3Script.bundleIdentifier="com.ElvoMex.SniperShooter3DAndDesertKill";
		googleAnalyticsV3Script.bundleVersion="1.0.6";

		admobAdAgentScript=GameObject.Find("AdmobAdAgent").GetComponent<AdmobAdAgent>();
		admobAdAgentScript.bannerAdUnitIdAndroid="YOUR_ADMOB_BANNER_AD_UNIT_ID";
		admobAdAgentScript.interstitialAdUnitIdAndroid="YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";

	}

	/// <summary>
	/// Escape toggles the quit dialog. Closing it resumes the game only if neither the result panel
	/// nor the pause panel is open, so it never unpauses a game another panel is holding.
	/// Btn_QuitNo follows the same rule.
	/// </summary>
	void Quiting()
	{
		if (Input.GetKeyUp (KeyCode.Escape)) 
		{
			if (pnlQuit.activeInHierarchy) 
			{
				if(!pnlMissionComplete.activeInHierarchy && !pnlPause.activeInHierarchy)
					FncPauseGame(false);
				pnlQuit.SetActive (false);
			}
			else 
			{
				if(GoogleAnalyticsV3.instance)
					GoogleAnalyticsV3.instance.LogScreen("PreClose");

				FncPauseGame (true);
				pnlQuit.SetActive (true);
			}
		}
	}

	void Zoom()
	{
		// The cast truncates the slider value, so a value of 2.7 selects zoom index 2.
		gunScript.IndexZoom=(int)sldrZoom.value;
	}

	void MissionProgress()
	{
		// Only exactly two, one or zero Enemy-tagged objects are handled. With three or more,
		// nothing happens here. When all tracked enemies are dead, completion waits more than 2
		// scaled seconds, which is about 121 frames at 60 fps.
		if(GameObject.FindGameObjectsWithTag("Enemy").Length==2)
		{
			GameObject[] soldiers=GameObject.FindGameObjectsWithTag("Enemy");
			if(soldiers[0].GetComponent<DamageManager>().hp<=0 && soldiers[1].GetComponent<DamageManager>().hp<=0 && isMissionStarted)
			{
				timeSinceEnemiesKilled+=Time.deltaTime;
				if(timeSinceEnemiesKilled>2)
				{
					timeSinceEnemiesKilled=0f;
					isMissionStarted=false;
					CallMissionComplete();
				}
			}
		}
		else if(GameObject.FindGameObjectsWithTag("Enemy").Length==1)
		{
			if(GameObject.FindGameObjectWithTag("Enemy").GetComponent<DamageManager>().hp<=0 && isMissionStarted)
			{
				timeSinceEnemiesKilled+=Time.deltaTime;
				if(timeSinceEnemiesKilled>2)
				{
					timeSinceEnemiesKilled=0f;
					isMissionStarted=false;
					CallMissionComplete();
				}
			}
		}
		else if(!GameObject.FindGameObjectWithTag("Enemy") && isMissionStarted)
		{
			isMissionStarted=false;
			FncMissionComplete(true);
		}
	}

	/// <summary>
	/// Deactivates every enemy through its DamageManager and destroys every Projector object in the
	/// scene before showing a pass.
	/// </summary>
	void CallMissionComplete()
	{
		GameObject[] enemies=GameObject.FindGameObjectsWithTag("Enemy");
		for(int i=0;i<enemies.Length;i++)
			enemies[i].GetComponent<DamageManager>().FncDeactivate();

		Projector[] projectors=FindObjectsOfType<Projector>();
		for(int i=0;i<projectors.Length;i++)
			Destroy(projectors[i].gameObject);

		FncMissionComplete(true);
	}

	void AfterMissionCompleteUiDisplayed()
	{
		// Img_Aim exists only in the scoped view, so the gun is zoomed out first. The slider
		// returns to its maximum either way.
		if(GameObject.Find("Img_Aim"))
		{
			player.GetComponent<GunHanddle>().ZoomOut();
			sldrZoom.value=sldrZoom.maxValue;
		}
		else
			sldrZoom.value=sldrZoom.maxValue;

		// Unpauses and hides the result panel. PlayTutorial then refreshes the level text and
		// hints for the level id GameManager now holds.
		FncPauseGame(false);
		pnlMissionComplete.SetActive(false);
		PlayTutorial();
		IAS_Manager.Instance.ResetMainBanners();
	}

	void Timer()
	{
		// Display bands work as follows. At 60 seconds or more the time is padded mm:ss, so 125.4
		// gives min 2 and sec 5, shown as "02:05". From 10 to 59 it shows "00:ss". Below 10 it
		// turns red and jitters.
		if (isMissionStarted && soldiersRemaining>0)
		{
			totalMissionTime -= Time.deltaTime;
			if (totalMissionTime>=60)
			{
				txtTime.color = new Color(255, 255, 255, 255);
				txtTime.rectTransform.rotation=Quaternion.Euler(0,0,0);
				// The cast binds before the division, so this is integer division: 125.4 becomes
				// 125, and 125/60 = 2.
				int min = (int)totalMissionTime/60;
				int sec = (int)totalMissionTime%60;
				if(min<=9)
				{
					if(sec<=9)
						txtTime.text = "0"+min+":0"+sec;
					else
						txtTime.text = "0"+min+":"+sec;
				}
				else
				{
					if(sec<=9)
						txtTime.text = min+":0"+sec;
					else
						txtTime.text = min+":"+sec;
				}
			}
			else if (totalMissionTime < 60 && totalMissionTime>=10)
			{
				txtTime.text = "00:"+(int)totalMissionTime;
				txtTime.color = new Color(255, 255, 255, 255);
				txtTime.rectTransform.rotation=Quaternion.Euler(0,0,0);
			}
			else 
			{
				txtTime.text = "00:0"+(int)totalMissionTime;
				txtTime.color = new Color(255, 0, 0, 255);
				// Integer Random.Range excludes its maximum, so the tilt is a whole number of
				// degrees from -5 to 4, picked fresh each frame.
				txtTime.rectTransform.rotation=Quaternion.Euler(0,0,Random.Range(-5,5));
			}

			// Reaching zero clamps the clock, disables Next, pauses and reports a failure. Only
			// Save Me or Replay remain.
			if(totalMissionTime<=0) 
			{
				totalMissionTime=0;
				btnNextLevel.interactable=false;
				FncPauseGame (true);
				FncMissionComplete(false);
			}
		}
	}

	void LoadLevel(int levelId)
	{
		sceneFaderScript.FncLoadScene("S1_GamePlay");
		// Stores a zero-based id, so Btn_Level (3) stores 2.
		PlayerPrefs.SetInt("CurrentLevelId",levelId-1);
	}

	void LevelStateCheck()
	{
		if (Application.loadedLevelName == "S0_SelectLevel") 
		{
			// The first level's child 1 is always hidden, so it is always playable. Children 1–19
			// unlock when their index is no greater than UnlockedLevelId. With UnlockedLevelId 3,
			// children 1–3 are playable and 4–19 are locked. PlayerPrefs.GetInt returns 0 when the
			// key is missing, so a fresh install unlocks only the first level. Pnl_Content needs
			// at least 20 children.
			GameObject.Find ("Pnl_Content").transform.GetChild(0).GetChild(1).gameObject.SetActive (false);
			for(int i=1;i<20;i++)
			{
				if (i <= PlayerPrefs.GetInt ("UnlockedLevelId")) 
				{
					Debug.Log("New Level has unlocked: "+i);
					GameObject.Find ("Pnl_Content").transform.GetChild(i).GetComponent<Button>().interactable = true;
					GameObject.Find ("Pnl_Content").transform.GetChild(i).GetChild(1).gameObject.SetActive (false);
				}
				else 
				{
					GameObject.Find ("Pnl_Content").transform.GetChild(i).GetComponent<Button>().interactable = false;
					GameObject.Find ("Pnl_Content").transform.GetChild(i).GetChild(1).gameObject.SetActive (true);
				}
			}
		}
	}

	/// <summary>
	/// Animates each SoldierTracer only while Img_Aim exists. Outside the scoped view, the tracer
	/// button does nothing.
	/// </summary>
	void TraceSoldiers()
	{
		SoldierTracer[] soldiersTracer=GameObject.FindObjectsOfType<SoldierTracer>();
		for(int i=0;i<soldiersTracer.Length;i++)
			if(GameObject.Find("Img_Aim"))
		{
			Debug.Log("--------------------------");
			soldiersTracer[i].FncAnimateTracer();
		}
	}

	void PlayTutorial()
	{
		if(Application.loadedLevelName=="S1_GamePlay")
		{
			// Level ids are zero-based, so id 0 is shown as "Level: 1" and is the only level that
			// runs the tutorial.
			txtLevel.text="Level: "+ (GameManager.Instance.CurLevelId+1);
			if(GameManager.Instance.CurLevelId==0)
			{
				isTutorialOn=true;
				hint1.gameObject.SetActive(true);
				hint2.gameObject.SetActive(false);
				hint3.gameObject.SetActive(false);
				hint4.gameObject.SetActive(false);
			}
			else
			{
				isTutorialOn=false;
				hint1.gameObject.SetActive(false);
				hint2.gameObject.SetActive(false);
				hint3.gameObject.SetActive(false);
				hint4.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// The pulse runs on unscaled time, so it keeps animating on the paused result screen. With a
	/// 200-unit button and the defaults, the size swings between 198.5 and 201.5 at 5 units per
	/// second, about 0.6 s per leg. MoveTowards lands exactly on its target, so the exact equality
	/// checks below do trigger the flip.
	/// </summary>
	void ButtonPopup()
	{
		if(isPopup)
		{
			btnSaveMe.GetComponent<RectTransform>().sizeDelta=new Vector2 (Mathf.MoveTowards(btnSaveMe.GetComponent<RectTransform>().sizeDelta.x, btnSaveMeSize.x-BtnPopdownScale, BtnAnimSpeed * Time.unscaledDeltaTime),
				Mathf.MoveTowards(btnSaveMe.GetComponent<RectTransform>().sizeDelta.y, btnSaveMeSize.y-BtnPopdownScale, BtnAnimSpeed * Time.unscaledDeltaTime));	
			btnNextLevel.GetComponent<RectTransform>().sizeDelta=new Vector2 (Mathf.MoveTowards(btnNextLevel.GetComponent<RectTransform>().sizeDelta.x, btnNextSize.x-BtnPopdownScale, BtnAnimSpeed * Time.unscaledDeltaTime),
				Mathf.MoveTowards(btnNextLevel.GetComponent<RectTransform>().sizeDelta.y, btnNextSize.y-BtnPopdownScale, BtnAnimSpeed * Time.unscaledDeltaTime));
		}
		else
		{
			btnSaveMe.GetComponent<RectTransform>().sizeDelta=new Vector2 (Mathf.MoveTowards(btnSaveMe.GetComponent<RectTransform>().sizeDelta.x, btnSaveMeSize.x+BtnPopupScale, BtnAnimSpeed * Time.unscaledDeltaTime),
				Mathf.MoveTowards(btnSaveMe.GetComponent<RectTransform>().sizeDelta.y, btnSaveMeSize.y+BtnPopupScale, BtnAnimSpeed * Time.unscaledDeltaTime));	
			btnNextLevel.GetComponent<RectTransform>().sizeDelta=new Vector2 (Mathf.MoveTowards(btnNextLevel.GetComponent<RectTransform>().sizeDelta.x, btnNextSize.x+BtnPopupScale, BtnAnimSpeed * Time.unscaledDeltaTime),
				Mathf.MoveTowards(btnNextLevel.GetComponent<RectTransform>().sizeDelta.y, btnNextSize.y+BtnPopupScale, BtnAnimSpeed * Time.unscaledDeltaTime));
		}
		if(btnSaveMe.GetComponent<RectTransform>().sizeDelta==new Vector2 (btnSaveMeSize.x-BtnPopdownScale,btnSaveMeSize.y-BtnPopdownScale) ||
			btnNextLevel.GetComponent<RectTransform>().sizeDelta==new Vector2 (btnNextSize.x-BtnPopdownScale,btnNextSize.y-BtnPopdownScale))
			isPopup=false;
		else if(btnSaveMe.GetComponent<RectTransform>().sizeDelta==new Vector2 (btnSaveMeSize.x+BtnPopupScale,btnSaveMeSize.y+BtnPopupScale) ||
			btnNextLevel.GetComponent<RectTransform>().sizeDelta==new Vector2 (btnNextSize.x+BtnPopupScale,btnNextSize.y+BtnPopupScale))
			isPopup=true;

	}

	/// <summary>
	/// RateUsPopup reads 0 until Btn_RateUs writes 1, so the dialog keeps appearing until the
	/// player presses that button.
	/// </summary>
	void RateUsDialog()
	{
		if(PlayerPrefs.GetInt("RateUsPopup")==0)
		{
			pnlRateUs.SetActive(true);
			FncPauseGame(true);
		}
	}

	void InvokeShowAd()
	{
		// A null scene only toggles the loading panel based on interstitial readiness; no scene is
		// loaded.
		FncCheckAdmobInterstitialAd(null);
	}

	void InvokeHideAdvertLoadingScreen()
	{
		pnlAdvertLoading.SetActive(false);
	}

	void Tracing()
	{
		// Copies the pose and field of view every frame, so the tracer camera renders exactly the
		// FPS view, including zoom changes.
		tracerCamera.transform.position=fpsCamera.transform.position;
		tracerCamera.transform.rotation=fpsCamera.transform.rotation;
		tracerCamera.fieldOfView=fpsCamera.fieldOfView;
	}

	void TutMoveHand()
	{	
		if(isTutorialOn)
		{
			// The click is counted before the hint checks in the same frame. When hint 1 hands
			// over to hint 2 on count 1, the hint 2 block sees count 1, not 2, so one press never
			// skips two steps.
			if(Input.GetMouseButtonDown(0))
			{
				clickCount++;
				if(clickCount>2) clickCount=0;
			}

			// The swing timer uses unscaled time, but the lerps below use scaled time. While
			// paused, the direction keeps flipping but the hand stops moving.
			timehandChangeDir+=Time.unscaledDeltaTime;
			if(timehandChangeDir>0.7f)
			{
				timehandChangeDir=0;
				canMoveToNewPos=!canMoveToNewPos;
			}

			if(hint1.gameObject.activeInHierarchy)
			{				
				rImgHand=hint1.transform.GetChild(1).GetComponent<RectTransform>().position;
				// The hand swings 50 units to either side of hint 1's x position, covering
				// 3*deltaTime of the remaining gap each frame.
				if(canMoveToNewPos)
					hint1.transform.GetChild(1).GetComponent<RectTransform>().position=new Vector3(Mathf.Lerp(rImgHand.x,hint1.position.x+50, 3f*Time.deltaTime),rImgHand.y,rImgHand.z);
				else
					hint1.transform.GetChild(1).GetComponent<RectTransform>().position=new Vector3(Mathf.Lerp(rImgHand.x,hint1.position.x-50, 3f*Time.deltaTime),rImgHand.y,rImgHand.z);
				if(Input.GetMouseButtonDown(0) && clickCount==1)
				{
					hint1.gameObject.SetActive(false);
					hint2.gameObject.SetActive(true);
				}
			}

			if(hint2.gameObject.activeInHierarchy)
			{				
				rImgHand=hint2.transform.GetChild(1).GetComponent<RectTransform>().position;
				RectTransform minimap=GameObject.Find("MiniMap - BackGround").GetComponent<RectTransform>();
				if(canMoveToNewPos)
					hint2.transform.GetChild(1).GetComponent<RectTransform>().position=new Vector3(Mathf.Lerp(rImgHand.x,minimap.position.x+minimap.sizeDelta.x/1.5f, 3f*Time.deltaTime),minimap.position.y,rImgHand.z);
				else
					hint2.transform.GetChild(1).GetComponent<RectTransform>().position=new Vector3(Mathf.Lerp(rImgHand.x,minimap.position.x+minimap.sizeDelta.x, 3f*Time.deltaTime),minimap.position.y,rImgHand.z);
				// On the second press, the tutorial goes to the aim hint if the player is not
				// scoped, or straight to the fire hint if already scoped. Btn_Aim and Btn_Fire in
				// FncBtnPress advance the remaining steps.
				if(Input.GetMouseButtonDown(0) && clickCount==2)
				{
					if(!GameObject.Find("Img_Aim"))
					{						
						hint2.gameObject.SetActive(false);
						hint3.gameObject.SetActive(true);
					}
					else
					{
						hint2.gameObject.SetActive(false);
						hint3.gameObject.SetActive(false);
						hint4.gameObject.SetActive(true);
					}
				}
			}

			if(hint3.gameObject.activeInHierarchy)
			{				
				rImgHand=hint3.transform.GetChild(1).GetComponent<RectTransform>().position;
				RectTransform aim=GameObject.Find("Btn_Aim").GetComponent<RectTransform>();
				if(canMoveToNewPos)
					hint3.transform.GetChild(1).GetComponent<RectTransform>().position=new Vector3(Mathf.Lerp(rImgHand.x,aim.position.x-aim.sizeDelta.x/2, 3f*Time.deltaTime),aim.position.y,rImgHand.z);
				else
					hint3.transform.GetChild(1).GetComponent<RectTransform>().position=new Vector3(Mathf.Lerp(rImgHand.x,aim.position.x-aim.sizeDelta.x, 3f*Time.deltaTime),aim.position.y,rImgHand.z);
			}

			if(hint4.gameObject.activeInHierarchy)
			{				
				rImgHand=hint4.transform.GetChild(1).GetComponent<RectTransform>().position;
				RectTransform fire=GameObject.Find("Btn_Fire").GetComponent<RectTransform>();
				if(canMoveToNewPos)
					hint4.transform.GetChild(1).GetComponent<RectTransform>().position=new Vector3(Mathf.Lerp(rImgHand.x,fire.position.x-fire.sizeDelta.x/2, 3f*Time.deltaTime),fire.position.y,rImgHand.z);
				else
					hint4.transform.GetChild(1).GetComponent<RectTransform>().position=new Vector3(Mathf.Lerp(rImgHand.x,fire.position.x-fire.sizeDelta.x, 3f*Time.deltaTime),fire.position.y,rImgHand.z);
			}
		}
	}

	#region UiManagerMethodsAccessedOutside------------------------------------

	/// <summary>
	/// The canvas is forced on so the pause and result UI stay visible whatever Update had hidden.
	/// Pausing pauses GameAudio sources, keeping their playback position, and disables all other
	/// sources; resuming reverses both.
	/// </summary>
	public void FncPauseGame(bool isPaused)
	{
		IsGamePaused=isPaused;
		GetComponent<Canvas>().enabled=true;

		AudioSource[] sources=FindObjectsOfType<AudioSource>();
		if(IsGamePaused)
		{
			for(int i=0;i < sources.Length;i++)
			{
				if(sources[i].gameObject.tag=="GameAudio")
					sources[i].Pause();
				else
					sources[i].enabled = false;
			}
			// The audio listener on the FpsCamera-tagged object is muted unless that object is the
			// tracer camera.
			if(Application.loadedLevelName=="S1_GamePlay")
				if(GameObject.FindGameObjectWithTag("FpsCamera").name!="TracerCamera")
					GameObject.FindGameObjectWithTag("FpsCamera").GetComponent<AudioListener>().enabled=false;
			Time.timeScale=0;
			txtAdColony.text=string.Empty;
		}
		else
		{
			if(Application.loadedLevelName=="S1_GamePlay")
				if(GameObject.FindGameObjectWithTag("FpsCamera").name!="TracerCamera")
					GameObject.FindGameObjectWithTag("FpsCamera").GetComponent<AudioListener>().enabled=true;
			for(int i=0;i < sources.Length;i++)
			{
				if(sources[i].gameObject.tag=="GameAudio")
					sources[i].UnPause();
				else
					sources[i].enabled = true;
			}
			Time.timeScale=1;
		}
	}

	public void FncMissionComplete(bool isMissionPassed)
	{
		// This runs on every call, including repeats, so the loading panel appears whenever an
		// interstitial is ready. Everything below runs once per round.
		FncCheckAdmobInterstitialAd(null);
		if(!isMissionCompleted)
		{
			isMissionCompleted=true;
			Debug.Log("Advert calling..");
			pnlAdvertLoading.SetActive(true);

			isAdvertShown = true;

			txtLevel.text="Level: "+ (GameManager.Instance.CurLevelId+1);
			if(isMissionStarted)
				isMissionStarted=false;

			if(isMissionPassed)
			{
				if(GoogleAnalyticsV3.instance)
					GoogleAnalyticsV3.instance.LogScreen("Level "+(GameManager.Instance.CurLevelId+1)+": Completed.");

				txtMissionComplete.text="Level Passed";
				btnSaveMe.interactable=false;
				btnSaveMe.gameObject.SetActive(false);
				// A pass hides Save Me and centres the banner on the buttons' parent. A fail shows
				// Save Me and restores the position captured in Start.
				btnSaveMe.transform.parent.GetChild(0).GetComponent<RectTransform>().position=btnSaveMe.transform.parent.GetComponent<RectTransform>().position;
				pnlBtnsPass.SetActive(true);
				pnlBtnsFail.SetActive(false);
				GameManager.Instance.FncUnlockNewLevel();
			}
			else
			{
				if(GoogleAnalyticsV3.instance)
					GoogleAnalyticsV3.instance.LogScreen("Level "+(GameManager.Instance.CurLevelId+1)+": Failed.");

				txtMissionComplete.text="Level Failed";
				btnSaveMe.gameObject.SetActive(true);
				btnSaveMe.interactable=true;
				btnSaveMe.transform.parent.GetChild(0).GetComponent<RectTransform>().position=bannerMissionCompletePos;
				pnlBtnsPass.SetActive(false);
				pnlBtnsFail.SetActive(true);
			}
			FncPauseGame (true);
			pnlMissionComplete.SetActive(true);
		}
	}

	public void FncPlayerHealth(int playerHealth)
	{
		// Expects health from 0 to 100, so 35 gives a 0.35 fill. Further calls after death only
		// pause again, because FncMissionComplete is guarded.
		imgHealth.fillAmount=playerHealth/100.0f;
		if(playerHealth<=0)
		{
			btnNextLevel.interactable=false;
			FncPauseGame (true);
			FncMissionComplete(false);
		}
	}

	/// <summary>
	/// Only updates the counter. Win detection comes from MissionProgress scanning enemies, while
	/// reaching 0 here stops Timer.
	/// </summary>
	public void FncSoldierKilled()
	{
		soldiersRemaining--;
		txtSoldiers.text=soldiersRemaining+" / "+totalSoldiers;
	}

	/// <summary>
	/// Starts a round and sets the clock for n soldiers: level id 0 gets n*45, id 1 gets n*40, id 2
	/// gets n*30, ids 3–9 get n*15 and higher ids get n*7.5. For example, 4 soldiers at id 12 get
	/// 30 seconds. The raw seconds shown here are reformatted on Timer's next frame.
	/// </summary>
	public void FncSoldiersSpawned(int totalSoldiersRemaining)
	{
		totalSoldiers=totalSoldiersRemaining;
		soldiersRemaining=totalSoldiers;
		txtSoldiers.text=soldiersRemaining+" / "+totalSoldiers;

		isMissionStarted=true;
		isMissionCompleted=false;

		Debug.Log("Level: "+(GameManager.Instance.CurLevelId+1));
		if(GameManager.Instance.CurLevelId==0)
			totalMissionTime=(totalSoldiersRemaining*TimePerSoldier)*3;
		else if(GameManager.Instance.CurLevelId==1)
			totalMissionTime=(totalSoldiersRemaining*(TimePerSoldier + 25));
		else if(GameManager.Instance.CurLevelId==2)
			totalMissionTime=(totalSoldiersRemaining*(TimePerSoldier*2));
		else if(GameManager.Instance.CurLevelId>=3 && GameManager.Instance.CurLevelId<10)
			totalMissionTime=(totalSoldiersRemaining*TimePerSoldier);
		else
			totalMissionTime=(totalSoldiersRemaining*TimePerSoldier)/2f;
		txtTime.text=totalMissionTime.ToString();
	}

	public void FncIasAdvertChanged(bool isAdvertChanged)
	{
		isIasAdvertChanged=isAdvertChanged;
	}

	public void FncBtnPress(Button btnName)
	{
		// Dispatches on the button's GameObject name, so renaming a button in the scene silently
		// removes its action.
		switch(btnName.name)
		{
		case "Btn_ScMainMenu":
			sceneFaderScript.FncLoadScene("S0_MainMenu");
			break;
		case "Btn_ScSelectLevel":
			// Only from the main menu does this route through the interstitial check, which may
			// show the advert loading screen before loading.
			if(SceneManager.GetActiveScene().name=="S0_MainMenu")
				FncCheckAdmobInterstitialAd("S0_SelectLevel");
			else
				sceneFaderScript.FncLoadScene("S0_SelectLevel");
			break;
		case "Btn_Play":
			sceneFaderScript.FncLoadScene("S1_GamePlay");
			break;
		case "Btn_Back":
			sceneFaderScript.FncLoadScene("S0_MainMenu");
			break;
		case "Btn_MoreGames":
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Best+Free+Games.");
			break;
		case "Btn_Fire":
			gunHanddleScript.Shoot();
			if(hint4.gameObject.activeInHierarchy)
				hint4.gameObject.SetActive(false);

			// When DeactivateEnemySight is set, each shot re-enables every EyeSight mesh collider.
			if(GameManager.Instance.DeactivateEnemySight)
			{
				EyeSight[] eyesight=GameObject.FindObjectsOfType<EyeSight>();
				for(int i=0;i<eyesight.Length;i++)
					eyesight[i].GetComponent<MeshCollider>().enabled=true;
			}

			break;
		case "Btn_Aim":
			gunHanddleScript.Zoom();
			if(hint3.gameObject.activeInHierarchy)
			{
				hint3.gameObject.SetActive(false);
				hint4.gameObject.SetActive(true);
			}

			break;
		case "Btn_Rotate":
			fpsMotor.FncRotate();
			break;
		case "Btn_SoldierTracer":
			TraceSoldiers();
			break;
		case "Btn_Pause":
			FncPauseGame(true);
			pnlPause.SetActive(true);
			break;
		case "Btn_Resume":
			FncPauseGame(false);
			pnlPause.SetActive(false);
			pnlRateUs.SetActive(false);
			break;
		case "Btn_NextLevel":
			// GameManager handles the pass first, so the level-id check for the rate dialog reads
			// the id as GameManager leaves it. Clearing the flag makes Update rotate the IAS
			// advert.
			GameManager.Instance.FncMissionComplete(true);
			AfterMissionCompleteUiDisplayed();
			if(GameManager.Instance.CurLevelId==9)
				RateUsDialog();
			isIasAdvertChanged=false;
			break;
		case "Btn_ReplayLevel":
			GameManager.Instance.FncMissionComplete(false);
			btnNextLevel.interactable=true;
			AfterMissionCompleteUiDisplayed();
			isIasAdvertChanged=false;
			break;
		case "Btn_SaveMe":
			if(GoogleAnalyticsV3.instance)
				GoogleAnalyticsV3.instance.LogScreen("Save Me");
			
			// Plays the rewarded video without an offer prompt or a result popup. The revive
			// happens in OnV4VCResult.
			PlayV4VCAd("YOUR_ADCOLONY_ZONE_ID", false, false);
			isIasAdvertChanged=false;
			break;
		case "Btn_QuitYes":
			if(GoogleAnalyticsV3.instance)
				GoogleAnalyticsV3.instance.LogScreen("Quit Yes");

			Application.Quit();
			break;
		case "Btn_QuitNo":
			if(GoogleAnalyticsV3.instance)
				GoogleAnalyticsV3.instance.LogScreen("Quit No");

			if(!pnlMissionComplete.activeInHierarchy && !pnlPause.activeInHierarchy)
				FncPauseGame(false);
			pnlQuit.SetActive(false);
			break;
		case "Btn_RateUs":
			if(GoogleAnalyticsV3.instance)
				GoogleAnalyticsV3.instance.LogScreen("Quit Rate Us");

			Application.OpenURL("https://play.google.com/store/apps/details?id=com.ElvoMex.SniperShooter3DAndDesertKill");
			PlayerPrefs.SetInt("RateUsPopup",1);
			FncPauseGame(false);
			pnlRateUs.SetActive(false);
			break;
		case "Btn_Level (1)":
			// Each level button passes its one-based number, which LoadLevel stores zero-based.
			LoadLevel(1);
			break;
		case "Btn_Level (2)":
			LoadLevel(2);
			break;
		case "Btn_Level (3)":
			LoadLevel(3);
			break;
		case "Btn_Level (4)":
			LoadLevel(4);
			break;
		case "Btn_Level (5)":
			LoadLevel(5);
			break;
		case "Btn_Level (6)":
			LoadLevel(6);
			break;
		case "Btn_Level (7)":
			LoadLevel(7);
			break;
		case "Btn_Level (8)":
			LoadLevel(8);
			break;
		case "Btn_Level (9)":
			LoadLevel(9);
			break;
		case "Btn_Level (10)":
			LoadLevel(10);
			break;
		case "Btn_Level (11)":
			LoadLevel(11);
			break;
		case "Btn_Level (12)":
			LoadLevel(12);
			break;
		case "Btn_Level (13)":
			LoadLevel(13);
			break;
		case "Btn_Level (14)":
			LoadLevel(14);
			break;
		case "Btn_Level (15)":
			LoadLevel(15);
			break;
		case "Btn_Level (16)":
			LoadLevel(16);
			break;
		case "Btn_Level (17)":
			LoadLevel(17);
			break;
		case "Btn_Level (18)":
			LoadLevel(18);
			break;
		case "Btn_Level (19)":
			LoadLevel(19);
			break;
		case "Btn_Level (20)":
			LoadLevel(20);
			break;
		}
	}

	#endregion

	IEnumerator SelectLevelLoadDelay(float delayTime)
	{
		// WaitForSeconds uses scaled time, so the wait never ends while timeScale is 0.
		yield return new WaitForSeconds(delayTime);
		sceneFaderScript.FncLoadScene("S0_SelectLevel");
	}
	#region Admob Ad Modules
	public void  FncStatusAdmobBannerAd (bool isReady)
	{
		// Set by ad agent callbacks. The value is static, so it persists across scenes.
		_isBannerAdLoaded = isReady;
	}

	public void  FncStatusAdmobInterstitialAd (bool isReady)
	{
		_isInterstitialAdLoaded = isReady;
	}

	/// <summary>
	/// Call this method only once in the start of scene
	/// </summary>
	public void FncLoadAdmobInterstitialAd()
	{
		// A new request is made only when nothing is loaded, so a cached interstitial carries over
		// to the next scene.
		if(!_isInterstitialAdLoaded)
			AdmobAd.Instance().LoadInterstitialAd(true);
		pnlAdvertLoading.GetComponent<AdvertLoadingHandler>().FncHidePnlAdvert();
	}

	/// <summary>
	/// Calling this method means ShowInsterstitialAd
	/// </summary>
	public void FncShowAdmobInterstitialAd()
	{
		if(_isInterstitialAdLoaded)
			AdmobAd.Instance().ShowInterstitialAd();
	}

	/// <summary>
	/// Shows the advert loading panel when an interstitial ad is loaded and,
	/// if a scene is given, loads that scene through it or directly otherwise.
	/// </summary>
	/// <param name="sceneToLoad">Scene to load.</param>
	public void FncCheckAdmobInterstitialAd(string sceneToLoad)
	{
		// When a scene is given and an ad is ready, AdvertLoadingHandler performs the load;
		// otherwise the fader loads it directly. Null only shows or hides the panel based on
		// readiness.
		if(sceneToLoad!=null)
		{
			if(_isInterstitialAdLoaded)
			{
				pnlAdvertLoading.SetActive(true);
				pnlAdvertLoading.GetComponent<AdvertLoadingHandler>().FncLoadScene(sceneToLoad);
			}
			else
			{
				sceneFaderScript.FncLoadScene(sceneToLoad);
				pnlAdvertLoading.SetActive(false);
			}
		}
		else
		{
			if(_isInterstitialAdLoaded)
			{
				pnlAdvertLoading.SetActive(true);
			}
			else
			{
				pnlAdvertLoading.SetActive(false);
			}
		}
	}

	private void UpdateTxtInterstitial(bool isTxtInterstitialActive, string txtVal)
	{
		if(isTxtInterstitialActive)
		{
			txtInterstitial.text=txtVal;
			txtInterstitial.gameObject.SetActive(true);
		}
		else
		{
			txtInterstitial.text=string.Empty;
			txtInterstitial.gameObject.SetActive(false);
		}
	}
	#endregion

	#region Ad Colony Methods
	public void PlayV4VCAd(string zoneID, bool prePopup, bool postPopup)
	{
		// When no video is available, AdColony is configured again and the player sees a message.
		// prePopup chooses OfferV4VC over ShowV4VC, and postPopup is passed to both.
		if(AdColony.IsV4VCAvailable(zoneID))
		{
			txtAdColony.text=string.Empty;
			if(prePopup)
				AdColony.OfferV4VC( postPopup, zoneID);
			else
				AdColony.ShowV4VC( postPopup, zoneID);
		}
		else
		{
			AdColony.Configure("1.0.6", "YOUR_ADCOLONY_APP_ID", "YOUR_ADCOLONY_ZONE_ID");
			txtAdColony.text="Video Ad Not Available";
		}
	}

	void OnV4VCResult(bool success, string name, int amount)
	{
		// On success, the mission is revived: the UI resets and unpauses, and 30 seconds are
		// added. A timeout leaves the clock at 0, so play resumes with 30 seconds. Mission flags
		// and player health are reset as well. The name and amount arguments are ignored.
		if ( success )
		{
			txtAdColony.text=string.Empty;
			btnNextLevel.interactable=true;
			AfterMissionCompleteUiDisplayed();
			totalMissionTime+=30;
			isMissionStarted=true;
			isMissionCompleted=false;
			player.GetComponent<DamageManager>().FncResetPlayerHealth();
		}
		else 
			txtAdColony.text="Video Ad FAILED!";
	}

	void OnVideoFinished(bool ad_was_shown)
	{
		// Clears the message whether or not an ad was shown.
		txtAdColony.text=string.Empty;
	}

	#endregion
}
