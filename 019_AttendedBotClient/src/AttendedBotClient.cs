/*
 * Exposes automation and account operations through one object backed by an Autofac container.
 * Initialize must run first: it registers the host and base-client modules with the caller's
 * request handler, configuration and logger, builds the container, and resolves the two clients
 * that every method except Close forwards to. Close disposes the container and with it the
 * components it created.
 */
using System;
using System.Collections.Generic;
using Autofac;
using EVVIVO.Apps.NativeClient.AutomationClient.Api;
using EVVIVO.Apps.NativeClient.BaseClient.Config;
using EVVIVO.Apps.NativeClient.BaseClient.IOC;
using EVVIVO.Apps.NativeClient.Contracts;
using EVVIVO.Apps.NativeClient.Contracts.AutomationClient;
using EVVIVO.Apps.NativeClient.Contracts.BaseClient;
using EVVIVO.Apps.NativeClient.Contracts.Host;
using EVVIVO.Apps.NativeClient.Host.IOC;

namespace AttendedBot.Client
{
    public class AttendedBotClient : IAttendedBotClient
    {
        /// <summary>
        /// Null until Initialize runs, so calling a forwarding method first throws
        /// NullReferenceException; the same holds for the two fields below.
        /// </summary>
        IAutomationApi _automationClient;
        private IContainer _container;
        private IApiClient _apiClient;

        /// <summary>
        /// This method can be invoked from a command for initial setup and checks.
        /// </summary>
        public bool Initialize(string domain, IHandleCommanderRequest handleCommanderRequest, ILogger logger)
        {
            // new Uri throws when the domain is null, relative or malformed, so Initialize fails
            // with an exception rather than returning false.
            var config = new NativeClientConfiguration()
            {
                ApiUrl = new Uri(domain)
            };

            logger.LogInfo($"Attempting to connect to: {config.ApiUrl.GetLeftPart(UriPartial.Authority)}");

            var containerBuilder = new ContainerBuilder();
            containerBuilder.RegisterModule<HostModule>();
            containerBuilder.RegisterModule<ApiBaseClientModule>();
            containerBuilder.RegisterType<AutomationApi>().AsImplementedInterfaces().SingleInstance();
            // These caller-supplied objects are exposed under all their interfaces as single
            // shared instances, so components built by the modules receive these exact objects.
            containerBuilder.RegisterInstance(handleCommanderRequest).AsImplementedInterfaces().SingleInstance();
            containerBuilder.RegisterInstance(config).AsImplementedInterfaces().SingleInstance();
            containerBuilder.RegisterInstance(logger).AsImplementedInterfaces().SingleInstance();
            _container = containerBuilder.Build();
            _automationClient = _container.Resolve<IAutomationApi>();
            _apiClient = _container.Resolve<IApiClient>();
            // Resolved only to log the SSL setting the host configuration reports.
            var conf = _container.Resolve<EVVIVO.Apps.NativeClient.Contracts.Config.INativeClientHostConfiguration>();
            logger.LogInfo($"Using SSL for NativeClient Host?: {conf.UseSSL}");

            // Returns true on every path that completes; failures surface as exceptions.
            return true;
        }

        public ApiResponse<List<AttendedAutomationInfo>> GetAssignedAutomationsForUser()
        {
            return _automationClient.GetAssignedAutomationsForUser();
        }

        public ApiResponse<byte[]> DownloadAttendedAutomationAsset(Guid automationId, Guid assetId)
        {
            return _automationClient.DownloadAttendedAutomationAsset(automationId, assetId);
        }

        public ApiResponse<string> GetCurrentBotClientVersion()
        {
            return _automationClient.GetCurrentBotClientVersion();
        }

        public ApiResponse<CommanderInstaller> DownloadCurrentBotClientInstaller()
        {
            return _automationClient.DownloadCurrentBotClientInstaller();
        }

        public ApiResponse<bool> UpdateUserAutomationConsumption(string commanderVersion, string userFingerprint, string actionRunCount)
        {
            return _automationClient.UpdateUserAutomationConsumption(commanderVersion, userFingerprint, actionRunCount);
        }

        public string GetApiKey()
        {
            return _apiClient.GetStoredAliasTokenForAuth();
        }

        public void Logout()
        {
            // The stored token is cleared before the login prompt appears.
            _apiClient.ClearStoredAliasToken();
            _apiClient.PromptForLogin();
        }

        public void Close()
        {
            // Any error during disposal is swallowed, including the null reference raised when
            // Initialize never ran.
            try
            {
                _container.Dispose();
            }
            catch { }
        }
    }
}
