/// <summary>
/// Ten owner kinds valued 0 to 9, with Player first at 0.
/// </summary>
public enum OwnerType {
	Player,
	Generic_Thug,
	Heavy_thug,
	Heavy_thug_2,
	Dog,
	Dog_2,
	Turrets,
	Drone,
	Drone_2,
	Piso_electrico,
}
