// Stand-in for tabtoy's C# runtime: the reader type that DataObject.Deserialize takes. Nothing
// implements DataObject or reads tabtoy data, so it has no members.
namespace tabtoy
{
    public class DataReader
    {
    }
}
