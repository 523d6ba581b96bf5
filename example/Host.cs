// Plays Unity's part for the game: builds its three scenes, as the scene files would hold them, and
// runs the typed commands, each followed by one state line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object=UnityEngine.Object;

public static class Host
{
	/// <summary>
	/// Each entry is a builder that Engine.LoadScene runs after destroying the previous scene's
	/// unkept objects: S0_SelectLevel gets only the shared canvas, the main menu also gets the
	/// analytics and advert agents, and S1_GamePlay gets the canvas, player and waves.
	/// </summary>
	public static void Register()
	{
		Engine.Scenes["S0_MainMenu"]=()=>
		{
			Canvas();
			// GoogleAnalyticsV3 keeps its object across loads and destroys later copies in Awake,
			// so coming back to the main menu still leaves one instance.
			new GameObject("GAv3", typeof(GoogleAnalyticsV3));
			new GameObject("AdmobAdAgent", typeof(AdmobAdAgent));
		};
		Engine.Scenes["S0_SelectLevel"]=()=>Canvas();
		Engine.Scenes["S1_GamePlay"]=GamePlay;
	}

	/// <summary>
	/// A null parent leaves the object at the root, because the null-conditional passes null to
	/// SetParent.
	/// </summary>
	static GameObject Add(string name, GameObject parent, params Type[] types)
	{
		GameObject added=new GameObject(name, types);
		added.transform.SetParent(parent?.transform);
		return added;
	}

	/// <summary>
	/// Appending RectTransform makes the GameObject constructor use it in place of the plain
	/// Transform, as UI elements have.
	/// </summary>
	static GameObject Ui(string name, GameObject parent, params Type[] types)
	{
		return Add(name, parent, types.Append(typeof(RectTransform)).ToArray());
	}

	/// <summary>
	/// Returns the parent, not a button, so a panel can be made, filled and passed on in one
	/// expression, as for Pnl_SelectLevel.
	/// </summary>
	static GameObject Buttons(GameObject parent, params string[] names)
	{
		foreach(string name in names)
			Ui(name, parent, typeof(Button));
		return parent;
	}

	/// <summary>The canvas of every scene; child 0 holds the panels and elements UiManager finds.</summary>
	static GameObject Canvas()
	{
		GameObject canvas=Ui("Canvas", null, typeof(Canvas), typeof(UiManager));
		// Panels are added in this order, and State lists the active Pnl_ children of Ui in the
		// same order, e.g. "panels Pnl_GamePlay Pnl_Pause".
		GameObject ui=Ui("Ui", canvas);
		Buttons(Ui("Pnl_MainMenu", ui), "Btn_Play", "Btn_ScSelectLevel", "Btn_MoreGames");
		GameObject content=Ui("Pnl_Content", Buttons(Ui("Pnl_SelectLevel", ui), "Btn_Back"));
		for(int i=1;i<=20;i++)
		{
			GameObject level=Ui("Btn_Level ("+i+")", content, typeof(Button));
			Ui("Txt_Number", level, typeof(Text));
			Ui("Img_Lock", level, typeof(Image));
		}
		GameObject gamePlay=Buttons(Ui("Pnl_GamePlay", ui), "Btn_Fire", "Btn_Aim", "Btn_Rotate", "Btn_SoldierTracer", "Btn_Pause");
		Ui("Sldr_Zoom", gamePlay, typeof(Slider));
		Ui("Img_HealthFg", gamePlay, typeof(Image));
		foreach(string name in new[]{"Txt_Time", "Txt_Soldiers", "Txt_Level", "Txt_Ad"})
			Ui(name, gamePlay, typeof(Text));
		Ui("MiniMap - BackGround", gamePlay);
		// Img_Aim starts inactive; GunHanddle takes its activeSelf as the scope state, and State
		// reports it as "scope on" or "scope off".
		Ui("Img_Aim", gamePlay, typeof(Image)).SetActive(false);
		// State lists the numbers of the active hints, e.g. "hints 2" when only Hint (2) is shown.
		for(int i=1;i<=4;i++)
		{
			GameObject hint=Ui("Hint ("+i+")", gamePlay);
			Ui("Txt_Hint", hint, typeof(Text));
			Ui("Img_Hand", hint, typeof(Image));
		}
		GameObject missionComplete=Ui("Pnl_MissionComplete", ui);
		Ui("Txt_MissionComplete", missionComplete, typeof(Text));
		GameObject banner=Ui("Pnl_Banner", missionComplete);
		Ui("Img_Banner", banner, typeof(Image));
		Buttons(banner, "Btn_SaveMe");
		Ui("Pnl_ButtonsPass", missionComplete);
		Ui("Pnl_ButtonsFail", missionComplete);
		// Btn_ScMainMenu also exists under Pnl_Pause; the click command takes the first one, in
		// creation order, that is active and interactable.
		Buttons(missionComplete, "Btn_NextLevel", "Btn_ReplayLevel", "Btn_ScMainMenu");
		Ui("Img_IasAdvert", missionComplete, typeof(IAS_Handler));
		Buttons(Ui("Pnl_Pause", ui), "Btn_Resume", "Btn_ScMainMenu");
		Ui("Pnl_SceneFader", ui, typeof(SceneFader));
		Buttons(Ui("Pnl_Quit", ui), "Btn_QuitYes", "Btn_QuitNo");
		Ui("Pnl_AdvertLoading", ui, typeof(AdvertLoadingHandler));
		Buttons(Ui("Pnl_RateUs", ui), "Btn_RateUs", "Btn_Resume");
		return canvas;
	}

