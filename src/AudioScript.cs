using UnityEngine;

/// <summary>
/// Sets the music volume to a low level as soon as the object starts; louder levels are set by
/// other scripts during mob movement.
/// </summary>
public class AudioScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		setSoundVolume (.01f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/* function used to adjust the volume of the music */
	public void setSoundVolume(float tvolume) {
		audio.volume = tvolume;
	}
}
