/*
 * Texture hook: Load gets an atlas page and path, Unload a texture object.
 */
namespace Spine
{
    public interface TextureLoader
    {
        void Load(AtlasPage page, string path);

        void Unload(object texture);
    }
}
