using UnityEngine;
using System.IO;
using System.Runtime.Serialization;

/// <summary>
/// Keeps GameManager.AA as XML text under the PlayerPrefs key "AA". Shared objects (the weapon
/// list that both AA.Weapons and AA.Player.Weapons hold) stay shared after a load.
/// </summary>
public static class DataManager {

	static DataContractSerializer Serializer()
	{
		return new DataContractSerializer(typeof(GameManager),
			new DataContractSerializerSettings { PreserveObjectReferences = true });
	}

	public static void Save()
	{
		var text = new StringWriter();
		using (var writer = System.Xml.XmlWriter.Create(text))
			Serializer().WriteObject(writer, GameManager.AA);
		PlayerPrefs.SetString("AA", text.ToString());
		PlayerPrefs.Save();
	}

	/// <summary>
	/// An empty or missing "AA" leaves GameManager.AA as it is.
	/// </summary>
	public static void Load()
	{
		var text = PlayerPrefs.GetString("AA");
		if (string.IsNullOrEmpty(text))
			return;
		using (var reader = System.Xml.XmlReader.Create(new StringReader(text)))
			GameManager.AA = (GameManager)Serializer().ReadObject(reader);
	}
}
