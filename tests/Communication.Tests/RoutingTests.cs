using DRAROLIO.Communication.Contracts.Exchange;
using DRAROLIO.Communication.Exchange;
using DRAROLIO.Communication.Exchange.MessagePack;
using Microsoft.Extensions.Logging.Abstractions;
using System;
using System.Threading.Tasks;
using Xunit;

namespace Communication.Tests
{
    public class RoutingTests
    {
        private static readonly LZ4MessagePackDataCodec Codec = new LZ4MessagePackDataCodec();

        private static async Task<IResponse> Route(RequestRouterService<TestOp> router, TestRequest request)
        {
            IResponse sent = null;
            var wrapper = new RequestWrapper<byte[]>(Codec, Codec.Deflate(Codec.Encode(request)));
            await router.RouteRequest(wrapper, r => { sent = r; return Task.CompletedTask; });
            return sent;
        }

        [Fact]
        public async Task RequestReachesTheOneHandlerForItsValueAndKeepsItsTicket()
        {
            var add = new TestHandler(TestOp.Add);
            var multiply = new TestHandler(TestOp.Multiply);
            var router = new RequestRouterService<TestOp>(new[] { add, multiply }, NullLogger.Instance);
            var request = new TestRequest { Ticket = Guid.NewGuid(), Request = TestOp.Multiply, A = 3, B = 5 };

            var response = (TestResponse)await Route(router, request);

            Assert.Equal((0, 1), (add.Calls, multiply.Calls));
            Assert.Equal(15, response.Result);
            Assert.Equal(request.Ticket, response.Ticket);
        }

        [Fact]
        public async Task UnknownRequestAndThrowingHandlerComeBackWithErrors()
        {
            var router = new RequestRouterService<TestOp>(new[] { new TestHandler(TestOp.Add), new TestHandler(TestOp.Fail) }, NullLogger.Instance);

            var unknown = new TestRequest { Ticket = Guid.NewGuid(), Request = TestOp.Unknown };
            var notFound = await Route(router, unknown);
            Assert.Equal(unknown.Ticket, notFound.Ticket);
            Assert.Equal("DRAROLIO.Communication.Exceptions.HanderNotFoundException", notFound.Errors["Type"]);

            var failing = new TestRequest { Ticket = Guid.NewGuid(), Request = TestOp.Fail };
            var failed = await Route(router, failing);
            Assert.Equal(failing.Ticket, failed.Ticket);
            Assert.Equal("handler failed", failed.Errors["Message"]);
            Assert.Equal(typeof(InvalidOperationException).FullName, failed.Errors["Type"]);
        }
    }
}
