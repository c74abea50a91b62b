/*
 * A homing shot that flies at one target and applies a hit effect chosen by the string typeAction.
 * The firing turret fills the public fields right after AddComponent. Start then runs before the
 * first Update, caches the target's EnnemiGenerique and computes tailleY, the target's scaled mesh
 * height. Update re-aims every frame at a point half that height above the target's pivot. When
 * the trigger fires on that exact target, ActiverProjectile runs one effect routine and then
 * destroys the projectile. Lasting effects are added to the target as components, because the
 * projectile itself does not survive the hit.
 */
using UnityEngine;

public class Projectile : MonoBehaviour
{
    /// <summary>
    /// Only a trigger with this same object, compared by instance ID, activates the projectile;
    /// other colliders are passed through.
    /// </summary>
    public GameObject ennemiAToucher;

    public float vitesse;
    /// <summary>
    /// Matched exactly and case-sensitively in ActiverProjectile; a value matching no branch still
    /// destroys the projectile on hit, with no effect.
    /// </summary>
    public string typeAction;
    public int degatsMagiques;
    public int degatsPhysiques;
    /// <summary>
    /// Damage type handed to DegatsMagique and copied onto the contagion, stickyBomb and stickyDot
    /// components.
    /// </summary>
    public string type;

    /// <summary>
    /// Refreshed each frame by CalculPositionEnnemiAToucher so the shot follows a moving target.
    /// </summary>
    private Vector3 ennemiAToucherPosition;
    private Vector3 moveDirection;
    private Vector3 velocity;

    private EnnemiGenerique scriptEnnemiGenerique;
    public AudioClip audioImpact;
    public GameObject objetAudio;

    /// <summary>
    /// Set once in Start. Aiming uses half of it, and effects spawn at tailleY + 2 above the
    /// target's pivot.
    /// </summary>
    private float tailleY;
    /// <summary>
    /// Torture divides the target's scale by this: a scale of 3 becomes 2, and two torture hits
    /// give 3 / 2.25.
    /// </summary>
    private float scaleFactor;

    // contagion
    public int contagionDegatsParTics;
    /// <summary>
    /// The contagion visual lives nombreDeTics × dureeEntreTics, e.g. 5 tics × 0.4 s = 2 s.
    /// </summary>
    public float contagionDureeEntreTics;
    public int contagionNombreDeTics;

    // desintegration
    public int destructionPourcentageDestruction;

    // ricochet
    public float ricochetPortee;
    public string[] ricochetListeTagsEnnemisIgnores;
    public float ricochetPourcentageAttenuation;
    public int ricochetNombreRicochetsMax;
    public float ricochetTempsAvantRicochage;
    public float ricochetDegatsMinMagique;
    public float ricochetDegatsMaxMagique;
    /// <summary>
    /// The Ricochet turret fills this with Time.fixedTime at the moment it fires.
    /// </summary>
    public float ricochetTempsDuRicochet;

    // slow
    public float fletrissementPourcentageRalentissement;
    public float fletrissementDureeRalentissement;

    // stickybomb
    public float stickyBombDistanceDeLOndeDeChoc;
    public float stickyBombDegatsMinNexus;
    public float stickyBombDegatsMaxNexus;
    public float stickyBombTempsAvantBoom;
    public float stickyBombDegatsMinPhysique;
    public float stickyBombDegatsMaxPhysique;
    public string[] stickyBombListeTagsEnnemisIgnores;
    public GameObject stickyBombExplosion;

    //stickyDot
    public float stickyDotPorteeFilage;
    public float stickyDotDegatsMin;
    public float stickyDotDegatsMax;
    public int stickyDotNombreDIterations;
    public float stickyDotDureeEntreIterations;
    public string[] stickyDotListeTagsEnnemisIgnores;

    // torture
    public float tortureDureeEntreLesStacks;
    public bool tortureDefinitive;
    public float tortureGainDInfamiePourcentageStack;
    public float torturePerteVitessePourcentageStack;
    public float torturePerteResStack;
    public float torturePerteRegenPourcentageStack;
    public float torturePerteArmureStack;
    public float tortureNombreDeStacks;
    public float tortureDegatsMin;
    public float tortureDegatsMax;

