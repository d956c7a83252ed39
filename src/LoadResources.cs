/*
 * Builds the simulation model in Awake from a per-language XML text resource, then settles which
 * characteristics remain and refreshes their values. ReadFunctions links factors to
 * characteristics, cost (Coste) and welfare (Bienestar) and fills per-level balance, min and max
 * tables. Lookups find child components by GameObject name. Afterwards Awake repeats
 * CheckAvailability until the count of characteristics stops changing, recalculates every
 * characteristic's percentages, and only then updates every value.
 */
using UnityEngine;
using System.Xml;
using System.IO;
using System.Globalization;


public class LoadResources : MonoBehaviour {

	private const string FACTOR = "Factor";
	private const string CHARACTERISTIC = "Characteristic";
	private const string ACTION = "Action";
	private const string BALANCE = "Balance";

	void  Awake(){
		ReadFunctions("Doc/"+MultiLangManager.Lang+"/data");
		int nChar=0;
		// GetComponentsInChildren skips inactive objects by default, so this repeats while the
		// active count differs from the last pass; it ends after a pass that changes nothing, e.g.
		// counts 12, 10, 10.
		while (nChar!=GetComponentsInChildren<Characteristic>().Length){
			Characteristic[] auxChar	=	GetComponentsInChildren<Characteristic>();
			nChar	=	auxChar.Length;
			for (int i = 0; i < auxChar.Length; i++){
				auxChar[i].CheckAvailability();
				
			}
			
		}

		Characteristic[] allChars	=	GetComponentsInChildren<Characteristic>();
		for(int i=0;i<allChars.Length;i++){
			allChars[i].RecalculatePercentages();
		}
		// Kept as a separate pass so that every percentage is recalculated before any value is
		// updated.
		for(int i=0;i<allChars.Length;i++){
			allChars[i].UpdateVal();

		}


	}

	/// <summary>
	/// Returns the first child Area whose GameObject name matches, or null; with duplicate names,
	/// the first in hierarchy order wins.
	/// </summary>
	Area getArea(string areaName){

		Area[] areas = GetComponentsInChildren<Area>();

		foreach(Area a in areas){
			if(a.name == areaName){
				return a;
			}
		}
		return null;
	}

		Factor getFactor(string factorName){
			Factor[] factors = GetComponentsInChildren<Factor>();
			foreach(Factor f in factors){
				if(f.name == factorName){
					return f;
				}
			}
			return null;
		}

	/// <summary>
	/// Searches only inside areas with the given name, so equal characteristic names in different
	/// areas stay distinct; returns null when nothing matches.
	/// </summary>
	Characteristic getCharacteristic (string areaName, string characteristicName){

		Area[] areas = GetComponentsInChildren<Area>();
		
		foreach(Area a in areas){
			if(a.name == areaName){

				Characteristic[] characteristics = a.GetComponentsInChildren<Characteristic>();

				foreach(Characteristic c in characteristics){
					if(c.name == characteristicName){
						return c;
					}
				}
			}
		}

		return null;
	}


