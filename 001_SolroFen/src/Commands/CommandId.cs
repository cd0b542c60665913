/*
 * Gives each command a fixed integer identifier, and gives most of them a caption through
 * System.ComponentModel.DescriptionAttribute that can be read by reflection. Every member sets its
 * value explicitly, so the order of declaration does not affect identifiers, and members are
 * grouped by topic rather than by number. The values cover 1001 to 1054, 1101, 1199 and 1201 to
 * 1232, with no duplicates. A new member has to take a number not yet in that set.
 */
using System.ComponentModel;

namespace SolroFen.Commands
{
    public enum CommandId
    {
        /// <summary>
        /// Connections, at 1001, starts the sequential run and is the lowest value in the enum.
        /// </summary>
        [Description( "Connections" )]
        Connections = 1001,
        /// <summary>
        /// There is no Description here, so a caption lookup on ConnectionsList finds no attribute,
        /// unlike Connections just above.
        /// </summary>
        ConnectionsList = 1002,
        [Description( "Script Object as CREATE" )]
        ScriptObject = 1003,
        [Description( "Script Object as ALTER" )]
        ScriptObjectForAlter = 1004,
        [Description( "Locate object in Object Explorer" )]
        LocateObject = 1005,
        [Description( "Open current DB in Object Explorer" )]
        SynchronizeWithObjectExplorer = 1006,
        [Description( "Auto track current DB" )]
        AutoLocateDatabaseConnection = 1007,
        [Description( "Edit top N rows" )]
        EditTopRows = 1008,
        [Description( "GoTo BEGIN/END" )]
        FindMatchingToken = 1009,
        [ Description( "GoTo BEGIN" ) ]
        GoToBegin = 1010,
        [ Description( "GoTo END" ) ]
        GoToEnd = 1011,
        [ Description( "Jump between COLUMN and VALUE" ) ]
        InsertStatementJumpBetweenColumnAndValue = 1012,
        [ Description( "/*Comment/Uncomment selection*/" ) ]
        SelectionToggleComment = 1013,
        [ Description( "Create region" ) ]
        CreateRegion = 1014,
        [ Description( "Create named region" ) ]
        CreateRegionAskingName = 1015,
        [ Description( "Reparse/refresh regions" ) ]
        ReCreateRegions = 1016,
        [ Description( "Restore last closed tab" ) ]
        ReanimateTopRecentTab = 1017,
        [ Description( "Pick recent tab..." ) ]
        PickRecentTab = 1018,
        [ Description( "Restore last session" ) ]
        ReanimateTopRecentSession = 1019,
        [ Description( "Pick recent session..." ) ]
        PickRecentSession = 1020,
        [ Description( "Save current state" ) ]
        CreateRecentSession = 1021,
        [ Description( "Pick recent connection..." ) ]
        PickRecentConnection = 1022,
        [ Description( "Find in Editor History..." ) ]
        ScriptHistory = 1023,
        [ Description( "Save content snapshot for current document" ) ]
        ScriptHistorySaveCurrent = 1024,
        [ Description( "Save content snapshot for all documents" ) ]
        ScriptHistorySaveAll = 1025,
        [Description( "Styles" )]
        FormatStyles = 1026,
        /// <summary>
        /// FormatStylesList has no caption either, unlike FormatStyles.
        /// </summary>
        FormatStylesList = 1027,
        [Description( "Format SQL" )]
        Format = 1028,
        /// <summary>
        /// This is declared next to Format by topic, but its value 1052 lies past the sequential
        /// 1001–1046 run.
        /// </summary>
        [Description("Locate format options")]
        AdviseFormatOptions = 1052,
        [Description( "SQL Format style templates editor" )]
        FormatEditor = 1029,
        [Description( "Workspaces..." )]
        Workspaces = 1030,
        [Description( "Search for objects" )]
        OpenSearchWindow = 1031,
        [Description( "Run in MS Excel" )]
        RunInExcel = 1032,
        [Description( "Copy all Headers" )]
        GridCopyAllHeaders = 1033,
        [Description( "Copy selected Headers" )]
        GridCopySelectedHeaders = 1034,
        [Description( "Copy current cell 1:1" )]
        GridCopyCurrentCell = 1035,
        [Description("Copy as Values List")]
	    GridCopyAsValuesList = 1048,
        [Description( "Find data in Results Grid" )]
        GridSearch = 1036,
        [Description( "Find column in Results Grid" )]
        FindGridColumn = 1037,
        [Description( "Show grid aggregates" )]
        ShowGridAggregatesToolWindow = 1038,
        [Description( "Script grid data" )]
        GridScriptingLauncher = 1039,
        [Description( "Copy selection as Xml Spreadsheet (Excel)" )]
        GridSelectionToClipboardAsXmlSpreadsheet = 1040,
        [Description( "Configure GuideLines" )]
        GuideLines = 1041,
        [Description( "Feature usage statistics" )]
        FeaturesAssistant = 1042,
        [Description( "Dump SSMS menu structure" )]
        DumpSSMSMenueStructure = 1043,
        [Description( "Dump SSMS Commands" )]
        DumpCommands = 1044,
        [Description( "Settings" )]
        EditSettings = 1045,
        [Description( "About / License" )]
        Activate = 1046,
        /// <summary>
        /// This member has no caption. GridDataVisualizer1 is 1101 and the settings entry below is
        /// 1199, which leaves 1102–1198 unassigned in this enum.
        /// </summary>
        GridDataVisualizer1 = 1101,
        [Description( "Grid Visualizers Settings" )]
        GridDataVisualizersSettings = 1199,
        /// <summary>
        /// Macro01 through Macro32 run consecutively, so MacroNN equals 1200 + NN, e.g. Macro07 =
        /// 1207 and Macro32 = 1232. None of them carries a caption.
        /// </summary>
        Macro01 = 1201,
        Macro02 = 1202,
        Macro03 = 1203,
        Macro04 = 1204,
        Macro05 = 1205,
        Macro06 = 1206,
        Macro07 = 1207,
        Macro08 = 1208,
        Macro09 = 1209,
        Macro10 = 1210,
        Macro11 = 1211,
        Macro12 = 1212,
        Macro13 = 1213,
        Macro14 = 1214,
        Macro15 = 1215,
        Macro16 = 1216,
        Macro17 = 1217,
        Macro18 = 1218,
        Macro19 = 1219,
        Macro20 = 1220,
        Macro21 = 1221,
        Macro22 = 1222,
        Macro23 = 1223,
        Macro24 = 1224,
        Macro25 = 1225,
        Macro26 = 1226,
        Macro27 = 1227,
        Macro28 = 1228,
        Macro29 = 1229,
        Macro30 = 1230,
        Macro31 = 1231,
        Macro32 = 1232,
        /// <summary>
        /// ExecutionHistory is 1047 even though it follows the macros. The members from here down
        /// take 1047, 1049–1051, 1053 and 1054, while 1048 and 1052 are declared further up.
        /// </summary>
        [Description("Find in Execution History...")]
        ExecutionHistory = 1047,
        [Description("Post-Execution Handlers")]
        ExecutionPostCommandsSelector = 1049,
        [Description( "Select Current Statement" )]
        SelectCurrentStatement = 1050,
        [Description("Search for object by token")]
        SearchForObjectByToken = 1051,
        [Description("Columns Organizer")]
        ColumnsOrganizer = 1053,
        /// <summary>
        /// PivotBuilder, at 1054, is the highest value in the 1001-based block, while Macro32 at
        /// 1232 is the highest in the whole enum.
        /// </summary>
        [Description("Pivot Builder")]
        PivotBuilder = 1054
    }
}
