using UnityEngine;

/// <summary>
/// Holds the current level and spawns its enemy wave: one template per level, with one or two
/// enemies, since UiManager's MissionProgress handles only those.
/// </summary>
public class GameManager : MonoBehaviour
{
	public static GameManager Instance=null;
	public int CurLevelId=0;
	public bool DeactivateEnemySight=true;
	public GameObject[] Waves;
	private GameObject wave;

	void Awake()
	{
		Instance=this;
		CurLevelId=PlayerPrefs.GetInt("CurrentLevelId");
	}

	void Start()
	{
		SpawnWave();
	}

	void SpawnWave()
	{
		if(wave)
			Destroy(wave);
		wave=Instantiate(Waves[CurLevelId]);
		GameObject.FindGameObjectWithTag("Player").GetComponent<DamageManager>().FncResetPlayerHealth();
		if(DeactivateEnemySight)
		{
			EyeSight[] eyesight=FindObjectsOfType<EyeSight>();
			for(int i=0;i<eyesight.Length;i++)
				eyesight[i].GetComponent<MeshCollider>().enabled=false;
		}
		UiManager.Instance.FncSoldiersSpawned(wave.transform.childCount);
	}

	public void FncMissionComplete(bool isNextLevel)
	{
		if(isNextLevel && CurLevelId<Waves.Length-1)
		{
			CurLevelId++;
			PlayerPrefs.SetInt("CurrentLevelId",CurLevelId);
		}
		SpawnWave();
	}

	public void FncUnlockNewLevel()
	{
		int levelId=CurLevelId+1>19 ? 19 : CurLevelId+1;
		if(levelId>PlayerPrefs.GetInt("UnlockedLevelId"))
			PlayerPrefs.SetInt("UnlockedLevelId",levelId);
	}
}
