/*
 * Scrolls the strategy camera each frame when the mouse is near a screen edge or a direction key
 * is held. Start caches the main camera and builds two fixed step vectors from the camera's pitch.
 * LateUpdate then casts a ray through the midpoint of each screen edge against the LimiteTerrain
 * layer. It moves toward an edge only while that edge's ray still hits the layer, which keeps the
 * view over the terrain limits.
 */
using System;
using UnityEngine;

[Serializable]
public class BougerCamera : MonoBehaviour
{
	private Camera cameraABouger;

	public float vitesseCamera;

	public float bordure;

	private Vector3 vecteurDeDeplacementHorizontal;

	private Vector3 vecteurDeDeplacementVertical;

	private LayerMask maskEmplacement;

	private RaycastHit hit;

	private Ray ray;

	private float largeurEcran;

	private float hauteurEcran;

	private float angle;

	public BougerCamera()
	{
	}

	public virtual void Start()
	{
		cameraABouger = Camera.mainCamera;
		vitesseCamera = CONSTANTES.VITESSEMOUVEMENTCAMERA;
		bordure = CONSTANTES.BORDUREECRANSTRATEGIE;
		// Converts 90 minus the camera's x rotation into radians; a camera pitched at 60 degrees
		// gives (90-60)*PI/180, about 0.524.
		angle = ((90 - cameraABouger.transform.eulerAngles.x) * Mathf.PI) / 180;
		vecteurDeDeplacementHorizontal = new Vector3(vitesseCamera, 0f, 0f);
		// The vertical step moves along local Y and also along local Z by speed times tan(angle);
		// at a 60 degree pitch the Z part is about 0.577 times the speed.
		vecteurDeDeplacementVertical = new Vector3(0f, vitesseCamera, vitesseCamera * Mathf.Tan(angle));
		maskEmplacement = 1 << LayerMask.NameToLayer("LimiteTerrain");
	}

	public virtual void LateUpdate()
	{
		largeurEcran = Screen.width;
		hauteurEcran = Screen.height;
		// The ray goes through the middle of the left edge; if it misses the LimiteTerrain layer,
		// the camera cannot move left this frame.
		ray = cameraABouger.ScreenPointToRay(new Vector3(0f, Screen.height / 2, 0f));
		if (Physics.Raycast(ray, out hit, Mathf.Infinity, maskEmplacement))
		{
			// Uses x < bordure, not x <= bordure, so a bordure of 0 never triggers mouse scrolling
			// and only the keys work.
			if (Input.mousePosition.x < 0 + bordure || Input.GetKey(CONSTANTES.GAUCHE) || Input.GetKey(CONSTANTES.TOUCHEQ))
			{
				cameraABouger.transform.Translate(-vecteurDeDeplacementHorizontal);
			}
		}
		ray = cameraABouger.ScreenPointToRay(new Vector3(Screen.width / 2, 0f, 0f));
		if (Physics.Raycast(ray, out hit, Mathf.Infinity, maskEmplacement))
		{
			if (Input.mousePosition.y < 0 + bordure || Input.GetKey(CONSTANTES.BAS) || Input.GetKey(CONSTANTES.TOUCHES))
			{
				cameraABouger.transform.Translate(-vecteurDeDeplacementVertical);
			}
		}
		ray = cameraABouger.ScreenPointToRay(new Vector3(Screen.width, Screen.height / 2, 0f));
		if (Physics.Raycast(ray, out hit, Mathf.Infinity, maskEmplacement))
		{
			if (Input.mousePosition.x > largeurEcran - bordure || Input.GetKey(CONSTANTES.DROITE) || Input.GetKey(CONSTANTES.TOUCHED))
			{
				cameraABouger.transform.Translate(vecteurDeDeplacementHorizontal);
			}
		}
		ray = cameraABouger.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height, 0f));
		if (Physics.Raycast(ray, out hit, Mathf.Infinity, maskEmplacement))
		{
			if (Input.mousePosition.y > hauteurEcran - bordure || Input.GetKey(CONSTANTES.HAUT) || Input.GetKey(CONSTANTES.TOUCHEZ))
			{
				cameraABouger.transform.Translate(vecteurDeDeplacementVertical);
			}
		}
	}

	public virtual void Main()
	{
	}
}
