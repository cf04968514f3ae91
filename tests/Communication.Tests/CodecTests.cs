using DRAROLIO.Communication.Contracts.Exchange;
using DRAROLIO.Communication.Exchange;
using DRAROLIO.Communication.Exchange.MessagePack;
using System;
using System.Collections.Generic;
using Xunit;

namespace Communication.Tests
{
    public class CodecTests
    {
        [Fact]
        public void EachCodecRoundTripsRequestAndResponse()
        {
            RoundTrip(new LZ4MessagePackDataCodec());
            RoundTrip(new JSON_StringCodec());
            RoundTrip(new GZ_BSON_ByteArrayCodec());
        }

        private static void RoundTrip<TData>(IDataCodec<TData> codec)
        {
            var request = new TestRequest { Ticket = Guid.NewGuid(), Request = TestOp.Multiply, A = 6, B = 7 };
            var decoded = codec.Decode<TestRequest>(codec.Deflate(codec.Encode(request)));
            Assert.Equal((request.Ticket, TestOp.Multiply, 6, 7), (decoded.Ticket, decoded.Request, decoded.A, decoded.B));
            // The router reads only the envelope of a full request.
            Assert.Equal(TestOp.Multiply, codec.Decode<ConcreteRequest<TestOp>>(codec.Deflate(codec.Encode(request))).Request);

            // Responses go out encoded as object, as ResponseService sends them.
            IResponse response = new TestResponse { Ticket = request.Ticket, Result = 42, Errors = new Dictionary<string, string> { { "Message", "m" } } };
            var back = codec.Decode<TestResponse>(codec.Deflate(codec.Encode<object>(response)));
            Assert.Equal((request.Ticket, 42, "m"), (back.Ticket, back.Result, back.Errors["Message"]));
        }
    }
}
