using System;
using System.Windows.Forms;
using SolroFen.Data;
using SolroFen.Framework;

namespace SolroFen.Features.ExecutionHistory
{
    public partial class ExecutionHistorySearchForm : Form
    {
        /// <summary>
        /// The checks run in a fixed order, so if more than one control is checked, the first one
        /// listed decides the range type.
        /// </summary>
        private DateRange ReadDateRange()
        {
            DateRange dateRange;

            if (HpHz3lGB0j.Checked)
            {
                dateRange = new DateRange { RangeType = DateRangeType.WithinLastHour };
            }
            else if (RxFzK7qGBg.Checked)
            {
                dateRange = new DateRange { RangeType = DateRangeType.WithinLastDay };
            }
            else if (UYKz4LHs1g.Checked)
            {
                dateRange = new DateRange { RangeType = DateRangeType.WithinLastWeek };
            }
            else if (PhrzC8vSCF.Checked)
            {
                dateRange = new DateRange { RangeType = DateRangeType.PastMonth };
            }
            else if (zstzTH9dHD.Checked)
            {
                dateRange = new DateRange
                {
                    RangeType = DateRangeType.Custom,
                    CustomDateFrom = UvrzadKda4.Checked ? rHfzvLXFTN.Value : (DateTime?)null,
                    CustomDateTo   = wnXzGv4LQt.Checked ? BVPzq3KFaC.Value  : (DateTime?)null
                };
            }
            else
            {
                // If no control is checked, the range keeps the defaults of a new DateRange.
                dateRange = new DateRange();
            }

            return dateRange;
        }

        private void ApplyDateRange(DateRange range)
        {
            // Range types not listed here change no control.
            switch (range.RangeType)
            {
                case DateRangeType.WithinLastHour:
                    HpHz3lGB0j.Checked = true;
                    break;
                case DateRangeType.NotSpecified:
                    DNqzQluw86.Checked = true;
                    break;
                case DateRangeType.WithinLastDay:
                    RxFzK7qGBg.Checked = true;
                    break;
                case DateRangeType.WithinLastWeek:
                    UYKz4LHs1g.Checked = true;
                    break;
                case DateRangeType.PastMonth:
                    PhrzC8vSCF.Checked = true;
                    break;
                case DateRangeType.Custom:
                    zstzTH9dHD.Checked = true;

                    // A null bound leaves its controls as they were; it does not uncheck them.
                    if (range.CustomDateFrom != null)
                    {
                        UvrzadKda4.Checked = true;
                        rHfzvLXFTN.Value = range.CustomDateFrom.Value;
                    }

                    if (range.CustomDateTo != null)
                    {
                        wnXzGv4LQt.Checked = true;
                        BVPzq3KFaC.Value = range.CustomDateTo.Value;
                    }
                    break;
            }
        }

        private ContextMenuStrip BuildExampleMenu(int tabIndex)
        {
            var menu = new ContextMenuStrip();

            menu.Items.Add(Strings.Get(StringId.ExecutionHistory_ExamplePlaceholder), null,
                (a, b) => menu.Tag = tabIndex);
            // Tag is cleared on every opening, so it holds tabIndex only if the item was clicked
            // since the menu last opened.
            menu.Opening += (a, b) =>
            {
                menu.Tag = null;
            };

            return menu;
        }

        protected override void Dispose(bool disposing)
        {
            // Owned objects are released only on an explicit Dispose, not from the finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
