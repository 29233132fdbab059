/*
 * On Awake, spawns one copy of the target as a child at this object's position, scaled uniformly.
 */
using UnityEngine;

namespace EvbeRex.VFXLibrary.Demo
{
    public class VFXPreviewer : MonoBehaviour
    {
        public GameObject target;

        public float scale = 1f;


        void Awake()
        {
            // Instantiate the target object
            GameObject spawnedObject = Instantiate(target, transform.position, Quaternion.identity, this.transform);
            // Scale is local, so this parent's own scale still compounds with it.
            spawnedObject.transform.localScale = new Vector3(scale, scale, scale);
        }
    }
}
