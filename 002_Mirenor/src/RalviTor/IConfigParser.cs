/*
 * Contract for objects that load their configuration from a content string.
 */
namespace RalviTor
{
    public interface IConfigParser
    {
        void LoadConfig(string content);
    }
}
