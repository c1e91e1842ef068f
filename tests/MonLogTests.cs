/*
 * Checks the monitoring log: CRC-32 and parsing of one record, reading a device page up to its
 * first bad record, saving and resuming the JSON log per device identifier, batched XLSX export,
 * and the MonLogViewer filters, statistics, column menus and date range. MonLog.DeviceData and
 * MonLog.FileData are static lists, so each test clears or sets them first. Records are 32 bytes
 * each, as the addresses 0, 32 and 64 below show.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using OfficeOpenXml;
using Xunit;
using static Конфигуратор_FB.Tests.Helpers;

namespace Конфигуратор_FB.Tests
{
    public class MonLogTests
    {
        const uint Time = 1700000000; // 2023-11-14 22:13:20 UTC

        /// <summary>
        /// Concatenates the record byte arrays into one page in the given order.
        /// </summary>
        static List<byte> Page(params byte[][] records) => records.SelectMany(r => r).ToList();

        static void ClearLog()
        {
            // Both static lists are replaced so each test starts with no device or file records.
            MonLog.DeviceData = new List<MonLog>();
            MonLog.FileData = new List<MonLog>();
        }

        [Fact]
        public void RecordIsParsedAndItsCrcChecked()
        {
            // 0xCBF43926 is the standard CRC-32 check value for the ASCII string "123456789".
            Assert.Equal(0xCBF43926u, MonLog.CRC32Calc(Encoding.ASCII.GetBytes("123456789").ToList(), 9, 0));

            List<byte> page = Page(Record(0x40, Time, 1));
            Assert.True(MonLog.PacketCRCCheck(page));
            var log = new MonLog(page, 0);
            Assert.Equal(0x40u, log.MemAddress);
            Assert.Equal(16u, log.DeviceIdentifier);
            Assert.Equal(new DateTime(2023, 11, 14, 22, 13, 20), log.Date);
            Assert.Equal(54.0, log.PositiveBatVoltage);
            Assert.Equal(-1.5, log.BatCurrent);
            Assert.Equal(-5.5, log.BatTemperature2);
            // Compared to six decimal places, as the double result need not equal 107.9 exactly.
            Assert.Equal(107.9, log.TotalVotage, 6);
            Assert.Equal("Перегрузка", log.Status);

            // Flipping one bit of byte 20, inside the record, must make the page's CRC check fail.
            page[20] ^= 0x01;
            Assert.False(MonLog.PacketCRCCheck(page));
        }

        [Fact]
        public void LogPageIsTakenUpToTheFirstBadRecord()
        {
            WorkIn();
            ClearLog();
            byte[] erased = Enumerable.Repeat((byte)0xFF, 32).ToArray();
            // Three records at 0, 32 and 64, a minute apart, followed by 32 erased 0xFF bytes.
            List<byte> page = Page(Record(0, Time, 0), Record(32, Time + 60, 0), Record(64, Time + 120, 2), erased);

            // The result is the address after the last good record: three 32-byte records from 0
            // end at 96, and each good record goes into both DeviceData and FileData.
            Assert.Equal(96u, MonLog.DataStream(page, false, 0));
            Assert.Equal(new uint[] { 0, 32, 64 }, MonLog.DeviceData.Select(r => r.MemAddress));
            Assert.Equal(3, MonLog.FileData.Count);
            // A page that starts with a bad record is the end of what the device has written.
            Assert.Throws<Exception>(() => MonLog.DataStream(Page(erased), false, 96));
        }

        [Fact]
        public void SavedLogIsResumedAfterItsLastRecord()
        {
            string dir = WorkIn();
            ClearLog();
            MonLog.DataStream(Page(Record(0, Time, 0), Record(32, Time + 60, 0), Record(64, Time + 120, 0)), false, 0);
            // The file name carries the records' device identifier, 16.
            MonLog.SaveData();
            Assert.True(File.Exists(Path.Combine(dir, "MonLog", "Data_16.json")));

            ClearLog();
            // With the lists cleared, reading the first record again loads the three saved ones,
            // so the next address is 96 rather than 32 and the addresses stay continuous.
            Assert.Equal(96u, MonLog.DataStream(Page(Record(0, Time, 0)), false, 0));
            Assert.Equal(3, MonLog.DeviceData.Count);
            Assert.True(MonLog.CheckAddressSequence());

            // A shorter log replaces the whole file.
            MonLog.DeviceData = MonLog.DeviceData.Take(1).ToList();
            MonLog.SaveData();
            ClearLog();
            // After a one-record log is saved, the resume point drops back to 32.
            Assert.Equal(32u, MonLog.DataStream(Page(Record(0, Time, 0)), false, 0));
        }

        [Fact]
        public void LogIsExportedToXlsxInBatchesOf1000()
        {
            string dir = WorkIn();
            ClearLog();
            void Add(int count)
            {
                for (int i = 0; i < count; i++)
                    MonLog.FileData.Add(new MonLog(Page(Record((uint)(MonLog.FileData.Count * 32), Time, 0)), 0));
            }
            // 999 rows are below the batch of 1000, so no workbook is written yet.
            Add(999);
            MonLog.SaveDataXLS();
            Assert.False(File.Exists(Path.Combine(dir, "Data_16.xlsx")));

            // The 1000th row triggers a write and empties FileData; the next 1000 are appended to
            // the same workbook, giving 2000 rows plus header row 1, hence 2001.
            Add(1);
            MonLog.SaveDataXLS();
            Assert.Empty(MonLog.FileData);
            Add(1000);
            MonLog.SaveDataXLS();

            using (var package = new ExcelPackage(new FileInfo(Path.Combine(dir, "Data_16.xlsx"))))
            {
                ExcelWorksheet sheet = package.Workbook.Worksheets.First();
                Assert.Equal("MemAddress", sheet.Cells[1, 1].Value);
                Assert.Equal(2001, sheet.Dimension.End.Row);
                package.SaveAs(new FileInfo(Path.Combine(dir, "Data_16.xlsx")), "password");
            }

            // A workbook that cannot be opened keeps its rows, and the batch waits.
            Add(1000);
            MonLog.SaveDataXLS();
            // The password-protected workbook cannot be opened by SaveDataXLS, and it still has
            // 2001 rows afterwards, so the failed batch was neither written nor lost.
            Assert.Equal(1000, MonLog.FileData.Count);
            using (var package = new ExcelPackage(new FileInfo(Path.Combine(dir, "Data_16.xlsx")), "password"))
                Assert.Equal(2001, package.Workbook.Worksheets.First().Dimension.End.Row);
        }

        /// <summary>
        /// DeviceData is set before the viewer is built, so the new viewer shows exactly these
        /// records.
        /// </summary>
        static MonLogViewer Viewer(params MonLog[] logs)
        {
            MonLog.DeviceData = logs.ToList();
            return new MonLogViewer();
        }

        /// <summary>
        /// Records are placed at minute offsets from 10:00 on one day, so the intervals between
        /// them are whole minutes.
        /// </summary>
        static MonLog Log(uint status, int minute, bool valid = true) =>
            new MonLog { DeviceStatus = status, Date = new DateTime(2026, 1, 1, 10, 0, 0).AddMinutes(minute), IsValid = valid, DeviceIdentifier = 16 };

        /// <summary>
        /// Reads the viewer's private filteredLogs list, the records left after filtering.
        /// </summary>
        static List<MonLog> Shown(MonLogViewer viewer) => Get<BindingList<MonLog>>(viewer, "filteredLogs").ToList();

        [Fact]
        public void LogAnalyzerFiltersByEvent()
        {
            using (MonLogViewer viewer = Viewer(Log(0, 0), Log(1, 5), Log(2, 20), Log(0, 30, false)))
            {
                // With the default menu state all four records are shown, the invalid one
                // included.
                Assert.Equal(4, Shown(viewer).Count);

                Get<ToolStripMenuItem>(viewer, "showNormalItem").Checked = false;
                Call(viewer, "FilterMenuItem_Click", null, EventArgs.Empty);
                // Hiding Normal removes both status-0 records, the invalid one too.
                Assert.Equal(new uint[] { 1, 2 }, Shown(viewer).Select(l => l.DeviceStatus));

                // Unchecking the last state brings Normal back.
                Get<ToolStripMenuItem>(viewer, "showOverloadItem").Checked = false;
                Get<ToolStripMenuItem>(viewer, "showCriticalItem").Checked = false;
                Call(viewer, "FilterMenuItem_Click", null, EventArgs.Empty);
                Assert.True(Get<ToolStripMenuItem>(viewer, "showNormalItem").Checked);
                // Normal alone shows the two status-0 records, valid and invalid.
                Assert.Equal(2, Shown(viewer).Count);

                Get<ToolStripMenuItem>(viewer, "showInvalidItem").Checked = true;
                Call(viewer, "FilterMenuItem_Click", null, EventArgs.Empty);
                // Checking the invalid item narrows the list to invalid records only, here the
                // single minute-30 record.
                Assert.False(Shown(viewer).Single().IsValid);
            }
        }

        [Fact]
        public void StatisticsCountEventsAndTimes()
        {
            using (MonLogViewer viewer = Viewer(Log(0, 0), Log(1, 5), Log(2, 20), Log(0x20, 25), Log(0, 30, false)))
            {
                // MessageOf returns the text the statistics message box shows.
                string text = MessageOf(() => Call(viewer, "ShowStatistics"));
                Assert.Contains("Всего записей: 5", text);
                // The invalid record at minute 30 is the one counted as a clock error.
                Assert.Contains("Из них с ошибкой часов: 1", text);
                Assert.Contains("Записей о перегрузке: 1", text);
                Assert.Contains("Записей о критическом состоянии: 1", text);
                // The 0x20 record at minute 25 is the one counted as an error record.
                Assert.Contains("Записей с ошибкой: 1", text);
                // Each state's time runs to the next state change: Normal 0 to 5, Overload 5 to
                // 20, Critical 20 to 30, so the 0x20 record at 25 does not end the critical
                // interval.
                Assert.Contains("- Нормальное состояние: 00:05:00", text);
                Assert.Contains("- Режим перегрузки: 00:15:00", text);
                Assert.Contains("- Критическое состояние: 00:10:00", text);
            }
            // 26 hours of Normal appear as 26:00:00; hours are not wrapped into days.
            using (MonLogViewer viewer = Viewer(Log(0, 0), Log(0, 26 * 60)))
                Assert.Contains("- Нормальное состояние: 26:00:00", MessageOf(() => Call(viewer, "ShowStatistics")));
        }

        [Fact]
        public void ColumnMenusShowAndHideColumns()
        {
            using (MonLogViewer viewer = Viewer(Log(0, 0)))
            {
                var columns = Get<Dictionary<string, DataGridViewColumn>>(viewer, "columns");
                ContextMenuStrip contextMenu = Get<DataGridView>(viewer, "dataGridView1").ContextMenuStrip;
                void ClickInContextMenu(string text)
                {
                    // OnOpening is raised by hand so the context menu has its items before one is
                    // clicked by its text.
                    Call(contextMenu, "OnOpening", new CancelEventArgs());
                    contextMenu.Items.Cast<ToolStripItem>().Single(i => i.Text == text).PerformClick();
                }
                ClickInContextMenu("Ток");
                Assert.False(columns["BatCurrent"].Visible);
                ClickInContextMenu("Ток");
                Assert.True(columns["BatCurrent"].Visible);

                ClickInContextMenu("Ток");
                var filterMenu = viewer.MainMenuStrip.Items.Cast<ToolStripMenuItem>().Single(i => i.Text == "Фильтр");
                // Resetting filters also makes hidden columns visible again.
                filterMenu.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Сбросить фильтры").PerformClick();
                Assert.True(columns["BatCurrent"].Visible);
            }
        }

        [Fact]
        public void DateRangeKeepsBothEnds()
        {
            using (MonLogViewer viewer = Viewer(Log(0, 0), Log(0, 1), Log(0, 2), Log(0, 3)))
            {
                Answering(() => Call(viewer, "DateRangeMenuItem_Click", null, EventArgs.Empty), form =>
                {
                    var dialog = (DateRangeDialog)form;
                    // The start is 400 ms after the minute-1 record, yet that record stays in
                    // range, and an end equal to the minute-2 record's time keeps that record too.
                    dialog.StartDate = new DateTime(2026, 1, 1, 10, 1, 0).AddMilliseconds(400);
                    dialog.EndDate = new DateTime(2026, 1, 1, 10, 2, 0);
                    dialog.DialogResult = DialogResult.OK;
                });
                Assert.Equal(new[] { 1, 2 }, Shown(viewer).Select(l => l.Date.Minute));

                // Cancelling the dialog drops the date range, and all four records come back.
                Answering(() => Call(viewer, "DateRangeMenuItem_Click", null, EventArgs.Empty), form => form.DialogResult = DialogResult.Cancel);
                Assert.Equal(4, Shown(viewer).Count);
            }
        }
    }
}
