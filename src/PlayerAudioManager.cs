using UnityEngine;

/// <summary>
/// The agent's named sounds (consumables, kick), reachable without a reference: Play2D plays the
/// named group as a CharacterAudioManager does, on the level's PlayerAudioManager. With no
/// PlayerAudioManager in the level it plays nothing.
/// </summary>
public class PlayerAudioManager : CharacterAudioManager
{
	static PlayerAudioManager instance;

	void Awake()
	{
		instance = this;
	}

	public static new void Play2D(string clipName)
	{
		if (instance)
			((CharacterAudioManager)instance).Play2D(clipName);
	}
}
