/*
 * Loads the add-in in two stages. OnConnection stores the host objects and publishes the DTE, then
 * starts at once unless the host is still starting up; in that case OnStartupComplete starts it.
 * Start touches settings and the licence, launches the services, sets IsInitialized and creates
 * the command factory last. Until that factory exists, QueryStatus and Exec do nothing. Shutdown
 * stops the services and releases tips, and disconnection clears the shared DTE.
 */
using System;
using EnvDTE;
using EnvDTE80;
using Extensibility;
using SolroFen.Commands;
using SolroFen.Controllers.Data;
using SolroFen.Controllers.Tips;
using SolroFen.Data;
using SolroFen.Features.ExecutionHistory;
using SolroFen.Security;
using SolroFen.Services;
using SolroFen.Ssms;
using SolroFen.Ssms.RegisteredServers.ContextMenu;

namespace SolroFen
{
	/// <summary>
	/// The object the host creates to load the add-in: starts the services once the host is up,
	/// registers the commands, routes them, and shuts the services down with the host.
	/// </summary>
	public class Connect : IDTExtensibility2, IDTCommandTarget
	{
		private DTE2 _application;
		private AddIn _addInInstance;
		private CommandsFactory _commandsFactory;

		public void OnConnection(object application, ext_ConnectMode connectMode, object addInInst, ref Array custom)
		{
			_application = (DTE2)application;
			_addInInstance = (AddIn)addInInst;
			Ssms.Dte.Instance = _application;
			PluginApplication.Create(this);
			// During host startup, Start waits for OnStartupComplete; loaded at any other time,
			// the host is already up, so the add-in starts here.
			if (connectMode != ext_ConnectMode.ext_cm_Startup)
			{
				Start();
			}
		}

		public void OnStartupComplete(ref Array custom)
		{
			// A factory already set means Start ran in OnConnection, so it does not run twice.
			if (_commandsFactory == null)
			{
				Start();
			}
		}

		private void Start()
		{
			// Settings load on first touch; the licence state is fixed once, before any command can
			// run behind it.
			SolroFenSettings.Instance.ToString();
			LicenseController.Instance.ToString();
			ServicesManager.Instance.LaunchServices();
			ConnectionColorService.Instance.EnsureAlive();
			RegisteredServersContextMenuController.Instance.EnsureAlive();
			DataModel.Instance.EnsureAlive();
			DataModelReloader.EnsureAlive();
			ScriptExecutionHistoryService.Startup();
			PluginApplication.Instance.IsInitialized = true;
			// The factory is created last, so host commands are only routed once every service
			// above is running.
			_commandsFactory = CommandsFactory.Create();
		}

		public object SelectSingleObject(Type type)
		{
			if (type == typeof(AddIn))
			{
				return _addInInstance;
			}
			return type == typeof(DTE2) ? _application : null;
		}

		public void QueryStatus(string CmdName, vsCommandStatusTextWanted NeededText, ref vsCommandStatus StatusOption, ref object CommandText)
		{
			// Before Start, StatusOption and CommandText are left as the host passed them.
			_commandsFactory?.QueryStatus(CmdName, NeededText, ref StatusOption, ref CommandText);
		}

		public void Exec(string CmdName, vsCommandExecOption ExecuteOption, ref object VariantIn, ref object VariantOut, ref bool Handled)
		{
			_commandsFactory?.Exec(CmdName, ExecuteOption, ref VariantIn, ref VariantOut, ref Handled);
		}

		public void OnAddInsUpdate(ref Array custom)
		{
		}

		public void OnBeginShutdown(ref Array custom)
		{
			ServicesManager.Instance.ShutdownServices();
			TipsController.Instance.Release();
		}

		public void OnDisconnection(ext_DisconnectMode disconnectMode, ref Array custom)
		{
			// Clears the DTE published in OnConnection.
			Ssms.Dte.Instance = null;
		}
	}
}
