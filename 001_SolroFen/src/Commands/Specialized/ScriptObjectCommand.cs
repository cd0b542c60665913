/*
 * Scripts a database object, identified by its URN, into a new editor document. Execute shows an
 * info tip and runs the scripting off the calling thread through AsyncWorker. In the completion
 * callback it removes the tip, then either opens the script under a title built from the file name
 * patterns in settings or shows the error as a tip.
 */
namespace SolroFen.Commands.Specialized
{
    using System;
    using System.Text.RegularExpressions;
    using Microsoft.SqlServer.Management.Sdk.Sfc;
    using Microsoft.SqlServer.Management.Smo;
    using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
    using SolroFen.Controllers.Tips;
    using SolroFen.Data.Tips;
    using SolroFen.Settings;
    using SolroFen.Smo;
    using SolroFen.Ssms.Editor;
    using SolroFen.Statistics;
    using SolroFen.Threading;

    public class ScriptObjectCommand
    {
        private readonly UIConnectionInfo _connection;
        private readonly Func<Server> _provideServer;
        private readonly string _urn;

        public ScriptObjectCommand(UIConnectionInfo connection, Func<Server> provideServer, string urn)
        {
            _connection = connection;
            _provideServer = provideServer;
            _urn = urn;
            ScriptForAlter = false;
        }

        /// <summary>
        /// Read inside the background work when it runs, so it must be set before Execute; defaults
        /// to false.
        /// </summary>
        public bool ScriptForAlter { get; set; }

        public void Execute()
        {
            var scriptingObjectTip = new Tip("Scripting object...", TipKind.Info);
            TipsController.Instance.PlaceTip(scriptingObjectTip, 0);

            AsyncWorker.RunAsync<object>(
                () =>
                {
                    // The work returns either the script string or the caught exception as object,
                    // so the callback tells success from failure by type and no exception escapes
                    // the worker.
                    try
                    {
                        return SmoScripter.ScriptObject(_provideServer(), _urn, ScriptForAlter);
                    }
                    catch (Exception e)
                    {
                        return e;
                    }
                },
                result =>
                {
                    // Removed before branching, so the tip goes away whatever the outcome; a
                    // result that is neither string nor Exception opens nothing and shows nothing.
                    TipsController.Instance.EnsureTipRemoved(scriptingObjectTip);

                    var res = result as string;
                    if (res != null)
                    {
                        var urn = new Urn(_urn);
                        var name = urn.GetAttribute("Name");
                        var schema = urn.GetAttribute("Schema");

                        var extTemplate = SolroFenSettings.Instance.ScriptFileNameSettings.Pattern;

                        // Regex.Escape makes the placeholder literal. Example: pattern
                        // "<Schema><Name>.sql" with name Orders gives "<Schema>Orders.sql". Schema
                        // pattern "<Schema>." with schema dbo then gives "dbo.Orders.sql", while
                        // no schema gives "Orders.sql".
                        var title = Regex.Replace(extTemplate, Regex.Escape("<Name>"), name, RegexOptions.IgnoreCase);

                        var schemaPart = string.Empty;
                        if (!string.IsNullOrEmpty(schema))
                        {
                            var schemaTemplate = SolroFenSettings.Instance.ScriptFileNameSettings.SchemaPattern;
                            schemaPart = Regex.Replace(schemaTemplate, Regex.Escape("<Schema>"), schema, RegexOptions.IgnoreCase);
                        }
                        title = Regex.Replace(title, Regex.Escape("<Schema>"), schemaPart, RegexOptions.IgnoreCase);

                        EditorService.CreateDocumentEx(
                            "Script",
                            res,
                            title,
                            new UIConnectionGroupInfo(_connection));
                    }
                    else
                    {
                        var e = result as Exception;
                        if (e != null)
                        {
                            // Only one level of inner exception is appended to the message.
                            var msg = e.Message;
                            if (e.InnerException != null)
                                msg = msg + Environment.NewLine + "Inner exception: " + e.InnerException.Message;
                            TipsController.Instance.PlaceTip(new Tip(msg, TipKind.Error), 4000);
                        }
                    }
                }
            );

            // Counted as soon as the work is queued, whether or not the scripting later succeeds.
            FeatureCounters.Instance.FeatureInvoked(Feature.ScriptObject);
        }
    }
}
