// Stands in for the IMGUI drop-down helper (ComboBox) used by the options screen: a button showing the
// current item; a click opens the list below it as buttons; clicking an item selects it and closes the list.
// One list is open at a time. List returns the selected index, kept by the instance across frames.
using UnityEngine;

public class ComboBox
{
	static ComboBox ouverte;
	int indexChoisi;

	public int List(Rect rect, string buttonText, GUIContent[] listContent, GUIStyle listStyle)
	{
		if (GUI.Button(rect, buttonText))
			ouverte = ouverte == this ? null : this;
		if (ouverte == this)
		{
			for (int i = 0; i < listContent.Length; i++)
			{
				Rect ligne = new Rect(rect.x, rect.y + rect.height * (i + 1), rect.width, rect.height);
				if (GUI.Button(ligne, listContent[i], listStyle))
				{
					indexChoisi = i;
					ouverte = null;
					break;
				}
			}
		}
		return indexChoisi;
	}
}
