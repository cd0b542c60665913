/*
 * Holds a Name string and an Abort flag as plain settable properties. They start as null and
 * false.
 */
using System.Runtime.CompilerServices;
namespace SolroFen.Ssms.Editor.Regions
{
    public class CreateRegionParams
    {
        string _name;
        bool _abort;

        public string Name { [MethodImpl(MethodImplOptions.NoInlining)] get { return _name; } [MethodImpl(MethodImplOptions.NoInlining)] set { _name = value; } }
        public bool Abort { [MethodImpl(MethodImplOptions.NoInlining)] get { return _abort; } [MethodImpl(MethodImplOptions.NoInlining)] set { _abort = value; } }
    }
}
