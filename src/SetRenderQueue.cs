/*
 * Gives this object's renderer, or its particle system's renderer, its own copy of the shared
 * material with renderQueue applied, and destroys that copy along with the object.
 */
using UnityEngine;

public class SetRenderQueue : MonoBehaviour {
	private Material mMat;
	public int renderQueue = 3000;

	// Use this for initialization
	void Start () {
		Renderer rendr = renderer;
		if (rendr==null)
		{
			ParticleSystem partSys = GetComponent<ParticleSystem>();
			if (partSys!=null)
			{
				rendr = partSys.renderer;
			}
		}
		if (rendr!=null && rendr.sharedMaterial!=null)
		{
			// Working on a copy keeps other renderers that use the shared material on their own
			// queue.
			mMat = new Material( rendr.sharedMaterial );
			mMat.renderQueue = renderQueue;
			rendr.material = mMat;
		}
	}

	void OnDestroy() {
		if (mMat!=null)
		{
			Destroy( mMat );
		}
	}
}
