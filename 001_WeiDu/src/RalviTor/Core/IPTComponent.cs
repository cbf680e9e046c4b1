namespace RalviTor.Core
{
    /// <summary>
    /// A component of the RalviTor framework object. The host calls Init once every config parser
    /// on that object has loaded its config.
    /// </summary>
    public interface IPTComponent
    {
        void Init();
    }
}
