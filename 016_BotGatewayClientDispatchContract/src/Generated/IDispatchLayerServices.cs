/*
 * Defines the long-valued codes that tag the message classes in this set: each request class sets
 * its Request property to a DispatchLayerRequest member and each response class sets Response to a
 * DispatchLayerResponse member of the same name. Each enum has sixteen members, one per operation:
 * one of ICreateService, eleven of IBotManagementService and four of IDispatchLayerStreamService,
 * and each request member has a response member with the same prefix.
 */
using DRAROLIO.Communication.Contracts.Pipeline;
using DRAROLIO.Communication.Contracts.Exchange;

namespace BotGateway.Client.Dispatch.Contracts.Generated
{
    /// <summary>
    /// Backed by long because the values do not fit an int; for example 3836224850435090429 is far
    /// above the int maximum of 2147483647.
    /// </summary>
    public enum DispatchLayerRequest : long
    {
        ICreateService_AddTwoNumsRequest = -2135421134162706269,
        IBotManagementService_GetGatewayStatusRequest = 3836224850435090429,
        IBotManagementService_SetMaintenanceModeRequest = 2080618301201321546,
        IBotManagementService_RebootGatewayMachineRequest = 8814305136025512921,
        IBotManagementService_TryCancelRunningJobRequest = 5459971950637146688,
        IBotManagementService_BotViewerUserConnectingRequest = -7638388151360472728,
        IBotManagementService_RequestVideoUploadFromBotRequest = 6269582642606303137,
        IBotManagementService_GetVideoUploadPercentageRequest = -2284286277734801941,
        IBotManagementService_SendFileToBotRequest = -2976042840661447336,
        IBotManagementService_InitiateGetFileFromBotRequest = -1822724592950863797,
        IBotManagementService_IsGetFileFromBotReadyRequest = 3478820585797388835,
        IBotManagementService_GetFileFromBotRequest = -4618767899361649942,
        IDispatchLayerStreamService_CloseRemoteStreamRequest = -5145974501195013057,
        IDispatchLayerStreamService_CreateRemoteTempStreamRequest = -6543038962764401134,
        IDispatchLayerStreamService_GetRemoteStreamBytesRequest = 7765788002939360956,
        /// <summary>
        /// Every member has an explicit value, so member order is free; a member added after this
        /// one without a value would get -1643382551219772573, one above the previous value, so
        /// give each new member its own explicit value.
        /// </summary>
        IDispatchLayerStreamService_WriteRemoteStreamRequest = -1643382551219772574,
    }

    public enum DispatchLayerResponse : long
    {
        ICreateService_AddTwoNumsResponse = 102222850083782695,
        IBotManagementService_GetGatewayStatusResponse = -78776472466638290,
        IBotManagementService_SetMaintenanceModeResponse = -2032558568115468877,
        IBotManagementService_RebootGatewayMachineResponse = -9128373187453449268,
        IBotManagementService_TryCancelRunningJobResponse = -8763796966992166440,
        IBotManagementService_BotViewerUserConnectingResponse = -578835123623651824,
        IBotManagementService_RequestVideoUploadFromBotResponse = 7584784079929593246,
        IBotManagementService_GetVideoUploadPercentageResponse = 8216571852878268105,
        IBotManagementService_SendFileToBotResponse = -9195526463909954904,
        IBotManagementService_InitiateGetFileFromBotResponse = -7647665656942168679,
        IBotManagementService_IsGetFileFromBotReadyResponse = 7305675837189050487,
        IBotManagementService_GetFileFromBotResponse = 3376670916874490790,
        IDispatchLayerStreamService_CloseRemoteStreamResponse = -7107277502214342298,
        IDispatchLayerStreamService_CreateRemoteTempStreamResponse = 6962059899928812216,
        IDispatchLayerStreamService_GetRemoteStreamBytesResponse = 8969917913791982374,
        IDispatchLayerStreamService_WriteRemoteStreamResponse = 8052728545677708740,
    }
}
