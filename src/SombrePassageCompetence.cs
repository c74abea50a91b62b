/// <summary>
/// Skill holding per-level chances that SombrePresageObjet reads; the getter indexes them with the
/// power index set in the base Start.
/// </summary>
public class SombrePassageCompetence : SortGeneriqueGeneral { 
	
	 
	
	public float[] pourcentageDeChanceDePouyoutParNiveau;
	
	////////////////////////////////		fonctions de base		////////////////////////////////
	
	
	public virtual float GetPourcentageDeChanceDePouyout(){
		return pourcentageDeChanceDePouyoutParNiveau[indicePuissanceFamilleDuSort];
	}




	
}
