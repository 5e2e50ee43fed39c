/*
 * Keeps the player car inside a horizontal band and ends the game when it hits a rock. Update
 * clamps x to between -0.191 and 0.177 on every frame. Keyboard axis movement runs only when
 * CurrentPlatformAndroid is false. MoveLeft and MoveRight set the Rigidbody2D velocity and shift a
 * pair of lane counters, which they pass to setPosition. On a collision with a rock-tagged object,
 * both objects are destroyed and the linked uiManager1 loads the game over scene.
 */
using UnityEngine;

public class carController1: MonoBehaviour
{
	public uiManager1 ui;
	private Vector3 position;
	bool CurrentPlatformAndroid;
	
	private Rigidbody2D RB;
	
	public GameObject car;
	private Vector3 carPosition;
	public float carspeed = 2f;
	public float pos = 2.1f;
	/// <summary>
	/// left and right always sum to 3, because each move adds 1 to one counter and takes 1 from the
	/// other, starting from 2 and 1.
	/// </summary>
	private int right = 1;
	private int left = 2;
	// Use this for initialization
	void Awake () 
	{
		RB = GetComponent<Rigidbody2D> ();
		// This is set on every run, so the Horizontal input branch in Update does not execute.
		CurrentPlatformAndroid = true;
	}
	void Start () 
	{
		position = transform.position;
		
		if (CurrentPlatformAndroid)
			Debug.Log ("Android");
		else
			Debug.Log ("Windows");           
		
	}
	
	// Update is called once per frame
	void Update() {   
		
		
		
		if (CurrentPlatformAndroid) 
		{
		}
		else 
		{
			position.x += Input.GetAxis ("Horizontal") * carspeed * Time.deltaTime;
			
			position.x = Mathf.Clamp (position.x, -0.191f, 0.177f);
			transform.position = position;
			
			
		}
		
		// Re-reads the transform after the physics velocity may have moved the car, then clamps
		// it; for example, x = 0.3 becomes 0.177.
		position = transform.position;
		position.x = Mathf.Clamp (position.x, -0.191f, 0.177f);
		transform.position = position;
		
	}
	public void OnCollisionEnter2D(Collision2D col)
	{
		if (col.gameObject.tag == "rock Obstacle") {
			Destroy(this.gameObject);
			Destroy(col.gameObject);
			ui.gameOverActivated();
		}
	}
	
	//Moves car to the Left
	public void MoveLeft()
	{
		RB.velocity = new Vector2 (-carspeed, 0);
		right++;
		left--;
		setPosition (left, right);
	}
	//Moves car to the Right
	public void MoveRight()
	{
		RB.velocity = new Vector2 (carspeed, 0);
		right--;
		left++;
		setPosition (left, right);
	}
	public void VelocityZero()
	{
		RB.velocity = Vector2.zero;
	}
	public void setPosition(int left, int right)
	{
		
		
		if (left == 3 && right == 0) {
		}
		if (left == 2 && right == 1) {
		}
		if (left == 1 && right == 2) {
		}
		if (left == 0 && right == 3) {
			// With t = deltaTime * 2, for example 0.016 * 2 = 0.032, x becomes about -0.339 +
			// 0.032 * 0.232 ≈ -0.332. That is only a small step from the first point toward the
			// second.
			transform.position = Vector3.Lerp (new Vector3 (-0.339f, -0.721f, -2.0f), new Vector3 (-0.107f, -0.721f, -2.0f), Time.deltaTime * 2);
		}
		
		
	}
	
	
}
