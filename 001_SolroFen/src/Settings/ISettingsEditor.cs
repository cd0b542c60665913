/*
 * Settings editor contract offering parameterless Activate and Save operations.
 */
using System.Windows.Forms;

namespace SolroFen.Settings
{
    public interface ISettingsEditor
    {
        void Activate();

        void Save();
    }
}
