/*
 * Moves a marker object to whatever the mouse ray hits each frame. While the left button is held
 * over a hit, it spawns the selected prefab there at most once every 0.1 seconds. Space and the up
 * arrow step the selection forward, and the down arrow steps it back. The selection wraps around
 * the prefab array and its index is shown in a GUI text.
 */
using System;
using UnityEngine;

[Serializable]
public class Raycast : MonoBehaviour
{
	public GameObject moveThis;

	public RaycastHit hit;

	public GameObject[] createThis;

	public float cooldown;

	public float changeCooldown;

	public int selected;

	public GUIText writeThis;

	private float rndNr;

	public Raycast()
	{
	}

	public virtual void Start()
	{
		writeThis.text = selected.ToString();
	}

	public virtual void Update()
	{
		// Cooldowns count down only while positive, so they can end slightly below zero; any value
		// at or below zero means ready.
		if (!(cooldown <= 0))
		{
			cooldown = cooldown - Time.deltaTime;
		}
		if (!(changeCooldown <= 0))
		{
			changeCooldown = changeCooldown - Time.deltaTime;
		}
		Ray ray;
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(ray, out hit))
		{
			moveThis.transform.position = hit.point;
			if (Input.GetMouseButton(0) && !(cooldown > 0))
			{
				Instantiate(createThis[selected], moveThis.transform.position, moveThis.transform.rotation);
				cooldown = 0.1f;
			}
		}
		if (Input.GetKeyDown("space") && !(changeCooldown > 0))
		{
			selected++;
			if (selected > createThis.Length - 1)
			{
				selected = 0;
			}
			writeThis.text = selected.ToString();
			changeCooldown = 0.1f;
		}
		if (Input.GetKeyDown(KeyCode.UpArrow) && !(changeCooldown > 0))
		{
			selected++;
			if (selected > createThis.Length - 1)
			{
				selected = 0;
			}
			writeThis.text = selected.ToString();
			changeCooldown = 0.1f;
		}
		if (Input.GetKeyDown(KeyCode.DownArrow) && !(changeCooldown > 0))
		{
			selected--;
			if (selected < 0)
			{
				selected = createThis.Length - 1;
			}
			writeThis.text = selected.ToString();
			changeCooldown = 0.1f;
		}
	}

	public virtual void Main()
	{
	}
}
