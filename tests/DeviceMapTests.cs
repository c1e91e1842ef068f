/*
 * Builds a fresh DehumidifierV1 filled by SetDehumidifierParams and checks the range check and
 * write flag of a setting, the localized grid and parameter tables, the scaling and decoding of
 * raw register values, and the data log line. The tests switch the static
 * Connection.Selectlanguage and Connection.DM and set them back to RU and false, since later tests
 * read the same statics.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;
using static Конфигуратор_FB.Tests.Helpers;

namespace Конфигуратор_FB.Tests
{
    public class DeviceMapTests
    {
        /// <summary>
        /// A new device per test keeps write flags and read values from leaking between tests.
        /// </summary>
        static DehumidifierV1 Dehumidifier()
        {
            var device = new DehumidifierV1();
            device.SetDehumidifierParams();
            return device;
        }

        /// <summary>
        /// Single throws unless exactly one parameter has this address and reads with
        /// ReadInputRegisters.
        /// </summary>
        static MODBUSParameter Input(DehumidifierV1 device, ushort address) =>
            device.ModbusParameters.Single(p => p.Adress == address && p.ReadFunction == MODBUSFunctions.ReadInputRegisters);

        [Fact]
        public void SettingIsRangeCheckedAndFlaggedForWrite()
        {
            DehumidifierV1 device = Dehumidifier();
            MODBUSParameter threshold = device.GetWriteParam().Single(p => p.Adress == 2);

            // 91 is one above the maximum 90, so it is refused with this exact message and the
            // flag stays off.
            var error = Assert.Throws<Exception>(() => device.SetWriteValue("0x2", "91"));
            Assert.Equal("Значение должно находится в диапазоне минимум-максмимум", error.Message);
            Assert.False(threshold.WriteFlag);
            Assert.Equal("Не удается декодировать адрес", Assert.Throws<Exception>(() => device.SetWriteValue("z", "60")).Message);
            // An address that parses but matches no writable parameter gives
            // InvalidOperationException instead of a message.
            Assert.Throws<InvalidOperationException>(() => device.SetWriteValue("96", "1"));

            // 90 equals the maximum and is accepted.
            device.SetWriteValue("0x2", "90");
            Assert.True(threshold.WriteFlag);
            Assert.Equal("90", threshold.WriteValue);
            Assert.Equal(new[] { MODBUSFunctions.ForceMultipleRegisters }, device.GetNumOfWriteFeatures(true));

            // Data > Reset settings
            device.ClearAllWriteFlag();
            // Resetting also empties the pending WriteValue.
            Assert.Empty(device.GetNumOfWriteFeatures(true));
            Assert.Equal("", threshold.WriteValue);
        }

        [Fact]
        public void GridTablesFollowTheLanguage()
        {
            DehumidifierV1 device = Dehumidifier();
            // 0x01C7 is 455, shown with multiplier 0.1 as "45.5".
            Input(device, 1).SetData(0x01, 0xC7);

            Language(languages.RU);
            DataTable read = device.GetDataTable(false);
            Assert.Equal(new[] { "Адрес", "Описание", "Значение", "Ед. изм." }, read.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new object[] { "0x1", "Текущая влажность", "45.5", "%" }, read.Rows[0].ItemArray);
            Assert.Equal("Уставка", device.GetDataTable(true).Columns[4].ColumnName);
            // Hidden parameters (0x8) only with Connection.DM
            Assert.DoesNotContain("0x8", read.Rows.Cast<DataRow>().Select(r => r[0]));
            Connection.DM = true;
            Assert.Contains("0x8", device.GetDataTable(false).Rows.Cast<DataRow>().Select(r => r[0]));
            // Reset at once so later tables again leave the hidden rows out.
            Connection.DM = false;

            Language(languages.EN);
            read = device.GetDataTable(false);
            Assert.Equal("Description", read.Columns[1].ColumnName);
            Assert.Equal("Relative humidity", read.Rows[0][1]);
            Assert.Equal("Setting", device.GetDataTable(true).Columns[4].ColumnName);

            Language(languages.SPA);
            read = device.GetDataTable(false);
            Assert.Equal("Descripción", read.Columns[1].ColumnName);
            Assert.Equal("Humedad actual", read.Rows[0][1]);
            Language(languages.RU);
        }

        [Fact]
        public void ParameterListShowsTheRegisterMap()
        {
            DehumidifierV1 device = Dehumidifier();
            Language(languages.RU);
            DataTable table = device.GetParamTable();
            Assert.Equal(9, table.Columns.Count);
            DataRow threshold = table.Rows.Cast<DataRow>().Single(r => (string)r[0] == "0x2" && (string)r[1] == "0x3");
            Assert.Equal(new object[] { "0x2", "0x3", "0x10", "60", "50", "90", "1", "%", "Порог влажности для режимов 1 и 2" }, threshold.ItemArray);
            // The first row's third column holds the localized not-available text.
            Assert.Equal("н/д", table.Rows[0][2]);

            Language(languages.EN);
            table = device.GetParamTable();
            Assert.Equal("Update period", table.Columns[3].ColumnName);
            Assert.Equal("n/a", table.Rows[0][2]);
            Assert.Equal("Relative humidity", table.Rows[0][8]);
            Language(languages.RU);
        }

        [Fact]
        public void ValuesAreScaledAndDecoded()
        {
            DehumidifierV1 device = Dehumidifier();
            Language(languages.RU);
            Assert.Equal("н/д", Input(device, 1).ValueDetermination);

            // Signed register (minimum below zero), multiplier 0.1
            Input(device, 4).SetData(0xFF, 0x85);
            // 0xFF85 read as signed 16 bits is -123, and × 0.1 gives "-12.3".
            Assert.Equal("-12.3", Input(device, 4).ValueDetermination);
            // Masked states: bits 0x6000 name the mode, the "null" entry shows the rest
            Input(device, 16).SetData(0x20, 0x05);
            // 0x2005 & 0x6000 = 0x2000 names the mode, and the remaining 0x0005 shows as 5.
            Assert.Equal("0x2005 - Бетта;5", Input(device, 16).ValueDetermination);
            // Bit flags
            Input(device, 13).SetData(0x00, 0x30);
            // 0x30 sets two bits, so both flag names follow the hex value, joined by a semicolon.
            Assert.Equal("0x30 - HumidityFault;TemperatureFault", Input(device, 13).ValueDetermination);
            // A value that is not one of the listed states
            Input(device, 10).SetData(0x00, 0x09);
            Assert.Equal("9", Input(device, 10).ValueDetermination);

            Language(languages.EN);
            Assert.Equal("n/a", Input(device, 2).ValueDetermination);
            Language(languages.RU);
        }

        [Fact]
        public void DataLogLineHoldsEveryValue()
        {
            string dir = WorkIn();
            DehumidifierV1 device = Dehumidifier();
            Input(device, 1).SetData(0x01, 0xC7);
            device.ModbusParameters.Last().SetData(0x12, 0x34);

            // Two calls give two lines, so each call appends.
            device.SaveData();
            device.SaveData();

            string[] lines = File.ReadAllLines(Path.Combine(dir, "DataLog.txt"));
            Assert.Equal(2, lines.Length);
            string[] values = lines[0].Split(new[] { "; " }, StringSplitOptions.None);
            // One extra field comes before the parameters, so values[1] is the first parameter and
            // the last value is 0x1234 = 4660.
            Assert.Equal(device.ModbusParameters.Count + 1, values.Length);
            Assert.Equal("45.5", values[1]);
            Assert.Equal("4660", values.Last());
        }
    }
}
