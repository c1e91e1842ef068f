/*
 * Describes one device value polled over Modbus and converts between raw register integers and
 * scaled display values. Incoming register bytes go through SetData into ReadData, which stamps
 * LastRespone. ReadFlag and IsActual compare that stamp with RequestPeriod to decide when to poll
 * again and when the value has gone stale. Reading Value passes ReadData through RecalcValue,
 * while assigning Value stores a raw WriteData via RegValue and raises WriteFlag for writable
 * parameters. ValueDetermination builds the display text, decoding status fields from the
 * DataDetermination list.
 */
using System;
using System.Collections.Generic;

namespace Конфигуратор_FB
{
    class MODBUSParameter
    {
        /// <summary>
        /// Holds the raw integer from the last read, signed or unsigned according to Significant.
        /// Every display and status property derives from it.
        /// </summary>
        int ReadData;
        /// <summary>
        /// Holds the raw integer waiting to be written, produced by RegValue in the Value setter.
        /// </summary>
        int WriteData;
        /// <summary>
        /// Scale factor from raw register units to displayed units. A value of 0 shows raw values
        /// in hexadecimal, and 0 or 1 enables status decoding.
        /// </summary>
        public decimal ValueMull = 1;
        public ushort Adress;
        public Byte ReadFunction; // чтения
        public Byte WriteFunction; // записи
        /// <summary>
        /// Polling interval in seconds. ReadFlag uses it directly, while IsActual allows ten times
        /// this interval before a value counts as stale.
        /// </summary>
        public UInt32 RequestPeriod;
        /// <summary>
        /// SetData and the Value setter raise this flag; nothing in this class lowers it.
        /// </summary>
        public bool IsChanged = true;
        public string Description;
        public string DescriptionEN;// Английский
        public string DescriptionSPA;// Испанский
        public string Unit;
        public string UnitEN;//Английский

        /// <summary>
        /// Limits are stored in raw register units, converted by RegValue from the scaled arguments
        /// passed to the constructors.
        /// </summary>
        public int Minimum;
        public int Maximum;

        public List<Determination> DataDetermination = new List<Determination>();

        public UInt32 DataArrayLength = 1;
        public List<DataArrayItem> DataArray = new List<DataArrayItem>();

        public DateTime LastRespone;
        public bool WriteFlag = false;
        public bool Hidden; // Если TRUE то параметр  скрыт
        public UInt16 Pagelength;
        public UInt16 PageAdress;
        public uint CurrentRAAddress = 0; 
        public PHandler PacketHandler;

        /// <summary>
        /// A handler receives response bytes, an ignore-errors flag and the address that was read,
        /// and returns a UInt32.
        /// </summary>
        public delegate UInt32 PHandler(List<Byte> Data, Boolean IgnoringErrors, UInt32 ReadAddress);

        //Конструктор для читаемых параметров буфферов
        public MODBUSParameter(byte ReadFunction, byte PageWriteFunction, ushort Adress, UInt16 PageAdress, uint DataArrayLength, UInt16 Pagelength, PHandler packetHandler=null)
        {

            // Buffer parameters are hidden and polled every 10 seconds, and they keep ValueMull 1
            // and zero limits from the field defaults. The 1970 LastRespone makes ReadFlag true on
            // the first check.
            this.Pagelength = Pagelength;
            this.Adress = Adress;
            this.PageAdress = PageAdress;
            this.ReadFunction = ReadFunction;
            this.WriteFunction = PageWriteFunction;

            this.DataArrayLength = DataArrayLength;

            this.RequestPeriod = 10;
            this.LastRespone = new DateTime(1970, 1, 1);
            this.Description = "Буфер памяти";
            this.Hidden = true;
            this.PacketHandler = packetHandler;
        }


