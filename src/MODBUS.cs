/*
 * Runs an endless polling loop on a background thread that keeps one Modbus RTU link open and
 * reopens it when the connection settings text changes or an I/O error drops it. Each pass sends
 * flagged setting writes first, then reads every readable register run, then fetches one log page.
 * Every request goes through Request and Exchange, which add the slave address and CRC-16, read
 * the reply up to its expected length and check it. A timeout or bad reply fails only that request
 * and is reported at the end of the pass, while IOException, SocketException or
 * ObjectDisposedException closes the link for a fresh connect.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

namespace Конфигуратор_FB
{
    /// <summary>
    /// Опрос прибора по Modbus RTU через TCP или COM порт. Поток InterrogatecThread открывает
    /// связь по настройкам Connection, записывает уставки, читает параметры и страницы журнала
    /// карты Dehumidifier, а состояние связи отдаёт в State.
    /// </summary>
    static class MODBUS
    {
        public static DehumidifierV1 Dehumidifier = new DehumidifierV1();
        /// <summary>
        /// Created unstarted; Interrogate never returns, and IsBackground lets the process exit
        /// while it is still looping.
        /// </summary>
        public static Thread InterrogatecThread = new Thread(Interrogate) { IsBackground = true };
        /// <summary>
        /// Checked at the start of each pass and cleared by WriteSettings once no parameter is
        /// flagged, so raising it before the flags are set can let a pass switch writing off again
        /// at once.
        /// </summary>
        public static volatile bool WriteEnable;
        public static bool SingleReadEnable;
        /// <summary>
        /// Replaced by a new object whenever a link opens, fails or drops, which restarts its
        /// counters and average; Exchange and Poll update it in place in between.
        /// </summary>
        public static ConnectionStatus State;

        // Время ожидания ответа, мс
        static readonly int ReplyTimeout = 1000;
        static Stream Link;
        static IDisposable LinkOwner;
        static string LinkSettings;
        static string PassError;
        static int PassRequests;

        static string Lang(string RU, string EN, string SPA)
        {
            if (Connection.Selectlanguage == languages.RU) return RU;
            else if (Connection.Selectlanguage == languages.SPA) return SPA;
            else return EN;
        }

        static void Interrogate()
        {
            while (true)
            {
                try
                {
                    OpenLink();
                    if (Link != null)
                        Poll(Dehumidifier);
                }
                catch (Exception Ex) when (Ex is IOException || Ex is SocketException || Ex is ObjectDisposedException)
                {
                    // Связь разорвана: закрыть и открыть заново
                    Type PType = State.PType;
                    // Keeps the link type for the new status; closing clears LinkSettings, so the
                    // next OpenLink reconnects although the settings did not change.
                    CloseLink();
                    State = new ConnectionStatus(PType, Ex.Message);
                }
                catch (Exception Ex) when (!(Ex is ThreadAbortException))
                {
                    // Any other error, for example from the device map, ends only this pass: the
                    // link stays open and the message is shown in the status.
                    State.PacketInfo = Ex.Message;
                }
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Открывает связь, выбранную в Connection, и переоткрывает её при смене настроек.
        /// </summary>
        static void OpenLink()
        {
            // TCP wins when both kinds are enabled; every opening setting is in the text, so
            // changing any of them reopens the link.
            string Settings = null;
            if (Connection.TCPConnectionEnable)
                Settings = "TCP " + Connection.TCPAdress + ":" + Connection.TCPPort;
            else if (Connection.COMConnectionEnable)
                Settings = Connection.COMPortName + " " + Connection.COMPortSpeed + " " + Connection.COMPortParity + " " + Connection.COMPortStopBits;

            if (Link != null && Settings == LinkSettings)
                return;
            CloseLink();
            if (Settings == null)
            {
                // Replaces State only when it is not already a no-connection status (PType null),
                // so it is not rebuilt every 50 ms while nothing is selected.
                if (State == null || State.PType != null)
                    State = new ConnectionStatus(null, Lang("Нет соединения", "No connection", "Sin conexión"));
                return;
            }

            Type PType = Connection.TCPConnectionEnable ? typeof(TcpClient) : typeof(SerialPort);
            try
            {
                if (PType == typeof(TcpClient))
                {
                    // With these timeouts a NetworkStream read fails with an IOException wrapping
                    // a SocketException, which ReadExact turns into a TimeoutException.
                    TcpClient Client = new TcpClient { ReceiveTimeout = ReplyTimeout, SendTimeout = ReplyTimeout };
                    LinkOwner = Client;
                    IAsyncResult Connect = Client.BeginConnect(Connection.TCPAdress, Connection.TCPPort, null, null);
                    // Waits up to 3 × 1000 = 3000 ms; the TimeoutException thrown here is handled
                    // below like any other open error, and LinkOwner already set lets CloseLink
                    // dispose the client.
                    if (!Connect.AsyncWaitHandle.WaitOne(ReplyTimeout * 3))
                        throw new TimeoutException(Lang("Нет ответа от ", "No answer from ", "Sin respuesta de ") + Settings);
                    Client.EndConnect(Connect);
                    Link = Client.GetStream();
                }
                else
                {
                    SerialPort Port = new SerialPort(Connection.COMPortName, Connection.COMPortSpeed, Connection.COMPortParity, 8, Connection.COMPortStopBits)
                    {
                        ReadTimeout = ReplyTimeout,
                        WriteTimeout = ReplyTimeout
                    };
                    LinkOwner = Port;
                    Port.Open();
                    Link = Port.BaseStream;
                }
                // Recorded only after a successful open, so after a failure LinkSettings stays
                // null and the next loop tries again.
                LinkSettings = Settings;
                State = new ConnectionStatus(PType, DateTime.Now, Settings);
            }
            catch (Exception Ex) when (!(Ex is ThreadAbortException))
            {
                // Link stays null and State holds the error; with the pause here and the 50 ms in
                // Interrogate, attempts are at least 2050 ms apart.
                CloseLink();
                State = new ConnectionStatus(PType, Ex.Message);
                // Пауза перед следующей попыткой
                Thread.Sleep(2000);
            }
        }

        /// <summary>
        /// Errors while disposing are ignored, and resetting all three fields makes the next
        /// OpenLink start from nothing.
        /// </summary>
        static void CloseLink()
        {
            try
            {
                LinkOwner?.Dispose();
            }
            catch { }
            LinkOwner = null;
            Link = null;
            LinkSettings = null;
        }

        /// <summary>
        /// Один проход опроса: уставки (если разрешена запись), параметры, страница журнала.
        /// </summary>
        static void Poll(DehumidifierV1 Device)
        {
            PassError = null;
            PassRequests = 0;
            if (WriteEnable)
                WriteSettings(Device);
            ReadParameters(Device);
            ReadLogPage(Device);
            // ?? binds looser than +, so an error message of the pass replaces the whole
            // average-time text; a pass with no requests leaves PacketInfo as it was, and an
            // average of 12.34 shows as "12.3".
            if (PassRequests > 0)
                State.PacketInfo = PassError ?? Lang("Среднее время запроса: ", "Average request time: ", "Tiempo medio de solicitud: ") + State.AverageRequestTime.ToString("F1") + Lang(" мс", " ms", " ms");
        }

        static void WriteSettings(DehumidifierV1 Device)
        {
            foreach (byte Function in Device.GetNumOfWriteFeatures(true))
            {
                ushort Address = Device.GetFirstAddress(Function, 0, false, true);
                while (Address != ushort.MaxValue)
                {
                    ushort Count = Device.GetSequence(Address, Function, true);
                    List<byte> Pdu = new List<byte> { Function, (byte)(Address >> 8), (byte)Address };
                    // Function 16 also needs the register count and byte count, e.g. a run of 3
                    // gives 00 03 06; other functions carry only the address and the values.
                    if (Function == MODBUSFunctions.ForceMultipleRegisters)
                        Pdu.AddRange(new byte[] { (byte)(Count >> 8), (byte)Count, (byte)(Count * 2) });
                    for (int i = 0; i < Count; i++)
                    {
                        int Reg = Device.GetWriteParam().First(p => p.Adress == Address + i && p.WriteFlag).WriteReg;
                        Pdu.Add((byte)(Reg >> 8));
                        Pdu.Add((byte)Reg);
                    }
                    // Flags are cleared only after a valid reply, so a failed write is retried on
                    // the next pass.
                    if (Request(Pdu) != null)
                        for (int i = 0; i < Count; i++)
                            Device.ClearWriteFlag((ushort)(Address + i));
                    Address = Device.GetFirstAddress(Function, (ushort)(Address + Count), false, true);
                }
            }
            if (Device.GetNumOfWriteFeatures(true).Count == 0)
                WriteEnable = false;
        }

        static void ReadParameters(DehumidifierV1 Device)
        {
            foreach (byte Function in Device.GetNumOfReadFeatures())
            {
                ushort Address = Device.GetFirstAddress(Function);
                while (Address != ushort.MaxValue)
                {
                    // With single reads a run of five addresses costs five requests instead of
                    // one.
                    ushort Count = SingleReadEnable ? (ushort)1 : Device.GetSequence(Address, Function);
                    byte[] Reply = Request(new List<byte> { Function, (byte)(Address >> 8), (byte)Address, (byte)(Count >> 8), (byte)Count });
                    // The reply holds address, function and byte count, then two bytes per
                    // register, so register i is at bytes 3 + 2i and 4 + 2i; with Count 2 that is
                    // bytes 3–4 and 5–6. A failed request keeps the old values.
                    if (Reply != null)
                        for (int i = 0; i < Count; i++)
                            Device.SetReadData(Function, (ushort)(Address + i), Reply[3 + i * 2], Reply[4 + i * 2]);
                    Address = Device.GetFirstAddress(Function, (ushort)(Address + Count));
                }
            }
        }

        /// <summary>
        /// Читает одну страницу памяти журнала: адрес чтения записывается в регистры PageAdress
        /// (младшее слово первым), затем читается Pagelength регистров с Adress.
        /// </summary>
        static void ReadLogPage(DehumidifierV1 Device)
        {
            // The first parameter with a packet handler and an array longer than one register is
            // the log buffer; the save at the end runs after each page that got a reply, even when
            // the handler threw.
            MODBUSParameter Buffer = Device.ModbusParameters.FirstOrDefault(p => p.PacketHandler != null && p.DataArrayLength > 1);
            if (Buffer == null || !Buffer.ReadFlag)
                return;
            uint Address = Buffer.CurrentRAAddress;
            // Two registers, byte count 4, low word first and each word high byte first: address
            // 0x00012345 goes out as 23 45 00 01. The page is read only if this write got a valid
            // reply.
            if (Request(new List<byte> { Buffer.WriteFunction, (byte)(Buffer.PageAdress >> 8), (byte)Buffer.PageAdress, 0, 2, 4,
                (byte)(Address >> 8), (byte)Address, (byte)(Address >> 24), (byte)(Address >> 16) }) == null)
                return;
            byte[] Reply = Request(new List<byte> { Buffer.ReadFunction, (byte)(Buffer.Adress >> 8), (byte)Buffer.Adress, (byte)(Buffer.Pagelength >> 8), (byte)Buffer.Pagelength });
            if (Reply == null)
                return;
            List<byte> Data = Reply.Skip(3).Take(Buffer.Pagelength * 2).ToList();
            try
            {
                // The handler returns the next address, and 0 means advance by what was read, e.g.
                // 0x1000 + 128 bytes gives 0x1080; when it throws, CurrentRAAddress is unchanged
                // and the same page is asked again.
                uint Next = Buffer.PacketHandler(Data, false, Address);
                Buffer.CurrentRAAddress = Next == 0 ? Address + (uint)Data.Count : Next;
            }
            catch
            {
                // Первая запись страницы неверна - конец записанного журнала, повтор через RequestPeriod
                Buffer.LastRespone = DateTime.Now;
            }
            // EPPlus подбирает ширину столбцов через System.Drawing, а под Mono она не терпит
            // одновременной отрисовки окна: при открытом окне выгрузка идёт в его потоке.
            if (MonLog.FileData.Count >= 1000 && Application.OpenForms.Count > 0)
                Application.OpenForms[0].BeginInvoke((Action)(() => { lock (MonLog.DataLock) MonLog.SaveDataXLS(); }));
            else
                MonLog.SaveDataXLS();
        }

        /// <summary>
        /// Запрос с учётом ошибок пакета: при неверном ответе или его отсутствии возвращает null,
        /// а текст ошибки остаётся в PassError.
        /// </summary>
        static byte[] Request(List<byte> Pdu)
        {
            PassRequests++;
            try
            {
                // Drops bytes still waiting, such as a late reply to a timed-out request, so they
                // are not taken as the start of this reply; the serial port discards its input
                // buffer for the same reason.
                if (Link is NetworkStream Net)
                    while (Net.DataAvailable)
                        Net.ReadByte();
                (LinkOwner as SerialPort)?.DiscardInBuffer();
                // An IOException is not caught here and reaches Interrogate, which drops the link.
                return Exchange(Link, Pdu);
            }
            catch (Exception Ex) when (Ex is TimeoutException || Ex is InvalidDataException)
            {
                PassError = Ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Отправляет кадр RTU (адрес, функция, данные, CRC) и возвращает проверенный ответ.
        /// </summary>
        internal static byte[] Exchange(Stream Link, List<byte> Pdu)
        {
            List<byte> Frame = new List<byte> { (byte)Connection.MODBUSAdress };
            Frame.AddRange(Pdu);
            // The CRC covers the address and the whole PDU and goes out low byte first.
            ushort CRC = CRC16(Frame, Frame.Count);
            Frame.Add((byte)CRC);
            Frame.Add((byte)(CRC >> 8));
            byte[] Request = Frame.ToArray();
            int Length = MODBUSFunctions.ResponseLength(Request);

            DateTime Start = DateTime.Now;
            Link.Write(Request, 0, Request.Length);
            State.SendPacketCount++;

            byte[] Reply = new byte[Length];
            // Five bytes are a whole exception reply (address, function with bit 0x80, code, CRC)
            // and the start of a normal one.
            ReadExact(Link, Reply, 0, 5);
            // E.g. request function 0x03 answered with 0x83 is an exception, whose CRC then sits
            // at bytes 3 and 4.
            bool ExceptionReply = Reply[1] == (Request[1] | 0x80);
            if (ExceptionReply)
                Length = 5;
            else
                ReadExact(Link, Reply, 5, Length - 5);

            // Checks run in order CRC, slave address, exception, function; a 9-byte reply checks
            // bytes 0–6 against byte 7 (low) and byte 8 (high).
            if (CRC16(Reply, Length - 2) != (ushort)(Reply[Length - 2] | Reply[Length - 1] << 8))
                throw new InvalidDataException(Lang("Ошибка CRC в ответе", "CRC error in reply", "Error de CRC en la respuesta"));
            if (Reply[0] != Request[0])
                throw new InvalidDataException(Lang("Ответ с другого адреса: ", "Reply from another address: ", "Respuesta de otra dirección: ") + Reply[0]);
            if (ExceptionReply)
                throw new InvalidDataException(Lang("Исключение Modbus: код ", "Modbus exception: code ", "Excepción Modbus: código ") + Reply[2]);
            if (Reply[1] != Request[1])
                throw new InvalidDataException(Lang("Неверная функция в ответе: ", "Wrong function in reply: ", "Función incorrecta en la respuesta: ") + Reply[1]);

            State.ReceivePacketCount++;
            // Running mean over the good replies of the current State: 10 ms after 4 replies and a
            // fifth of 15 ms gives 10 + (15 − 10) / 5 = 11 ms.
            State.AverageRequestTime += ((DateTime.Now - Start).TotalMilliseconds - State.AverageRequestTime) / State.ReceivePacketCount;
            return Reply;
        }

        static void ReadExact(Stream Link, byte[] Buffer, int Offset, int Count)
        {
            while (Count > 0)
            {
                int Read;
                try
                {
                    // A serial TimeoutException and a socket IOException with an inner TimedOut or
                    // WouldBlock error both become TimeoutException, which fails only the request;
                    // other I/O errors pass on and drop the link.
                    Read = Link.Read(Buffer, Offset, Count);
                }
                catch (Exception Ex) when (Ex is TimeoutException || Ex.InnerException is SocketException Socket &&
                    (Socket.SocketErrorCode == SocketError.TimedOut || Socket.SocketErrorCode == SocketError.WouldBlock))
                {
                    throw new TimeoutException(Lang("Нет ответа", "No reply", "Sin respuesta"));
                }
                // A read of 0 bytes means the other end closed the connection.
                if (Read == 0)
                    throw new IOException(Lang("Соединение разорвано", "Connection lost", "Conexión perdida"));
                Offset += Read;
                Count -= Read;
            }
        }

        /// <summary>
        /// CRC-16 Modbus: полином 0xA001 (отражённый), начальное значение 0xFFFF.
        /// </summary>
        internal static ushort CRC16(IList<byte> Data, int Length)
        {
            // Check value: the ASCII bytes of "123456789" give 0x4B37.
            ushort CRC = 0xFFFF;
            for (int i = 0; i < Length; i++)
            {
                // Each byte is XORed into the low byte and shifted out bit by bit, applying the
                // polynomial whenever the bit falling out is 1.
                CRC ^= Data[i];
                for (int bit = 0; bit < 8; bit++)
                    CRC = (CRC & 1) != 0 ? (ushort)((CRC >> 1) ^ 0xA001) : (ushort)(CRC >> 1);
            }
            return CRC;
        }
    }
}
