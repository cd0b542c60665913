using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using SolroFen.Commands;
using SolroFen.Resources;
using SolroFen.Ssms;
using SolroFen.Utils;

namespace SolroFen.Features.Commands
{
    /// <summary>
    /// What the host knows of the add-in's commands by their ids: the keys bound to them and their
    /// descriptions.
    /// </summary>
    public static class CommandsController
    {
        private const CommandId FirstMacro = CommandId.Macro01;
        private const CommandId LastMacro = CommandId.Macro32;

        /// <summary>
        /// The host's bindings of the command ("Global::Ctrl+Shift+1"); none when the host has no
        /// such command.
        /// </summary>
        public static string[] GetBindings(CommandId id)
        {
            EnvDTE.Command command;
            try
            {
                command = DteCommandsController.Commands.Item(Strings.CommandTitleResPrefix + id, -1);
            }
            catch (ArgumentException)
            {
                return new string[0];
            }

            var bindings = command.Bindings as IEnumerable;
            return bindings == null ? new string[0] : bindings.Cast<object>().Select(it => it.ToString()).ToArray();
        }

        /// <summary>
        /// The id's Description; an id without one (ConnectionsList) is described by its name.
        /// </summary>
        public static string GetDescription(CommandId id)
        {
            var description = EnumUtils<CommandId>.GetAttribute<DescriptionAttribute>(id);
            return description != null ? description.Description : id.ToString();
        }

        /// <summary>
        /// Every command id but the macro slots, which have views of their own.
        /// </summary>
        public static CommandId[] GetWellKnownCommandIds()
        {
            return EnumUtils<CommandId>.GetValues().Where(it => it < FirstMacro || it > LastMacro).ToArray();
        }
    }
}
