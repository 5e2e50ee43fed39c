using UnityEngine;

public class UiManagerLevel : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// level1 and level2 must match scene names in the build settings.
	/// </summary>
	public void Fourway() {
		Application.LoadLevel ("level1");
	}
	
	public void Twoway() {
		Application.LoadLevel ("level2");
	}
	// Update is called once per frame
	void Update () {

	}
}
