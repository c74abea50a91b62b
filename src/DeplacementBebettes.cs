/*
 * Moves a rigidbody along a fixed list of waypoint positions, which are read once at Start. Update
 * turns the object toward the current waypoint and sets a horizontal velocity toward it. Within
 * 0.3 units on the ground plane, Update starts WaypointSuivant. That coroutine pauses, stops the
 * body and waits any per-waypoint delay. It then steps the index on, or sends it back to 0 after
 * the last waypoint, optionally moving the object back to its start position. On the first
 * waypoint, an object named "Orcara" plays a four-second animation and later loads the next level.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class DeplacementBebettes : MonoBehaviour
{
	public Transform[] waypoint;

	/// <summary>
	/// Copied from the transforms at Start, so moving a waypoint transform afterwards does not
	/// change the path.
	/// </summary>
	private Vector3[] waypointVecteur;

	public float vitesse;

	private int currentWaypoint;

	public bool repopAuDebut;

	private Vector3 positionDeBase;

	/// <summary>
	/// Written to the rigidbody at the end of every Update, even while paused, so the zero vector
	/// set by WaypointSuivant is what holds the body still.
	/// </summary>
	private object @velocity;

	private bool pause;

	public float[] tempsDePauses;

	/// <summary>
	/// Copy of vitesse taken at Start, used to restore the speed after the Orcara sequence sets it
	/// to zero.
	/// </summary>
	private float vitesseOrcara;

	public virtual void Start()
	{
		if (waypoint.Length == 0)
		{
			Destroy(this.gameObject.GetComponent(typeof(DeplacementBebettes)));
		}

		positionDeBase = this.transform.position;
		currentWaypoint = 0;
		waypointVecteur = new Vector3[waypoint.Length];
		for (int i = 0; i < waypoint.Length; i++)
		{
			ref Vector3 reference = ref waypointVecteur[i];
			reference = waypoint[i].position;
		}

		pause = false;
		vitesseOrcara = vitesse;
	}

	public virtual void Update()
	{
		if (currentWaypoint < waypointVecteur.Length && !pause)
		{
			Vector3 waypointCourant = waypointVecteur[currentWaypoint];
			Vector3 distance = waypointCourant - this.transform.position;
			// Flattening y keeps the movement and the arrival test on the ground plane, whatever
			// the height difference.
			distance.y = 0f;
			Quaternion lookRota = Quaternion.LookRotation(waypointCourant - this.transform.position);
			// Only the y and w components of the target rotation are kept, and the turn then eases
			// in at a rate of 8 per second.
			lookRota.x = 0f;
			lookRota.z = 0f;
			this.transform.rotation = Quaternion.Slerp(this.transform.rotation, lookRota, Time.deltaTime * 8f);
			@velocity = this.rigidbody.velocity;
			Vector2 distanceAuSol = new Vector2(distance.x, distance.z);
			float magnitude = distanceAuSol.magnitude;
			// Example: a remaining offset of (0.2, 0.1) has a magnitude of about 0.22, which is
			// below 0.3 and counts as arrival.
			if (!(magnitude >= 0.3f))
			{
				StartCoroutine(WaypointSuivant());
			}
			else
			{
				@velocity = distance.normalized * vitesse;
			}
		}

		this.rigidbody.velocity = (Vector3)@velocity;
	}

	private IEnumerator WaypointSuivant()
	{
		// Stops at once, so Update starts this coroutine only once per waypoint.
		pause = true;
		@velocity = new Vector3(0f, 0f, 0f);
		if (this.gameObject.name == "Orcara" && currentWaypoint == 0)
		{
			vitesse = 0f;
			this.animation.Play("ActionMedaillon");
			yield return new WaitForSeconds(4f);
			vitesse = vitesseOrcara;
			this.animation.Play("Marche");
			StartCoroutine(LancerBD2());
		}

		if (currentWaypoint < tempsDePauses.Length)
		{
			yield return new WaitForSeconds(tempsDePauses[currentWaypoint]);
		}

		// With three waypoints, index 2 plus 1 equals 3, so the path ends here instead of stepping
		// to index 3.
		if (currentWaypoint + 1 == waypoint.Length)
		{
			if (repopAuDebut)
			{
				RetourAuDebut();
			}
			else
			{
				currentWaypoint = 0;
			}
		}
		else
		{
			currentWaypoint++;
		}

		pause = false;
	}

	private void RetourAuDebut()
	{
		this.transform.position = positionDeBase;
		currentWaypoint = 0;
	}

	/// <summary>
	/// Polls every 0.2 seconds until no dialogue is shown, then loads the scene that follows the
	/// current one in build order.
	/// </summary>
	private IEnumerator LancerBD2()
	{
		while (Dialogue.EstDialogueAffiche())
		{
			yield return new WaitForSeconds(0.2f);
		}

		Application.LoadLevel(Application.loadedLevel + 1);
	}
}
