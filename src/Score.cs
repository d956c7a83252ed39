/*
 * Holds one level result and is serialized as XML with level as an attribute; the lookup tables
 * and constants are not serialized.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;

public class Score {
	[XmlAttribute]
	public int level;
	public float time;
	public int actions;
	public int test;
	
	[XmlIgnore]
	public readonly float[] ScoreTime = new float[] { 400, 600, 800, 1200 };
	[XmlIgnore]
	public readonly float[] ScoreActions = new float[] { 200, 600, 800, 1000 };
	[XmlIgnore]
	public const float MinScoreTime = 5;
	[XmlIgnore]
	public const float MaxScoreTime = 400 - MinScoreTime;
	[XmlIgnore]
	public const int MinScoreActions = 5;
	[XmlIgnore]
	public const int MaxScoreActions = 1000 - MinScoreActions;
	
	[XmlIgnore]
	public const int puntuctuationAnswer = 150;
	
	private Score score;


	public Score(){
		
	}
	
	public Score(int level){
		this.level = level;
	}
	public Score(Score score)	{
		level = score.level;
		time = score.time;
		actions = score.actions;
		test = score.test;
	}
	[XmlIgnore]
	public float Total {
		get {
			// Fewer seconds give more points, from 5 up to 400. On level 0, a time of 100 gives
			// floor(5 + 0.75 × 395) = 301, and 400 or more gives 5.
			int finalTime =  Mathf.FloorToInt(MinScoreTime + (Mathf.Clamp01((ScoreTime[level] - time)/ScoreTime[level])) * MaxScoreTime);
			// Actions use the same scale: on level 0, 50 actions give floor(5 + 0.75 × 995) = 751,
			// which is added to the time points and the test points.
			int finalActions = Mathf.FloorToInt(MinScoreActions + (Mathf.Clamp01((ScoreActions[level] - actions)/ScoreActions[level])) * MaxScoreActions);
			return finalTime + finalActions + test;
		}
	}
}
