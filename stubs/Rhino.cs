// Stand-in for the Rhino host (RhinoCommon): only the members that the plug-in calls.
// Rhino itself is not here; this lets the plug-in's commands run.
using System;
using Rhino.Commands;

namespace Rhino
{
  public class RhinoDoc
  {
  }

  public static class RhinoApp
  {
    private static readonly object grasshopper = new Grasshopper.GrasshopperScript();

    public static void WriteLine(string message)
    {
      // Writes to standard output, not Rhino's command history.
      Console.WriteLine(message);
    }

    public static object GetPlugInObject(string plugIn)
    {
      return plugIn == "Grasshopper" ? grasshopper : null;
    }
  }
}

namespace Rhino.PlugIns
{
  public abstract class PlugIn
  {
  }
}

namespace Rhino.Commands
{
  public enum Result
  {
    Success,
    Failure
  }

  public enum RunMode
  {
    Interactive
  }

  public enum Style
  {
    ScriptRunner
  }

  [AttributeUsage(AttributeTargets.Class)]
  public class CommandStyleAttribute : Attribute
  {
    public CommandStyleAttribute(Style style)
    {
    }
  }

  public abstract class Command
  {
    public abstract string EnglishName { get; }

    protected abstract Result RunCommand(RhinoDoc doc, RunMode mode);

    /// <summary>
    /// How the host runs the command typed on its command line.
    /// </summary>
    public Result Run(RhinoDoc doc, RunMode mode)
    {
      return RunCommand(doc, mode);
    }
  }
}
