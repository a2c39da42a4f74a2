/*
 * Static front for PreferencesFactory that puts "LSD_" before every key, so GetInt("coins") reads
 * the stored "LSD_coins"; Load and UploadData pass straight through.
 */
using GameFramework.Preferences;

public class DataFactoryMgr
{
	private const string prefix = "LSD_";

	public DataFactoryMgr()
	{
	}

	public static void Load()
	{
		PreferencesFactory.Load();
	}

	public static void UploadData()
	{
		PreferencesFactory.UploadData(null, 0);
	}

	/// <summary>
	/// Callers pass the bare name, because the prefix is added here; a key that already starts with
	/// "LSD_" would be looked up as "LSD_LSD_...".
	/// </summary>
	public static string GetString(string key, string value = "")
	{
		return PreferencesFactory.GetString("LSD_" + key, value, null);
	}

	public static void SetString(string key, string value)
	{
		PreferencesFactory.SetString("LSD_" + key, value, null);
	}

	public static int GetInt(string key, int value = 0)
	{
		return PreferencesFactory.GetInt("LSD_" + key, value, null);
	}

	public static void SetInt(string key, int value)
	{
		PreferencesFactory.SetInt("LSD_" + key, value, null);
	}

	public static float GetFloat(string key, float value = 0f)
	{
		return PreferencesFactory.GetFloat("LSD_" + key, value, null);
	}

	public static void SetFloat(string key, float value)
	{
		PreferencesFactory.SetFloat("LSD_" + key, value, null);
	}
}
