// Stand-in for PlayerPrefsX, the community helper that stores bools in PlayerPrefs as ints;
// written from the scripts' calls.
using UnityEngine;

public class PlayerPrefsX
{
    public static bool GetBool(string name) { return PlayerPrefs.GetInt(name) == 1; }

    public static void SetBool(string name, bool value) { PlayerPrefs.SetInt(name, value ? 1 : 0); }
}
