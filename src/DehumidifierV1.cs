using System;
using System.Collections.Generic;

namespace Конфигуратор_FB
{
    /// <summary>
    /// Holds one of several register maps and switches between them by replacing ModbusParameters.
    /// Each Set...Params method defines the full set of registers shown and polled for one device
    /// type, and sets MODBUS.SingleReadEnable for that device.
    /// </summary>
    class DehumidifierV1 : ModbusDevice
    {
        /// <summary>
        /// Appends one line holding a timestamp and the current value of every configured
        /// parameter. There is no header, so nothing in the file says which parameter set produced
        /// a line.
        /// </summary>
        public void SaveData()
        {
            // Each line starts with the local time in the current culture's default format. The
            // line's layout therefore depends on the machine's regional settings.
            string data = DateTime.Now.ToString();

            // Values are appended in list order, separated by "; ". Column order in the log
            // follows whichever Set...Params method last replaced ModbusParameters. Reordering a
            // parameter list changes the columns of lines written after that. Every entry's Value
            // must be non-null here, or the loop throws.
            foreach (MODBUSParameter parameter in ModbusParameters)
                data += "; " + parameter.Value.ToString();

            // The file is opened in append mode, so every call adds one line to DataLog.txt in the
            // working directory and earlier lines are kept. The file is created if it does not
            // exist.
            using (System.IO.StreamWriter file = new System.IO.StreamWriter("DataLog.txt", true))
            {
                // The write is started but not awaited before the using block disposes the writer.
                // Keep this in mind before changing how or when the writer is disposed.
                file.WriteLineAsync(data.Substring(0, data.Length - 1));
            }
        }

