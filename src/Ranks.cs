/*
 * On the object named "Ranks", raises the school's rank from money, the teacher's full-time status
 * and the count of intern students, then relabels the rank rows to match. Every instance also
 * raycasts from the mouse each frame and puts the hovered rank row's text into the PDA. Rank goes
 * from 5 down to 2, and lower is better.
 */
using UnityEngine;

public class Ranks : MonoBehaviour {
	public int rank = 5;
	public int rankMouseOver;
	public GameObject rankSparkle;
	public GameObject teacher;
	public PDAscript pda;
	public GameObject rank1;
	public GameObject rank2;
	public GameObject rank3;
	public GameObject rank4;
	public GameObject rank5;
	public Material textBlack;
	public Material textRed;
	private MoneyManager moneyManager;
	private GameObject[] students;
	private int interns;

	void Start () {
		moneyManager = GameObject.Find ("MoneyManager").GetComponent<MoneyManager>();
		students = GameObject.FindGameObjectsWithTag ("Student");
		pda = GameObject.Find ("PDA").GetComponent<PDAscript>();
	}

	void Update () {
		if (gameObject.name == "Ranks") {
			// Interns are recounted each frame from the students found in Start.
			interns = 0;
			foreach(GameObject s in students){
				if (s.GetComponent<Student>().isIntern)
					interns++;
			}
			// Later checks override earlier ones, so the lowest rank reached wins. A rank once
			// reached stays even if money later drops, since nothing sets it back.
			if (moneyManager.moneyCount > 10000){
				rank = 4;
				Debug.Log("Congratulations! OBSAVIK just moved from rank 4 to rank 5 in Top Game Design Schools for accumulating a budget over $10,000!");
			}
			// Rank 3 needs both the teacher's full-time purchase and the money test.
			if(teacher.GetComponent<Motivator>().isFullTime && moneyManager.moneyCount > 10000){
				rank = 3;
				Debug.Log("Congratulations! OBSAVIK just moved from rank 4 to rank 5 in Top Game Design Schools for accumulating a budget over $10,000!");
			}
			// More than five interns gives rank 2 whatever the money.
			if (interns > 5){
				rank = 2;
				Debug.Log("Congratulations! OBSAVIK just moved from rank 4 to rank 5 in Top Game Design Schools for accumulating a budget over $10,000!");
			}
			// Each level also rewrites the rows of the levels below it, so a rank reached in one jump
			// lists the school once; the rows above stay as set in the scene.
			if(rank <= 4){
				rank5.GetComponent<TextMesh>().text = "5. Becker";
				rank5.renderer.material = textBlack;
				rank4.GetComponent<TextMesh>().text = "4. OBSAVIK";
				rank4.renderer.material = textRed;
				rankSparkle.transform.localPosition = new Vector3(-22.75f, -25f, -1f);
			}
			if(rank <= 3){
				rank4.GetComponent<TextMesh>().text = "4. Drexel";
				rank4.renderer.material = textBlack;
				rank3.GetComponent<TextMesh>().text = "3. OBSAVIK";
				rank3.renderer.material = textRed;
				rankSparkle.transform.localPosition = new Vector3(-22.75f, -19f, -1f);
			}
			if(rank == 2){
				rank3.GetComponent<TextMesh>().text = "3. Digipen";
				rank3.renderer.material = textBlack;
				rank2.GetComponent<TextMesh>().text = "2. OBSAVIK";
				rank2.renderer.material = textRed;
				rankSparkle.transform.localPosition = new Vector3(-22.75f, -11.5f, -1f);
			}
		}

		Ray myRay = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit myHit;
		 
		// Hits beyond 100 units, or on other objects, leave showingInfo unchanged; only the wall
		// turns it off.
		if (Physics.Raycast(myRay.origin, myRay.direction, out myHit, 100.0f)) {

				if (myHit.collider.gameObject.name == "1"){
				pda.showingInfo = true;
				rankMouseOver = 1;
				pda.InfoRanks(this);
			}
				else if (myHit.collider.gameObject.name == "2"){
			pda.showingInfo = true;
				rankMouseOver = 2;
			pda.InfoRanks(this);
		}
		else if (myHit.collider.gameObject.name == "3"){
			pda.showingInfo = true;
				rankMouseOver = 3;
			pda.InfoRanks(this);
		}
		else if (myHit.collider.gameObject.name == "4"){
			pda.showingInfo = true;
				rankMouseOver = 4;
			pda.InfoRanks(this);
		}
		else if (myHit.collider.gameObject.name == "5"){
			pda.showingInfo = true;
				rankMouseOver = 5;
			pda.InfoRanks(this);
		}
		else if (myHit.collider.gameObject.name == "Wall01"){
			pda.showingInfo = false;
		}
	}
	}

	void OnMouseOver () {
	}
}
