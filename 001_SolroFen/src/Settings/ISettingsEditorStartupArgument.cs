/*
 * Contract exposing one untyped, read-only startup argument object.
 */
namespace SolroFen.Settings
{
    public interface ISettingsEditorStartupArgument
    {
        object StartupArgument { get; }
    }
}
