using UnityEngine;

/// <summary>
/// A weapon model in the scene: which weapon it is, where its shots leave and the effect spawned
/// there (by name from the "Particles" pool).
/// </summary>
public class Base_Weapon : MonoBehaviour
{
	public VFXManager.Weapons_Type WeaponName;
	public Transform ShootPoint;
	public string effectName;
}
