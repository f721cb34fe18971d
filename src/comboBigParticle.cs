/*
 * Puts the explosion particles on the particle layer at order 1, above order-0 particles there,
 * and removes the object after one second.
 */
using UnityEngine;

public class comboBigParticle : MonoBehaviour
{
	public ParticleSystem ExplosionParticle;
	// Use this for initialization
	void Start ()
	{
		ExplosionParticle.renderer.sortingLayerName = "particleLayer";
		ExplosionParticle.renderer.sortingOrder = 1;
		Destroy(gameObject, 1f);
	}
}
