using UnityEngine;

/// <summary>
/// Spawned coin: it is tossed on start, then hovers and spins, and pays its value once when the
/// player touches it.
/// </summary>
public class Collectible : MonoBehaviour {
	public Transform collectionEffect;
	public float value;
	private GameObject moneyManager;
	private bool spin;

	void Start () {
		collectionEffect.gameObject.active = false;
		// The x push is between -10 and 9 and the z push between -8 and -11, because the integer
		// Random.Range leaves out its second bound.
		rigidbody.AddForce(Random.Range(-10,10),20,Random.Range(-8,-12));
		Invoke("HoverSpin", 0.85f);
		moneyManager = GameObject.Find("MoneyManager");
		// An uncollected coin is removed after 12 seconds.
		Invoke("SelfDestruct", 12f);
	}

	void Update () {
		if(spin)
			transform.Rotate (Vector3.up *Time.deltaTime*100);
	}

	void OnTriggerEnter(Collider hitobject) {
		if (hitobject.gameObject.CompareTag ("Player")) {
			collectionEffect.gameObject.active = true;
			renderer.enabled = false;
			// Removing the collider stops a second touch from paying the value again during the
			// 2-second effect.
			Destroy(collider);
			moneyManager.GetComponent<MoneyManager>().Add(value);
			Invoke("SelfDestruct", 2f);
		}
	}

	/// <summary>
	/// Freezes the coin in the air 0.85 s after spawning, so it stops falling and only spins.
	/// </summary>
	void HoverSpin() {
		rigidbody.useGravity=false;
		rigidbody.isKinematic=true;
		spin=true;
	}

	void SelfDestruct () {
		Destroy(gameObject);
	}
}
