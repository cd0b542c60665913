/*
 * Presents one LaunchOptions to the launcher's bound controls. It keeps the reference it is given,
 * so every setter writes straight into that profile and the getters read it back. No copy is made
 * and nothing is saved here. Three scope flags and two target flags stand for single enum and bool
 * values on the profile.
 */
using SolroFen.Ssms.Editor;

namespace SolroFen.Features.GridScripting
{
    /// <summary>
    /// A profile as the launcher's controls bind it: the scope and the target as one flag per
    /// radio button. The Designer's scope buttons read "Per Resultset", "Per Cell" and
    /// "Selection"; they are the current grid, every grid and the selection.
    /// </summary>
    public class LaunchOptionsEditModel
    {
        private readonly LaunchOptions _options;

        public LaunchOptionsEditModel(LaunchOptions options)
        {
            _options = options;
        }

        public object Underlying
        {
            get { return _options; }
        }

        public string Name
        {
            get { return _options.Name; }
        }

        public bool Rows
        {
            get { return _options.Scope == GridDataScope.CurrentGrid; }
            set { SetScope(value, GridDataScope.CurrentGrid); }
        }

        public bool Cell
        {
            get { return _options.Scope == GridDataScope.AllGrids; }
            set { SetScope(value, GridDataScope.AllGrids); }
        }

        public bool Selection
        {
            get { return _options.Scope == GridDataScope.CurrentGridSelection; }
            set { SetScope(value, GridDataScope.CurrentGridSelection); }
        }

        /// <summary>
        /// Clipboard and Save are two views of ToDisk. Setting Clipboard false makes ToDisk true,
        /// the same result as setting Save true, so either radio button's write leaves the pair
        /// consistent.
        /// </summary>
        public bool Clipboard
        {
            get { return !_options.ToDisk; }
            set { _options.ToDisk = !value; }
        }

        public bool Save
        {
            get { return _options.ToDisk; }
            set { _options.ToDisk = value; }
        }

        public string ToDiskSavePath
        {
            get { return _options.ToDiskSavePath; }
            set { _options.ToDiskSavePath = value; }
        }

        public bool OpenClipboardText
        {
            get { return _options.OpenClipboardText; }
            set { _options.OpenClipboardText = value; }
        }

        public bool CopyToClipboard
        {
            get { return _options.CopyToClipboard; }
            set { _options.CopyToClipboard = value; }
        }

        public bool ReplaceClipboard
        {
            get { return _options.ReplaceClipboard; }
            set { _options.ReplaceClipboard = value; }
        }

        public bool CloseLauncherOnComplete
        {
            get { return _options.CloseLauncherOnComplete; }
            set { _options.CloseLauncherOnComplete = value; }
        }

        /// <summary>
        /// A false write is ignored, because an unchecked radio button's binding writes false too.
        /// Going from Selection to Cell, Cell=true sets AllGrids and Selection=false then changes
        /// nothing, in either order.
        /// </summary>
        private void SetScope(bool chosen, GridDataScope scope)
        {
            if (chosen)
                _options.Scope = scope;
        }
    }
}
