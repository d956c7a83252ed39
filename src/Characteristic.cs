using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A value from 0 to 1 made of weighted inputs: factors, whose contribution depends on how many
/// actions they have taken, and other characteristics. It is balanced when the value lies within
/// the selected level's range.
/// </summary>
public class Characteristic : MonoBehaviour {
	public float[] _balance = new float[Game.NumLevels];
	public float[] _min = new float[Game.NumLevels];
	public float[] _max = new float[Game.NumLevels];
	
	private List<Factor> factors = new List<Factor>();
	private List<float> factorWeights = new List<float>();
	// One contribution per number of actions taken, for each factor.
	private List<float[]> contributions = new List<float[]>();
	private List<Characteristic> characteristics = new List<Characteristic>();
	private List<float> characteristicWeights = new List<float>();
	private float val;
	
	public float Val {
		get {
			return val;
		}
	}
	
	public bool Balanced {
		get {
			return _min[Game.levelSelected] <= val && val <= _max[Game.levelSelected];
		}
	}
	
	public float BalancedPercentage {
		get {
			return _balance[Game.levelSelected];
		}
	}
	
	public void AddFactor (Factor factor, float percentage){
		factors.Add(factor);
		factorWeights.Add(percentage);
		contributions.Add(new float[factor.MaxActions + 1]);
	}
	
	public void AddCharacteristic (Characteristic characteristic, float percentage){
		characteristics.Add(characteristic);
		characteristicWeights.Add(percentage);
	}
	
	public void updateAction (string factorName, int n, float val){
		contributions[factors.FindIndex(f => f.name == factorName)][n] = val;
	}
	
	/// <summary>
	/// Deactivates the characteristic when none of its inputs is active at this level.
	/// </summary>
	public void CheckAvailability (){
		if (!factors.Exists(f => f.gameObject.active) && !characteristics.Exists(c => c.gameObject.active)){
			gameObject.SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// Scales the weights of the active inputs so that they add up to 1.
	/// </summary>
	public void RecalculatePercentages (){
		float total = 0;
		for (int i = 0; i < factors.Count; i++){
			if (factors[i].gameObject.active) total += factorWeights[i];
		}
		for (int i = 0; i < characteristics.Count; i++){
			if (characteristics[i].gameObject.active) total += characteristicWeights[i];
		}
		for (int i = 0; i < factorWeights.Count; i++){
			factorWeights[i] /= total;
		}
		for (int i = 0; i < characteristicWeights.Count; i++){
			characteristicWeights[i] /= total;
		}
	}
	
	public void UpdateVal (){
		float sum = 0;
		for (int i = 0; i < factors.Count; i++){
			if (factors[i].gameObject.active){
				sum += factorWeights[i] * contributions[i][factors[i].NumActions];
			}
		}
		for (int i = 0; i < characteristics.Count; i++){
			if (characteristics[i].gameObject.active){
				characteristics[i].UpdateVal();
				sum += characteristicWeights[i] * characteristics[i].Val;
			}
		}
		val = Mathf.Clamp01(sum);
	}
}
