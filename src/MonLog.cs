/*
 * Decodes the 32-byte records a device sends from its log memory into MonLog objects, checks each
 * record's CRC-32, and keeps the records in two shared static lists. DataStream is called once per
 * received packet. On the first good record, while no valid history is held, it loads the device's
 * JSON history through LoadData and returns an address to resume from. DeviceData holds the whole
 * history, and SaveData sorts it, deduplicates it and writes it back to JSON. FileData is a buffer
 * that SaveDataCSV or SaveDataXLS flush and clear once it holds at least 1000 records. The status
 * properties come from the low two bits and bit 0x20 of DeviceStatus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using OfficeOpenXml;
using System.Text.Json;
using System.Drawing;

namespace Конфигуратор_FB
{
    class MonLog
    {
        /// <summary>
        /// Адрес данной записи 
        /// </summary>
        public uint MemAddress { get; set; }
        /// <summary>
        /// Дата
        /// </summary>
        public DateTime Date { get; set; }
        /// <summary>
        /// Положительное напряжение
        /// </summary>
        public double PositiveBatVoltage { get; set; }
        /// <summary>
        /// Отрицательное напряжение
        /// </summary>
        public double NegativeBatVoltage { get; set; }
        /// <summary>
        /// Температура окружающей среды
        /// </summary>
        public double AmbientTemperature { get; set; }
        /// <summary>
        /// Температура АКБ1
        /// </summary>
        public double BatTemperature1 { get; set; }
        /// <summary>
        /// Температура АКБ2
        /// </summary>
        public double BatTemperature2 { get; set; }
        /// <summary>
        /// Ток АКБ
        /// </summary>
        public double BatCurrent { get; set; }
        /// <summary>
        /// Статус устройства
        /// </summary>
        public uint DeviceStatus { get; set; }
        /// <summary>
        ///  Режим работы модуля 0x10 - монитор питания, 0x20 - АБП, 0x00 - модуль не настроен 
        /// </summary>
        public uint DeviceIdentifier { get; set; }
        /// <summary>
        /// Ошибка часов
        /// </summary>
        public bool ClockError
        {
            get
            {
                // Only bit 0x20 of DeviceStatus counts here; e.g. status 0x21 gives ClockError
                // true and, through its low bits being 1, Overload true as well.
                if ((DeviceStatus & 0x20) != 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        public string Status
        {
            get
            {
                // CriticalState is tested first, so the low two status bits pick the text: 2 gives
                // critical, 1 gives overload, and 0 or 3 give normal.
                if (CriticalState)
                {
                    return "Критическое состояние";
                }
                else if (Overload)
                {
                    return "Перегрузка";
                }
                else
                {
                    return "Норма";
                }
            }
        }
        /// <summary>
        /// Запись верна - адрес правильный, контрольная сумма верна
        /// </summary>
        public bool IsValid { get; set; }
        /// <summary>
        /// Проверка последовательности адресов 
        /// </summary>
        /// <returns></returns>
        public static bool CheckAddressSequence(List<MonLog> logs)
        {
            // A null, empty or one-element list counts as in sequence.
            if (logs == null || logs.Count < 2)
                return true;

            for (int i = 0; i < logs.Count - 1; i++)
            {
                uint address = logs[i].MemAddress;
                // Each next address must be exactly 32 above the previous one; widening to ulong
                // stops 0xFFFFFFE0 + 32 from wrapping to 0 and passing. E.g. 0x100 then 0x120
                // passes, 0x100 then 0x140 fails.
                if ((ulong)logs[i+1].MemAddress != (ulong)address + (ulong)RecordLength)
                    return false;
            }
            return true;
        }
        
        /// <summary>
        /// Сравнить 
        /// </summary>
        /// <returns></returns>
        public static bool CheckAddressSequence()
        {
            // Runs the check on DeviceData as it stands, records marked invalid included.
            return CheckAddressSequence(DeviceData);
        }
        /// <summary>
        /// Контрольная сумма
        /// </summary>
        public uint CRC { get; set; }
        /// <summary>
        /// Общее напряжение АКБ
        /// </summary>
        public double TotalVotage => PositiveBatVoltage + NegativeBatVoltage;
        /// <summary>
        /// Перегрузка
        /// </summary>
        public bool Overload
        {
            get
            {
                // Returns false in the critical case, so Overload and CriticalState never hold
                // together; low bits 01 give true.
                if (CriticalState)
                {
                    return false;
                }
                else if ((DeviceStatus & 0x3) == 0x1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Критическое состояние
        /// </summary>
        public bool CriticalState
        {
            get
            {
                // Only the low two bits matter: 0x2 and 0x22 are critical, 0x3 is not.
                if ((DeviceStatus & 0x3) == 0x2)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Проверка контрольной суммы
        /// </summary>
        /// <param name="ByteData"></param>
        /// <returns></returns>
        public static bool PacketCRCCheck(List<byte> ByteData)
        {
            
            // Integer division drops a trailing partial record, so its bytes are never checked; an
            // empty list returns true.
            int RecordsCount = ByteData.Count / RecordLength;
            for (int i = 0; i < RecordsCount; i++)
            {
                // The CRC covers the first 28 bytes of each record and is stored little-endian in
                // bytes 28 to 31; e.g. record 1 spans bytes 32 to 63, with its CRC at 60 to 63.
                uint CRC = CRC32Calc(ByteData, RecordLength - 4, i*RecordLength);
                uint ByteCRC = ByteData[RecordLength - 4 + i * RecordLength] + ByteData[RecordLength - 3 + i * RecordLength] * 256u + ByteData[RecordLength - 2 + i * RecordLength] * 65536u + ByteData[RecordLength - 1 + i * RecordLength] * 16777216u;
                if (CRC != ByteCRC)
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Базовый конструктор
        /// </summary>
        public MonLog() { }
        /// <summary>
        /// Full decoded history of the connected device; SaveData sorts it and saves it as JSON,
        /// and LoadData replaces it wholesale.
        /// </summary>
        public static List<MonLog> DeviceData = new List<MonLog>();
        /// <summary>
        /// Buffer of records not yet exported; SaveDataCSV and SaveDataXLS clear it only after a
        /// write succeeds.
        /// </summary>
        public static List<MonLog> FileData = new List<MonLog>();
        /// <summary>
        /// DataStream holds this while it appends to both lists.
        /// </summary>
        public static readonly object DataLock = new object();
        /// <summary>
        /// Size of one record in bytes, and the step between the memory addresses of consecutive
        /// records.
        /// </summary>
        private static readonly int RecordLength = 32;
        private static readonly int FileLength = 2097152;
        /// <summary>
        /// Decodes each whole record of a packet read from ReadAddress. A return of 0 means the
        /// packet was fully processed. A non-zero return is an early exit: either the address after
        /// the stored history or the address of the first record that failed its CRC.
        /// </summary>
        public static uint DataStream(List<byte> ByteData, bool IgnoringErrors, uint ReadAddress)
        {
            int RecordsCount = ByteData.Count / RecordLength;
            uint JumpAddress = 0;
            lock (DataLock)
            {
                for (int i = 0; i < RecordsCount; i++)
                {
                    uint CRC = CRC32Calc(ByteData, RecordLength - 4, i * RecordLength);
                    uint ByteCRC = ByteData[RecordLength - 4 + i * RecordLength] + ByteData[RecordLength - 3 + i * RecordLength] * 256u + ByteData[RecordLength - 2 + i * RecordLength] * 65536u + ByteData[RecordLength - 1 + i * RecordLength] * 16777216u;
                    if (CRC == ByteCRC)
                    {
                        // True only while DeviceData holds no valid record, i.e. for the first
                        // good record of a session; the stored history for that record's device id
                        // is loaded then.
                        if (DeviceData.Where(v => v.IsValid).ToList().Count == 0)
                        {
                            JumpAddress = LoadData(new MonLog(ByteData, i, true));
                            // A non-zero result is the address just after the last stored valid
                            // record; this record and the rest of the packet are not added.
                            if (JumpAddress != 0)
                                return JumpAddress;
                        }
                        // A good record gets a separate object in each list, while an error record
                        // below is one object shared by both lists.
                        FileData.Add(new MonLog(ByteData, i, true));
                        DeviceData.Add(new MonLog(ByteData, i, true));
                    }
                    else
                    {
                        MonLog ErrorRecord = new MonLog(ByteData, i, false);
                        if (!IgnoringErrors)
                        {
                            // A CRC failure in the first record throws. A later failure returns
                            // that record's address, e.g. ReadAddress 0x1000 and i = 2 give
                            // 0x1040, with records 0 and 1 already stored.
                            if (i == 0)
                                throw new Exception("Ошибка CRC в пакете записи");
                            ErrorRecord.MemAddress = ReadAddress + (uint)(RecordLength*i);
                            return (ReadAddress + (uint)(i*RecordLength));
                        }
                        else
                        {
                            // A record whose address field reads all ones (0xFFFFFFFF) gets the
                            // address computed from its position instead.
                            if (ErrorRecord.MemAddress == 0xFFFFFFFF)
                            {
                                ErrorRecord.MemAddress = ReadAddress + (uint)(RecordLength * i);
                            }

                            // With IgnoringErrors the bad record is kept, with IsValid false.
                            FileData.Add(ErrorRecord);
                            DeviceData.Add(ErrorRecord);
                        }
                    }
                }
            }
            // Reached only after every record is processed, so JumpAddress is 0 here.
            return JumpAddress;
        }

        /// <summary>
        /// Replaces DeviceData with the JSON history for the given record's DeviceIdentifier and
        /// returns the address after its last valid record, e.g. a last valid record at 0x2000
        /// gives 0x2020.
        /// </summary>
        public static uint LoadData(MonLog DeviceIdentifier)
        {
            uint res;
            try
            {
                // OpenOrCreate makes an empty file when none exists; deserializing an empty file
                // throws, and the catch returns 0 with DeviceData unchanged.
                using (FileStream fs = new FileStream(Directory.GetCurrentDirectory() + "\\MonLog\\Data_" + DeviceIdentifier.DeviceIdentifier + ".json", FileMode.OpenOrCreate))
                {
                    DeviceData = JsonSerializer.Deserialize<List<MonLog>>(fs);
                    CheckAddressSequence();
                    // Last throws when the file holds no valid record, which also ends in 0, but
                    // DeviceData has already been replaced by then.
                    res = DeviceData.Where(a => a.IsValid).Last().MemAddress + (uint)RecordLength;
                    return res;
                }
            }
            catch
            {
                res = 0;
            }
            return res;
        }
        /// <summary>
        /// Выгружает данные в формате JSON
        /// </summary>
        public static void SaveData()
        {
            // Valid records sorted by address come first; invalid ones follow in their arrival
            // order.
            List<MonLog> ListData = DeviceData.Where(m => m.IsValid).OrderBy(m => m.MemAddress).ToList();
            List<MonLog> ListErrorsData = DeviceData.Where(m => !m.IsValid).ToList();
            DeviceData = ListData.Concat(ListErrorsData).ToList();
            // GroupBy keeps groups in first-seen order and takes the first of each. For a repeated
            // address a valid record therefore wins over an invalid one, and the earliest-added
            // valid copy is the one kept.
            DeviceData = DeviceData.GroupBy(p => p.MemAddress).Select(g => g.First()).ToList();
            // DeviceData stays reordered and deduplicated even when this returns.
            if (!DeviceData.Any(v => v.IsValid))
                return;
            try
            {
                // A failure to create the folder is swallowed here and shows up as an exception
                // from the FileStream below.
                if (!Directory.Exists(Directory.GetCurrentDirectory() + "\\MonLog"))
                {
                    Directory.CreateDirectory(Directory.GetCurrentDirectory() + "\\MonLog");
                }
            }
            catch { }

            // The file name comes from the first valid record's device id; with no valid record
            // nothing is saved.
            using (FileStream fs = new FileStream(Directory.GetCurrentDirectory() + "\\MonLog\\Data_" + DeviceData.Where(v => v.IsValid).First().DeviceIdentifier + ".json", FileMode.Create))
            {
                // Create truncates, so a shorter JSON replaces the whole file.
                JsonSerializer.Serialize(fs, DeviceData);
            }
        }
        /// <summary>
        /// Returns the last row of the unbroken run of non-empty cells going down from beginCell.
        /// </summary>
        static int GetLastContiguousCell(ExcelRange beginCell)
        {
            ExcelWorksheet ws = beginCell.Worksheet;
            ExcelCellAddress address = new ExcelCellAddress(beginCell.Start.Row, beginCell.Start.Column);
            ExcelCellAddress extentAddress = ws.Dimension.End;
            // The last used row of the sheet always has an empty cell below it, so the search
            // stops there at the latest; e.g. data in rows 1 to 50 with row 20 blank returns 19.
            var v1 = ws.Cells[address.Row, address.Column, extentAddress.Row, address.Column].First(cell => cell.Offset(1, 0).Value == null);   // end of column
            return v1.Start.Row;
        }
        /// <summary>
        /// Выгружает данные в формате CSV
        /// </summary>
        public static void SaveDataCSV()
        {
            // Fewer than 1000 buffered records stay in FileData for a later call.
            if (FileData.Count < 1000)
                return;
            try
            {
                if (!Directory.Exists(Directory.GetCurrentDirectory() + "\\MonLog"))
                {
                    Directory.CreateDirectory(Directory.GetCurrentDirectory() + "\\MonLog");
                }
            }
            catch { }
            try
            {
                // If FileData holds no valid record, First throws here and the catch leaves
                // FileData as it is.
                _ = (int)FileData.Where(v => v.IsValid).First().MemAddress / FileLength;
                // The file opens in append mode, so each flush adds lines to the device's existing
                // file.
                using (StreamWriter CSVfile = new StreamWriter(Directory.GetCurrentDirectory() + "\\MonLog\\Data_" + FileData.Where(v => v.IsValid).First().DeviceIdentifier + ".csv", true))
                {
                    Type type = typeof(MonLog);
                    // Every public property becomes a column, computed ones such as Status and
                    // TotalVotage included.
                    var Data = type.GetProperties();
                    foreach (MonLog item in FileData)
                    {
                        string line = "";
                        for (int i = 0; i < Data.Length; i++)
                        {
                            // Each value is written in its default string form followed by a tab;
                            // the Substring below drops the last tab.
                            line += Data[i].GetValue(item);
                            line += "\t";
                        }
                        CSVfile.WriteLine(line.Substring(0, line.Length - 1));
                    }
                }
                // Cleared only after the writer has closed without error.
                FileData.Clear();
            }
            catch (Exception)
            {
            }

        }
        /// <summary>
        /// Выгружает данные в формате XLS
        /// </summary>
        public static void SaveDataXLS()
        {
            // Uses the same 1000-record threshold as the CSV export.
            if (FileData.Count < 1000)
                return;
            string FileName;
            // The workbook lives in the current directory, not the MonLog folder, and its name
            // uses the first buffered record's id, whether or not that record is valid.
            FileName = @"Data_" + FileData[0].DeviceIdentifier + ".xlsx";
            try
            {
                if (!File.Exists(FileName))
                {
                    // A missing workbook sends control to the catch, which builds a new one.
                    throw new Exception("Файл не найден");
                }
                ExcelPackage package = new ExcelPackage(new FileInfo(FileName));
                // New rows start just below the unbroken run of filled cells in column A of the
                // first sheet.
                int StartPosition = GetLastContiguousCell(package.Workbook.Worksheets[0].Cells)+1;
                var worksheet = package.Workbook.Worksheets[0];
                Type type = typeof(MonLog);
                var Data = type.GetProperties();
                foreach (MonLog item in FileData)
                {
                    for (int i = 1; i <= Data.Length; i++)
                    {
                        worksheet.Cells[StartPosition, i].Value = Data[i-1].GetValue(item);
                    }
                    StartPosition++;
                }
                // The old file is deleted and rewritten from the in-memory package with the
                // appended rows.
                if (File.Exists(FileName)) File.Delete(FileName);
                File.Create(FileName).Close();
                File.WriteAllBytes(FileName, package.GetAsByteArray());
                package.Dispose();
                FileData.Clear();
            }
            catch
            {
                // An existing workbook that could not be added to is kept whole, and FileData is
                // kept for a later try.
                if (File.Exists(FileName))
                    return;
                // Builds a fresh workbook: row 1 holds the property names in bold, and the data
                // starts at row 2.
                var package = new ExcelPackage();
                var worksheet = package.Workbook.Worksheets.Add("MonAKB");
                var RowNumber = 1;
                worksheet.TabColor = Color.Black;
                worksheet.DefaultRowHeight = 12;
                worksheet.Row(1).Height = 20;
                worksheet.Row(1).Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                worksheet.Row(1).Style.Font.Bold = true;
                Type type = typeof(MonLog);
                var Data = type.GetProperties();
                for (int i = 1; i <= Data.Length; i++)
                {
                    worksheet.Cells[1, i].Value = Data[i - 1].Name;
                }
                RowNumber = 2;
                foreach (MonLog item in FileData)
                {
                    for (int i = 1; i <= Data.Length; i++)
                    {
                        worksheet.Cells[RowNumber, i].Value = Data[i - 1].GetValue(item);
                    }
                    RowNumber++;
                }

                for (int i = 1; i <= Data.Length; i++)
                {
                    worksheet.Column(i).AutoFit();
                }
                if (File.Exists(FileName)) File.Delete(FileName);
                File.Create(FileName).Close();
                File.WriteAllBytes(FileName, package.GetAsByteArray());
                package.Dispose();
                FileData.Clear();
            }
        }
        /// <summary>
        /// Decodes record RNum from ByteData. Bytes 0-3 are the address, 4-7 the device id, 8-11
        /// Unix seconds, 12-15 the status, 16-27 six signed 16-bit values and 28-31 the CRC, all
        /// little-endian.
        /// </summary>
        public MonLog(List<byte> ByteData, int RNum, bool Valid = true)
        {
            MemAddress = (uint)ConvertByteArrToUlong(ByteData, 4, 0 + RecordLength * RNum);
            DeviceIdentifier = (uint)ConvertByteArrToUlong(ByteData, 4, 4 + RecordLength * RNum);
            ulong TimeInt = ConvertByteArrToUlong(ByteData, 4, 8 + RecordLength * RNum);
            // Seconds since 1970 UTC; the DateTime taken from the DateTimeOffset holds the UTC
            // clock time with Unspecified kind.
            Date = DateTimeOffset.FromUnixTimeSeconds((long)TimeInt).DateTime;
            DeviceStatus = (uint)ConvertByteArrToUlong(ByteData, 4, 12 + RecordLength * RNum);
            // Voltages and current are stored in hundredths and temperatures in tenths; e.g. raw
            // 0x1234 = 4660 gives 46.60 V, and raw 0xFF38 = -200 gives a temperature of -20.0.
            PositiveBatVoltage = ConvertShortToDouble(ByteData, 16 + RecordLength * RNum) / 100;
            NegativeBatVoltage = ConvertShortToDouble(ByteData, 18 + RecordLength * RNum) / 100;
            BatCurrent = ConvertShortToDouble(ByteData, 20 + RecordLength * RNum) / 100;
            BatTemperature1 = ConvertShortToDouble(ByteData, 22 + RecordLength * RNum) / 10;
            BatTemperature2 = ConvertShortToDouble(ByteData, 24 + RecordLength * RNum) / 10;
            AmbientTemperature = ConvertShortToDouble(ByteData, 26 + RecordLength * RNum) / 10;
            CRC = (uint)ConvertByteArrToUlong(ByteData, 4, 28 + RecordLength * RNum);
            IsValid = Valid;
        }
        /// <summary>
        /// Reads little-endian by shifting byte i left by 8·i bits, e.g. 0x20, 0x10, 0, 0 gives
        /// 0x1020; Num up to 8 fits a ulong.
        /// </summary>
        public static ulong ConvertByteArrToUlong(List<byte> ByteData, int Num, int Offset)
        {
            ulong res = 0;
            for (int i = 0; i < Num; i++)
            {
                res += (ulong)ByteData[i + Offset] << 8 * i;
            }
            return res;
        }
        public static double ConvertShortToDouble(List<byte> ByteData, int Offset)
        {
            short res = 0;
        
            for (int i = 0; i < 2; i++)
            {
                
                // The high byte, once shifted and cast to short, turns negative when its top bit
                // is set, so the sum is the signed 16-bit reading: 0xFF, 0xFF gives 255 + (-256) =
                // -1.
                res += (short)(ByteData[i + Offset] << 8 * i);
            }
            return res;
        }

        public static uint CRC32Calc(List<byte> ByteData, int Num, int Offset)
        {
            // Reflected input and output, polynomial 0x04C11DB7, and all-ones initial and final
            // XOR are the common CRC-32 parameters.
            Nito.HashAlgorithms.CRC32.Definition crc32def = new Nito.HashAlgorithms.CRC32.Definition()
            {
                Initializer = uint.MaxValue,            //Установка начального значения 0xFFFFFFFF
                TruncatedPolynomial = 0x04C11DB7,       // Установка CRC полиномы
                FinalXorValue = uint.MaxValue,          // CRC XOR 0xFFFFFFFF
                ReverseResultBeforeFinalXor = true,     // Перевернуть результат CRC перед выполнением CRC XOR
                ReverseDataBytes = true                 // Перевернуть данные перед записью их в 32-битный регистр. Данные используются для вычисления контрольной суммы
            };

            // Copies Num bytes from Offset so that only one record's data is hashed.
            byte[] Data = new byte[Num];
            for (int i = 0; i < Num; i++)
            {
                Data[i] = ByteData[i + Offset];
            }

            var crc32 = new Nito.HashAlgorithms.CRC32(crc32def);
            byte[] hash = crc32.ComputeHash(Data);

            // The hash bytes are combined lowest first, the same way the stored CRC is read in
            // PacketCRCCheck and DataStream.
            return hash[0] + hash[1] * 256u + hash[2] * 65536u + hash[3] * 16777216u;
        }
    }
}
