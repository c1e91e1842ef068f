/*
 * Keeps the Modbus register parameters of one device and derives everything else from that list.
 * Display methods turn the list into localized DataTables: a definition table for the log and a
 * value table for the window. The window table clears each shown parameter's IsChanged mark, and
 * the two DataIsChanged properties read that mark. Write-side methods range-check and store a
 * setpoint, and they clear pending writes held in WriteFlag. Poll-planning methods list the
 * distinct function codes, find the lowest matching flagged address for a code, and count the
 * consecutive addresses from a start, which together describe a block of registers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO.Ports;
using System.Linq;

namespace Конфигуратор_FB
{
    class ModbusDevice
    {
        /// <summary>
        /// Single store that every method filters. Lookups by address take the first match in list
        /// order, and nothing here keeps addresses unique.
        /// </summary>
        public List<MODBUSParameter> ModbusParameters = new List<MODBUSParameter>();

        /// <summary>
        /// Получение таблицы для отображения в журнале
        /// </summary>
        public DataTable GetParamTable()
        {
            // Formats a function code as hex without padding, so 6 becomes "0x6" and 16 becomes
            // "0x10". MODBUSFunctions.Null gives a not-available mark instead, in Russian when
            // Russian is selected and in English for every other language, Spanish included.
            string WriteFunctionText(byte wr)
            {
                if (wr != MODBUSFunctions.Null) return "0x" + wr.ToString("X");
                else return Connection.Selectlanguage == languages.RU ? "н/д" : "n/a";
            }

            DataTable _table = new DataTable();

            // Column order here must match the nine values set in each row's ItemArray below. A
            // language that is neither Russian nor Spanish gets the English headers.
            if (Connection.Selectlanguage == languages.RU)
            {
                _table.TableName = "Таблица параметров";
                _table.Columns.Add("Адрес", typeof(string));
                _table.Columns.Add("Чтение", typeof(string));
                _table.Columns.Add("Запись", typeof(string));
                _table.Columns.Add("Пер. опр.", typeof(string));
                _table.Columns.Add("Минимум", typeof(string));
                _table.Columns.Add("Максимум", typeof(string));
                _table.Columns.Add("Множитель", typeof(string));
                _table.Columns.Add("Ед. изм.", typeof(string));
                _table.Columns.Add("Описание", typeof(string));
            }
            else if (Connection.Selectlanguage == languages.SPA)
            {
                _table.TableName = "Tabla de parámetros";
                _table.Columns.Add("Dirección", typeof(string));
                _table.Columns.Add("Leer", typeof(string));
                _table.Columns.Add("Escribir", typeof(string));
                _table.Columns.Add("Período de actualización", typeof(string));
                _table.Columns.Add("Mínimo", typeof(string));
                _table.Columns.Add("Máximo", typeof(string));
                _table.Columns.Add("Multiplicador", typeof(string));
                _table.Columns.Add("Unidad", typeof(string));
                _table.Columns.Add("Descripción", typeof(string));
            }
            else
            {
                _table.TableName = "Parameter table";
                _table.Columns.Add("Address", typeof(string));
                _table.Columns.Add("Read", typeof(string));
                _table.Columns.Add("Write", typeof(string));
                _table.Columns.Add("Update period", typeof(string));
                _table.Columns.Add("Minimum", typeof(string));
                _table.Columns.Add("Maximum", typeof(string));
                _table.Columns.Add("Multiplier", typeof(string));
                _table.Columns.Add("Unit", typeof(string));
                _table.Columns.Add("Description", typeof(string));
            }

            foreach (MODBUSParameter p in ModbusParameters)
            {
                // Hidden parameters are listed only when Connection.DM is set.
                if (Connection.DM || !p.Hidden)
                {
                    DataRow _row = _table.NewRow();

                    // Description fallback: Spanish takes DescriptionSPA when present, otherwise
                    // the next test takes DescriptionEN if present, and the last branch uses the
                    // Russian Description and Unit. Both non-Russian branches show UnitEN.
                    if (Connection.Selectlanguage == languages.SPA && p.DescriptionSPA != null)
                    {
                        _row.ItemArray = new object[] { "0x" + p.Adress.ToString("X"), 
                                                    "0x" + p.ReadFunction.ToString("X"),
                                                    WriteFunctionText(p.WriteFunction), 
                                                    p.RequestPeriod.ToString(), 
                                                    p.RMinimum.ToString(),
                                                    p.RMaximum.ToString(), 
                                                    p.ValueMull.ToString(),
                                                    p.UnitEN,
                                                    p.DescriptionSPA};
                    }
                    else if (Connection.Selectlanguage != languages.RU && p.DescriptionEN != null)
                    {
                        _row.ItemArray = new object[] { "0x" + p.Adress.ToString("X"),
                                                    "0x" + p.ReadFunction.ToString("X"),
                                                    WriteFunctionText(p.WriteFunction),
                                                    p.RequestPeriod.ToString(),
                                                    p.RMinimum.ToString(),
                                                    p.RMaximum.ToString(),
                                                    p.ValueMull.ToString(),
                                                    p.UnitEN,
                                                    p.DescriptionEN};
                    }
                    else
                    {
                        _row.ItemArray = new object[] { "0x" + p.Adress.ToString("X"),
                                                    "0x" + p.ReadFunction.ToString("X"),
                                                    WriteFunctionText(p.WriteFunction),
                                                    p.RequestPeriod.ToString(),
                                                    p.RMinimum.ToString(),
                                                    p.RMaximum.ToString(),
                                                    p.ValueMull.ToString(),
                                                    p.Unit,
                                                    p.Description};
                    }
                    _table.Rows.Add(_row);
                }
            }

            return _table;
        }

        /// <summary>
        /// Очистка флага записи
        /// </summary>
        public void ClearWriteFlag(ushort RegAddress)
        {
            // GetWriteParam builds a new filtered list on each call, yet both statements reach the
            // same parameter object. First throws when no register-writing parameter has this
            // address.
            GetWriteParam().Where(a => a.Adress == RegAddress).First().WriteFlag = false;
            GetWriteParam().Where(a => a.Adress == RegAddress).First().LastRespone = new DateTime(1970, 1, 1);
        }

        /// <summary>
        /// True when any parameter with a write function has IsChanged set. GetDataTable(true)
        /// clears that mark for each row it shows, and ClearAllWriteFlag sets it again.
        /// </summary>
        public bool WriteDataIsChanged
        {
            get
            {
                if (ModbusParameters.Where(f => f.WriteFunction != MODBUSFunctions.Null).Where(p => p.IsChanged).Any()) return true;
                return false;
            }
        }
        /// <summary>
        /// Counterpart for read-only parameters, those whose WriteFunction is Null, whose marks
        /// GetDataTable(false) clears.
        /// </summary>
        public bool ReadDataIsChanged
        {
            get
            {
                if (ModbusParameters.Where(f => f.WriteFunction == MODBUSFunctions.Null).Where(p => p.IsChanged).Any()) return true;
                return false;
            }
        }

        /// <summary>
        /// Очистка флагов записи
        /// </summary>
        public void ClearAllWriteFlag()
        {
            // Each pending write is dropped and its parameter marked changed, so the affected rows
            // count as changed for the two DataIsChanged properties until the next table build.
            foreach (MODBUSParameter p in ModbusParameters.Where(p => p.WriteFlag).ToList())
            {
                p.WriteFlag = false;
                p.IsChanged = true;
            }
        }

        /// <summary>
        /// Получение таблицы для отображения в окне 
        /// </summary>
        public DataTable GetDataTable(bool WriteFeatures = false)
        {
            DataTable _table = new DataTable();
            List<MODBUSParameter> mlist = ModbusParameters;
            // The two modes never overlap. False keeps the read-only parameters, and true keeps
            // the writable ones and adds the setpoint, minimum and maximum columns.
            if (!WriteFeatures) mlist = mlist.Where(f => f.WriteFunction == MODBUSFunctions.Null).ToList();
            else mlist = mlist.Where(f => f.WriteFunction != MODBUSFunctions.Null).ToList();




            // Any language other than Russian or Spanish gives English.
            if (Connection.Selectlanguage == languages.RU)
            {
                _table.TableName = "Параметры";
                _table.Columns.Add("Адрес", typeof(string));
                _table.Columns.Add("Описание", typeof(string));
                _table.Columns.Add("Значение", typeof(string));
                _table.Columns.Add("Ед. изм.", typeof(string));
                if (WriteFeatures)
                {
                    _table.Columns.Add("Уставка", typeof(string));
                    _table.Columns.Add("Мин.", typeof(string));
                    _table.Columns.Add("Макс.", typeof(string));
                }
            }
            else if (Connection.Selectlanguage == languages.SPA)
            {
                _table.TableName = "Parámetros";
                _table.Columns.Add("Dirección", typeof(string));
                _table.Columns.Add("Descripción", typeof(string));
                _table.Columns.Add("Valor", typeof(string));
                _table.Columns.Add("Unidad", typeof(string));
                if (WriteFeatures)
                {
                    _table.Columns.Add("Configuración", typeof(string));
                    _table.Columns.Add("Mín.", typeof(string));
                    _table.Columns.Add("Máx.", typeof(string));
                }
            }
            else
            {
                _table.TableName = "Parameters";
                _table.Columns.Add("Address", typeof(string));
                _table.Columns.Add("Description", typeof(string));
                _table.Columns.Add("Value", typeof(string));
                _table.Columns.Add("Unit", typeof(string));
                if (WriteFeatures)
                {
                    _table.Columns.Add("Setting", typeof(string));
                    _table.Columns.Add("Min.", typeof(string));
                    _table.Columns.Add("Max.", typeof(string));
                }
            }

            foreach (MODBUSParameter p in mlist)
            {
                if (Connection.DM || !p.Hidden)
                {
                    DataRow _row = _table.NewRow();

                    // Rows must match the columns: four values for the read table, seven when
                    // WriteFeatures adds the setpoint columns. The description and unit fallback
                    // is the same as in GetParamTable.
                    if (!WriteFeatures)
                    {
                        if (Connection.Selectlanguage == languages.SPA && p.DescriptionSPA != null)
                        {
                            _row.ItemArray = new object[] { "0x" + p.Adress.ToString("X"), p.DescriptionSPA, p.ValueDetermination, p.UnitEN };
                        }
                        else if (Connection.Selectlanguage != languages.RU && p.DescriptionEN != null)
                        {
                            _row.ItemArray = new object[] { "0x" + p.Adress.ToString("X"), p.DescriptionEN, p.ValueDetermination, p.UnitEN };
                        }
                        else
                        {
                            _row.ItemArray = new object[] { "0x" + p.Adress.ToString("X"), p.Description, p.ValueDetermination, p.Unit };
                        }

                    }
                    else
                    {
                        if (Connection.Selectlanguage == languages.SPA && p.DescriptionSPA != null)
                        {
                            _row.ItemArray = new object[] { "0x" + p.Adress.ToString("X"), p.DescriptionSPA, p.ValueDetermination, p.UnitEN, p.WriteValue, p.RMinimum.ToString(), p.RMaximum.ToString() };
                        }
                        else if (Connection.Selectlanguage != languages.RU && p.DescriptionEN != null)
                        {
                            _row.ItemArray = new object[] { "0x" + p.Adress.ToString("X"), p.DescriptionEN, p.ValueDetermination, p.UnitEN, p.WriteValue, p.RMinimum.ToString(), p.RMaximum.ToString() };
                        }
                        else
                        {
                            _row.ItemArray = new object[] { "0x" + p.Adress.ToString("X"), p.Description, p.ValueDetermination, p.Unit, p.WriteValue, p.RMinimum.ToString(), p.RMaximum.ToString() };
                        }
                    }
                    // Clearing IsChanged here is what makes WriteDataIsChanged and
                    // ReadDataIsChanged false again once a row has been rendered.
                    p.IsChanged = false;
                    _table.Rows.Add(_row);
                }
            }
            return _table;
        }

        /// <summary>
        /// Установка записываемого значения 
        /// </summary>
        public void SetWriteValue(string StringRegAddress, string StringWValue)
        {
            ushort ADDR = 0;
            double Value = 0;


            // The address is first read as a decimal integer, with sign and surrounding spaces
            // allowed. A failure is turned into an exception so the catch below retries it as hex.
            try
            {
                if (!ushort.TryParse(StringRegAddress, NumberStyles.Integer, null, out ADDR))
                    throw new Exception();
            }
            catch
            {
                try
                {
                    // The hex retry drops the first two characters, so "0x1A" becomes "1A" and
                    // gives 26. A null string or one shorter than two characters also throws here
                    // and ends in the address error. "10" is read as decimal 10, never as hex.
                    if (!ushort.TryParse(StringRegAddress.Substring(2), NumberStyles.HexNumber, null, out ADDR))
                        throw new Exception();
                }
                catch
                {
                    throw new Exception("Не удается декодировать адрес");
                }
            }

            // No format provider is given, so the current culture's number format applies and the
            // decimal separator follows the system settings.
            if (!double.TryParse(StringWValue, NumberStyles.Float, null, out Value))
                throw new Exception("Неверное значение");

            SetWriteValue(ADDR, Value);
        }

        /// <summary>
        /// Установка записываемого значения 
        /// </summary>
        public void SetWriteValue(ushort RegAddress, double WValue)
        {
            // Bounds are inclusive: with RMinimum 0 and RMaximum 100, both 0 and 100 pass and
            // 100.5 throws. Only ForceSingleRegister and ForceMultipleRegisters parameters are
            // searched, and First throws if none has this address.
            if (GetWriteParam().Where(a => a.Adress == RegAddress).First().RMaximum < WValue)
                throw new Exception("Значение должно находится в диапазоне минимум-максмимум");
            if (GetWriteParam().Where(a => a.Adress == RegAddress).First().RMinimum > WValue)
                throw new Exception("Значение должно находится в диапазоне минимум-максмимум");

            GetWriteParam().Where(a => a.Adress == RegAddress).First().Value = WValue;
        }

        /// <summary>
        /// Обработка ответа read функции(без инверсии)
        /// </summary>
        public void SetReadData(byte RComand, ushort RegAddress, int Reg)
        {
            // Single requires exactly one parameter with this address and read function code, and
            // throws on none or on duplicates. The raw register value goes to that parameter's
            // SetData.
            ModbusParameters.Where(a => a.Adress == RegAddress).Where(f => f.ReadFunction == RComand).Single().SetData(Reg);
        }

        /// <summary>
        /// Обработка ответа read функции
        /// </summary>
        public void SetReadData(byte RComand, ushort RegAddress, byte RegH, byte RegL)
        {
            // Same lookup, passing the register's high and low bytes separately.
            ModbusParameters.Where(a => a.Adress == RegAddress).Where(f => f.ReadFunction == RComand).Single().SetData(RegH, RegL);
        }

        /// <summary>
        /// Получение кманд на считывание 
        /// </summary>
        public List<byte> GetNumOfReadFeatures()
        {

            // Distinct read function codes across all parameters, hidden ones included, in order
            // of first appearance. Grouping by the code and selecting each key acts as a distinct.
            return ModbusParameters.ConvertAll(a => a.ReadFunction).GroupBy(x => x, x => x).Select(g => g.Key).ToList();
        }

        /// <summary>
        /// Получение команд записи
        /// </summary>
        public List<byte> GetNumOfWriteFeatures(bool NeedWrite = false)
        {
            // Distinct write codes, leaving out MODBUSFunctions.Null. With NeedWrite, only codes
            // that have at least one parameter with WriteFlag pending.
            if (!NeedWrite)
                return ModbusParameters.Where(x => x.WriteFunction != MODBUSFunctions.Null)
                                    .ToList().ConvertAll(a => a.WriteFunction).GroupBy(x => x, x => x).Select(g => g.Key).ToList();
            else
                return ModbusParameters.Where(x => x.WriteFunction != MODBUSFunctions.Null).Where(w=>w.WriteFlag)
                                    .ToList().ConvertAll(a => a.WriteFunction).GroupBy(x => x, x => x).Select(g => g.Key).ToList();
        }

        /// <summary>
        /// Returns the lowest address at or above StartAddress among single-register parameters
        /// (DataArrayLength at most 1) whose read or write function equals RComand. It optionally
        /// keeps only ReadFlag or WriteFlag parameters, and with both flags true both must hold.
        /// Example: matching addresses 0x10 and 0x12 with StartAddress 0x11 give 0x12.
        /// </summary>
        public ushort GetFirstAddress(byte RComand, ushort StartAddress = 0, bool NeedRead = true, bool NeedWrite = false)
        {
            var list = ModbusParameters.Where(l => l.DataArrayLength <= 1);

            if (NeedRead) list = list.Where(r => r.ReadFlag);
            if (NeedWrite) list = list.Where(r => r.WriteFlag);

            try
            {
                return list.Where(c => c.ReadFunction == RComand | c.WriteFunction == RComand).Where(a => a.Adress >= StartAddress).OrderBy(a => a.Adress).First().Adress;
            }
            catch
            {
                // When nothing matches, First throws and ushort.MaxValue is returned to mean no
                // address was found.
                return ushort.MaxValue;
            }
        }

        /// <summary>
        /// Получение количества регистров для группировки запросов
        /// </summary>
        public ushort GetSequence(ushort StartAddress, byte RComand, bool NeedWrite = false)
        {
            // Counts consecutive addresses from StartAddress that have a parameter using RComand
            // for reading or writing, stopping at the first gap. With NeedWrite, each one must
            // also have WriteFlag. Example: parameters at 0x10, 0x11 and 0x13 with StartAddress
            // 0x10 give 2. A start with no match gives 0. DataArrayLength and ReadFlag are not
            // checked here, unlike in GetFirstAddress.
            ushort sum = 0;
            // The bound keeps i below 65535, so address 65535 is never counted and the sum stays
            // within ushort.
            for (int i = StartAddress; i < ushort.MaxValue; i++)
            {
                if (NeedWrite && !ModbusParameters.Where(p => p.ReadFunction == RComand | p.WriteFunction == RComand).Where(w => w.WriteFlag).Where(a => a.Adress == i).Any()) return sum;
                if (!NeedWrite && !ModbusParameters.Where(p => p.ReadFunction == RComand | p.WriteFunction == RComand).Where(a => a.Adress == i).Any()) return sum;

                sum++;
                // For a function that is not a multiple operation, the run ends after one
                // register.
                if (!MODBUSFunctions.MultipleOperation(RComand)) return sum;
            }
            return sum;
        }


        public List<MODBUSParameter> GetReadParam()
        {
            // Only parameters read with ReadInputRegisters are returned; other read codes are left
            // out.
            return ModbusParameters.Where(p => p.ReadFunction == MODBUSFunctions.ReadInputRegisters).ToList();
        }

        public List<MODBUSParameter> GetWriteParam()
        {
            // Register writes only, single or multiple. ClearWriteFlag and both SetWriteValue
            // overloads look parameters up through this list, so a parameter with any other write
            // function is not found by them.
            return ModbusParameters.Where(p => p.WriteFunction == MODBUSFunctions.ForceMultipleRegisters ||
                                                p.WriteFunction == MODBUSFunctions.ForceSingleRegister).ToList();
        }
    }
}