	/// <summary>The player faces one enemy; a second one of a wave stands behind.</summary>
	static void GamePlay()
	{
		GameObject canvas=Canvas();
		// The Player tag is how the hit command and GameManager find this DamageManager.
		GameObject player=new GameObject("Player", typeof(GunHanddle), typeof(FPSController), typeof(FpsInput), typeof(DamageManager)){tag="Player"};
		GameObject fpsMain=Add("FPSmain", player);
		// The FpsCamera tag is how State finds the camera whose fieldOfView it reports; GunHanddle
		// reaches it by the path FPSmain/FPSCamera instead.
		Add("FPSCamera", fpsMain, typeof(Camera), typeof(AudioListener)).tag="FpsCamera";
		Add("TracerCamera", fpsMain, typeof(Camera));
		Add("Gun", player, typeof(Gun));
		// Set here as a scene's inspector reference would be, so the scope toggles the canvas's
		// own Img_Aim.
		player.GetComponent<GunHanddle>().ImgAim=canvas.transform.FindChild("Ui/Pnl_GamePlay/Img_Aim").gameObject;
		GameManager gameManager=new GameObject("GameManager", typeof(GameManager)).GetComponent<GameManager>();
		gameManager.Waves=new GameObject[20];
		for(int i=0;i<gameManager.Waves.Length;i++)
		{
			// Waves are inactive templates; GameManager instantiates an active copy of
			// Waves[CurLevelId], and searches that skip inactive objects never see the templates'
			// enemies.
			gameManager.Waves[i]=new GameObject("Wave ("+(i+1)+")"){activeSelf=false};
			// Even indexes get two enemies, odd ones one: index 0, the first level, gets 2-0=2,
			// index 1 gets 2-1=1.
			for(int e=0;e<2-i%2;e++)
			{
				GameObject enemy=Add("Enemy", gameManager.Waves[i], typeof(DamageManager), typeof(SphereCollider), typeof(SoldierTracer), typeof(Projector));
				enemy.tag="Enemy";
				// The first enemy is 10 units along +z, the camera's forward at identity rotation,
				// so Shoot's ray reaches it; the one at -10 is in line only after FncRotate turns
				// the camera 180 degrees.
				enemy.transform.position=new Vector3(0, 0, e==0 ? 10 : -10);
				Add("EyeSight", enemy, typeof(EyeSight), typeof(MeshCollider));
				// State counts the shown Tracer children of active SoldierTracers.
				Add("Tracer", enemy).SetActive(false);
			}
		}
		new GameObject("Canvas_HeadShot", typeof(Canvas));
		new GameObject("GameAudio", typeof(AudioSource)){tag="GameAudio"};
	}

