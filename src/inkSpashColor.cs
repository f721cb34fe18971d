/*
 * Shows a randomly chosen ink splash sprite at a random rotation and plays a pop at a slightly
 * varied pitch. It removes itself after 20 seconds, and a bubble colour index passed to
 * InkSplashColor tints it.
 */
using UnityEngine;

public class inkSpashColor : MonoBehaviour
{
	public float inkAlpha;
	public Sprite[] inkSplashImage;
	public AudioClip popSound;

	void Awake ()
	{
		// The integer Range excludes the array length, so every result is a valid index. An empty
		// array makes the indexing below fail.
		int inkSplashRnd = UnityEngine.Random.Range(0, inkSplashImage.Length);
		GetComponent<SpriteRenderer>().sprite = inkSplashImage[inkSplashRnd];
	}

	// Use this for initialization
	void Start ()
	{
		// The integer Range gives whole degrees from 0 to 359.
		float inkRot = UnityEngine.Random.Range(0, 360);
		transform.eulerAngles = new Vector3(transform.eulerAngles.x,transform.eulerAngles.y,inkRot);
		Destroy (gameObject, 20f);
		audio.pitch = UnityEngine.Random.Range(0.95f, 1.05f);
		audio.PlayOneShot(popSound);
	}
	
	/// <summary>
	/// Sets the RGB for indices 0 to 5 and keeps inkAlpha as transparency. Other indices leave the
	/// colour unchanged.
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
