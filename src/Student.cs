using UnityEngine;

/// <summary>
/// The logo's alpha shows motivation from 0 to 1; above 1 the filled material takes over.
/// </summary>
public class Student : MonoBehaviour {
	public float motivation;
	public Material logoFilled;
	public PDAscript pda;
	public bool isIntern;
	private Transform emitter;
	private Transform obsavikLogo;
	private Color logoColor;
	private GameObject internCursor;

	void Start () {
		emitter = transform.Find("Emitter");
		obsavikLogo = transform.Find("Brand");
		logoColor = new Color(1.0f, 1.0f, 1.0f, 0.0f);
		pda = GameObject.Find ("PDA").GetComponent<PDAscript>();
		internCursor = GameObject.Find ("InternshipCursor");
	}
	
	void Update () {
		if(motivation <= 1){
			logoColor.a = motivation;
			obsavikLogo.gameObject.renderer.material.color = logoColor;
		}
		else
			obsavikLogo.gameObject.renderer.material = logoFilled;

	}
	void OnMouseOver () {
		pda.showingInfo = true;
		pda.InfoStudent(isIntern, motivation);
	}
	
	void OnMouseExit () {
		pda.showingInfo = false;
	}

	/// <summary>
	/// Places the internship that the cursor carries on a fully prepared student (100% of the
	/// resources), who is not yet an intern; the cursor is then hidden until the next purchase.
	/// </summary>
	void OnMouseDown () {
		Internship cursor = internCursor.GetComponent<Internship>();
		if (cursor.company != null && cursor.company != "" && motivation >= 1 && isIntern == false) {
			isIntern = true;
			cursor.company = "";
			internCursor.active = false;
		}
	}
	
	/// <summary>
	/// Each change works out the emitter interval again, so motivated students drop coins more
	/// often.
	/// </summary>
	public void Motivate (float amount) {
		motivation += amount;
		emitter.GetComponent<Emitter>().CalculateInterval(motivation);
	}
}
