/*
 * Assigns a sprite from patternImage to this object's SpriteRenderer when it awakens.
 */
using UnityEngine;

public class changePattern : MonoBehaviour 
{
	public Sprite[] patternImage;

	void Awake ()
	{
		int patternImageRnd = UnityEngine.Random.Range(0, patternImage.Length);
		patternImageRnd = 0;
		GetComponent<SpriteRenderer>().sprite = patternImage[patternImageRnd];
	}
}
