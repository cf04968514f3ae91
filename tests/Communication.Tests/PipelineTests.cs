using DRAROLIO.Communication.Contracts.Exchange;
using DRAROLIO.Communication.Contracts.Pipeline;
using DRAROLIO.Communication.Exchange;
using DRAROLIO.Communication.Pipeline.NetCoreWebSocket;
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace Communication.Tests
{
    public class PipelineTests
    {
        private static Task<TestResponse> Add(IRequestService requester, int a, int b, ConsumerServiceInstanceSettings settings = null, TestOp op = TestOp.Add)
        {
            return requester.SendRequestAsync<TestRequest, TestResponse>(new TestRequest { Request = op, A = a, B = b }, settings, "AddAsync");
        }

        [Fact]
        public async Task ClientWithCookiesConnectsAndGetsAnswers()
        {
            using (var loop = new Loopback())
            {
                var botId = Guid.NewGuid();
                var (container, client, requester) = loop.Client(botId);
                using (container)
                {
                    Assert.True(await client.ConnectToHostAsync(0, _ => { }));
                    Assert.Equal(5, (await Add(requester, 2, 3)).Result);
                    Assert.Equal(new[] { botId }, loop.Host.GetActiveClientIds().ToArray());
                }
            }
        }

        [Fact]
        public async Task WrongAuthValueIsRefused()
        {
            using (var loop = new Loopback())
            {
                var (container, client, _) = loop.Client(Guid.NewGuid(), "wrong");
                using (container)
                {
                    Assert.False(await client.ConnectToHostAsync(0, _ => { }));
                    Assert.Empty(loop.Host.GetActiveClientIds());
                }
            }
        }

        [Fact]
        public async Task PingAckKeepsAQuietConnectionAlive()
        {
            // Pings every 100 ms, and aborts a connection silent for 1 s; only the client's ACKs
            // keep it open.
            Action<IBidirectionalPipelineHost<byte[]>> fast = host =>
            {
                typeof(WebSocketHost_BiDirectionalPipeline).GetField("_pingIntervalTimeSpan", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(host, TimeSpan.FromMilliseconds(100));
                typeof(WebSocketHost_BiDirectionalPipeline).GetField("_timeoutIntervalTimeSpan", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(host, TimeSpan.FromSeconds(1));
            };
            using (var loop = new Loopback(fast))
            {
                var botId = Guid.NewGuid();
                var dropped = false;
                var (container, client, requester) = loop.Client(botId);
                using (container)
                {
                    Assert.True(await client.ConnectToHostAsync(0, _ => dropped = true));
                    await Task.Delay(2500);
                    Assert.False(dropped);
                    Assert.Equal(new[] { botId }, loop.Host.GetActiveClientIds().ToArray());
                }
            }
        }

        [Fact]
        public async Task DroppedConnectionIsReportedAndReconnects()
        {
            var botId = Guid.NewGuid();
            // The host may answer a client id on its old connection until that one's close is done,
            // so the client comes back once the host has let it go.
            var released = new TaskCompletionSource<bool>();
            using (var loop = new Loopback(host => host.SetClientsChangedHandler(ids => { if (!ids.Contains(botId)) released.TrySetResult(true); })))
            {
                var dropped = new TaskCompletionSource<DisconnectEventInfo>();
                var (container, client, requester) = loop.Client(botId);
                using (container)
                {
                    Assert.True(await client.ConnectToHostAsync(0, info => dropped.TrySetResult(info)));
                    // The host takes the connection in after the client's handshake ends.
                    Assert.True(SpinWait.SpinUntil(() => loop.Host.GetActiveClientIds().Contains(botId), 5000));
                    loop.Host.RemoveActiveClient(botId);

                    Assert.Same(dropped.Task, await Task.WhenAny(dropped.Task, Task.Delay(5000)));
                    Assert.Equal((ushort)1001, (await dropped.Task).CloseStatus);
                    await Assert.ThrowsAnyAsync<Exception>(() => Add(requester, 1, 1));
                    Assert.Same(released.Task, await Task.WhenAny(released.Task, Task.Delay(5000)));

                    Assert.True(await client.ConnectToHostAsync(0, _ => { }));
                    Assert.Equal(9, (await Add(requester, 4, 5)).Result);
                }
            }
        }

        [Fact]
        public async Task RemoteErrorsAndMissingAnswersThrowAtTheCaller()
        {
            using (var loop = new Loopback())
            {
                var (container, client, requester) = loop.Client(Guid.NewGuid());
                using (container)
                {
                    Assert.True(await client.ConnectToHostAsync(0, _ => { }));
                    var notFound = await Assert.ThrowsAnyAsync<Exception>(() => Add(requester, 1, 1, op: TestOp.Unknown));
                    Assert.Contains("HanderNotFoundException", notFound.Message);
                    var quick = new ConsumerServiceInstanceSettings { TimeoutRequestAfter = TimeSpan.FromMilliseconds(300) };
                    await Assert.ThrowsAsync<TimeoutException>(() => Add(requester, 1, 1, quick, TestOp.Silent));
                }
            }
        }
    }
}
