using System.Windows.Media.Media3D;

namespace App.Charting
{
    /// <summary>Builds the triangles of the 3-D table view's meshes.</summary>
    public static class MeshHelper
    {
        /// <summary>Adds the triangle of the three positions; its front face is the side they run anticlockwise on.</summary>
        public static void AddTriangle(MeshGeometry3D mesh, int first, int second, int third)
        {
            mesh.TriangleIndices.Add(first);
            mesh.TriangleIndices.Add(second);
            mesh.TriangleIndices.Add(third);
        }
    }
}
