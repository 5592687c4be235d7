// Stand-in for MQTTnet v4 (MqttFactory, IMqttClient and the option builders): a small MQTT 3.1.1 client over TCP
// (optionally TLS) with only the members this solution calls: connect, subscribe, receive, publish, keep-alive, disconnect.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MQTTnet.Client;
using MQTTnet.Protocol;

namespace MQTTnet
{
    public sealed class MqttFactory
    {
        public IMqttClient CreateMqttClient() => new MqttClient();
    }

    public sealed class MqttApplicationMessage
    {
        public string Topic { get; set; }
        public ArraySegment<byte> PayloadSegment { get; set; }
        public MqttQualityOfServiceLevel QualityOfServiceLevel { get; set; }
    }

    public sealed class MqttTopicFilterBuilder
    {
        internal string Topic;
        internal MqttQualityOfServiceLevel Qos;
        public MqttTopicFilterBuilder WithTopic(string topic) { Topic = topic; return this; }
        public MqttTopicFilterBuilder WithQualityOfServiceLevel(MqttQualityOfServiceLevel qos) { Qos = qos; return this; }
    }
}

namespace MQTTnet.Protocol
{
    public enum MqttQualityOfServiceLevel { AtMostOnce = 0, AtLeastOnce = 1, ExactlyOnce = 2 }
}

namespace MQTTnet.Client
{
    public interface IMqttClient : IDisposable
    {
        bool IsConnected { get; }
        event Func<MqttApplicationMessageReceivedEventArgs, Task> ApplicationMessageReceivedAsync;
        event Func<MqttClientDisconnectedEventArgs, Task> DisconnectedAsync;
        Task ConnectAsync(MqttClientOptions options, CancellationToken cancellationToken);
        Task SubscribeAsync(MqttClientSubscribeOptions options, CancellationToken cancellationToken);
        Task PublishAsync(MqttApplicationMessage message, CancellationToken cancellationToken);
        Task DisconnectAsync(MqttClientDisconnectOptions options, CancellationToken cancellationToken);
    }

    public sealed class MqttApplicationMessageReceivedEventArgs : EventArgs
    {
        public MqttApplicationMessageReceivedEventArgs(MqttApplicationMessage message) { ApplicationMessage = message; }
        public MqttApplicationMessage ApplicationMessage { get; }
    }

    public sealed class MqttClientDisconnectedEventArgs : EventArgs
    {
    }

    public sealed class MqttClientOptions
    {
        internal string Host, ClientId, UserName, Password;
        internal int Port = 1883;
        internal bool CleanSession = true, UseTls;
        internal TimeSpan KeepAlive = TimeSpan.FromSeconds(15), Timeout = TimeSpan.FromSeconds(10);
    }

    public sealed class MqttClientTlsOptionsBuilder
    {
        internal bool UseTlsValue;
        public MqttClientTlsOptionsBuilder UseTls(bool useTls = true) { UseTlsValue = useTls; return this; }
    }

    public sealed class MqttClientOptionsBuilder
    {
        private readonly MqttClientOptions _o = new MqttClientOptions();
        /// <summary>
        /// The address family is ignored here. MQTTnet passes it on to its TCP channel.
        /// </summary>
        public MqttClientOptionsBuilder WithTcpServer(string host, int? port = null, AddressFamily addressFamily = AddressFamily.Unspecified)
        {
            _o.Host = host;
            // A missing port gives 1883 even with TLS on. MQTTnet falls back to 8883 when TLS is
            // used.
            _o.Port = port ?? 1883;
            return this;
        }
        public MqttClientOptionsBuilder WithClientId(string clientId) { _o.ClientId = clientId; return this; }
        public MqttClientOptionsBuilder WithCredentials(string userName, string password) { _o.UserName = userName; _o.Password = password; return this; }
        public MqttClientOptionsBuilder WithCleanSession(bool value = true) { _o.CleanSession = value; return this; }
        public MqttClientOptionsBuilder WithKeepAlivePeriod(TimeSpan value) { _o.KeepAlive = value; return this; }
        public MqttClientOptionsBuilder WithTimeout(TimeSpan value) { _o.Timeout = value; return this; }
        public MqttClientOptionsBuilder WithTlsOptions(Action<MqttClientTlsOptionsBuilder> configure)
        {
            var tls = new MqttClientTlsOptionsBuilder();
            configure(tls);
            _o.UseTls = tls.UseTlsValue;
            return this;
        }
        public MqttClientOptions Build() => _o;
    }

