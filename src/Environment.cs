using UnityEngine;

/// <summary>
/// Root of the game scene. Keeps the current score and, once every active characteristic is
/// balanced, ends the level: the score is kept as the level's high score, the next level opens and
/// the users are saved.
/// </summary>
public class Environment : MonoBehaviour {
	public static bool succeed;
	
	void Start (){
		succeed = false;
		ChangeAreaGUI.warning = false;
		Game.User.currentScore = new Score(Game.levelSelected);
	}
	
	void Update (){
		if (succeed){
			return;
		}
		Score score = Game.User.currentScore;
		score.time += Time.deltaTime;
		
		bool balanced = true;
		Characteristic[] characteristics = GetComponentsInChildren<Characteristic>();
		for (int i = 0; i < characteristics.Length; i++){
			characteristics[i].UpdateVal();
			balanced = balanced && characteristics[i].Balanced;
		}
		if (!balanced){
			return;
		}
		
		succeed = true;
		User user = Game.User;
		// One high score per level; the better total stays.
		int row = user.highScores.FindIndex(s => s.level == score.level);
		if (row == -1){
			user.highScores.Add(new Score(score));
		}
		else if (score.Total > user.highScores[row].Total){
			user.highScores[row] = new Score(score);
		}
		user.maxLevel = Mathf.Max(user.maxLevel, Game.levelSelected + 1);
		UserCollection.Save(Game.Users);
	}
}
