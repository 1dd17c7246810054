/*
 * Gives this renderer a private material copy with the chosen render queue, and destroys the copy
 * with the object.
 */
using UnityEngine;


public class SetRenderQueue : MonoBehaviour
{
        public int renderQueue = 3001;
         
        private Material mMat = null;

        void Start()
        {
                Renderer r = GetComponent<Renderer>();
                if (r == null)
                {
                        ParticleSystem ps = GetComponent<ParticleSystem>();
                        if (ps != null)
                        {
                                r = ps.GetComponent<Renderer>();
                        }
                }
                if (r != null && r.sharedMaterial != null)
                {
                        // Copying leaves other renderers on the shared material at their own
                        // queue.
                        mMat = new Material(r.sharedMaterial);
                        mMat.renderQueue = renderQueue;
                        r.material = mMat;
                }
        }

        void OnDestroy()
        {
                if (mMat != null)
                {
                        // The copy is owned here, so it is freed explicitly.
                        Destroy(mMat);
                }
        }
}
