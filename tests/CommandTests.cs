/*
 * Runs each listed command from the plug-in assembly and checks the one console line it prints.
 */
#region Usings
using System;
using System.IO;
using System.Linq;

using Rhino;
using Rhino.Commands;
using Xunit;
#endregion

public class CommandTests
{
  /// <summary>
  /// Each command decrypts its own definition from ScriptCode and plays it.
  /// </summary>
  [Theory]
  [InlineData("ptsDiagridWires")]
  [InlineData("ptsHexWires")]
  [InlineData("ptsMeshSrfByDis")]
  [InlineData("ptsPebbleOnSrf")]
  [InlineData("ptsVariableCirclesOnSrf")]
  [InlineData("ptsVariableDiagridWiresOnSrf")]
  public void CommandPlaysItsOwnDefinition(string name)
  {
    // Single fails the test unless exactly one concrete command has this name.
    var command = typeof(CompilerPlugin).Assembly.GetTypes()
      .Where(t => !t.IsAbstract && t.IsSubclassOf(typeof(Command)))
      .Select(t => (Command) Activator.CreateInstance(t))
      .Single(c => c.EnglishName == name);
    var output = new StringWriter();
    TextWriter console = Console.Out;
    // RhinoApp.WriteLine writes to Console, so redirecting Console.Out captures the output; the
    // finally block restores it even when the assertion fails.
    Console.SetOut(output);
    try
    {
      Assert.Equal(Result.Success, command.Run(new RhinoDoc(), RunMode.Interactive));
    }
    finally
    {
      Console.SetOut(console);
    }
    // Trim drops WriteLine's newline; for example, ptsHexWires must print Grasshopper Player:
    // ptsHexWires.gh.
    Assert.Equal("Grasshopper Player: " + name + ".gh", output.ToString().Trim());
  }
}
