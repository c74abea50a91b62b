/*
 * Tracks a player's infamy on one island: the current amount, its cap, and running totals of what
 * was gained, lost, cut off by the cap and spent, each split by cause. Start reads the island
 * name, the nexus yield and the current and max infamy from shared state and zeroes every counter,
 * so it must run before any gain or spend call. The public gain and spend wrappers pass a reason
 * string to two private methods, which clamp the amount to the cap or to zero and file the clamped
 * part under that reason. The loss methods only record statistics. FinNiveau writes the amount
 * back at level end, and one separator-joined row exports the counters.
 */
using UnityEngine;

[System.Serializable]
public class GestionDesRessourcesIle : MonoBehaviour {
    private float infamieMax;
    private string ile;
    private float infamieActuelle;
    /// <summary>
    /// Amount added by each nexus gain, read once in Start.
    /// </summary>
    private float infamieGenereePar5SecsParLeNexus;
    /// <summary>
    /// Seconds between nexus gains. Start sets it to 5.
    /// </summary>
    private float pasDeGainDeLInfamie;
    /// <summary>
    /// Fixed time at which the next nexus gain is due.
    /// </summary>
    private float prochainGain;

    private float infamieReellementGagneeTotale;
    private float infamieReellementGagneeParKills;
    private float infamieReellementGagneeParNexus;
    private float infamieReellementGagneeParBonus;
    private float infamieReellementGagneeParRecuperationDAmes;

    private float infamiePerdueTotale;
    private float infamiePerdueParKS;
    private float infamiePerdueParDesintegration;
    private float infamiePerdueParNonRecuperationDAmes;

    /// <summary>
    /// Sum of the parts of gains that the cap cut off.
    /// </summary>
    private float infamieManqueAGagnerTotale;

    private float infamieDepenseeTotale;
    private float infamieDepenseePourAchatDeTours;
    private float infamieDepenseePourUpgrade;
    private float infamieDepenseePourSorts;

    /// <summary>
    /// Written after every field of the exported row, including the last one.
    /// </summary>
    public string separateurPourCsv;


	public virtual void Start () {
        // GameObject.Find returns null when no object has that name, so this line then throws.
        Nexus nexus = (Nexus)GameObject.Find(CONSTANTES.NEXUS).GetComponent(typeof(Nexus));

        ile = Ile.ileActuelle.GetNom();
        infamieGenereePar5SecsParLeNexus = nexus.GetInfamieGenereePar5Secs();
        infamieActuelle = Joueurs.GetInfamieActuelle();
        // The cap is cached here. GainInfamie clamps against this copy, while GetInfamieMax reads
        // the live value.
        infamieMax = Joueurs.GetInfamieMaxActuelle();

        pasDeGainDeLInfamie = 5;
        prochainGain = Time.fixedTime + pasDeGainDeLInfamie;

        infamieReellementGagneeTotale = 0;
        infamieReellementGagneeParKills = 0;
        infamieReellementGagneeParNexus = 0;
        infamieReellementGagneeParBonus = 0;
        infamieReellementGagneeParRecuperationDAmes = 0;

        infamiePerdueTotale = 0;
        infamiePerdueParKS = 0;
        infamiePerdueParDesintegration = 0;
        infamiePerdueParNonRecuperationDAmes = 0;
        
        infamieManqueAGagnerTotale = 0;

        infamieDepenseeTotale = 0;
        infamieDepenseePourAchatDeTours = 0;
        infamieDepenseePourUpgrade = 0;
        infamieDepenseePourSorts = 0;
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}

    private void GainInfamieParNexus() {
        // Reschedules from the time of this call, not from the previous due time.
        prochainGain = Time.fixedTime + pasDeGainDeLInfamie;

        GainInfamie(infamieGenereePar5SecsParLeNexus, "Nexus");
    }

    virtual public void GainInfamieParBonus(float infamieGagnee) {
        GainInfamie(infamieGagnee, "Bonus");
    }

    virtual public void GainInfamieParKills(float infamieGagnee) {
        GainInfamie(infamieGagnee, "Kill");
    }

    virtual public void GainInfamieParRecuperationDAmes(float infamieGagnee) {
        GainInfamie(infamieGagnee, "Ame");
    }

    /// <summary>
    /// Example: cap 100, current 90, gain 25 takes the else branch, so 10 enters, current becomes
    /// 100 and 15 is counted as missed.
    /// </summary>
    private void GainInfamie(float infamieGagnee, string raison) {
        float veritable = 0;

        if (infamieMax >= infamieActuelle + infamieGagnee) { //toute l'infamie entre
            infamieActuelle = infamieActuelle + infamieGagnee;
            veritable = infamieGagnee;
        }
        else { //entre ce qui est possible
            veritable = infamieMax - infamieActuelle;
            infamieActuelle = infamieMax;
        }

        infamieReellementGagneeTotale += veritable;
        // Zero when the whole gain fit under the cap.
        infamieManqueAGagnerTotale += infamieGagnee - veritable;

        // Reasons are matched as exact strings. Any other reason still counts in the total and the
        // missed sum.
        if(raison == "Nexus") { infamieReellementGagneeParNexus += veritable; }
        else if(raison == "Bonus") { infamieReellementGagneeParBonus += veritable; }
        else if(raison == "Kill") {infamieReellementGagneeParKills += veritable; }
        else if(raison == "Ame") {infamieReellementGagneeParRecuperationDAmes += veritable; }
    }

