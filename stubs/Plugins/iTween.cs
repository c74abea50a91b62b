// Stands in for the iTween tweening plug-in: Hash, ShakePosition and ValueTo as a component added to the
// target that works each frame. Keys supported (case-insensitive): from, to, time, delay, easetype (linear),
// looptype (pingpong), onupdate, onupdatetarget, oncomplete, oncompletetarget, amount, x, y, z, ignoretimescale.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	static readonly List<iTween> secousses = new List<iTween>();

	Hashtable args;
	bool secousse;
	bool lance;
	float ecoule;
	float dernierTemps;
	Vector3 origine;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(args.Length / 2, StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	// Shakes the object's position randomly by amount (or x, y, z), less and less over time, then puts it back.
	// While a shake runs on the object, a new one is dropped (iTween's conflict check for equal arguments).
	public static void ShakePosition(GameObject target, Hashtable args)
	{
		secousses.RemoveAll(s => !s);
		if (secousses.Exists(s => s.gameObject == target)) return;
		iTween tween = Lancer(target, args);
		tween.secousse = true;
		secousses.Add(tween);
	}

	// Moves a float from "from" to "to" over time, sending onupdate(value) each frame and oncomplete at the end.
	public static void ValueTo(GameObject target, Hashtable args)
	{
		Lancer(target, args);
	}

	static iTween Lancer(GameObject target, Hashtable args)
	{
		iTween tween = (iTween)target.AddComponent(typeof(iTween));
		tween.args = args;
		return tween;
	}

	public void Update()
	{
		float maintenant = Time.realtimeSinceStartup;
		float dt = !lance ? 0f : (Booleen("ignoretimescale") ? maintenant - dernierTemps : Time.deltaTime);
		dernierTemps = maintenant;
		if (!lance)
		{
			lance = true;
			origine = transform.position;
		}
		ecoule += dt;
		float delai = Nombre("delay", 0f);
		if (ecoule < delai) return;
		float duree = Nombre("time", 1f);
		float t = duree > 0f ? (ecoule - delai) / duree : 1f;
		bool pingPong = string.Equals(args["looptype"] as string, "pingpong", StringComparison.OrdinalIgnoreCase);
		if (secousse)
		{
			if (t >= 1f)
			{
				transform.position = origine;
				Finir();
				return;
			}
			Vector3 ampleur = args.ContainsKey("amount") ? (Vector3)args["amount"] : new Vector3(Nombre("x", 0f), Nombre("y", 0f), Nombre("z", 0f));
			float reste = 1f - t;
			transform.position = origine + new Vector3(UnityEngine.Random.Range(-ampleur.x, ampleur.x) * reste,
				UnityEngine.Random.Range(-ampleur.y, ampleur.y) * reste, UnityEngine.Random.Range(-ampleur.z, ampleur.z) * reste);
			return;
		}
		float p = pingPong ? 1f - Math.Abs(t % 2f - 1f) : Math.Min(t, 1f);
		float de = Nombre("from", 0f);
		float valeur = de + (Nombre("to", 0f) - de) * p;
		if (args["onupdate"] is string miseAJour)
			Cible("onupdatetarget").SendMessage(miseAJour, valeur);
		if (t >= 1f && !pingPong) Finir();
	}

	void Finir()
	{
		if (args["oncomplete"] is string fin)
		{
			if (args.ContainsKey("oncompleteparams")) Cible("oncompletetarget").SendMessage(fin, args["oncompleteparams"]);
			else Cible("oncompletetarget").SendMessage(fin);
		}
		secousses.Remove(this);
		Destroy(this);
	}

	GameObject Cible(string cle)
	{
		GameObject cible = args[cle] as GameObject;
		return cible ? cible : gameObject;
	}

	float Nombre(string cle, float defaut)
	{
		return args[cle] == null ? defaut : Convert.ToSingle(args[cle]);
	}

	bool Booleen(string cle)
	{
		return args[cle] is bool b && b;
	}
}
