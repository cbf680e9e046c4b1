// Stand-in for spine-csharp (Spine runtime): one texture page of an atlas; a TextureLoader fills
// rendererObject, width and height.
namespace Spine
{
    public class AtlasPage
    {
        public string name;
        public TextureWrap uWrap = TextureWrap.ClampToEdge;
        public TextureWrap vWrap = TextureWrap.ClampToEdge;
        public object rendererObject;
        public int width, height;
    }
}
