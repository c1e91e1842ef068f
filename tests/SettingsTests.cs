/*
 * Checks that Connection settings survive an XML round trip through SerializeStatic and that the
 * TCP, device address and COM dialogs accept only valid input before storing it. Connection is
 * static, so each test puts back the language, links and address it changed.
 */
using System;
using System.Data;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using Xunit;
using static Конфигуратор_FB.Tests.Helpers;

namespace Конфигуратор_FB.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SettingsAreKeptInConnectionXml()
        {
            WorkIn();
            Language(languages.SPA);
            Connection.TCPAdress = "192.168.5.7";
            Connection.TCPPort = 1502;
            Connection.COMPortParity = Parity.Even;
            Connection.COMPortStopBits = StopBits.Two;
            Connection.TCPConnectionEnable = true;
            // Saves Connection's static values; they are then overwritten so that Load must bring
            // them back.
            Assert.True(SerializeStatic.Save(typeof(Connection), "Connection.xml"));

            Language(languages.RU);
            Connection.TCPAdress = "";
            Connection.TCPPort = 1;
            Connection.COMPortParity = Parity.None;
            Connection.COMPortStopBits = StopBits.One;
            Connection.TCPConnectionEnable = false;
            Assert.True(SerializeStatic.Load(typeof(Connection), "Connection.xml"));

            Assert.Equal(languages.SPA, Connection.Selectlanguage);
            Assert.Equal("192.168.5.7", Connection.TCPAdress);
            Assert.Equal(1502, Connection.TCPPort);
            Assert.Equal(Parity.Even, Connection.COMPortParity);
            Assert.Equal(StopBits.Two, Connection.COMPortStopBits);
            Assert.True(Connection.TCPConnectionEnable);

            // The first start has no file: the defaults stay.
            Assert.False(SerializeStatic.Load(typeof(Connection), "Missing.xml"));
            // A failed load leaves the values as they were, here the 1502 loaded just before.
            Assert.Equal(1502, Connection.TCPPort);
            Connection.TCPConnectionEnable = false;
            Language(languages.RU);
        }

        [Fact]
        public void TcpDialogStoresAPortInRange()
        {
            Language(languages.EN);
            using (var form = new TCP())
            {
                form.Show();
                form.URL_Text.Text = "10.1.2.3";
                // 70000 is above 65535, the highest TCP port, so an error is shown, nothing is
                // stored and the form stays open.
                form.Port_Text.Text = "70000";
                Assert.Equal("Incorrect port number", MessageOf(() => Call(form, "TCP_OK_Click", null, EventArgs.Empty)));
                Assert.NotEqual("10.1.2.3", Connection.TCPAdress);
                Assert.True(form.Visible);

                // 65535, the top of the range, is accepted; OK stores address and port, turns TCP
                // on and COM off, and closes the form.
                form.Port_Text.Text = "65535";
                Assert.Null(MessageOf(() => Call(form, "TCP_OK_Click", null, EventArgs.Empty)));
                Assert.Equal(65535, Connection.TCPPort);
                Assert.Equal("10.1.2.3", Connection.TCPAdress);
                Assert.True(Connection.TCPConnectionEnable);
                Assert.False(Connection.COMConnectionEnable);
                Assert.True(form.IsDisposed);
            }
            Connection.TCPConnectionEnable = false;
            Language(languages.RU);
        }

        [Fact]
        public void DeviceAddressDialogTakesOneTo247()
        {
            using (var form = new MODBUS_Adress())
            {
                form.Show();
                // 248 is just above 1-247, so the address stays 1.
                form.AdressBox.Text = "248";
                Assert.Equal("Значение должно находиться в диапазоне 1-247", MessageOf(() => Call(form, "Adess_OK_Click", null, EventArgs.Empty)));
                Assert.Equal(1, Connection.MODBUSAdress);

                // 247, the top of the range, is stored and the dialog closes.
                form.AdressBox.Text = "247";
                Call(form, "Adess_OK_Click", null, EventArgs.Empty);
                Assert.Equal(247, Connection.MODBUSAdress);
                Assert.True(form.IsDisposed);
            }
            Connection.MODBUSAdress = 1;
        }

        [Fact]
        public void ComDialogSwitchesPollingToThePort()
        {
            // TCP starts enabled so the test can show that accepting the COM dialog turns it off.
            Connection.TCPConnectionEnable = true;
            using (var form = new COM())
            {
                form.Show();
                form.COMSpeedSelectBox.SelectedItem = "19200";
                form.COMStopBitsSelectBox.SelectedItem = "2";
                // The parity item Нечет maps to Parity.Odd.
                form.COMParitySelectBox.SelectedItem = "Нечет";
                // With no port chosen, nothing is stored and the form stays open.
                Assert.Equal("Выберите COM порт", MessageOf(() => Call(form, "COM_OK_Click", null, EventArgs.Empty)));
                Assert.False(Connection.COMConnectionEnable);
                Assert.True(form.Visible);

                // The port name is taken from the box's text.
                form.COMSelectBox.Text = "/tmp/ttyV9";
                Call(form, "COM_OK_Click", null, EventArgs.Empty);
                Assert.True(form.IsDisposed);
            }
            Assert.Equal("/tmp/ttyV9", Connection.COMPortName);
            Assert.Equal(19200, Connection.COMPortSpeed);
            Assert.Equal(StopBits.Two, Connection.COMPortStopBits);
            Assert.Equal(Parity.Odd, Connection.COMPortParity);
            Assert.True(Connection.COMConnectionEnable);
            Assert.False(Connection.TCPConnectionEnable);
            Connection.COMConnectionEnable = false;
        }
    }
}
