// Stand-in for Unity's Transform: the hierarchy, local and world position / rotation / scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> enfants = new List<Transform>();
		Transform pere;
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		internal Transform() { }

		public Transform parent
		{
			get => pere;
			set
			{
				// Unity keeps the world position, rotation and scale when the parent changes.
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				DefinirParent(value);
				position = p;
				rotation = r;
				Vector3 ps = pere != null ? pere.lossyScale : Vector3.one;
				localScale = new Vector3(Div(s.x, ps.x), Div(s.y, ps.y), Div(s.z, ps.z));
			}
		}
		internal void DefinirParent(Transform p)
		{
			for (Transform t = p; t != null; t = t.pere) if (t == this) return;
			pere?.enfants.Remove(this);
			pere = p;
			p?.enfants.Add(this);
		}
		internal Transform racine { get { Transform t = this; while (t.pere != null) t = t.pere; return t; } }
		static float Div(float a, float b) => b == 0f ? 0f : a / b;

		/// <summary>
		/// Scale multiplies axis by axis and ignores the rotations between levels, so a rotated
		/// child under a parent with non-uniform scale gets no skew here, and TransformPoint
		/// differs from Unity, which applies the full matrix of the hierarchy.
		/// </summary>
		internal Vector3 lossyScale => pere == null ? localScale : Vector3.Scale(pere.lossyScale, localScale);

		public Vector3 position
		{
			get => pere == null ? localPosition : pere.TransformPoint(localPosition);
			set => localPosition = pere == null ? value : pere.InverseTransformPoint(value);
		}
		public Quaternion rotation
		{
			get => pere == null ? localRotation : Quaternion.Mul(pere.rotation, localRotation);
			// Unity keeps rotations normalised, whatever quaternion it is given.
			set => localRotation = pere == null ? value.Normaliser() : Quaternion.Mul(Quaternion.Inverse(pere.rotation), value.Normaliser());
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		internal Vector3 forward => Quaternion.Mul(rotation, Vector3.forward);

		internal Vector3 TransformPoint(Vector3 p) => position + Quaternion.Mul(rotation, Vector3.Scale(lossyScale, p));
		internal Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Mul(Quaternion.Inverse(rotation), p - position), s = lossyScale;
			return new Vector3(Div(l.x, s.x), Div(l.y, s.y), Div(l.z, s.z));
		}
		internal Vector3 TransformDirection(Vector3 d) => Quaternion.Mul(rotation, d);

		public void Translate(Vector3 translation) => Translate(translation, Space.Self);
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z), Space.Self);
		public void Translate(Vector3 translation, Space relativeTo) =>
			position += relativeTo == Space.World ? translation : TransformDirection(translation);
		public void Rotate(Vector3 eulerAngles) => localRotation = Quaternion.Mul(localRotation, Quaternion.Euler(eulerAngles));
		public void LookAt(Transform target) => LookAt(target.position);
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.SqrMag() > 1e-10f) rotation = Quaternion.LookRotation(d, Vector3.up);
		}

		/// A child by name or by path "a/b" (inactive children included).
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string morceau in name.Split('/'))
			{
				Transform suivant = null;
				foreach (Transform e in t.enfants) if (e.go.nom == morceau) { suivant = e; break; }
				if (suivant == null) return null;
				t = suivant;
			}
			return t;
		}
		public Transform FindChild(string name) => Find(name);
		public IEnumerator GetEnumerator() => enfants.ToArray().GetEnumerator();

		/// This transform, then its descendants depth first.
		internal IEnumerable<Transform> Descendants()
		{
			yield return this;
			foreach (Transform e in enfants.ToArray())
				foreach (Transform d in e.Descendants()) yield return d;
		}
	}
}
