/*
 * Builds five static lookup tables at startup that map the game's sound enums to AudioClip assets,
 * so any script can get a clip by enum key without a reference to this component. Awake fills
 * every table by calling Resources.Load with a path relative to a Resources folder, written
 * without a file extension, and casting the result to AudioClip. The tables belong to the class,
 * not the instance, so they outlive this object and stay empty until this Awake has run. Scripts
 * that read them from Start are served, because Unity finishes the Awake calls of objects loaded
 * with a scene before any Start runs; a read from another Awake may come before the tables are
 * filled. AudioClips is a separate inspector-editable holder of a clip array and a pool name.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Must be on an active GameObject in a loaded scene, because Awake only runs then; the component
/// keeps no instance state of its own.
/// </summary>
public class AudioLibrary : MonoBehaviour {
	/// <summary>
	/// Holds one entry for each EnemyAudioClip key added in Awake; indexing with any key not added
	/// below throws KeyNotFoundException.
	/// </summary>
	public static Dictionary<EnemyAudioClip , AudioClip> EnemyAudio = new Dictionary<EnemyAudioClip , AudioClip>();
	/// <summary>
	/// Player action clips keyed by PlayerAudioClip, filled by the second block of Awake.
	/// </summary>
	public static Dictionary<PlayerAudioClip , AudioClip> PlayerAudio = new Dictionary<PlayerAudioClip , AudioClip>();
	/// <summary>
	/// Gadget and world event clips keyed by EventAudioClip.
	/// </summary>
	public static Dictionary<EventAudioClip , AudioClip> EventAudio = new Dictionary<EventAudioClip , AudioClip>();
	/// <summary>
	/// Interface feedback clips, including ten score-earned steps.
	/// </summary>
	public static Dictionary<GUIEventClip , AudioClip> GUIEventAudio = new Dictionary<GUIEventClip , AudioClip>();
	/// <summary>
	/// Music and ambient tracks: four menu tracks and one for each level from 00 to 12.
	/// </summary>
	public static Dictionary<BackgroundClip , AudioClip> BackgroundAudio = new Dictionary<BackgroundClip , AudioClip>();


	/// <summary>
	/// Dictionary.Add throws ArgumentException on a key already present, and the tables are static,
	/// so this method can complete only once while they live. A second AudioLibrary instance, or
	/// this object being loaded again with a scene, would throw at the first Add and leave every
	/// later entry unloaded. Resources.Load returns null when no asset exists at a path, and the
	/// cast keeps that null, so a wrong path is stored silently as a null clip rather than failing
	/// here.
	/// </summary>
	void Awake(){
	//related to enemies
		EnemyAudio.Add(EnemyAudioClip.Detecting_Agent, (AudioClip) Resources.Load("Audio/Fx/Enemies/Thugs/Audio_Enemy_alerted"));
		EnemyAudio.Add(EnemyAudioClip.Die_Trowing_Knife, (AudioClip) Resources.Load("Audio/Fx/Enemies/Thugs/Audio_Enemy_gets _Throwing knife"));
		EnemyAudio.Add(EnemyAudioClip.Die_Shotgun_AssaultRif, (AudioClip) Resources.Load("Audio/Fx/Enemies/Thugs/Audio_Enemy_Gets_Shot"));
		EnemyAudio.Add(EnemyAudioClip.Die_Explosion, (AudioClip) Resources.Load("Audio/Fx/Enemies/Thugs/Audio_GenericThug _Die_ Explotion"));
		EnemyAudio.Add(EnemyAudioClip.Dog_Assaulting, (AudioClip) Resources.Load("Audio/Fx/Enemies/Dogs/Audio_Dogs_Embestida"));
		EnemyAudio.Add(EnemyAudioClip.Dog_Biting_Agent, (AudioClip) Resources.Load("Audio/Fx/Enemies/Dogs/Audio_Dogs _Biting"));
		EnemyAudio.Add(EnemyAudioClip.Dog_Die_Explosion, (AudioClip) Resources.Load("Audio/Fx/Enemies/Dogs/Audio_Dogs_Exploding"));
		EnemyAudio.Add(EnemyAudioClip.Dog_Die_Shot, (AudioClip) Resources.Load("Audio/Fx/Enemies/Dogs/Audio_Dog _Getting _Shot"));
		EnemyAudio.Add(EnemyAudioClip.Dog_Die_Throwing_Knife, (AudioClip) Resources.Load("Audio/Fx/Enemies/Dogs/Audio_Dog _gets _Throwing Knife"));
		EnemyAudio.Add(EnemyAudioClip.Drone_Assaulting, (AudioClip) Resources.Load("Audio/Fx/Enemies/Drones and Turrets/Audio_Drone_Attack _Assaulting"));
		EnemyAudio.Add(EnemyAudioClip.Drone_Exploding, (AudioClip) Resources.Load("Audio/Fx/Enemies/Drones and Turrets/Audio_Drone_Die_explosion"));
		EnemyAudio.Add(EnemyAudioClip.Drone_Get_Throwing_Knife, (AudioClip) Resources.Load("Audio/Fx/Enemies/Drones and Turrets/Audio_Drone_gets_Throwing Knife"));
		EnemyAudio.Add(EnemyAudioClip.Drone_Shooting, (AudioClip) Resources.Load("Audio/Fx/Enemies/Drones and Turrets/Audio_Drone_Attack_Shot"));
		EnemyAudio.Add(EnemyAudioClip.Electrocuted, (AudioClip) Resources.Load("Audio/Fx/Enemies/Thugs/Audio_GenericThug_Die_Electrocution"));
		EnemyAudio.Add(EnemyAudioClip.Heavy_Thug_Melee_Attack, (AudioClip) Resources.Load("Audio/Fx/Enemies/Thugs/Audio_HeavyThug_Attack_Melee"));
		EnemyAudio.Add(EnemyAudioClip.Heavy_Thug_Assaulting, (AudioClip) Resources.Load("Audio/Fx/Enemies/Thugs/Audio_HeavyThug_Attack_embistiendo"));
		EnemyAudio.Add(EnemyAudioClip.Shooting, (AudioClip) Resources.Load("Audio/Fx/Enemies/Thugs/Audio_Enemy_shooting_gun"));
		EnemyAudio.Add(EnemyAudioClip.Suffocate_Garrote, (AudioClip) Resources.Load("Audio/Fx/Enemies/Thugs/Audio_Enemy_sofocating"));
		EnemyAudio.Add(EnemyAudioClip.Turret_Explotion, (AudioClip) Resources.Load("Audio/Fx/Enemies/Drones and Turrets/Audio_Turret _Die_Explotion"));
		EnemyAudio.Add(EnemyAudioClip.Turret_Shoot, (AudioClip) Resources.Load("Audio/Fx/Enemies/Drones and Turrets/Audio_Turret _Fire"));
		EnemyAudio.Add(EnemyAudioClip.Turret_Get_Throwing_Knife, (AudioClip) Resources.Load("Audio/Fx/Enemies/Drones and Turrets/Audio_Turret _gets_Throwing Knife"));



	//related to player
		PlayerAudio.Add(PlayerAudioClip.Attack_Throwing_Knife, (AudioClip) Resources.Load("Audio/Fx/Agent Awesome FX/Audio_Agent_Attack_Throwing Knife"));
		// This Electrocuted is a PlayerAudioClip member, separate from the EnemyAudioClip one
		// above; each table has its own key type, so same-named members never collide.
		PlayerAudio.Add(PlayerAudioClip.Electrocuted, (AudioClip) Resources.Load("Audio/Fx/Agent Awesome FX/Audio_Agent_Electrocution"));
		PlayerAudio.Add(PlayerAudioClip.Put_Thug_Mask, (AudioClip) Resources.Load("Audio/Fx/Agent Awesome FX/Audio_Thug Mask_on"));
		PlayerAudio.Add(PlayerAudioClip.Remove_Thug_Mask, (AudioClip) Resources.Load("Audio/Fx/Agent Awesome FX/Audio_Thug Mask_off"));
		// Running and Walking are stored as plain clips; nothing here sets looping, which is left
		// to whatever plays them.
		PlayerAudio.Add(PlayerAudioClip.Running, (AudioClip) Resources.Load("Audio/Fx/Agent Awesome FX/Audio_Agent_Running"));
		PlayerAudio.Add(PlayerAudioClip.Shooting_AssaultRif, (AudioClip) Resources.Load("Audio/Fx/Agent Awesome FX/Audio_Agent_Attack_ Assault Rife"));
		PlayerAudio.Add(PlayerAudioClip.Shooting_Gun, (AudioClip) Resources.Load("Audio/Fx/Agent Awesome FX/Audio_Agent _ShootingGun"));
		PlayerAudio.Add(PlayerAudioClip.Shooting_RPG, (AudioClip) Resources.Load("Audio/Fx/Agent Awesome FX/Audio_RPG_Launch"));
		PlayerAudio.Add(PlayerAudioClip.Throwing_Grenade, (AudioClip) Resources.Load("Audio/Fx/Agent Awesome FX/Audio_Agent_Attack_ThrowingGrenade"));
		PlayerAudio.Add(PlayerAudioClip.Walking, (AudioClip) Resources.Load("Audio/Fx/Agent Awesome FX/Audio_Agent_Walking"));



		//related to other events
		EventAudio.Add(EventAudioClip.Bacon_Bomb_Explosion, (AudioClip) Resources.Load("Audio/Fx/Gadgets and Explotions/Audio_Bacon Bomb"));
		// The C4 pair tells a completed plant from an interrupted one; C4AudioController asks for
		// the success key when its Detonate runs.
		EventAudio.Add(EventAudioClip.C4_Planted_Success, (AudioClip) Resources.Load("Audio/Fx/Gadgets and Explotions/Audio_C4_planted"));
		EventAudio.Add(EventAudioClip.C4_Planting_Interrupted, (AudioClip) Resources.Load("Audio/Fx/Gadgets and Explotions/Audio_C4_interrupted"));
		EventAudio.Add(EventAudioClip.Electric_Floor_Deactivated, (AudioClip) Resources.Load("Audio/Fx/Gadgets and Explotions/Audio_ElectricFloor_Deactivate"));
		EventAudio.Add(EventAudioClip.Hacking_Finished, (AudioClip) Resources.Load("Audio/Fx/Gadgets and Explotions/Audio_HackGrenade_Finished"));
		EventAudio.Add(EventAudioClip.Hacking_Success, (AudioClip) Resources.Load("Audio/Fx/Gadgets and Explotions/Audio_HackGranade_successfull"));
		EventAudio.Add(EventAudioClip.Health_Kit_Use, (AudioClip) Resources.Load("Audio/Fx/Gadgets and Explotions/Audio_Health kit _used"));
		EventAudio.Add(EventAudioClip.Proximity_Mine_Armed, (AudioClip) Resources.Load("Audio/Fx/Gadgets and Explotions/Audio_ProximityMine _Armed"));
		EventAudio.Add(EventAudioClip.Proximity_Mine_Explosion, (AudioClip) Resources.Load("Audio/Fx/Gadgets and Explotions/Audio_ProximityMine_Explotion"));
		EventAudio.Add(EventAudioClip.Stun_Grenade_Explosion, (AudioClip) Resources.Load("Audio/Fx/Gadgets and Explotions/Audio_StunGrenade_Explotion"));



		//related to gui
		GUIEventAudio.Add(GUIEventClip.Blueprint_Unlocked, (AudioClip) Resources.Load("Audio/Fx/GUI/Audio_Gui_Blueprint _Unlocked"));
		GUIEventAudio.Add(GUIEventClip.Buy, (AudioClip) Resources.Load("Audio/Fx/GUI/Audio_Gui_Buy"));
		GUIEventAudio.Add(GUIEventClip.Download_Successfull, (AudioClip) Resources.Load("Audio/Fx/GUI/Audio_Gui_Download _Successfull"));
		GUIEventAudio.Add(GUIEventClip.Mission_Start, (AudioClip) Resources.Load("Audio/Fx/GUI/Audio_Gui_MissionStart"));
		GUIEventAudio.Add(GUIEventClip.Route_Change, (AudioClip) Resources.Load("Audio/Fx/GUI/Audio_Gui_Route_Change"));
		// Score_Earned_x1 through x10 are ten separate keys, each with its own file; there is no
		// entry past x10, so a multiplier above ten has no clip of its own here.
		GUIEventAudio.Add(GUIEventClip.Score_Earned_x1, (AudioClip) Resources.Load("Audio/Fx/GUI/Audio_Gui_ScoreEarned _x1"));
		GUIEventAudio.Add(GUIEventClip.Score_Earned_x2, (AudioClip) Resources.Load("Audio/Fx/GUI/Audio_Gui_ScoreEarned _x2"));
		GUIEventAudio.Add(GUIEventClip.Score_Earned_x3, (AudioClip) Resources.Load("Audio/Fx/GUI/Audio_Gui_ScoreEarned _x3"));
		GUIEventAudio.Add(GUIEventClip.Score_Earned_x4, (AudioClip) Resources.Load("Audio/Fx/GUI/Audio_Gui_ScoreEarned _x4"));
		GUIEventAudio.Add(GUIEventClip.Score_Earned_x5, (AudioClip) Resources.Load("Audio/Fx/GUI/Audio_Gui_ScoreEarned _x5"));
		GUIEventAudio.Add(GUIEventClip.Score_Earned_x6, (AudioClip) Resources.Load("Audio/Fx/GUI/Audio_Gui_ScoreEarned _x6"));
		GUIEventAudio.Add(GUIEventClip.Score_Earned_x7, (AudioClip) Resources.Load("Audio/Fx/GUI/Audio_Gui_ScoreEarned _x7"));
		GUIEventAudio.Add(GUIEventClip.Score_Earned_x8, (AudioClip) Resources.Load("Audio/Fx/GUI/Audio_Gui_ScoreEarned _x8"));
		GUIEventAudio.Add(GUIEventClip.Score_Earned_x9, (AudioClip) Resources.Load("Audio/Fx/GUI/Audio_Gui_ScoreEarned _x9"));
		GUIEventAudio.Add(GUIEventClip.Score_Earned_x10, (AudioClip) Resources.Load("Audio/Fx/GUI/Audio_Gui_ScoreEarned _x10"));
		GUIEventAudio.Add(GUIEventClip.Screen_Change, (AudioClip) Resources.Load("Audio/Fx/GUI/Audio_GUI _ScreenChange"));
		GUIEventAudio.Add(GUIEventClip.Upgrade_Success, (AudioClip) Resources.Load("Audio/Fx/GUI/Audio_Gui_UpgradeSuccess"));
		GUIEventAudio.Add(GUIEventClip.View_Change, (AudioClip) Resources.Load("Audio/Fx/GUI/Audio_Gui_ViewChange"));
		GUIEventAudio.Add(GUIEventClip.Mission_Failed, (AudioClip) Resources.Load("Audio/Fx/GUI/Audio_Mission_Failed"));
		GUIEventAudio.Add(GUIEventClip.Mission_Success, (AudioClip) Resources.Load("Audio/Fx/GUI/Audio_Mission Start Redux Director's Cut"));



		//related to backgrounds
		BackgroundAudio.Add(BackgroundClip.Agent_Awesome_Theme, (AudioClip) Resources.Load("Audio/GUI/Agent Awesome Theme"));
		// Menu tracks load from Audio/GUI, unlike the GUI effects above, which load from
		// Audio/Fx/GUI.
		BackgroundAudio.Add(BackgroundClip.Level_Editor, (AudioClip) Resources.Load("Audio/GUI/Audio_Gui_LevelEditor"));
		BackgroundAudio.Add(BackgroundClip.PreMission, (AudioClip) Resources.Load("Audio/GUI/Audio_Gui_PreMission"));
		BackgroundAudio.Add(BackgroundClip.Store, (AudioClip) Resources.Load("Audio/GUI/Audio_Gui_Store"));
		// Level ambience runs from Level_00 to Level_12, thirteen entries, each loaded from
		// Audio/Ambient by its level number.
		BackgroundAudio.Add(BackgroundClip.Level_00, (AudioClip) Resources.Load("Audio/Ambient/Nivel 0"));
		BackgroundAudio.Add(BackgroundClip.Level_01, (AudioClip) Resources.Load("Audio/Ambient/Nivel 1"));
		BackgroundAudio.Add(BackgroundClip.Level_02, (AudioClip) Resources.Load("Audio/Ambient/Nivel 2"));
		BackgroundAudio.Add(BackgroundClip.Level_03, (AudioClip) Resources.Load("Audio/Ambient/Nivel 3"));
		BackgroundAudio.Add(BackgroundClip.Level_04, (AudioClip) Resources.Load("Audio/Ambient/Nivel 4"));
		BackgroundAudio.Add(BackgroundClip.Level_05, (AudioClip) Resources.Load("Audio/Ambient/Nivel 5"));
		BackgroundAudio.Add(BackgroundClip.Level_06, (AudioClip) Resources.Load("Audio/Ambient/Nivel 6"));
		BackgroundAudio.Add(BackgroundClip.Level_07, (AudioClip) Resources.Load("Audio/Ambient/Nivel 7"));
		BackgroundAudio.Add(BackgroundClip.Level_08, (AudioClip) Resources.Load("Audio/Ambient/Nivel 8"));
		BackgroundAudio.Add(BackgroundClip.Level_09, (AudioClip) Resources.Load("Audio/Ambient/Nivel 9"));
		BackgroundAudio.Add(BackgroundClip.Level_10, (AudioClip) Resources.Load("Audio/Ambient/Nivel 10"));
		BackgroundAudio.Add(BackgroundClip.Level_11, (AudioClip) Resources.Load("Audio/Ambient/Nivel 11"));
		BackgroundAudio.Add(BackgroundClip.Level_12, (AudioClip) Resources.Load("Audio/Ambient/Nivel 12"));
		

	}
}


/// <summary>
/// Serializable so that Unity shows and saves it as a nested field in the inspector of any
/// component that declares one.
/// </summary>
[System.Serializable]
public class AudioClips{
	/// <summary>
	/// Set in the inspector; nothing in this class fills or checks it.
	/// </summary>
	public AudioClip[] clips;
	/// <summary>
	/// Starts as string.Empty, so a new instance's name is non-null before the inspector assigns
	/// one.
	/// </summary>
	public string poolName = string.Empty;
}
