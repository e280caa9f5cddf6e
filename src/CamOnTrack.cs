/*
 * Each frame, moves the camera so that one chosen axis sits followDist past the target's position
 * on that axis. The other two axes stay where Start or the last Reposition call put them.
 */
using UnityEngine;

public class CamOnTrack : MonoBehaviour {
	public Transform camTarget; 
	private Vector3 wantedCamPos;
	public string axisXYZ="x";
	public float followDist = 10f;

	void Start () {
		// This seeds the two axes that Update never writes.
		wantedCamPos = transform.position;

	}
	
	void Update () {
		if(axisXYZ=="x") {
			wantedCamPos.x = camTarget.position.x + followDist;
			transform.position = wantedCamPos;
		}
		else if(axisXYZ=="y") {
			wantedCamPos.y = camTarget.position.y + followDist;
			transform.position = wantedCamPos;
		}
		else if(axisXYZ=="z") {
			wantedCamPos.z = camTarget.position.z + followDist;
			transform.position = wantedCamPos;
		}
		else
			Debug.Log("axisXYZ must be 'x', 'y', or 'z'");
	}

	public void Reposition(float xPos) {
		wantedCamPos = new Vector3(xPos, transform.position.y, transform.position.z);
	}



}
