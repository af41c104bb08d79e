/*
 * At start, puts texNew on this object's renderer material; reading material gives this renderer
 * its own material instance.
 */
using UnityEngine;

public class ChangeTexture : MonoBehaviour {

	public Material matNew;

	public Texture texNew;


	void Start () {

		GetComponent<Renderer>().material.mainTexture = texNew;
	}	
}
