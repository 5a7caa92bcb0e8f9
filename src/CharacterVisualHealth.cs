/*
 * Shows a floating health bar over a character, visible for a while after its health changes.
 * Start reads the max HP from the current level's enemy values. Update feeds the current health
 * each frame, and ChangeValues sets the bar's texture offset and runs the visibility countdown.
 */
using UnityEngine;

public class CharacterVisualHealth : MonoBehaviour
{
	EnemyBehavoiur 		enemyBehaviour;
	AgentABehaviour 	playerBehaviour;
	
	private GameObject  health;
	private Vector3		position;
	public  GameObject 	healthBar;
	public  float  		timer = 0;
	/// <summary>
	/// Remaining visible time; it is reset to timer on each health change.
	/// </summary>
	private float		_timer = 0;
	
	private float		currentHP = 0;
	private float		maxHP = 0;
	private Transform 	_camera;
	
	void Start()
	{
		_timer  = 0;
		_camera = Camera.main.transform;
		enemyBehaviour = GetComponent<EnemyBehavoiur>();
		currentHP	= GameManager.AA.Levels[GameManager.AA.ActualLevelID].EnemyValues[enemyBehaviour.EnemyType.ToString()]["HP"]; 
		maxHP		= GameManager.AA.Levels[GameManager.AA.ActualLevelID].EnemyValues[enemyBehaviour.EnemyType.ToString()]["HP"];
		
		healthBar.SetActive(false);
	}
	
	void Update()
	{
		if(transform.tag == "Player")
			ChangeValues(GameManager.AA.Player.ActualHP);
		else if(transform.tag == "Enemy")
			ChangeValues(enemyBehaviour.Health);
		
	}
	
	void ChangeValues(float characterHealth)
	{
		if(healthBar)
		{
			if(characterHealth <= 0)
			{
				healthBar.SetActive(false);
				return;
			}
			
			Vector2 offset = Vector2.zero;
			
			// The countdown only runs on the Game screen, so other screens freeze the bar as it
			// is.
			if(GamePlayManager.InGameScreen == InGameScreens.Game)
				_timer -= Time.deltaTime;
			
			if(_timer <= 0)
				healthBar.SetActive(false);
			else
			{
				healthBar.SetActive(true);
				healthBar.transform.LookAt(_camera);
			}
			
			if((int)currentHP != characterHealth)
			{
				if(characterHealth<=0)
				{
					offset.x = 0;
					healthBar.renderer.material.SetTextureOffset("_MainTex", offset);
					currentHP = characterHealth;
					_timer = 1;
				}
				else
				{
					// The offset runs from 0 to 0.5 of the texture; for example, 40 of 100 HP
					// gives 0.4 * 0.5 = 0.2.
					offset.x = characterHealth/maxHP * 0.5f;
					healthBar.renderer.material.SetTextureOffset("_MainTex", offset);
					currentHP = characterHealth;
					_timer = timer;
				}
					
			}
		}
	}	
}
