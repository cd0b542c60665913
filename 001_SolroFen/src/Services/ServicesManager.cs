/*
 * Runs the add-in's services through one shared manager that holds a service container, in three
 * phases: launch, settings-driven update and shutdown. LaunchServices runs once. It checks that
 * the per-user configuration opens, applies a one-time editor option, registers components, runs
 * the installers and then the updaters, and finally subscribes the updaters to settings changes.
 * Each installer, updater and uninstaller runs in its own try/catch, so a failure is logged and
 * the rest still run. ShutdownServices runs the uninstallers and clears the launched flag, which
 * turns later updates into no-ops.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Configuration;
using System.IO;
using NLog;
using SolroFen.Commands;
using SolroFen.Diagnostics;
using SolroFen.Features;
using SolroFen.Features.AlertTips;
using SolroFen.Features.AutoReplacements;
using SolroFen.Ssms;
using SolroFen.Ssms.Editor.History;
using SolroFen.Ssms.Editor.Regions;
using SolroFen.Ssms.Title;
using SolroFen.Features.EditorContentHistory;
using SolroFen.Features.ExecutionGuard;
using SolroFen.Features.ExecutionHistory;
using SolroFen.Features.ExecutionPostHandling;
using SolroFen.Features.GridAggregates;
using SolroFen.Features.GridScripting;
using SolroFen.Features.PreferredConnections;
using SolroFen.Features.RecentSessions;
using SolroFen.Features.RecentTabs;
using SolroFen.Features.Regions;
using SolroFen.Features.Title;
using SolroFen.Features.TransactionsGuard;
using SolroFen.Logging;
using SolroFen.Services.RecentConnections;
using SolroFen.Controllers.Tips;
using SolroFen.Data.Tips;
using SolroFen.Settings;
using SolroFen.Utils;

namespace SolroFen.Services
{
    public class ServicesManager
    {
        private static readonly Logger Log = AddinLogManager.GetCurrentClassLogger();

        /// <summary>
        /// The constructor is private, so other code reaches the manager only through this field.
        /// </summary>
        public static ServicesManager Instance = new ServicesManager();

        private readonly IServiceContainer _serviceContainer;

        /// <summary>
        /// Guards against double launch or shutdown and gates UpdateServices.
        /// </summary>
        private bool _servicesLaunched;

        private ServicesManager()
        {
            _serviceContainer = new ServiceContainer();
        }

        public IServiceContainer ServiceContainer
        {
            get
            {
                return _serviceContainer;
            }
        }

        public void LaunchServices()
        {
            if (_servicesLaunched)
            {
                return;
            }

            // Set before the configuration check, so a later call returns at once even when the
            // check below fails and nothing is installed.
            _servicesLaunched = true;

            if (!IsConfigurationValid())
            {
                return;
            }

			try
			{
				// Take defaults to false, so the option is changed only until the flag is stored.
				// An exception before Put leaves the flag unset, and the change is tried again on
				// the next launch.
				if (!AppSettings.Instance.Take("SeenGuideLinesPromptV23", false))
				{
					var prop = SolroFen.Ssms.Dte.Instance.get_Properties("TextEditor", "GeneralAdvanced");
					prop.Item("AnchorKeystrokes").Value = false;
					AppSettings.Instance.Put("SeenGuideLinesPromptV23", true);
				}
			}
			catch
			{
				Log.Error("can't set code signature anchor");
			}

            CustomComponents.Register();

            // The installers come lazily from an iterator. An exception thrown while producing a
            // delegate, such as reading an Instance property, is raised by the foreach itself,
            // outside the per-item try/catch.
            foreach (var install in GetServiceInstallers())
            {
                try
                {
                    install();
                }
                catch (Exception e)
                {
                    Log.ErrorException("Failed to install service", e);
                }
            }

            // Runs every updater once, so the services match the current settings before any
            // change event arrives.
            UpdateServices();

			// Subscribed only after the first update. Shutdown does not unsubscribe, so later
			// events reach UpdateServices, which returns early once the flag is cleared.
			SolroFenSettings.Instance.SettingsChanged += UpdateServices;
        }

        public void ShutdownServices()
        {
            if (!_servicesLaunched)
            {
                return;
            }

            _servicesLaunched = false;

            // Uninstallers run in the order they are yielded: settings flush, then performance
            // data flush, then recent sessions shutdown.
            foreach (var uninstall in GetServiceUninstallers())
            {
                try
                {
                    uninstall();
                }
                catch (Exception e)
                {
                    Log.ErrorException("Failed to uninstall service", e);
                }
            }
        }

        /// <summary>
        /// Opening the configuration at PerUserRoamingAndLocal level loads the machine, roaming and
        /// local user files. A parse failure shows an error tip with one action, labelled with the
        /// failing file's name, that reveals that file in Explorer. Only
        /// ConfigurationErrorsException is caught; any other exception propagates out of
        /// LaunchServices.
        /// </summary>
        private static bool IsConfigurationValid()
        {
            try
            {
                ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
                return true;
            }
            catch (ConfigurationErrorsException exception)
            {
                TipsController.Instance.PlaceTipWithActions(
                    "The configuration file could not be loaded",
                    TipKind.Error,
                    key => new Executor(Path.GetFileName(exception.Filename), () => FileUtils.ShowFileInExplorer(exception.Filename), null),
                    Array.Empty<Action<Tip>>());
                return false;
            }
        }

        private void UpdateServices()
        {
            // Needed because this method is also the SettingsChanged handler and can run after
            // shutdown.
            if (!_servicesLaunched)
            {
                return;
            }

            foreach (var update in GetServiceUpdaters())
            {
                try
                {
                    update();
                }
                catch (Exception e)
                {
                    Log.ErrorException("Failed to install single threaded service", e);
                }
            }
        }

        private static IEnumerable<Action> GetServiceInstallers()
        {
            // Initialize receives a function rather than the setting's current value.
            yield return () => FeaturesManager.Instance.IntellisenseCompletionMode.Initialize(() => SolroFenSettings.Instance.IntellisenseCompletionModeCheckedByDefault);
            yield return FeaturesManager.Instance.GuideLines.Update;
        }

        private static IEnumerable<Action> GetServiceUninstallers()
        {
            yield return AppSettings.Instance.Flush;
            yield return PerformanceMeasuringService.Flush;
            yield return RecentSessionsService.Instance.Shutdown;
        }

        private static IEnumerable<Action> GetServiceUpdaters()
        {
            // Updaters run in this order on launch and on every settings change.
            yield return SsmsTitleService.Instance.Update;
            yield return PreferredConnectionsService.Instance.Update;
            yield return RecentConnectionsService.Instance.Update;
            yield return ConnectionColorService.Instance.Update;
            yield return AlertTipsService.Instance.Update;
            yield return ScriptExecutionHistoryService.Update;
            yield return ScriptHistoryService.Instance.Update;
            yield return RecentSessionsService.Instance.Update;
            yield return RecentTabsService.Instance.Update;
            yield return RegionsService.Instance.Update;
            yield return AutoReplacementsService.Instance.Update;
            yield return ExecutionGuardService.Instance.Update;
            yield return ExecutionPostHandlingService.Instance.Update;
            yield return TransactionsGuardSevice.Instance.Update;
            yield return GridScriptingService.Instance.RefreshToolWindowTemplates;
            yield return GridAggregatesService.Instance.Update;
        }
    }
}
