/*
 * A player profile that UserCollection stores as XML. Best scores go in the scores list, while the
 * current score is kept only in memory.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

public class User {
	[XmlAttribute]
	public string nickname;
	public int age;
	public string city;
	private int _maxLevel;

	[XmlIgnore]
	public Score currentScore;
	[XmlArray("scores"), XmlArrayItem("score")]
	public List<Score> highScores;
	
	/// <summary>
	/// This parameterless constructor, which XmlSerializer requires, does not create highScores.
	/// </summary>
	public User(){
		currentScore = new Score(Game.levelSelected); 
	}
	
	public User (string nickname, int age, string city)	{
		this.nickname = nickname;
		this.age = age;
		this.city = city;
		
		currentScore = new Score(Game.levelSelected); 
		highScores = new List<Score>();
		maxLevel = 0;
		// Creating a user with details adds it to Game.Users and saves the whole list immediately.
		Game.Users.Add(this); 
		UserCollection.Save(Game.Users);
	}
	
	/// <summary>
	/// As a public property it is serialized, so the clamp also applies when it is loaded.
	/// </summary>
	public int maxLevel	{
		get {
			return _maxLevel;
		}
		set {
			_maxLevel = Mathf.Clamp(value, 0, Game.MaxLevel);
		}
	}
}
