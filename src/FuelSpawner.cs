/*
 * Every spawntime seconds, starting spawntime seconds in, instantiates the fuel prefab at a
 * randomly chosen spawn point.
 */
using UnityEngine;

public class FuelSpawner : MonoBehaviour
{
	public GameObject fuel;
	public Transform[] SpawnPoints;
	public float spawntime = 3f;
	
	void Start()
	{
		InvokeRepeating("spawn", spawntime, spawntime);
	}
	
	void spawn()
	{
		// The integer Random.Range excludes its upper bound, so the index stays inside
		// SpawnPoints.
		int indexPosition = Random.Range(0, SpawnPoints.Length);
		GameObject.Instantiate(fuel, SpawnPoints[indexPosition].position, SpawnPoints[indexPosition].rotation);
	}
	
	void Update()
	{
	}
}
