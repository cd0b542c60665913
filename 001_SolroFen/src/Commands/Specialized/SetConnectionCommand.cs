/*
 * Switches the active query editor to a chosen connection group, or opens a new blank SQL script
 * on that connection when the current window frame is not an editor. A failure on either path is
 * caught and shown as a closable error tip. The feature counter is bumped afterward whether or not
 * the switch worked.
 */
using System;

using SolroFen.Controllers.Tips;
using SolroFen.Data.Tips;
using SolroFen.Ssms;
using SolroFen.Ssms.Editor;
using SolroFen.Statistics;

namespace SolroFen.Commands.Specialized
{
    public partial class SetConnectionCommand
    {
        /// <summary>
        /// Only stores the group; nothing is connected until Execute runs.
        /// </summary>
        public SetConnectionCommand(Microsoft.SqlServer.Management.Smo.RegSvrEnum.UIConnectionGroupInfo connectionGroup)
        {
            mConnectionGroup = connectionGroup;
        }

        public void Execute()
        {
            var windowFrame = ShellUtilities.GetCurrentWindowFrame();
            // When the current frame does not yield an EditorObject, the else branch opens a new
            // empty script with the same connection instead.
            if (EditorObject.CreateFrom(windowFrame) is EditorObject editor)
            {
                try
                {
                    editor.SetConnection(mConnectionGroup);
                }
                catch (Exception ex)
                {
                    var tipsController = TipsController.Instance;
                    var tip = new Tip(mInvalidConnectionPrefix + ex.Message, TipKind.Error)
                    {
                        CloseButton = true
                    };

                    tipsController.PlaceTip(tip, 10000);
                }
            }
            else
            {
                try
                {
                    EditorService.CreateSqlScript(mConnectionGroup, string.Empty);
                }
                catch (Exception ex)
                {
                    var tipsController = TipsController.Instance;
                    var tip = new Tip(mInvalidConnectionPrefix + ex.Message, TipKind.Error)
                    {
                        CloseButton = true
                    };

                    tipsController.PlaceTip(tip, 10000);
                }
            }

            // Counted after both branches, so failed attempts are recorded as invocations too.
            FeatureCounters.Instance.FeatureInvoked(Feature.QuickConnectionSwitch);
        }

        /// <summary>
        /// Prepended to the exception message, e.g. "Login failed." becomes "The connection could
        /// not be set: Login failed."
        /// </summary>
        private const string mInvalidConnectionPrefix = "The connection could not be set: ";

        private readonly Microsoft.SqlServer.Management.Smo.RegSvrEnum.UIConnectionGroupInfo mConnectionGroup;
    }
}