        public string ValueDetermination
        {
            get
            {
                // Stale values show a placeholder: the Russian text when Russian is selected, and
                // n/a otherwise.
                if (!IsActual)
                    if (Connection.Selectlanguage == languages.RU)
                        return "н/д";
                    else return "n/a";

                string Value = "";
                // With ValueMull 0, Value equals ReadData, so this prints the raw register in hex;
                // for example, 26 gives 0x1A.
                if (ValueMull == 0)
                    Value = "0x" + ((int)this.Value).ToString("X");
                else Value = this.Value.ToString();

                // Status text is built only for unscaled values, where ValueMull is 0 or 1.
                if (ValueMull == 0 || ValueMull == 1)
                    if (DataDetermination != null && DataDetermination.Count > 0)
                    {
                        try
                        {
                            string Output = "";

                            foreach (Determination Det in DataDetermination)
                            {
                                // Example: ReadData 5 with Determination("A", 0) and
                                // Determination("B", 2) matches both masks (1 and 4), so Output
                                // becomes "A;B;" and the result is "5 - A;B".
                                int Regvalue = ReadData & (int)Det.Mask;

                                // A status of "null" marks an entry whose masked value is printed
                                // as a number instead of text.
                                if (Det.Value == Regvalue && Det.Status != "null")
                                {
                                    Output += Det.Status;
                                    // Whole-register entries end with a space and single-field
                                    // entries end with a semicolon; the last separator is cut off
                                    // below.
                                    if (Det.Mask != UInt32.MaxValue)
                                        Output += ";";
                                    else Output += " ";
                                }
                                else
                                    if (Det.Status == "null")
                                    Output += Regvalue.ToString() + ";";
                            }

                            // When no entry added anything, Output is empty and Substring throws,
                            // so the catch returns the bare value.
                            Output = Output.Substring(0, Output.Length - 1);

                            return (Value + " - " + Output);
                        }
                        catch
                        {
                            return Value;
                        }
                    }
                return Value;
            }
        }
        public bool IsActual
        {
            get
            {
                // Example: with RequestPeriod 1, a value stays actual for 10 seconds after the
                // last response. The 1970 starting stamp keeps it stale until the first SetData.
                return (!(LastRespone + TimeSpan.FromSeconds((RequestPeriod * 10)) < DateTime.Now));
            }
        }

        public bool RangeCheck
        {
            get
            {
                // Returns true when the raw span is larger than 0xffff, more than one 16-bit
                // register can hold.
                if (Maximum - Minimum > 0xffff)
                    return true;
                else return false;
            }
        }

        public bool Significant
        {
            get
            {
                // A negative limit makes SetData read register pairs as signed.
                if (Minimum < 0 || Maximum < 0)
                    return true;
                else return false;
            }
        }

        public static UInt16 ConvertToUInt16(Byte RegH, Byte RegL)
        {
            // Joins the high and low bytes big-endian, so 0x12 and 0x34 give 0x1234.
            return (UInt16)((System.Convert.ToInt16(RegH) << 8) + System.Convert.ToUInt16(RegL));
        }

        public static Int16 ConvertToInt16(Byte RegH, Byte RegL)
        {
            // Casts the same bits to Int16, so 0xFF and 0xFE give -2 where the unsigned version
            // gives 65534.
            return (Int16)((System.Convert.ToInt16(RegH) << 8) + System.Convert.ToUInt16(RegL));
        }

        public void SetData(int Reg)
        {
            // A refresh after the value went stale counts as a change even when the number is the
            // same.
            if (Reg != ReadData || IsActual == false)
                IsChanged = true;

            ReadData = Reg;
            LastRespone = DateTime.Now;
        }

        public void SetData(Byte RegH, Byte RegL)
        {


            int val = 0;
            // Picks signed or unsigned decoding from the sign of the limits, so one register pair
            // can read as -2 or 65534.
            if (Significant)
                val = MODBUSParameter.ConvertToInt16(RegH, RegL);
            else
                val = MODBUSParameter.ConvertToUInt16(RegH, RegL);
            if (val != ReadData || IsActual == false)
                IsChanged = true;

            ReadData = val;
            LastRespone = DateTime.Now;
        }

