/*
 * Previews a prefab's meshes in the Scene view while this object is selected, drawing every child
 * mesh solid or as wireframe in the chosen gizmo colour.
 */
using UnityEngine;

public class PrefabGizmoDrawer : MonoBehaviour
{
    [SerializeField] private GameObject prefabToDraw;
    [SerializeField] private Color gizmoColor = new Color(1f, 1f, 1f, 0.5f);
    [SerializeField] private bool drawWireframe = false;

    private void OnDrawGizmosSelected()
    {
        if(prefabToDraw == null) return;

        Gizmos.color = gizmoColor;

        DrawPrefab(prefabToDraw, transform.position, transform.rotation, transform.lossyScale);
    }

    private void DrawPrefab(GameObject prefab, Vector3 position, Quaternion rotation, Vector3 scale)
    {
        MeshFilter[] meshFilters = prefab.GetComponentsInChildren<MeshFilter>();

        foreach (MeshFilter meshFilter in meshFilters)
        {
            if (meshFilter.sharedMesh == null)
            {
                continue;
            }

            // The matrix comes from this object's transform alone, so each mesh is placed as if it
            // sat at the prefab root, scaled by this object's world scale.
            Matrix4x4 matrix = Matrix4x4.TRS(position, rotation, scale);
            Gizmos.matrix = matrix;

            if (drawWireframe)
            {
                Gizmos.DrawWireMesh(meshFilter.sharedMesh);
            }
            else
            {
                Gizmos.DrawMesh(meshFilter.sharedMesh);
            }
        }
    }
}