    /// <summary>
    /// Loss methods leave infamieActuelle unchanged and only add to the loss statistics.
    /// </summary>
    virtual public void PerteInfamieParDesintegration(float infamiePerdue) {
        infamiePerdueTotale += infamiePerdue;
        infamiePerdueParDesintegration += infamiePerdue;
    }

    virtual public void PerteInfamieParKS(float infamiePerdue) {
        infamiePerdueTotale += infamiePerdue;
        infamiePerdueParKS += infamiePerdue;
    }

    virtual public void PerteInfamieParNonRecuperationDAmes(float infamiePerdue) {
        infamiePerdueTotale += infamiePerdue;
        infamiePerdueParNonRecuperationDAmes += infamiePerdue;
    }

    virtual public void DepenseInfamieParAchatDeTour(float infamieDepensee) {
        DepenseInfamie(infamieDepensee,"Tour");
    }

    virtual public void DepenseInfamieParSort(float infamieDepensee) {
        DepenseInfamie(infamieDepensee, "Sort");
    }

    virtual public void DepenseInfamieParUpgrade(float infamieDepensee) {
        DepenseInfamie(infamieDepensee, "Upgrade");
    }

    /// <summary>
    /// "Evolution" has no dedicated counter in DepenseInfamie, so it only lowers the current amount
    /// and adds to the spent total.
    /// </summary>
    virtual public void DepenseEvolution(float infamieDepensee) {
        DepenseInfamie(infamieDepensee, "Evolution");
    }

    /// <summary>
    /// Like "Evolution", "CompEnnemi" only appears in the spent total.
    /// </summary>
    virtual public void DepenseInfamieParCompEnnemi(float infamieDepensee) {
        DepenseInfamie(infamieDepensee, "CompEnnemi");
    }

    /// <summary>
    /// Never drives the amount below zero. Example: current 30, cost 50 spends 30 and leaves 0.
    /// </summary>
    private void DepenseInfamie(float infamiePerdue, string raison) {
        float veritable = 0;

        if (infamieActuelle >= infamiePerdue) { //possible de tout depenser
            infamieActuelle = infamieActuelle - infamiePerdue;
            veritable = infamiePerdue;
        }
        else {//depense ce qui est possible
            veritable = infamieActuelle;
            infamieActuelle = 0;
        }

        infamieDepenseeTotale += veritable;

        if (raison == "Tour") { infamieDepenseePourAchatDeTours += veritable; }
        else if (raison == "Sort") { infamieDepenseePourSorts += veritable; }
        else if (raison == "Upgrade") { infamieDepenseePourUpgrade += veritable; }
    }

    /// <summary>
    /// Compares the unrounded float, so 9.5 is not enough for a cost of 10.
    /// </summary>
    public virtual bool AssezInfamie(float coutInfamie) {
        return infamieActuelle >= coutInfamie;
    }

    /// <summary>
    /// The cast truncates toward zero: 12.9 is returned as 12.
    /// </summary>
    public virtual int GetInfamieActuelle() {
        return (int)infamieActuelle;
    }

    public virtual float GetInfamieMax() {
        return Joueurs.GetInfamieMaxActuelle();
    }

    /// <summary>
    /// Fields in order: island, total gained, gained by kills, nexus, souls, bonus, total lost,
    /// lost by KS, disintegration, unrecovered souls, missed, total spent, then spent on towers,
    /// upgrades and spells. Floats are formatted with the current culture.
    /// </summary>
    virtual public string GenerationDeTexteGerantLInfamie() {
        string data = string.Empty;
        data += ile + separateurPourCsv;
        data += infamieReellementGagneeTotale + separateurPourCsv;
        data += infamieReellementGagneeParKills + separateurPourCsv;
        data += infamieReellementGagneeParNexus + separateurPourCsv;
        data += infamieReellementGagneeParRecuperationDAmes + separateurPourCsv;
        data += infamieReellementGagneeParBonus + separateurPourCsv;
        data += infamiePerdueTotale + separateurPourCsv;
        data += infamiePerdueParKS + separateurPourCsv;
        data += infamiePerdueParDesintegration + separateurPourCsv;
        data += infamiePerdueParNonRecuperationDAmes + separateurPourCsv;
        data += infamieManqueAGagnerTotale + separateurPourCsv;
        data += infamieDepenseeTotale + separateurPourCsv;
        data += infamieDepenseePourAchatDeTours + separateurPourCsv;
        data += infamieDepenseePourUpgrade + separateurPourCsv;
        data += infamieDepenseePourSorts + separateurPourCsv;

        return data;
    }

    virtual public void FinNiveau() {
        // The fractional part is dropped when the amount is written back.
        Joueurs.SetInfamieActuelle((int)infamieActuelle);
    }

    virtual public void SetInfamieActuelle(int infamie) {
        // The value is stored as given, with no clamp to the cap or to zero.
        infamieActuelle = infamie;
    }
}
