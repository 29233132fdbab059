/*
 * When Space is pressed, moves this object's pivot to the assigned transform's world pose, leaving
 * mesh and children visually in place.
 */
using UnityEngine;

namespace ELNERA.PivotEditor
{
    public class RuntimePivotExample : MonoBehaviour
    {
        [SerializeField]
        Transform _pivot;

        void Update()
        {
            if (Input.GetKeyDown(KeyCode.Space))
                RuntimePivot.SetPivot(gameObject, _pivot.position, _pivot.rotation);
        }
    }
}
