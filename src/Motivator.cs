/*
 * Makes one clickable object act as a computer, teacher, wall display or internship seller.
 * Actions are chosen by tag and setup and display by object name. Hovering shows PDA info and a
 * price through messages sent up the parent chain, and leaving hides them. A click pays from
 * MoneyManager when the balance covers the price, and purchases motivate either every Student or,
 * for computers, those reached up the parent chain.
 */
using UnityEngine;

public class Motivator : MonoBehaviour {
	public MoneyManager moneyManager;
	private int valueLevel=1;
	public PDAscript pda;
	public GameObject[] students;
	public float upgradePrice;
	private Transform upgradePriceDisplay;
	private Transform valueLight;
	private bool fullyUpgraded;
	private Transform bowtie;
	public bool isFullTime;
	public Texture2D art;
	private Transform highlight;
	private bool hasArt;
	public string company;
	public GameObject internCursor;
	
	/// <summary>
	/// This runs in Awake so that prices are set and displays hidden before any mouse event. Each
	/// branch needs its named children, or Find returns null and the next line throws.
	/// </summary>
	void Awake () {	
		moneyManager = GameObject.Find("MoneyManager").GetComponent<MoneyManager>();
		pda = GameObject.Find ("PDA").GetComponent<PDAscript>();
		students = GameObject.FindGameObjectsWithTag("Student");

		if(gameObject.name == "Computer"){
			upgradePrice = 500;
			upgradePriceDisplay = transform.Find ("UpgradePrice");
			upgradePriceDisplay.gameObject.active = false;
			valueLight = transform.Find ("ValueLight");
		}
		if(gameObject.name == "Teacher"){
			upgradePrice = 25000;
			upgradePriceDisplay = transform.Find ("UpgradePrice");
			upgradePriceDisplay.gameObject.active = false;
			bowtie = transform.Find("Bowtie");
			bowtie.gameObject.SetActiveRecursively (false);
		}
		if(gameObject.name == "WallArt") {
			upgradePriceDisplay = transform.Find ("UpgradePrice");
			upgradePriceDisplay.gameObject.active = false;
			highlight = transform.Find ("Highlight");
			highlight.gameObject.active = false;
			// WallArt keeps its Inspector price, so its label is written only once here.
			upgradePriceDisplay.gameObject.GetComponent<TextMesh>().text = "$" + upgradePrice;
		}
		if(gameObject.name == "Internship") {
			// In step with the $10,000 written in PDAscript.InfoInternship.
			upgradePrice = 10000;
			upgradePriceDisplay = GameObject.Find ("InternshipPrice").transform;
			internCursor = GameObject.Find ("InternshipCursor");
			highlight = transform.Find ("Highlight");
			highlight.gameObject.active = false;
		}
	}

	/// <summary>
	/// Refreshes a computer's label every frame, so a doubled price shows at once.
	/// </summary>
	void Update () {
		if (gameObject.CompareTag("Computer"))
			SendMessageUpwards("ShowLatestPrice");
	}

	void OnMouseOver () {
		pda.showingInfo = true;
		if (gameObject.CompareTag("Computer")){
			SendMessageUpwards("ActivatePrice");
			// valueLevel picks which PDA text and cost appear.
			pda.InfoComputer(valueLevel);
			}
		if (gameObject.CompareTag("WallArt")){
			if(!hasArt)
				SendMessageUpwards("ActivatePrice");
			pda.InfoWallArt(hasArt, upgradePrice);
		}
			
		if (gameObject.CompareTag("Teacher")){
			if(!isFullTime)
				SendMessageUpwards("ActivatePrice");
			pda.InfoTeacher(isFullTime);
		}
		
		if (gameObject.CompareTag("Internship")) {
			SendMessageUpwards("ActivatePrice");
			pda.InfoInternship(company);
		}
	}

	void OnMouseExit () {
		pda.showingInfo = false;
		if (gameObject.CompareTag("Computer") || gameObject.CompareTag("Teacher") || gameObject.CompareTag("WallArt") || gameObject.CompareTag("Internship"))
			SendMessageUpwards("DeactivatePrice");
	}

