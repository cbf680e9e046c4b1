/*
 * Spine attachment kinds: region, bounding box, mesh and weighted mesh.
 */
namespace Spine
{
    public enum AttachmentType
    {
        region,
        boundingbox,
        mesh,
        weightedmesh
    }
}
