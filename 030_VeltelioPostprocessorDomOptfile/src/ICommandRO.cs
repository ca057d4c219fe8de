namespace Veltelio.Postprocessor.Dom.Optfile {
  using Veltelio.Postprocessor.Dom.Fundamental;
  using System;
  using System.Runtime.InteropServices;

  /// <summary>
  /// A named, identified command with its block list, category, state, description, help and
  /// disallowed-message texts, an Advanced string, and flags for generic and user commands.
  /// </summary>
  [ComVisible(true), Guid("E693DF24-AC56-4e9a-AAB1-FBC39F3F90E0")]
  public interface ICommandRO : INamedRO, IIdentifiedRO {

    string Advanced { get; }

    domBlockList Blocks { get; }

    eCommandCategory Category { get; }

    string Description { get; }

    string DisallowedMessage { get; }

    string Help { get; }

    bool IsGeneric { get; }

    bool IsUser { get; }

    eCommandState State { get; }
  }
}
