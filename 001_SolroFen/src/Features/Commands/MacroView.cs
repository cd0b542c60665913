/*
 * Pairs a command id with a shortcut registration for display. The name is the id's text, the
 * caption comes from the registration, and bindings are read from CommandsController at
 * construction and again on RefreshShortcuts.
 */
using SolroFen.Commands;
using SolroFen.Settings.Shortcuts;

namespace SolroFen.Features.Commands
{
  public class MacroView
  {
    private readonly CommandId _commandId;
    private readonly ShortcutRegistration _shortcutRegistration;

    public CommandId CommandId
    {
      get { return _commandId; }
    }

    public string Name
    {
      get { return CommandId.ToString(); }
    }

    public string Caption
    {
      // Read through the registration on every access rather than copied at construction.
      get { return ShortcutRegistration.Caption; }
    }

    public ShortcutRegistration ShortcutRegistration
    {
      get { return _shortcutRegistration; }
    }

    public string[] Shortcuts { get; private set; }

    public MacroView(CommandId commandId, ShortcutRegistration shortcutRegistration)
    {
      _shortcutRegistration = shortcutRegistration;
      // Uses the constructor argument, so it does not depend on the field being assigned first.
      Shortcuts = CommandsController.GetBindings(commandId);
      _commandId = commandId;
    }

    public void RefreshShortcuts()
    {
      Shortcuts = CommandsController.GetBindings(CommandId);
    }
  }
}
