/*
 * Scrolls this renderer's main texture vertically by elapsed time multiplied by speed.
 */
using UnityEngine;

public class TrackMove: MonoBehaviour
{
	public float speed;
	private float T, Targettime;
	private Vector2 offset;

	
	void Start()
	{
		InvokeRepeating("IncreaseSpeed", 10f, 10f);
	}
	
	void Update()
	{
		// The offset comes from total time, not a per-frame step; for example, speed 0.5 at 4
		// seconds gives an offset of 2.
		offset = new Vector2 (0, Time.time * speed) ;
		GetComponent<Renderer>().material.mainTextureOffset = offset;
	}


	
	void IncreaseSpeed()
	{
	}
}
