using UnityEngine;

/// <summary>
/// The game's local save, kept in PlayerPrefs; gold is read when the class is first used.
/// </summary>
public class LocalDB
{
	public static int gold = PlayerPrefs.GetInt("gold", 0);

	public static void save()
	{
		PlayerPrefs.SetInt("gold", gold);
		PlayerPrefs.Save();
	}
}
