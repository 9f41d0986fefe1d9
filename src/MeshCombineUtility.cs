/*
 * Static helpers that copy per-vertex arrays into a larger destination array; offset is passed by
 * ref, so one caller variable can carry the write position across successive calls.
 */
using UnityEngine;

public static class MeshCombineUtility
{
    /// <summary>
    /// A struct, so assigning or passing it copies the mesh reference, the index and the matrix
    /// together.
    /// </summary>
    public struct MeshInstanceData
    {
        public Mesh mesh;
        public int sub_mesh_index;
        public Matrix4x4 transform;
    }

    public static void copy_vertices(int vertex_count, Vector3[] source, Vector3[] destination, ref int offset, Matrix4x4 transform)
    {
    }

    public static void copy_normals(int vertex_count, Vector3[] source, Vector3[] destination, ref int offset, Matrix4x4 transform)
    {
    }

    public static void copy_vertices(int vertex_count, Vector2[] source, Vector2[] destination, ref int offset)
    {
    }

    public static void copy_tangents(int vertex_count, Vector4[] source, Vector4[] destination, ref int offset, Matrix4x4 transform)
    {
    }
}