        /// <summary>
        /// This is a reduced map that keeps the first entry, which carries its own handler, and
        /// registers 27 to 30 only. Those four registers also appear in SetWBMDParams with the same
        /// addresses but a different last argument.
        /// </summary>
        public void SetWBMDParams1()
        {
            // The first entry uses a constructor taking count 29 and a handler bound to
            // MonLog.DataStream, unlike the single-register entries after it. Removing it would
            // drop that handler from this map.
            ModbusParameters = new List<MODBUSParameter>
            {
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, MODBUSFunctions.ForceMultipleRegisters, address: 0, count: 29, version: 0x40000000, deviceId: 112,  new MODBUSParameter.PHandler(MonLog.DataStream)),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 27, multiplier: 1, "Количество записей L", "", 0, 0xFFFF, 1),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 28, multiplier: 1, "Количество записей H", "", 0, 0xFFFF, 1),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 29, multiplier: 1, "Адрес чтения  L", "", 0, 0xFFFF, 1),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 30, multiplier: 1, "Адрес чтения  H", "", 0, 0xFFFF, 1),
            };

            // MODBUS.SingleReadEnable is static and shared, so this setting affects every user of
            // MODBUS, not just this instance. Each Set...Params method sets it explicitly so the
            // previous device's value never carries over.
            MODBUS.SingleReadEnable = false;
        }


        /// <summary>
        /// This is the full map that starts with the same handler-bearing entry as SetWBMDParams1.
        /// It then lists holding registers 1 to 46, plus the shared identity registers at 96, 102,
        /// 0xFF00 and 0xFF01.
        /// </summary>
        public void SetWBMDParams()
        {
            // The list is not sorted by address. Register 40 follows the identity registers, and
            // address 25 is skipped. Entries with ForceMultipleRegisters as the second function
            // can be written. Entries with Null or without a second function are read-only in this
            // map. The same address can occur in both input and holding tables only when the read
            // function differs.
            ModbusParameters = new List<MODBUSParameter>
            {
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, MODBUSFunctions.ForceMultipleRegisters, address: 0, count: 29, version: 0x40000000, deviceId: 112,  new MODBUSParameter.PHandler(MonLog.DataStream)),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 1, multiplier: 0.01,  "Напряжение АКБ", "В", 0, 200, lossless: 5),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 2, multiplier: 0.01, "Приведенное напряжение АКБ", "В", 0, 200, lossless: 5),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 3, multiplier: 0.01, "Ток линии АКБ", "А", -30, 30, lossless: 5),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 4, multiplier: 0.1, "Температура АКБ 1", "C", -50, 100, lossless: 5),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 5, multiplier: 0.1, "Температура АКБ 2", "C", -50, 100, lossless: 5),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 6, multiplier: 0.1, "Температура устройства", "C", -50, 100, lossless: 5),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 7, multiplier: 1, "Ошибки", "", 0, 0xFFFF, 5, new List<Determination>()),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, address: 8, multiplier: 1, "Емкость батареи", "А·ч", 125, 490, lossless: 5),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, address: 9, multiplier: 0.000_001, "Температурный коэффициент", "В/°С", 0, 0.02, lossless: 5),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, address: 10, multiplier: 1, "Количество АКБ в батарее (2В)", "шт.", 1, 52, lossless: 5),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, address: 11, multiplier: 1, "Серийный номер батареи", "", 0, 0xFFFF, lossless: 5),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, address: 12, multiplier: 1, "Тип батареи", "", 0, 0xFFFF, lossless: 5),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, address: 13, multiplier: 1, "Токовый ноль АПЦ", "", 0, 0x1000, lossless: 5),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, address: 14, multiplier: 0.004, "Множитель напряжения", "", 0, 2, lossless: 5),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, address: 15, multiplier: 0.004, "Множитель тока", "", 0, 2, lossless: 5),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, address: 16, multiplier: 1, "Код ошибки термодатчика 1", "", 0, 0xFFFF, lossless: 5, new List<Determination> { new Determination(0, "Ошибок нет", 255), new Determination(1, "Ошибка импульса сброса", 255), new Determination(2, "Ошибка CRC", 255), new Determination(3, "Ошибка выхода", 255) }, false),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, address: 17, multiplier: 1, "Код ошибки термодатчика 2", "", 0, 0xFFFF, lossless: 5, new List<Determination> { new Determination(0, "Ошибок нет", 255), new Determination(1, "Ошибка импульса сброса", 255), new Determination(2, "Ошибка CRC", 255), new Determination(3, "Ошибка выхода", 255) }, false),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, address: 18, multiplier: 1, "Код ошибки вн. термодатчика", "", 0, 0xFFFF, lossless: 5, new List<Determination> { new Determination(0, "Ошибок нет", 255), new Determination(1, "Ошибка импульса сброса", 255), new Determination(2, "Ошибка CRC", 255), new Determination(3, "Ошибка выхода", 255) }, false),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, address: 19, multiplier: 1, "год", "", 0, 99, lossless: 10),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, address: 20, multiplier: 1, "месяц", "", 1, 12, lossless: 10),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, address: 21, multiplier: 1, "день", "", 1, 31, lossless: 10),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, address: 22, multiplier: 1, "час", "", 0, 23, lossless: 10),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, address: 23, multiplier: 1, "минута", "", 0, 59, lossless: 10),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, address: 24, multiplier: 1, "секунда", "", 0, 59, lossless: 10),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, address: 26, multiplier: 1, "запись времени", "", 0, 0xFFFF, lossless: 10),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 27, multiplier: 1, "Количество записей L", "", 0, 0xFFFF, lossless: 5),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 28, multiplier: 1, "Количество записей H", "", 0, 0xFFFF, lossless: 5),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 29, multiplier: 1, "Адрес чтения  L", "", 0, 0xFFFF, lossless: 5),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 30, multiplier: 1, "Адрес чтения  H", "", 0, 0xFFFF, lossless: 5),

                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 96, multiplier: 0, "Версия ПО", "", 0, 0xFFFF, lossless: 60),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 102, multiplier: 0, "Код устройства", "", 0, 0xFFFF, lossless: 60),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 0xFF00, multiplier: 1, "Серийный номер", "", 0, 0xFFFF, lossless: 15),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 0xFF01, multiplier: 0, "Дата выпуска", "", 0, 0xFFFF, lossless: 15),


                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 40, multiplier: 0, "Состояние", "", 0, 0xFFFF, lossless: 5, new List<Determination>
                {
                    new Determination(128, "Ошибка термодатчиков", 128), new Determination(64, "Ошибка памяти", 64), new Determination(32, "Ошибка часов", 32), new Determination(16, "Перегрев", 16), new Determination(8, "Критический ток", 8),
                    new Determination(4, "Критическое напряжение", 4), new Determination(1, "Перегрузка", 3), new Determination(2, "Критическое с.", 3)}
                ),

                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 41, multiplier: 1, "Балансировщик", "", 0, 0xFFFF, lossless: 5),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 43, multiplier: 1, "U+", "", 0, 0xFFF, lossless: 5),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 44, multiplier: 1, "Ihall", "", 0, 0xFFF, lossless: 5),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 45, multiplier: 1, "U-", "", 0, 0xFFF, lossless: 5),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 46, multiplier: 1, "Idir", "", 0, 0xFFF, lossless: 5),
            };

            // This resets the shared flag to false after this map is loaded, matching the other
            // maps.
            MODBUS.SingleReadEnable = false;
        }


        /// <summary>
        /// This map uses the named-argument constructor with English and Spanish labels alongside
        /// Russian. The other device maps supply only Russian labels.
        /// </summary>
        public void SetDehumidifierParams()
        {
            // Input registers and holding registers share address numbers. For example, input 1 is
            // humidity while holding 1 is the operating mode, so the read function is what tells
            // such entries apart. Entries are grouped rather than sorted by address. Holding
            // registers 16 to 18 hold the device address (1 to 247), baud-rate code (6 to 13) and
            // port settings (0 to 31). Writing new values to these can change how the device
            // answers on the next request.
            ModbusParameters = new List<MODBUSParameter> {
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 1, multiplier: 0.1, nameRus: "Текущая влажность", nameEng: "Relative humidity", nameEsp: "Humedad actual", unitRus: "%", unitEng: "%", min: 0, max: 100, lossless: 1, determinations: null, showInGraph: false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 4, multiplier: 0.1, nameRus: "Температура воздуха в трубе", nameEng: "Air temperature in the pipe", nameEsp: "Temperatura del aire en la tubería", unitRus: "°C", unitEng: "°C", min: -60, max: 80, lossless: 1, determinations: null, showInGraph: false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 7, multiplier: 0.1, nameRus: "Температура силикагеля", nameEng: "Silica gel temperature", nameEsp: "Temperatura del gel de sílica", unitRus: "°C", unitEng: "°C", min: -60, max: 200, lossless: 1, determinations: null, showInGraph: false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 8, multiplier: 0.1, nameRus: "Температура блока управления", nameEng: "Control unit temperature", nameEsp: "Temperatura de la unidad de control", unitRus: "°C", unitEng: "°C", min: -60, max: 150, lossless: 1, determinations: null, showInGraph: true),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 9, multiplier: 0.01, nameRus: "Значение аналогового выхода 1", nameEng: "Analog output 1 value", nameEsp: "Valor actual de la salida analógica 1", unitRus: "мА", unitEng: "mA", min: 0, max: 20, lossless: 1, determinations: null, showInGraph: false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 10, multiplier: 1, nameRus: "Состояние прибора", nameEng: "Device status", nameEsp: "Estado del equipo", unitRus: "", unitEng: "", min: 0, max: 0xFFFF, lossless: 1, determinations: new List<Determination> {
                    new Determination(0, "POn"),
                    new Determination(1, "ResetDelay"),
                    new Determination(2, "StartUpTest"),
                    new Determination(3, "Delay"),
                    new Determination(4, "HumidityAndTimeControl"),
                    new Determination(5, "FlowControl"),
                    new Determination(6, "TemperatureControl"),
                    new Determination(7, "HeaterSwitchTest"),
                    new Determination(8, "Drying") }, false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 16, multiplier: 0, nameRus: "Текущий режим работы", nameEng: "Current operating mode", nameEsp: "Modo de funcionamiento", unitRus: "", unitEng: "", min: 0, max: 15, lossless: 1, determinations: new List<Determination> {
                    new Determination(0x0000, "Альфа", 0x6000),
                    new Determination(0x2000, "Бетта", 0x6000),
                    new Determination(0x4000, "Цикл. (авто)", 0x6000),
                    new Determination(0x6000, "Цикл.", 0x6000),
                    new Determination(0x0000, "null", 0x1FFF)}, false),

                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 2, multiplier: 1, nameRus: "Время с момента последнего цикла восст", nameEng: "Time after gel recovery", nameEsp: "Tiempo transcurrido desde el último ciclo de recuperación", unitRus: "ч", unitEng: "h", min: 0, max: 0xFFFF, lossless: 1, determinations: null, showInGraph: false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 3, multiplier: 1, nameRus: "Количество циклов осушки", nameEng: "Number of drying cycles", nameEsp: "Número de ciclos de deshumidificación", unitRus: "шт.", unitEng: "pcs.", min: 0, max: 0xFFFF, lossless: 1, determinations: null, showInGraph: false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 11, multiplier: 1, nameRus: "Среднее время цикла осушки", nameEng: "Average drying cycle time", nameEsp: "Tiempo medio del ciclo de secado", unitRus: "ч", unitEng: "h", min: 0, max: 0xFFFF, lossless: 1, determinations: null, showInGraph: false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 14, multiplier: 1, nameRus: "Время работы с момента последнего включения", nameEng: "Current operating time", nameEsp: "Tiempo de funcionamiento desde el último encendido", unitRus: "ч", unitEng: "h", min: 0, max: 0xFFFF, lossless: 1, determinations: null, showInGraph: false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 12, multiplier: 1, nameRus: "Общее время работы", nameEng: "Total operating time", nameEsp: "Tiempo total de funcionamiento", unitRus: "ч", unitEng: "h", min: 0, max: 0xFFFF, lossless: 1, determinations: null, showInGraph: false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 13, multiplier: 0, nameRus: "Ошибки", nameEng: "Errors", nameEsp: "Errores", unitRus: "", unitEng: "", min: 0, max: 0xFFFF, lossless: 1, determinations: new List<Determination> {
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
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 5, multiplier: 0, nameRus: "Флаг потока воздуха в трубе", nameEng: "Flow flag", nameEsp: "Flag de flujo de aire en la tubería", unitRus: "", unitEng: "", min: 0, max: 1, lossless: 1, determinations: new List<Determination> { new Determination(1, "Выход") }, showInGraph: true),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 6, multiplier: 0.1, nameRus: "Макс. положительный прирост температуры в трубе", nameEng: "Max. positive temperature increase in the pipe", nameEsp: "Aumento positivo máximo de la temperatura en el tubo", unitRus: "°C", unitEng: "°C", min: -60, max: 60, lossless: 1, determinations: null, showInGraph: true),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 15, multiplier: 0.01, nameRus: "Значение аналогового выхода 2", nameEng: "Analog output 2 value", nameEsp: "Valor de corriente de la salida analógica 2", unitRus: "мА", unitEng: "mA", min: 0, max: 20, lossless: 1, determinations: null, showInGraph: false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 17, multiplier: 1, nameRus: "Мощность нагрева силикагеля", nameEng: "Silica gel heating power", nameEsp: "Capacidad de calentamiento del gel de sílice", unitRus: "%", unitEng: "%", min: 0, max: 0xFFFF, lossless: 1, determinations: null, showInGraph: true),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 18, multiplier: 1, nameRus: "Мощность нагрева слива", nameEng: "Drain heating power", nameEsp: "Potencia de calentamiento del desagüe", unitRus: "%", unitEng: "%", min: 0, max: 0xFFFF, lossless: 1, determinations: null, showInGraph: true),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 19, multiplier: 1, nameRus: "Мощность нагрева БУ", nameEng: "Controller self heating power", nameEsp: "Potencia de calentamiento de la unidad de control", unitRus: "%", unitEng: "%", min: 0, max: 0xFFFF, lossless: 1, determinations: null, showInGraph: true),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 20, multiplier: 1, nameRus: "Таймер нагрева силикагеля", nameEng: "Silica gel heating timer", nameEsp: "Temporizador de calentamiento de gel de sílica", unitRus: "с", unitEng: "s", min: 0, max: 0xFFFF, lossless: 1, determinations: null, showInGraph: false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 21, multiplier: 1, nameRus: "Таймер нагрева слива", nameEng: "Drain heating timer", nameEsp: "Temporizador de calentamiento del desagüe", unitRus: "с", unitEng: "s", min: 0, max: 0xFFFF, lossless: 1, determinations: null, showInGraph: false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 22, multiplier: 1, nameRus: "Время после подогрева", nameEng: "Time after heating", nameEsp: "Tiempo después del calentamiento del desagüe", unitRus: "ч", unitEng: "h", min: 0, max: 0xFFFF, lossless: 1, determinations: null, showInGraph: true),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 23, multiplier: 0.1, nameRus: "Последнее изменение температуры", nameEng: "Last temperature change", nameEsp: "Último cambio de temperatura", unitRus: "°C", unitEng: "°C", min: -60, max: 60, lossless: 1, determinations: null, showInGraph: true),

                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, address: 1, multiplier: 1, nameRus: "Режим работы", nameEng: "Operating mode", nameEsp: "Modo de funcionamiento", unitRus: "", unitEng: "", min: 0, max: 4, lossless: 60, determinations: new List<Determination> {
                    new Determination(0, "Зад. перекл."),
                    new Determination(1, "Альфа"),
                    new Determination(2, "Бетта"),
                    new Determination(3, "Цикл. (авто)"),
                    new Determination(4, "Цикл.")} ),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, address: 2, multiplier: 1, nameRus: "Порог влажности для режимов 1 и 2", nameEng: "Humidity threshold for modes 1 and 2", nameEsp: "Umbral de humedad para los modos 1 y 2", unitRus: "%", unitEng: "%", min: 50, max: 90, lossless: 60),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, address: 3, multiplier: 1, nameRus: "Минимальная пер. восст. для режимов 1 и 2", nameEng: "Min. recovery period for modes 1 and 2", nameEsp: "Primera recuperación mínima para los modos 1 y 2", unitRus: "ч", unitEng: "h", min: 48, max: 1000, lossless: 60),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, address: 4, multiplier: 1, nameRus: "Максимальная пер. восст. для режимов 1 и 2", nameEng: "Max. recovery period for modes 1 and 2", nameEsp: "Tiempo máximo de recuperación para los modos 1 y 2", unitRus: "ч", unitEng: "h", min: 168, max: 3000, lossless: 60),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, address: 5, multiplier: 1, nameRus: "Период восстановления для режимов 3 и 4", nameEng: "Recovery period for modes 3 and 4", nameEsp: "Periodo de recuperación para los modos 3 y 4", unitRus: "ч", unitEng: "h", min: 24, max: 3000, lossless: 60),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, address: 16, multiplier: 1, nameRus: "Адрес устройства", nameEng: "Device address", nameEsp: "Dirección del dispositivo", unitRus: "", unitEng: "", min: 1, max: 247, lossless: 60),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, address: 17, multiplier: 1, nameRus: "Скорость обмена", nameEng: "Baud rate", nameEsp: "Velocidad de comunicación del puerto", unitRus: "", unitEng: "", min: 6, max: 13, lossless: 60),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, address: 18, multiplier: 1, nameRus: "Дополнительные настройки порта", nameEng: "Additional port settings", nameEsp: "Ajustes adicionales del puerto", unitRus: "", unitEng: "", min: 0, max: 31, lossless: 60),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 96, multiplier: 0, nameRus: "Версия ПО", nameEng: "Software version", nameEsp: "Versión de software", unitRus: "", unitEng: "", min: 0, max: 0xFFFF, lossless: 60),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 102, multiplier: 0, nameRus: "Код устройства", nameEng: "Device code", nameEsp: "Código del dispositivo", unitRus: "", unitEng: "", min: 0, max: 0xFFFF, lossless: 60),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 0xFF00, multiplier: 1, nameRus: "Серийный номер", nameEng: "Serial number", nameEsp: "Número de serie", unitRus: "", unitEng: "", min: 0, max: 0xFFFF, lossless: 5),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 0xFF01, multiplier: 0, nameRus: "Дата выпуска", nameEng: "Production date", nameEsp: "Fecha de emisión", unitRus: "", unitEng: "", min: 0, max: 0xFFFF, lossless: 5),
            };

            // This is the only map that sets SingleReadEnable to true. Switching from this device
            // to any other map relies on that map resetting it to false.
            MODBUS.SingleReadEnable = true;
        }


        /// <summary>
        /// In this map the input registers are all shown in the graph, while the holding registers
        /// are not.
        /// </summary>
        public void SetVPN1000Params()
        {
            // Holding registers 19 to 24 and 26 match the addresses and limits of the date/time
            // block in SetWBMDParams. Here they use lossless 1 instead of 10. Register 31 is
            // writable in this map only.
            ModbusParameters = new List<MODBUSParameter>
            {
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 1, multiplier: 1, nameRus: "Значение тока с АЦП канала 1", unitRus: "", min: 0, max: 0xFFFF, lossless: 1, determinations: null, showInGraph: true),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 2, multiplier: 1, nameRus: "Значение тока с АЦП канала 2", unitRus: "", min: 0, max: 0xFFFF, lossless: 1, determinations: null, showInGraph: true),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 3, multiplier: 1, nameRus: "Время работы", unitRus: "мин.", min: 0, max: 0xFFFF, lossless: 1, determinations: null, showInGraph: true),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 4, multiplier: 0.01, nameRus: "Ограничение тока канала 1", unitRus: "А", min: 0, max: 0xFFFF, lossless: 1, determinations: null, showInGraph: true),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 5, multiplier: 0.01, nameRus: "Ограничение тока канала 2", unitRus: "А", min: 0, max: 0xFFFF, lossless: 1, determinations: null, showInGraph: true),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 7, multiplier: 0.01, nameRus: "Положительный порог перекоса канала 1", unitRus: "В", min: 0, max: 0xFFFF, lossless: 1, determinations: null, showInGraph: true),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 8, multiplier: 0.01, nameRus: "Отрицательный порог перекоса канала 1", unitRus: "В", min: 0, max: 0xFFFF, lossless: 1, determinations: null, showInGraph: true),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 9, multiplier: 0.01, nameRus: "Положительный порог перекоса канала 2", unitRus: "В", min: 0, max: 0xFFFF, lossless: 1, determinations: null, showInGraph: true),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 10, multiplier: 0.01, nameRus: "Орицательный порог перекоса канала 2", unitRus: "В", min: 0, max: 0xFFFF, lossless: 1, determinations: null, showInGraph: true),

                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 1, multiplier: 0.01, nameRus: "Напряжение на выходе 1", unitRus: "В", min: 0, max: 200, lossless: 1, determinations: null),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 2, multiplier: 0.01, nameRus: "Напряжение АКБ", unitRus: "В", min: 0, max: 200, lossless: 1, determinations: null),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 3, multiplier: 0.01, nameRus: "Напряжение на выходе 2", unitRus: "В", min: 0, max: 200, lossless: 1, determinations: null),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 4, multiplier: 0.01, nameRus: "Ток линии 1", unitRus: "А", min: -30, max: 30, lossless: 1, determinations: null),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 5, multiplier: 0.01, nameRus: "Ток линии АКБ", unitRus: "А", min: -30, max: 30, lossless: 1, determinations: null),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 6, multiplier: 0.01, nameRus: "Ток линии 2", unitRus: "А", min: -30, max: 30, lossless: 1, determinations: null),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 7, multiplier: 0.1, nameRus: "Температура 1", unitRus: "C", min: -50, max: 100, lossless: 1, determinations: null),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 8, multiplier: 0.1, nameRus: "Температура 2", unitRus: "C", min: -50, max: 100, lossless: 1, determinations: null),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 9, multiplier: 1, nameRus: "Состояние термодатчика 1", unitRus: "", min: 0, max: 0xFFFF, lossless: 1, determinations: new List<Determination> { new Determination(0, "Ошибок нет", 255) }),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 10, multiplier: 1, nameRus: "Состояние термодатчика 2", unitRus: "", min: 0, max: 0xFFFF, lossless: 1, determinations: new List<Determination> { new Determination(0, "Ошибок нет", 255) }),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 11, multiplier: 1, nameRus: "Состояние карты памяти", unitRus: "", min: 0, max: 0xFFFF, lossless: 1, determinations: new List<Determination> { new Determination(0, "Ошибок нет", 255) }),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 12, multiplier: 1, nameRus: "Состояние преобразователя", unitRus: "", min: 0, max: 0xFFFF, lossless: 1, determinations: new List<Determination> {
                    new Determination(0, "Ошибок нет", 255), new Determination(1, "Превышение тока", 15), new Determination(2, "Перегрев", 15), new Determination(4, "Пониженное напряжение", 15), new Determination(5, "Повышенное напряжение", 15),
                    new Determination(48, "Перекос напряжений", 240) } ),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, address: 19, multiplier: 1, nameRus: "год", unitRus: "", min: 0, max: 99, lossless: 1, determinations: null),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, address: 20, multiplier: 1, nameRus: "месяц", unitRus: "", min: 1, max: 12, lossless: 1, determinations: null),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, address: 21, multiplier: 1, nameRus: "день", unitRus: "", min: 1, max: 31, lossless: 1, determinations: null),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, address: 22, multiplier: 1, nameRus: "час", unitRus: "", min: 0, max: 23, lossless: 1, determinations: null),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, address: 23, multiplier: 1, nameRus: "минута", unitRus: "", min: 0, max: 59, lossless: 1, determinations: null),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, address: 24, multiplier: 1, nameRus: "секунда", unitRus: "", min: 0, max: 59, lossless: 1, determinations: null),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, address: 26, multiplier: 1, nameRus: "запись времени", unitRus: "", min: 0, max: 0xFFFF, lossless: 1, determinations: null),

                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, address: 31, multiplier: 1, nameRus: "Номер батареи", unitRus: "", min: 0, max: 0xFFFF, lossless: 1, determinations: null),

                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 96, multiplier: 0, nameRus: "Версия ПО", unitRus: "", min: 0, max: 0xFFFF, lossless: 5, determinations: null),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 102, multiplier: 0, nameRus: "Код устройства", unitRus: "", min: 0, max: 0xFFFF, lossless: 5, determinations: null),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 0xFF00, multiplier: 1, nameRus: "Серийный номер", unitRus: "", min: 0, max: 0xFFFF, lossless: 5, determinations: null),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 0xFF01, multiplier: 0, nameRus: "Дата выпуска", unitRus: "", min: 0, max: 0xFFFF, lossless: 5, determinations: null)
            };

            // This resets the shared flag to false, as the other non-dehumidifier maps do.
            MODBUS.SingleReadEnable = false;
        }


        /// <summary>
        /// Most input registers here are signed quantities with symmetric limits, such as
        /// instantaneous voltage and current. The holding registers at addresses 1 to 5 are all
        /// writable, with limits given in the scaled units.
        /// </summary>
        public void SetInductionInverterParams()
        {
            // Register 15 carries several decodings over different bit ranges in one entry. The
            // low byte, the 0x0F00 nibble and the 0xF000 nibble are listed as separate
            // determinations. Keep the masks disjoint when adding states.
            ModbusParameters = new List<MODBUSParameter>
            {
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 1, multiplier: 0.002, nameRus: "Мощность индуктора", unitRus: "кВт", min: -30, max: 30, lossless: 1, determinations: null, showInGraph: false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 2, multiplier: 0.1, nameRus: "Температура сушки", unitRus: "°C", min: -10, max: 200, lossless: 1, determinations: null, showInGraph: false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 3, multiplier: 0.1, nameRus: "Напряжение на индукторе", unitRus: "В", min: 0, max: 800, lossless: 1, determinations: null, showInGraph: false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 4, multiplier: 0.01, nameRus: "Ток индуктора", unitRus: "А", min: 0, max: 600, lossless: 1, determinations: null, showInGraph: false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 5, multiplier: 0.1, nameRus: "Мгновенное напряжение индуктора", unitRus: "В", min: -800, max: 800, lossless: 1, determinations: null, showInGraph: false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 6, multiplier: 0.01, nameRus: "Мгновенный ток индуктора", unitRus: "А", min: -200, max: 200, lossless: 1, determinations: null, showInGraph: false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 7, multiplier: 1, nameRus: "Нагрузка преобразователя", unitRus: "%", min: 0, max: 800, lossless: 1, determinations: null, showInGraph: false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 8, multiplier: 0.002, nameRus: "Выходная частота", unitRus: "кГц", min: 0, max: 800, lossless: 1, determinations: null, showInGraph: false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 9, multiplier: 0.1, nameRus: "Напряжение на выпрямителе", unitRus: "В", min: -800, max: 800, lossless: 1, determinations: null, showInGraph: false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 10, multiplier: 0.1, nameRus: "Текущие задание температуры", unitRus: "°C", min: -10, max: 200, lossless: 1, determinations: null, showInGraph: false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 15, multiplier: 1, nameRus: "Состояние преобразователя", unitRus: "", min: 0, max: 0xFFFF, lossless: 1, determinations: new List<Determination>
                {
                    new Determination(0, "Зарядка", 255), new Determination(1, "Выключен", 255), new Determination(2, "Ком. транс.", 255), new Determination(3, "Ком. пускателя", 255),
                    new Determination(4, "Поиск резонанса", 255), new Determination(5, "Работа", 255), new Determination(6, "Снятие напряжения", 255), new Determination(7, "Ошибка", 255),
                    new Determination(0x1000, "Bit_On", 0xF000), new Determination(0x0100, "IN1", 0x0F00), new Determination(0x0200, "IN2", 0x0F00), new Determination(0x0400, "IN3", 0x0F00), new Determination(0x0800, "IN4", 0x0F00)
                }, false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 16, multiplier: 1, nameRus: "Код ошибки", unitRus: "", min: 0, max: 0xFFFF, lossless: 1, determinations: new List<Determination>
                {
                    new Determination(0, "Ошибок нет", 255), new Determination(1, "Перенапряжение", 255), new Determination(2, "Превышение мощности", 255), new Determination(3, "Перегрузка по тока", 255), new Determination(4, "Утечка тока", 255),
                    new Determination(5, "Перекос фаз", 255), new Determination(6, "Перегрев", 255), new Determination(7, "Пониженное напряжение", 255)
                }, false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 17, multiplier: 1, nameRus: "Код ошибки термодатчика", unitRus: "", min: 0, max: 0xFFFF, lossless: 1, determinations: new List<Determination>
                {
                    new Determination(0, "Ошибок нет", 255), new Determination(1, "Ошибка импульса сброса", 255), new Determination(2, "Ошибка CRC", 255), new Determination(3, "Неверная температура", 255)
                }, false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 18, multiplier: 1, nameRus: "Состояние термодатчика", unitRus: "", min: 0, max: 10, lossless: 1, determinations: null, showInGraph: false),
                new MODBUSParameter(MODBUSFunctions.ReadInputRegisters, address: 19, multiplier: 0.5, nameRus: "Температура преобразователя", unitRus: "°C", min: -40, max: 100, lossless: 1, determinations: null, showInGraph: false),

                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, address: 1, multiplier: 0.1, nameRus: "Уставка температуры", unitRus: "°C", min: 0, max: 200, lossless: 60),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, address: 2, multiplier: 1, nameRus: "Бит управления", unitRus: "", min: 0, max: 1, lossless: 60),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, address: 3, multiplier: 0.1, nameRus: "Время выхода на температуру", unitRus: "с", min: 0, max: 600, lossless: 60),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, address: 4, multiplier: 1, nameRus: "Режим работы", unitRus: "", min: 0, max: 1, lossless: 60, determinations: new List<Determination>
                {
                    new Determination(0, "Контроль мощности"), new Determination(1, "Контроль температуры")
                }),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.ForceMultipleRegisters, address: 5, multiplier: 1, nameRus: "Уставка мощности", unitRus: "%", min: 10, max: 100, lossless: 60),

                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 96, multiplier: 0, nameRus: "Версия ПО", unitRus: "", min: 0, max: 0xFFFF, lossless: 60),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 102, multiplier: 0, nameRus: "Код устройства", unitRus: "", min: 0, max: 0xFFFF, lossless: 60),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 0xFF00, multiplier: 0, nameRus: "Серийный номер", unitRus: "", min: 0, max: 0xFFFF, lossless: 60),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 0xFF01, multiplier: 0, nameRus: "Дата выпуска", unitRus: "", min: 0, max: 0xFFFF, lossless: 60)
            };

            // This resets the shared flag to false, as the other non-dehumidifier maps do.
            MODBUS.SingleReadEnable = false;
        }


        /// <summary>
        /// On construction only the identity registers are loaded. The device code at register 102
        /// can then be read and matched against the listed codes before a device-specific map is
        /// chosen.
        /// </summary>
        public DehumidifierV1() : base()
        {
            // Register 102 here carries code-to-name entries for the three devices that have a
            // full map below. A device reporting any other code gets no name from this list.
            ModbusParameters = new List<MODBUSParameter>
            {
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 96, multiplier: 0, nameRus: "Версия ПО", unitRus: "", min: 0, max: 0xFFFF, lossless: 60),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 102, multiplier: 0, nameRus: "Код устройства", unitRus: "", min: 0, max: 0xFFFF, lossless: 1, determinations: new List<Determination>
                {
                    new Determination(0x0104, "ВПН-1000"), new Determination(0x0103, "Воздухоосушитель"), new Determination(0x0303, "Индукционный инвертор")
                }),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 0xFF00, multiplier: 0, nameRus: "Серийный номер", unitRus: "", min: 0, max: 0xFFFF, lossless: 60),
                new MODBUSParameter(MODBUSFunctions.ReadHoldingRegisters, MODBUSFunctions.Null, address: 0xFF01, multiplier: 0, nameRus: "Дата выпуска", unitRus: "", min: 0, max: 0xFFFF, lossless: 60)
            };
        }
    }
}
