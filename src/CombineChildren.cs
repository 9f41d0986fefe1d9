/*
 * A component, listed under Mesh > Combine Children in the Add Component menu, that holds an
 * inspector-set array of mesh filters and a triangle-strip option; Unity calls its Start once,
 * before the first Update.
 */
using UnityEngine;

/// <summary>
/// This script packs all children of the GameObject it's attached to
/// into one mesh (static batching). 
/// Since much fewer draw calls will be used, rendering the mesh is faster.
/// However, this will use more memory at runtime and may increase file size.
/// 
/// This will not be beneficial in all cases.
/// It works only with a combination of meshes that uses the same material.
/// More than one material will results in more than one mesh
/// It's a trade off, more draw calls vs memory + file size
/// </summary>

[AddComponentMenu("Mesh/Combine Children")]
public class CombineChildren : MonoBehaviour
{
    [SerializeField]
    private MeshFilter[] m_children_meshfilters = null;
    [SerializeField]
    private bool generateTriangleStrips = true;

    private void Start()
    {
    }
}
