#region Usings
using System;
using System.Reflection;
using System.Resources;

using Grasshopper.Kernel;
using Rhino;
using Rhino.Commands;
using GH_IO.Serialization;
#endregion

/// <summary>
/// This class will be instantiated on demand by the Script Editor.
/// </summary>
[CommandStyle(Style.ScriptRunner)]
public class Command_ptsMeshSrfByDis : Command
{
  // You must implement the EnglishName property.
  // This is the name that will show on the command line when
  // you run the command.
  public override string EnglishName
  {
    get { return "ptsMeshSrfByDis"; }
  }

  // You must implement RunCommand in your class. This function is called when
  // the user runs the command.
  protected override Result RunCommand(RhinoDoc doc, RunMode mode)
  {
    #region Definition loading

    // Built on first run only; later runs reuse the cached document.
    if (_ghDoc == null)
    {
      GH_Archive archive = new GH_Archive();
      ResourceManager resources = new ResourceManager("ScriptCode", Assembly.GetExecutingAssembly());
      // The resource key is EnglishName; renaming the command alone makes GetString return null
      // and DecryptString throw.
      string definition = resources.GetString(EnglishName);
      definition = DecryptString(definition);
      // Format follows _definitionName, not the data: a .gh name means base64 binary, anything
      // else XML.
      if (_definitionName.EndsWith(".gh", StringComparison.OrdinalIgnoreCase))
      {
        byte[] rawBytes = Convert.FromBase64String(definition);
        archive.Deserialize_Binary(rawBytes);
      }
      else
      {
        archive.Deserialize_Xml(definition);
      }
      // Deserialization errors throw before this assignment, leaving _ghDoc null so the next run
      // retries.
      _ghDoc = new GH_Document();
      archive.ExtractObject(_ghDoc, "Definition");
    }

    #endregion

    #region API call

    var GH_RhinoApp = RhinoApp.GetPlugInObject("Grasshopper");
    // Looked up by reflection, so hosts lacking it get a message, not an exception.
    var RunAsCommand = GH_RhinoApp.GetType().GetMethod("RunAsCommand");
    if (RunAsCommand == null)
    {
      RhinoApp.WriteLine("GrasshopperPlayer functionality not found. Make sure you are runninng at least Rhino 7");
      return Result.Failure;
    }
    var result = (Result) RunAsCommand.Invoke(GH_RhinoApp, new object[] { _ghDoc, this, doc, mode });

    #endregion

    return result;
  }

  private string DecryptString(string text)
  {
    if (text == null)
    {
      throw new ArgumentNullException("text");
    }
    if (text.Length == 0)
    {
      return string.Empty;
    }

    byte[] bytes = Convert.FromBase64String(text);

    System.Security.Cryptography.RijndaelManaged crypt = new System.Security.Cryptography.RijndaelManaged();
    crypt.KeySize = 128;
    crypt.BlockSize = 128;
    Guid hash = new Guid("ab9b283d-a7a2-c6af-7856-ef46345f5e88");
    // Key and IV both use the GUID's 16 bytes, matching 128-bit sizes; both must match the
    // encrypting side.
    crypt.Key = hash.ToByteArray();
    crypt.IV = hash.ToByteArray();
    crypt.Mode = System.Security.Cryptography.CipherMode.CBC;
    crypt.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
    var transform = crypt.CreateDecryptor();
    var plain = transform.TransformFinalBlock(bytes, 0, bytes.Length);
    return System.Text.Encoding.UTF8.GetString(plain);
  }

  /// <summary>
  /// The only instance of the Command_ptsMeshSrfByDis command.
  /// </summary>
  public Command_ptsMeshSrfByDis()
  {
  }

  private string _definitionName = @"ptsMeshSrfByDis.gh";
  private GH_Document _ghDoc;

}
