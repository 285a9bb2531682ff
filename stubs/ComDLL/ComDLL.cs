// Replacement for ComDLL.Device, the outside library for the device's TCP protocol, which no
// registry serves. It holds only the members that ConnectionTool and TellaTor call, and speaks a
// plain line protocol of its own with the device stand-in (stubs/DeviceStandIn): one request line,
// one reply line, "OK <value>" or "ERR <reason>".
//   PROP <name>                  a device property
//   GET <number> <index>         a parameter's value
//   SET <number> <index> <value> writes a parameter
//   RTP <command>                an RTP command
using System;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace ComDLL.Device
{
    public class ConnectionManager
    {
        public static ConnectionManager Instance { get; } = new ConnectionManager();

        public IProtocolManager GetProtocolManager(string host, int port)
        {
            return new ProtocolManager(host, port);
        }

        // The first argument is passed as 0 by every caller and changes nothing here.
        public IProtocolManager GetProtocolManager(byte channel, string host, int port)
        {
            return new ProtocolManager(host, port);
        }
    }

    public interface IProtocolManager
    {
        RtpProtocol RtpProtocol { get; }
    }

    internal class ProtocolManager : IProtocolManager
    {
        private readonly string host;
        private readonly int port;
        private TcpClient client;
        private StreamReader reader;
        private StreamWriter writer;

        internal ProtocolManager(string host, int port)
        {
            this.host = host;
            this.port = port;
            RtpProtocol = new RtpProtocol(this);
        }

        public RtpProtocol RtpProtocol { get; }

        internal void Open()
        {
            client = new TcpClient(host, port);
            NetworkStream stream = client.GetStream();
            reader = new StreamReader(stream, Encoding.UTF8);
            writer = new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" };
        }

        internal void Close()
        {
            client?.Close();
            client = null;
        }

        internal string Request(string line, int timeoutMs = 5000)
        {
            if (client == null)
                throw new InvalidOperationException("Not connected to " + host + ":" + port);
            client.ReceiveTimeout = timeoutMs;
            writer.WriteLine(line);
            string answer = reader.ReadLine();
            if (answer == null)
                throw new IOException("Connection closed by " + host + ":" + port);
            if (!answer.StartsWith("OK", StringComparison.Ordinal))
                throw new InvalidOperationException(host + ":" + port + " refused '" + line + "': " + answer);
            return answer.Substring(2).Trim();
        }
    }

    public class RtpProtocol
    {
        private readonly ProtocolManager manager;

        internal RtpProtocol(ProtocolManager manager)
        {
            this.manager = manager;
        }

        /// <summary>Sends the command and returns the device's answer; a refused command throws.</summary>
        public string SendRtpCommand(string command)
        {
            return manager.Request("RTP " + command);
        }
    }

    public class Device
    {
        private readonly ProtocolManager manager;

        public Device(IProtocolManager protocolManager)
        {
            manager = (ProtocolManager)protocolManager;
            Properties = new DeviceProperties(manager);
            Parameters = new DeviceParameters(manager);
        }

        public DeviceProperties Properties { get; }

        public DeviceParameters Parameters { get; }

        // Every caller passes false; the flag changes nothing here. A refused connection throws.
        public bool Connect(bool flag)
        {
            manager.Open();
            return true;
        }

        public void Disconnect()
        {
            manager.Close();
        }

        public void WriteParameterValue(DeviceParameters.ParameterValue value, int timeoutMs)
        {
            string text = Convert.ToDecimal(value.Value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
            manager.Request("SET " + value.Number + " " + value.Index + " " + text, timeoutMs);
        }
    }

    public class DeviceProperties
    {
        private readonly ProtocolManager manager;

        internal DeviceProperties(ProtocolManager manager)
        {
            this.manager = manager;
        }

        public string SerialNumber => manager.Request("PROP SerialNumber");

        public string MacAddress => manager.Request("PROP MacAddress");

        public string DeviceType => manager.Request("PROP DeviceType");

        public FirmwareVersion FirmwareVersion => new FirmwareVersion(manager.Request("PROP PackageVersion"));
    }

    public class FirmwareVersion
    {
        internal FirmwareVersion(string packageVersion)
        {
            PackageVersion = packageVersion;
        }

        public string PackageVersion { get; }
    }

    public class DeviceParameters
    {
        private readonly ProtocolManager manager;

        internal DeviceParameters(ProtocolManager manager)
        {
            this.manager = manager;
        }

        /// <summary>Reads a parameter; one that the device lacks throws.</summary>
        public ParameterValue GetParameterValue(ushort number, ushort index)
        {
            string text = manager.Request("GET " + number + " " + index);
            return new ParameterValue(number, index, decimal.Parse(text, CultureInfo.InvariantCulture));
        }

        public class ParameterValue
        {
            internal readonly ushort Number;
            internal readonly ushort Index;

            internal ParameterValue(ushort number, ushort index, object value)
            {
                Number = number;
                Index = index;
                Value = value;
            }

            public object Value { get; set; }
        }
    }
}
