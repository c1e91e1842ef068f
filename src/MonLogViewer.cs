/*
 * Loads a copy of the shared MonLog.DeviceData records into a form with a grid tab and a chart
 * tab, with menus that filter rows, choose visible columns and choose which parameters to chart.
 * LoadDeviceData copies the shared list into originalLogs while holding MonLog.DataLock.
 * ApplyFilters rebuilds filteredLogs from originalLogs using the date bounds and the event menu
 * checks, binds it to the grid, and redraws the chart when its tab is showing. Column visibility
 * is held in the check state of columnMenuItems, and LoadColumnSettings and ToggleColumnVisibility
 * push it onto the grid columns in the columns dictionary. The constructor's call order matters
 * because later steps read dictionaries and menu items that earlier steps fill.
 */
using System;
using System.Drawing;
using System.Text;
using System.Linq;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Конфигуратор_FB
{
	public class MonLogViewer : Form
	{
		/// <summary>
		/// Created by InitializeChartTab, which runs after the first ApplyFilters. That call cannot
		/// reach UpdateChart because the data tab is selected at start.
		/// </summary>
		private System.Windows.Forms.DataVisualization.Charting.Chart chart;
		/// <summary>
		/// Column menu items keyed by grid property name. Their Checked state is the visibility
		/// setting that LoadColumnSettings copies onto the grid, and the context menu copies these
		/// items each time it opens.
		/// </summary>
		private Dictionary<string, ToolStripMenuItem> columnMenuItems = new Dictionary<string, ToolStripMenuItem>();
		/// <summary>
		/// Grid columns keyed by property name and filled by AddColumn, so a menu item's Tag finds
		/// the column it controls.
		/// </summary>
		private Dictionary<string, DataGridViewColumn> columns = new Dictionary<string, DataGridViewColumn>();
		/// <summary>
		/// Inclusive date bounds used by ApplyFilters, where null means no bound on that side. A
		/// cancelled date dialog and the filter reset both clear them.
		/// </summary>
		private DateTime? currentStartDate = null;
		private DateTime? currentEndDate = null;
		/// <summary>
		/// Holds the pairs joined by SaveColumnSettings, for example "MemAddress=False;Date=True".
		/// </summary>
		private string columnVisibilitySettings = "";
		private Font boldFont; // Один жирный шрифт на все критические ячейки
		private BindingList<MonLog> originalLogs; // Все данные
		private BindingList<MonLog> filteredLogs; // Отфильтрованные данные
		/// <summary>
		/// PropertyInfo per property name for header sorting, so reflection runs once per name
		/// instead of once per key.
		/// </summary>
		private Dictionary<string, PropertyInfo> propertyCache = new Dictionary<string, PropertyInfo>();
		/// <summary>
		/// Chart parameter items keyed by MonLog property name. UpdateChart draws one series for
		/// each checked item.
		/// </summary>
		private Dictionary<string, ToolStripMenuItem> chartMenuItems = new Dictionary<string, ToolStripMenuItem>();
		/// <summary>
		/// Unit suffixes for series names. UpdateChart indexes this dictionary directly, so every
		/// key of chartMenuItems must be present here.
		/// </summary>
		private Dictionary<string, string> parameterUnits = new Dictionary<string, string>
		{
			{ "TotalVotage", "В" },
			{ "BatCurrent", "А" },
			{ "AmbientTemperature", "°C" },
			{ "BatTemperature1", "°C" },
			{ "BatTemperature2", "°C" }
		};

		/// <summary>
		/// The order is required: SetupDataGridView fills columns, and SetupMenu fills
		/// columnMenuItems and the event filter items, before LoadColumnSettings and ApplyFilters
		/// read them.
		/// </summary>
		public MonLogViewer()
		{
			InitializeComponent();
			SetupDataGridView();
			SetupMenu();
			LoadColumnSettings();
			LoadDeviceData();
			ApplyFilters(); // Применяем фильтры после загрузки данных
			InitializeChartTab();
			// UpdateChart does nothing while the chart tab is hidden, so selecting the tab is what
			// draws the current filtered data.
			tabControl1.SelectedIndexChanged += (s, e) => {
				if (tabControl1.SelectedTab == tabPage2)
				{
					UpdateChart();
				}
			};
		}
		private void InitializeChartTab()
		{
			this.chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
			this.chart.Dock = DockStyle.Fill;
			// UpdateChart configures ChartAreas[0] and adds its series into this single area.
			this.chart.ChartAreas.Add(new System.Windows.Forms.DataVisualization.Charting.ChartArea("MainArea"));
			this.tabPage2.Controls.Add(this.chart);
		}

		private void SetupDataGridView()
		{
			// Only the columns added below appear. The F2 default shows doubles with two decimals,
			// so 12.3456 shows as 12.35 with the culture's separator; Date overrides it with its
			// own format.
			this.dataGridView1.AutoGenerateColumns = false;
			this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.dataGridView1.DefaultCellStyle.Format = "F2";
			this.dataGridView1.CellFormatting += DataGridView1_CellFormatting;
			this.dataGridView1.ColumnHeaderMouseClick += DataGridView1_ColumnHeaderMouseClick;

			// Добавляем колонки
			AddColumn("MemAddress", "Адрес", typeof(string));
			AddColumn("Date", "Дата и время", typeof(DateTime), "yyyy-MM-dd HH:mm:ss");
			AddColumn("PositiveBatVoltage", "+Напряжение (В)", typeof(double));
			AddColumn("NegativeBatVoltage", "-Напряжение (В)", typeof(double));
			AddColumn("TotalVotage", "Общее напряжение (В)", typeof(double));
			AddColumn("AmbientTemperature", "Темп. среды (°C)", typeof(double));
			AddColumn("BatTemperature1", "Темп. батареи 1 (°C)", typeof(double));
			AddColumn("BatTemperature2", "Темп. батареи 2 (°C)", typeof(double));
			AddColumn("BatCurrent", "Ток (А)", typeof(double));
			AddColumn("Status", "Статус", typeof(string));
			AddColumn("DeviceIdentifier", "ID устройства", typeof(uint));
			AddColumn("IsValid", "Валидность", typeof(bool));

			var contextMenu = new ContextMenuStrip();
			// The menu is rebuilt from columnMenuItems, sorted by caption, on every opening, so it
			// reflects the current check states. Each copy carries the original's Tag, and
			// ToggleColumnVisibility writes its state back to the original item.
			contextMenu.Opening += (s, e) =>
			{
				contextMenu.Items.Clear();
				foreach (var menuItem in columnMenuItems.Values.OrderBy(i => i.Text))
				{
					var newItem = new ToolStripMenuItem(
						menuItem.Text,
						null,
						ToggleColumnVisibility)
					{
						Checked = menuItem.Checked,
						CheckOnClick = true,
						Tag = menuItem.Tag
					};
					contextMenu.Items.Add(newItem);
				}
			};
			this.dataGridView1.ContextMenuStrip = contextMenu;
		}
		/// <summary>
		/// Sorts by replacing filteredLogs with a sorted copy instead of sorting in place. The next
		/// ApplyFilters rebuilds from originalLogs in load order, so the sort is lost after any
		/// filter change.
		/// </summary>
		private void DataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			try
			{
				if (this.filteredLogs == null || this.filteredLogs.Count == 0)
					return;

				string columnName = this.dataGridView1.Columns[e.ColumnIndex].DataPropertyName;
				if (string.IsNullOrEmpty(columnName))
					return;

				// Определяем направление сортировки
				bool ascending = dataGridView1.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending;

				// Сбрасываем предыдущую сортировку
				foreach (DataGridViewColumn col in this.dataGridView1.Columns)
				{
					// The direction was computed from the clicked column's glyph before this loop
					// clears every glyph. A first click sorts ascending, a second descending, and
					// a third ascending again.
					col.HeaderCell.SortGlyphDirection = SortOrder.None;
				}

				// Применяем сортировку к filteredLogs
				IOrderedEnumerable<MonLog> sortedLogs;
				if (ascending)
				{
					// Keys are boxed property values compared with the default comparer. An
					// unknown property name makes GetPropertyValue throw when ToList runs, and the
					// catch below shows it as a warning.
					sortedLogs = this.filteredLogs.OrderBy(x => GetPropertyValue(x, columnName));
				}
				else
				{
					sortedLogs = this.filteredLogs.OrderByDescending(x => GetPropertyValue(x, columnName));
				}

				// Обновляем источник данных
				this.filteredLogs = new BindingList<MonLog>(sortedLogs.ToList());
				// The grid now shows the sorted list, while originalLogs keeps its order.
				this.dataGridView1.DataSource = this.filteredLogs;

				// Устанавливаем направление сортировки в заголовке
				dataGridView1.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection =
					ascending ? SortOrder.Ascending : SortOrder.Descending;
			}
			catch (Exception ex)
			{
				MessageBox.Show("Ошибка сортировки: " + ex.Message, "Ошибка",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		// Вспомогательный метод для получения значения свойства с кэшированием
		private object GetPropertyValue(MonLog log, string propertyName)
		{
			// A PropertyInfo is cached only when it is found. The throw happens before the
			// assignment, so a missing name is looked up again, and throws again, on every call.
			PropertyInfo property;
			if (!this.propertyCache.TryGetValue(propertyName, out property))
			{
				property = typeof(MonLog).GetProperty(propertyName);
				this.propertyCache[propertyName] = property ?? throw new ArgumentException($"Свойство {propertyName} не найдено");
			}
			return property.GetValue(log);
		}
		private void DataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			// Header cells, which have index -1, are skipped.
			if (e.RowIndex < 0 || e.ColumnIndex < 0) return;

			try
			{
				MonLog log = (MonLog)dataGridView1.Rows[e.RowIndex].DataBoundItem;
				if (log == null) return;

				// Форматирование адреса памяти и ID устройства
				if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "MemAddress")
				{
					// The unbox needs the bound value to be a uint, and the result has eight
					// uppercase hex digits, so 6699 becomes "0x00001A2B". Any exception jumps to
					// the empty catch, which also skips the colouring below for that cell.
					uint addr = (uint)e.Value;
					e.Value = "0x" + addr.ToString("X8");
					e.FormattingApplied = true;
				}
				else if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "DeviceIdentifier")
				{
					uint deviceId = (uint)e.Value;
					e.Value = deviceId.ToString(); // Показываем как десятичное число
					e.FormattingApplied = true;
				}

				// Цветовое выделение критических записей
				if (log.CriticalState)
				{
					// Critical colouring takes precedence, so a record with both CriticalState and
					// Overload set is red, not orange. The bold font is built from the grid's font
					// on first use.
					e.CellStyle.BackColor = Color.Red;
					e.CellStyle.ForeColor = Color.White;
					e.CellStyle.Font = boldFont ?? (boldFont = new Font(dataGridView1.Font, FontStyle.Bold));
				}
				else if (log.Overload)
				{
					e.CellStyle.BackColor = Color.Orange;
					e.CellStyle.ForeColor = Color.Black;
				}
			}
			catch
			{
				// Игнорируем ошибки форматирования
			}
		}
		private void SetupMenu()
		{
			// This strip is added to the form and made MainMenuStrip, taking that role from the
			// designer's menuStrip1.
			var menuStrip = new MenuStrip();

			// Главное меню
			var fileMenu = new ToolStripMenuItem("Файл");
			var refreshItem = new ToolStripMenuItem("Обновить", null, (s, e) => {
				// LoadDeviceData resets filteredLogs to every record, so ApplyFilters must follow
				// to restore the current date and state filters.
				LoadDeviceData();
				ApplyFilters();
			});
			fileMenu.DropDownItems.Add(refreshItem);
			fileMenu.DropDownItems.Add(new ToolStripSeparator());
			fileMenu.DropDownItems.Add(new ToolStripMenuItem("Выход", null, (s, e) => Close()));
			fileMenu.DropDownItems.Add(new ToolStripMenuItem("Статистика", null, (s, e) => ShowStatistics()));

			// Объединенное меню фильтрации
			var filterMenu = new ToolStripMenuItem("Фильтр");
			filterMenu.DropDownItems.Add(new ToolStripMenuItem("Диапазон дат", null, DateRangeMenuItem_Click));

			// Подменю событий
			var eventsMenu = new ToolStripMenuItem("События");
			// The three event items start checked, so every record shows at start. The error-only
			// item starts unchecked.
			showNormalItem = new ToolStripMenuItem("Нормальные", null, FilterMenuItem_Click)
			{
				Checked = true,
				CheckOnClick = true
			};
			showOverloadItem = new ToolStripMenuItem("Перегрузка", null, FilterMenuItem_Click)
			{
				Checked = true,
				CheckOnClick = true
			};
			showCriticalItem = new ToolStripMenuItem("Критические", null, FilterMenuItem_Click)
			{
				Checked = true,
				CheckOnClick = true
			};
			showInvalidItem = new ToolStripMenuItem("Показать только ошибки", null, FilterMenuItem_Click)
			{
				Checked = false,
				CheckOnClick = true
			};
			eventsMenu.DropDownItems.AddRange(new ToolStripItem[] { showNormalItem, showOverloadItem, showCriticalItem, showInvalidItem });
			filterMenu.DropDownItems.Add(eventsMenu);

			// Подменю столбцов
			var columnsMenu = new ToolStripMenuItem("Столбцы");
			// The last argument is the default visibility. ResetColumnsVisibility restores exactly
			// these defaults.
			AddColumnMenuItem(columnsMenu, "Адрес", "MemAddress", false);
			AddColumnMenuItem(columnsMenu, "Дата и время", "Date", true);
			AddColumnMenuItem(columnsMenu, "+Напряжение", "PositiveBatVoltage", false);
			AddColumnMenuItem(columnsMenu, "-Напряжение", "NegativeBatVoltage", false);
			AddColumnMenuItem(columnsMenu, "Общее напряжение", "TotalVotage", true);
			AddColumnMenuItem(columnsMenu, "Темп. среды", "AmbientTemperature", true);
			AddColumnMenuItem(columnsMenu, "Темп. батареи 1", "BatTemperature1", true);
			AddColumnMenuItem(columnsMenu, "Темп. батареи 2", "BatTemperature2", true);
			AddColumnMenuItem(columnsMenu, "Ток", "BatCurrent", true);
			AddColumnMenuItem(columnsMenu, "Статус", "Status", true);
			AddColumnMenuItem(columnsMenu, "ID устройства", "DeviceIdentifier", true);
			AddColumnMenuItem(columnsMenu, "Валидность", "IsValid", false);
			filterMenu.DropDownItems.Add(columnsMenu);

			// Подменю параметров графика
			var chartMenu = new ToolStripMenuItem("Графики");
			// These defaults are also restored by the reset item: voltage, ambient temperature and
			// current on, battery temperatures off.
			AddChartMenuItem(chartMenu, "Общее напряжение", "TotalVotage", true);
			AddChartMenuItem(chartMenu, "Темп. среды", "AmbientTemperature", true);
			AddChartMenuItem(chartMenu, "Темп. батареи 1", "BatTemperature1", false);
			AddChartMenuItem(chartMenu, "Темп. батареи 2", "BatTemperature2", false);
			AddChartMenuItem(chartMenu, "Ток", "BatCurrent", true);
			filterMenu.DropDownItems.Add(chartMenu);

			// Сброс фильтров
			filterMenu.DropDownItems.Add(new ToolStripMenuItem("Сбросить фильтры", null, (s, e) => {
				// Сбрасываем фильтры
				currentStartDate = null;
				// Setting Checked from code does not raise Click, so FilterMenuItem_Click does not
				// run here, and ApplyFilters is called at the end instead.
				currentEndDate = null;
				showNormalItem.Checked = true;
				showOverloadItem.Checked = true;
				showCriticalItem.Checked = true;
				showInvalidItem.Checked = false;

				// Сбрасываем параметры столбцов
				ResetColumnsVisibility();

				// Сбрасываем выбранные параметры для построения
				if (chartMenuItems.ContainsKey("TotalVotage")) chartMenuItems["TotalVotage"].Checked = true;
				if (chartMenuItems.ContainsKey("BatCurrent")) chartMenuItems["BatCurrent"].Checked = true;
				if (chartMenuItems.ContainsKey("AmbientTemperature")) chartMenuItems["AmbientTemperature"].Checked = true;
				if (chartMenuItems.ContainsKey("BatTemperature1")) chartMenuItems["BatTemperature1"].Checked = false;
				if (chartMenuItems.ContainsKey("BatTemperature2")) chartMenuItems["BatTemperature2"].Checked = false;

				// ResetColumnsVisibility has already run ApplyFilters once, before the chart items
				// were reset. This second call redraws the chart with the restored parameter
				// choices when its tab is showing.
				ApplyFilters();
			}));

			menuStrip.Items.AddRange(new ToolStripItem[] { fileMenu, filterMenu });
			Controls.Add(menuStrip);
			MainMenuStrip = menuStrip;
		}
		// Сброс видимости столбцов
		private void ResetColumnsVisibility()
		{
			// Первый уровень
			columnMenuItems["MemAddress"].Checked = false;
			// The indexer throws for a missing key. Every key used here is registered by
			// SetupMenu, which therefore must run first.
			columnMenuItems["Date"].Checked = true;

			// Второй уровень (выключены)
			columnMenuItems["PositiveBatVoltage"].Checked = false;
			columnMenuItems["NegativeBatVoltage"].Checked = false;

			// Второй уровень (включены)
			columnMenuItems["TotalVotage"].Checked = true;
			columnMenuItems["AmbientTemperature"].Checked = true;
			columnMenuItems["BatTemperature1"].Checked = true;
			columnMenuItems["BatTemperature2"].Checked = true;
			columnMenuItems["BatCurrent"].Checked = true;
			columnMenuItems["Status"].Checked = true;
			columnMenuItems["DeviceIdentifier"].Checked = true;
			columnMenuItems["IsValid"].Checked = false;

			// Применяем изменения сразу
			LoadColumnSettings();
			ApplyFilters();
		}
		private void AddChartMenuItem(ToolStripMenuItem parent, string text, string paramName, bool isChecked)
		{
			// Tag holds the MonLog property name that UpdateChart binds as the Y value.
			var menuItem = new ToolStripMenuItem(text, null, ToggleChartParameter)
			{
				Checked = isChecked,
				CheckOnClick = true,
				Tag = paramName
			};
			chartMenuItems[paramName] = menuItem;
			parent.DropDownItems.Add(menuItem);
		}
		private void ToggleChartParameter(object sender, EventArgs e)
		{
			// A hidden chart is not redrawn here. The constructor's tab handler draws it with the
			// new selection when the tab is opened.
			if (tabControl1.SelectedTab == tabPage2) // Если вкладка графика активна
			{
				UpdateChart();
			}
		}
		/// <summary>
		/// Event filter items are created in SetupMenu and read by ApplyFilters, so ApplyFilters
		/// cannot run before SetupMenu.
		/// </summary>
		private ToolStripMenuItem showNormalItem;
		private ToolStripMenuItem showOverloadItem;
		private ToolStripMenuItem showCriticalItem;
		private ToolStripMenuItem showInvalidItem;

		private void AddColumnMenuItem(ToolStripMenuItem parent, string text, string columnName, bool isChecked)
		{
			var menuItem = new ToolStripMenuItem(
				text,
				null,
				ToggleColumnVisibility)
			{
				Checked = isChecked,
				CheckOnClick = true,
				Tag = columnName
			};

			// The column name is the key, so ToggleColumnVisibility and LoadColumnSettings find
			// the grid column through the item's Tag. A second item with the same name would
			// replace the first here.
			columnMenuItems[columnName] = menuItem;
			parent.DropDownItems.Add(menuItem);
		}


		/// <summary>
		/// Handles clicks from both the column submenu and the context-menu copies. For a submenu
		/// item the write-back targets the item itself and changes nothing. Items whose Tag names
		/// no grid column are ignored.
		/// </summary>
		private void ToggleColumnVisibility(object sender, EventArgs e)
		{
			if (sender is ToolStripMenuItem menuItem)
			{
				string columnName = menuItem.Tag as string;
				if (columnName != null && columns.TryGetValue(columnName, out var column))
				{
					column.Visible = menuItem.Checked;
					// A copy in the grid's context menu hands its state to the item it copies.
					columnMenuItems[columnName].Checked = menuItem.Checked;
				}
			}
		}

		/// <summary>
		/// Writes one "Name=True" or "Name=False" pair per grid column into
		/// columnVisibilitySettings, joined with semicolons.
		/// </summary>
		private void SaveColumnSettings()
		{
			try
			{
				var settings = new List<string>();
				foreach (var kvp in columns)
				{
					settings.Add($"{kvp.Key}={kvp.Value.Visible}");
				}
				columnVisibilitySettings = string.Join(";", settings);
			}
			catch
			{
				// Игнорируем ошибки
			}
		}

		/// <summary>
		/// Visibility comes from the menu check states, not from columnVisibilitySettings. Both
		/// SetupDataGridView and SetupMenu must have run, and each item needs its Tag set, as
		/// AddColumnMenuItem does.
		/// </summary>
		private void LoadColumnSettings()
		{
			foreach (var menuItem in columnMenuItems.Values)
			{
				if (columns.TryGetValue(menuItem.Tag.ToString(), out var column))
				{
					column.Visible = menuItem.Checked;
				}
			}
		}
		/// <summary>
		/// If the last of the three event categories is unchecked, Normal is checked again. For
		/// example, with only Critical left checked, unchecking it brings Normal back. The
		/// error-only item is left out of this rule because it bypasses these categories.
		/// </summary>
		private void FilterMenuItem_Click(object sender, EventArgs e)
		{
			// Гарантируем, что всегда выбрана хотя бы одна опция
			if (!showNormalItem.Checked && !showOverloadItem.Checked && !showCriticalItem.Checked)
			{
				showNormalItem.Checked = true;
			}

			ApplyFilters();
		}
		/// <summary>
		/// Starts from originalLogs every time data is loaded. Each call therefore replaces any
		/// earlier sort or date-only result with a list built from the current menu checks and date
		/// bounds.
		/// </summary>
		private void ApplyFilters()
		{
			try
			{
				if (this.originalLogs == null) return;
				this.dataGridView1.SuspendLayout();

				// Фильтр по валидности (приоритетный)
				if (showInvalidItem.Checked)
				{
					// Error-only mode ignores the event categories. It keeps only records with
					// IsValid false that fall inside the date bounds.
					var invalidLogs = this.originalLogs
						.Where(log => !log.IsValid
							&& (!currentStartDate.HasValue || log.Date >= currentStartDate.Value)
							&& (!currentEndDate.HasValue || log.Date <= currentEndDate.Value))
						.ToList();
					this.filteredLogs = new BindingList<MonLog>(invalidLogs);
				}
				else
				{
					// Основной фильтр по событиям
					var filteredLogs = this.originalLogs
						.Where(log =>
							(
							   (showNormalItem.Checked && !log.Overload && !log.CriticalState) ||
							   (showOverloadItem.Checked && log.Overload) ||
							   (showCriticalItem.Checked && log.CriticalState)
							) &&
							(!currentStartDate.HasValue || log.Date >= currentStartDate.Value) &&
							(!currentEndDate.HasValue || log.Date <= currentEndDate.Value))
						.ToList();
					// A record passes if any checked category matches, and Normal means neither
					// flag is set. So with only Overload checked, a record flagged both Overload
					// and CriticalState still passes. IsValid plays no part in this branch, and
					// the date bounds include both ends.
					this.filteredLogs = new BindingList<MonLog>(filteredLogs);
				}

				this.dataGridView1.DataSource = this.filteredLogs;
				// The chart follows the grid only while its tab is visible. Otherwise the tab
				// switch draws it later.
				if (tabControl1.SelectedTab == tabPage2)
				{
					UpdateChart();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show($"Ошибка фильтрации: {ex.Message}", "Ошибка",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
				this.dataGridView1.ResumeLayout();
			}
		}

		private void DateRangeMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				// Any result other than OK clears the date range and refilters, so cancelling
				// removes an existing range instead of keeping it.
				using (var dialog = new DateRangeDialog())
				{
					// Устанавливаем текущие значения фильтра, если они есть
					if (currentStartDate.HasValue)
						dialog.StartDate = currentStartDate.Value;

					if (currentEndDate.HasValue)
						dialog.EndDate = currentEndDate.Value;

					if (dialog.ShowDialog() == DialogResult.OK)
					{
						// The dates are stored before FilterByDateRange because its closing
						// ApplyFilters rebuilds the list from these fields.
						currentStartDate = dialog.StartDate;
						currentEndDate = dialog.EndDate;
						FilterByDateRange(dialog.StartDate, dialog.EndDate);
					}
					else
					{
						currentStartDate = null;
						currentEndDate = null;
						ApplyFilters();
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show($"Ошибка фильтрации по дате: {ex.Message}", "Ошибка",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// The date-only list bound here is replaced at once by ApplyFilters. That call applies the
		/// same inclusive bounds, read from currentStartDate and currentEndDate, together with the
		/// event filters.
		/// </summary>
		private void FilterByDateRange(DateTime startDate, DateTime endDate)
		{
			if (this.originalLogs == null) return;

			// Фильтруем данные
			var filteredLogs = this.originalLogs
				.Where(log => log.Date >= startDate && log.Date <= endDate)
				.ToList();

			this.filteredLogs = new BindingList<MonLog>(filteredLogs);

			// Обновляем отображение
			this.dataGridView1.DataSource = this.filteredLogs;

			// Применяем остальные фильтры
			ApplyFilters();
		}

		private void AddColumn(string propertyName, string headerText, Type type, string format = null)
		{
			// Builds a text box column bound through DataPropertyName, and only Date passes a
			// format. The column is then registered in columns under its property name for
			// visibility lookups.
			var column = new DataGridViewColumn
			{
				HeaderText = headerText,
				DataPropertyName = propertyName,
				CellTemplate = new DataGridViewTextBoxCell(),
				SortMode = DataGridViewColumnSortMode.Automatic
			};

			if (format != null)
			{
				column.DefaultCellStyle.Format = format;
			}

			this.dataGridView1.Columns.Add(column);
			this.columns[propertyName] = column;
		}

		private void LoadDeviceData()
		{
			try
			{
				this.dataGridView1.SuspendLayout();
				// Копируем данные для отображения
				List<MonLog> logs;
				// MonLog.DeviceData is shared, so it is read under MonLog.DataLock. Each record's
				// listed fields are copied into a new MonLog inside the lock, and the viewer works
				// only on those copies. A null list gives an empty view.
				lock (MonLog.DataLock)
				{
					logs = (MonLog.DeviceData ?? new List<MonLog>())
						.Select(x => new MonLog
						{
							MemAddress = x.MemAddress,
							Date = x.Date,
							PositiveBatVoltage = x.PositiveBatVoltage,
							NegativeBatVoltage = x.NegativeBatVoltage,
							AmbientTemperature = x.AmbientTemperature,
							BatTemperature1 = x.BatTemperature1,
							BatTemperature2 = x.BatTemperature2,
							BatCurrent = x.BatCurrent,
							DeviceStatus = x.DeviceStatus,
							DeviceIdentifier = x.DeviceIdentifier,
							IsValid = x.IsValid,
							CRC = x.CRC
						})
						.ToList();
				}
				this.originalLogs = new BindingList<MonLog>(logs);
				// filteredLogs wraps a separate list holding the same copied records, so replacing
				// or sorting it leaves originalLogs in load order.
				this.filteredLogs = new BindingList<MonLog>(logs.ToList());
				this.dataGridView1.DataSource = this.filteredLogs;
				// Column visibility is reapplied after rebinding.
				LoadColumnSettings();
			}
			catch (Exception ex)
			{
				MessageBox.Show($"Ошибка загрузки данных: {ex.Message}", "Ошибка",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				this.dataGridView1.ResumeLayout();
			}
		}
		private void UpdateChart()
		{
			try
			{
				// When the data is null or the tab is hidden, the method returns and the old
				// series stay in place.
				if (this.filteredLogs == null || tabControl1.SelectedTab != tabPage2)
					return;

				// Cleared first, so filters that match no record leave an empty chart.
				this.chart.Series.Clear();
				if (this.filteredLogs.Count == 0)
					return;

				// Points are ordered by time so each line runs chronologically along the date
				// axis.
				var sortedLogs = this.filteredLogs.OrderBy(x => x.Date).ToList();
				var axisXProp = "Date";

				// Цвета для параметров
				var paramColors = new Dictionary<string, Color>
				{
					{ "TotalVotage", Color.Blue },
					{ "BatCurrent", Color.Red },
					{ "AmbientTemperature", Color.Green },
					{ "BatTemperature1", Color.Orange },
					{ "BatTemperature2", Color.Purple }
				};

				if(chartMenuItems == null || chartMenuItems.Count == 0) return;
				// Добавляем выбранные параметры на график
				foreach (var param in chartMenuItems)
				{
					if (param.Value.Checked)
					{
						// The series name is the menu text with any unit suffix stripped, then the
						// unit appended, so "Ток" becomes "Ток (А)". The parameterUnits indexer
						// inside Replace throws for a key missing there, and the catch turns that
						// into a warning.
						string unit = parameterUnits.ContainsKey(param.Key) ?
							$" ({parameterUnits[param.Key]})" : "";

						// Keys containing "Temperature" go to the secondary Y axis on the right,
						// while voltage and current share the primary axis. A key without a colour
						// entry is drawn black.
						var series = new System.Windows.Forms.DataVisualization.Charting.Series(
							param.Value.Text.Replace($" ({parameterUnits[param.Key]})", "") + unit)
						{
							ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line,
							XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime,
							BorderWidth = 2,
							Color = paramColors.ContainsKey(param.Key) ? paramColors[param.Key] : Color.Black,
							YAxisType = param.Key.Contains("Temperature") ?
								System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary :
								System.Windows.Forms.DataVisualization.Charting.AxisType.Primary
						};

						// Привязываем данные
						series.Points.DataBind(sortedLogs, axisXProp, param.Key, "");

						// Добавляем параметр в серию
						this.chart.Series.Add(series);
					}
				}

				// Настройка осей
				if (this.chart.ChartAreas.Count > 0)
				{
					// Axis settings are reapplied on every redraw. The X labels show the date and
					// the time on two lines.
					var area = this.chart.ChartAreas[0];
					area.AxisX.LabelStyle.Format = "dd.MM.yyyy\nHH:mm";
					area.AxisX.Title = "Время";

					area.AxisY.Title = "Напряжение [В], Ток [А]";
					area.AxisY2.Enabled = System.Windows.Forms.DataVisualization.Charting.AxisEnabled.True;
					area.AxisY2.Title = "Температура [°C]";

					// Разрешаем отрицательные значения и настраиваем отображение
					area.AxisY.IsStartedFromZero = false;
					area.AxisY.Minimum = Double.NaN; // Автоматическое определение минимума
					area.AxisY.Maximum = Double.NaN; // Автоматическое определение максимума

					// Добавляем отступы для лучшего отображения данных
					area.AxisY.IsMarginVisible = true;

					// Форматируем значения на оси Y для единообразия
					area.AxisY.LabelStyle.Format = "F1";
				}

				// Добавляем легенду
				this.chart.Legends.Clear();
				// The legend is cleared and recreated on each redraw, so only one is present.
				this.chart.Legends.Add(new System.Windows.Forms.DataVisualization.Charting.Legend
				{
					Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom,
					Alignment = StringAlignment.Center
				});

			}
			catch (Exception ex)
			{
				MessageBox.Show($"Ошибка при обновлении графика: {ex.Message}", "Ошибка",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		private void ShowStatistics()
		{
			// Statistics use originalLogs, so they cover every loaded record regardless of the
			// grid's filters and sort.
			if (this.originalLogs == null || this.originalLogs.Count == 0)
			{
				MessageBox.Show("Нет данных для отображения статистики", "Статистика",
					MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			var logs = this.originalLogs.OrderBy(x => x.Date).ToList();
			int totalCount = logs.Count;
			// The overload and critical counts skip ClockError records, while the error count
			// includes them.
			int overloadCount = logs.Count(x => x.Overload && !x.ClockError);
			int criticalCount = logs.Count(x => x.CriticalState && !x.ClockError);
			int invalidCount = logs.Count(x => !x.IsValid);
			int clockErrors = logs.Count(x => x.ClockError);
			// Stays MinValue if no record is both valid and free of clock errors, and then prints
			// as 01.01.0001 00:00:00.
			DateTime lastRecord = DateTime.MinValue;

			var lastValidLog = logs.LastOrDefault(x => x.IsValid && !x.ClockError);
			if (lastValidLog != null)
			{
				lastRecord = lastValidLog.Date;
			}
			// Расчет времени работы
			var validLogs = logs.Where(x => !x.ClockError).ToList();
			TimeSpan normalTime = TimeSpan.Zero;
			TimeSpan overloadTime = TimeSpan.Zero;
			TimeSpan criticalTime = TimeSpan.Zero;

			if (validLogs.Count > 1)
			{
				// Each gap between consecutive records is credited to the state of the earlier
				// record, with critical checked before overload. For example, normal at 10:00,
				// overload at 10:30 and normal at 11:00 give 30 minutes normal and 30 overload;
				// the last record adds nothing.
				for (int i = 0; i < validLogs.Count - 1; i++)
				{
					var current = validLogs[i];
					var next = validLogs[i + 1];
					var duration = next.Date - current.Date;

					if (current.CriticalState)
						criticalTime += duration;
					else if (current.Overload)
						overloadTime += duration;
					else
						normalTime += duration;
				}
			}

			var stats = new StringBuilder();
			stats.AppendLine($"Всего записей: {totalCount}");
			stats.AppendLine($"Из них с ошибкой часов: {clockErrors}");
			stats.AppendLine($"Записей о перегрузке: {overloadCount}");
			stats.AppendLine($"Записей о критическом состоянии: {criticalCount}");
			stats.AppendLine($"Записей с ошибкой: {invalidCount}");
			stats.AppendLine($"Последняя запись: {lastRecord:dd.MM.yyyy HH:mm:ss}");
			stats.AppendLine();
			stats.AppendLine("Время работы:");
			// Hours are counted in full, so 26 hours show as 26:00:00.
			stats.AppendLine($"- Нормальное состояние: {(int)normalTime.TotalHours:00}:{normalTime:mm\\:ss}");
			stats.AppendLine($"- Режим перегрузки: {(int)overloadTime.TotalHours:00}:{overloadTime:mm\\:ss}");
			stats.AppendLine($"- Критическое состояние: {(int)criticalTime.TotalHours:00}:{criticalTime:mm\\:ss}");

			MessageBox.Show(stats.ToString(), "Статистика",
				MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		protected override void Dispose(bool disposing)
		{
			// Designer components are released only when disposing; the base form then disposes
			// its controls.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		
		/// <summary>
		/// Lays out a tab control that fills the form: the data tab holds the grid, and the chart
		/// tab stays empty until InitializeChartTab adds the chart. menuStrip1 becomes
		/// MainMenuStrip here but is not added to Controls, and SetupMenu later sets its own strip.
		/// </summary>
		private void InitializeComponent(){
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MonLogViewer));
				this.menuStrip1 = new System.Windows.Forms.MenuStrip();
				this.tabControl1 = new System.Windows.Forms.TabControl();
				this.tabPage1 = new System.Windows.Forms.TabPage();
				this.dataGridView1 = new System.Windows.Forms.DataGridView();
				this.tabPage2 = new System.Windows.Forms.TabPage();
				this.tabControl1.SuspendLayout();
				this.tabPage1.SuspendLayout();
				((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
				this.SuspendLayout();
				// 
				// menuStrip1
				// 
				this.menuStrip1.Location = new System.Drawing.Point(0, 0);
				this.menuStrip1.Name = "menuStrip1";
				this.menuStrip1.Size = new System.Drawing.Size(800, 24);
				this.menuStrip1.TabIndex = 1;
				this.menuStrip1.Text = "menuStrip1";
				// 
				// tabControl1
				// 
				this.tabControl1.Controls.Add(this.tabPage1);
				this.tabControl1.Controls.Add(this.tabPage2);
				this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
				this.tabControl1.Location = new System.Drawing.Point(0, 0);
				this.tabControl1.Name = "tabControl1";
				this.tabControl1.Padding = new System.Drawing.Point(10, 10);
				this.tabControl1.SelectedIndex = 0;
				this.tabControl1.Size = new System.Drawing.Size(800, 450);
				this.tabControl1.TabIndex = 0;
				// 
				// tabPage1
				// 
				this.tabPage1.Controls.Add(this.dataGridView1);
				this.tabPage1.Location = new System.Drawing.Point(4, 36);
				this.tabPage1.Name = "tabPage1";
				this.tabPage1.Padding = new System.Windows.Forms.Padding(5);
				this.tabPage1.Size = new System.Drawing.Size(792, 410);
				this.tabPage1.TabIndex = 0;
				this.tabPage1.Text = "Данные";
				// 
				// dataGridView1
				// 
				this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
				this.dataGridView1.Location = new System.Drawing.Point(5, 5);
				this.dataGridView1.Name = "dataGridView1";
				this.dataGridView1.Size = new System.Drawing.Size(782, 400);
				this.dataGridView1.TabIndex = 0;
				// 
				// tabPage2
				// 
				this.tabPage2.Location = new System.Drawing.Point(4, 36);
				this.tabPage2.Name = "tabPage2";
				this.tabPage2.Padding = new System.Windows.Forms.Padding(5);
				this.tabPage2.Size = new System.Drawing.Size(792, 386);
				this.tabPage2.TabIndex = 1;
				this.tabPage2.Text = "Графики";
				// 
				// MonLogViewer
				// 
				this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
				this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
				this.ClientSize = new System.Drawing.Size(800, 450);
				this.Controls.Add(this.tabControl1);
				this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
				this.MainMenuStrip = this.menuStrip1;
				this.Name = "MonLogViewer";
				this.Text = "Просмотр логов";
				this.tabControl1.ResumeLayout(false);
				this.tabPage1.ResumeLayout(false);
				((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
				this.ResumeLayout(false);

			}

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuStrip menuStrip1;
		/// <summary>
		/// The constructor attaches a handler to this control that draws the chart whenever
		/// tabPage2 becomes selected.
		/// </summary>
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.DataGridView dataGridView1;
		private System.Windows.Forms.TabPage tabPage2;
	}
}
