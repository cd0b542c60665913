/*
 * Translates between the form's date-range controls and a DateRange value: ReadDateRange builds
 * one from the selected radio button, check boxes and date pickers, and ApplyDateRange sets those
 * controls from one. BuildExampleMenu makes a context menu whose Tag records which tab's example
 * item was clicked. Dispose releases the designer's components.
 */
using System;
using System.Windows.Forms;
using SolroFen.Data;
using SolroFen.Framework;

namespace SolroFen.Features.ExecutionHistory
{
    public partial class ExecutionHistorySearchForm : Form
    {
        private DateRange ReadDateRange()
        {
            DateRange dateRange;

            // The first checked radio button wins; the All option and no selection both fall
            // through to the final else.
            if (radioDateRangeToday.Checked)
            {
                dateRange = new DateRange { RangeType = DateRangeType.WithinLastHour };
            }
            else if (radioDateRangeYesterday.Checked)
            {
                dateRange = new DateRange { RangeType = DateRangeType.WithinLastDay };
            }
            else if (radioDateRangeLastWeek.Checked)
            {
                dateRange = new DateRange { RangeType = DateRangeType.WithinLastWeek };
            }
            else if (radioDateRangeLastMonth.Checked)
            {
                dateRange = new DateRange { RangeType = DateRangeType.PastMonth };
            }
            else if (radioDateRangeCustom.Checked)
            {
                // An unchecked From or To box leaves that bound null, so Custom can be open on
                // either end.
                dateRange = new DateRange
                {
                    RangeType = DateRangeType.Custom,
                    CustomDateFrom = checkDateFrom.Checked ? datePickerStart.Value : (DateTime?)null,
                    CustomDateTo   = checkDateTo.Checked ? datePickerEnd.Value  : (DateTime?)null
                };
            }
            else
            {
                // Built with no properties set, which covers the All option.
                dateRange = new DateRange();
            }

            return dateRange;
        }

        private void ApplyDateRange(DateRange range)
        {
            // Range types not listed here leave every control unchanged.
            switch (range.RangeType)
            {
                case DateRangeType.WithinLastHour:
                    radioDateRangeToday.Checked = true;
                    break;
                case DateRangeType.NotSpecified:
                    radioDateRangeAll.Checked = true;
                    break;
                case DateRangeType.WithinLastDay:
                    radioDateRangeYesterday.Checked = true;
                    break;
                case DateRangeType.WithinLastWeek:
                    radioDateRangeLastWeek.Checked = true;
                    break;
                case DateRangeType.PastMonth:
                    radioDateRangeLastMonth.Checked = true;
                    break;
                case DateRangeType.Custom:
                    radioDateRangeCustom.Checked = true;

                    // A null bound leaves its check box and picker as they were rather than
                    // unchecking them.
                    if (range.CustomDateFrom != null)
                    {
                        checkDateFrom.Checked = true;
                        datePickerStart.Value = range.CustomDateFrom.Value;
                    }

                    if (range.CustomDateTo != null)
                    {
                        checkDateTo.Checked = true;
                        datePickerEnd.Value = range.CustomDateTo.Value;
                    }
                    break;
            }
        }

        /// <summary>
        /// The lambdas capture menu and tabIndex, so each menu remembers its own tab.
        /// </summary>
        private ContextMenuStrip BuildExampleMenu(int tabIndex)
        {
            var menu = new ContextMenuStrip();

            // Clicking the item sets Tag to tabIndex, e.g. 2, for code that reads it after the
            // menu closes.
            menu.Items.Add(Strings.Get(StringId.ExecutionHistory_ExamplePlaceholder), null,
                (a, b) => menu.Tag = tabIndex);
            // Opening clears Tag on every showing, so a non-null Tag after closing means the item
            // was clicked that time.
            menu.Opening += (a, b) =>
            {
                menu.Tag = null;
            };

            return menu;
        }

        protected override void Dispose(bool disposing)
        {
            // components can be null, so it is checked before disposing; it is released only on an
            // explicit dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
