namespace Pelsara.Splines.MeshGeneration
{
    /// <summary>
    /// Generic enum for defining any meta properties of a vertex.
    /// </summary>
    public enum VertexFlag
    {
        /// <summary>
        /// Nothing.
        /// </summary>
        None = 0,

        /// <summary>
        /// Vertex will not change during the entire lifetime of a mesh.
        /// </summary>
        Static = 1
    }
}
