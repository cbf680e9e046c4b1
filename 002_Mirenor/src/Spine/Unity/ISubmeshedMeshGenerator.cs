/*
 * Generation runs in two steps: GenerateInstructions turns a skeleton into whole-mesh
 * instructions, then GenerateMesh turns those into a submeshed mesh; Separators lists slots.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Spine.Unity
{
    public interface ISubmeshedMeshGenerator
    {
        SubmeshedMeshInstructions GenerateInstructions(Skeleton skeleton);
        SubmeshedMesh GenerateMesh(SubmeshedMeshInstructions wholeMeshInstruction);
        List<Slot> Separators { get; }
    }

    public struct SubmeshInstructions
    {
        public Skeleton skeleton;

        /// <summary>
        /// Bounds of the slot range that this submesh draws with its material.
        /// </summary>
        public int startSlot, endSlot;
        
        public Material material;

        public int triangleCount, vertexCount;
        public int firstVertexIndex;
    }
}
