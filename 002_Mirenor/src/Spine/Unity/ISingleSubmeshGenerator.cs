/*
 * Contract that fills a given Mesh from one submesh's instructions.
 */
using UnityEngine;

namespace Spine.Unity
{
    public interface ISingleSubmeshGenerator
    {
        void FillMesh(SubmeshInstructions instructions, Mesh meshToFill);
    }
}
