/*
 * Loads the localized text resource once and returns strings by id in the language chosen by
 * Game.Lang. Lang returns the language name that other code uses in resource paths.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Xml;

public class MultiLangManager {
	private const string file = "Doc/MultiLang";
	
	private static bool initialized = false;
	private static string[] langs;
	private static Hashtable text;
	
	public static string Lang {
		get {
			Initialize();
			
			return langs[Game.Lang];
		}
	}
	
	public static void Initialize (){		
		if (initialized){
			return;	
		}

		TextAsset xmlFile = Resources.Load(file) as TextAsset;
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		xmlDoc.Load(new StringReader(xmlFile.text));
		
		// Get the node with languages
		XmlNode node = xmlDoc.ChildNodes[1].SelectSingleNode("langs");
		// Set all languages
		langs = new string[node.SelectNodes("lang").Count];
		int i = 0;
		foreach (XmlNode lang in node.SelectNodes("lang"))
		{
			langs[i] = lang.Attributes["val"].Value;
			i++;	
		}
		
		
		
		// Get all texts
		text = new Hashtable();
		XmlNodeList xmlstrings = xmlDoc.ChildNodes[1].SelectNodes("string");

		foreach (XmlNode xmlstring in xmlstrings){
			string id = xmlstring.Attributes["val"].Value;
			// Each id maps to one text per language, taken from its child nodes in order, so child
			// j must belong to language j.
			text[id] = new string[langs.Length];
			for (int j=0; j < xmlstring.ChildNodes.Count; j++){
				XmlNode myNode = xmlstring.ChildNodes[j];			
				((string[])text[id])[j] = myNode.FirstChild.Value;
			}
		}
		
		initialized = true;
	}
	
	public static string get(string id){
		Initialize();		
		// An id missing from the file gives null from the Hashtable, and the array indexing then
		// throws.
		return ((string[])text[id])[Game.Lang];
	}
}
