/*
 * Tracks open editor tabs through the host's document events and copies their text into a history
 * store when a trigger fires: a document opening, closing or being saved, any command about to
 * run, or a periodic timer. Update turns settings and the license check into the trigger flags and
 * the timer state. Every save goes through the four-argument static DoHistory. It filters the tabs
 * and reads their contents on the calling thread, then writes them on a BackgroundWorker. A failed
 * save started by the service itself sets a suspended flag that stops the timer and blocks further
 * such saves until the user clicks the tip's action; SaveHistoryAll and SaveHistoryCurrent ignore
 * that flag and report their outcome in tips.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using NLog;
using SolroFen.Controllers.Tips;
using SolroFen.Data.Tips;
using SolroFen.Security;
using SolroFen.Settings;
using Feature = SolroFen.Common.Features.Feature;

namespace SolroFen.Ssms.Editor.History
{
    public class ScriptHistoryService
    {
        #region Private variables

        private static readonly Logging.AddinLogger mLog = Logging.AddinLogManager.GetCurrentClassLogger();

        /// <summary>
        /// Created eagerly; the constructor subscribes to host events, so Dte.Instance must be
        /// usable by the time this type is first touched.
        /// </summary>
        public static readonly ScriptHistoryService Instance = new ScriptHistoryService();

        /// <summary>
        /// Tabs are added in DocumentOpened and removed in DocumentClosing, and found by document
        /// cookie; documents opened before construction never enter the list, so no trigger saves
        /// them.
        /// </summary>
        readonly List<EditorTab> mTabs = new List<EditorTab>();
        private bool mAutosaveEnabled;
        private int mAutosaveInterval;
        /// <summary>
        /// Set by ReactToSavedTabsFailureInInstance and cleared by ResumeWhenTipClicked; while true
        /// the timer is stopped and the two-argument DoHistory does nothing.
        /// </summary>
        private bool mSuspendedDueToError = false;

        /// <summary>
        /// A Windows Forms timer, so Tick is raised on the UI thread and the tick handler can read
        /// document contents there.
        /// </summary>
        private readonly Timer mAutosaveTimer;

        /// <summary>
        /// The DTE event objects are kept in fields because their handlers stop firing once the
        /// event object is garbage collected.
        /// </summary>
        private readonly DocumentEvents mDocEvents;
        private readonly CommandEvents mCmdEvents;

        #endregion

        /// <summary>
        /// The singleton listens to the host's document events and to every command from its
        /// creation; the autosave timer stays off until Update enables it.
        /// </summary>
        private ScriptHistoryService()
        {
            mAutosaveTimer = new Timer();
            mAutosaveTimer.Tick += AutosaveTimer_Tick;
            mDocEvents = Dte.Instance.Events.DocumentEvents;
            mDocEvents.DocumentOpened += DocumentEvents_DocumentOpened;
            mDocEvents.DocumentClosing += DocumentEvents_DocumentClosing;
            mDocEvents.DocumentSaved += DocumentEvents_DocumentSaved;
            // An empty command GUID with ID 0 subscribes to every command, so BeforeExecute fires
            // for all commands, not only script execution.
            mCmdEvents = Dte.Instance.Events.get_CommandEvents(Guid.Empty.ToString("B"), 0);
            mCmdEvents.BeforeExecute += CommandEvents_BeforeExecute;
        }

        #region Public Properties

        public bool SaveOnEditorOpened { get; set; }

        public bool SaveOnEditorClosing { get; set; }

        public bool SaveOnEditorSaved { get; set; }

        public bool SaveOnEditorExecute { get; set; }

        #endregion
        #region Run

        /// <summary>
        /// Has no body; the work happens when Instance is constructed.
        /// </summary>
        public void Run()
        {
        }

        /// <summary>
        /// Takes the Editor Content History options in force: the save triggers and the timer, all
        /// off while the feature is not licensed.
        /// </summary>
        public void Update()
        {
            var settings = SolroFenSettings.Instance;
            var authorized = LicenseController.Instance.IsAuthorized(Feature.History);
            SaveOnEditorOpened = authorized && settings.SaveEditorHistoryOnOpened;
            SaveOnEditorClosing = authorized && settings.SaveEditorHistoryOnClosing;
            SaveOnEditorSaved = authorized && settings.SaveEditorHistoryOnSaved;
            SaveOnEditorExecute = authorized && settings.SaveEditorHistoryOnExecute;
            // The interval is applied before the enabled flag; both setters recompute the timer.
            // Example for a first Update with timer autosave on: the interval setter still sees
            // autosave off and leaves the timer stopped, then the enabled setter finds the timer
            // stopped, saves all tabs at once and starts it.
            AutosaveInterval = settings.EditorHistoryTimerInterval;
            AutosaveEnabled = authorized && settings.SaveEditorHistoryByTimer;
        }

        #endregion

        #region AutosaveEnabled

        /// <summary>
        /// Write-only; the value lives in mAutosaveEnabled.
        /// </summary>
        public bool AutosaveEnabled
        {
            set
            {
                mAutosaveEnabled = value;
                SetAutosaveTimerAccordingToSettings();
            }
        }

        #endregion
        #region AutosaveInterval

        public int AutosaveInterval
        {
            set
            {
                mAutosaveInterval = value;
                SetAutosaveTimerAccordingToSettings();
            }
        }

        #endregion

        #region CurrentEditorTab

        /// <summary>
        /// Returns the tab whose cookie equals the active document frame's cookie, or null when
        /// there is no active frame or its document is not tracked.
        /// </summary>
        public EditorTab CurrentEditorTab
        {
            get
            {
                EditorTab currentTab = null;

                if(mTabs != null)
                {
                    IVsWindowFrame documentFrame = ShellUtilities.GetCurrentDocumentFrame() as IVsWindowFrame;
                    if(documentFrame != null)
                    {
                        currentTab = mTabs.FirstOrDefault(it => it.DocumentCookie == ShellUtilities.GetDocumentCookie(documentFrame));
                    }
                }

                return currentTab;
            }
        }
        #endregion

        #region SaveHistoryAll
        public void SaveHistoryAll()
        {
            DoHistory(mTabs);
        }

        #endregion

        #region SaveHistoryCurrent

        /// <summary>
        /// The lookup calls into the shell, so it is guarded; on failure or no match an empty array
        /// is passed, which yields no items, so nothing is saved and no tip appears.
        /// </summary>
        public void SaveHistoryCurrent()
        {
            EditorTab currentTab = null;

            try
            {
                currentTab = CurrentEditorTab;
            }
            catch (Exception e)
            {
                mLog.LogException(LogLevel.Error, e);
            }

            // ReSharper disable once UseObjectOrCollectionInitializer
            EditorTab[] tabs;
            if(currentTab != null)
            {
                tabs = new EditorTab[1];
                tabs[0] = currentTab;
            }
            else
            {
                tabs = new EditorTab[0];
            }

            DoHistory(tabs);
        }

        #endregion

        #region method DoHistory

        private static void DoHistory(IEnumerable<EditorTab> tabs)
        {
            // Manual saves: success shows an info tip listing the saved titles, failure shows an
            // error tip, and neither touches the suspended flag.
            DoHistory(tabs, "DoHistory", it => OnSavedTabsAnnounce(savedTabs: it), it => OnSavedTabsFailure(exception: it));
        }

        /// <summary>
        /// Saves started by triggers have no success callback, and a failure suspends autosave
        /// through the instance handler.
        /// </summary>
        private void DoHistory(IEnumerable<EditorTab> tabs, string e)
        {
            if(!mSuspendedDueToError)
            {
                DoHistory(tabs, e, null, it => ReactToSavedTabsFailureInInstance(exception: it));
            }
        }

        /// <summary>
        /// The label e is cast to string and passed to each tab's own DoHistory.
        /// </summary>
        private static void DoHistory(IEnumerable<EditorTab> tabs, object e, Action<IEnumerable<EditorTab>> onComplete, Action<Exception> onFailure)
        {
            try
            {
                var runningDocumentTable = new RunningDocumentTable(ServiceCache.ServiceProvider);
                var historyPath = Environment.ExpandEnvironmentVariables(SolroFenSettings.Instance.EditorHistoryPath);

                // Tabs whose moniker starts with the expanded history path, compared ignoring
                // case, are skipped unless new and unsaved. A MaxStoredFileSize of 0 means no
                // limit; with 1000, a length of 1000 passes and 1001 is dropped. Empty or
                // whitespace-only contents are dropped. ToArray makes the running document table
                // reads happen here, on the calling thread, and gives the worker a fixed list.
                var items = tabs.Where(
                    it => it.NewUnsaved
                        || !it.Moniker.StartsWith(historyPath, StringComparison.OrdinalIgnoreCase))
                                .Where(it => SolroFenSettings.Instance.MaxStoredFileSize == 0
                                    || !(it.ContentLength > SolroFenSettings.Instance.MaxStoredFileSize))
                                .Select(
                                    it => new
                                              {
                                                  EditorTab = it,
                                                  Content = runningDocumentTable.GetRunningDocumentContents(it.DocumentCookie)
                                              })
                                .Where(it => !String.IsNullOrEmpty(it.Content) && it.Content.Trim() != String.Empty)
                                .ToArray();

                if(items.Any())
                {
                    var savingTabsBackgroundWorker = new BackgroundWorker();
                    // Tabs are written one after another; the first exception skips the remaining
                    // tabs and arrives as e1.Error.
                    savingTabsBackgroundWorker.DoWork += (sender, e1) => Array.ForEach(items, item => item.EditorTab.DoHistory(item.Content, (string)e));
                    // RunWorkerCompleted is raised on the thread that started the worker when that
                    // thread has a synchronization context, such as the UI thread.
                    savingTabsBackgroundWorker.RunWorkerCompleted += (sender, e1) =>
                        {
                            if(e1.Error != null)
                            {
                                ScriptHistoryService.mLog.LogException(LogLevel.Error, (Exception)e1.Error);
                                if(onFailure != null)
                                {
                                    onFailure(((Exception)e1.Error));
                                }
                            }
                            else if(onComplete != null)
                            {
                                // Reports every filtered tab, not a per-tab success list, because
                                // any failure takes the Error branch instead.
                                onComplete(items.Select(it => it.EditorTab));
                            }
                        };
                    savingTabsBackgroundWorker.RunWorkerAsync();
                }
            }
            catch (Exception messageEx)
            {
                // Failures before the worker starts, such as reading settings or document
                // contents, reach the same failure callback.
                ScriptHistoryService.mLog.LogException(LogLevel.Error, messageEx);
                if(onFailure != null)
                {
                    onFailure(messageEx);
                }
            }
        }


        #endregion
        #region SetAutosaveTimerAccordingToSettings
        private void SetAutosaveTimerAccordingToSettings()
        {
            // Starting a stopped timer saves all tabs immediately, so enabling or resuming does
            // not wait a full interval; changing the interval while it runs does not save.
            if(mAutosaveEnabled && !mSuspendedDueToError && !mAutosaveTimer.Enabled)
            {
                DoHistory(mTabs, "AutosaveTimerTick");
            }

            // The timer runs only while autosave is enabled and not suspended. The tip action
            // clears mSuspendedDueToError, which lets the timer run again.
            mAutosaveTimer.Enabled = mAutosaveEnabled && !mSuspendedDueToError;
            // Timer.Interval must be positive; a zero or negative setting makes this assignment
            // throw back to the caller.
            mAutosaveTimer.Interval = mAutosaveInterval;
        }

        #endregion

        #region Host events handlers

        // here we use try / catch around code completely unaware of what exceptions might occur;
        // we don't want to not return control to original code because of some error inside our code branches
        #region DocumentOpened
        private void DocumentEvents_DocumentOpened(Document document)
        {
            // The tab is built inside the try and added after it, so an exception leaves mTabs
            // unchanged.
            EditorTab newTab = null;
            try
            {
                var runningDocumentTable = new RunningDocumentTable(ServiceCache.ServiceProvider);

                uint documentCookie;
                runningDocumentTable.FindDocument(document.FullName, out documentCookie);
                // A cookie of 0 means the running document table has no such document; such
                // documents are not tracked.
                if(documentCookie != 0)
                {
                    var newDocumentInfo = runningDocumentTable.GetDocumentInfo(documentCookie);
                    if(newDocumentInfo.DocData is IVsPersistDocData)
                    {
                        // A tab is created only when a document frame with the same cookie exists,
                        // so documents with no open editor window are ignored.
                        var documentFrame = ShellUtilities.GetDocumentFrames().FirstOrDefault(it => ShellUtilities.GetDocumentCookie(it) == documentCookie);
                        if(documentFrame != null)
                        {
                            newTab = new EditorTab(
                                guid: Guid.NewGuid(),
                                documentCookie: documentCookie,
                                title: newDocumentInfo.Hierarchy != null && newDocumentInfo.ItemId != 0
                                    ? ShellUtilities.GetTitle(newDocumentInfo.Hierarchy, newDocumentInfo.ItemId)
                                    : String.Empty,
                                moniker: newDocumentInfo.Moniker,
                                newUnsaved: ShellUtilities.GetIsNewUnsaved(documentFrame));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                mLog.LogException(LogLevel.Error, e);
            }

            if(newTab != null)
            {
                mTabs.Add(newTab);
                if(SaveOnEditorOpened)
                {
                    DoHistory(new[] { newTab }, "OpenedTrapped");
                }
            }
        }
        #endregion

        #region DocumentClosing
        private void DocumentEvents_DocumentClosing(Document document)
        {
            EditorTab tab = null;

            try
            {
                uint documentCookie;
                new RunningDocumentTable(ServiceCache.ServiceProvider).FindDocument(document.FullName, out documentCookie);
                // DocumentOpened never tracks cookie 0, so a document that cannot be found matches
                // no tab.
                tab = mTabs.FirstOrDefault(it => it.DocumentCookie == documentCookie);
            }
            catch (Exception e)
            {
                mLog.LogException(LogLevel.Error, e);
            }

            if(tab != null)
            {
                // The tab is removed before saving; its contents are still read during this
                // handler, while the document remains open.
                mTabs.Remove(tab);

                if(SaveOnEditorClosing)
                {
                    DoHistory(new[] { tab }, "ClosingTrapped");
                }
            }
        }
        #endregion

        #region DocumentSaved
        private void DocumentEvents_DocumentSaved(Document document)
        {
            EditorTab tab = null;

            try
            {
                uint documentCookie;
                new RunningDocumentTable(ServiceCache.ServiceProvider).FindDocument(document.FullName, out documentCookie);
                tab = mTabs.FirstOrDefault(it => it.DocumentCookie == documentCookie);
            }
            catch (Exception e)
            {
                mLog.LogException(LogLevel.Error, e);
            }

            if(tab != null)
            {
                // Runs before the history save, so the moniker filter in DoHistory sees whatever
                // AdjustSaved changed.
                tab.AdjustSaved(document.FullName);
                if(SaveOnEditorSaved)
                {
                    DoHistory(new[] { tab }, "SavedTrapped");
                }
            }
        }
        #endregion

        #region DocumentCommandExecutionBefore
        /// <summary>
        /// The parameters are ignored; with SaveOnEditorExecute on, any command while a tracked
        /// editor is active triggers a save.
        /// </summary>
        private void CommandEvents_BeforeExecute(string Guid, int ID, object CustomIn, object CustomOut, ref bool CancelDefault)
        {
            EditorTab tab = null;

            try
            {
                var documentCookie = ShellUtilities.GetDocumentCookie(ShellUtilities.GetCurrentDocumentFrame() as IVsWindowFrame);
                tab = mTabs.FirstOrDefault(it => it.DocumentCookie == documentCookie);
            }
            catch (Exception e)
            {
                mLog.LogException(LogLevel.Error, e);
            }

            if(tab != null)
            {
                if(SaveOnEditorExecute)
                {
                    DoHistory(new[] { tab }, "ExecutionTrapped");
                }
            }
        }
        #endregion

        #region AutosaveTimerTick
        private void AutosaveTimer_Tick(object sender, EventArgs e)
        {
            // The tick does not check the suspended flag itself; the two-argument DoHistory does.
            DoHistory(mTabs, "AutosaveTimerTick");
        }
        #endregion
        #endregion
        #region Error handling

        #region ReactToSavedTabsFailure
        /// <summary>
        /// Called from the worker's completion or from the catch in DoHistory, and only for saves
        /// started by the service itself.
        /// </summary>
        private void ReactToSavedTabsFailureInInstance(Exception exception)
        {
            // logged when it's thrown in DoHistory
            const string ExceptionText = "Exception occurred when attempted to save files: ";
            const string SuffixText = ". Check the settings and use the Tip command below to fix?";

            var text = ExceptionText + exception.Message + SuffixText;

            TipsController.Instance.PlaceTip(
                new Tip(text, TipKind.Error) { CloseButton = true, ProvideAction = ProvideAction },
                0);

            // Setting the flag before recomputing stops the timer, and the two-argument DoHistory
            // ignores later triggers until the flag clears.
            mSuspendedDueToError = true;
            SetAutosaveTimerAccordingToSettings();
        }
        #endregion

        #region ProvideHistoryFileAlteringTip

        // ReSharper disable UnusedParameter.Local
        private Commands.Executor ProvideAction(string id)
        // ReSharper restore UnusedParameter.Local
        {
            // The id argument is ignored; every call returns an action wired to
            // ResumeWhenTipClicked.
            return new Commands.Executor("Proceed to auto save", ResumeWhenTipClicked, null);
        }
        #endregion

        /// <summary>
        /// Clicking the tip action clears the suspended flag, so autosave resumes.
        /// </summary>
        private void ResumeWhenTipClicked()
        {
            mSuspendedDueToError = false;
            // If autosave is enabled, the timer is stopped at this point, so recomputing saves all
            // tabs at once and restarts it.
            SetAutosaveTimerAccordingToSettings();
        }
        #endregion

        #region The Rest

        private static void OnSavedTabsAnnounce(IEnumerable<EditorTab> savedTabs)
        {
            const string ExceptionText = "Autosaved to this folder:";

            if(savedTabs.Any())
            {
                // Aggregate without a seed needs a non-empty sequence, which the Any check
                // ensures; titles "A" and "B" give "Autosaved to this folder:A; B".
                var text = ExceptionText + savedTabs.Select(it => it.Title).Aggregate((e, i) => e + "; " + i);

                TipsController.Instance.PlaceTip(
                    new Tip(
                        text,
                        TipKind.Info) { CloseButton = true },
                    10000);
            }
            else
            {
                TipsController.Instance.PlaceTip(
                    new Tip(
                        "Failed to autosave anything :( ",
                        TipKind.Warning) { CloseButton = true },
                    5000);
            }
        }

        /// <summary>
        /// The argument is typed object and cast to Exception for the message; callers pass the
        /// Exception from DoHistory.
        /// </summary>
        private static void OnSavedTabsFailure(object exception)
        {
            const string ExceptionText = "Exception occurred when attempted to save files: ";

            TipsController.Instance.PlaceTip(
                new Tip(
                    ExceptionText + ((Exception)exception).Message,
                    TipKind.Error) { CloseButton = true },
                10000);
        }

        #endregion
    }
}
