/*
 * Enumerates seventeen background clips, implicitly valued 0 through 16 in declaration order.
 */
using UnityEngine;

public enum BackgroundClip {
	Agent_Awesome_Theme,
	Level_Editor,
	PreMission,
	Store,
	Level_00,
	Level_01,
	Level_02,
	Level_03,
	Level_04,
	Level_05,
	Level_06,
	Level_07,
	Level_08,
	Level_09,
	Level_10,
	Level_11,
	Level_12

}
