/*
 * Orders enemies differently from Enemies: Dog1 is 3 here but 0 there.
 */
using UnityEngine;

public enum EnemyType {
	Generic_Thug, //0
	Heavy_Thug_1, //1
	Heavy_Thug_2, //2
	Dog1, //3
	Dog2, //4
	turret1, //5
	Drone1, //6
	Drone2, //7
	Objetive, //8
}
