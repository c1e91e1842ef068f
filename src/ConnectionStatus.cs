/*
 * Holds the outcome of one connection attempt: the Type given, a time, a success flag, a message,
 * and send and receive packet counters plus an average request time, all starting at zero.
 */
using System;
using System.IO.Ports;
using System.Net.Sockets;
using System.Text.Json;

namespace Конфигуратор_FB
{
    class ConnectionStatus
    {
        public Type PType;
        public DateTime Time;
        public bool Status;
        public string Info;
        public string PacketInfo;
        public uint SendPacketCount;
        public uint ReceivePacketCount;
        public double AverageRequestTime;
        /// <summary>
        /// Success constructor: sets Status true and keeps the caller's time.
        /// </summary>
        public ConnectionStatus(Type PType, DateTime Time, string Info)
        {
            this.PType = PType;
            this.Time = Time;
            this.Info = Info;
            this.Status = true;
            this.PacketInfo = null;
            SendPacketCount = 0;
            ReceivePacketCount = 0;
        }
        /// <summary>
        /// Failure constructor: sets Status false and stamps the current local time.
        /// </summary>
        public ConnectionStatus(Type PType, string Info)
        {
            this.PType = PType;
            this.Status = false;
            this.Info = Info;
            this.PacketInfo = null;
            SendPacketCount = 0;
            ReceivePacketCount = 0;
            Time = DateTime.Now;
        }
    }
}
