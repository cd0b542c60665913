using System;
using System.Windows.Forms;
using System.Data.SqlTypes;
using System.Drawing.Drawing2D;
using SolroFen.Data;
using SolroFen.ModuleFeatures;
using SolroFen.Services.VsHelper;
using SolroFen.UXHelpers;

namespace SolroFen.QuickInput
{
	public partial class ListGeneratorForm : Form
	{
	}
}
