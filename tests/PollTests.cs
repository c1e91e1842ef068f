using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Xunit;
using static Конфигуратор_FB.Tests.Helpers;

namespace Конфигуратор_FB.Tests
{
    public class PollTests : IDisposable
    {
        /// <summary>
        /// Runs before each test: the shared poll thread is started only while it is still
        /// unstarted, because a Thread cannot be started twice; the device address is set to 1 and
        /// the texts to Russian.
        /// </summary>
        public PollTests()
        {
            // MainForm_Shown starts the poll thread once.
            if ((MODBUS.InterrogatecThread.ThreadState & ThreadState.Unstarted) != 0)
                MODBUS.InterrogatecThread.Start();
            Connection.MODBUSAdress = 1;
            Language(languages.RU);
        }

        public void Dispose()
        {
            Connection.TCPConnectionEnable = false;
            Connection.COMConnectionEnable = false;
            // State may be null before any poll, hence the null-conditional; a null PType means no
            // link is open.
            WaitFor(() => MODBUS.State?.PType == null);
        }

        static void PollFrom(int port)
        {
            Connection.TCPAdress = "127.0.0.1";
            Connection.TCPPort = (ushort)port;
            Connection.COMConnectionEnable = false;
            // Only TCP stays enabled, so the poll thread opens a TcpClient link.
            Connection.TCPConnectionEnable = true;
        }

        /// <summary>
        /// Finds a parameter of the current map by read function and register address; Single
        /// throws if there is none or more than one.
        /// </summary>
        static MODBUSParameter Parameter(byte function, ushort address) =>
            MODBUS.Dehumidifier.ModbusParameters.Single(p => p.ReadFunction == function && p.Adress == address);

        [Fact]
        public void PollReadsValuesAndWritesSettings()
        {
            // The options give device code 0x0103 and raw register values: input 1 = 455, input 4
            // = -123, holding 2 = 70.
            using (var device = new DeviceStandIn("--code 0x0103 --input 1=455 --input 4=-123 --holding 2=70"))
            {
                MODBUS.Dehumidifier.SetDehumidifierParams();
                PollFrom(device.Port);
                MODBUSParameter humidity = Parameter(MODBUSFunctions.ReadInputRegisters, 1);
                MODBUSParameter temperature = Parameter(MODBUSFunctions.ReadInputRegisters, 4);
                MODBUSParameter threshold = Parameter(MODBUSFunctions.ReadHoldingRegisters, 2);
                Assert.True(WaitFor(() => humidity.IsActual && temperature.IsActual && threshold.IsActual));
                // The two input registers come back signed with one decimal, 455 as 45.5 and -123
                // as -12.3, while holding 2 comes back unscaled as 70.
                Assert.Equal(45.5, humidity.Value);
                Assert.Equal(-12.3, temperature.Value);
                Assert.Equal(70, threshold.Value);
                Assert.Equal(typeof(TcpClient), MODBUS.State.PType);
                Assert.True(MODBUS.State.Status);
                Assert.True(MODBUS.State.ReceivePacketCount > 0);
                Assert.StartsWith("Среднее время запроса", MODBUS.State.PacketInfo);

                // 65 is stored for holding 2, and WriteEnable asks the poll thread to send it; the
                // thread clears the flag when done, and a later read returns 65.
                MODBUS.Dehumidifier.SetWriteValue(2, 65);
                MODBUS.WriteEnable = true;
                Assert.True(WaitFor(() => !MODBUS.WriteEnable));
                Assert.Contains("write holding 2 = 65", device.Output);
                Assert.True(WaitFor(() => threshold.Value == 65));
            }

            // The stand-in stopped: the link turns red, Close connection turns it black.
            Assert.True(WaitFor(() => !MODBUS.State.Status && MODBUS.State.PType == typeof(TcpClient)));
            Connection.TCPConnectionEnable = false;
            Assert.True(WaitFor(() => MODBUS.State.PType == null));
        }

