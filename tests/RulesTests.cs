// The scenery scripts in the game scene, and the rules the jobs rest on: balance per level, scores,
// the users file and the encoding.
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class RulesTests : PlayTest
{
	[Fact]
	public void EachSceneryScriptRunsInTheGameScene()
	{
		Level(0);
		Player.Wait(3);
		// After a wait of 3, each scenery script must have changed its object. For example, the
		// river's texture offset is time × 0.5 and the wires' offset is time × 0.2.
		Assert.NotEqual(Color.white, Player.Find<Renderer>("Houses").materials[1].color);
		Assert.Contains(Player.Find<Renderer>("Fields").material.mainTexture.name, new[] { "wheat", "corn", "barley" });
		Assert.Equal(Time.time * 0.5f, Player.Find<Renderer>("River").material.mainTextureOffset.x, 3);
		Assert.Equal(Time.time * 0.2f, Player.Find<Renderer>("Wires").material.GetTextureOffset("_MainTex").x, 3);
		Assert.InRange(Player.Find<Transform>("Wires").localScale.z, 0.74f, 1.01f);
		LineRenderer line = Player.Find<LineRenderer>();
		Assert.True(line.vertexCount > 2);
		// The line's last point sits at a height of −100.
		Assert.Equal(-100, line.GetPosition(line.vertexCount - 1).y);
		Animation windmill = Player.Find<Animation>("Windmill");
		Assert.True(windmill.isPlaying);
		Assert.InRange(windmill.Cast<AnimationState>().Single().speed, 0.5f, 1.5f);
		Transform road = Player.Find<Transform>("Road");
		Assert.True(road.GetComponentsInChildren<Animation>().Length >= 1);
		Assert.True(road.GetComponentsInChildren<Animation>()[0].isPlaying);
		Terrain terrain = Player.Find<Terrain>();
		// At (2,2) the terrain alphamap is fully on layer 1. The height there is 0.1, and the
		// detail layer holds 4.
		Assert.Equal(new float[] { 0, 1 }, new[] { terrain.terrainData.GetAlphamaps(2, 2, 1, 1)[0, 0, 0], terrain.terrainData.GetAlphamaps(2, 2, 1, 1)[0, 0, 1] });
		Assert.Equal(1, terrain.terrainData.GetAlphamaps(0, 0, 1, 1)[0, 0, 1]);
		Assert.Equal(0.1f, terrain.terrainData.GetHeights(2, 2, 1, 1)[0, 0]);
		Assert.Equal(4, terrain.terrainData.GetDetailLayer(0, 0, 2, 2, 0)[1, 1]);
		// Key 4 switches the smoke to its toxic texture.
		Key(KeyCode.Alpha4);
		Assert.Equal("toxic smoke", Player.Find<Renderer>("Smoke").material.mainTexture.name);
		// Key 1 sets the cloud sizes to between 1 and 2. Particle 7 is redder than particle 0.
		Key(KeyCode.Alpha1);
		ParticleEmitter clouds = Player.Find<ParticleEmitter>();
		Assert.Equal((1f, 2f), (clouds.minSize, clouds.maxSize));
		Assert.True(clouds.particles[7].color.r > clouds.particles[0].color.r);
		// Leaving the scene puts layer 0 back on at the origin, where layer 1 had been painted
		// during the game.
		Player.Load("Menu");
		Assert.Equal(1, terrain.terrainData.GetAlphamaps(0, 0, 1, 1)[0, 0, 0]);
	}

	[Fact]
	public void BalanceIsReadAtTheSelectedLevel()
	{
		// The data's decimal points are read as such where the system writes a decimal comma.
		System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("es-ES");
		Level(0);
		Characteristic water = Characteristic("CalidadAgua");
		Card("Vertidos");
		Card("Depuracion");
		Assert.True(water.Balanced);
		// The balance threshold is read from the current levelSelected each time. It is 0.7 at
		// level 0 and 0.75 at level 2, and the same value stops counting as balanced.
		Assert.Equal(0.7f, water.BalancedPercentage);
		Game.levelSelected = 2;
		Assert.False(water.Balanced);
		Assert.Equal(0.75f, water.BalancedPercentage);
	}

	[Fact]
	public void ScoreTotalRewardsFewActionsAndLittleTime()
	{
		// 200 seconds and 50 actions score 202 + 751 = 953.
		Assert.Equal(202 + 751, new Score(0) { time = 200, actions = 50 }.Total);
		// Very large time and actions at level 3 bottom out at 5 each, and the test's 150 is added
		// on top.
		Assert.Equal(5 + 5 + 150, new Score(3) { time = 5000, actions = 5000, test = 150 }.Total);
		// With zero time and zero actions at level 1, the score is 400 + 1000.
		Assert.Equal(400 + 1000, new Score(1).Total);
	}

	[Fact]
	public void UsersFileKeepsEveryUserWithScoresAndLevel()
	{
		Start();
		User user = new User("ana", 12, "Soria");
		user.highScores.Add(new Score(1) { time = 61.5f, actions = 9, test = 150 });
		user.maxLevel = 2;
		// A user with an age of −1 and an empty city is still saved, and both users keep their
		// order.
		new User("luis", -1, "");
		UserCollection.Save(Game.Users);
		User[] loaded = UserCollection.Load().ToArray();
		Assert.Equal(new[] { "ana", "luis" }, loaded.Select(u => u.nickname));
		Assert.Equal((12, "Soria", 2), (loaded[0].age, loaded[0].city, loaded[0].maxLevel));
		Score score = Assert.Single(loaded[0].highScores);
		Assert.Equal((1, 61.5f, 9, 150), (score.level, score.time, score.actions, score.test));
		Assert.Empty(loaded[1].highScores);
	}

	[Fact]
	public void EncryptionDecodesWhatItEncodes()
	{
		Assert.Equal("QQA=", Encryption.Encode("A"));
		// Accented letters and ñ survive an encode followed by a decode.
		Assert.Equal("Ecología ñ", Encryption.Decode(Encryption.Encode("Ecología ñ")));
	}
}
