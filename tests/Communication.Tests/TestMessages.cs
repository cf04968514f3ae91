using DRAROLIO.Communication.Contracts.Exchange;
using DRAROLIO.Communication.Exchange;
using System;
using System.Threading.Tasks;

namespace Communication.Tests
{
    public enum TestOp { Add, Multiply, Fail, Silent, Unknown }

    public class TestRequest : ConcreteRequest<TestOp>
    {
        public int A { get; set; }
        public int B { get; set; }
    }

    public class TestResponse : ConcreteResponse
    {
        public int Result { get; set; }
    }

    /// <summary>
    /// Answers one TestOp: Add and Multiply compute, Fail throws, Silent never answers.
    /// </summary>
    public class TestHandler : IRequestHandler<TestOp>
    {
        public TestHandler(TestOp op) { RequestHandled = op; }
        public TestOp RequestHandled { get; }
        public int Calls;

        public Task HandleWrappedRequestAsync(IRequestWrapper wrappedRequest, Func<IResponse, Task> sendResponse)
        {
            Calls++;
            var r = wrappedRequest.UnwrapRequest<TestRequest>();
            switch (RequestHandled)
            {
                case TestOp.Add: return sendResponse(new TestResponse { Result = r.A + r.B });
                case TestOp.Multiply: return sendResponse(new TestResponse { Result = r.A * r.B });
                case TestOp.Silent: return Task.CompletedTask;
                default: throw new InvalidOperationException("handler failed");
            }
        }
    }
}
