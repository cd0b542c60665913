/*
 * Lists the add-in's features as the Feature enum and keeps all per-feature data in attributes on
 * the members rather than in code. Depending on the member, these are a Title, a Description,
 * Authorize codes, a Web slug with optional ObsoleteUrls, and a StatisticsCounter with an optional
 * SavingSeconds value. The enum has no methods, so a caller that needs any of this data has to
 * read it from the member's attributes. Values start at 1 and rise by one in declaration order, so
 * a member's position fixes its number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace SolroFen.Common.Features
{
  /// <summary>
  /// Holds 53 members numbered 1 to 53. No member has the value 0, so default(Feature) or an unset
  /// field of this type names no feature. Renaming a member changes the text used by ToString and
  /// Enum.Parse. Inserting or reordering members shifts the number of every later member, which
  /// changes any numeric value already stored or compared.
  /// </summary>
  public enum Feature
  {
    // Connections Management
    [Title("Preferred connections")]
    [Description   ("Preferred connections")]
    [Authorize     ("C", "P")]
    [Web           ("ssms-add-in-preferred-connections")]
    [StatisticsCounter]
    PreferredConnections = 1,
    /// <summary>
    /// Value 2, following the explicit 1 above. ObsoleteUrls keeps the older slug, which is just
    /// the member name, beside the current ssms-add-in- slug.
    /// </summary>
    [Title("Quick Connection Switch")]
    [Description   ("Quick connection switch combobox")]
    [Authorize     ("C", "P")]
    [Web           ("ssms-add-in-quick-connection-switch", ObsoleteUrls = new[] { "QuickConnectionSwitch" })]
    [StatisticsCounter(SavingSeconds=5)]
    QuickConnectionSwitch,
    /// <summary>
    /// Value 3. Only Title, Description and Authorize are set, so a lookup of a Web or
    /// StatisticsCounter attribute on this member comes back empty.
    /// </summary>
    [Title("Unlimited number of preferred connections")]
    [Description   ("Unlimited number of preferred connections")]
    [Authorize     ("P")]
    QuickConnectionSwitchTwoMaxOvercome,
    [Title("Connection Coloring")]
    [Description   ("Alternative status bar color per connection")]
    [Authorize     ("C", "P")]
    [Web           ("ssms-add-in-connection-coloring")]
    [StatisticsCounter]
    ConnectionColoring,
    [Title("Important Database alert")]
    [Description   ("Important connection alert")]
    [Authorize     ("P")]
    [Web           ("ssms-add-in-important-connection-alerter")]
    [StatisticsCounter]
    ImportantConnectionAlerter,
    [Title("Auto-connect to databases at startup")]
    [Description   ("Auto-connect to databases at startup")]
    [Authorize     ("C", "P")]
    [Web           ("ssms-add-in-auto-connect-server-connections-at-startup")]
    [StatisticsCounter]
    AutoConnectConnectionsAtStartup,
    [Title("Auto-open new query window(s) at startup")]
    [Description   ("Auto-open new query window(s) at startup")]
    [Authorize     ("C", "P")]
    [Web           ("ssms-add-in-auto-open-sql-windows-at-startup")]
    [StatisticsCounter]
    AutoOpenSqlWindowsAtStartup,

    // ObjectExplorer
    [Title("Set Connection from Object Explorer")]
    [Description   ("Set Connection from Object Explorer")]
    [Authorize     ("P")]
    [Web           ("ssms-add-in-set-connection-from-object-explorer")]
    [StatisticsCounter(SavingSeconds=15)]
    SetConnectionFromObjectExplorer,
    [Title("Copy full object name from Object Explorer")]
    [Description   ("Copy full object name from Object Explorer")]
    [Authorize     ("P")]
    [Web           ("ssms-add-in-copy-full-object-name-from-object-explorer")]
    [StatisticsCounter(SavingSeconds=10)]
    CopyFullObjectNameFromObjectExplorer,

    // SqlEditor
    [Title("Script Object")]
    [Description   ("Script object under cursor in new window")]
    [Authorize     ("C", "P")]
    [Web           ("ssms-add-in-script-object-from-sql-editor", ObsoleteUrls = new[] { "ScriptObject", "ssms-add-in-custom-scripting-options" })]
    [StatisticsCounter(SavingSeconds=12)]
    ScriptObject,
    /// <summary>
    /// Value 11. Has only Description and StatisticsCounter, with no Title, Authorize or Web. The
    /// slug ssms-add-in-custom-scripting-options appears instead among ScriptObject's ObsoleteUrls
    /// just above.
    /// </summary>
    [Description   ("Re-define default scripting options")]
    [StatisticsCounter]
    CustomScriptingOptions,
    [Title("Edit Top N Table Rows")]
    [Description   ("Edit Top N Table Rows")]
    [Authorize     ("P")]
    [Web           ("ssms-add-in-edit-table-directly")]
    [StatisticsCounter(SavingSeconds=20)]
    EditTopTableRows,
    [Title("Locate Object")]
    [Description   ("Locate object under cursor in Object Explorer")]
    [Authorize     ("C", "P")]
    [Web           ("ssms-add-in-locate-object-in-object-explorer", ObsoleteUrls = new[] { "LocateObject" })]
    [StatisticsCounter(SavingSeconds=10)]
    LocateObject,
    /// <summary>
    /// The Title reads Track current database, but the member name is LocateDatabase. Code that
    /// matches by name must use LocateDatabase.
    /// </summary>
    [Title("Track current database")]
    [Description   ("Synchronize current window with Object Explorer")]
    [Authorize     ("C", "P")]
    [Web           ("ssms-add-in-track-current-database")]
    [StatisticsCounter(SavingSeconds=10)]
    LocateDatabase,
    /// <summary>
    /// Value 15. Like CustomScriptingOptions, this member carries only Description and
    /// StatisticsCounter, so it has no Title, Authorize codes or Web slug.
    /// </summary>
    [Description   ("Auto track current database")]
    [StatisticsCounter]
    AutoTrackDatabase,

    // Documents
    [Title("Autoreplacements")]
    [Description   ("Auto replacements")]
    [Authorize     ("C", "P")]
    [Web           ("ssms-add-in-autoreplacements")]
    [StatisticsCounter(SavingSeconds=3)]
    AutoReplacements,
    [Title("Custom SSMS window title")]
    [Description   ("Custom SSMS window title")]
    [Authorize     ("C", "P")]
    [Web           ("ssms-add-in-window-title")]
    [StatisticsCounter]
    CustomTitle,
    // SearchObjects
    [Title("Advanced objects search")]
    [Description   ("Advanced objects search")]
    [Authorize     ("C", "P")]
    [Web           ("ssms-add-in-advanced-objects-search")]
    [StatisticsCounter(SavingSeconds=30)]
    ObjectSearch,
    /// <summary>
    /// Value 19. Has only Title and Web, with no Description, Authorize or StatisticsCounter.
    /// </summary>
    [Title("Search for Object by Token")]
    [Web           ("ssms-add-in-object-search-by-token")]
    ObjectSearchByToken,
    // Brackets
    [Title("Select Current Statement")]
    [Description   ("Select Current Statement")]
    [Authorize     ("P")]
    [Web           ("ssms-add-in-select-current-statement")]
    [StatisticsCounter(SavingSeconds=5)]
    SelectCurrentStatement,
    [Title("Jump to BEGIN/END")]
    [Description   ("Find Matching BEGIN/END")]
    [Authorize     ("C", "P")]
    [Web           ("ssms-add-in-goto-jump-begin-end")]
    [StatisticsCounter(SavingSeconds=3)]
    FindMatchingToken,
    /// <summary>
    /// Value 22. Same attribute set as ObjectSearchByToken: Title and Web and nothing else.
    /// </summary>
    [Title("Jump between brackets ()")]
    [Web           ("ssms-add-in-jump-between-brackets")]
    JumpBetweenBrackets,
    [Title("Jump between COLUMN/VALUE within INSERT statement")]
    [Description   ("Quickly navigate between COLUMN and corresponding VALUE within INSERT statement")]
    [Authorize     ("C", "P")]
    [Web           ("ssms-add-in-insert-statement-jump-between-column-and-value")]
    [StatisticsCounter(SavingSeconds=15)]
    InsertStatementJumpBetweenColumnAndValue,
    // Formatting
    [Title("Comment/Uncomment selection using /**/")]
    [Description   ("Toggle comment /* */")]
    [Authorize     ("P")]
    [Web           ("ssms-add-in-comment-selection")]
    [StatisticsCounter(SavingSeconds=5)]
    CommentUncommentSelection,
    [Title("Regions")]
    [Description   ("Regions")]
    [Authorize     ("C", "P")]
    [Web           ("ssms-add-in-regions")]
    [StatisticsCounter(SavingSeconds=10)]
    Regions,
    [Title("SQL code formatting")]
    [Description   ("SQL code Formatting")]
    [Authorize     ("C", "P")]
    [Web           ("ssms-add-in-format-sql-document")]
    [StatisticsCounter(SavingSeconds=30)]
    SqlFormatting,
    /// <summary>
    /// Value 27. Another member with only Description and StatisticsCounter.
    /// </summary>
    [Description   ("Format styles editor")]
    [StatisticsCounter]
    FormatStylesEditor,
    // ResultsGrid
    [Title("Results Grid Scripting")]
    [Description   ("ResultsGrid:Scripter")]
    [Authorize     ("P")]
    [Web           ("ssms-add-in-results-grid-script-results")]
    [StatisticsCounter(SavingSeconds=60)]
    GridScripting,
    [Title("Copy Results Grid data to Excel")]
    [Description   ("Copy Results Grid data as XML Spreadsheet (Excel)")]
    [Authorize     ("P")]
    [Web           ("ssms-add-in-results-grid-data-to-excel")]
    [StatisticsCounter(SavingSeconds=30)]
    CopyResultsGridDataAsXmlSpreadsheet,
    [Title("Find in Results Grid")]
    [Description   ("Find data in Results Grid")]
    [Authorize     ("C", "P")]
    [Web           ("ssms-add-in-find-in-results-grid")]
    [StatisticsCounter(SavingSeconds=10)]
    GridSearch,
		[Title("Find Columns in Results Grid")]
		[Description("Find column in Results Grid")]
		[Authorize("P")]
		[Web("ssms-add-in-grid-columns-finder")]
		[StatisticsCounter(SavingSeconds = 10)]
		GridColumnsFinder,
    [Title("Copy Results Grid Headers")]
    [Description   ("Copy ResultsGrid Headers")]
    [Authorize     ("P")]
    [Web           ("ssms-add-in-copy-results-grid-headers")]
    [StatisticsCounter(SavingSeconds=10)]
    GridColumnsCopying,
    [Title("Copy cell data from ResultsGrid 1:1")]
    [Description   ("Copy current Grid Cell contents 1:1")]
    [Authorize     ("P")]
    [Web           ("ssms-add-in-copy-results-grid-cell-contents-line-with-breaks")]
    [StatisticsCounter(SavingSeconds=10)]
    GridCellCopying,
    [Title("Copy as SQL values List")]
    [Description   ("Copy as comma-delimited list, which can be used in WHERE statement")]
    [Authorize     ("P")]
    [Web           ("ssms-add-in-copy-results-grid-cell-values-list")]
    [StatisticsCounter(SavingSeconds=25)]
    GridValuesListCopying,
    /// <summary>
    /// The current slug ends in -feature, and the shorter ssms-add-in-results-grid-visualizers
    /// stays in ObsoleteUrls.
    /// </summary>
    [Title("Results Grid data Visualizers")]
    [Description   ("ResultsGrid:Visualizers")]
    [Authorize     ("P")]
    [Web           ("ssms-add-in-results-grid-visualizers-feature", ObsoleteUrls = new[] { "ssms-add-in-results-grid-visualizers" })]
    [StatisticsCounter(SavingSeconds=60)]
    GridVisualizers,
    // History
    [Title("Recent connections")]
    [Description   ("Recent Connections")]
    [Authorize     ("P")]
    [Web           ("ssms-add-in-recent-connections")]
    [StatisticsCounter(SavingSeconds=20)]
    RecentConnections,
    /// <summary>
    /// ObsoleteUrls keeps an older slug ending in -history-autorecovery next to the current
    /// ssms-add-in-recent-tabs.
    /// </summary>
    [Title("Recent Tabs")]
    [Description   ("Recent Tabs")]
    [Authorize     ("C", "P")]
    [Web           ("ssms-add-in-recent-tabs", ObsoleteUrls = new[] { "ssms-add-in-recent-tabs-history-autorecovery" })]
    [StatisticsCounter(SavingSeconds=60)]
    RecentTabs,
    /// <summary>
    /// Value 38. Of the four members without a Title, this is the only one whose StatisticsCounter
    /// passes a SavingSeconds value.
    /// </summary>
    [Description   ("Recover last closed tab")]
    [StatisticsCounter(SavingSeconds=10)]
    RecoverClosedTab,
    [Title("Recent Sessions")]
    [Description   ("Recent Sessions")]
    [Authorize     ("C", "P")]
    [Web           ("ssms-add-in-recent-sessions")]
    [StatisticsCounter(SavingSeconds=60)]
    RecentSessions,
    /// <summary>
    /// The member is named History, while its Title and Description refer to SQL editor contents.
    /// Code that matches by name must use History.
    /// </summary>
    [Title("SQL Editor contents history")]
    [Description   ("Editor History")]
    [Authorize     ("P")]
    [Web           ("ssms-add-in-sql-editor-contents-history")]
    [StatisticsCounter(SavingSeconds=60)]
    History,
    [Title("Executed SQL Statements History")]
    [Description   ("Execution History")]
    [Authorize     ("C", "P")]
    [Web           ("ssms-add-in-executed-sql-statements-logging-history")]
    [StatisticsCounter]
    ExecutionHistory,
    /// <summary>
    /// The Title and Description say Workspaces, while the Web slug is
    /// ssms-add-in-session-management.
    /// </summary>
    [Title("Workspaces management")]
    [Description   ("Workspaces")]
    [Authorize     ("P")]
    [Web           ("ssms-add-in-session-management")]
    [StatisticsCounter]
    Workspaces,

    // Layout
    [Title("Vertical guidelines")]
    [Description   ("Vertical guidelines")]
    [Web           ("ssms-add-in-guidelines")]
    [StatisticsCounter]
    Guidelines,
    /// <summary>
    /// Value 44. The Guidelines member just above, value 43, has no Authorize attribute, unlike its
    /// neighbours.
    /// </summary>
    [Title("Fatal actions guard")]
    [Description   ("Fatal Actions Guard")]
    [Authorize     ("P")]
    [Web           ("ssms-add-in-fatal-actions-guard")]
    [StatisticsCounter(SavingSeconds=30)]
    ExecutionGuard,
    [Title("Run as Database Query (.dqy) in Excel")]
    [Description   ("Run as Database Query (.dqy) in Excel")]
    [Authorize     ("P")]
    [Web           ("ssms-add-in-run-query-in-excel")]
    [StatisticsCounter(SavingSeconds=60)]
    RunAsDatabaseQuery,
    [Title("Intellisense Completion Fix")]
    [Description   ("Intellisense completion fix")]
    [Authorize     ("P")]
    [Web           ("ssms-add-in-intellisense-completion-fix")]
    [StatisticsCounter(SavingSeconds=5)]
    IntellisenseCompletionFix,
    [Title("Results Grid Aggregates")]
    [Description   ("Results Grid aggregates")]
    [Authorize     ("P")]
    [Web           ("ssms-add-in-grid-aggregates")]
    [StatisticsCounter(SavingSeconds=15)]
    GridAggregates,
    /// <summary>
    /// SavingSeconds=1 is the smallest value passed in this enum. The largest, 60, is used by
    /// GridScripting, GridVisualizers, RecentTabs, RecentSessions, History and RunAsDatabaseQuery.
    /// </summary>
    [Title("Post-Execution Handlers")]
    [Description   ("Post-Execution handlers")]
    [Authorize     ("P")]
    [Web           ("ssms-add-in-execution-post-handling")]
    [StatisticsCounter(SavingSeconds=1)]
    ExecutionPostHandling,
    [Title("Transactions Guard")]
    [Description   ("Transactions Guard")]
    [Authorize     ("P")]
    [Web           ("ssms-add-in-transactions-guard")]
    [StatisticsCounter(SavingSeconds=30)]
    TransactionsGuard,
    /// <summary>
    /// Values 50 to 52 (CommandsMacros, Shortcuts, CommandsDump) all lack Authorize. CommandsMacros
    /// and CommandsDump also carry no StatisticsCounter, and Shortcuts and CommandsDump have no
    /// Description.
    /// </summary>
    [Title("Macros")]
    [Description("Macros & Shortcuts")]
    [Web("ssms-add-in-simple-macros")]
    CommandsMacros,
    [Title("Manage keyboard shortcuts")]
    [Web("ssms-add-in-manage-keyboard-shortcuts")]
    [StatisticsCounter]
    Shortcuts,
    [Title("Dump all SSMS commands and shortcuts")]
    [Web("ssms-add-in-commands-dump")]
    CommandsDump,
    /// <summary>
    /// Value 53, the last member, so a member added after it gets 54 without changing any existing
    /// value. Has no Authorize attribute.
    /// </summary>
    [Title("Update Checker")]
    [Description   ("Check for add-in updates")]
    [Web           ("ssms-add-in-updates-checker")]
    [StatisticsCounter]
    UpdatesChecker,
  }
}
