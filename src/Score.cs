/*
 * Floats upward at 0.5 units per second and is destroyed about 0.75 s after its first frame.
 */
using UnityEngine;

public class Score : MonoBehaviour {
	void Update () {
		transform.Translate(Vector3.up*Time.deltaTime*0.5f);
		Invoke("Destroy", 0.75f);
	}

	void Destroy () {
		DestroyObject(gameObject);
	}
}
