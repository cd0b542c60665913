/*
 * Opens an edit-top-rows document for a table-like object referenced from the current query
 * window. Execute checks that the active frame holds an editor bound to exactly one connection. It
 * then hands SeekAndPerformObjectCommand a filter (IsEditableEntity) and the OpenEditTopRows
 * callback. OpenEditTopRows builds the query through a type found by reflection, writes it to a
 * temporary file and opens it through a non-public ScriptFactory method. The temporary file is
 * then removed. Failures in either stage are logged and shown as a closable error tip.
 */
using System;
using System.IO;
using System.Reflection;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Sdk.Sfc;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using Microsoft.SqlServer.Management.UserSettings;
using Microsoft.VisualStudio.Shell.Interop;
using NLog;
using SolroFen.Connections;
using SolroFen.Controllers.Tips;
using SolroFen.Data.Tips;
using SolroFen.Logging;
using SolroFen.Reflection;
using SolroFen.Ssms;
using SolroFen.Ssms.Editor;
using SolroFen.Ssms.Parsing;
using SolroFen.Statistics;

namespace SolroFen.Commands.Specialized {
	public partial class SqlWindowEditTopRowsCommand {
		static readonly AddinLogger Logger;
		/// <summary>
		/// Static and shared by all calls; set on the first Execute and reused afterwards.
		/// </summary>
		static Func<SqlEntity, bool> entityFilter;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void Execute() {
			try {
				// The usage counter is recorded before any check, so invocations that return early
				// are still counted.
				FeatureCounters.Instance.FeatureInvoked(Feature.EditTableDirectly);
				IVsWindowFrame frame = ShellUtilities.GetCurrentWindowFrame();
				EditorObject editorObject = EditorObject.CreateFrom(frame);
				// These early returns are silent; IsEnabled applies the same editor test to enable
				// the command.
				if (editorObject == null || !editorObject.SingleConnection) {
					return;
				}
				UIConnectionInfo connection = editorObject.Connection;
				if (connection == null) {
					return;
				}
				if (entityFilter == null) {
					entityFilter = IsEditableEntity;
				}
				// The command receives the frame, the connection and OpenEditTopRows; Fit limits
				// which found entities it acts on.
				SeekAndPerformObjectCommand command = new SeekAndPerformObjectCommand(frame, connection, OpenEditTopRows);
				command.Fit = entityFilter;
				command.Execute();
			}
			catch (Exception x) {
				// Any exception from the steps above ends here instead of reaching the caller.
				HandleError(x);
			}
		}

