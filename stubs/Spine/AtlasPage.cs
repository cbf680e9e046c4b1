// Stand-in for spine-csharp (Spine runtime): one texture page of an atlas, the type a TextureLoader
// takes. Nothing loads an atlas here, so it has no members.
namespace Spine
{
    public class AtlasPage
    {
    }
}
