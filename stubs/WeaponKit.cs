// Stand-in for the first-person weapon kit the game was built on: Gun, GunHanddle, FPSController,
// FpsInput and DamageManager, with only the members the game calls.
using UnityEngine;

public class Gun : MonoBehaviour
{
	public int IndexZoom=0;
	public float[] ZoomFieldOfViews={40, 20};
	public int Damage=100;
}

/// <summary>Fires along the FPS camera and toggles the scope image Img_Aim.</summary>
public class GunHanddle : MonoBehaviour
{
	public GameObject ImgAim;
	public float NormalFieldOfView=60;
	private Camera fpsCamera;
	private Gun gun;

	void Awake()
	{
		fpsCamera=transform.FindChild("FPSmain/FPSCamera").GetComponent<Camera>();
		gun=GetComponentInChildren<Gun>();
	}

	void Update()
	{
		if(ImgAim.activeSelf)
			fpsCamera.fieldOfView=gun.ZoomFieldOfViews[gun.IndexZoom];
	}

	public void Shoot()
	{
		RaycastHit hit;
		if(Physics.Raycast(fpsCamera.transform.position, fpsCamera.transform.forward, out hit) && hit.collider.GetComponent<DamageManager>())
			hit.collider.GetComponent<DamageManager>().ApplyDamage(gun.Damage);
	}

	public void Zoom()
	{
		if(ImgAim.activeSelf)
			ZoomOut();
		else
			ImgAim.SetActive(true);
	}

	public void ZoomOut()
	{
		ImgAim.SetActive(false);
		fpsCamera.fieldOfView=NormalFieldOfView;
	}
}

public class FPSController : MonoBehaviour
{
	public void FncRotate()
	{
		Transform fpsCamera=transform.FindChild("FPSmain/FPSCamera");
		fpsCamera.rotation=Quaternion.Euler(0, 180, 0)*fpsCamera.rotation;
	}
}

public class FpsInput : MonoBehaviour {}

/// <summary>Hit points of the player or of an enemy, reported to the UiManager.</summary>
public class DamageManager : MonoBehaviour
{
	public int MaxHp=100;
	public int hp=100;

	public void ApplyDamage(int damage)
	{
		int hpBefore=hp;
		hp-=damage;
		if(gameObject.tag=="Player")
			UiManager.Instance.FncPlayerHealth(hp);
		else if(hp<=0 && hpBefore>0)
			UiManager.Instance.FncSoldierKilled();
	}

	public void FncDeactivate()
	{
		GetComponent<Collider>().enabled=false;
		GetComponentInChildren<MeshCollider>().enabled=false;
	}

	public void FncResetPlayerHealth()
	{
		hp=MaxHp;
		UiManager.Instance.FncPlayerHealth(hp);
	}
}
