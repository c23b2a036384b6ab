/*
 * At start, turns this object's EllipsoidParticleEmitter on or off to match the Particles flag in
 * GlobalVariables.
 */
using UnityEngine;


[System.Serializable]
public class InitSmokeTrail : MonoBehaviour {

		// Use this for initialization
		public void Start () {
			GlobalVariables GlobalVariables = (GlobalVariables)GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
			ParticleEmitter Emit = (UnityEngine.ParticleEmitter)transform.GetComponent("EllipsoidParticleEmitter");
			// Both emit and enabled are set in each branch, so the emitter's state in the scene
			// never decides the result.
			if (GlobalVariables.Particles == false) {
				Emit.emit = false;
				Emit.enabled =false;
			} else {
				Emit.emit = true;
				Emit.enabled =true;
			}
		}

}
