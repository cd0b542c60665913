namespace SolroFen.Services
{
    /// <summary>
    /// ServicesManager registers the add-in's custom components before it installs the services.
    /// Nothing in the project names a component or says what registering one does, so there is
    /// nothing to register here yet.
    /// </summary>
    public static class CustomComponents
    {
        public static void Register()
        {
        }
    }
}
