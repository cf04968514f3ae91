/*
 * Declares the delegate for handlers that receive ClientLogEventArgs.
 */
namespace RenneVo.DMS.ServiceClient
{
    using RenneVo.Common.Logger;
    using System.Diagnostics.CodeAnalysis;

    public delegate void ClientLogEventHanlder(ClientLogEventArgs e);
}