        [Fact]
        public void PollReadsLogPagesUntilTheErasedMemory()
        {
            WorkIn();
            // DataLock guards the static log lists, which the poll thread also writes.
            lock (MonLog.DataLock)
            {
                MonLog.DeviceData = new List<MonLog>();
                MonLog.FileData = new List<MonLog>();
            }
            using (var device = new DeviceStandIn("--code 0x0105 --log 20"))
            {
                // The WBMD map has exactly one parameter with a PacketHandler, the log buffer.
                MODBUS.Dehumidifier.SetWBMDParams();
                MODBUSParameter buffer = MODBUS.Dehumidifier.ModbusParameters.Single(p => p.PacketHandler != null);
                PollFrom(device.Port);

                // Pages of 7 records; the page after the last record is erased and makes the poll wait.
                Assert.True(WaitFor(() => buffer.LastRespone.Year > 1970));
                // 20 records of 32 bytes end at address 640, where the buffer's read address
                // stops.
                Assert.Equal(640u, buffer.CurrentRAAddress);
                lock (MonLog.DataLock)
                {
                    Assert.Equal(20, MonLog.DeviceData.Count(r => r.IsValid));
                    Assert.True(MonLog.CheckAddressSequence());
                }
                // Besides reading pages, the poll writes holding 29 and 30, and holding 27 reads
                // back 20, the --log count given to the device.
                Assert.Contains("write holding 29 = 448", device.Output);
                Assert.Contains("write holding 30 = 0", device.Output);
                Assert.True(Parameter(MODBUSFunctions.ReadHoldingRegisters, 27).IsActual);
                Assert.Equal(20, Parameter(MODBUSFunctions.ReadHoldingRegisters, 27).Value);
            }
        }

        [Fact]
        public void SetTimeWritesTheClockRegisters()
        {
            WorkIn();
            using (var device = new DeviceStandIn("--code 0x0104"))
            using (var form = new MainForm())
            {
                MODBUS.Dehumidifier.SetVPN1000Params();
                PollFrom(device.Port);
                // Waits for a live link with at least one reply before the menu item is used.
                Assert.True(WaitFor(() => MODBUS.State.Status && MODBUS.State.ReceivePacketCount > 0));

                // A null message means the handler showed no error box.
                Assert.Null(MessageOf(() => Call(form, "TimeSetToolStripMenuItem_Click", null, EventArgs.Empty)));
                Assert.True(WaitFor(() => device.Output.Contains("write holding 26 = 1")));
                // Takes the register number, the third word of each "write holding N = V" line, in
                // the order the device received them: 26, then 19 to 24, then 26 twice.
                List<string> writes = device.Output.Where(l => l.StartsWith("write")).Select(l => l.Split(' ')[2]).ToList();
                Assert.Equal(new[] { "26", "19", "20", "21", "22", "23", "24", "26", "26" }, writes);
                // Holding 19 gets the year as two digits, the current year minus 2000.
                Assert.Contains($"write holding 19 = {DateTime.Now.Year - 2000}", device.Output);
            }
        }

        /// <summary>Sends one read of holding 0 through MODBUS.Exchange to a peer that answers with reply.</summary>
        static byte[] Exchange(byte[] reply, out byte[] request)
        {
            // Port 0 lets the system pick a free port, read back later from LocalEndpoint.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            byte[] received = new byte[8];
            Task peer = Task.Run(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    NetworkStream stream = client.GetStream();
                    // Read may return fewer bytes than asked, so it loops until the 8-byte request
                    // is complete.
                    for (int n = 0; n < 8; n += stream.Read(received, n, 8 - n)) { }
                    stream.Write(reply, 0, reply.Length);
                    // Holding the connection open past the 500 ms ReceiveTimeout makes an empty
                    // reply end in a timeout rather than a closed stream.
                    Thread.Sleep(1500);
                }
            });
            try
            {
                using (var client = new TcpClient { ReceiveTimeout = 500 })
                {
                    client.Connect(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
                    return MODBUS.Exchange(client.GetStream(), new List<byte> { 0x03, 0x00, 0x00, 0x00, 0x01 });
                }
            }
            finally
            {
                // Set in finally so the out value is assigned even when Exchange throws; the peer
                // is awaited before the listener stops.
                request = received;
                peer.Wait();
                listener.Stop();
            }
        }

