/*
 * Looks up translated strings by key from a text resource of "key:value" lines, loaded once into a
 * static dictionary on the first text call. Unknown keys and empty values come back as the key
 * itself.
 */
using UnityEngine;
using System.Collections.Generic;

namespace AssemblyCSharp
{
	public class Loc
	{
		static bool langFileLoaded;
		static Dictionary<string, string> items;
		static int selectedLangId; //индекс в массиве языков в этом классе, который выбрал игрок

		static System.IO.StringReader reader = null;

		public static void loadLangFile ()
		{
			string[] languages = new string[7];
			languages [0] = Application.systemLanguage.ToString ();
			languages [1] = "English";
			languages [2] = "Ukrainian";
			languages [3] = "German";
			languages [4] = "Spanish";
			languages [5] = "Portuguese";
			languages [6] = "Russian";
			
			items = new Dictionary<string, string> ();
			// 0 is also the value when nothing is saved. It means the system language, except that
			// German, Portuguese and Spanish systems are switched to slot 1, English, and that
			// choice is saved.
			selectedLangId = PlayerPrefs.GetInt ("selectedLangId1");
			if (selectedLangId == 0) {
				if (Application.systemLanguage.ToString () == "German"
				    || Application.systemLanguage.ToString () == "Portuguese"
				    || Application.systemLanguage.ToString () == "Spanish"
				    ) {
					selectedLangId = 1;
					PlayerPrefs.SetInt ("selectedLangId1", selectedLangId);
				}
			}
			string langName = languages [selectedLangId];
			
			TextAsset txtAsset = (TextAsset)Resources.Load (langName, typeof(TextAsset));
			if (txtAsset == null) {
				Debug.Log ("No translate for " + langName + ", loading default");
				txtAsset = (TextAsset)Resources.Load ("English", typeof(TextAsset)); //загружаем английский
			}

			reader = new System.IO.StringReader (txtAsset.text);
			string line;
			while ((line = reader.ReadLine ()) != null) {
				string[] parts = line.Split (':');
				// Only the text between the first and second colon is kept, and each '|' in it
				// becomes a line break. A line with no colon or a repeated key throws, leaving
				// langFileLoaded false so the next text call loads again.
				items.Add (parts [0], parts [1].Replace ('|', '\n'));
			}
			langFileLoaded = true;
		}

		//ищем строку перевода в словаре
		public static string text (string name)
		{
			if (!langFileLoaded) {
				loadLangFile ();
			}
			
			string text;
			items.TryGetValue (name, out text);
			
			if (text != null && text != string.Empty) {
				return text;
			}
			
			return name;
		}
	}
}