	/// <summary>
	/// Loads the resource at path file (no extension) and always returns 0; all of its results are
	/// side effects on child components.
	/// </summary>
	private int ReadFunctions(string file){
		TextAsset txtAsset = Resources.Load(file) as TextAsset;
		
		XmlDocument doc = new XmlDocument();
		// A null resolver stops the parser from fetching external entities or DTDs.
		doc.XmlResolver = null;
		doc.Load(new StringReader(txtAsset.text));
		
		// Index 1 is the second top-level node, which the code treats as the root element, e.g.
		// the element that follows an XML declaration.
		XmlNodeList factors = doc.ChildNodes[1].SelectNodes(FACTOR);
		// The factors that stay active: those at or below the selected level.
		int activeFactors = doc.ChildNodes[1].SelectNodes(FACTOR + "[@level <= " + Game.levelSelected + "]").Count;
		foreach(XmlNode factorNode in factors){
			string factorName = factorNode.Attributes["name"].Value;
			int levelFact = int.Parse(factorNode.Attributes["level"].Value);
			Factor lFactor = getFactor(factorName);
			if(lFactor == null){
				Debug.LogError("Factor "+factorName+" No encontrado");
			}

			// Factors above the selected level are deactivated together with their children, and
			// none of their XML is read.
			if(levelFact > Game.levelSelected){
				lFactor.gameObject.SetActiveRecursively(false);
			} else {
				// Action slots are created from the Action count before addAction fills them.
				lFactor.createActions(factorNode.SelectNodes(ACTION).Count);
				foreach(XmlNode actionNode in factorNode.SelectNodes(ACTION)){
					int n = int.Parse(actionNode.Attributes["n"].Value);
					// InvariantCulture makes a decimal point parse the same under every device
					// locale, e.g. "0.5" stays 0.5.
					float val = float.Parse(actionNode.Attributes["val"].Value, CultureInfo.InvariantCulture);
					lFactor.addAction(n,val,actionNode.Attributes["title"].Value,actionNode.Attributes["description"].Value);
				}
				foreach(XmlNode charNode in factorNode.SelectNodes(CHARACTERISTIC)){
					string charName = charNode.Attributes["name"].Value;
					string aName = charNode.Attributes["area"].Value;
					float percentage = float.Parse(charNode.Attributes["percentage"].Value, CultureInfo.InvariantCulture);
					Characteristic lChar = getCharacteristic(aName,charName);
					// Links this factor to the characteristic with the XML percentage; the nested
					// Action entries then pass per-action values keyed by this factor's name.
					lChar.AddFactor(lFactor,percentage);
					foreach(XmlNode actionNode in charNode.SelectNodes(ACTION)){
						int n = int.Parse(actionNode.Attributes["n"].Value);
						float val = float.Parse(actionNode.Attributes["val"].Value, CultureInfo.InvariantCulture);
						lChar.updateAction(lFactor.name,n,val);
					}
				}

				XmlNode xmlCoste = factorNode.SelectSingleNode("Coste");
				Coste coste = GetComponentInChildren<Coste>();
				
				// Each factor's cost share is 1 / the count of factors that stay active, e.g. 4
				// active factors give 0.25.
				coste.AddFactor(lFactor, 1.0f/activeFactors);
				
				foreach(XmlNode actionNode in xmlCoste.SelectNodes(ACTION)){
					int n = int.Parse(actionNode.Attributes["n"].Value);
					float val = float.Parse(actionNode.Attributes["val"].Value, CultureInfo.InvariantCulture);
					coste.updateAction(lFactor.name,n,val);
				}



				XmlNode xmlWelfare = factorNode.SelectSingleNode("Bienestar");
				Bienestar welfare = GetComponentInChildren<Bienestar>();
				// Welfare gets the same 1 / activeFactors share as cost.
				welfare.AddFactor(lFactor,1.0f/activeFactors);
				foreach(XmlNode actionNode in xmlWelfare.SelectNodes(ACTION)){
					int n = int.Parse(actionNode.Attributes["n"].Value);
					float val = float.Parse(actionNode.Attributes["val"].Value, CultureInfo.InvariantCulture);
					welfare.updateAction(lFactor.name,n,val);
				}
			}


			
		}


		// Top-level Characteristic nodes carry per-level Balance tables and links to other
		// characteristics.
		XmlNodeList chars = doc.ChildNodes[1].SelectNodes(CHARACTERISTIC);

		foreach(XmlNode charNode in chars){

			string charName = charNode.Attributes["name"].Value;
			string areaName = charNode.Attributes["area"].Value;
			Characteristic curChar = getCharacteristic(areaName,charName);

			foreach(XmlNode  balanceN in charNode.SelectNodes (BALANCE)){
				// Level attributes are 1-based, so level 1 fills index 0 of _balance, _min and
				// _max.
				int nLevel = int.Parse(balanceN.Attributes["level"].Value)-1;
				curChar._balance[nLevel] = float.Parse(balanceN.Attributes["balance"].Value, CultureInfo.InvariantCulture);
				curChar._min[nLevel] = float.Parse(balanceN.Attributes["min"].Value, CultureInfo.InvariantCulture);
				curChar._max[nLevel] = float.Parse(balanceN.Attributes["max"].Value, CultureInfo.InvariantCulture);
			}


			// Direction matters here: the nested characteristic is the one that receives curChar,
			// with weight perc.
			foreach(XmlNode cNode in charNode.SelectNodes(CHARACTERISTIC)){
				string charName2 = cNode.Attributes["name"].Value;
				string areaName2 = cNode.Attributes["area"].Value;
				float perc = float.Parse(cNode.Attributes["percentage"].Value, CultureInfo.InvariantCulture);

				Characteristic auxChar = getCharacteristic(areaName2,charName2);
				
				auxChar.AddCharacteristic(curChar,perc);

			}



		}
		XmlNode xmlCoste2 = doc.ChildNodes[1].SelectSingleNode("Coste");
		Coste coste2 = GetComponentInChildren<Coste>();
		
		// Cost and welfare balance tables use the same 1-based level indexing.
		foreach(XmlNode  balanceN in xmlCoste2.SelectNodes (BALANCE)){
			int nLevel = int.Parse(balanceN.Attributes["level"].Value)-1;
			coste2._balance[nLevel] = float.Parse(balanceN.Attributes["balance"].Value, CultureInfo.InvariantCulture);
			coste2._min[nLevel] = float.Parse(balanceN.Attributes["min"].Value, CultureInfo.InvariantCulture);
			coste2._max[nLevel] = float.Parse(balanceN.Attributes["max"].Value, CultureInfo.InvariantCulture);
			
		}


		XmlNode xmlWelfare2 = doc.ChildNodes[1].SelectSingleNode("Bienestar");
		Bienestar welfare2 = GetComponentInChildren<Bienestar>();
		
		foreach(XmlNode  balanceN in xmlWelfare2.SelectNodes (BALANCE)){
			int nLevel = int.Parse(balanceN.Attributes["level"].Value)-1;
			welfare2._balance[nLevel] = float.Parse(balanceN.Attributes["balance"].Value, CultureInfo.InvariantCulture);
			welfare2._min[nLevel] = float.Parse(balanceN.Attributes["min"].Value, CultureInfo.InvariantCulture);
			welfare2._max[nLevel] = float.Parse(balanceN.Attributes["max"].Value, CultureInfo.InvariantCulture);
		}



		return 0;


	}


}
