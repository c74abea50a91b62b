// L'interprete des commandes du joueur : le role du lecteur de Unity (souris, clavier, temps qui passe, ecran).
// La console et les tests passent par lui : Demarrer(), puis Executer(ligne) rend le texte a afficher.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public class Partie
{
	public const string Aide = "commandes : souris x y | clic x y | clic <texte> | clicdroit x y | clicdroit <texte> | appuyer x y | relacher x y | touche <nom> | "
		+ "taper <texte> | attendre <secondes> | ecran | charger <scene> | quitter | # commentaire";
	int journalLu;
	readonly StringBuilder sortie = new StringBuilder(); // les scenes chargees pendant la commande

	/// Vrai une fois Application.Quit appele.
	public bool Finie => Hote.quitter;

	/// Moteur remis a zero, table des scenes branchee, scene d'index 0 chargee et premiere image jouee.
	public string Demarrer()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Hote.Reinitialiser();
		journalLu = 0;
		TableDesScenes.Installer();
		Application.LoadLevel(0);
		Images(1);
		return Sortie("");
	}

	/// Une commande ; rend ce qu'elle affiche (rien pour la plupart).
	public string Executer(string ligne) => Sortie(Commande(ligne));

	string Sortie(string texte)
	{
		string s = sortie + texte;
		sortie.Clear();
		return s;
	}

	string Commande(string ligne)
	{
		ligne = (ligne ?? "").Trim();
		if (ligne.Length == 0 || ligne.StartsWith("#")) return "";
		int espace = ligne.IndexOf(' ');
		string cmd = (espace < 0 ? ligne : ligne.Substring(0, espace)).ToLowerInvariant(), reste = espace < 0 ? "" : ligne.Substring(espace + 1).Trim();
		if (Finie) return "le jeu est termine\n";
		try
		{
			switch (cmd)
			{
				case "souris":
					if (!Point(reste, out float sx, out float sy)) return "souris x y\n";
					Input.BougerSouris(sx, sy);
					Images(2); // the hover shows in the frame after the one that saw the mouse
					return "";
				case "clic":
				case "clicdroit":
					if (!Point(reste, out float x, out float y) && !Controle(reste, out x, out y)) return "rien a cliquer : " + reste + "\n";
					Input.BougerSouris(x, y);
					Images(2); // the mouse reaches the spot before the button goes down, as a player's does
					Input.Cliquer(cmd == "clic" ? 0 : 1);
					Images(2);
					return $"{cmd} en {F(x)},{F(y)}\n";
				case "appuyer":
				case "relacher":
					if (!Point(reste, out float ax, out float ay) && !Controle(reste, out ax, out ay)) return "rien a cliquer : " + reste + "\n";
					Input.BougerSouris(ax, ay);
					if (cmd == "appuyer") Input.AppuyerBouton(0); else Input.RelacherBouton(0);
					Images(2);
					return "";
				case "touche":
					KeyCode k = Input.CleParNom(reste);
					if (k == KeyCode.None) return "touche inconnue : " + reste + "\n";
					Input.AppuyerTouche(k);
					Images(2);
					return "";
				case "taper":
					Input.Taper(reste);
					Images(2);
					return "";
				case "attendre":
					if (!float.TryParse(reste, NumberStyles.Float, CultureInfo.InvariantCulture, out float s)) return "attendre <secondes>\n";
					Images(Math.Max(1, (int)Math.Round(s / Time.pas)));
					return "";
				case "ecran":
					return Ecran();
				case "charger":
					Application.LoadLevel(reste);
					Images(1);
					return "";
				case "quitter":
					Application.Quit();
					return "";
			}
			return "commande inconnue : " + cmd + "\n" + Aide + "\n";
		}
		catch (Exception e) { return "erreur : " + e + "\n"; }
	}

	/// Les lignes du journal du jeu pas encore montrees.
	public string Journal()
	{
		var sb = new StringBuilder();
		for (; journalLu < Hote.journal.Count; journalLu++) sb.Append("  ").Append(Hote.journal[journalLu].Replace("\n", "\n    ")).Append('\n');
		return sb.ToString();
	}

	/// n images de 0,02 s, puis celles qu'il faut pour finir les chargements de scene demandes.
	void Images(int n)
	{
		for (int i = 0; i < n && !Finie; i++) Image();
		for (int i = 0; i < 20 && !Finie && Hote.sceneDemandee != null; i++) Image();
	}

	void Image()
	{
		int avant = Hote.chargements;
		Hote.Image();
		if (Hote.chargements != avant) sortie.Append($"  -> scene \"{Application.loadedLevelName}\"\n");
	}

	string Ecran()
	{
		var sb = new StringBuilder();
		sb.Append($"=== scene \"{Application.loadedLevelName}\" (index {Application.loadedLevel}), temps {F(Time.time)} s, ecran {Screen.width}x{Screen.height}\n");
		sb.Append($"GUI ({GUIHote.Dernier.Count}) :\n");
		foreach (GUIHote.Trace t in GUIHote.Dernier)
			sb.Append($"  {t.Kind} [{F(t.Rect.x)},{F(t.Rect.y)} {F(t.Rect.width)}x{F(t.Rect.height)}]")
				.Append(string.IsNullOrEmpty(t.Texte) ? "" : $" \"{t.Texte}\"").Append(t.Texture == null ? "" : " image=" + t.Texture)
				.Append(string.IsNullOrEmpty(t.Tooltip) ? "" : " bulle=" + t.Tooltip).Append('\n');
		sb.Append("objets visibles :\n");
		Camera cam = Camera.main;
		if (cam != null)
			foreach (GameObject g in Hote.objets.Where(g => !g.detruit && g.activeInHierarchy))
			{
				Renderer r = g.GetComponent<Renderer>();
				if (r == null || !r.enabled) continue;
				Vector3 p = cam.WorldToScreenPoint(g.transform.position);
				if (p.z > 0f && p.x >= 0f && p.x <= Screen.width && p.y >= 0f && p.y <= Screen.height)
					sb.Append($"  {g.name} en {F(p.x)},{F(Screen.height - p.y)}\n");
			}
		sb.Append("journal :\n").Append(Journal());
		return sb.ToString();
	}

	/// Le centre du dernier controle dessine dont le texte, l'image ou la bulle est ce texte (casse ignoree a defaut).
	static bool Controle(string texte, out float x, out float y)
	{
		GUIHote.Trace t = GUIHote.Dernier.LastOrDefault(c => c.Texte == texte || c.Texture == texte || c.Tooltip == texte)
			?? GUIHote.Dernier.LastOrDefault(c => new[] { c.Texte, c.Texture, c.Tooltip }.Any(v => string.Equals(v, texte, StringComparison.OrdinalIgnoreCase)));
		x = t == null ? 0f : t.Rect.x + t.Rect.width / 2f;
		y = t == null ? 0f : t.Rect.y + t.Rect.height / 2f;
		return t != null;
	}

	static bool Point(string texte, out float x, out float y)
	{
		string[] p = texte.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		y = 0f;
		return float.TryParse(p.Length == 2 ? p[0] : "", NumberStyles.Float, CultureInfo.InvariantCulture, out x)
			&& float.TryParse(p[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y);
	}

	static string F(float v) => v.ToString("0.##", CultureInfo.InvariantCulture);
}
