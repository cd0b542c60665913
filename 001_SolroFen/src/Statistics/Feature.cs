/*
 * Lists the add-in features as enum members, each with a readable label from the Description
 * attribute in System.ComponentModel. The label, not the member name, is the display text, and
 * some differ from their names, as SessionsManagement is labelled Workspaces.
 */
using System.ComponentModel;

namespace SolroFen.Statistics
{
	public enum Feature
	{
		/// <summary>
		/// No member has an explicit value, so numbers follow declaration order from 0:
		/// LocateObject is 0, ScriptObject 1 and so on, and inserting or reordering members
		/// renumbers every member after that point.
		/// </summary>
		[Description("Locate object under cursor in Object Explorer")]
		LocateObject,

		[Description("Script object under cursor in new window")]
		ScriptObject,

		[Description("Auto replacements")]
		AutoReplacements,

		[Description("Preferred connections")]
		PreferredConnections,

		[Description("Advanced objects search")]
		ObjectSearch,

		[Description("Synchronize current window with Object Explorer")]
		LocateConnection,

		[Description("Quick connection switch combobox")]
		QuickConnectionSwitch,

		[Description("Simple macros (command sequences)")]
		Macros,

		[Description("Re-define default scripting options")]
		CustomScriptingOptions,

		[Description("Alternative statusbar color per connection")]
		ConnectionColoring,

		[Description("Auto-connect to databases at startup")]
		AutoConnectAtStartUp,

		[Description("Auto-open new query window(s) at startup")]
		AutoOpenSqlWindow,

		[Description("Workspaces")]
		SessionsManagement,

		/// <summary>
		/// The blank line does not detach the attribute; it still applies to SqlFormatting.
		/// </summary>
		[Description("SQL Formatting")]

		SqlFormatting,

		[Description("Custom SSMS window title")]
		CustomSSMSWindowCaption,

		[Description("Copy ResultsGrid Headers")]
		CopyGridHeaders,

		[Description("Copy current Grid Cell contents 1:1")]
		CopyOriginalCellContents,

		[Description("ResultsGrid:Visualizers")]
		ResultsGridVisualizers,

		[Description("ResultsGrid:Scripter")]
		ResultsGridScripter,

		[Description("Important connection alert")]
		ImportantConnectionAlerter,

		[Description("Find Matching BEGIN/END")]
		FindMatchingToken,

		[Description("Find in Results Grid")]
		FindInResultsGrid,

		[Description("Vertical guidelines")]
		Guidelines,

		[Description("Recover last closed tab")]
		RecoverClosedTab,

		[Description("Regions")]
		Regions,

		[Description("Recent Tabs")]
		RecentTabs,

		/// <summary>
		/// Labelled Recent Sessions, apart from RecentTabs above, which is labelled Recent Tabs.
		/// </summary>
		[Description("Recent Sessions")]
		RecentTabsSessions,

		[Description("Editor History")]
		EditorHistory,

		[Description("Recent Connections")]
		RecentConnections,

		[Description("Fatal Actions Guard")]
		FatalActionsGuard,

		[Description("Edit Top N Table Rows ")]
		EditTableDirectly,
	}
}
