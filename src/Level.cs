using System.Collections.Generic;

/// <summary>
/// One level's saved data: each enemy type's values (GameSetup fills them) and whether it is won.
/// </summary>
public class Level {

	public Dictionary<string, Dictionary<string, float>> EnemyValues = new Dictionary<string, Dictionary<string, float>>();
	public bool LevelComplete;
}
