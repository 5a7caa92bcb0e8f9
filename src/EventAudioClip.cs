/// <summary>
/// Identifies ten event sound clips with implicit values 0 through 9 in order.
/// </summary>
public enum EventAudioClip {
	Bacon_Bomb_Explosion,
	C4_Planted_Success,
	C4_Planting_Interrupted,
	Electric_Floor_Deactivated,
	Hacking_Finished,
	Hacking_Success,
	Health_Kit_Use,
	Proximity_Mine_Armed,
	Proximity_Mine_Explosion,
	Stun_Grenade_Explosion,
}
