/*
 * Drives a to-do hint text and a click target that advances it. On the object named "Hints", each
 * frame shows the text for the current hintStep. On "NextHint", the text hides itself at step 9,
 * and a left click inside that text sends NextHint up the parent chain. That raises hintStep on
 * this object's own Hints and on any ancestor that handles the message.
 */
using UnityEngine;

public class Hints : MonoBehaviour {
	public Ranks ranks;
	public int hintStep=1;
	
	void Start () {
	}
	
	void Update () {
		// Hints
		if(gameObject.name == "Hints") {
			// Any step outside 1 to 9 leaves the last written text in place.
			if(hintStep == 1)
				guiText.text = "To Do: Use wasd or arrows to move. \n    Use the mouse to interact with objects.\n    Reference PDA for ToDo list and interactive info (click to hide).";	
			else if(hintStep == 2)
				guiText.text = "To Do: Collect tuition from students.";	
			else if(hintStep == 3)
				guiText.text = "To Do: Provide students with better equipment, \n environment & resources (to earn tuition faster).";
			else if(hintStep == 4)
				guiText.text = "To Do: Visit the office, across the hallway.";
			else if(hintStep == 5)
				guiText.text = "To Do: Upgrade computers.";
			else if(hintStep == 6)
				guiText.text = "To Do: Add student art to wall displays.";
			else if(hintStep == 7)
				guiText.text = "To Do: Give teacher a raise.";
			else if(hintStep == 8)
				guiText.text = "To Do: Hook up a fully prepared student with an internship partner from the office.";
			else if(hintStep == 9)
				guiText.text = "To Do: Move up to rank " + (ranks.rank-1) + " from current rank " + ranks.rank + ". \n Check the office for more info. \n \n Achieve the rank of #1 Game Design School in the full version!";
			}
		else if(hintStep == 9 && gameObject.name == "NextHint")  guiText.enabled = false;

		if(gameObject.name == "NextHint")
			if(Input.GetMouseButtonDown(0) && guiText.HitTest(Input.mousePosition))
				NextClick();
		
	}
	
	void NextClick () {
		if(gameObject.name == "NextHint")
			SendMessageUpwards("NextHint");
	}
	
	void NextHint () {
		hintStep ++;
	}
}
