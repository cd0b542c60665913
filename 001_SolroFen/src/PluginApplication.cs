namespace SolroFen
{
	/// <summary>
	/// The running add-in: the Connect object the host created and whether its services started.
	/// </summary>
	public class PluginApplication
	{
		public static PluginApplication Instance { get; private set; }

		private PluginApplication(Connect connect)
		{
			Connect = connect;
		}

		public Connect Connect { get; private set; }

		public bool IsInitialized { get; internal set; }

		internal static PluginApplication Create(Connect connect)
		{
			return Instance = new PluginApplication(connect);
		}
	}
}