	void OnMouseDown () {
		// Each click that can be paid for makes one upgrade, up to MAX; at MAX no money is taken.
		if (gameObject.CompareTag("Computer") && moneyManager.moneyCount >= upgradePrice && fullyUpgraded == false) {
			moneyManager.Subtract (upgradePrice);
			SendMessageUpwards("UpgradePrice");
		}
		
		if (gameObject.CompareTag("Teacher") && moneyManager.moneyCount >= upgradePrice && isFullTime == false) {
			moneyManager.Subtract (upgradePrice);
			isFullTime = true;
			bowtie.gameObject.SetActiveRecursively (true);
			DeactivatePrice();
			// A raise adds 0.2 to each student found in Awake, which shortens each one's emit
			// interval.
			foreach (GameObject s in students){
				s.GetComponent<Student>().Motivate(0.2f);
			}
		}
		
		if (gameObject.CompareTag("WallArt") && moneyManager.moneyCount >= upgradePrice && hasArt == false) {
			moneyManager.Subtract (upgradePrice);
			hasArt = true;
			renderer.material.mainTexture = art;
			
			 foreach(GameObject s in students){
				// The boost scales with the price; for example, a price of 1000 adds 0.1 to each
				// student.
				s.GetComponent<Student>().Motivate(0.0001f * upgradePrice);
			}
		}

		// Hands this object's company to the cursor, which Student.OnMouseDown reads to place an
		// intern.
		if (gameObject.CompareTag("Internship") && moneyManager.moneyCount >= upgradePrice) {
			moneyManager.Subtract(upgradePrice);
			internCursor.active = true;
			internCursor.GetComponent<Internship>().company = company;
		}
	}
	
	void ActivatePrice() {
		if (gameObject.name == "Computer" || gameObject.name == "Teacher")
			upgradePriceDisplay.gameObject.active = true;
		if (gameObject.name == "WallArt" || gameObject.name == "Internship") {
			upgradePriceDisplay.gameObject.active = true;
			highlight.gameObject.active = true;
		}
	}
	
	void DeactivatePrice() {
		if (gameObject.name == "Computer" || gameObject.name == "Teacher")
			upgradePriceDisplay.gameObject.active = false;
		if (gameObject.name == "WallArt" || gameObject.name == "Internship") {
			upgradePriceDisplay.gameObject.active = false;
			highlight.gameObject.active = false;
		}
	}

	void ShowLatestPrice () {
		if (gameObject.name == "Computer" && fullyUpgraded == false)
			upgradePriceDisplay.gameObject.GetComponent<TextMesh>().text = "$" + upgradePrice;
	}

	/// <summary>
	/// Each paid computer click runs one level. A payment of 500 gives white and +0.1, then 1000
	/// gives green and +0.1, then 2000 gives the last colour, +0.2 and MAX. The price doubles after
	/// every call, the last one included, but fullyUpgraded then blocks further purchases and label
	/// updates.
	/// </summary>
	void UpgradePrice () {
		if (gameObject.CompareTag("Computer")) {
			// The tag gates the price doubling; the name gates the light and motivation steps.
			if (gameObject.name == "Computer") {
				if(valueLevel == 1) {
					valueLight.light.color = Color.white;
					SendMessageUpwards("Motivate", 0.1f);
					}
				else if(valueLevel == 2) {
					valueLight.light.color = Color.green;
					SendMessageUpwards("Motivate", 0.1f);
				}
				else if(valueLevel == 3) {
					valueLight.light.color = new Color(0f,0.75f,1f,1f);
					SendMessageUpwards("Motivate", 0.2f);
					fullyUpgraded = true;
					upgradePriceDisplay.gameObject.GetComponent<TextMesh>().text = "MAX";
				}
			}
			upgradePrice = upgradePrice *2;
			valueLevel ++;
		}
	}
}
