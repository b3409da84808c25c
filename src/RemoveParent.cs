using UnityEngine;

//Attach this script to any child object that needs to be detached from its parent
[System.Serializable]
public class RemoveParent : MonoBehaviour {


	/// <summary>
	/// Detaches on start so the object stops following its parent's transform.
	/// </summary>
	public void Start () {

		transform.parent = null;

	}
}
