using System.Windows.Forms;
using SolroFen.Services;
using SolroFen.Services.Parsing;
using SolroFen.UXHelpers;
using SolroFen.ModuleFeatures;
using Microsoft.SqlServer.Management.Smo;

namespace SolroFen.QuickInput
{
    partial class ListGeneratorForm
	{
	}
}
