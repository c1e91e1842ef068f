/*
 * Reaches private members by reflection, answers modal windows through a WinForms timer, sets the
 * language, gives each test its own working directory, polls conditions and picks free TCP ports.
 * Record builds a 32-byte log record with a CRC-32 trailer for feeding the program's log handling.
 * DeviceStandIn runs a Python device script as a separate process on a free port, waits for it to
 * report it is listening and kills it on Dispose.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The program keeps its state in static classes (Connection, MODBUS, MonLog).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Конфигуратор_FB.Tests
{
    static class Helpers
    {
        /// <summary>
        /// Covers public and non-public, instance and static members, so private fields and methods
        /// are reachable by name.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static object Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, Any).Invoke(target, args);

        public static T Get<T>(object target, string field) => (T)target.GetType().GetField(field, Any).GetValue(target);

        /// <summary>Runs action; each modal window it opens is handed to answer (a timer ticks in the modal loop).</summary>
        public static void Answering(Action action, Action<Form> answer)
        {
            // Windows open before the action are left alone; only ones it opens are answered.
            List<Form> before = Application.OpenForms.Cast<Form>().ToList();
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // ToList first, since closing a form changes OpenForms during the loop.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Except(before).Where(f => f.Modal).ToList())
                        answer(form);
                };
                timer.Start();
                action();
            }
        }

        /// <summary>Runs action and returns the text of the message box it shows (closed at once), or null.</summary>
        public static string MessageOf(Action action)
        {
            string text = null;
            Answering(action, form =>
            {
                // Works only where the message box form has a non-public msgbox_text field;
                // closing it ends its modal loop so the action goes on, and with several boxes the
                // last text is kept.
                text = (string)form.GetType().GetField("msgbox_text", Any).GetValue(form);
                form.Close();
            });
            return text;
        }

        public static void Language(languages language) => Connection.Selectlanguage = language;

        /// <summary>A fresh working directory, since the program writes its files to the current one.</summary>
        public static string WorkIn()
        {
            string dir = Path.Combine(Path.GetTempPath(), "configurator-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // Changes the current directory of the whole process, another reason tests must not
            // run in parallel.
            Directory.SetCurrentDirectory(dir);
            return dir;
        }

        public static bool WaitFor(Func<bool> condition, int seconds = 10)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                if (condition()) return true;
                Thread.Sleep(50);
            }
            // One last check, so a condition that turns true right at the deadline still counts.
            return condition();
        }

        public static int FreePort()
        {
            // Port 0 lets the system choose a free port, which is released on Stop so the started
            // process can bind it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>Builds one 32-byte log record as the device writes it, CRC-32 (standard) at the end.</summary>
        public static byte[] Record(uint address, uint time, uint status, short positive = 5400, short ambient = 215)
        {
            // Four 32-bit values (16 bytes) and six 16-bit values (12 bytes) plus the 4-byte CRC
            // make 32 bytes, each in BitConverter's machine byte order.
            var bytes = new List<byte>();
            foreach (uint value in new[] { address, 16u, time, status })
                bytes.AddRange(BitConverter.GetBytes(value));
            foreach (short value in new short[] { positive, 5390, -150, 253, -55, ambient })
                bytes.AddRange(BitConverter.GetBytes(value));
            // Reflected polynomial 0xEDB88320, start 0xFFFFFFFF and the final complement below
            // give the standard CRC-32.
            uint crc = 0xFFFFFFFF;
            foreach (byte b in bytes)
            {
                crc ^= b;
                for (int i = 0; i < 8; i++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            bytes.AddRange(BitConverter.GetBytes(~crc));
            return bytes.ToArray();
        }
    }

    /// <summary>The device stand-in (stubs/device.py) on a free port.</summary>
    sealed class DeviceStandIn : IDisposable
    {
        readonly Process process;
        readonly List<string> output = new List<string>();
        /// <summary>
        /// Field initializers run before the constructor body, so Port is chosen before the command
        /// line is built.
        /// </summary>
        public readonly int Port = Helpers.FreePort();

        public DeviceStandIn(string arguments)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries; if no parent holds the script, GetDirectoryName
            // ends with null and Path.Combine throws.
            while (!File.Exists(Path.Combine(dir, "stubs", "device.py")))
                dir = Path.GetDirectoryName(dir);
            process = Process.Start(new ProcessStartInfo("python3", $"\"{Path.Combine(dir, "stubs", "device.py")}\" --port {Port} {arguments}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // The handler runs on another thread, hence the lock; e.Data is null at end of output,
            // so the wait below skips nulls.
            process.OutputDataReceived += (s, e) => { lock (output) output.Add(e.Data); };
            process.BeginOutputReadLine();
            Assert.True(Helpers.WaitFor(() => Output.Any(l => l != null && l.StartsWith("listening"))), "the stand-in did not start");
        }

        /// <summary>
        /// Returns a copy taken under the lock, so callers can enumerate while lines keep arriving.
        /// </summary>
        public List<string> Output { get { lock (output) return output.ToList(); } }

        public void Dispose()
        {
            if (!process.HasExited) process.Kill();
            process.Dispose();
        }
    }
}
