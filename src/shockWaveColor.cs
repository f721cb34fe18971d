/*
 * Tints a shock-wave sprite with the colour for a bubble's sprite index and removes its object one
 * second after it starts; an index outside the table leaves the renderer's colour unchanged.
 */
using UnityEngine;

public class shockWaveColor : MonoBehaviour
{
	// The pop particles' colours, by bubble sprite index.
	private static readonly Color[] inkColors = {
		new Color(122/255f, 201/255f, 67/255f, 1f),
		new Color(255/255f, 147/255f, 30/255f, 1f),
		new Color(255/255f, 123/255f, 172/255f, 1f),
		new Color(178/255f, 134/255f, 255/255f, 1f),
		new Color(255/255f, 29/255f, 37/255f, 1f),
		new Color(63/255f, 169/255f, 245/255f, 1f)
	};

	// Use this for initialization
	void Start ()
	{
		Destroy(gameObject, 1f);
	}

	public void shockSplashColor(int bubbleSprNum)
	{
		if(bubbleSprNum >= 0 && bubbleSprNum < inkColors.Length) {
			GetComponent<SpriteRenderer>().color = inkColors[bubbleSprNum];
		}
	}
}