        public bool ReadFlag
        {
            get
            {

                // Polling is due once RequestPeriod seconds have passed since the last response;
                // the 1970 stamp makes it due on the first check.
                if (LastRespone.AddSeconds(RequestPeriod) < DateTime.Now)
                    return true;
                else return false;
            }
        }

       

        public String WriteValue
        {
            get
            {
                // Stays empty until Value has been set on a parameter that has a write function. A
                // ValueMull of 0 shows the raw integer.
                if (WriteFlag)
                {
                    if (ValueMull != 0)
                        return (System.Convert.ToDecimal(WriteData) * ValueMull).ToString();
                    else return System.Convert.ToDouble(WriteData).ToString();
                }
                else return "";
            }
        }

        public double RMinimum
        {
            get
            {
                // Example: with ValueMull 0.1, a constructor Minimum of 5.0 is stored as 50, which
                // RMinimum turns back into 5.
                return RecalcValue(this.Minimum);
            }
        }

        public double RMaximum
        {
            get
            {
                return RecalcValue(this.Maximum);
            }
        }

        public int WriteReg
        {
            get
            {
                return WriteData;
            }
        }

        public MODBUSParameter(byte ReadFunction, ushort Adress, double ValueMull, string Description, string DescriptionEN, string DescriptionSPA, string Unit, string UnitEN, double Minimum, double Maximum, uint RequestPeriod = 1, List<Determination> DataDetermination = null, bool Hidden = false)
        {
            this.DescriptionEN = DescriptionEN;
            this.DescriptionSPA = DescriptionSPA;
            this.UnitEN = UnitEN;
            this.Hidden = Hidden;
            this.ValueMull = (decimal)ValueMull;
            this.Adress = Adress;
            this.ReadFunction = ReadFunction;
            this.WriteFunction = MODBUSFunctions.Null;
            this.RequestPeriod = RequestPeriod;
            this.Description = Description;
            this.Unit = Unit;
            this.Minimum = RegValue(Minimum);
            this.Maximum = RegValue(Maximum);
            // A supplied list is kept as the same object rather than copied, and null becomes an
            // empty list.
            if (DataDetermination == null)
                this.DataDetermination = new List<Determination>();
            else this.DataDetermination = DataDetermination;
            this.LastRespone = new DateTime(1970, 1, 1);
        }

        public MODBUSParameter(byte ReadFunction, ushort Adress, double ValueMull, string Description, string DescriptionEN, string Unit, string UnitEN, double Minimum, double Maximum, uint RequestPeriod = 1, List<Determination> DataDetermination = null, bool Hidden = false)
        {
            this.DescriptionEN = DescriptionEN;
            this.UnitEN = UnitEN;
            this.Hidden = Hidden;
            this.ValueMull = (decimal)ValueMull;
            this.Adress = Adress;
            this.ReadFunction = ReadFunction;
            this.WriteFunction = MODBUSFunctions.Null;
            this.RequestPeriod = RequestPeriod;
            this.Description = Description;
            this.Unit = Unit;
            this.Minimum = RegValue(Minimum);
            this.Maximum = RegValue(Maximum);
            if (DataDetermination == null)
                this.DataDetermination = new List<Determination>();
            else this.DataDetermination = DataDetermination;
            this.LastRespone = new DateTime(1970, 1, 1);
        }

        public MODBUSParameter(byte ReadFunction, ushort Adress, double ValueMull, string Description, string Unit, double Minimum, double Maximum, uint RequestPeriod = 1, List<Determination> DataDetermination = null, bool Hidden = false)
        {
            this.Hidden = Hidden;
            this.ValueMull = (decimal)ValueMull;
            this.Adress = Adress;
            this.ReadFunction = ReadFunction;
            this.WriteFunction = MODBUSFunctions.Null;
            this.RequestPeriod = RequestPeriod;
            this.Description = Description;
            this.Unit = Unit;
            this.Minimum = RegValue(Minimum);
            this.Maximum = RegValue(Maximum);
            if (DataDetermination == null)
                this.DataDetermination = new List<Determination>();
            else this.DataDetermination = DataDetermination;
            this.LastRespone = new DateTime(1970, 1, 1);
        }


