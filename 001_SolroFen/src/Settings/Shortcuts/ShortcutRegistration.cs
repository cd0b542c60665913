using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace SolroFen.Settings.Shortcuts
{
    /// <summary>
    /// A key bound to a sequence of SSMS commands, run one after another when the key is pressed.
    /// A macro slot shows its Caption. Entries are matched on their Shortcut, so two entries with
    /// one key count as the same binding.
    /// </summary>
    [Description("Shortcut")]
    public class ShortcutRegistration
    {
        public ShortcutRegistration()
        {
            Shortcut = Keys.None;
            Caption = string.Empty;
            CommandSequence = new CommandCall[0];
        }

        [Description("Key with its modifiers")]
        public Keys Shortcut { get; set; }

        [Description("Title of the shortcut, shown for its macro")]
        public string Caption { get; set; }

        [Description("SSMS commands run in this order")]
        public CommandCall[] CommandSequence { get; set; }

        /// <summary>
        /// No keys are bound until the user binds them, so this is an empty array, new on every
        /// call so that callers can grow it without touching later defaults.
        /// </summary>
        public static ShortcutRegistration[] GetDefaults()
        {
            return new ShortcutRegistration[0];
        }

        /// <summary>
        /// The whole binding as text: key, caption and commands. Two entries with the same text
        /// bind the same key to the same commands.
        /// </summary>
        public string GetStrongText()
        {
            var commands = (CommandSequence ?? new CommandCall[0])
                .Select(it => it != null && it.Command != null ? it.Command.CommandName : string.Empty);

            return string.Format("{0} \"{1}\": {2}", Shortcut, Caption, string.Join(", ", commands));
        }

        /// <summary>
        /// Takes over the whole binding of another entry; the command sequence is copied, not shared.
        /// </summary>
        public void Assign(ShortcutRegistration other)
        {
            Shortcut = other.Shortcut;
            Caption = other.Caption;
            CommandSequence = (other.CommandSequence ?? new CommandCall[0])
                .Select(it => it == null ? null : new CommandCall { Command = it.Command == null ? null : new CommandReference { CommandName = it.Command.CommandName } })
                .ToArray();
        }

        public override string ToString()
        {
            return string.IsNullOrEmpty(Caption) ? Shortcut.ToString() : Caption;
        }
    }

    /// <summary>
    /// One step of a shortcut's command sequence.
    /// </summary>
    public class CommandCall
    {
        public CommandReference Command { get; set; }

        public override string ToString()
        {
            return Command != null ? Command.ToString() : string.Empty;
        }
    }

    /// <summary>
    /// An SSMS command by its full name, for example "Edit.UrlOpen".
    /// </summary>
    public class CommandReference
    {
        public string CommandName { get; set; }

        public override string ToString()
        {
            return CommandName ?? string.Empty;
        }
    }
}