        [Fact]
        public void ReplyFramesAreChecked()
        {
            MODBUS.State = new ConnectionStatus(typeof(TcpClient), DateTime.Now, "test");
            byte[] reply = Exchange(new byte[] { 0x01, 0x03, 0x02, 0x00, 0x2A, 0x39, 0x9B }, out byte[] request);
            // Address 1 from the constructor, function 3, start 0, count 1, then CRC-16 0x0A84
            // sent low byte first.
            Assert.Equal(new byte[] { 0x01, 0x03, 0x00, 0x00, 0x00, 0x01, 0x84, 0x0A }, request);
            // Bytes 0 to 2 are address, function and byte count, so byte 4 is the low data byte
            // 0x2A.
            Assert.Equal(0x2A, reply[4]);

            // Changing the last CRC byte from 0x9B to 0x9C must be reported as a CRC error.
            Assert.Contains("CRC", Assert.Throws<InvalidDataException>(() => Exchange(new byte[] { 0x01, 0x03, 0x02, 0x00, 0x2A, 0x39, 0x9C }, out _)).Message);
            // A reply from address 2 is rejected, as the request went to address 1.
            Assert.Throws<InvalidDataException>(() => Exchange(new byte[] { 0x02, 0x03, 0x02, 0x00, 0x2A, 0x7D, 0x9B }, out _));
            // 0x83 is function 3 with the Modbus exception bit set; the message ends with its
            // exception code 2.
            Assert.EndsWith("код 2", Assert.Throws<InvalidDataException>(() => Exchange(new byte[] { 0x01, 0x83, 0x02, 0xC0, 0xF1 }, out _)).Message);
            // With no reply at all, the client's 500 ms timeout expires.
            Assert.Throws<TimeoutException>(() => Exchange(new byte[0], out _));
        }

        [Fact]
        public void SingleReadEnableAsksForOneRegisterAtATime()
        {
            // A peer that answers every read with zeros and notes how many registers each asked for.
            var counts = new List<int>();
            // The peer accepts connections in a loop; stopping the listener makes AcceptTcpClient
            // throw SocketException, which ends the thread.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var peer = new Thread(() =>
            {
                try
                {
                    while (true)
                        using (TcpClient client = listener.AcceptTcpClient())
                        {
                            NetworkStream stream = client.GetStream();
                            byte[] frame = new byte[8];
                            while (stream.Read(frame, 0, 8) == 8)
                            {
                                // The register count is big-endian in bytes 4 and 5: 00 0A gives
                                // 10.
                                int count = frame[4] << 8 | frame[5];
                                lock (counts) counts.Add(count);
                                // Answer: address, function, byte count 2 × count, zero data, then
                                // the CRC low byte first.
                                var answer = new List<byte> { frame[0], frame[1], (byte)(2 * count) };
                                answer.AddRange(new byte[2 * count]);
                                ushort crc = MODBUS.CRC16(answer, answer.Count);
                                answer.AddRange(new[] { (byte)crc, (byte)(crc >> 8) });
                                stream.Write(answer.ToArray(), 0, answer.Count);
                            }
                        }
                }
                catch (SocketException) { }
            }) { IsBackground = true };
            peer.Start();
            try
            {
                MODBUS.Dehumidifier.SetDehumidifierParams();
                // The dehumidifier map turns single reads on, so each of the first 30 requests
                // must ask for one register.
                Assert.True(MODBUS.SingleReadEnable);
                PollFrom(((IPEndPoint)listener.LocalEndpoint).Port);
                Assert.True(WaitFor(() => { lock (counts) return counts.Count >= 30; }));
                lock (counts)
                {
                    Assert.All(counts, c => Assert.Equal(1, c));
                    counts.Clear();
                }

                MODBUS.Dehumidifier.SetInductionInverterParams();
                // Changing the map while polling turns single reads off.
                Assert.False(MODBUS.SingleReadEnable);
                // Input registers 1..10 in one request
                Assert.True(WaitFor(() => { lock (counts) return counts.Contains(10); }));
            }
            finally
            {
                // TCP is turned off before the listener stops, also when an assertion has failed.
                Connection.TCPConnectionEnable = false;
                listener.Stop();
            }
        }
    }
}
