/*
 * Holds the player's money, which Motivator and Collectible change through Add and Subtract, and
 * prints it as dollar text each frame.
 */
using UnityEngine;

public class MoneyManager : MonoBehaviour {
	public float moneyCount = 100f;

	void Start () {
	
	}

	void Update () {
		guiText.text = "$" + moneyCount;
		
		// Testing Feature
		if (Input.GetKey("h") && Input.GetKey("a") && Input.GetKeyDown("x"))
			Add(25000f);
	}

	public void Add(float amount) {
		        moneyCount += amount;
	}

	public void Subtract(float amount) {
		moneyCount -= amount;
	}
}
