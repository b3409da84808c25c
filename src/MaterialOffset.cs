using UnityEngine;

//Attach this script to any game object with a material that has a scrolling texture on it.
[System.Serializable]
public class MaterialOffset : MonoBehaviour {
public Vector2 Scale;
public Vector2 Offset;


	/// <summary>
	/// Reapplied every frame, so runtime changes to Scale or Offset show at once.
	/// </summary>
	public void Update () {

		renderer.material.SetTextureScale("_MainTex" ,Scale); 
		renderer.material.SetTextureOffset("_MainTex" , Offset); 

	}
}
