/*
 * Implements the actions of a settings editor that lets the user order, edit, test and color a
 * list of preferred connections. Each action reads the binding source's current item as a
 * ConnectionEditModel and writes changes back to that model. Save turns every model in
 * _connections into a setting and stores the resulting list.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

using SolroFen.Settings;
using SolroFen.Settings.Connections;
using SolroFen.Connections;

namespace SolroFen.Features.PreferredConnections
{
	public partial class ItemsEditor : UserControl, ISettingsEditor, ISupportPersistState
	{
		public void Activate()
		{
		}

		public void Save()
		{
			// Replaces the stored list outright rather than merging, so an item absent from
			// _connections is dropped from settings.
			SolroFenSettings.Instance.PreferredConnections = _connections.Select(m => m.ToSetting()).ToList();
		}

		private void MoveCurrentDown()
		{
			// Current is null when the list is empty, so there is nothing to move.
			if (_connectionBindingSource.Current != null)
			{
				// The last item can't move down: with 3 items, Position 2 fails 2 < 2 and nothing
				// changes.
				if (_connectionBindingSource.Position < _connectionBindingSource.Count - 1)
				{
					int i = _connectionBindingSource.Position;
					var temp = _connectionBindingSource[i];
					_connectionBindingSource[i] = _connectionBindingSource[i + 1];
					_connectionBindingSource[i + 1] = temp;
					// Moving Position after the swap keeps the same item selected at its new
					// index.
					_connectionBindingSource.Position = i + 1;
				}
			}
		}

		private void PickConnection()
		{
			ConnectionEditModel model = (ConnectionEditModel)_connectionBindingSource.Current;
			UIConnectionInfo ci = model.ToConnectionInfo();
			// A password that isn't persisted is blanked, so the prompt doesn't show the stored
			// value.
			if (!ci.PersistPassword)
			{
				ci.Password = string.Empty;
			}

			// A cancelled prompt leaves the model unchanged.
			if (!ConnectionsUtils.PromptConnection(ref ci))
			{
				return;
			}

			model.SetFrom(ci);
		}

		private void TestSelectedConnection()
		{
			ConnectionEditModel model = (ConnectionEditModel)_connectionBindingSource.Current;
			// Failure comes back as the returned exception, and null means the test succeeded.
			Exception ex = ConnectionsUtils.TestConnection(model.ToConnectionInfo());
			if (ex == null)
			{
				MessageBox.Show("The connection was tested successfully", "Test Connection", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			MessageBox.Show("An error has occurred testing the connection: " + ex.Message, "Test Connection", MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		private void InitQuickChooseButton()
		{
			var model = (ConnectionEditModel)_connectionBindingSource.Current;
			string[] favoriteColors;
			try
			{
				favoriteColors = model.GetFavoriteColors();
			}
			catch
			{
				favoriteColors = new string[0];
			}
			cmbQuickChoose.DataSource = favoriteColors;
		}

		private void PickConnectionColor()
		{
			ConnectionEditModel model = (ConnectionEditModel)_connectionBindingSource.Current;
			// The dialog opens on the current color, and the model changes only on OK.
			var dlgPickColor = new ColorDialog()
			{
				Color = model.ConnectionColor,
			};
			using (dlgPickColor)
			{
				if (dlgPickColor.ShowDialog() == DialogResult.OK)
				{
					model.ConnectionColor = dlgPickColor.Color;
				}
			}
		}

		private void PickServerBarColor()
		{
			ConnectionEditModel model = (ConnectionEditModel)_connectionBindingSource.Current;
			var dlgPickColor = new ColorDialog()
			{
				Color = model.ServerBarTextColor,
			};
			using (dlgPickColor)
			{
				if (dlgPickColor.ShowDialog() == DialogResult.OK)
				{
					model.ServerBarTextColor = dlgPickColor.Color;
				}
			}
		}

		private void PickServerBarBackColor()
		{
			ConnectionEditModel model = (ConnectionEditModel)_connectionBindingSource.Current;
			var dlgPickColor = new ColorDialog()
			{
				Color = model.ServerBarBackColor,
			};
			using (dlgPickColor)
			{
				if (dlgPickColor.ShowDialog() == DialogResult.OK)
				{
					model.ServerBarBackColor = dlgPickColor.Color;
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Frees the designer-created components before the base class disposes.
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}
	}
}
