namespace SolroFen.Properties
{
	internal static partial class Resources
	{
		/// <summary>
		/// The designer names and texts of the IntelliSense-like pick list (UI/BoostedIntelliList),
		/// the column its typed token filters (the objects' Name), and its keyboard hook messages.
		/// </summary>
		internal static string form_Name => "intelliSenseList";
		internal static string rvwResultGrid_Name => "rvwResultGrid";
		internal static string tableLayoutPanel1_Name => "tableLayoutPanel1";
		internal static string btnNavigateNow_Name => "btnNavigateNow";
		internal static string btnNavigateNow_Text => "Navigate now";
		internal static string chkFinalizeFiltering_Name => "chkFinalizeFiltering";
		internal static string chkFinalizeFiltering_Text => "Finalize";
		internal static string chkCanEditServer_Name => "chkCanEditServer";
		internal static string chkCanEditServer_Text => "Server";
		internal static string chkUseLike_Name => "chkBxUseLike";
		internal static string chkUseLike_Text => "Like";
		internal static string chkUseWildcardChars_Name => "chkUseWildcardChars";
		internal static string chkUseWildcardChars_Text => "Wildcards";
		internal static string lblServerFilter_Name => "lblServerFilter";
		internal static string lblServerFilter_Text => "Filter:";
		internal static string columntText_Split => "Name";
		internal static string hookKeyboard_Error => "Cannot hook the keyboard";
		internal static string unhookKeyboard_Error => "Cannot unhook the keyboard";
	}
}
