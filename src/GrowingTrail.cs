/*
 * Widens the attached TrailRenderer each frame up to about maxWidth. While parented, it stretches
 * the horizontal texture scale. Once detached, it fades alpha after waitFade seconds and is
 * destroyed after destroyAfter seconds.
 */
using UnityEngine;

//Attach this script to the Crystal prefab.
[System.Serializable]
public class GrowingTrail : MonoBehaviour {
public float fadeTime = 2f;	
public float maxWidth = 1.25f;
public float destroyAfter=1;
public float waitFade;
private float width= 0.1f;
private float timer;



	public void  Update (){

	    // Width grows by maxWidth per second, so going from 0.1 to 1.25 takes about 0.92 s.
	    if( width < maxWidth )		
		width += Time.deltaTime * maxWidth;
		GetComponent<TrailRenderer>().endWidth = width;
		GetComponent<TrailRenderer>().startWidth = width;

					
		if( transform.parent == null ){

			timer+= Time.deltaTime;
			if (timer>waitFade){
     			Color col = renderer.material.color;
     			col.a -= Time.deltaTime * fadeTime;
 				renderer.material.color = col;
 			}

			if (timer>destroyAfter)
				Destroy( gameObject );

		}
		else {
			Vector2 scale = renderer.material.mainTextureScale;
			scale.x+= Time.deltaTime * 15;
			renderer.material.mainTextureScale = scale;
		}
 
 
	}
}
