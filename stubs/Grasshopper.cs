// Stand-in for Grasshopper and its GH_IO archive: only the members that the plug-in calls.
// Grasshopper Player is not here: the stand-in names the definition it was handed.
// Its archive form: <Archive><Chunk name="...">...</Chunk></Archive>, and as binary
// that XML compressed with DeflateStream.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Xml.Linq;
using Grasshopper.Kernel;
using Rhino;
using Rhino.Commands;

namespace GH_IO.Serialization
{
  public class GH_Archive
  {
    private readonly Dictionary<string, XElement> chunks = new Dictionary<string, XElement>();

    public void Deserialize_Binary(byte[] data)
    {
      using (var inflate = new DeflateStream(new MemoryStream(data), CompressionMode.Decompress))
      using (var reader = new StreamReader(inflate, Encoding.UTF8))
      {
        Deserialize_Xml(reader.ReadToEnd());
      }
    }

    public void Deserialize_Xml(string xml)
    {
      foreach (XElement chunk in XElement.Parse(xml).Elements("Chunk"))
        chunks[(string)chunk.Attribute("name")] = chunk;
    }

    public void ExtractObject(GH_Document document, string name)
    {
      document.Read(chunks[name]);
    }
  }
}

namespace Grasshopper.Kernel
{
  public class GH_Document
  {
    public string Name { get; private set; }

    internal void Read(XElement chunk)
    {
      Name = (string)chunk.Element("Name");
    }
  }
}

namespace Grasshopper
{
  /// <summary>
  /// The object that Rhino hands out for "Grasshopper".
  /// </summary>
  public class GrasshopperScript
  {
    public Result RunAsCommand(GH_Document document, Command command, RhinoDoc doc, RunMode mode)
    {
      RhinoApp.WriteLine("Grasshopper Player: " + document.Name);
      return Result.Success;
    }
  }
}