    public sealed class MqttClientSubscribeOptions
    {
        internal readonly List<MqttTopicFilterBuilder> Filters = new List<MqttTopicFilterBuilder>();
    }

    public sealed class MqttClientSubscribeOptionsBuilder
    {
        private readonly MqttClientSubscribeOptions _o = new MqttClientSubscribeOptions();
        public MqttClientSubscribeOptionsBuilder WithTopicFilter(Action<MqttTopicFilterBuilder> configure)
        {
            var filter = new MqttTopicFilterBuilder();
            configure(filter);
            _o.Filters.Add(filter);
            return this;
        }
        public MqttClientSubscribeOptions Build() => _o;
    }

    public sealed class MqttClientDisconnectOptions { }

    public sealed class MqttClientDisconnectOptionsBuilder
    {
        public MqttClientDisconnectOptions Build() => new MqttClientDisconnectOptions();
    }

    /// <summary>MQTT 3.1.1 over one TCP connection: a read loop dispatches packets, a timer sends PINGREQ.</summary>
    internal sealed class MqttClient : IMqttClient
    {
        private TcpClient _tcp;
        private Stream _stream;
        private readonly SemaphoreSlim _writeLock = new SemaphoreSlim(1, 1);
        private readonly Dictionary<int, TaskCompletionSource<byte[]>> _pending = new Dictionary<int, TaskCompletionSource<byte[]>>();
        private TaskCompletionSource<byte[]> _connAck;
        private Timer _keepAlive;
        private int _packetId;
        private volatile bool _connected, _closing;
        private TimeSpan _timeout;

        public bool IsConnected => _connected;
        public event Func<MqttApplicationMessageReceivedEventArgs, Task> ApplicationMessageReceivedAsync;
        public event Func<MqttClientDisconnectedEventArgs, Task> DisconnectedAsync;

        public async Task ConnectAsync(MqttClientOptions options, CancellationToken cancellationToken)
        {
            _timeout = options.Timeout;
            _tcp = new TcpClient();
            await WithTimeout(_tcp.ConnectAsync(options.Host, options.Port), cancellationToken).ConfigureAwait(false);
            _stream = _tcp.GetStream();
            if (options.UseTls)
            {
                var ssl = new SslStream(_stream);
                await WithTimeout(ssl.AuthenticateAsClientAsync(options.Host), cancellationToken).ConfigureAwait(false);
                _stream = ssl;
            }

            var body = new MemoryStream();
            WriteString(body, "MQTT");
            body.WriteByte(4); // protocol level 3.1.1
            byte flags = (byte)(options.CleanSession ? 0x02 : 0);
            if (options.UserName != null) flags |= 0x80;
            if (options.Password != null) flags |= 0x40;
            body.WriteByte(flags);
            var keepAlive = (int)options.KeepAlive.TotalSeconds;
            body.WriteByte((byte)(keepAlive >> 8));
            body.WriteByte((byte)keepAlive);
            WriteString(body, options.ClientId ?? string.Empty);
            if (options.UserName != null) WriteString(body, options.UserName);
            if (options.Password != null) WriteString(body, options.Password);

            _connAck = new TaskCompletionSource<byte[]>(TaskCreationOptions.RunContinuationsAsynchronously);
            _closing = false;
            var reader = Task.Run(ReadLoop);
            await SendAsync(0x10, body.ToArray()).ConfigureAwait(false);
            var ack = await WithTimeout(_connAck.Task, cancellationToken).ConfigureAwait(false);
            if (ack.Length < 2 || ack[1] != 0)
            {
                Close();
                // A refused connection throws InvalidOperationException here. MQTTnet throws
                // MqttConnectingFailedException, which carries the connect result.
                throw new InvalidOperationException("MQTT connection refused, return code " + (ack.Length < 2 ? -1 : ack[1]) + ".");
            }

            _connected = true;
            if (keepAlive > 0)
            {
                // A PINGREQ goes out every keep-alive period whether or not other traffic was
                // sent. Dispatch ignores the PINGRESP, and send failures are swallowed. MQTTnet
                // waits for the ping response and disconnects when the ping fails.
                _keepAlive = new Timer(_ => SendAsync(0xC0, new byte[0]).ContinueWith(t => { var ignored = t.Exception; }),
                    null, TimeSpan.FromSeconds(keepAlive), TimeSpan.FromSeconds(keepAlive));
            }
        }

