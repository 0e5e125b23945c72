// Stand-in for the proxy hub that the app dials: it answers the link's upgrade to protobuf, then
// hands each message to the server behind it that knows the message's payload code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Common.Connection;
using Common.Connection.Connection.Channel;
using Common.Connection.Handlers.Outbound.Handshake;
using Common.Connection.Protobuf;
using Core.Connection.Protobuf.Common;
using Google.Protobuf;

namespace Servers
{
    /// <summary>
    /// A server behind the hub.
    /// </summary>
    public interface IHubService
    {
        /// <summary>
        /// The payload codes of the messages that it serves.
        /// </summary>
        IProtobufTypesMapModule Map { get; }

        /// <summary>
        /// Serves one message of its own that came on the link.
        /// </summary>
        void Handle(HubLink link, IMessage message, string clientMsgId);
    }

    /// <summary>
    /// Listens on 127.0.0.1 and serves each link on its own task until it closes.
    /// </summary>
    public sealed class Hub : IDisposable
    {
        #region Fields

        private readonly List<HubLink> _links = new List<HubLink>();
        private readonly TcpListener _listener;
        private readonly ProtoMessageMapper _mapper;
        private readonly IHubService[] _services;
        private readonly CancellationTokenSource _stop = new CancellationTokenSource();

        #endregion

        #region Construction

        /// <summary>
        /// Port 0 takes a free port.
        /// </summary>
        public Hub(int port, params IHubService[] services)
        {
            _services = services;
            _mapper = new ProtoMessageMapper(new ProtoMessageTypesProvider(services.Select(s => s.Map).Append(new CommonMessagesMapModule()).ToArray()));
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            _ = AcceptAsync();
        }

        #endregion

        #region Properties

        public int Port { get; }

        /// <summary>
        /// The links open now.
        /// </summary>
        public IReadOnlyList<HubLink> Links
        {
            get
            {
                lock (_links)
                {
                    return _links.ToArray();
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The servers that hold resources of their own (a timer) are disposed too.
        /// </summary>
        public void Dispose()
        {
            _stop.Cancel();
            _listener.Stop();
            foreach (var service in _services.OfType<IDisposable>())
            {
                service.Dispose();
            }
        }

        private async Task AcceptAsync()
        {
            while (!_stop.IsCancellationRequested)
            {
                try
                {
                    _ = ServeAsync(await _listener.AcceptTcpClientAsync(_stop.Token));
                }
                catch (Exception e) when (e is OperationCanceledException or SocketException or ObjectDisposedException)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// A message that no server knows gets an error answer; the heartbeat needs none.
        /// </summary>
        private async Task ServeAsync(TcpClient client)
        {
            using (client)
            {
                var stream = client.GetStream();
                var link = new HubLink(stream, _mapper);
                lock (_links)
                {
                    _links.Add(link);
                }

                try
                {
                    await UProxyHubV1Handshake.AnswerAsync(stream, _stop.Token);
                    byte[] frame;
                    while ((frame = await LengthPrefixedFrames.ReadAsync(stream, _stop.Token)) != null)
                    {
                        var envelope = ProtoMessage.Parser.ParseFrom(frame);
                        var service = _services.FirstOrDefault(s => s.Map.TryGetProtoTypeFor(envelope.PayloadType) != null);
                        if (service != null)
                        {
                            service.Handle(link, _mapper.FromProtoMessage(envelope), envelope.ClientMsgId);
                        }
                        else if (envelope.PayloadType != 51)
                        {
                            link.Send(new ProtoErrorRes { ErrorCode = "UNSUPPORTED_MESSAGE", Description = $"No server serves payload {envelope.PayloadType}." }, envelope.ClientMsgId);
                        }
                    }
                }
                catch (Exception e) when (e is IOException or OperationCanceledException or InvalidDataException or SocketException or InvalidProtocolBufferException)
                {
                }
                finally
                {
                    lock (_links)
                    {
                        _links.Remove(link);
                    }
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// One app link: what the servers know of it, and its writes, one whole frame at a time.
    /// </summary>
    public sealed class HubLink
    {
        private readonly ProtoMessageMapper _mapper;
        private readonly Stream _stream;

        public HubLink(Stream stream, ProtoMessageMapper mapper)
        {
            _stream = stream;
            _mapper = mapper;
        }

        /// <summary>
        /// The user signed in to the identity server on this link; null until then.
        /// </summary>
        public User User { get; set; }

        /// <summary>
        /// Sends an answer (with its request's id) or an event (without); a closed link drops it
        /// and gives false.
        /// </summary>
        public bool Send(IMessage message, string clientMsgId = null)
        {
            var bytes = _mapper.ToProtoMessage(message, clientMsgId).ToByteArray();
            try
            {
                lock (_stream)
                {
                    LengthPrefixedFrames.Write(_stream, bytes);
                }

                return true;
            }
            catch (Exception e) when (e is IOException or ObjectDisposedException)
            {
                return false;
            }
        }
    }
}
