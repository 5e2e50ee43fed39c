using UnityEngine;

public class CarSpawner : MonoBehaviour
{
	public GameObject[] car;
	public Transform[] SpawnPoints;
	private float spawntime = 3f;
	
	void Start()
	{
		// The first spawn comes after spawntime seconds, then one every spawntime seconds.
		InvokeRepeating("spawn", spawntime, spawntime);
	}
	
	void spawn()
	{
		// Integer Random.Range excludes the upper bound, so indices stay in range; empty arrays
		// throw.
		int indexCar = Random.Range(0, car.Length);
		int indexPosition = Random.Range(0, SpawnPoints.Length);
		GameObject.Instantiate(car[indexCar], SpawnPoints[indexPosition].position, SpawnPoints[indexPosition].rotation);
	}
	
	void Update()
	{
		
	}
	
	void IncreaseSpeed()
	{
		
	}
}