        public async Task SubscribeAsync(MqttClientSubscribeOptions options, CancellationToken cancellationToken)
        {
            var id = NextPacketId();
            var body = new MemoryStream();
            body.WriteByte((byte)(id >> 8));
            body.WriteByte((byte)id);
            foreach (var filter in options.Filters)
            {
                WriteString(body, filter.Topic);
                body.WriteByte((byte)filter.Qos);
            }

            var ack = await Request(id, 0x82, body.ToArray(), cancellationToken).ConfigureAwait(false);
            for (var i = 2; i < ack.Length; i++)
            {
                // A refused filter (return code 0x80) throws here. MQTTnet's SubscribeAsync
                // returns a result code for each filter instead of throwing.
                if (ack[i] == 0x80) throw new InvalidOperationException("MQTT subscription refused.");
            }
        }

        public async Task PublishAsync(MqttApplicationMessage message, CancellationToken cancellationToken)
        {
            var qos = (int)message.QualityOfServiceLevel;
            var id = qos > 0 ? NextPacketId() : 0;
            var body = new MemoryStream();
            WriteString(body, message.Topic);
            if (qos > 0)
            {
                body.WriteByte((byte)(id >> 8));
                body.WriteByte((byte)id);
            }

            var payload = message.PayloadSegment;
            if (payload.Array != null) body.Write(payload.Array, payload.Offset, payload.Count);
            var header = (byte)(0x30 | (qos << 1));
            if (qos == 0)
            {
                await SendAsync(header, body.ToArray()).ConfigureAwait(false);
                return;
            }

            await Request(id, header, body.ToArray(), cancellationToken).ConfigureAwait(false);
        }

        public async Task DisconnectAsync(MqttClientDisconnectOptions options, CancellationToken cancellationToken)
        {
            _closing = true;
            try
            {
                await SendAsync(0xE0, new byte[0]).ConfigureAwait(false);
            }
            finally
            {
                Close();
            }
        }

        public void Dispose()
        {
            _closing = true;
            Close();
        }

        private int NextPacketId()
        {
            var id = Interlocked.Increment(ref _packetId) % 65535;
            return id == 0 ? 1 : id;
        }

        private async Task<byte[]> Request(int id, byte header, byte[] body, CancellationToken cancellationToken)
        {
            var tcs = new TaskCompletionSource<byte[]>(TaskCreationOptions.RunContinuationsAsynchronously);
            lock (_pending) _pending[id] = tcs;
            await SendAsync(header, body).ConfigureAwait(false);
            return await WithTimeout(tcs.Task, cancellationToken).ConfigureAwait(false);
        }

        private async Task<T> WithTimeout<T>(Task<T> task, CancellationToken cancellationToken)
        {
            await WithTimeout((Task)task, cancellationToken).ConfigureAwait(false);
            return await task.ConfigureAwait(false);
        }

        private async Task WithTimeout(Task task, CancellationToken cancellationToken)
        {
            var delay = Task.Delay(_timeout, cancellationToken);
            if (await Task.WhenAny(task, delay).ConfigureAwait(false) != task)
            {
                Close();
                cancellationToken.ThrowIfCancellationRequested();
                // A timeout throws TimeoutException and closes the connection. MQTTnet throws its
                // own MqttCommunicationTimedOutException.
                throw new TimeoutException("MQTT operation timed out.");
            }

            await task.ConfigureAwait(false);
        }

        private async Task SendAsync(byte header, byte[] body)
        {
            var packet = new MemoryStream();
            packet.WriteByte(header);
            var length = body.Length;
            do
            {
                var digit = (byte)(length % 128);
                length /= 128;
                packet.WriteByte(length > 0 ? (byte)(digit | 0x80) : digit);
            } while (length > 0);
            packet.Write(body, 0, body.Length);

            await _writeLock.WaitAsync().ConfigureAwait(false);
            try
            {
                var stream = _stream ?? throw new InvalidOperationException("MQTT client is not connected.");
                await stream.WriteAsync(packet.GetBuffer(), 0, (int)packet.Length).ConfigureAwait(false);
                await stream.FlushAsync().ConfigureAwait(false);
            }
            finally
            {
                _writeLock.Release();
            }
        }

