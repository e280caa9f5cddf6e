using UnityEngine;

/// <summary>
/// Moves the camera when the player enters a room volume; the branch is picked by this object's own
/// name.
/// </summary>
public class CamTriggers : MonoBehaviour {
	public GameObject mainCam;

	void Start () {
		mainCam = GameObject.Find("Main Camera");
	
	}
		
	/// <summary>
	/// An object with any other name does nothing on entry, nor does anything but the player.
	/// </summary>
	void OnTriggerEnter (Collider hitobject) {
		if (!hitobject.gameObject.CompareTag ("Player"))
			return;
		if(gameObject.name == "Hallway") mainCam.GetComponent<CamOnTrack>().Reposition(18f);
		else if(gameObject.name == "Classroom01") mainCam.GetComponent<CamOnTrack>().Reposition(0f);
		else if(gameObject.name == "Office") mainCam.GetComponent<CamOnTrack>().Reposition(33.5f);
	}
}
