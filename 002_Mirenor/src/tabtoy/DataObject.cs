/*
 * Contract for data objects filled from a DataReader through Deserialize.
 */
using System.Xml.Serialization;

namespace tabtoy
{
    public interface DataObject 
    {
        void Deserialize(DataReader reader);
    }
}
