using UnityEngine;

/// <summary>Shows the soldier's tracer marker, its child "Tracer", for a while.</summary>
public class SoldierTracer : MonoBehaviour
{
	public float TracerTime=2;
	private float timeTracerLeft=0;

	void Update()
	{
		if(timeTracerLeft>0)
		{
			timeTracerLeft-=Time.deltaTime;
			if(timeTracerLeft<=0)
				transform.FindChild("Tracer").gameObject.SetActive(false);
		}
	}

	public void FncAnimateTracer()
	{
		transform.FindChild("Tracer").gameObject.SetActive(true);
		timeTracerLeft=TracerTime;
	}
}
