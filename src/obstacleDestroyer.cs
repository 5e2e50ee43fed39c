/*
 * Destroys any colliding object tagged rock Obstacle, GasCan, Coin or Obstacle Destroyer. Objects
 * with other tags are ignored, and this object itself is never destroyed.
 */
using UnityEngine;

public class obstacleDestroyer : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		
	}
	
	// Update is called once per frame
	void Update()
	{
		
	}
	void OnCollisionEnter2D(Collision2D col)
	{
		if (col.gameObject.tag == "rock Obstacle") {
			Destroy (col.gameObject);
		} 
		else if (col.gameObject.tag == "GasCan") {
			Destroy (col.gameObject);
		} 
		else if (col.gameObject.tag == "Coin") {
			Destroy (col.gameObject);
		} 
		else if (col.gameObject.tag == "Obstacle Destroyer") {
			Destroy (col.gameObject);
		}
	}
	
}
