/*
 * Smoke aura that, every 0.1 s, raises the chance stat of units within distanceFumigene, except
 * those with ignored tags. Each raise is passed dureeBonus, the same 0.1 s, as its duration, so
 * the boost is renewed on every tick for as long as a unit stays in range.
 */
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class Fumigene : MonoBehaviour
{
	public  float distanceFumigene;
	public  float bonusChance;
	private  float dureeBonus;
	private  float prochainLancement;
	private  EnnemiGenerique scriptUniteACibler;
	private  float chanceMax;
	public  string[] listeTagsEnnemisIgnores;
	public Fumigene()
	{
	}

	public virtual void Start()
	{
		dureeBonus = 0.1f;
		prochainLancement = 0;
		chanceMax = CONSTANTES.CHANCEMAX;
	}

	public virtual void Update()
	{
		if ( !(Time.fixedTime <= prochainLancement) )
		{
			prochainLancement = Time.fixedTime + dureeBonus;
			TraiterLesCibles();
		}
	}

	private void TraiterLesCibles()
	{
	GameObject[] monstres;
	GameObject[] elementaires;
	GameObject[] humanoides;
	GameObject[] ciblesATraiter;
		monstres = GameObject.FindGameObjectsWithTag(CONSTANTES.TAGMONSTRE);
		elementaires = GameObject.FindGameObjectsWithTag(CONSTANTES.TAGELEMENTAIRE);
		humanoides = GameObject.FindGameObjectsWithTag(CONSTANTES.TAGHUMANOIDE);
		ciblesATraiter = null;
		///recupere les ennemis a portee
		ciblesATraiter = LesListesTransScripts.CalculCiblesAPorteeGO(gameObject, distanceFumigene, listeTagsEnnemisIgnores);
		if ( ciblesATraiter != null )
		{
			foreach ( GameObject ua in ciblesATraiter )
			{
				// Skips entries destroyed since the list was built.
				if ( ua  )
				{
					scriptUniteACibler =(EnnemiGenerique) ua.GetComponent(typeof(EnnemiGenerique));
					// Caps the result at chanceMax: with chanceMax 50, bonusChance 10 and chance
					// 45, only 5 is added.
					if ( !(scriptUniteACibler.chance >= chanceMax - bonusChance) )
					{
						scriptUniteACibler.ModifCaracs("Chance", "add", bonusChance, dureeBonus);
					}
					else
					{
						scriptUniteACibler.ModifCaracs("Chance", "add", chanceMax - scriptUniteACibler.chance, dureeBonus);
					}
				}
			}
		}
	}
}
