/*
 * Stores a style name and, on Execute, assigns it to the shared formatting service's CurrentStyle;
 * nothing here validates the name.
 */
namespace SolroFen.Features.Formatting
{
    public class SetFormatCommand
    {
        #region Fields and properties

        private readonly string styleName;

        #endregion

        #region Constructors and initialization

        public SetFormatCommand(string styleName)
        {
            this.styleName = styleName;
        }

        #endregion

        #region Public methods

        public void Execute()
        {
            SqlFormattingService.Instance.CurrentStyle = this.styleName;
        }
        #endregion
    }
}
