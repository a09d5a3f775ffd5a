#region Usings
using System;
using System.Collections.Generic;
using System.Linq;

using Rhino;
using Rhino.Commands;
#endregion

/// <summary>
/// Does the host's part: loads the plug-in as Rhino does, then runs each command
/// named on the command line.
/// </summary>
public static class Program
{
  public static void Main(string[] args)
  {
    // Abstract types are skipped because Activator.CreateInstance cannot build them.
    var types = typeof(CompilerPlugin).Assembly.GetTypes().Where(t => !t.IsAbstract).ToList();
    // Single throws unless exactly one plug-in class exists. The plug-in is built before any
    // command, as Rhino loads it.
    Activator.CreateInstance(types.Single(t => t.IsSubclassOf(typeof(Rhino.PlugIns.PlugIn))));
    var commands = new Dictionary<string, Command>();
    foreach (var type in types.Where(t => t.IsSubclassOf(typeof(Command))))
    {
      var command = (Command) Activator.CreateInstance(type);
      // A later command with the same English name replaces the earlier one.
      commands[command.EnglishName] = command;
    }

    foreach (string name in args)
    {
      // Names match case-sensitively, and each run gets a fresh RhinoDoc.
      if (commands.TryGetValue(name, out Command command))
        Console.WriteLine(name + ": " + command.Run(new RhinoDoc(), RunMode.Interactive));
      else
        Console.WriteLine("Unknown command: " + name);
    }
  }
}
