/*
 * Ties an ellipsoid emitter's rate to the FrontDetector's speed and turns emission off at or below
 * 0.5.
 */
using UnityEngine;

[System.Serializable]
public class ParticleLimiter : MonoBehaviour
{
	private FrontDetector FD;

	public void Start()
	{
		FD = (FrontDetector)GameObject.Find("FrontDetector").GetComponent("FrontDetector");
	}

	public void Update()
	{
		ParticleEmitter PEM = (ParticleEmitter)transform.GetComponent("EllipsoidParticleEmitter");
		if(FD.Speed > 0.5f)
		{
			PEM.emit = true;
			// A speed of 2 gives 2*50-50 = 50; equal min and max fix the rate at that value.
			PEM.maxEmission = FD.Speed * 50 - 50;
			PEM.minEmission = FD.Speed * 50 - 50;
		}
		else
		{
			PEM.emit = false;
		}
	}
}