        private async Task ReadLoop()
        {
            Exception error = null;
            var stream = _stream;
            try
            {
                while (true)
                {
                    var header = await ReadBytes(stream, 1).ConfigureAwait(false);
                    int length = 0, multiplier = 1, digit;
                    do
                    {
                        digit = (await ReadBytes(stream, 1).ConfigureAwait(false))[0];
                        length += (digit & 0x7F) * multiplier;
                        multiplier *= 128;
                    } while ((digit & 0x80) != 0);
                    var body = await ReadBytes(stream, length).ConfigureAwait(false);
                    await Dispatch(header[0], body).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                error = ex;
            }

            var wasConnected = _connected;
            Close();
            _connAck?.TrySetException(error);
            lock (_pending)
            {
                foreach (var tcs in _pending.Values) tcs.TrySetException(error);
                _pending.Clear();
            }

            var handler = DisconnectedAsync;
            // The event is raised only when the link drops after a successful connect, never after
            // DisconnectAsync, Dispose or a failed connect, and its arguments are empty. MQTTnet
            // also raises it in those cases, with the reason, the exception and whether the client
            // was connected.
            if (wasConnected && !_closing && handler != null)
            {
                await handler(new MqttClientDisconnectedEventArgs()).ConfigureAwait(false);
            }
        }

        private async Task Dispatch(byte header, byte[] body)
        {
            var type = header >> 4;
            switch (type)
            {
                case 2: // CONNACK
                    _connAck.TrySetResult(body);
                    break;
                case 3: // PUBLISH
                    var qos = (header >> 1) & 3;
                    var topicLength = (body[0] << 8) | body[1];
                    var topic = Encoding.UTF8.GetString(body, 2, topicLength);
                    var offset = 2 + topicLength;
                    var id = 0;
                    if (qos > 0)
                    {
                        id = (body[offset] << 8) | body[offset + 1];
                        offset += 2;
                    }

                    var message = new MqttApplicationMessage
                    {
                        Topic = topic,
                        PayloadSegment = new ArraySegment<byte>(body, offset, body.Length - offset),
                        QualityOfServiceLevel = (MqttQualityOfServiceLevel)qos
                    };
                    var handler = ApplicationMessageReceivedAsync;
                    if (handler != null) await handler(new MqttApplicationMessageReceivedEventArgs(message)).ConfigureAwait(false);
                    if (qos == 1) await SendAsync(0x40, new[] { (byte)(id >> 8), (byte)id }).ConfigureAwait(false); // PUBACK
                    if (qos == 2) await SendAsync(0x50, new[] { (byte)(id >> 8), (byte)id }).ConfigureAwait(false); // PUBREC
                    break;
                case 6: // PUBREL
                    await SendAsync(0x70, new[] { body[0], body[1] }).ConfigureAwait(false); // PUBCOMP
                    break;
                case 4: // PUBACK
                case 9: // SUBACK
                    TaskCompletionSource<byte[]> tcs;
                    lock (_pending)
                    {
                        var packetId = (body[0] << 8) | body[1];
                        if (_pending.TryGetValue(packetId, out tcs)) _pending.Remove(packetId);
                    }

                    tcs?.TrySetResult(body);
                    break;
            }
        }

        private static async Task<byte[]> ReadBytes(Stream stream, int count)
        {
            var buffer = new byte[count];
            var read = 0;
            while (read < count)
            {
                var n = await stream.ReadAsync(buffer, read, count - read).ConfigureAwait(false);
                if (n == 0) throw new EndOfStreamException("MQTT connection closed by the broker.");
                read += n;
            }

            return buffer;
        }

        private static void WriteString(Stream stream, string value)
        {
            var bytes = Encoding.UTF8.GetBytes(value);
            stream.WriteByte((byte)(bytes.Length >> 8));
            stream.WriteByte((byte)bytes.Length);
            stream.Write(bytes, 0, bytes.Length);
        }

        private void Close()
        {
            _connected = false;
            _keepAlive?.Dispose();
            _keepAlive = null;
            _stream?.Dispose();
            _tcp?.Close();
        }
    }
}
