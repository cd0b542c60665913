using System;
using System.Windows.Forms;
using SolroFen.Data;

namespace SolroFen.Features.EditorContentHistory
{
	public partial class ScriptHistorySearchForm : Form
	{
		/// <summary>
		/// Each check is set only when it matches e, so a value outside these four clears all of
		/// them.
		/// </summary>
		private void nQRHlfDs0PC( TargetFiles e )
		{
			AvvHLSsSlYo.Checked = e == TargetFiles.All;
			OgDHL0qFgvg.Checked = e == TargetFiles.Saved;
			Tq0HLnQk2gv.Checked = e == TargetFiles.Unsaved;
			vnEHLudKZff.Checked = e == TargetFiles.ActiveOnly;
		}

		private SolroFen.Data.DateRange pscHl6YbeVH()
		{
			// Options are tested in this order and the first checked one wins; if none is checked,
			// a default DateRange is returned. For Custom, each bound is null unless its checkbox
			// is ticked.
			return u6JHLjJSdCa.Checked ? new SolroFen.Data.DateRange { Type = DateRangeType.WithinLastHour } :
				huYHLFoS0p9.Checked ? new SolroFen.Data.DateRange { Type = DateRangeType.WithinLastDay } :
					CQoHLmfuPDa.Checked ? new SolroFen.Data.DateRange { Type = DateRangeType.WithinLastWeek } :
						P5OHLDEw5Nf.Checked ? new SolroFen.Data.DateRange { Type = DateRangeType.PastMonth } :
							ySDHLYYN3BZ.Checked ? new SolroFen.Data.DateRange { Type = DateRangeType.Custom, CustomDateFrom = ( xETHLRdEKJu.Checked ? (DateTime?)WF5HLN07iaB.Value : null ), CustomDateTo = ( hvqHLow1giU.Checked ? (DateTime?)McmHL9jQ7TX.Value : null ) } : new SolroFen.Data.DateRange();
		}

		private void qjYHlcmhj1L( SolroFen.Data.DateRange value )
		{
			switch ( value.Type )
			{
				case DateRangeType.NotSpecified:
					HAWHLs8F17F.Checked = true;
					break;
				case DateRangeType.WithinLastHour:
					u6JHLjJSdCa.Checked = true;
					break;
				case DateRangeType.WithinLastDay:
					huYHLFoS0p9.Checked = true;
					break;
				case DateRangeType.WithinLastWeek:
					CQoHLmfuPDa.Checked = true;
					break;
				case DateRangeType.PastMonth:
					P5OHLDEw5Nf.Checked = true;
					break;
				case DateRangeType.Custom:
					ySDHLYYN3BZ.Checked = true;
					if ( value.CustomDateFrom.HasValue )
					{
						xETHLRdEKJu.Checked = true;
						WF5HLN07iaB.Value = value.CustomDateFrom.Value;
					}

					if ( value.CustomDateTo.HasValue )
					{
						hvqHLow1giU.Checked = true;
						McmHL9jQ7TX.Value = value.CustomDateTo.Value;
					}

					break;
			}
		}

		private ContextMenuStrip WMBHlW4Y1Vm( int tabIndex )
		{
			var menu = new ContextMenuStrip();

			// The tabIndex passed in when the menu is built decides which fields are cleared.
			menu.Items.Add( "Clear current fields", null, ( s, e )
				=>
			{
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
						// The Type of a new DateRange decides which date option ends up checked.
						qjYHlcmhj1L( new SolroFen.Data.DateRange() );
						break;
				}
			} );

			// Clicks elsewhere in the application do not close the menu; other close reasons still
			// close it.
			menu.Closing += ( s, e ) => { e.Cancel = e.CloseReason == ToolStripDropDownCloseReason.AppClicked; };

			return menu;
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing && KrPHLe1GLLQ != null )
			{
				KrPHLe1GLLQ.Dispose();
			}
			base.Dispose( disposing );
		}
	}
}
