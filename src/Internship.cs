/*
 * Shows the logo texture named by company as a 64-pixel cursor image that follows the mouse each
 * frame. A company that matches no branch keeps the current texture.
 */
using UnityEngine;

public class Internship : MonoBehaviour {
	/// <summary>
	/// Motivator sets this on purchase, and Student clears it on placement.
	/// </summary>
	public string company;
	public Texture2D nextLevel;
	public Texture2D suckerPunch;
	public Texture2D ubisoft;
	public Texture2D unityStudios;
	public Texture2D dimeRocker;
	
	void Update () {
		//change texture
		if (company == "NextLevel")
			guiTexture.texture = nextLevel;
		else if (company == "SuckerPunch")
			guiTexture.texture = suckerPunch;
		else if (company == "Ubisoft")
			guiTexture.texture = ubisoft;
		else if (company == "UnityStudios")
			guiTexture.texture = unityStudios;
		else if (company == "DimeRocker")
			guiTexture.texture = dimeRocker;

		//make texture follow the cursor
		guiTexture.pixelInset = new Rect( Input.mousePosition.x - (Screen.width/2 +32), Input.mousePosition.y - (Screen.height/2 +32), 64, 64);
	}

}
