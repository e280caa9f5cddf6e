using UnityEngine;

/// <summary>
/// Spawns the emitted prefab every emitInterval seconds.
/// </summary>
public class Emitter : MonoBehaviour {
	public GameObject emitted;
	public float emitInterval = 15f;
	private float timer;

	void Start () {
		// The first emission comes after a random delay, e.g. about 7.5 to 22.5 s for an interval
		// of 15, so emitters do not fire together; the timer counts up from the interval less it.
		timer = emitInterval - Random.Range(emitInterval-emitInterval/2,emitInterval+emitInterval/2);
		emitInterval = emitInterval*Random.Range(0.95f,1.05f);
	}

	void Update () {
		// Emission!
		timer += Time.deltaTime;
		if (timer >= emitInterval) {
			Instantiate (emitted, transform.position, Quaternion.identity);
			timer = 0f;
		}

	}

	public void CalculateInterval(float motivation) {
		// More motivation gives a shorter interval, e.g. 0.5 gives 2 s. A motivation of zero gives
		// an infinite interval, so emission stops.
		emitInterval = 1f/motivation;
	}

}
