/*
 * Builds the add-in's list of command adapters when the factory is constructed. The constructor
 * looks up the EnvDTE AddIn object, then appends one adapter per command to the shared
 * commandAdapters field, in the order written. Each adapter pairs a caption with an Execute (or
 * CheckedChanged) delegate, an optional IsEnabled delegate, a Feature tag and one or more
 * CommandPlace entries that carry per-place button style and grouping. Most commands are added
 * only when PluginApplication.Instance reports that it is initialized. The About command is
 * appended in either case, so an uninitialized plugin ends up with that single entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualStudio.CommandBars;
using SolroFen.Commands.Adapters;
using SolroFen.Commands.Specialized;
using SolroFen.Features.DatabaseQuery;
using SolroFen.Features.EditorContentHistory;
using SolroFen.Features.ExecutionHistory;
using SolroFen.Features.ExecutionPostHandling;
using SolroFen.Features.Formatting;
using SolroFen.Features.GridAggregates;
using SolroFen.Features.GridColumnSearch;
using SolroFen.Features.GridDataCopying;
using SolroFen.Features.GridScripting;
using SolroFen.Features.GridSearch;
using SolroFen.Features.Locating;
using SolroFen.Features.MatchingTokensNavigation;
using SolroFen.Features.ObjectSearch;
using SolroFen.Features.PreferredConnections;
using SolroFen.Features.RecentConnections;
using SolroFen.Features.RecentSessions;
using SolroFen.Features.RecentTabs;
using SolroFen.Features.Regions;
using SolroFen.Features.Scripting;
using SolroFen.Features.Workspaces;
using SolroFen.Services;
using SolroFen.Ssms.Editor.History;
using SolroFen.Ssms.Editor.Regions;
using SolroFen.Services.Parsing;
using SolroFen.Services.Statistics;
using SolroFen.Utils.Actions;
using AddIn = EnvDTE.AddIn;
using vsCommandStyle = EnvDTE80.vsCommandStyle;

namespace SolroFen.Commands
{
	public partial class CommandsFactory : EnvDTE.IDTCommandTarget
	{
		/// <summary>
		/// NoInlining stops the JIT from inlining this constructor into its caller. With no access
		/// modifier the constructor is private, so only code inside CommandsFactory can create an
		/// instance.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining) ]
		CommandsFactory ()
		{
			// The list is created first so that every Add below has a list to append to, including
			// the About entry added outside the initialization check.
			commandAdapters = new List<CommandAdapterBase>();
			// SelectSingleObject is asked for an AddIn, and the result is cast explicitly. An
			// object of another type throws InvalidCastException. A null result passes the cast
			// but throws NullReferenceException at the first ProgID read below. Every adapter
			// receives this ProgID as its first constructor argument.
			_addInInstance = (AddIn)PluginApplication.Instance.Connect.SelectSingleObject(typeof(AddIn));
			CommandAdapterBase button;

			// When this is false the whole block is skipped, and only the About adapter after it
			// is registered.
			if (PluginApplication.Instance.IsInitialized)
			{
				// Script Object and the entry after it share Feature.ScriptObject and the same
				// ScriptingService.ScriptObjectAvailable check. They differ in captions, Picture
				// and Execute target. Each CommandPlace sets its own ButtonStyle, so the
				// icon-and-caption style applies per place rather than to the command as a whole.
				commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "Script Object")
				{
					Feature = Common.Features.Feature.ScriptObject,
					Description = "Script object as CREATE TO NEW WINDOW if available or SELECT",
					Tooltip = "Script Object",
					Picture = 104,
					CommandBarButtonStyle = EnvDTE80.vsCommandStyle.vsCommandStylePict,
					Execute = ScriptingService.TryScriptObject,
					IsEnabled = ScriptingService.ScriptObjectAvailable,
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File", "Edit") { ButtonStyle = MsoButtonStyle.msoButtonIconAndCaption },
						new CommandPlace("Script") { ButtonStyle = MsoButtonStyle.msoButtonIconAndCaption }
					},
				});

				// Execute and IsEnabled are static method groups. The delegates are created once,
				// while this constructor runs, and call the same static methods on every
				// invocation.
				commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "Script Object Without New Window")
				{
					Feature = Common.Features.Feature.ScriptObject,
					Description = "Script object as SELECT",
					Tooltip = "Script Object Without New Window",
					Picture = 103,
					CommandBarButtonStyle = EnvDTE80.vsCommandStyle.vsCommandStylePict,
					Execute = ScriptingService.TryScriptObjectSelect,
					IsEnabled = ScriptingService.ScriptObjectAvailable,
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File", "Edit") { ButtonStyle = MsoButtonStyle.msoButtonIconAndCaption },
						new CommandPlace("Script") { ButtonStyle = MsoButtonStyle.msoButtonIconAndCaption }
					},
				});

				// The ampersand in a caption marks the next letter as the menu access key, here L.
				// It stays part of the caption string handed to the adapter.
				commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "&Locate Object")
				{
					Feature = Common.Features.Feature.LocateObject,
					Description = "Open Object Explorer and select object related to current SQL editor",
					Tooltip = "Locate Object",
					Picture = 106,

					Execute = LocatingService.LocateObject,
					IsEnabled = LocatingService.LocateObjectAvailable,
					CommandBarButtonStyle = EnvDTE80.vsCommandStyle.vsCommandStylePict,
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File", "Edit") { ButtonStyle = MsoButtonStyle.msoButtonIconAndCaption },
						new CommandPlace("Script") { ButtonStyle = MsoButtonStyle.msoButtonIconAndCaption }
					},
				});

				// This entry and the Object Search entry further down share Feature.ObjectSearch
				// but call different ObjectSearchService members. Only this one supplies an
				// IsEnabled check.
				commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "Object Search With Document Mask")
				{
					Feature = Common.Features.Feature.ObjectSearch,
					Description = "Search objects using the mask of the current document",
					Tooltip = "Object Search With Document Mask",
					Picture = 147,

					CommandBarButtonStyle = vsCommandStyle.vsCommandStylePict,
					Execute = ObjectSearchService.InvokeObjectSearchWithDocumentMask,
					IsEnabled = ObjectSearchService.ObjectSearchWithDocumentMaskAvailable,
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File", "Edit") { ButtonStyle = MsoButtonStyle.msoButtonIconAndCaption },
						new CommandPlace("Script") { ButtonStyle = MsoButtonStyle.msoButtonIconAndCaption }
					},
				});

				// Both delegates come from SqlWindowEditTopRowsCommand as static method groups, so
				// the enabling check and the action live in one class.
				commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "&Select Top N Rows")
				{
					Feature = Common.Features.Feature.EditTopTableRows,
					Description = "Edit statement SELECT TOP clause or create new one",
					Tooltip = "Select Top N Rows",
					Picture = 115,

					CommandBarButtonStyle = vsCommandStyle.vsCommandStylePict,
					Execute = SqlWindowEditTopRowsCommand.Execute,
					IsEnabled = SqlWindowEditTopRowsCommand.IsEnabled,
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File", "Edit") { ButtonStyle = MsoButtonStyle.msoButtonIconAndCaption },
						new CommandPlace("Script") { ButtonStyle = MsoButtonStyle.msoButtonIconAndCaption }
					},
				});

				// This entry binds CurrentStatementRecognizer members as method groups, while
				// Select Current Statement below wraps its calls in lambdas. Both carry
				// Feature.SelectCurrentStatement. BeginGroup is set at both places, so this
				// command opens a group in each.
				commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "Recognize Current Statement")
				{
					Feature = Common.Features.Feature.SelectCurrentStatement,
					Description = "Current Statement",
					Tooltip = "Current Statement",
					Picture = 146,
					Execute = CurrentStatementRecognizer.Execute,
					IsEnabled = CurrentStatementRecognizer.IsEnabled,
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File", "Edit") { BeginGroup = true },
						new CommandPlace("Script") { BeginGroup = true }
					},
				});

				// Each of the three matching-token commands constructs its own
				// MatchingTokenCommand with a fixed JumpDirection, and its Execute delegate is
				// bound to that instance. So the instance lives as long as the adapter keeps the
				// delegate. IsEnabled is the static MatchingTokenCommand.IsEnabled, shared by all
				// three. This AutoDetect variant has only the Edit place.
				commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "&Find matching token")
				{
					Feature = Common.Features.Feature.FindMatchingToken,
					Description = "Positions cursor on matching token",
					Tooltip = "Find matching token",
					Picture = 127,
					Execute = new MatchingTokenCommand(JumpDirection.AutoDetect).Execute,
					IsEnabled = MatchingTokenCommand.IsEnabled,
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File", "Edit")
					},
				});

				// The Up and Down variants are registered at both the Edit and Script places,
				// unlike the AutoDetect variant above.
				commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "Find matching token &up")
				{
					Feature = Common.Features.Feature.FindMatchingToken,
					Description = "Positions cursor on previous matching token",
					Tooltip = "Find matching token up",
					Picture = 118,
					Execute = new MatchingTokenCommand(JumpDirection.Up).Execute,
					IsEnabled = MatchingTokenCommand.IsEnabled,
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File", "Edit"),
						new CommandPlace("Script")
					},
				});

				// Same shape as the up variant, with JumpDirection.Down, its own caption and its
				// own Picture.
				commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "Find matching token &down")
				{
					Feature = Common.Features.Feature.FindMatchingToken,
					Description = "Positions cursor on next matching token",
					Tooltip = "Find matching token down",
					Picture = 117,
					Execute = new MatchingTokenCommand(JumpDirection.Down).Execute,
					IsEnabled = MatchingTokenCommand.IsEnabled,
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File", "Edit"),
						new CommandPlace("Script")
					},
				});

				// Each lambda calls the static method afresh on every invocation. A lambda can
				// also wrap a method whose signature differs from the delegate type, for example
				// one that returns a value; a method group conversion does not allow that.
				commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "Select Current Statement")
				{
					Feature = Common.Features.Feature.SelectCurrentStatement,
					Description = "Select current statement in SQL editor",
					Tooltip = "Select Current Statement",
					Picture = 128,
					Execute = () => CurrentStatementRecognizer.SelectCurrentStatement(),
					IsEnabled = () => CurrentStatementRecognizer.IsEnabled(),
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File", "Edit"),
						new CommandPlace("Script")
					},
				});

				// A new SelectionToggleCommentCommand instance backs Execute, while IsEnabled is a
				// static member of the same class. The command appears at three places, and only
				// the File place keeps the default ButtonStyle.
				commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "&Toggle Comment")
				{
					Feature = Common.Features.Feature.CommentUncommentSelection,
					Description = "Comments out or removes comment from current statement if enclosed by block comment",
					Tooltip = "Toggle Comment",
					Picture = 102,
					CommandBarButtonStyle = vsCommandStyle.vsCommandStylePict,
					Execute = new SelectionToggleCommentCommand().Execute,
					IsEnabled = SelectionToggleCommentCommand.IsEnabled,
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File", "Edit") { ButtonStyle = MsoButtonStyle.msoButtonIconAndCaption },
						new CommandPlace("File"),
						new CommandPlace("Script") { ButtonStyle = MsoButtonStyle.msoButtonIconAndCaption }
					},
				});

				// BeginGroup is set at every place of Locate Connection. At the Tools and Script
				// places it is combined with the icon-and-caption style in one initializer.
				commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "Locate Connection")
				{
					Feature = Common.Features.Feature.LocateDatabase,
					Description = "Open Object Explorer and select current connection",
					Tooltip = "Locate Connection",
					Picture = 105,

					CommandBarButtonStyle = EnvDTE80.vsCommandStyle.vsCommandStylePict,
					Execute = LocatingService.LocateConnection,
					IsEnabled = LocatingService.LocateConnectionAvailable,
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File", "Edit") { ButtonStyle = MsoButtonStyle.msoButtonIconAndCaption, BeginGroup = true },
						new CommandPlace("File") { BeginGroup = true },
						new CommandPlace("Script") { ButtonStyle = MsoButtonStyle.msoButtonIconAndCaption, BeginGroup = true }
					},
				});

				// A checked adapter receives CheckedChanged instead of Execute, and here that is
				// bound to SqlWindowAutoLocateConnectionCommand.Execute. No IsEnabled delegate is
				// given. The & before t in the caption makes t the access key.
				commandAdapters.Add(button = new CheckedButtonCommandAdapter(_addInInstance.ProgID, "Au&to Locate Connection")
				{
					Feature = Common.Features.Feature.AutoTrackDatabase,
					Description = "Auto locating of newly created connections in Object Explorer",
					Tooltip = "Auto Locate Connection",
					Picture = 119,
					CheckedChanged = SqlWindowAutoLocateConnectionCommand.Execute,
					CommandBarButtonStyle = vsCommandStyle.vsCommandStylePict,
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File", "Edit") { ButtonStyle = MsoButtonStyle.msoButtonIconAndCaption },
						new CommandPlace("File")
					},
				});

				// The three region commands share Feature.Regions and the
				// RegionsService.RegionsAvailable check. Their places add a Regions name to the
				// chains used elsewhere. BeginGroup sits only on this first one, Collapse All
				// Regions.
				commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "Collapse All Regions")
				{
					Feature = Common.Features.Feature.Regions,
					Description = "Collapse all regions in current SQL editor",
					Tooltip = "Collapse All Regions",
					Picture = 129,
					Execute = () => RegionsService.CollapseAllRegions(),
					IsEnabled = () => RegionsService.RegionsAvailable(),
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File", "Edit", "Regions") { BeginGroup = true },
						new CommandPlace("File", "Regions") { BeginGroup = true }
					},
				});

				// Like Collapse All Regions, both delegates are lambdas around static
				// RegionsService calls, but no BeginGroup is set at either place.
				commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "Expand All Regions")
				{
					Feature = Common.Features.Feature.Regions,
					Description = "Expand all regions in current SQL editor",
					Tooltip = "Expand All Regions",
					Picture = 130,
					Execute = () => RegionsService.ExpandAllRegions(),
					IsEnabled = () => RegionsService.RegionsAvailable(),
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File", "Edit", "Regions"),
						new CommandPlace("File", "Regions")
					},
				});

				// Unlike the two region entries above, this one binds ReCreateRegions and
				// RegionsAvailable as method groups. It uses the picture-and-text command style.
				commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "Regions...")
				{
					Feature = Common.Features.Feature.Regions,
					Description = "Convert comments to regions - comment begins marker with '#R' and ends with '#L'",
					Tooltip = "Regions",
					Picture = 131,
					Execute = RegionsService.ReCreateRegions,
					IsEnabled = RegionsService.RegionsAvailable,
					CommandBarButtonStyle = vsCommandStyle.vsCommandStylePictAndText,
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File", "Edit", "Regions"),
						new CommandPlace("File", "Regions")
					},
				});

				// The drop-down adapter is typed by its option type, here NamedAction. GetOptions
				// supplies the items, QueryTitle supplies the control's title, and
				// QueryOptionTitle maps each item to its Name for display. Execute receives the
				// chosen item and calls that item's own Execute. MaxDropDownItems is 300 here and
				// 200 for the formatting profiles below.
				commandAdapters.Add(button = new DropDownCommandAdapter<NamedAction>(_addInInstance.ProgID, "Connection Switch...")
				{
					Feature = Common.Features.Feature.PreferredConnections,
					Description = "Connection Switch...",
					Tooltip = "Connection Switch...",
					MaxDropDownItems = 300,
					GetOptions = ConnectionSwitchController.BuildItems,
					QueryTitle = ConnectionSwitchController.GetTitle,
					QueryOptionTitle = item => item.Name,
					Execute = item => item.Execute(),
					CommandPlaces = new[] { new CommandPlace("File") { BeginGroup = true } },
				});

				// The options are plain profile-name strings, so no QueryOptionTitle mapping is
				// given, and Execute passes the chosen name to SelectProfile. Each lambda reads
				// SqlFormattingService.Instance when it is invoked, not when the constructor runs.
				commandAdapters.Add(button = new DropDownCommandAdapter<string>(_addInInstance.ProgID, "Formatting Profile...")
				{
					Feature = Common.Features.Feature.SqlFormatting,
					Description = "Formatting Profile",
					Tooltip = "Formatting Profile",
					MaxDropDownItems = 200,
					GetOptions = () => SqlFormattingService.Instance.GetProfileNames(),
					QueryTitle = () => SqlFormattingService.Instance.GetCurrentProfileName(),
					Execute = profile => SqlFormattingService.Instance.SelectProfile(profile),
					CommandPlaces = new[] { new CommandPlace("File") { BeginGroup = true } },
				});

				// Format and FormatAvailable are method groups on SqlFormattingService.Instance.
				// Instance is therefore evaluated once, during construction, and both delegates
				// stay bound to that object. This differs from the lambdas of the profile
				// drop-down above.
				commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "&SQL Formatting")
				{
					Feature = Common.Features.Feature.SqlFormatting,
					Description = "Format SQL code structure",
					Tooltip = "SQL Formatting",
					Picture = 125,

					Execute = SqlFormattingService.Instance.Format,
					IsEnabled = SqlFormattingService.Instance.FormatAvailable,
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File", "Edit") { BeginGroup = true },
						new CommandPlace("File")
					},
				});

				// Formatting Advice opens a group only at the Script place; its Tools and File
				// places keep the default settings. Like Format, its delegates are bound to the
				// Instance read at construction.
				commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "Formatting Advice")
				{
					Feature = Common.Features.Feature.SqlFormatting,
					Description = "Recommendations on formatting options",
					Tooltip = "SQL Formatting Hints",
					Picture = 148,

					Execute = SqlFormattingService.Instance.AdviseOptions,
					IsEnabled = SqlFormattingService.Instance.AdviseOptionsAvailable,
					CommandBarButtonStyle = vsCommandStyle.vsCommandStylePict,
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File", "Edit"),
						new CommandPlace("File"),
						new CommandPlace("Script") { BeginGroup = true }
					},
				});

				// Formatting Preview supplies neither IsEnabled nor CommandBarButtonStyle, and it
				// is placed only under Tools, File and Edit. Show is bound to
				// FormattingPreviewService.Instance as it was at construction.
				commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "Formatting Preview")
				{
					Feature = Common.Features.Feature.SqlFormatting,
					Description = "Preview formatting results",
					Tooltip = "Formatting Preview",
					Picture = 126,
					Execute = FormattingPreviewService.Instance.Show,
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File", "Edit"),
					},
				});

				// A new DatabaseQueryService is created only to bind CreateDatabaseQuery.
				// Availability is checked through the static DatabaseQueryAvailable instead.
				commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "New Data&base Query")
				{
					Feature = Common.Features.Feature.RunAsDatabaseQuery,
					Description = "Create new database query editor",
					Tooltip = "New Database Query",
					Picture = 116,

					CommandBarButtonStyle = vsCommandStyle.vsCommandStylePict,
					Execute = new DatabaseQueryService().CreateDatabaseQuery,
					IsEnabled = DatabaseQueryService.DatabaseQueryAvailable,
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File", "Edit") { ButtonStyle = MsoButtonStyle.msoButtonIconAndCaption, BeginGroup = true },
						new CommandPlace("File") { BeginGroup = true }
					},
				});

				// Only Execute is supplied, bound to ShowCommandsSelector on the service instance
				// read at construction. This entry has no availability check.
				commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "Execution Post Handling...")
				{
					Feature = Common.Features.Feature.ExecutionPostHandling,
					Description =
						"Post handling after execution of statement(s) - auto switch session, add marker, select results grid/messages tab, write to file on disk",
					Tooltip = "Execution Post Handling",
					Picture = 145,

					CommandBarButtonStyle = vsCommandStyle.vsCommandStylePict,
					Execute = ExecutionPostHandlingService.Instance.ShowCommandsSelector,
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File", "Edit") { ButtonStyle = MsoButtonStyle.msoButtonIconAndCaption, BeginGroup = true },
						new CommandPlace("File") { BeginGroup = true }
					},
				});

				// This and the following three copy commands are placed at Tools/File/Advanced and
				// at Results, with default button styles.
				commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "Copy Headers To Clipboard")
				{
					Feature = Common.Features.Feature.GridColumnsCopying,
					Description = "Copy data column headers to clipboard",
					Tooltip = "Copy Headers To Clipboard",
					Picture = 107,
					Execute = GridDataCopyingService.CopyHeaders,
					IsEnabled = GridDataCopyingService.CopyHeadersAvailable,
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File", "Advanced"),
						new CommandPlace("Results")
					},
				});

				// This entry shares CopyHeadersAvailable with Copy Headers, so both commands are
				// enabled under the same condition. Execute is a lambda around
				// CopySelectionWithHeaders.
				commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "Copy Selection With Headers To Clipboard")
				{
					Feature = Common.Features.Feature.GridColumnsCopying,
					Description = "Copy selection together with column headers to clipboard",
					Tooltip = "Copy Selection With Headers To Clipboard",
					Picture = 108,
					Execute = () => GridDataCopyingService.CopySelectionWithHeaders(),
					IsEnabled = GridDataCopyingService.CopyHeadersAvailable,
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File", "Advanced"),
						new CommandPlace("Results")
					},
				});

				// This entry uses Feature.GridCellCopying, a separate tag from the
				// GridColumnsCopying carried by the two header commands above.
				commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "Copy Current Cell To Clipboard")
				{
					Feature = Common.Features.Feature.GridCellCopying,
					Description = "Copy current cell to clipboard (NULL is processed)",
					Tooltip = "Copy Current Cell To Clipboard",
					Picture = 109,
					Execute = GridDataCopyingService.CopyCurrentCell,
					IsEnabled = GridDataCopyingService.CopyCurrentCellAvailable,
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File", "Advanced"),
						new CommandPlace("Results")
					},
				});

				// The & before y in the caption makes y the access key.
				// Feature.GridValuesListCopying is distinct from the tags of the other copy
				// commands.
				commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "Cop&y Selection As SQL Insert Values To Clipboard")
				{
					Feature = Common.Features.Feature.GridValuesListCopying,
					Description = "Copy selection as SQL Insert Values SQL command to clipboard",
					Tooltip = "Copy Selection As SQL Insert Values To Clipboard",
					Picture = 144,
					Execute = GridDataCopyingService.CopySqlValues,
					IsEnabled = GridDataCopyingService.CopySqlValuesAvailable,
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File", "Advanced"),
						new CommandPlace("Results")
					},
				});

				// Grid Search and the two tool-window commands after it bind ShowToolWindow and
				// ShowToolWindowAvailable as method groups on their own service's Instance. That
				// fixes each instance at construction. Here BeginGroup is set at the Advanced and
				// Results places but not at File.
				commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "&Grid Search")
				{
					Feature = Common.Features.Feature.GridSearch,
					Description = "Search in query results grid",
					Tooltip = "Grid Search",
					Picture = 123,

					CommandBarButtonStyle = vsCommandStyle.vsCommandStylePict,
					Execute = GridSearchService.Instance.ShowToolWindow,
					IsEnabled = GridSearchService.Instance.ShowToolWindowAvailable,
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File", "Advanced") { ButtonStyle = MsoButtonStyle.msoButtonIconAndCaption, BeginGroup = true },
						new CommandPlace("File"),
						new CommandPlace("Results") { ButtonStyle = MsoButtonStyle.msoButtonIconAndCaption, BeginGroup = true }
					},
				});

				// This uses the same three places as Grid Search but without BeginGroup, and it is
				// tagged Feature.GridColumnsFinder.
				commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "Grid Col&umn Search")
				{
					Feature = Common.Features.Feature.GridColumnsFinder,
					Description = "Advanced Search in query results grid columns",
					Tooltip = "Grid Column Search",
					Picture = 122,

					Execute = GridColumnSearchService.Instance.ShowToolWindow,
					IsEnabled = GridColumnSearchService.Instance.ShowToolWindowAvailable,
					CommandBarButtonStyle = vsCommandStyle.vsCommandStylePict,
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File", "Advanced") { ButtonStyle = MsoButtonStyle.msoButtonIconAndCaption },
						new CommandPlace("File"),
						new CommandPlace("Results") { ButtonStyle = MsoButtonStyle.msoButtonIconAndCaption }
					},
				});

				// Grid Aggregates sets no CommandBarButtonStyle. It uses the icon-and-caption
				// style only at the Results place.
				commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "Grid &Aggregates")
				{
					Feature = Common.Features.Feature.GridAggregates,
					Description = "Aggregates in query results grid",
					Tooltip = "Grid Aggregates",
					Picture = 132,
					Execute = GridAggregatesService.Instance.ShowToolWindow,
					IsEnabled = GridAggregatesService.Instance.ShowToolWindowAvailable,
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File", "Advanced"),
						new CommandPlace("Results") { ButtonStyle = MsoButtonStyle.msoButtonIconAndCaption }
					},
				});

				// IsEnabled uses the same spreadsheet-clipboard check that the next entry binds
				// directly. Here it is a lambda, so GridScriptingService.Instance is read on every
				// check. Execute comes from a new GridScriptingLauncherCommand.
				commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "Script Grid &Data")
				{
					Feature = Common.Features.Feature.GridScripting,
					Description = "Script Grid Data",
					Tooltip = "Script Grid Data",
					Picture = 141,

					CommandBarButtonStyle = vsCommandStyle.vsCommandStylePict,
					Execute = new GridScriptingLauncherCommand().Execute,
					IsEnabled = () => GridScriptingService.Instance.SelectionAsXmlSpreadsheetToClipboardAvailable(),
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File", "Advanced") { ButtonStyle = MsoButtonStyle.msoButtonIconAndCaption, BeginGroup = true },
						new CommandPlace("Results") { ButtonStyle = MsoButtonStyle.msoButtonIconAndCaption, BeginGroup = true },
						new CommandPlace("File")
					},
				});

				// Both delegates here are method groups on GridScriptingService.Instance, taken as
				// it was when this constructor ran.
				commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "Copy Selected As Spread&sheet To Clipboard")
				{
					Feature = Common.Features.Feature.GridScripting,
					Description = "Copy selection to clipboard as spreadsheet - data is formatted as XML",
					Tooltip = "Copy Selection As Spreadsheet To Clipboard",
					Picture = 124,
					Execute = GridScriptingService.Instance.SelectionAsXmlSpreadsheetToClipboard,
					IsEnabled = GridScriptingService.Instance.SelectionAsXmlSpreadsheetToClipboardAvailable,
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File", "Advanced"),
						new CommandPlace("Results")
					},
				});

				// Recent Tabs binds ReanimateTop on RecentTabsService.Instance. Neither
				// recent-tabs command has an IsEnabled delegate, and both are placed under a New
				// name at the Tools/File and File places.
				commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "Recent Tabs")
				{
					Feature = Common.Features.Feature.RecentTabs,
					Description = "Switch to recently used SQL editors",
					Tooltip = "Recent Tabs",
					Picture = 121,

					Execute = RecentTabsService.Instance.ReanimateTop,
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File", "New"),
						new CommandPlace("File", "New") { BeginGroup = true }
					},
				});

				// The list variant runs through a new RecentTabsLauncherCommand instead of calling
				// the service directly.
				commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "Recent Tab&s List")
				{
					Feature = Common.Features.Feature.RecentTabs,
					Description = "Recent Tabs List",
					Tooltip = "Recent Tabs List",
					Picture = 134,
					Execute = new RecentTabsLauncherCommand().Execute,
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File", "New"),
						new CommandPlace("File", "New")
					},
				});

				// The three session entries that start here share Feature.RecentSessions. Only
				// this first one sets BeginGroup, at both of its places.
				commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "&Recent Sessions")
				{
					Feature = Common.Features.Feature.RecentSessions,
					Description = "Switch to recently used sessions",
					Tooltip = "Recent Sessions",
					Picture = 135,
					Execute = RecentSessionsService.Instance.ReanimateTop,
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File", "New") { BeginGroup = true },
						new CommandPlace("File", "New") { BeginGroup = true }
					},
				});

				// As with Recent Tabs List, the list opens through a launcher instance created
				// here rather than through a service method.
				commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "Recent Sessions &List")
				{
					Feature = Common.Features.Feature.RecentSessions,
					Description = "Recent Sessions List",
					Tooltip = "Recent Sessions List",
					Picture = 133,

					Execute = new RecentSessionsLauncherCommand().Execute,
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File", "New"),
						new CommandPlace("File", "New")
					},
				});

				// Reopen Session binds CreateSession on RecentSessionsService.Instance as read at
				// construction, and it has no availability check.
				commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "&Reopen Session")
				{
					Feature = Common.Features.Feature.RecentSessions,
					Description = "Re-open previously closed session",
					Tooltip = "Reopen Session",
					Picture = 136,

					Execute = RecentSessionsService.Instance.CreateSession,
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File", "New"),
						new CommandPlace("File", "New")
					},
				});

				// Queries Search carries Feature.RecentConnections and runs a new
				// RecentConnectionsLauncherCommand. It opens a group at both New places.
				commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "&Queries Search")
				{
					Feature = Common.Features.Feature.RecentConnections,
					Description = "Queries Search",
					Tooltip = "Queries Search",
					Picture = 120,

					Execute = new RecentConnectionsLauncherCommand().Execute,
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File", "New") { BeginGroup = true },
						new CommandPlace("File", "New") { BeginGroup = true }
					},
				});

				// Script History calls the static ScriptHistorySearchForm.EnsureDisplayed.
				// Execution History further down uses the same Picture value and calls its own
				// form's EnsureDisplayed.
				commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "Script History")
				{
					Feature = Common.Features.Feature.History,
					Description = "Search script history",
					Tooltip = "Script History",
					Picture = 110,
					Execute = ScriptHistorySearchForm.EnsureDisplayed,
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File", "History"),
						new CommandPlace("File", "History"),
					},
				});

				// Save and Save All bind SaveHistoryCurrent and SaveHistoryAll to the
				// ScriptHistoryService.Instance read while the constructor runs.
				commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "Save Script History")
				{
					Feature = Common.Features.Feature.History,
					Description = "Save script of current SQL window",
					Tooltip = "Save Script History",
					Picture = 111,
					Execute = ScriptHistoryService.Instance.SaveHistoryCurrent,
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File", "History"),
						new CommandPlace("File", "History"),
					},
				});

				commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "Save All Script History")
				{
					Feature = Common.Features.Feature.History,
					Description = "Save scripts of all SQL windows",
					Tooltip = "Save All Script History",
					Picture = 112,
					Execute = ScriptHistoryService.Instance.SaveHistoryAll,
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File", "History"),
						new CommandPlace("File", "History"),
					},
				});

				// BeginGroup is set at both History places, which the three script-history
				// commands above do not set.
				commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "Execution History")
				{
					Feature = Common.Features.Feature.ExecutionHistory,
					Description = "Search command execution history",
					Tooltip = "Execution History",
					Picture = 110,
					Execute = ExecutionHistorySearchForm.EnsureDisplayed,
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File", "History") { BeginGroup = true },
						new CommandPlace("File", "History") { BeginGroup = true },
					},
				});

				// At its File place Workspaces uses the icon-only button style; its Tools place
				// keeps the default. Execute is bound to a new WorkspacesCommand.
				commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "Workspaces")
				{
					Feature = Common.Features.Feature.Workspaces,
					Description = "Manage workspaces",
					Tooltip = "Workspaces",
					Picture = 137,
					Execute = new WorkspacesCommand().Execute,
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File"),
						new CommandPlace("File") { ButtonStyle = MsoButtonStyle.msoButtonIcon }
					},
				});

				// Object Search has no IsEnabled, unlike Object Search With Document Mask, which
				// shares its Feature tag. It opens a group at the File place.
				commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "&Object Search")
				{
					Feature = Common.Features.Feature.ObjectSearch,
					Description = "Search objects in all available databases and schemas",
					Tooltip = "Object Search",
					Picture = 142,

					CommandBarButtonStyle = vsCommandStyle.vsCommandStylePict,
					Execute = ObjectSearchService.InvokeObjectSearchToolWindow,
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File") { ButtonStyle = MsoButtonStyle.msoButtonIconAndCaption },
						new CommandPlace("File") { BeginGroup = true }
					},
				});

				// It reopens a recent session, so it runs behind that feature's check; no Feature is
				// set for the following entries. The lambda reads SessionsService.Instance on every call.
				commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "Previous Session")
				{
					Feature = Common.Features.Feature.RecentSessions,
					Description = "Switch to previous connection session",
					Tooltip = "Previous Session",
					Picture = 139,
					CommandBarButtonStyle = vsCommandStyle.vsCommandStylePictAndText,

					Execute = () =>
					{
						SessionsService.Instance.SwitchToNextSession();
					},
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File"),
					},
				});

				// ShowStatistics is a method group, so StatisticsService.Instance is read once
				// here at construction. The lambda of the entry above, by contrast, reads its
				// service on each call.
				commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "Statistics")
				{
					Description = "Show usage statistics",
					Tooltip = "Statistics",
					Picture = 138,
					Execute = StatisticsService.Instance.ShowStatistics,
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File") { BeginGroup = true }
					},
				});

				// Options runs a new InvokeSettingsCommand. It uses the icon-and-caption style at
				// the Tools place and opens a group at the File place.
				commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "&Options")
				{
					Description = "Access SolroFen options dialog",
					Tooltip = "Settings",
					Picture = 113,
					CommandBarButtonStyle = EnvDTE80.vsCommandStyle.vsCommandStylePict,
					Execute = new InvokeSettingsCommand().Execute,
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File") { ButtonStyle = MsoButtonStyle.msoButtonIconAndCaption },
						new CommandPlace("File") { BeginGroup = true }
					},
				});

				// The two trace commands build separate TraceShortcutsCommand instances with
				// opposite flag pairs. This one passes onlyVisibleInCommandBar false and onlyText
				// true, and the next passes the reverse. Neither sets a Picture, and both sit
				// under a Shortcuts name.
				commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "Trace Shortc&uts Text")
				{
					Description = "Trace keyboard shortcuts as text",
					Tooltip = "Trace Shortcuts Text",
					Execute = new TraceShortcutsCommand(onlyVisibleInCommandBar: false, onlyText: true).Execute,
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File", "Shortcuts")
					},
				});

				commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "Trace S&hortcuts")
				{
					Description = "Trace keyboard shortcuts",
					Tooltip = "Trace Shortcuts",
					Execute = new TraceShortcutsCommand(onlyVisibleInCommandBar: true, onlyText: false).Execute,
					CommandPlaces = new[]
					{
						new CommandPlace("Tools", "File", "Shortcuts")
					},
				});
			}

			// This is added after the initialization block closes, so About is registered whether
			// or not the plugin reports itself initialized. It is the last entry in the list in
			// either case.
			commandAdapters.Add(button = new ButtonCommandAdapter(_addInInstance.ProgID, "&About...")
			{
				Description = "Show information about SolroFen plugin and offer feedback opportunity",
				Tooltip = "About",
				Picture = 114,
				Execute = new AboutCommand().Execute,
				CommandPlaces = new[]
				{
					new CommandPlace("Tools", "File") { BeginGroup = true }
				},
			});
		}
	}
}
