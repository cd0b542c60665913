/*
 * Wraps a command id as a display item whose description and key bindings are read from
 * CommandsController when it is built. Bindings alone can be fetched again later through
 * RefreshShortcuts.
 */
using System.Collections.Generic;
using System.Linq;
using SolroFen.Resources;
using SolroFen.Commands;

namespace SolroFen.Features.Commands
{
  public class CommandView
  {
    private readonly CommandId _id;
    private readonly string _description;

    public CommandId Id
    {
      get { return _id; }
    }

    public string Name
    {
      // Concatenates the prefix with the enum's string form, so the text is recomputed on every
      // access.
      get { return Strings.CommandTitleResPrefix + Id; }
    }

    public string Description
    {
      get { return _description; }
    }

    public string[] Shortcuts { get; private set; }

    public CommandView(CommandId id)
    {
      _id = id;
      _description = CommandsController.GetDescription(id);
      Shortcuts = CommandsController.GetBindings(id);
    }

    public void RefreshShortcuts()
    {
      Shortcuts = CommandsController.GetBindings(Id);
    }

    public static IEnumerable<CommandView> FabricateAll()
    {
      // Select is deferred, so each enumeration of the result builds fresh views and fetches their
      // descriptions and bindings again.
      return CommandsController.GetWellKnownCommandIds().Select(it => new CommandView(it));
    }
  }
}
