/*
 * Builds Modbus register maps for several device kinds behind one device class, and appends the
 * current values of the active map to a text log. The constructor installs a small identification
 * map: software version, device code, serial number and release date. Each Set...Params method
 * then replaces ModbusParameters with a complete new list for one device kind and sets
 * MODBUS.SingleReadEnable. Nothing is merged, so a setter discards the previous list;
 * SetWBMDParams1 repeats none of the identification entries. SaveData reads whichever list is
 * current when it is called, so the columns it writes depend on which setter ran last.
 */
using System;
using System.Collections.Generic;

namespace Конфигуратор_FB
{
    /// <summary>
    /// Device class whose register map is the ModbusParameters list inherited from ModbusDevice.
    /// Each entry names a Modbus read function: ReadInputRegisters (function 4) or
    /// ReadHoldingRegisters (function 3). Most holding entries also pass a second function, either
    /// ForceMultipleRegisters (function 16, write multiple registers) or MODBUSFunctions.Null, and
    /// some overloads omit it. Input and holding registers are separate Modbus tables, so a number
    /// such as 1 listed under both functions in one map refers to two different registers.
    /// </summary>
    class DehumidifierV1 : ModbusDevice
    {
        /// <summary>
        /// Appends one semicolon-separated line made of a timestamp and every parameter value of
        /// the current map, in list order. Because a setter replaces the whole list, the number and
        /// meaning of the columns change whenever a different setter has run, and lines in the same
        /// file can have different widths.
        /// </summary>
        public void SaveData()
        {
            // DateTime.Now.ToString() uses the current culture's default format, so the timestamp
            // layout depends on the machine's regional settings.
            string data = DateTime.Now.ToString();

            // Each value is prefixed with "; ", so values 7 and 3 give "<timestamp>; 7; 3". An
            // empty list leaves the timestamp alone. A null list throws NullReferenceException
            // here, before the file is opened.
            foreach (MODBUSParameter parameter in ModbusParameters)
                data += "; " + parameter.Value.ToString();

            // The true argument makes StreamWriter append, creating DataLog.txt if it is absent.
            // The relative path is resolved against the process's current directory. No exception
            // is caught, so a locked or unwritable file makes SaveData throw and the built line is
            // lost. The file is opened and closed on every call.
            using (System.IO.StreamWriter file = new System.IO.StreamWriter("DataLog.txt", true))
            {
                // The line is written before the using block disposes the writer.
                file.WriteLine(data);
            }
        }

