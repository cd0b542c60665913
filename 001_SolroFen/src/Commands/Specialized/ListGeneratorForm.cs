using System;
using System.Windows.Forms;
using SolroFen.QuickInput;
using SolroFen.Controllers.Tips;
using SolroFen.Data.Tips;

namespace SolroFen.Commands.Specialized
{
    /// <summary>
    /// Please do not delete. Not used since list generator functionality has been already canceled.
    /// </summary>
    [System.Obsolete("Not used since list generator is canceled.")]
    public class GridListGeneratorCommand
    {
        public void Execute()
        {
            try
            {
                // Reads the grid's column headers; failures here land in the catch blocks below.
                var headers = Ssms.Editor.EditorService.GetGridHeaders(true);

                // EnsureDisplayed is called before the form is filled, so the headers always go to
                // a displayed form.
                ListGeneratorForm.EnsureDisplayed().InitializeWithColumnsFromGrid(headers);
            }
            catch (ApplicationException ex)
            {
                // Only ApplicationException messages are shown to the user, as an error tip that
                // disappears after five seconds.
                TipsController.Instance.PlaceTip(ex.Message, TipKind.Error, Tip.ShowForFiveSeconds);
            }
            catch
            {
                //ignore, sometimes results are not actually in the grid.
            }
        }
    }

    /// <summary>
    /// Please do not delete. Not used since list generator functionality has been already canceled.
    /// </summary>
    [System.Obsolete("Not used since list generator is canceled.")]
    public class InvokeListGeneratorCommand
    {
        public void Execute()
        {
            try
            {
                // Any exception other than ApplicationException is swallowed, so the command fails
                // silently without a tip.
                ListGeneratorForm.EnsureDisplayed();
            }
            catch (ApplicationException ex)
            {
                TipsController.Instance.PlaceTip(ex.Message, TipKind.Error, Tip.ShowForFiveSeconds);
            }
            catch (Exception)
            {
            }
        }
    }
}
