/*
 * Names twenty GUI sound clips, implicitly valued 0 to 19 in order.
 */
using UnityEngine;
using System.Xml.Serialization;

public enum GUIEventClip {
	Blueprint_Unlocked,
	Buy,
	Download_Successfull,
	Mission_Start,
	Route_Change,
	/// <summary>
	/// Score_Earned_xN has value N plus 4, so x1 is 5 and x10 is 14.
	/// </summary>
	Score_Earned_x1,
	Score_Earned_x2,
	Score_Earned_x3,
	Score_Earned_x4,
	Score_Earned_x5,
	Score_Earned_x6,
	Score_Earned_x7,
	Score_Earned_x8,
	Score_Earned_x9,
	Score_Earned_x10,
	Screen_Change,
	Upgrade_Success,
	View_Change,
	Mission_Failed,
	Mission_Success,
}
