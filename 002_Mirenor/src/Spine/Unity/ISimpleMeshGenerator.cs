/*
 * Builds a Mesh from a skeleton, keeps the latest one, takes write-only Scale.
 */
namespace Spine.Unity
{
    using UnityEngine;

    public interface ISimpleMeshGenerator
    {
        Mesh GenerateMesh(Skeleton skeleton);
        Mesh LastGeneratedMesh { get; }
        float Scale { set; }
    }
}
