using UnityEngine;

public class uiManagerMenu : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	public void play() {
		// Scene names here must match entries in the build settings exactly.
		Application.LoadLevel ("Level Select Scene");
	}
	
	public void Setting() {
		Application.LoadLevel ("Settings Scene");
	}
	
	public void Help() {
		Application.LoadLevel ("Help Scene");
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Quit() {
		Application.Quit ();
	}
}
