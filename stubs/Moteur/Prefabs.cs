// Stand-in for Unity's prefab assets: a prefab is a plain text file `Resources/<path>.prefab`, read by
// Resources.Load(path[, typeof(GameObject)]) into an asset object (outside the scene) that Instantiate copies.
//
// Format, one statement a line ('#' starts a comment line; indentation is free):
//   tag <tag>                  the current object's tag
//   couche <layer name>        its layer (a name of the LayerMask table)
//   inactif                    the object starts inactive
//   position|rotation|echelle x y z   its local position, Euler angles, scale
//   +<Class>                   adds the component of that class (engine or project), or takes the one already there
//   <member> = <value>         sets a field or property of the last component added
//   enfant <name> ... fin      a child object (nested as deep as needed)
// The root object is named after the file. Values follow the member's type: numbers (invariant), vrai/faux,
// strings as written ("" for empty), enum names, "x y z" (Vector3), "r g b a" (Color), [a; b; c] for arrays and
// lists; a GameObject is another prefab by its Resources path, or ".<path>" an object inside this prefab (its
// component for component types); other assets (textures, sounds, clips...) load by Resources path.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Prefabs
	{
		const BindingFlags Membres = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		internal static GameObject Lire(string chemin, string texte)
		{
			var racine = new GameObject(chemin.Substring(chemin.LastIndexOf('/') + 1), true);
			var pile = new Stack<GameObject>();
			pile.Push(racine);
			Component dernier = null;
			var affectations = new List<(Component, string, string, int)>();
			string[] lignes = texte.Split('\n');
			for (int n = 0; n < lignes.Length; n++)
			{
				string ligne = lignes[n].Trim();
				if (ligne.Length == 0 || ligne.StartsWith("#")) continue;
				GameObject g = pile.Peek();
				int egal = ligne.IndexOf('=');
				string mot = ligne.Split(' ')[0], reste = ligne.Substring(mot.Length).Trim();
				if (ligne.StartsWith("+"))
				{
					Type t = Hote.TypeParNom(ligne.Substring(1).Trim()) ?? throw Erreur(chemin, n, "unknown component " + ligne);
					dernier = g.GetComponent(t) is Component c && c.GetType() == t ? c : g.AddComponent(t);
				}
				else if (egal > 0 && !new[] { "tag", "couche", "enfant" }.Contains(mot))
				{
					if (dernier == null) throw Erreur(chemin, n, "no component for " + ligne);
					affectations.Add((dernier, ligne.Substring(0, egal).Trim(), ligne.Substring(egal + 1).Trim(), n));
				}
				else switch (mot)
				{
					case "tag": g.tag = reste; break;
					case "couche":
						g.layer = LayerMask.NameToLayer(reste);
						if (g.layer < 0) throw Erreur(chemin, n, "unknown layer " + reste);
						break;
					case "inactif": g.actifSoi = false; break;
					case "position": g.tr.localPosition = (Vector3)Valeur(typeof(Vector3), reste, racine); break;
					case "rotation": g.tr.localRotation = Quaternion.Euler((Vector3)Valeur(typeof(Vector3), reste, racine)); break;
					case "echelle": g.tr.localScale = (Vector3)Valeur(typeof(Vector3), reste, racine); break;
					case "enfant":
						var enfant = new GameObject(reste, true);
						enfant.tr.DefinirParent(g.tr);
						pile.Push(enfant);
						dernier = null;
						break;
					case "fin":
						if (pile.Count == 1) throw Erreur(chemin, n, "fin without enfant");
						pile.Pop();
						dernier = null;
						break;
					default: throw Erreur(chemin, n, "cannot read " + ligne);
				}
			}
			// The values last, so that ".<path>" finds objects declared further down.
			foreach (var (c, nom, valeur, n) in affectations)
			{
				MemberInfo m = Membre(c.GetType(), nom) ?? throw Erreur(chemin, n, $"{c.GetType().Name} has no member {nom}");
				try
				{
					if (m is FieldInfo f) f.SetValue(c, Valeur(f.FieldType, valeur, racine));
					else ((PropertyInfo)m).SetValue(c, Valeur(((PropertyInfo)m).PropertyType, valeur, racine));
				}
				catch (Exception e) when (!(e is ArgumentException a && a.Message.StartsWith("Prefab"))) { throw Erreur(chemin, n, e.Message); }
			}
			return racine;
		}

		static Exception Erreur(string chemin, int ligne, string quoi) => new ArgumentException($"Prefab {chemin}.prefab, line {ligne + 1}: {quoi}");

		static MemberInfo Membre(Type t, string nom)
		{
			for (; t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(nom, Membres | BindingFlags.DeclaredOnly);
				if (f != null) return f;
				PropertyInfo p = t.GetProperty(nom, Membres | BindingFlags.DeclaredOnly);
				if (p != null && p.CanWrite) return p;
			}
			return null;
		}

		static object Valeur(Type t, string v, GameObject racine)
		{
			if (t == typeof(string)) return v.Length >= 2 && v.StartsWith("\"") && v.EndsWith("\"") ? v.Substring(1, v.Length - 2) : v;
			if (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
			{
				Type e = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
				if (!v.StartsWith("[") || !v.EndsWith("]")) throw new FormatException("a list is written [a; b; c]");
				string dedans = v.Substring(1, v.Length - 2).Trim();
				object[] elements = dedans.Length == 0 ? new object[0] : dedans.Split(';').Select(x => Valeur(e, x.Trim(), racine)).ToArray();
				if (t.IsArray)
				{
					Array a = Array.CreateInstance(e, elements.Length);
					for (int i = 0; i < elements.Length; i++) a.SetValue(elements[i], i);
					return a;
				}
				var l = (IList)Activator.CreateInstance(t);
				foreach (object x in elements) l.Add(x);
				return l;
			}
			if (t == typeof(bool)) return v == "vrai" || v == "true";
			if (t.IsEnum) return Enum.Parse(t, v);
			if (t.IsPrimitive) return Convert.ChangeType(double.Parse(v, CultureInfo.InvariantCulture), t, CultureInfo.InvariantCulture);
			float[] nombres() => v.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
			if (t == typeof(Vector3)) { float[] x = nombres(); return new Vector3(x[0], x[1], x[2]); }
			if (t == typeof(Color)) { float[] x = nombres(); return new Color(x[0], x[1], x[2], x.Length > 3 ? x[3] : 1f); }
			if (v.StartsWith("."))
			{
				Transform trouve = racine.tr.Find(v.Substring(1)) ?? throw new FormatException("no object " + v + " in the prefab");
				return t == typeof(GameObject) ? (object)trouve.go : trouve.go.GetComponent(t);
			}
			if (typeof(Object).IsAssignableFrom(t)) return Resources.Load(v, t);
			throw new FormatException("cannot read a " + t.Name);
		}
	}
}
