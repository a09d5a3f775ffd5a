/// <summary>
/// Rhino plug-in whose LoadLibraries sets a static flag on the first call.
/// </summary>
public class CompilerPlugin : Rhino.PlugIns.PlugIn
{
  private static bool librariesLoaded;

  internal static void LoadLibraries()
  {
    // Later calls return here, since the flag is never reset.
    if (librariesLoaded)
      return;
    librariesLoaded = true;
  }
}
