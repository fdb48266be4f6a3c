using UnityEngine;

public class btn_click : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Loads the scene with the given name; it must be in the build settings.
	/// </summary>
	public void Tikla(string path){
		Application.LoadLevel (path);
	}

}
