namespace SolroFen.Properties
{
	internal static partial class Resources
	{
		/// <summary>
		/// Messages of the Columns Organizer.
		/// </summary>
		internal static class ColumnsOrganizer
		{
			internal static string CaptionCannotExtractOutputColumns
			{
				get { return "Cannot extract output columns"; }
			}

			internal static string ErrorOnlySelectQueriesAreSupported
			{
				get { return "Only select queries are supported"; }
			}
		}

		/// <summary>
		/// Messages of the Pivot Builder.
		/// </summary>
		internal static class PivotBuilder
		{
			internal static string CaptionCannotExtractOutputColumns
			{
				get { return "Cannot extract output columns"; }
			}
		}
	}
}
