/*
 * Works the same way as inkSpashColor. It shows a random splash sprite at a random rotation, plays
 * a pop at a varied pitch, removes itself after 20 seconds, and accepts a colour index to tint the
 * splash.
 */
using UnityEngine;

public class midInkSplash : MonoBehaviour 
{	
	public float inkAlpha;
	public Sprite[] inkSplashImage;
	public AudioClip popSound;
	
	void Awake ()
	{
		// The integer Range excludes the array length, so the index is valid. An empty array makes
		// the lookup below fail.
		int inkSplashRnd = UnityEngine.Random.Range(0, inkSplashImage.Length);
		GetComponent<SpriteRenderer>().sprite = inkSplashImage[inkSplashRnd];
	}

	void Start ()
	{
		// The integer Range yields whole degrees from 0 to 359. Only the z rotation changes.
		float inkRot = UnityEngine.Random.Range(0, 360);
		transform.eulerAngles = new Vector3(transform.eulerAngles.x,transform.eulerAngles.y,inkRot);
		Destroy (gameObject, 20f);
		// A pitch between 0.95 and 1.05 keeps repeated pops from sounding identical.
		audio.pitch = UnityEngine.Random.Range(0.95f, 1.05f);
		audio.PlayOneShot(popSound);
	}

	/// <summary>
	/// Indices 0 to 5 set the RGB and keep inkAlpha. Any other index leaves the sprite colour as it
	/// was.
	/// </summary>
	public void InkSplashColor (int bubbleSprNum)
	{
		if(bubbleSprNum == 0) {
			GetComponent<SpriteRenderer>().color = new Color(122/255f, 201/255f, 67/255f, inkAlpha);
		}
		if(bubbleSprNum == 1) {	
			GetComponent<SpriteRenderer>().color = new Color(255/255f, 147/255f, 30/255f, inkAlpha);
		}
		if(bubbleSprNum == 2) {
			GetComponent<SpriteRenderer>().color = new Color(255/255f, 123/255f, 172/255f, inkAlpha);
		}
		if(bubbleSprNum == 3) {	
			GetComponent<SpriteRenderer>().color = new Color(178/255f, 134/255f, 255/255f, inkAlpha);
		}
		if(bubbleSprNum == 4) {
			GetComponent<SpriteRenderer>().color = new Color(255/255f, 29/255f, 37/255f, inkAlpha);
		}
		if(bubbleSprNum == 5) {	
			GetComponent<SpriteRenderer>().color = new Color(63/255f, 169/255f, 245/255f, inkAlpha);
		}
	}
}
