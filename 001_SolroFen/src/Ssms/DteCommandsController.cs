namespace SolroFen.Ssms
{
    /// <summary>
    /// The host's named commands: its own and the add-ins'.
    /// </summary>
    public static class DteCommandsController
    {
        public static EnvDTE.Commands Commands
        {
            get { return Dte.Instance.Commands; }
        }
    }
}
