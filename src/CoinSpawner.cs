/*
 * Every Initialspawntime seconds, picks one random spawn point and places five coin copies in a
 * vertical column above it, using that point's rotation.
 */
using UnityEngine;

public class CoinSpawner : MonoBehaviour {
	public GameObject coin;
	public Transform[] SpawnPoints;
	public float Initialspawntime = 3f;
	public float runnablespawntime = 1f;
	int coinCount = 0;
	void Start () {
		InvokeRepeating ("spawn", Initialspawntime, Initialspawntime);
	}

	void spawn () {
		int indexPosition = Random.Range (0, SpawnPoints.Length);
		// i runs from 1 to 5, so the coins sit 0.1, 0.2, 0.3, 0.4 and 0.5 units above the point.
		for (int i = 1; i < 6; i++) {
			repeatCoins(indexPosition, i);
		}
	}
	void repeatCoins(int index, int value) {
		GameObject.Instantiate (coin, SpawnPoints [index].position + new Vector3(0, value * 0.1f, 0), SpawnPoints [index].rotation);
	}
	void Update () {
	}
}
