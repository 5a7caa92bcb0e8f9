/*
 * Declares dialog language, info dialog and tutorial dialog identifiers.
 */
using UnityEngine;

/// <summary>
/// Starts at 1, so the default value 0 matches no member.
/// </summary>
public enum DialogLanguage{
	English = 1,
	Spanish = 2
}

public enum DialogType{
	Info0,
	Info1,
	Info2,
	Info3,
	Info4,
	Info5,
	Info6,
	Info7,
	Info8,
	Info9,
	Info10,
	Info11,
	Info12,
	Info13,
	Info14,
	Info15,
	Info16,
	Info17,
	Info18,
	Info19,
	Info20,
	Info21,
	Info22,
	Info23,
	Info24,
	Info25,
	Info26,
	Info27,
	Info28,
	Info29
}

/// <summary>
/// Tuto13a takes 14, so from Tuto14 on each value is its number plus one; Tuto32 is 33.
/// </summary>
public enum DialogTypeTutorial{
	Tuto0,
	Tuto1,
	Tuto2,
	Tuto3,
	Tuto4,
	Tuto5,
	Tuto6,
	Tuto7,
	Tuto8,
	Tuto9,
	Tuto10,
	Tuto11,
	Tuto12,
	Tuto13,
	Tuto13a,
	Tuto14,
	Tuto15,
	Tuto16,
	Tuto17,
	Tuto18,
	Tuto19,
	Tuto20,
	Tuto21,
	Tuto22,
	Tuto23,
	Tuto24,
	Tuto25,
	Tuto26,
	Tuto27,
	Tuto28,
	Tuto29,
	Tuto30,
	Tuto31,
	Tuto32
}
