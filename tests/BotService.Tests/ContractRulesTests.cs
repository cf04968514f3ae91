using BotService.Client.Contracts;
using BotService.Contracts;
using System;
using System.Collections.Generic;
using Xunit;

namespace BotService.Tests
{
    public class ContractRulesTests
    {
        [Fact]
        public void RunstampJoinsMetadataDatePartsAndStaticText()
        {
            var tokens = new List<FolderTokenDTO>
            {
                new FolderTokenDTO { DictionaryName = "METADATA", DictionaryKey = "Customer" },
                new FolderTokenDTO { DictionaryName = "Metadata", DictionaryKey = "Missing" },
                new FolderTokenDTO { StaticValue = "_" },
                new FolderTokenDTO { Token = "YYYY" },
                new FolderTokenDTO { Token = "bogus" },
                new FolderTokenDTO { StaticValue = "-" },
                new FolderTokenDTO { Token = "jjj" },
            };
            var now = DateTime.UtcNow;
            Assert.Equal($"ACME_{now.Year}-{now.DayOfYear}", RunstampUtilities.BuildRunstamp(tokens, "{\"Index\":{\"Customer\":\"ACME\"}}"));
            Assert.Equal("", RunstampUtilities.BuildRunstamp(tokens, "not json"));
        }

        [Fact]
        public void NestedFailuresKeepTheirAuditMessages()
        {
            var inner = OperationResult.Failed(new MessageList { { "Code", "E1" } }, new MessageList { { "Step", "b" } });
            var outer = OperationResult.Failed(inner, auditMl: new MessageList { { "Step", "a" } });

            Assert.False(outer.Success);
            Assert.Equal(nameof(NestedFailuresKeepTheirAuditMessages), outer.OperationId);
            Assert.Equal("a, b", outer.CompactAuditMessages()["Step"]);
            Assert.Contains("OperationMessage Code : E1", outer.ToString());
        }
    }
}
