using UnityEngine;

namespace ELNERA.PivotEditor
{
    public static class RuntimePivot
    {
        /// <summary>
        /// Sets a runtime transform's position and rotation to use a new "pivot" point and orientation
        /// </summary>
        /// <param name="target">Game Object to modify</param>
        /// <param name="position">Position in world space of new pivot</param>
        /// <param name="rotation">Rotation in world space of new pivot</param>
        public static void SetPivot(GameObject target, Vector3 position, Quaternion rotation)
        {
            Transform t = target.transform;
            Transform[] children = new Transform[t.childCount];

            for (int i = 0; i < children.Length; i++)
            {
                // Always index 0, because detaching a child shifts the rest down; children are
                // unparented so moving this transform leaves them in place.
                children[i] = t.GetChild(0);
                children[i].parent = null;
            }

            MeshFilter filter = target.GetComponent<MeshFilter>();
            // Reading filter.mesh gives this object its own mesh instance, so shared assets are
            // not edited.
            Mesh m = filter != null ? filter.mesh : null;
            bool hasMesh = m != null;

            Vector3[] v = hasMesh ? m.vertices : null;
            Vector3[] n = hasMesh ? m.normals : null;

            if (hasMesh)
            {
                for (int i = 0; i < v.Length; i++)
                {
                    // Vertices and normals go to world space before the move, then back into the
                    // new local space, so the surface stays put.
                    v[i] = t.TransformPoint(v[i]);
                    // Guards meshes with fewer normals than vertices.
                    if (i < n.Length)
                        n[i] = t.TransformDirection(n[i]);
                }
            }

            t.position = position;
            t.rotation = rotation;

            if (hasMesh)
            {
                for (int i = 0; i < v.Length; i++)
                {
                    v[i] = t.InverseTransformPoint(v[i]);
                    if (i < n.Length)
                        n[i] = t.InverseTransformDirection(n[i]);
                }

                m.vertices = v;
                m.normals = n;
                m.RecalculateTangents();
                m.RecalculateBounds();
            }

            foreach (Transform c in children)
            {
                c.parent = t;
            }
        }
    }
}
