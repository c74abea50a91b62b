// Stand-in for Unity's physics step: rigidbodies move by their velocity each fixed step (no gravity: the generic
// battle layout has no ground to stand on), and colliders give OnTriggerEnter/Stay/Exit as Unity does: a pair
// counts when one of the two is a trigger and one of them has a rigidbody; spheres, boxes and capsules are
// compared as spheres and world boxes. Also the CapsuleCollider, taken as its bounding box.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class CapsuleCollider : Collider
	{
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		public Vector3 center { get; set; }
		internal override float Intersection(Ray r) => Physique.Boite(this).Intersection(r);
	}

	internal static class Physique
	{
		/// The pairs that overlapped at the last step (the collider of lower id first).
		static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		/// A world box (min, max), for boxes and capsules.
		internal struct Aabb
		{
			internal Vector3 min, max;
			internal float Intersection(Ray r)
			{
				float tmin = 0f, tmax = float.PositiveInfinity;
				float[] o = { r.origin.x, r.origin.y, r.origin.z }, d = { r.direction.x, r.direction.y, r.direction.z };
				float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
				for (int i = 0; i < 3; i++)
				{
					if (Math.Abs(d[i]) < 1e-8f) { if (o[i] < lo[i] || o[i] > hi[i]) return -1f; continue; }
					float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
					tmin = Math.Max(tmin, Math.Min(t1, t2));
					tmax = Math.Min(tmax, Math.Max(t1, t2));
				}
				return tmax < tmin ? -1f : tmin;
			}
		}

		/// The world box around the collider's eight local corners.
		internal static Aabb Boite(Collider c)
		{
			Vector3 centre, taille;
			switch (c)
			{
				case BoxCollider b: centre = b.center; taille = b.size; break;
				case CapsuleCollider k: centre = k.center; taille = new Vector3(2f * k.radius, Math.Max(k.height, 2f * k.radius), 2f * k.radius); break;
				case SphereCollider s: centre = s.center; taille = Vector3.one * (2f * s.radius); break;
				default: centre = Vector3.zero; taille = Vector3.zero; break;
			}
			var a = new Aabb { min = Vector3.one * float.PositiveInfinity, max = Vector3.one * float.NegativeInfinity };
			for (int i = 0; i < 8; i++)
			{
				Vector3 coin = c.transform.TransformPoint(centre + Vector3.Scale(taille * 0.5f, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1)));
				a.min = new Vector3(Math.Min(a.min.x, coin.x), Math.Min(a.min.y, coin.y), Math.Min(a.min.z, coin.z));
				a.max = new Vector3(Math.Max(a.max.x, coin.x), Math.Max(a.max.y, coin.y), Math.Max(a.max.z, coin.z));
			}
			return a;
		}

		static bool Chevauchent(Collider a, Collider b)
		{
			if (a is SphereCollider sa && b is SphereCollider sb)
				return Vector3.Distance(Centre(sa), Centre(sb)) <= Rayon(sa) + Rayon(sb);
			if (b is SphereCollider) (a, b) = (b, a);
			Aabb boite = Boite(b);
			if (a is SphereCollider s)
			{
				Vector3 c = Centre(s);
				Vector3 p = new Vector3(Math.Clamp(c.x, boite.min.x, boite.max.x), Math.Clamp(c.y, boite.min.y, boite.max.y), Math.Clamp(c.z, boite.min.z, boite.max.z));
				return Vector3.Distance(c, p) <= Rayon(s);
			}
			Aabb autre = Boite(a);
			return autre.min.x <= boite.max.x && autre.max.x >= boite.min.x && autre.min.y <= boite.max.y && autre.max.y >= boite.min.y
				&& autre.min.z <= boite.max.z && autre.max.z >= boite.min.z;
		}
		static Vector3 Centre(SphereCollider s) => s.transform.TransformPoint(s.center);
		static float Rayon(SphereCollider s)
		{
			Vector3 e = s.transform.lossyScale;
			return s.radius * Math.Max(Math.Abs(e.x), Math.Max(Math.Abs(e.y), Math.Abs(e.z)));
		}

		/// A collider takes part once its object is active and every enabled script on it has started
		/// (an object made during this step joins the next one, as its Start comes first).
		static bool Present(Collider c) => Vivant(c) && c.go.composants.OfType<MonoBehaviour>().All(mb => !mb.actif || mb.demarre);
		static bool Vivant(Collider c) => !c.detruit && c.enabled && !c.go.detruit && c.go.activeInHierarchy;

		/// One fixed step: move the bodies, then send the trigger messages of the pairs that begin, go on or end.
		internal static void Etape()
		{
			foreach (GameObject g in Hote.objets.ToArray())
			{
				if (g.detruit || !g.activeInHierarchy) continue;
				Rigidbody rb = g.GetComponent<Rigidbody>();
				if (rb != null && rb.velocity != Vector3.zero) g.tr.position += rb.velocity * (float)Time.pas;
			}
			Collider[] colliders = Hote.objets.Where(g => !g.detruit && g.activeInHierarchy)
				.SelectMany(g => g.composants.OfType<Collider>()).Where(Present).ToArray();
			var maintenant = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if (!(a.isTrigger || b.isTrigger) || (ra == null && rb == null) || (ra != null && ra == rb) || !Chevauchent(a, b)) continue;
					var paire = a.id < b.id ? (a, b) : (b, a);
					maintenant.Add(paire);
					Envoyer(paire, contacts.Contains(paire) ? "OnTriggerStay" : "OnTriggerEnter");
				}
			foreach (var paire in contacts)
			{
				if (maintenant.Contains(paire)) continue;
				if (Present(paire.Item1) && Present(paire.Item2)) Envoyer(paire, "OnTriggerExit");
				// a script just added to one side has not started yet: the pair waits, with no exit and no new enter
				else if (Vivant(paire.Item1) && Vivant(paire.Item2)) maintenant.Add(paire);
			}
			contacts.Clear();
			contacts.UnionWith(maintenant);
		}

		/// To the scripts of each collider's object (and of its rigidbody's object), disabled ones too, as Unity does.
		static void Envoyer((Collider a, Collider b) paire, string message)
		{
			Recevoir(paire.a, paire.b, message);
			if (!paire.a.detruit && !paire.b.detruit) Recevoir(paire.b, paire.a, message);
		}
		static void Recevoir(Collider soi, Collider autre, string message)
		{
			var objets = new List<GameObject> { soi.go };
			Rigidbody rb = soi.attachedRigidbody;
			if (rb != null && rb.go != soi.go) objets.Add(rb.go);
			foreach (GameObject g in objets)
				foreach (MonoBehaviour mb in g.composants.OfType<MonoBehaviour>().ToArray())
				{
					var m = Messages.Methode(mb.GetType(), message, 1);
					if (m != null && !mb.detruit && mb.demarre) Messages.Appeler(mb, m, new object[] { autre });
				}
		}
	}
}