        public MODBUSParameter(byte ReadFunction, byte WriteFunction, ushort Adress, double ValueMull, string Description, string DescriptionEN, string DescriptionSPA, string Unit, string UnitEN, double Minimum, double Maximum, uint RequestPeriod = 60, List<Determination> DataDetermination = null)
        {
            this.DescriptionSPA = DescriptionSPA;
            this.DescriptionEN = DescriptionEN;
            this.UnitEN = UnitEN;

            this.ValueMull = (decimal)ValueMull;
            this.Adress = Adress;
            this.ReadFunction = ReadFunction;
            this.WriteFunction = WriteFunction;
            this.RequestPeriod = RequestPeriod;
            this.Description = Description;
            this.Unit = Unit;
            this.Minimum = RegValue(Minimum);
            this.Maximum = RegValue(Maximum);
            if (DataDetermination == null)
                this.DataDetermination = new List<Determination>();
            else this.DataDetermination = DataDetermination;
            this.LastRespone = new DateTime(1970, 1, 1);
        }

        public MODBUSParameter(byte ReadFunction, byte WriteFunction, ushort Adress, double ValueMull, string Description, string DescriptionEN, string Unit, string UnitEN, double Minimum, double Maximum, uint RequestPeriod = 60, List<Determination> DataDetermination = null)
        {
            this.DescriptionEN = DescriptionEN;
            this.UnitEN = UnitEN;

            this.ValueMull = (decimal)ValueMull;
            this.Adress = Adress;
            this.ReadFunction = ReadFunction;
            this.WriteFunction = WriteFunction;
            this.RequestPeriod = RequestPeriod;
            this.Description = Description;
            this.Unit = Unit;
            this.Minimum = RegValue(Minimum);
            this.Maximum = RegValue(Maximum);
            if (DataDetermination == null)
                this.DataDetermination = new List<Determination>();
            else this.DataDetermination = DataDetermination;
            this.LastRespone = new DateTime(1970, 1, 1);
        }

        public MODBUSParameter(byte ReadFunction, byte WriteFunction, ushort Adress, double ValueMull, string Description, string Unit, double Minimum, double Maximum, uint RequestPeriod = 60, List<Determination> DataDetermination = null)
        {
            this.ValueMull = (decimal)ValueMull;
            this.Adress = Adress;
            this.ReadFunction = ReadFunction;
            this.WriteFunction = WriteFunction;
            this.RequestPeriod = RequestPeriod;
            this.Description = Description;
            this.Unit = Unit;
            this.Minimum = RegValue(Minimum);
            this.Maximum = RegValue(Maximum);
            if (DataDetermination == null)
                this.DataDetermination = new List<Determination>();
            else this.DataDetermination = DataDetermination;
            this.LastRespone = new DateTime(1970, 1, 1);
        }

        public Double Value
        {
            get
            {
                return RecalcValue(ReadData);
            }
            set
            {
                // Example: assigning 12.34 with ValueMull 0.1 gives raw 123.
                int Data = RegValue(value);

                if (Data != WriteData)
                    IsChanged = true;

                WriteData = Data;

                // Only writable parameters mark a pending write; read-only ones just keep
                // WriteData.
                if (WriteFunction != MODBUSFunctions.Null)
                    WriteFlag = true;
            }
        }

        public Double RecalcValue(int IntValue)
        {
            // With ValueMull 0 the raw integer is returned unscaled, which matches RegValue.
            if (ValueMull != 0)
                return (double)(System.Convert.ToDecimal(IntValue) * ValueMull);
            else return System.Convert.ToDouble(IntValue);
        }

        public int RegValue(double Dvalue)
        {

            if (ValueMull != 0)
                return System.Convert.ToInt32((decimal)Dvalue / ValueMull);
            else return System.Convert.ToInt32(Dvalue);
        }


    }
}
