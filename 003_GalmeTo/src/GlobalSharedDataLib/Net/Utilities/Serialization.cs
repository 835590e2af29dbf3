using System.IO;
using System.Xml.Serialization;

namespace GlobalSharedDataLib.Net.Utilities
{
  /// <summary>
  /// The XML helpers of GalmeToXMLbasedClasses, with the overload that reads text (Bosch bodies
  /// arrive as UTF-16 text).
  /// </summary>
  public class Serialization : global::GalmeTo.GalmeToXMLbasedClasses
  {
    public static T DeserializeObject<T>(string xml)
    {
      using (StringReader reader = new StringReader(xml))
      {
        return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
      }
    }
  }
}