    public void Update()
    {
        // An unset or destroyed target tests false. The early return is needed because every later
        // line dereferences it.
        if (!ennemiAToucher)
        {
            DetruireProjectile();
            return;
        }

        CalculPositionEnnemiAToucher();
        moveDirection = ennemiAToucherPosition - transform.position;

        var q = Quaternion.LookRotation(moveDirection);

        // The model turns gradually, at a rate of deltaTime × 10, but this rotation is visual
        // only; the velocity below points straight at the target.
        transform.rotation = Quaternion.Slerp(transform.rotation, q, Time.deltaTime * 10.0f);

        // Constant speed whatever the distance, recomputed each frame so the path bends toward a
        // target that moves.
        velocity = moveDirection.normalized * vitesse;
        rigidbody.velocity = velocity;
    }

    public void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.GetInstanceID() == ennemiAToucher.GetInstanceID())
        {
            ActiverProjectile();
        }

    }

    public void Start()
    {

        scaleFactor = 1.5f;

        if (ennemiAToucher)
        {
            scriptEnnemiGenerique = (EnnemiGenerique)ennemiAToucher.GetComponent(typeof(EnnemiGenerique));
            // Replaces any inspector value with the loaded prefab that CreerSon instantiates.
            objetAudio = (GameObject)Resources.Load("Effets/JoueurDeFluteau");
            tailleY = CalculTailleY(ennemiAToucher);
        }
        else
        {
            // Without a target there is nothing to home on, so the projectile removes itself at
            // once.
            Destroy(gameObject);
        }

    }


    // Methodes

    private void ActiverProjectile()
    {

        if (typeAction == "normal")
        {
            ACtiverProjectileNormal();
        }
        else if (typeAction == "contagion")
        {
            ACtiverProjectileContagion();
        }
        else if (typeAction == "desintegration")
        {
            ACtiverProjectileDesintegration();
        }
        else if (typeAction == "ricochet")
        {
            ACtiverProjectileRicochet();
        }
        else if (typeAction == "slow")
        {
            ACtiverProjectileSlow();
        }
        else if (typeAction == "mirage")
        {
            ActionProjectileMirage();
        }
        else if (typeAction == "stickyBomb")
        {
            ActionProjectileStickyBomb();
        }
        else if (typeAction == "stickyDot")
        {
            ActionProjectileStickyDot();
        }
        else if (typeAction == "torture")
        {
            ActionProjectileTorture();
        }

        // Reached after every branch, including no match, so each hit consumes the projectile.
        DetruireProjectile();
    }


    private void ACtiverProjectileNormal()
    {
        // The normal hit applies both damage kinds, then plays the sound and spawns the impact
        // effect at the projectile's own position.
        scriptEnnemiGenerique.DegatsMagique(degatsMagiques, type);
        scriptEnnemiGenerique.DegatsPhysique(degatsPhysiques);

        CreerSon();

        var impact = "Effets/DarknessBlast";
        var impactGameObject = (GameObject)Resources.Load(impact, typeof(GameObject));
        Instantiate(impactGameObject, transform.position, Quaternion.identity);
    }

	private void ACtiverProjectileContagion()
    {
        // Only an uninfected target gets the visual and a configured ContagionCoup; later hits on
        // it only play the sound.
        if (!ennemiAToucher.GetComponent(typeof(ContagionCoup)))
        {
            var impactGameObject = (GameObject)Resources.Load("Effets/EffetEpidemie", typeof(GameObject));
            var instance = (GameObject)Instantiate(impactGameObject, ennemiAToucher.transform.position + new Vector3(0, tailleY + 2, 0), Quaternion.identity);
            instance.transform.parent = ennemiAToucher.transform;

            ennemiAToucher.AddComponent(typeof(ContagionCoup));
            var instanceScript = (ContagionCoup)ennemiAToucher.GetComponent(typeof(ContagionCoup));
            instanceScript.degatsParTics = contagionDegatsParTics;
            instanceScript.dureeEntreTics = contagionDureeEntreTics;
            instanceScript.nombreDeTics = contagionNombreDeTics;
            instanceScript.type = type;

            ((DureeDeVie)instance.GetComponent(typeof(DureeDeVie))).tempsAvantDeMourir = contagionNombreDeTics * contagionDureeEntreTics;

        }

        CreerSon();
    }

    private void ACtiverProjectileDesintegration()
    {
        // A roll of 0–100. With destructionPourcentageDestruction = 25, a roll of 40 falls back to
        // a normal hit and a roll of 10 disintegrates.
        var pourcentage = Random.value * 100;

        // Bosses and elementals always take a normal hit instead of being disintegrated.
        if (pourcentage > destructionPourcentageDestruction || ennemiAToucher.CompareTag(CONSTANTES.TAGBOSS) || ennemiAToucher.CompareTag(CONSTANTES.TAGELEMENTAIRE))
        {
            ACtiverProjectileNormal();
            return;
        }

        var impactGameObject = (GameObject)Resources.Load("Effets/EffetFaucheuse", typeof(GameObject));
        var instance = (GameObject)Instantiate(impactGameObject, ennemiAToucher.transform.position + new Vector3(0, tailleY + 2, 0), Quaternion.identity);

        // Calls Desintegre on the target's scripts; this branch applies no damage itself.
        ennemiAToucher.SendMessage("Desintegre");
    }

    private void ACtiverProjectileRicochet()
    {
        // A new RicochetCoup is added on every hit, without checking for an existing one, and
        // starts at bounce index 1 before Ricoche launches the chain.
        var ricochetCoup = (RicochetCoup)ennemiAToucher.AddComponent(typeof(RicochetCoup));

        ricochetCoup.degatMin = ricochetDegatsMinMagique;
        ricochetCoup.degatMax = ricochetDegatsMaxMagique;
        ricochetCoup.indiceRicochet = 1;
        ricochetCoup.pourcentageAttenuation = ricochetPourcentageAttenuation;
        ricochetCoup.nombreRicochetsMax = ricochetNombreRicochetsMax;
        ricochetCoup.portee = ricochetPortee;
        ricochetCoup.listeTagsEnnemisIgnores = ricochetListeTagsEnnemisIgnores;
        ricochetCoup.tempsAvantRicochage = ricochetTempsAvantRicochage;
        ricochetCoup.tempsDuRicochet = ricochetTempsDuRicochet;

        ricochetCoup.Ricoche();

        CreerSon();

    }

    private void ACtiverProjectileSlow()
    {
        // The slow does not stack: while a FletrissementCoup is present, a hit applies nothing and
        // plays no sound.
        if (!ennemiAToucher.GetComponent(typeof(FletrissementCoup)))
        {
            var impact = "Effets/EffetFamine";
            var impactGameObject = (GameObject)Resources.Load(impact, typeof(GameObject));
            var impactInstance = (GameObject)Instantiate(impactGameObject, ennemiAToucher.transform.position + new Vector3(0, 0, 0), Quaternion.identity);

            var nouveauFletrissementCoup = (FletrissementCoup)ennemiAToucher.AddComponent(typeof(FletrissementCoup));
            nouveauFletrissementCoup.dureeRalentissement = fletrissementDureeRalentissement;

            // Multiplies the target's Vitesse by 1 − p/100 for the slow duration.
            scriptEnnemiGenerique.ModifCaracs("Vitesse", "mult", 1 - (fletrissementPourcentageRalentissement / 100), fletrissementDureeRalentissement);

            var impact2 = "Effets/EffetRalentissement";
            var impact2GameObject = (GameObject)Resources.Load(impact2, typeof(GameObject));
            // Unlike the famine effect, this visual is parented to the target and lives exactly as
            // long as the slow.
            var impact2Instance = (GameObject)Instantiate(impact2GameObject, ennemiAToucher.transform.position + new Vector3(0, tailleY + 2, 0), Quaternion.identity);

            impact2Instance.transform.parent = ennemiAToucher.transform;

            ((DureeDeVie)impact2Instance.GetComponent(typeof(DureeDeVie))).tempsAvantDeMourir = fletrissementDureeRalentissement;

            CreerSon();
        }

    }

    private void ActionProjectileMirage()
    {
        // The target is pushed back one waypoint index, never below 0, and only while it carries
        // no MirageCoup.
        if (!ennemiAToucher.GetComponent(typeof(MirageCoup)))
        {

            var nouveauMirageCoup = (MirageCoup)ennemiAToucher.AddComponent(typeof(MirageCoup));

            if (scriptEnnemiGenerique.currentWaypoint > 0)
            {
                scriptEnnemiGenerique.currentWaypoint = scriptEnnemiGenerique.currentWaypoint - 1;
            }

            CreerSon();
        }
    }

    private void ActionProjectileStickyBomb()
    {
        // A bomb component is added on every hit, with no existence check. It copies the physical
        // and nexus damage ranges, delay, blast radius, ignored tags and explosion prefab.
        var nouveauStickyBombCoup = (StickyBombCoup)ennemiAToucher.AddComponent(typeof(StickyBombCoup));

        nouveauStickyBombCoup.degatsMin = stickyBombDegatsMinPhysique;
        nouveauStickyBombCoup.degatsMax = stickyBombDegatsMaxPhysique;

        nouveauStickyBombCoup.degatsMinNexus = stickyBombDegatsMinNexus;
        nouveauStickyBombCoup.degatsMaxNexus = stickyBombDegatsMaxNexus;

        nouveauStickyBombCoup.type = type;
        nouveauStickyBombCoup.tempsAvantBoom = stickyBombTempsAvantBoom;
        nouveauStickyBombCoup.distanceDeLOndeDeChoc = stickyBombDistanceDeLOndeDeChoc;
        nouveauStickyBombCoup.listeTagsEnnemisIgnores = stickyBombListeTagsEnnemisIgnores;

        nouveauStickyBombCoup.explosion = stickyBombExplosion;
        CreerSon();
    }

    private void ActionProjectileStickyDot()
    {
        // Every hit adds another parasite visual and another StickyDotCoup. The visual's lifetime
        // is iterations × delay, e.g. 4 × 0.5 s = 2 s.
        var impactGameObject = (GameObject)Resources.Load("Effets/EffetParasite", typeof(GameObject));
        var instance = (GameObject)Instantiate(impactGameObject, ennemiAToucher.transform.position + new Vector3(0, tailleY + 2, 0), Quaternion.identity);
        instance.transform.parent = ennemiAToucher.transform;

        var nouveauScript = (StickyDotCoup)ennemiAToucher.AddComponent(typeof(StickyDotCoup));

        nouveauScript.type = type;

        nouveauScript.porteeFilage = stickyDotPorteeFilage;
        nouveauScript.degatsMin = stickyDotDegatsMin;
        nouveauScript.degatsMax = stickyDotDegatsMax;
        nouveauScript.nombreDIterations = stickyDotNombreDIterations;
        nouveauScript.dureeEntreIterations = stickyDotDureeEntreIterations;
        nouveauScript.listeTagsEnnemisIgnores = stickyDotListeTagsEnnemisIgnores;

        ((DureeDeVie)instance.GetComponent(typeof(DureeDeVie))).tempsAvantDeMourir = stickyDotNombreDIterations * stickyDotDureeEntreIterations;

        CreerSon();

    }

    private void ActionProjectileTorture()
    {
        // Immediate direct damage, rounded: with a range of 10–20, a roll of 14.6 deals 15.
        scriptEnnemiGenerique.DegatsDirect(Mathf.Round(Random.Range(tortureDegatsMin, tortureDegatsMax)));

        var impact = "Effets/EffetTorture";
        var impactGameObject = (GameObject)Resources.Load(impact, typeof(GameObject));
        var instance = (GameObject)Instantiate(impactGameObject, ennemiAToucher.transform.position + new Vector3(0, tailleY + 2, 0), Quaternion.identity);

        var impact2 = "Effets/EffetTorture2";
        var impact2GameObject = (GameObject)Resources.Load(impact2, typeof(GameObject));
        var impact2Instance = (GameObject)Instantiate(impact2GameObject, ennemiAToucher.transform.position + new Vector3(0, 0, 0), Quaternion.identity);

        // Only the first torture visual follows the target; the second stays at the hit position.
        instance.transform.parent = ennemiAToucher.transform;

        var nouveauTortureTourCoup = (TortureTourCoup)ennemiAToucher.AddComponent(typeof(TortureTourCoup));

        nouveauTortureTourCoup.dureeEntreLesStacks = tortureDureeEntreLesStacks;
        nouveauTortureTourCoup.tortureDefinitive = tortureDefinitive;
        nouveauTortureTourCoup.gainDInfamiePourcentageStack = tortureGainDInfamiePourcentageStack;
        nouveauTortureTourCoup.perteVitessePourcentageStack = torturePerteVitessePourcentageStack;
        nouveauTortureTourCoup.perteResStack = torturePerteResStack;
        nouveauTortureTourCoup.perteRegenPourcentageStack = torturePerteRegenPourcentageStack;
        nouveauTortureTourCoup.perteArmureStack = torturePerteArmureStack;
        nouveauTortureTourCoup.nombreDeStacks = tortureNombreDeStacks;

        var ennemiTransform = scriptEnnemiGenerique.gameObject.transform;
        // Each torture hit shrinks the target by scaleFactor on all three axes.
        ennemiTransform.localScale = new Vector3(ennemiTransform.localScale.x / scaleFactor, ennemiTransform.localScale.y / scaleFactor, ennemiTransform.localScale.z / scaleFactor);

        CreerSon();
    }

    private void DetruireProjectile()
    {
        Destroy(gameObject);
    }

    private void CalculPositionEnnemiAToucher()
    {
        // Aims at mid-height: with tailleY 4, the aim point is 2 above the pivot.
        ennemiAToucherPosition = ennemiAToucher.transform.position + new Vector3(0, tailleY / 2, 0);
    }

    private float CalculTailleY(GameObject objet)
    {
        // Returns 0 when there is no skinned mesh or shared mesh, so aiming falls to the pivot and
        // effects sit 2 above it.
        var maSkinnedMesh = (SkinnedMeshRenderer)objet.GetComponentInChildren(typeof(SkinnedMeshRenderer));
        if (!maSkinnedMesh)
        {
            return 0;
        }

        var mySharedMesh = maSkinnedMesh.sharedMesh;
        if (!mySharedMesh)
        {
            return 0;
        }
        var mesh = mySharedMesh.bounds.size;

        // Only the object's own localScale is used, not the scale of its parents. A mesh height of
        // 2 with scale.y 1.5 gives 3.
        var size = objet.transform.localScale;

        var nom = ((EnnemiGenerique)ennemiAToucher.GetComponent(typeof(EnnemiGenerique))).nom;



        // These two enemy names get half height, so 3 becomes 1.5. The name is read from the
        // target's EnnemiGenerique.
        if (nom == "SalamandreBrune" || nom == "SalamandreVerte")
        {
            return mesh.y * size.y / 2;
        }
        return mesh.y * size.y;

    }

    private void CreerSon()
    {

        // Skipped entirely without a clip. The sound plays on a separate instantiated object, so
        // it keeps playing after the projectile is destroyed.
        if (audioImpact)
        {
            var instance = (GameObject)Instantiate(objetAudio, this.gameObject.transform.position, Quaternion.identity);
            ((JouerSon)instance.GetComponent(typeof(JouerSon))).son = audioImpact;
            ((JouerSon)instance.GetComponent(typeof(JouerSon))).Jouer();
        }

    }

}