	/// <summary>Runs one command and two frames of no time, so a scene it loads has started.</summary>
	public static string Run(string command)
	{
		// Splitting into at most two parts keeps arguments with spaces, such as "Btn_Level (1)",
		// whole.
		string[] words=command.Trim().Split(' ', 2);
		string argument=words.Length>1 ? words[1] : "";
		string error="";
		switch(words[0])
		{
		case "click":
			// Only buttons on active objects are searched; the press goes straight to
			// UiManager.FncBtnPress.
			Button button=Object.FindObjectsOfType<Button>().FirstOrDefault(b=>b.name==argument && b.interactable);
			if(button)
				UiManager.Instance.FncBtnPress(button);
			else
				error="error: no active, interactable button "+argument+"\n";
			break;
		case "key":
			// Parsing ignores case, so "escape" works; Engine.Frame clears KeyUp after one frame,
			// so GetKeyUp sees it only in the first frame below.
			Engine.KeyUp=Enum.Parse<KeyCode>(argument, true);
			break;
		case "tap":
			Engine.MouseDown=true;
			break;
		case "wait":
			// Runs tenths of a second: "wait 1.5" rounds 15.0 to 15 and runs 15 frames of 0.1 s.
			for(int i=0;i<Math.Round(double.Parse(argument, CultureInfo.InvariantCulture)*10);i++)
				Engine.Frame(0.1f);
			break;
		case "slide":
			GameObject.Find("Sldr_Zoom").GetComponent<Slider>().value=float.Parse(argument, CultureInfo.InvariantCulture);
			break;
		case "hit":
			// "hit 100" takes the player's 100 hp to 0.
			GameObject.FindGameObjectWithTag("Player").GetComponent<DamageManager>().ApplyDamage(int.Parse(argument));
			break;
		default:
			error="error: unknown command "+command+"\n";
			break;
		}
		// SceneManager.LoadScene only records the name, so a load asked for in the first frame
		// happens at its end, and the second frame gives the new objects Start before State reads
		// them.
		Engine.Frame(0);
		Engine.Frame(0);
		return error+State();
	}

	public static string State()
	{
		Transform ui=UiManager.Instance.transform.GetChild(0);
		string state=Engine.Scene+(UiManager.Instance.IsGamePaused ? " | paused" : " | running")+" | panels";
		for(int i=0;i<ui.childCount;i++)
			if(ui.GetChild(i).gameObject.activeSelf && ui.GetChild(i).name.StartsWith("Pnl_"))
				state+=" "+ui.GetChild(i).name;
		Func<string, string> text=path=>ui.FindChild(path).GetComponent<Text>().text;
		// Reported in every scene: FindChild ignores activity, and the shared canvas always has
		// Txt_Ad.
		state+=" | ad \""+text("Pnl_GamePlay/Txt_Ad")+"\"";
		if(Engine.Scene!="S1_GamePlay")
			return state;
		Transform gamePlay=ui.FindChild("Pnl_GamePlay");
		Text time=gamePlay.FindChild("Txt_Time").GetComponent<Text>();
		// The time gets " red" when its colour's green channel is 0; health is Img_HealthFg's
		// fillAmount, e.g. 1 after Save Me.
		return state+" | "+text("Pnl_GamePlay/Txt_Level")+" | time "+time.text+(time.color.g==0 ? " red" : "")
			+" | soldiers "+text("Pnl_GamePlay/Txt_Soldiers")+" | health "+gamePlay.FindChild("Img_HealthFg").GetComponent<Image>().fillAmount
			+" | mission \""+text("Pnl_MissionComplete/Txt_MissionComplete")+"\" | hints"
			+string.Concat(Enumerable.Range(1, 4).Where(i=>gamePlay.FindChild("Hint ("+i+")").gameObject.activeSelf).Select(i=>" "+i))
			+" | tracers "+Object.FindObjectsOfType<SoldierTracer>().Count(t=>t.transform.FindChild("Tracer").gameObject.activeSelf)
			+" | scope "+(gamePlay.FindChild("Img_Aim").gameObject.activeSelf ? "on" : "off")
			+" | fov "+GameObject.FindGameObjectWithTag("FpsCamera").GetComponent<Camera>().fieldOfView;
	}
}
