/*
 * Plain data holder pairing an integer job id with a run Guid; it has no behavior.
 */
using System;
using BotGateway.Client.Dispatch.Contracts;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace BotGateway.Services.Models
{
    public class CachedJob
    {
        public int JobId { get; set; }

        public Guid RunId { get; set; }
    }
}
