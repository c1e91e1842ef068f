using System.IO.Ports;

namespace Конфигуратор_FB
{
    /// <summary>
    /// Языки интерфейса.
    /// </summary>
    public enum languages
    {
        RU = 0,
        EN,
        SPA
    }

    /// <summary>
    /// Настройки связи и интерфейса. SerializeStatic сохраняет и загружает все открытые
    /// статические поля этого класса в Connection.xml.
    /// </summary>
    public static class Connection
    {
        public static languages Selectlanguage = languages.RU;
        public static string TCPAdress = "127.0.0.1";
        public static ushort TCPPort = 502;
        public static int MODBUSAdress = 1;
        public static string COMPortName = "";
        public static int COMPortSpeed = 9600;
        public static StopBits COMPortStopBits = StopBits.One;
        public static Parity COMPortParity = Parity.None;
        public static bool TCPConnectionEnable = false;
        public static bool COMConnectionEnable = false;
        // Показывать скрытые параметры
        public static bool DM = false;
    }
}
