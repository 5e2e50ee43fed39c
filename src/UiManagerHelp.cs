using UnityEngine;

public class UiManagerHelp : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}

	public void Back () {
		// The scene name must match a scene in the build settings exactly.
		Application.LoadLevel ("Menu Scene");
	}
	// Update is called once per frame
	void Update () {

	}
}
