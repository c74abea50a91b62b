/*
 * Cast on a tower, this spell multiplies the tower's delay between actions for a set time and then
 * restores the earlier delay. Start takes the multiplier and duration for the level, FaireAction
 * applies them, and Update ends the frenzy once Time.fixedTime reaches the stored end time.
 */
using UnityEngine;
using System;

[Serializable]
public class Frenesie : SortGeneriqueGeneral {

	public float[] multiplicateurDeTempsEntreDeuxTirsParNiveau;
	public float[] tempsDeFrenesieParNiveau;
	private float multiplicateurDeTempsEntreDeuxTirs;
	private float tempsDeFrenesie;
	private float ancienDelais;
	private float tempsFinFrenesie;
	private float valeurCD;
	private bool frenesieLancee;
	private TourelleGenerique scriptTour;
	
	public override void Start () {
		base.Start();
		frenesieLancee = false;
		multiplicateurDeTempsEntreDeuxTirs = multiplicateurDeTempsEntreDeuxTirsParNiveau[indicePuissanceFamilleDuSort];
		tempsDeFrenesie = tempsDeFrenesieParNiveau[indicePuissanceFamilleDuSort];
	}
	
	public override void Update () {
		base.Update();
		if(frenesieLancee && Time.fixedTime >= tempsFinFrenesie)
			FinFrenesie();
	}
		
	public override void FaireAction(RaycastHit hit) {
		base.FaireAction(hit);
		
		if(frenesieLancee)
			FinFrenesie();
		// The tower script sits on the parent of the hit collider's object.
		scriptTour = hit.collider.gameObject.transform.parent.gameObject.GetComponent(typeof(TourelleGenerique)) as TourelleGenerique;
		// The delay is read before being scaled; any frenzy still running was ended above,
		// so the stored value is the unreduced one.
		ancienDelais = scriptTour.tempsEntreDeuxActions;
		frenesieLancee = true;
		tempsFinFrenesie = Time.fixedTime + tempsDeFrenesie;
		// For example, a delay of 2 with a multiplier of 0.5 gives 1 until the frenzy ends.
		scriptTour.tempsEntreDeuxActions = ancienDelais * multiplicateurDeTempsEntreDeuxTirs;
		scriptTour.LancerAnim("EffetFrenesieClic",(int)tempsDeFrenesie);
		scriptTour.LancerAnim("EffetFrenesie",(int)tempsDeFrenesie);
	}
	
	/*********************************************************/
	
	private void FinFrenesie() {
		frenesieLancee = false;
		// If the tower was destroyed meanwhile, Unity's null check fails and the restore is
		// skipped.
		if(scriptTour)
			scriptTour.tempsEntreDeuxActions = ancienDelais;
	}
}