		/// <summary>
		/// The focus is in a query window bound to one connection.
		/// </summary>
		public static bool IsEnabled() {
			// A null editor object counts as disabled.
			return EditorObject.Examine(ShellUtilities.GetCurrentWindowFrame(), it => it != null && it.SingleConnection);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static void OpenEditTopRows(UIConnectionInfo connection, string urn) {
			try {
				Type scriptingType = ReflectionUtils.GetType(YxqdLRlqXnbpqhdQeN.yrT0VWt3snMpUSqhDZ.v8bbhEQUtn5(9494), YxqdLRlqXnbpqhdQeN.yrT0VWt3snMpUSqhDZ.v8bbhEQUtn5(9526));
				// The connection must be a SqlOlapConnectionInfoBase that is also a
				// SqlConnectionInfo; otherwise the cast throws and HandleError reports it.
				SqlOlapConnectionInfoBase coreConnection = (SqlOlapConnectionInfoBase)connection.ObtainCoreConnection();
				Server server = new Server(new ServerConnection((SqlConnectionInfo)coreConnection));
				Urn objectUrn = new Urn(urn);
				// The row count comes from the user's SSMS EditTopNRows setting and is passed to
				// the query builder as its third argument.
				int topRows = Settings<SqlStudio>.Current.SSMS.CommandOptions.EditTopNRows;
				string query = (string)scriptingType.GetMethod(YxqdLRlqXnbpqhdQeN.yrT0VWt3snMpUSqhDZ.v8bbhEQUtn5(9696)).Invoke(null, new object[] {
					server,
					objectUrn,
					topRows
				});
				// This is built from the same core connection and is created even when the query
				// turns out empty.
				object managedConnection = Activator.CreateInstance(ReflectionUtils.GetType(YxqdLRlqXnbpqhdQeN.yrT0VWt3snMpUSqhDZ.v8bbhEQUtn5(9494), YxqdLRlqXnbpqhdQeN.yrT0VWt3snMpUSqhDZ.v8bbhEQUtn5(9742)), new object[] {
					coreConnection
				});
				// A null or empty query opens nothing and shows no error.
				if (!string.IsNullOrEmpty(query)) {
					string tempFile = null;
					try {
						// tempFile is assigned inside the try so that the finally block can remove
						// it even if document creation fails.
						tempFile = (string)scriptingType.GetMethod(YxqdLRlqXnbpqhdQeN.yrT0VWt3snMpUSqhDZ.v8bbhEQUtn5(9906)).Invoke(null, new object[] {
							query
						});
						// The method is looked up by its exact five-parameter signature; if no
						// such method exists, createDocument is null and the Invoke call fails
						// into the catch.
						MethodInfo createDocument = ServiceCache.ScriptFactory.GetType().GetMethod(YxqdLRlqXnbpqhdQeN.yrT0VWt3snMpUSqhDZ.v8bbhEQUtn5(9930), BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] {
							typeof(DocumentType),
							typeof(DocumentOptions),
							typeof(Urn),
							typeof(IManagedConnection),
							typeof(string)
						}, null);
						// The arguments follow the order of the Type array above; the Urn passed
						// is the object's urn with a suffix appended.
						createDocument.Invoke(ServiceCache.ScriptFactory, new object[] {
							(DocumentType)8,
							(DocumentOptions)2,
							new Urn(urn + YxqdLRlqXnbpqhdQeN.yrT0VWt3snMpUSqhDZ.v8bbhEQUtn5(9962)),
							managedConnection,
							tempFile
						});
					}
					finally {
						// Deletion runs only when a path was returned and the file still exists;
						// an exception from Delete reaches the outer catch.
						if (!string.IsNullOrEmpty(tempFile) && File.Exists(tempFile)) {
							File.Delete(tempFile);
						}
					}
				}
			}
			catch (Exception ex) {
				HandleError(ex);
			}
		}

		/// <summary>
		/// Logs the exception at Error level, then shows the shared error text in a tip the user
		/// can close.
		/// </summary>
		static void HandleError(Exception e) {
			Logger.LogException(LogLevel.Error, e);
			TipsController instance = TipsController.Instance;
			Tip tip = new Tip(GetErrorText(), TipKind.Error);
			tip.CloseButton = true;
			instance.PlaceTip(tip, Tip.ShowForFiveSeconds);
		}

		static string GetErrorText() {
			return YxqdLRlqXnbpqhdQeN.yrT0VWt3snMpUSqhDZ.v8bbhEQUtn5(9976);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SqlWindowEditTopRowsCommand() {
			eT7L93W8t3LdaOpySV.RBHBFoaYmBDlxBPF32.JfF7n35z8mBES();
			EYaSbRqxEATxagLRuRx(this);
		}

		/// <summary>
		/// Accepts an entity whose Urn.Type equals either of the two fixed type strings.
		/// </summary>
		static bool IsEditableEntity(SqlEntity entity) {
			return entity.Urn.Type == YxqdLRlqXnbpqhdQeN.yrT0VWt3snMpUSqhDZ.v8bbhEQUtn5(10442) ||
					entity.Urn.Type == YxqdLRlqXnbpqhdQeN.yrT0VWt3snMpUSqhDZ.v8bbhEQUtn5(10456);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static SqlWindowEditTopRowsCommand() {
			eT7L93W8t3LdaOpySV.RBHBFoaYmBDlxBPF32.JfF7n35z8mBES();
			// The logger is created once, when the class is first used.
			Logger = AddinLogManager.GetCurrentClassLogger();
		}
	}
}
