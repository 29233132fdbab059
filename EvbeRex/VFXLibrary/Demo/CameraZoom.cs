/*
 * Each frame, sets the camera behind the target along its forward axis at a scroll-adjusted
 * distance, keeping its rotation.
 */
using UnityEngine;

namespace EvbeRex.VFXLibrary.Demo
{
    public class CameraZoom : MonoBehaviour
    {
        private float distance = 5f;

        public Transform target;
        public Camera cam;
        public float speed = 100f;

        void Update()
        {
            // Scrolling up lowers distance, moving the camera closer.
            distance -= Input.mouseScrollDelta.y * Time.deltaTime * speed;

            cam.transform.position = target.transform.position - cam.transform.forward * distance;
        }
    }
}
