/*
 * Holds the column model behind the list generator form. A GenerationSource wraps either a
 * database object's columns or a set of variable names, and each column becomes a ColumnView. A
 * ColumnView stores, per list name, whether that column is selected for generation.
 * GetGenerationListProperties exposes one bool property per list, so a bound grid can show a
 * checkbox column for each list. Lists are fetched through the getLists delegate whenever they are
 * needed, so lists added later are still found.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using SolroFen.Functional;

namespace SolroFen.QuickInput
{
	partial class ListGeneratorForm
	{
		/// <summary>
		///  Represents table or view.
		/// </summary>
		private class GenerationSource
		{
			public GenerationSource(SolroFen.Data.ObjectInfo objectInfo, Func<IEnumerable<GenerationList>> getLists)
			{
				Schema = objectInfo.Schema;
				Name = objectInfo.Name;

				Alias = string.Empty;

				// Passing this lets every column reach its source; ToArray builds all ColumnViews
				// once, here in the constructor.
				Columns = objectInfo.GetColumns().Select(it => new ColumnView(this, it.Name, getLists)).ToArray();
			}

			public GenerationSource(IEnumerable<string> names, Func<IEnumerable<GenerationList>> getLists)
			{
				Schema = string.Empty;
				// A variable source has no schema and takes its display name from the localized
				// resource.
				Name = Localizer.ListGenerator_Variable;

				Alias = string.Empty;

				Columns = names.Select(it => new ColumnView(this, it, getLists)).ToArray();
			}

			public string Schema { get; private set; }
			public string Name { get; private set; }
			public string Alias { get; set; }
			public ColumnView[] Columns { get; private set; }
		}

		private partial class ColumnView
		{
			public ColumnView(GenerationSource source, string name, Func<IEnumerable<GenerationList>> getLists)
			{
				Parent = source;
				Name = name;
				this.getLists = getLists;

				selectedLists = new Dictionary<string, bool>();
			}

			public GenerationSource Parent { get; private set; }
			public string Name { get; private set; }

			/// <summary>
			/// Until a value has been stored, the list's ColumnsSelectedByDefault applies; a name
			/// matching no list gives false.
			/// </summary>
			public bool SelectedForGeneration(string listName)
			{
				var selected = false;

				if (!selectedLists.ContainsKey(listName))
				{
					var list = getLists().FirstOrDefault(it => it.Name == listName);
					if (list != null)
					{
						selected = list.ColumnsSelectedByDefault;
					}
				}
				else
				{
					selected = selectedLists[listName];
				}

				return selected;
			}

			/// <summary>
			/// Only the descriptor setter calls this; once stored, the value always overrides the
			/// list default.
			/// </summary>
			private void SelectedForGeneration(string listName, bool selected)
			{
				selectedLists[listName] = selected;
			}

			public static IEnumerable<PropertyDescriptor> GetGenerationListProperties(IEnumerable<GenerationList> lists, Func<GenerationList, string> getListPropertyName)
			{
				foreach (var list in lists)
				{
					var listName = list.Name;
					var name = getListPropertyName(list);

					// Getter and setter capture listName, so each descriptor reads and writes only
					// its own list's entry.
					Func<ColumnView, bool> getter = columnView => columnView.SelectedForGeneration(listName);
					Action<ColumnView, bool> setter = (columnView, value) => columnView.SelectedForGeneration(listName, value);

					yield return new GenericPropertyDescriptor<ColumnView, bool>(
							getter, setter, name, Localizer.ListGenerator_GenerateColumnGroup);
				}
			}

			private readonly Func<IEnumerable<GenerationList>> getLists;
			/// <summary>
			/// Keyed by list name; a missing key means the list default applies.
			/// </summary>
			private readonly Dictionary<string, bool> selectedLists;
		}
	}
}
