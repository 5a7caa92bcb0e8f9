using UnityEngine;

/// <summary>
/// Puts its object in and out of the scene's battle (BattleController) and tells whether it has the
/// turn. Entering or leaving again is harmless, so callers may do it every frame.
/// </summary>
public class Battle_Agent : MonoBehaviour
{
	public bool MyTurn
	{
		get { return BattleController.HasTurn(this); }
	}

	public void OnBattleEnter()
	{
		BattleController.Enter(this);
	}

	public void OnBattleExit()
	{
		BattleController.Exit(this);
	}
}
