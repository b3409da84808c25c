using UnityEngine;

/// <summary>
/// The player's force field; VexelForceField is the one the game places. While one stands, On is
/// true: the enemies stop seeking the player and lobbed bombs go high.
/// </summary>
[System.Serializable]
public class ForceField : MonoBehaviour
{
	public static bool On
	{
		get { return FindObjectOfType(typeof(ForceField)) != null; }
	}
}