        /// <summary>
        /// Installs a reduced map: the log-buffer entry plus the four holding entries 27 to 30.
        /// Those four also appear in SetWBMDParams and differ there only in the last numeric
        /// argument: 1 here, 5 there. Nothing for software version, device code, serial number or
        /// release date is kept, so those values are absent from later SaveData lines until another
        /// setter or a new instance restores them.
        /// </summary>
        public void SetWBMDParams1()
        {
            // The first entry is the log buffer: pages of 112 registers read from input register
            // 0 after the read address is written to registers 29-30, with a handler bound to
            // MonLog.DataStream, unlike the single-register entries after it. Removing it would
            // drop that handler from this map.
            ModbusParameters = new List<MODBUSParameter>
            {
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, MODBUSFunctions.ForceMultipleRegisters, 0, 29, 0x40000000, 112,  new MODBUSParameter.PHandler(MonLog.DataStream)),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 27, 1, "Количество записей L", "", 0, 0xFFFF, 1),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 28, 1, "Количество записей H", "", 0, 0xFFFF, 1),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 29, 1, "Адрес чтения  L", "", 0, 0xFFFF, 1),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 30, 1, "Адрес чтения  H", "", 0, 0xFFFF, 1),
            };

            // SetWBMDParams, SetVPN1000Params and SetInductionInverterParams set the same false
            // value. Only SetDehumidifierParams sets it to true, so switching away from the
            // dehumidifier map always clears the flag again.
            MODBUS.SingleReadEnable = false;
        }


        /// <summary>
        /// Installs the full map for the same device kind as SetWBMDParams1. It starts with an
        /// identical log-buffer entry and then lists measured values, configuration entries, status
        /// words and identification entries. Entries 8 to 15, the clock entries 19 to 24 and entry
        /// 26 pair ReadHoldingRegisters with ForceMultipleRegisters. Measurements, counters and
        /// identification pass Null. The three temperature-sensor error codes at 16 to 18 use the
        /// overload with no second function and a trailing false.
        /// </summary>
        public void SetWBMDParams()
        {
            // Several entries carry Determination lists. In the state entry at 40, 128, 64, 32,
            // 16, 8 and 4 are each paired with themselves as third argument, one per bit from 7
            // down to 2. Values 1 and 2 both take 3 (binary 11), the two low bits. The sensor
            // error codes pair 0 to 3 with 255 (0xFF, the low byte). "Ошибки" at 7 passes an empty
            // list. Upper bounds vary: 0xFFF (4095) for U+, Ihall, U- and Idir, 0x1000 (4096) for
            // entry 13, and 0xFFFF (65535) for most others.
            ModbusParameters = new List<MODBUSParameter>
            {
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, MODBUSFunctions.ForceMultipleRegisters, 0, 29, 0x40000000, 112,  new MODBUSParameter.PHandler(MonLog.DataStream)),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 1, 0.01,  "Напряжение АКБ", "В", 0, 200, 5),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 2, 0.01, "Приведенное напряжение АКБ", "В", 0, 200, 5),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 3, 0.01, "Ток линии АКБ", "А", -30, 30, 5),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 4, 0.1, "Температура АКБ 1", "C", -50, 100, 5),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 5, 0.1, "Температура АКБ 2", "C", -50, 100, 5),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 6, 0.1, "Температура устройства", "C", -50, 100, 5),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 7, 1, "Ошибки", "", 0, 0xFFFF, 5, new List<Determination>()),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, 8, 1, "Емкость батареи", "А·ч", 125, 490, 5),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, 9, 0.000_001, "Температурный коэффициент", "В/°С", 0, 0.02, 5),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, 10, 1, "Количество АКБ в батарее (2В)", "шт.", 1, 52, 5),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, 11, 1, "Серийный номер батареи", "", 0, 0xFFFF, 5),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, 12, 1, "Тип батареи", "", 0, 0xFFFF, 5),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, 13, 1, "Токовый ноль АПЦ", "", 0, 0x1000, 5),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, 14, 0.004, "Множитель напряжения", "", 0, 2, 5),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, 15, 0.004, "Множитель тока", "", 0, 2, 5),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, 16, 1, "Код ошибки термодатчика 1", "", 0, 0xFFFF, 5, new List<Determination> { new Determination(0, "Ошибок нет", 255), new Determination(1, "Ошибка импульса сброса", 255), new Determination(2, "Ошибка CRC", 255), new Determination(3, "Ошибка выхода", 255) }, false),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, 17, 1, "Код ошибки термодатчика 2", "", 0, 0xFFFF, 5, new List<Determination> { new Determination(0, "Ошибок нет", 255), new Determination(1, "Ошибка импульса сброса", 255), new Determination(2, "Ошибка CRC", 255), new Determination(3, "Ошибка выхода", 255) }, false),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, 18, 1, "Код ошибки вн. термодатчика", "", 0, 0xFFFF, 5, new List<Determination> { new Determination(0, "Ошибок нет", 255), new Determination(1, "Ошибка импульса сброса", 255), new Determination(2, "Ошибка CRC", 255), new Determination(3, "Ошибка выхода", 255) }, false),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, 19, 1, "год", "", 0, 99, 10),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, 20, 1, "месяц", "", 1, 12, 10),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, 21, 1, "день", "", 1, 31, 10),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, 22, 1, "час", "", 0, 23, 10),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, 23, 1, "минута", "", 0, 59, 10),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, 24, 1, "секунда", "", 0, 59, 10),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, 26, 1, "запись времени", "", 0, 0xFFFF, 10),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 27, 1, "Количество записей L", "", 0, 0xFFFF, 5),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 28, 1, "Количество записей H", "", 0, 0xFFFF, 5),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 29, 1, "Адрес чтения  L", "", 0, 0xFFFF, 5),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 30, 1, "Адрес чтения  H", "", 0, 0xFFFF, 5),

                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 96, 0, "Версия ПО", "", 0, 0xFFFF, 60),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 102, 0, "Код устройства", "", 0, 0xFFFF, 60),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 0xFF00, 1, "Серийный номер", "", 0, 0xFFFF, 15),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 0xFF01, 0, "Дата выпуска", "", 0, 0xFFFF, 15),


                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 40, 0, "Состояние", "", 0, 0xFFFF, 5, new List<Determination>
                {
                    new Determination(128, "Ошибка термодатчиков", 128), new Determination(64, "Ошибка памяти", 64), new Determination(32, "Ошибка часов", 32), new Determination(16, "Перегрев", 16), new Determination(8, "Критический ток", 8),
                    new Determination(4, "Критическое напряжение", 4), new Determination(1, "Перегрузка", 3), new Determination(2, "Критическое с.", 3)}
                ),

                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 41, 1, "Балансировщик", "", 0, 0xFFFF, 5),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 43, 1, "U+", "", 0, 0xFFF, 5),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 44, 1, "Ihall", "", 0, 0xFFF, 5),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 45, 1, "U-", "", 0, 0xFFF, 5),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 46, 1, "Idir", "", 0, 0xFFF, 5),
            };

            // Leaves single-read off, as for the other non-dehumidifier maps.
            MODBUS.SingleReadEnable = false;
        }


        /// <summary>
        /// Installs the dehumidifier map using overloads that take three label strings (Russian,
        /// English and Spanish) and two unit strings, such as "ч" and "h". Input registers 1 to 23
        /// carry readings, counters, timers and status words, each ending with a Determination list
        /// or null and a boolean. Holding registers 1 to 5 and 16 to 18 are settings paired with
        /// ForceMultipleRegisters. Identification entries at 96, 102, 0xFF00 and 0xFF01 pass Null.
        /// </summary>
        public void SetDehumidifierParams()
        {
            // Input entries are not in address order: 16 comes before 2, and 14 before 12. At
            // input 16, the third argument 0x6000 covers bits 13 and 14, and the values 0x0000,
            // 0x2000, 0x4000 and 0x6000 are the four combinations of those bits; a final entry
            // pairs 0 with 0x1FFF, bits 0 to 12. Holding 1 reuses the same four mode labels at
            // plain values 1 to 4, plus 0, matching its 0 to 4 range, so its numbers cannot be
            // looked up in the input 16 table. The error entry at input 13 uses the
            // Determination(text, n) overload with n taking each value 0 to 15 exactly once. The
            // device-address range 1 to 247 is the standard Modbus slave address range.
            ModbusParameters = new List<MODBUSParameter> {
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 1, 0.1, "Текущая влажность", "Relative humidity", "Humedad actual", "%", "%", 0, 100, 1, null, false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 4, 0.1, "Температура воздуха в трубе", "Air temperature in the pipe", "Temperatura del aire en la tubería", "°C", "°C", -60, 80, 1, null, false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 7, 0.1, "Температура силикагеля", "Silica gel temperature", "Temperatura del gel de sílica", "°C", "°C", -60, 200, 1, null, false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 8, 0.1, "Температура блока управления", "Control unit temperature", "Temperatura de la unidad de control", "°C", "°C", -60, 150, 1, null, true),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 9, 0.01, "Значение аналогового выхода 1", "Analog output 1 value", "Valor actual de la salida analógica 1", "мА", "mA", 0, 20, 1, null, false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 10, 1, "Состояние прибора", "Device status", "Estado del equipo", "", "", 0, 0xFFFF, 1, new List<Determination> {
                    new Determination(0, "POn"),
                    new Determination(1, "ResetDelay"),
                    new Determination(2, "StartUpTest"),
                    new Determination(3, "Delay"),
                    new Determination(4, "HumidityAndTimeControl"),
                    new Determination(5, "FlowControl"),
                    new Determination(6, "TemperatureControl"),
                    new Determination(7, "HeaterSwitchTest"),
                    new Determination(8, "Drying") }, false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 16, 0, "Текущий режим работы", "Current operating mode", "Modo de funcionamiento", "", "", 0, 15, 1, new List<Determination> {
                    new Determination(0x0000, "Альфа", 0x6000),
                    new Determination(0x2000, "Бетта", 0x6000),
                    new Determination(0x4000, "Цикл. (авто)", 0x6000),
                    new Determination(0x6000, "Цикл.", 0x6000),
                    new Determination(0x0000, "null", 0x1FFF)}, false),

                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 2, 1, "Время с момента последнего цикла восст", "Time after gel recovery", "Tiempo transcurrido desde el último ciclo de recuperación", "ч", "h", 0, 0xFFFF, 1, null, false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 3, 1, "Количество циклов осушки", "Number of drying cycles", "Número de ciclos de deshumidificación", "шт.", "pcs.", 0, 0xFFFF, 1, null, false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 11, 1, "Среднее время цикла осушки", "Average drying cycle time", "Tiempo medio del ciclo de secado", "ч", "h", 0, 0xFFFF, 1, null, false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 14, 1, "Время работы с момента последнего включения", "Current operating time", "Tiempo de funcionamiento desde el último encendido", "ч", "h", 0, 0xFFFF, 1, null, false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 12, 1, "Общее время работы", "Total operating time", "Tiempo total de funcionamiento", "ч", "h", 0, 0xFFFF, 1, null, false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 13, 0, "Ошибки", "Errors", "Errores", "", "", 0, 0xFFFF, 1, new List<Determination> {
                    new Determination("HumidityFault", 4),
                    new Determination("TemperatureFault", 5),
                    new Determination("SensorsShutDown", 6),
                    new Determination("OnBoardTemperature``Error", 7),
                    new Determination("RTDCfgFault", 8),
                    new Determination("HeaterFault", 9),
                    new Determination("RTDVoltageFault", 10),
                    new Determination("RTDDinFault", 11),
                    new Determination("RTDRefLowFault", 12),
                    new Determination("RTDRefHighFault", 13),
                    new Determination("RTDLowThresholdFault", 14),
                    new Determination("RTDHighThresholdFault", 15),
                    new Determination("DACOvertemp", 0),
                    new Determination("DACSlewActive", 1),
                    new Determination("DACOutFault", 2),
                    new Determination("DACCfgFault", 3)}, false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 5, 0, "Флаг потока воздуха в трубе", "Flow flag", "Flag de flujo de aire en la tubería", "", "", 0, 1, 1, new List<Determination> { new Determination(1, "Выход") }, true),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 6, 0.1, "Макс. положительный прирост температуры в трубе", "Max. positive temperature increase in the pipe", "Aumento positivo máximo de la temperatura en el tubo", "°C", "°C", -60, 60, 1, null, true),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 15, 0.01, "Значение аналогового выхода 2", "Analog output 2 value", "Valor de corriente de la salida analógica 2", "мА", "mA", 0, 20, 1, null, false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 17, 1, "Мощность нагрева силикагеля", "Silica gel heating power", "Capacidad de calentamiento del gel de sílice", "%", "%", 0, 0xFFFF, 1, null, true),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 18, 1, "Мощность нагрева слива", "Drain heating power", "Potencia de calentamiento del desagüe", "%", "%", 0, 0xFFFF, 1, null, true),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 19, 1, "Мощность нагрева БУ", "Controller self heating power", "Potencia de calentamiento de la unidad de control", "%", "%", 0, 0xFFFF, 1, null, true),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 20, 1, "Таймер нагрева силикагеля", "Silica gel heating timer", "Temporizador de calentamiento de gel de sílica", "с", "s", 0, 0xFFFF, 1, null, false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 21, 1, "Таймер нагрева слива", "Drain heating timer", "Temporizador de calentamiento del desagüe", "с", "s", 0, 0xFFFF, 1, null, false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 22, 1, "Время после подогрева", "Time after heating", "Tiempo después del calentamiento del desagüe", "ч", "h", 0, 0xFFFF, 1, null, true),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 23, 0.1, "Последнее изменение температуры", "Last temperature change", "Último cambio de temperatura", "°C", "°C", -60, 60, 1, null, true),

                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, 1, 1, "Режим работы", "Operating mode", "Modo de funcionamiento", "", "", 0, 4, 60, new List<Determination> {
                    new Determination(0, "Зад. перекл."),
                    new Determination(1, "Альфа"),
                    new Determination(2, "Бетта"),
                    new Determination(3, "Цикл. (авто)"),
                    new Determination(4, "Цикл.")} ),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, 2, 1, "Порог влажности для режимов 1 и 2", "Humidity threshold for modes 1 and 2", "Umbral de humedad para los modos 1 y 2", "%", "%", 50, 90, 60),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, 3, 1, "Минимальная пер. восст. для режимов 1 и 2", "Min. recovery period for modes 1 and 2", "Primera recuperación mínima para los modos 1 y 2", "ч", "h", 48, 1000, 60),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, 4, 1, "Максимальная пер. восст. для режимов 1 и 2", "Max. recovery period for modes 1 and 2", "Tiempo máximo de recuperación para los modos 1 y 2", "ч", "h", 168, 3000, 60),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, 5, 1, "Период восстановления для режимов 3 и 4", "Recovery period for modes 3 and 4", "Periodo de recuperación para los modos 3 y 4", "ч", "h", 24, 3000, 60),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, 16, 1, "Адрес устройства", "Device address", "Dirección del dispositivo", "", "", 1, 247, 60),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, 17, 1, "Скорость обмена", "Baud rate", "Velocidad de comunicación del puerto", "", "", 6, 13, 60),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, 18, 1, "Дополнительные настройки порта", "Additional port settings", "Ajustes adicionales del puerto", "", "", 0, 31, 60),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 96, 0, "Версия ПО", "Software version", "Versión de software", "", "", 0, 0xFFFF, 60),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 102, 0, "Код устройства", "Device code", "Código del dispositivo", "", "", 0, 0xFFFF, 60),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 0xFF00, 1, "Серийный номер", "Serial number", "Número de serie", "", "", 0, 0xFFFF, 5),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 0xFF01, 0, "Дата выпуска", "Production date", "Fecha de emisión", "", "", 0, 0xFFFF, 5),
            };

            // Only this setter sets true. The constructor never touches the flag, so before any
            // setter runs it keeps whatever value was assigned earlier.
            MODBUS.SingleReadEnable = true;
        }


        /// <summary>
        /// Installs the VPN-1000 map. Input registers 1 to 5 and 7 to 10 all end with true, and no
        /// input 6 entry exists. Holding registers 1 to 12 are read-only readings and status words
        /// with Null. Where a Determination argument is not needed, these entries pass an explicit
        /// null. The clock entries 19 to 24 and 26 and the battery-number entry at 31 pair
        /// ReadHoldingRegisters with ForceMultipleRegisters. Identification entries end with 5,
        /// where the WBMD and inverter maps use 60.
        /// </summary>
        public void SetVPN1000Params()
        {
            // The status entries at 9 to 11 each have one Determination: 0 with 255. The converter
            // state at 12 pairs 0 with 255, pairs 1, 2, 4 and 5 with 15 (0x0F, bits 0 to 3), and
            // pairs 48 with 240. Worked: 48 is 0x30, whose set bits 4 and 5 lie inside 240 = 0xF0
            // (bits 4 to 7). Every value paired with 15 fits inside the low four bits, so the two
            // groups use separate bit ranges of the same register.
            ModbusParameters = new List<MODBUSParameter>
            {
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 1, 1, "Значение тока с АЦП канала 1", "", 0, 0xFFFF, 1, null, true),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 2, 1, "Значение тока с АЦП канала 2", "", 0, 0xFFFF, 1, null, true),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 3, 1, "Время работы", "мин.", 0, 0xFFFF, 1, null, true),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 4, 0.01, "Ограничение тока канала 1", "А", 0, 0xFFFF, 1, null, true),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 5, 0.01, "Ограничение тока канала 2", "А", 0, 0xFFFF, 1, null, true),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 7, 0.01, "Положительный порог перекоса канала 1", "В", 0, 0xFFFF, 1, null, true),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 8, 0.01, "Отрицательный порог перекоса канала 1", "В", 0, 0xFFFF, 1, null, true),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 9, 0.01, "Положительный порог перекоса канала 2", "В", 0, 0xFFFF, 1, null, true),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 10, 0.01, "Орицательный порог перекоса канала 2", "В", 0, 0xFFFF, 1, null, true),

                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 1, 0.01, "Напряжение на выходе 1", "В", 0, 200, 1, null),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 2, 0.01, "Напряжение АКБ", "В", 0, 200, 1, null),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 3, 0.01, "Напряжение на выходе 2", "В", 0, 200, 1, null),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 4, 0.01, "Ток линии 1", "А", -30, 30, 1, null),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 5, 0.01, "Ток линии АКБ", "А", -30, 30, 1, null),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 6, 0.01, "Ток линии 2", "А", -30, 30, 1, null),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 7, 0.1, "Температура 1", "C", -50, 100, 1, null),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 8, 0.1, "Температура 2", "C", -50, 100, 1, null),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 9, 1, "Состояние термодатчика 1", "", 0, 0xFFFF, 1, new List<Determination> { new Determination(0, "Ошибок нет", 255) }),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 10, 1, "Состояние термодатчика 2", "", 0, 0xFFFF, 1, new List<Determination> { new Determination(0, "Ошибок нет", 255) }),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 11, 1, "Состояние карты памяти", "", 0, 0xFFFF, 1, new List<Determination> { new Determination(0, "Ошибок нет", 255) }),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 12, 1, "Состояние преобразователя", "", 0, 0xFFFF, 1, new List<Determination> {
                    new Determination(0, "Ошибок нет", 255), new Determination(1, "Превышение тока", 15), new Determination(2, "Перегрев", 15), new Determination(4, "Пониженное напряжение", 15), new Determination(5, "Повышенное напряжение", 15),
                    new Determination(48, "Перекос напряжений", 240) } ),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, 19, 1, "год", "", 0, 99, 1, null),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, 20, 1, "месяц", "", 1, 12, 1, null),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, 21, 1, "день", "", 1, 31, 1, null),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, 22, 1, "час", "", 0, 23, 1, null),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, 23, 1, "минута", "", 0, 59, 1, null),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, 24, 1, "секунда", "", 0, 59, 1, null),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, 26, 1, "запись времени", "", 0, 0xFFFF, 1, null),

                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, 31, 1, "Номер батареи", "", 0, 0xFFFF, 1, null),

                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 96, 0, "Версия ПО", "", 0, 0xFFFF, 5, null),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 102, 0, "Код устройства", "", 0, 0xFFFF, 5, null),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 0xFF00, 1, "Серийный номер", "", 0, 0xFFFF, 5, null),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 0xFF01, 0, "Дата выпуска", "", 0, 0xFFFF, 5, null)
            };

            // Clears single-read for this map.
            MODBUS.SingleReadEnable = false;
        }


        /// <summary>
        /// Installs the induction-inverter map. Input registers 1 to 10 hold measurements and input
        /// registers 15 to 19 hold status, error codes and converter temperature, all ending with
        /// false. Holding registers 1 to 5 are setpoints and the control bit and mode, paired with
        /// ForceMultipleRegisters. The serial-number entry at 0xFF00 passes 0 as its second numeric
        /// argument, as the constructor does, while the WBMD, dehumidifier and VPN-1000 maps pass 1
        /// there.
        /// </summary>
        public void SetInductionInverterParams()
        {
            // The converter state at input 15 pairs values 0 to 7 with 255 (the low byte), 0x1000
            // with 0xF000 (bits 12 to 15), and 0x0100, 0x0200, 0x0400 and 0x0800 with 0x0F00, one
            // bit each of bits 8 to 11. Worked: for a raw 0x0105, ANDing with 255 gives 5
            // ("Работа") and ANDing with 0x0F00 gives 0x0100 ("IN1"), the values listed for those
            // third arguments. The error code at 16 uses 0 to 7 with 255, and the sensor error at
            // 17 uses 0 to 3 with 255. The mode setting at holding 4 has range 0 to 1 with two
            // labels.
            ModbusParameters = new List<MODBUSParameter>
            {
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 1, 0.002, "Мощность индуктора", "кВт", -30, 30, 1, null, false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 2, 0.1, "Температура сушки", "°C", -10, 200, 1, null, false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 3, 0.1, "Напряжение на индукторе", "В", 0, 800, 1, null, false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 4, 0.01, "Ток индуктора", "А", 0, 600, 1, null, false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 5, 0.1, "Мгновенное напряжение индуктора", "В", -800, 800, 1, null, false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 6, 0.01, "Мгновенный ток индуктора", "А", -200, 200, 1, null, false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 7, 1, "Нагрузка преобразователя", "%", 0, 800, 1, null, false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 8, 0.002, "Выходная частота", "кГц", 0, 800, 1, null, false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 9, 0.1, "Напряжение на выпрямителе", "В", -800, 800, 1, null, false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 10, 0.1, "Текущие задание температуры", "°C", -10, 200, 1, null, false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 15, 1, "Состояние преобразователя", "", 0, 0xFFFF, 1, new List<Determination>
                {
                    new Determination(0, "Зарядка", 255), new Determination(1, "Выключен", 255), new Determination(2, "Ком. транс.", 255), new Determination(3, "Ком. пускателя", 255),
                    new Determination(4, "Поиск резонанса", 255), new Determination(5, "Работа", 255), new Determination(6, "Снятие напряжения", 255), new Determination(7, "Ошибка", 255),
                    new Determination(0x1000, "Bit_On", 0xF000), new Determination(0x0100, "IN1", 0x0F00), new Determination(0x0200, "IN2", 0x0F00), new Determination(0x0400, "IN3", 0x0F00), new Determination(0x0800, "IN4", 0x0F00)
                }, false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 16, 1, "Код ошибки", "", 0, 0xFFFF, 1, new List<Determination>
                {
                    new Determination(0, "Ошибок нет", 255), new Determination(1, "Перенапряжение", 255), new Determination(2, "Превышение мощности", 255), new Determination(3, "Перегрузка по тока", 255), new Determination(4, "Утечка тока", 255),
                    new Determination(5, "Перекос фаз", 255), new Determination(6, "Перегрев", 255), new Determination(7, "Пониженное напряжение", 255)
                }, false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 17, 1, "Код ошибки термодатчика", "", 0, 0xFFFF, 1, new List<Determination>
                {
                    new Determination(0, "Ошибок нет", 255), new Determination(1, "Ошибка импульса сброса", 255), new Determination(2, "Ошибка CRC", 255), new Determination(3, "Неверная температура", 255)
                }, false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 18, 1, "Состояние термодатчика", "", 0, 10, 1, null, false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, 19, 0.5, "Температура преобразователя", "°C", -40, 100, 1, null, false),

                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, 1, 0.1, "Уставка температуры", "°C", 0, 200, 60),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, 2, 1, "Бит управления", "", 0, 1, 60),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, 3, 0.1, "Время выхода на температуру", "с", 0, 600, 60),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, 4, 1, "Режим работы", "", 0, 1, 60, new List<Determination>
                {
                    new Determination(0, "Контроль мощности"), new Determination(1, "Контроль температуры")
                }),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, 5, 1, "Уставка мощности", "%", 10, 100, 60),

                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 96, 0, "Версия ПО", "", 0, 0xFFFF, 60),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 102, 0, "Код устройства", "", 0, 0xFFFF, 60),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 0xFF00, 0, "Серийный номер", "", 0, 0xFFFF, 60),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 0xFF01, 0, "Дата выпуска", "", 0, 0xFFFF, 60)
            };

            // Clears single-read for this map.
            MODBUS.SingleReadEnable = false;
        }


        /// <summary>
        /// Runs the base constructor first, then replaces any list it set with four identification
        /// entries only. The device-code entry at 102 maps 0x0104 (260) to "ВПН-1000", 0x0103 (259)
        /// to "Воздухоосушитель" and 0x0303 (771) to "Индукционный инвертор". These names
        /// correspond to SetVPN1000Params, SetDehumidifierParams and SetInductionInverterParams,
        /// while neither WBMD setter has a code in this table. The device-code entry ends with 1
        /// where the other three end with 60. MODBUS.SingleReadEnable is left as it was.
        /// </summary>
        public DehumidifierV1() : base()
        {
            ModbusParameters = new List<MODBUSParameter>
            {
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 96, 0, "Версия ПО", "", 0, 0xFFFF, 60),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 102, 0, "Код устройства", "", 0, 0xFFFF, 1, new List<Determination>
                {
                    new Determination(0x0104, "ВПН-1000"), new Determination(0x0103, "Воздухоосушитель"), new Determination(0x0303, "Индукционный инвертор")
                }),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 0xFF00, 0, "Серийный номер", "", 0, 0xFFFF, 60),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, 0xFF01, 0, "Дата выпуска", "", 0, 0xFFFF, 60)
            };
        }
    }
}
