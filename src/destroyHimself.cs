/*
 * Sets up an ink particle burst on the particle layer at order 0 and removes it after one second.
 * InkColor lets littleBubbleMove tint the burst with the popped bubble's colour index.
 */
using UnityEngine;

public class destroyHimself : MonoBehaviour
{
	public ParticleSystem ExplosionParticle;
	
	// Use this for initialization
	void Start ()
	{
		ExplosionParticle.renderer.sortingLayerName = "particleLayer";
		ExplosionParticle.renderer.sortingOrder = 0;
		Destroy(gameObject, 1f);
	}
	
	/// <summary>
	/// Indices 0 to 5 match the colours inkSpashColor uses. Any other index leaves the start colour
	/// unchanged.
	/// </summary>
	public void InkColor(int bubbleSprNum)
	{
		if(bubbleSprNum == 0) {
			ExplosionParticle.startColor = new Color(122/255f, 201/255f, 67/255f, 1f);
		}
		if(bubbleSprNum == 1) {	
			ExplosionParticle.startColor = new Color(255/255f, 147/255f, 30/255f, 1f);
		}
		if(bubbleSprNum == 2) {
			ExplosionParticle.startColor = new Color(255/255f, 123/255f, 172/255f, 1f);
		}
		if(bubbleSprNum == 3) {	
			ExplosionParticle.startColor = new Color(178/255f, 134/255f, 255/255f, 1f);
		}
		if(bubbleSprNum == 4) {
			ExplosionParticle.startColor = new Color(255/255f, 29/255f, 37/255f, 1f);
		}
		if(bubbleSprNum == 5) {	
			ExplosionParticle.startColor = new Color(63/255f, 169/255f, 245/255f, 1f);
		}
	}
}
