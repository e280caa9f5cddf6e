/*
 * Lays out a PDA panel whose size and position scale with screen width, and fills its info text
 * for whatever object the mouse is over. Other components set showingInfo and call the Info
 * methods. Each frame the info text shows while showingInfo is set, and the hints show otherwise.
 * Clicking the panel toggles it between two heights.
 */
using UnityEngine;

public class PDAscript : MonoBehaviour {
	public float verticalOffset = 0;
	public GUIText info;
	public GUIText hints;
	public GUIText nextHint;
	public bool showingInfo = false;

	void Start () {
	}

	void Update () {
		// All sizes follow Screen.width. For example, a width of 1000 gives a panel 530 high whose
		// inset bottom sits at -300, lowered further by verticalOffset.
		guiTexture.pixelInset = new Rect(0, -Screen.width*0.3f - verticalOffset, Screen.width, Screen.width*0.53f);
		info.pixelOffset = new Vector2( Screen.width*0.07f, Screen.width*0.17f - verticalOffset);
		hints.pixelOffset = new Vector2 (Screen.width*0.07f, Screen.width*0.17f - verticalOffset);
		// The next-hint button sits near the right edge and moves down with the panel.
		nextHint.pixelOffset = new Vector2 (Screen.width*0.88f, 1 - verticalOffset);
		
		if (showingInfo){
			info.gameObject.active = true;
			// Only one of info and hints is shown at a time.
			hints.gameObject.SetActiveRecursively(false);
		}
		else{
			info.gameObject.active = false;
			hints.gameObject.SetActiveRecursively(true);
		}
	}

	void OnMouseDown () {
		// Toggles between 0 and 15% of screen width, for example 150 pixels at 1000 wide, which
		// lowers every element by that amount.
		if (verticalOffset == 0)
			verticalOffset = Screen.width*0.15f;
		else
			verticalOffset = 0;
	}

	/// <summary>
	/// Motivator passes valueLevel, starting at 1 and rising with each computer upgrade. Any other
	/// value leaves the text unchanged.
	/// </summary>
	public void InfoComputer (int valueLevel) {
		if (valueLevel == 1)
			info.text = "Gateway Desktop. \n Barely runs Photoshop. Better get some new hardware! \n \n Computer upgrades benefit individual students. \n Cost to upgrade to Dell Desktop: $500";
		else if (valueLevel == 2)
			info.text = "Dell Desktop. \n Can handle more than one tab in Firefox! Could definitely use some more power. \n \n Computer upgrades benefit individual students. \n Cost to upgrade to HP Desktop: $1000";
		else if (valueLevel == 3)
			info.text = "HP Desktop. \n A good machine for 3D software. Not bad, but couldn't we add more glowing lights? \n \n Computer upgrades benefit individual students. \n Cost to upgrade to AlienWare Desktop: $2000";
		else if (valueLevel == 4)
			info.text = "AlienWare Desktop. \n Super awesome and totally 1337! You won't find a better space heater.";
	}

	public void InfoWallArt (bool hasArt, float artPrice) {
	if (hasArt == false)
			info.text = "Empty Wall Display. \n Some portfolio art here could really motivate the students. \n \n Art upgrades benefit the entire class. \n Cost to display Student Art: $" + artPrice;
		else
			info.text = "Student Art. \n Gorgeous AND inspiring!";
	}

	public void InfoTeacher (bool isFullTime) {
	if (isFullTime == false)
			info.text = "Part Time Teacher. \n A full-time Instructor would really help the students - maybe a raise is in order? \n \n A Teacher promotion benefits the entire class. \n Cost to promote to Full-Time Instructor: $25,000";
		else
			info.text = "Full-Time Instructor. \n Only someone really dedicated could spend this much time on the students!";
	}
	
	public void InfoInternship (string company) {
		info.text = company + " Internship Partner. \n A fully prepared student can be hooked up with this partner. \n \n Cost to place an intern: $10,000";
	}
	
	/// <summary>
	/// This reads rankMouseOver, which Ranks sets just before the call.
	/// </summary>
	public void InfoRanks (Ranks ranks) {
		if(ranks.rankMouseOver == 1)
			info.text = "This rank can only be achieved in the full version.";
		else if(ranks.rankMouseOver == 2)
			info.text = "This rank can only be achieved in the full version.";
		else if(ranks.rankMouseOver == 3)
			info.text = "To achieve this rank: Hire a full-time Instructor and accumulate a budget over $10,000.";
		else if(ranks.rankMouseOver == 4)
			info.text = "To achieve this rank: Accumulate a budget over $10,000.";
		else if(ranks.rankMouseOver == 5)
			info.text = "This rank has been achieved.";
	}

	/// <summary>
	/// Motivation shows as a percentage, so 0.5 reads as 50%, and it can exceed 100.
	/// </summary>
	public void InfoStudent (bool isIntern, float motivation){
	if (isIntern == false)
			info.text = "Student. \n An ambitious kid. Could this be the next game design genius? \n \n This student has " + (100f*motivation) + "% of total possible resources.";
		else
			info.text = "Student. \n An ambitious kid. Could this be the next game design genius? This one is an intern at ___! \n \n This student has " + (100f*motivation) + "% of total possible resources.";
	}
}
