/*
 * Polls on a Windows Forms timer for the connection group of the active SQL script document and
 * calls every registered listener when it differs from the group seen on the previous tick. The
 * first registered listener starts the timer; removing the last disposes it and clears the stored
 * group. The lookup yields null unless the current window frame is the active document frame and
 * its view is a script window with a connection. Lookup errors also yield null, and logging them
 * is gated by _logHelper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;
using Microsoft.VisualStudio.Shell.Interop;
using SolroFen.Diagnostics;
using SolroFen.Logging;
using SolroFen.Ssms;
using SolroFen.Utils;

namespace SolroFen.Connections
{
    public class DocumentsConnectionTracker
    {
        /// <summary>
        /// Shared instance used by all callers; the constructor is private.
        /// </summary>
        public static DocumentsConnectionTracker Instance
            = new DocumentsConnectionTracker();

        /// <summary>
        /// Listeners are held once each; the first registration starts the timer and removing the
        /// last disposes it and forgets the group last seen.
        /// </summary>
        private readonly List<Action> _doSomething;
        private Timer _timer;
        private readonly TimeBouncer _logHelper;

        /// <summary>
        /// Group stored by the last tick, or null when no connected script document was active or
        /// no listeners remain.
        /// </summary>
        public UIConnectionGroupInfo ActiveConnectionGroup { get; private set; }

        private DocumentsConnectionTracker()
        {
            ActiveConnectionGroup = null;
            _doSomething = new List<Action>();
            _logHelper = new TimeBouncer(2, TimeSpan.FromHours(1));
        }

        /// <summary>
        /// Whichever is changed, a SQL server connection or an active document
        /// </summary>
        /// <param name="connectionChanged"></param>
        public void RegisterListener(Action connectionChanged)
        {
            // A listener that is already registered is ignored, so it runs once per change.
            if (!_doSomething.Contains(connectionChanged))
            {
                _doSomething.Add(connectionChanged);

                // The timer is created only when the count goes from zero to one.
                if (_doSomething.Count() == 1)
                {
                    _timer = new Timer();
                    _timer.Interval = 250; // milliseconds
                    _timer.Tick += (_, __) => OnTimerIntervalElapsed();
                    _timer.Start();
                }
            }
        }

        public void UnRegisterListener(Action connectionChanged)
        {
            if (_doSomething.Contains(connectionChanged))
            {
                _doSomething.Remove(connectionChanged);

                // With no listeners left, the timer is disposed and the group reset, so after a
                // later registration the first tick compares against null.
                if (!_doSomething.Any())
                {
                    _timer.Dispose();
                    ActiveConnectionGroup = null;
                }
            }
        }

        private void OnTimerIntervalElapsed()
        {
            var currentGroupInfo = GetActiveConnectionGroup();

            // The group is replaced on every tick, but listeners run only when the comparer
            // reports a change, for example when focus moves from a connected script to a window
            // that yields null.
            var areDifferent =
                !new ConnectionGroupEqualityComparer().Equals(ActiveConnectionGroup, currentGroupInfo);

            ActiveConnectionGroup = currentGroupInfo;

            if (areDifferent)
            {
                // The new group was stored just before, so listeners reading ActiveConnectionGroup
                // see the current value; they run in registration order.
                _doSomething.ForEach(listener => listener());
            }
        }

        private UIConnectionGroupInfo GetActiveConnectionGroup()
        {
            UIConnectionGroupInfo groupInfo;
            // The finally block stops the measurement even when the catch returns early.
            PerformanceMeasuringService.StartMeasuring(string.Empty);
            try
            {
                var currentWindow = ShellUtilities.GetCurrentWindowFrame();
                var activeDocument = ShellUtilities.GetCurrentDocumentFrame();

                // Null unless both frames exist and the focused window frame is the active
                // document frame.
                if (currentWindow != null
                    && activeDocument != null
                    && currentWindow == activeDocument)
                {
                    var document = ShellUtilities.GetView(activeDocument);

                    if (document is ISqlScriptWindowWithConnection scriptWindowWithConnection)
                    {
                        // If ConnectionInfoList is not a UIConnectionGroupInfo, the cast throws
                        // and the catch below returns null.
                        groupInfo = (UIConnectionGroupInfo)scriptWindowWithConnection.ConnectionInfoList;
                    }
                    else
                    {
                        groupInfo = null;
                    }
                }
                else
                {
                    groupInfo = null;
                }


            }
            catch (Exception ex)
            {
                groupInfo = null;

                // The exception is swallowed and null returned whether or not it is logged.
                if (_logHelper.IsLegalAttempt(true))
                {
                    GeneralLogger.Instance.ErrorException(
                        "Error occurred while trying to get current object explorer connection info group.",
                        ex);
                }
                return groupInfo;
            }
            finally
            {
                PerformanceMeasuringService.StopMeasuring(string.Empty);
            }

            return groupInfo;
        }
    }
}
