// SSMS host stand-in: the named commands (Commands2/Command) and command bars (CommandBars, CommandBar, its controls,
// popups and buttons) the add-in fills. The main window builds its menus from these bars.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.CommandBars;

namespace SsmsHost
{
    public sealed class Cmds : ComObject, IEnumerable
    {
        /// <summary>The command group DTE gives every add-in's named commands.</summary>
        public const string AddInGroup = "{1E58696E-C90F-11D2-AAB2-00C04F688DDE}";

        /// <summary>The group of the host's own commands (no add-in).</summary>
        public const string HostGroup = "{4A7E1C3B-5D2F-4E8A-9B61-0C3D2E1F5A70}";

        private readonly Host _host;

        public Cmds(Host host) : base(typeof(Commands2), typeof(Commands))
        {
            _host = host;
        }

        public List<Cmd> All { get; } = new List<Cmd>();
        public int Count => All.Count;

        /// <summary>Like DTE: a name (full "ProgID.Name") or a 1-based index; a missing command throws.</summary>
        public Cmd Item(object index, int id) =>
            (index is string s ? Find(s) : All.ElementAtOrDefault(Convert.ToInt32(index) - 1))
            ?? throw new ArgumentException("SSMS host stand-in: no command " + index);

        public Cmd Find(string name) => All.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));

        /// <summary>
        /// The bitmap, the msoButton flag, the context GUIDs and the status value are ignored in
        /// this stub; DTE uses them for the button image and for when the command is available and
        /// enabled.
        /// </summary>
        public Cmd AddNamedCommand2(AddIn addIn, string name, string buttonText, string tooltip, bool msoButton, object bitmap,
            ref object[] contextUIGuids, int vsCommandStatusValue, int commandStyleFlags, vsCommandControlType controlType)
        {
            var full = addIn.ProgID + "." + name;
            if (Find(full) != null)
                throw new ArgumentException("SSMS host stand-in: command " + full + " already exists");
            var cmd = new Cmd(this, (AddInB)ComProxy.Unwrap(addIn), full, All.Count + 1)
            {
                ButtonText = buttonText, Tooltip = tooltip, StyleFlags = commandStyleFlags, ControlType = controlType
            };
            All.Add(cmd);
            return cmd;
        }

        /// <summary>The command a command bar button runs (no command: an empty guid and 0).</summary>
        public void CommandInfo(object commandBarControl, out string guid, out int id)
        {
            var command = (ComProxy.Unwrap(commandBarControl) as BarControl)?.Command;
            guid = command?.Guid ?? Guid.Empty.ToString("B");
            id = command?.ID ?? 0;
        }

        /// <summary>A new popup under <paramref name="parent"/>, or a new top-level bar.</summary>
        public Bar AddCommandBar(string name, vsCommandBarType type, object parent, int position) =>
            ComProxy.Unwrap(parent) is Bar owner
                ? owner.Controls.Insert(new BarControl(owner, MsoControlType.msoControlPopup) { Caption = name }, position).CommandBar
                : _host.Dte.CommandBars.Add(name, null, null, null);

        public IEnumerator GetEnumerator() => All.Select(c => c.Com).ToList().GetEnumerator();
    }

    public sealed class Cmd : ComObject
    {
        private readonly Cmds _owner;

        public Cmd(Cmds owner, AddInB addIn, string name, int id) : base(typeof(Command))
        {
            _owner = owner;
            AddIn = addIn;
            Name = name;
            ID = id;
        }

        public AddInB AddIn { get; }
        public string Name { get; }
        public string Guid => AddIn == null ? Cmds.HostGroup : Cmds.AddInGroup;
        public int ID { get; }
        public object Bindings { get; set; } = new object[0];
        public string ButtonText { get; set; }
        public string Tooltip { get; set; }
        public int StyleFlags { get; set; }
        public vsCommandControlType ControlType { get; set; }
        public List<BarControl> Controls { get; } = new List<BarControl>();

        /// <summary>Places a button for this command on <paramref name="owner"/> (a CommandBar) at a 1-based position.</summary>
        public BarControl AddControl(object owner, int position)
        {
            var bar = (Bar)ComProxy.Unwrap(owner);
            var style = (StyleFlags & 3) == 1 ? MsoButtonStyle.msoButtonIcon
                : (StyleFlags & 3) == 2 ? MsoButtonStyle.msoButtonCaption : MsoButtonStyle.msoButtonIconAndCaption;
            var control = new BarControl(bar, MsoControlType.msoControlButton)
            {
                Caption = ButtonText, TooltipText = Tooltip, Style = style, Command = this
            };
            Controls.Add(control);
            return bar.Controls.Insert(control, position);
        }

        public void Delete()
        {
            Controls.ToList().ForEach(c => c.Delete(null));
            _owner.All.Remove(this);
        }
    }

    public sealed class Bars : ComObject, IEnumerable
    {
        private readonly Host _host;

        /// <summary>
        /// Only the menu bar and these seven menus are made, each with no items. In SSMS they hold
        /// its own commands, so looking up one of those items by caption throws here.
        /// </summary>
        public Bars(Host host) : base(typeof(CommandBars))
        {
            _host = host;
            MenuBar = Add("MenuBar", null, true, null);
            foreach (var menu in new[] { "File", "Edit", "View", "Query", "Tools", "Window", "Help" })
                All.Add(MenuBar.Controls.Insert(new BarControl(MenuBar, MsoControlType.msoControlPopup) { Caption = menu }, 0).CommandBar);
        }

        public List<Bar> All { get; } = new List<Bar>();
        public Bar MenuBar { get; }
        public Bar ActiveMenuBar => MenuBar;
        public int Count => All.Count;

        /// <summary>A bar by name or 1-based index; SSMS has many bars, so a name not seen yet gets a new, empty bar.</summary>
        public Bar this[object index] => index is string s
            ? All.FirstOrDefault(b => string.Equals(b.Name, s, StringComparison.OrdinalIgnoreCase)) ?? Add(s, null, null, null)
            : All[Convert.ToInt32(index) - 1];

        /// <summary>
        /// Position, menuBar and temporary are ignored here, and the new bar never becomes the menu
        /// bar. In Office they set where the bar docks, whether it replaces the active menu bar and
        /// whether it goes away on exit.
        /// </summary>
        public Bar Add(object name, object position, object menuBar, object temporary)
        {
            var bar = new Bar(_host, name as string ?? "Custom " + (All.Count + 1), null);
            All.Add(bar);
            return bar;
        }

        public IEnumerator GetEnumerator() => All.Select(b => b.Com).ToList().GetEnumerator();
    }

    public sealed class Bar : ComObject
    {
        private readonly Host _host;

        public Bar(Host host, string name, BarControl popup) : base(typeof(CommandBar))
        {
            _host = host;
            Name = name;
            Parent = popup;
            Controls = new BarControls(this);
        }

        internal Host Host => _host;
        public string Name { get; set; }
        public BarControl Parent { get; }
        public BarControls Controls { get; }
        /// <summary>
        /// Bars made here start visible; a bar made by Office's CommandBars.Add starts hidden until
        /// Visible is set.
        /// </summary>
        public bool Visible { get; set; } = true;

        public void Delete()
        {
            _host.Dte.CommandBars.All.Remove(this);
            Parent?.Delete(null);
        }
    }

    public sealed class BarControls : ComObject, IEnumerable
    {
        public BarControls(Bar owner) : base(typeof(CommandBarControls))
        {
            Owner = owner;
        }

        public Bar Owner { get; }
        public List<BarControl> All { get; } = new List<BarControl>();
        public int Count => All.Count;

        /// <summary>A 1-based index, or a caption (the '&amp;' access-key marks are ignored).</summary>
        public BarControl this[object index] => index is string s
            ? All.FirstOrDefault(c => string.Equals(c.Caption?.Replace("&", ""), s.Replace("&", ""), StringComparison.OrdinalIgnoreCase))
              ?? throw new ArgumentException("SSMS host stand-in: no control " + s + " on " + Owner.Name)
            : All[Convert.ToInt32(index) - 1];

        /// <summary>
        /// The id, parameter and temporary arguments are ignored, so the control added is always
        /// blank. In Office an id other than 1 adds a copy of that built-in control.
        /// </summary>
        public BarControl Add(object type, object id, object parameter, object before, object temporary)
        {
            var kind = type is int || type is Enum ? (MsoControlType)Convert.ToInt32(type) : MsoControlType.msoControlButton;
            return Insert(new BarControl(Owner, kind), before is int || before is Enum ? Convert.ToInt32(before) : 0);
        }

        /// <summary>Inserts at a 1-based position; 0 or past the end appends.</summary>
        internal BarControl Insert(BarControl control, int position)
        {
            All.Insert(position >= 1 && position <= All.Count ? position - 1 : All.Count, control);
            return control;
        }

        public IEnumerator GetEnumerator() => All.Select(c => c.Com).ToList().GetEnumerator();
    }

    /// <summary>A button (usually for a named command) or a popup holding its own bar.</summary>
    public sealed class BarControl : ComObject
    {
        public BarControl(Bar parent, MsoControlType type)
            : base(type == MsoControlType.msoControlPopup ? typeof(CommandBarPopup) : typeof(CommandBarButton), typeof(CommandBarControl))
        {
            Parent = parent;
            Type = type;
            if (type == MsoControlType.msoControlPopup)
                CommandBar = new Bar(parent.Host, null, this);
        }

        public Bar Parent { get; }
        public MsoControlType Type { get; }
        public Bar CommandBar { get; }
        public BarControls Controls => CommandBar?.Controls;
        public Cmd Command { get; set; }
        public string Caption
        {
            get => _caption;
            set
            {
                _caption = value;
                if (CommandBar != null)
                    CommandBar.Name = value?.Replace("&", "");
            }
        }
        private string _caption;
        public string TooltipText { get; set; }
        public MsoButtonStyle Style { get; set; }
        public bool BeginGroup { get; set; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public int Index => Parent.Controls.All.IndexOf(this) + 1;
        public int Id => Command?.ID ?? 1;

        public void Delete(object temporary)
        {
            Parent.Controls.All.Remove(this);
            Command?.Controls.Remove(this);
        }
    }
}
