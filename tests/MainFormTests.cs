/*
 * Drives MainForm, ChartForm and About by calling their handlers directly by name, then checks
 * menu texts, grid column headers, the device map picked from a device code, and chart series.
 * Language and device map live in static state (Connection.Selectlanguage, MODBUS.Dehumidifier),
 * so each test sets the language it needs first, and About puts Russian back afterwards.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;
using static Конфигуратор_FB.Tests.Helpers;

namespace Конфигуратор_FB.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void LanguageMenuSwitchesTextsAndGrids()
        {
            WorkIn();
            using (var form = new MainForm())
            {
                Call(form, "englishToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal(languages.EN, Connection.Selectlanguage);
                Assert.Equal("Data", Get<ToolStripMenuItem>(form, "DataMenu").Text);
                // The induction heater entry is hidden under English and becomes available again
                // once Russian is chosen.
                Assert.False(Get<ToolStripMenuItem>(form, "DevInductionHeater").Available);
                // Column 1 of the RP grid's table carries the localized description header; the
                // pattern match yields an empty string when the source is not a DataTable, which
                // makes Contains fail.
                Assert.Contains("Description", Get<DataGridView>(form, "RPGridView").DataSource is DataTable t ? t.Columns[1].ColumnName : "");

                Call(form, "españolToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal("Datos", Get<ToolStripMenuItem>(form, "DataMenu").Text);
                Assert.Equal("Descripción", ((DataTable)Get<DataGridView>(form, "WPGridView").DataSource).Columns[1].ColumnName);

                Call(form, "русскийToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal(languages.RU, Connection.Selectlanguage);
                Assert.True(Get<ToolStripMenuItem>(form, "DevInductionHeater").Available);
                Assert.Equal("Описание", ((DataTable)Get<DataGridView>(form, "RPGridView").DataSource).Columns[1].ColumnName);
            }
        }
        [Fact]
        public void DeviceCodePicksTheMapOnce()
        {
            WorkIn();
            Language(languages.RU);
            using (var form = new MainForm())
            {
                // Register 102 carries the device code as two bytes; 0x01, 0x05 picks a map that
                // has a packet-handled parameter and enables the log viewer and clock setting
                // items.
                MODBUS.Dehumidifier.SetDehumidifierParams();
                MODBUS.Dehumidifier.ModbusParameters.Single(p => p.Adress == 102).SetData(0x01, 0x05);
                Call(form, "Timer1_Tick", null, EventArgs.Empty);
                Assert.Contains(MODBUS.Dehumidifier.ModbusParameters, p => p.PacketHandler != null);
                Assert.True(Get<ToolStripMenuItem>(form, "monLogViewerToolStripMenuItem").Available);
                Assert.True(Get<ToolStripMenuItem>(form, "TimeSetToolStripMenuItem").Enabled);

                // Detected once: a later code does not switch the map again.
                MODBUS.Dehumidifier.ModbusParameters.Single(p => p.Adress == 102).SetData(0x03, 0x03);
                Call(form, "Timer1_Tick", null, EventArgs.Empty);
                Assert.True(Get<ToolStripMenuItem>(form, "MonitoringWagBatlStripMenuItem").Checked);

                // The Devices menu picks the induction heater under Russian only.
                Call(form, "englishToolStripMenuItem_Click", null, EventArgs.Empty);
                // Under English the heater click changes nothing, so the chart item stays hidden
                // until the same click is repeated under Russian.
                Call(form, "InductionHeater_Click", null, EventArgs.Empty);
                Assert.False(Get<ToolStripMenuItem>(form, "ChartMenuItem").Available);
                Call(form, "русскийToolStripMenuItem_Click", null, EventArgs.Empty);
                Call(form, "InductionHeater_Click", null, EventArgs.Empty);
                Assert.True(Get<ToolStripMenuItem>(form, "ChartMenuItem").Available);
            }
        }

        [Fact]
        public void ChartWindowDrawsActualInputRegisters()
        {
            Language(languages.RU);
            MODBUS.Dehumidifier.SetInductionInverterParams();
            // Only the first parameter receives a value, so one timer tick adds a single point to
            // series 0 and leaves series 1 empty.
            MODBUS.Dehumidifier.ModbusParameters.First().SetData(0x09, 0xC4);
            using (var form = new ChartForm())
            {
                form.Show();
                Chart chart = Get<Chart>(form, "Chart");
                Assert.Equal(15, chart.Series.Count);
                Assert.Equal("Мощность индуктора", chart.Series[0].Name);

                Call(form, "ChartTimer_Tick", null, EventArgs.Empty);
                Assert.Single(chart.Series[0].Points);
                Assert.Empty(chart.Series[1].Points);
            }
        }

        [Fact]
        public void AboutShowsTheVersion()
        {
            Language(languages.EN);
            using (var form = new About())
            {
                form.Show();
                Assert.Equal("About", form.Text);
                Assert.Equal("Version 1.0.0", Get<Label>(form, "VersionLabel").Text);
            }
            // The language is static, so Russian is restored for the tests that expect Russian
            // texts.
            Language(languages.RU);
        }
    }
}
