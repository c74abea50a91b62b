// La porte d'entree du jeu hors de Unity : elle tient le role du lecteur de Unity.
// Argument : la variante du build (TableDesScenes.Variantes), le jeu complet sans argument.
// Demarre a la scene d'index 0, puis lit les commandes (voir Partie.Aide) une par ligne sur l'entree standard ;
// s'arrete a la fin de l'entree ou quand le jeu appelle Application.Quit.
using System;

public static class Demarrage
{
	public static int Main(string[] args)
	{
		if (args.Length > 0) TableDesScenes.variante = args[0];
		if (Array.IndexOf(TableDesScenes.Variantes, TableDesScenes.variante) < 0)
		{
			Console.Error.WriteLine("variante du build : " + string.Join(" | ", TableDesScenes.Variantes) + " (jeuComplet sans argument)");
			return 1;
		}
		var partie = new Partie();
		bool fichier = Console.IsInputRedirected;
		if (!fichier) Console.WriteLine(Partie.Aide);
		Console.Write(partie.Demarrer());
		string ligne;
		while (!partie.Finie && (ligne = Console.ReadLine()) != null)
		{
			if (fichier && ligne.Trim().Length > 0) Console.WriteLine("> " + ligne.Trim());
			Console.Write(partie.Executer(ligne));
		}
		string reste = partie.Journal();
		if (reste.Length > 0) Console.Write("journal :\n" + reste);
		if (partie.Finie) Console.WriteLine("fin du jeu (Application.Quit)");
		return 0;
	}
}
