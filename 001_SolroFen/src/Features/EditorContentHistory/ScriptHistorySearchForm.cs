/*
 * Converts between the history search form's controls and search criteria values. SetTargetFiles
 * maps a TargetFiles value onto its radio buttons, while GetDateRange and SetDateRange read and
 * write the date options as a DateRange. Each tab's context menu reuses SetDateRange to reset the
 * date tab. Dispose releases the component container before the base form.
 */
using System;
using System.Windows.Forms;
using SolroFen.Data;

namespace SolroFen.Features.EditorContentHistory
{
	public partial class ScriptHistorySearchForm : Form
	{
		private void SetTargetFiles( TargetFiles e )
		{
			// Every target radio button is assigned, so a value matching none of the four leaves
			// them all unchecked.
			rdbTargetAll.Checked = e == TargetFiles.All;
			rdbTargetSaved.Checked = e == TargetFiles.Saved;
			rdbTargetUnsaved.Checked = e == TargetFiles.Unsaved;
			rdbTargetActiveOnly.Checked = e == TargetFiles.ActiveOnly;
		}

		private SolroFen.Data.DateRange GetDateRange()
		{
			// Options are tested in order and the first checked one wins. A custom range keeps
			// each bound only when its check box is ticked, so an unticked From gives an open
			// start. With Any date selected, no tested option matches and a default DateRange is
			// returned.
			return rdbLastHour.Checked ? new SolroFen.Data.DateRange { Type = DateRangeType.WithinLastHour } :
				rdbLastDay.Checked ? new SolroFen.Data.DateRange { Type = DateRangeType.WithinLastDay } :
					rdbLastWeek.Checked ? new SolroFen.Data.DateRange { Type = DateRangeType.WithinLastWeek } :
						rdbPastMonth.Checked ? new SolroFen.Data.DateRange { Type = DateRangeType.PastMonth } :
							rdbCustomRange.Checked ? new SolroFen.Data.DateRange { Type = DateRangeType.Custom, CustomDateFrom = ( chkDateFrom.Checked ? (DateTime?)dtpDateFrom.Value : null ), CustomDateTo = ( chkDateTo.Checked ? (DateTime?)dtpDateTo.Value : null ) } : new SolroFen.Data.DateRange();
		}

		private void SetDateRange( SolroFen.Data.DateRange value )
		{
			switch ( value.Type )
			{
				case DateRangeType.NotSpecified:
					rdbAnyDate.Checked = true;
					break;
				case DateRangeType.WithinLastHour:
					rdbLastHour.Checked = true;
					break;
				case DateRangeType.WithinLastDay:
					rdbLastDay.Checked = true;
					break;
				case DateRangeType.WithinLastWeek:
					rdbLastWeek.Checked = true;
					break;
				case DateRangeType.PastMonth:
					rdbPastMonth.Checked = true;
					break;
				case DateRangeType.Custom:
					rdbCustomRange.Checked = true;
					if ( value.CustomDateFrom.HasValue )
					{
						chkDateFrom.Checked = true;
						dtpDateFrom.Value = value.CustomDateFrom.Value;
					}

					if ( value.CustomDateTo.HasValue )
					{
						chkDateTo.Checked = true;
						dtpDateTo.Value = value.CustomDateTo.Value;
					}

					break;
			}
		}

		private ContextMenuStrip CreateTabContextMenu( int tabIndex )
		{
			var menu = new ContextMenuStrip();

			menu.Items.Add( "Clear current fields", null, ( s, e )
				=>
			{
				// tabIndex is captured when the menu is built, so each tab's menu clears only that
				// tab's fields.
				switch ( tabIndex )
				{
					case tabIndAdvSearch:
						opName.Text = "";
						comboBox1.Text = "";
						url.Text = "";
						folderPath.Text = "";
						cmbSource.Text = "";
						cmbDbServer.Text = "";
						cmbDatabase.Text = "";
						break;
					case tabErrSearch:
						txtMessage.Text = "";
						cmbErrLevel.Text = "";
						cmbErrSchema.Text = "";
						cmbErrorSource.Text = "";
						break;
					case tabDateSearch:
						SetDateRange( new SolroFen.Data.DateRange() );
						break;
				}
			} );

			// Clicks elsewhere in the application are cancelled as close reasons, so the menu
			// stays open until it is dismissed another way.
			menu.Closing += ( s, e ) => { e.Cancel = e.CloseReason == ToolStripDropDownCloseReason.AppClicked; };

			return menu;
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
	}
}
