/// <summary>
/// Which character an enemy is, for achievements and kill points. GenericThug is 0, so an unset
/// field means a generic thug.
/// </summary>
public enum Characters {
	GenericThug,
	Perro1,
	Perro2,
	Drone1,
	Drone2,
	HeavyThug1,
	HeavyThug2,
	AssassinThugLev1
}
