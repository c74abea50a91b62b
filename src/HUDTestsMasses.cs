/*
 * Draws a fixed bottom-centre status panel and, after a left click on an object in the unit layer,
 * a top-left card with that enemy's stats. Update raycasts from the main camera on each
 * left-button press and either stores the hit object and its EnnemiGenerique component or clears
 * the selection. OnGUI reads that shared state on each GUI pass. Both panels are laid out in a
 * 1024x768 reference space that the GUI matrix scales to the real screen.
 */
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class HUDTestsMasses : MonoBehaviour
{
	public int infamieX = 19;
	public int infamieY = 30;
	public int nexusX = 113;
	public int nexusY = 35;
	public int tourX = 121;
	public int tourY = 41;
	public Texture2D iconeTour;
	public Texture2D iconeInfamie;
	public Texture2D iconeNexus;
	public Texture2D panneauCentral;
	private GUIStyle texteStyleBas;
	public Font font;
	public Texture2D fondInfoEnnemi;
	public Texture2D imageInfoEnnemi;
	public Texture2D imageNiveauEnnemi;
	private GUIStyle texteStyleNomEnnemi;
	private GUIStyle texteStyleInfosEnnemi;
	private GameObject ennemiSelectionne;
	private EnnemiGenerique scriptEnnemiSelect;
	/// <summary>
	/// True while the top-left enemy card should be drawn; only AfficherInfosEnnemi sets it, and
	/// ResetAffichageHTGauche clears it.
	/// </summary>
	private bool affichageHTGauche;
	private LayerMask maskUnite;
	
	public virtual void Start ()
	{
		affichageHTGauche = false;
		// Builds a mask with only the unit layer's bit set, so the raycast ignores every other
		// layer; for example, layer 8 gives 1 << 8 = 256.
		maskUnite = (LayerMask)(1 << LayerMask.NameToLayer(CONSTANTES.LAYERUNITE));
		texteStyleBas = new GUIStyle();
		texteStyleBas.font = font;
		texteStyleBas.fontSize = 24;
		texteStyleBas.normal.textColor = Color.white;
		texteStyleBas.alignment = TextAnchor.MiddleLeft;
		texteStyleInfosEnnemi = new GUIStyle();
		texteStyleInfosEnnemi.font = font;
		texteStyleInfosEnnemi.fontSize = 18;
		texteStyleInfosEnnemi.normal.textColor = Color.white;
		texteStyleInfosEnnemi.alignment = TextAnchor.MiddleLeft;
		texteStyleNomEnnemi = new GUIStyle();
		texteStyleNomEnnemi.font = font;
		texteStyleNomEnnemi.fontSize = 24;
		texteStyleNomEnnemi.normal.textColor = Color.white;
		texteStyleNomEnnemi.alignment = TextAnchor.MiddleCenter;
	}


	public virtual void Update ()
	{
		if(Input.GetButtonDown(CONSTANTES.CLICGAUCHE))
		{
			// Clears the previous selection first, so a click that hits nothing leaves no card
			// shown.
			ResetAffichageHTGauche();
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = new RaycastHit();
			// The distance is unlimited, but only colliders on the unit layer can be hit.
			bool colliderIlpa = Physics.Raycast(ray, out hit,Mathf.Infinity,maskUnite);
			if(colliderIlpa) {
				AfficherInfosEnnemi(hit.collider.gameObject);
			} else {
				ResetAffichageHTGauche();
			}
		}
	}
	


	public virtual void OnGUI ()
	{
		// Saved so the scaling set below is undone at the end and does not carry over into other
		// OnGUI scripts.
		Matrix4x4 curStack = GUI.matrix;
		// Stretches the 1024x768 layout to fill the screen rather than letterboxing it; on
		// 1920x1080, x scales by 1.875 and y by 1.40625.
		GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0), Quaternion.identity, new Vector3((float) Screen.width / (float) 1024, (float) Screen.height / (float) 768, 1));
		// The group origin is 397,685 in reference space, and the rectangles inside are relative
		// to it.
		GUI.BeginGroup(new Rect(397,685,229,82));
		GUI.DrawTexture(new Rect(0,0,229,82),panneauCentral);
		GUI.DrawTexture(new Rect(44,0,42,41),iconeInfamie);
		GUI.Label(new Rect(96,0,42,41),"1000",texteStyleBas);
		GUI.Label(new Rect(146,0,42,41),"/",texteStyleBas);
		GUI.Label(new Rect(156,0,42,41),"3450",texteStyleBas);
		GUI.DrawTexture(new Rect(8,35,26,41),iconeNexus);
		GUI.Label(new Rect(44,35,42,41),"17",texteStyleBas);
		GUI.Label(new Rect(69,35,42,41),"/",texteStyleBas);
		GUI.Label(new Rect(74,35,42,41),"20",texteStyleBas);
		GUI.DrawTexture(new Rect(121,41,22,34),iconeTour);
		GUI.Label(new Rect(153,41,42,41),"12",texteStyleBas);
		GUI.Label(new Rect(178,41,42,41),"/",texteStyleBas);
		GUI.Label(new Rect(183,41,42,41),"18",texteStyleBas);
		GUI.EndGroup();
		if(affichageHTGauche)
		{
			// A destroyed Unity object tests as false, so a killed enemy drops the card instead of
			// its dead component being read.
			if(scriptEnnemiSelect && ennemiSelectionne)
			{
				GUI.BeginGroup(new Rect(3,2,192,193));
				GUI.DrawTexture(new Rect(0,0,192,193),fondInfoEnnemi);
				GUI.DrawTexture(new Rect(19,30,52,66),scriptEnnemiSelect.imageTooltipDynamique);
				GUI.Label(new Rect(0,16,192,17),scriptEnnemiSelect.nom.ToUpper(),texteStyleNomEnnemi);
				GUI.DrawTexture(new Rect(74,45,92,17),imageNiveauEnnemi);
				GUI.Label(new Rect(139,73,92,17),scriptEnnemiSelect.vie.ToString(),texteStyleInfosEnnemi);
				GUI.Label(new Rect(139,101,92,17),scriptEnnemiSelect.armure.ToString(),texteStyleInfosEnnemi);
				GUI.Label(new Rect(139,125,92,17),scriptEnnemiSelect.resMagie.ToString(),texteStyleInfosEnnemi);
				GUI.Label(new Rect(139,152,92,17),scriptEnnemiSelect.infamieALaMort.ToString(),texteStyleInfosEnnemi);
				GUI.Label(new Rect(55,125,92,17),scriptEnnemiSelect.degatsAuNexus.ToString(),texteStyleInfosEnnemi);
				GUI.Label(new Rect(55,152,92,17),scriptEnnemiSelect.vitesse.ToString(),texteStyleInfosEnnemi);
				GUI.EndGroup();
			} else {
				ResetAffichageHTGauche();
			}
		}
		GUI.matrix = curStack;
	}
	
	private void AfficherInfosEnnemi(GameObject ennemi) {
		affichageHTGauche = true;
		ennemiSelectionne = ennemi;
		// This is null if the clicked object has no EnnemiGenerique; OnGUI then resets the
		// selection on its next pass.
		scriptEnnemiSelect = (EnnemiGenerique)ennemi.GetComponent(typeof(EnnemiGenerique));
	}
	
	private void ResetAffichageHTGauche()
	{
		affichageHTGauche = false;
		ennemiSelectionne = null;
		scriptEnnemiSelect = null;
	}
}
