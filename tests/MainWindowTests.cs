/*
 * Opens the main window with the connected unit set up through process-wide environment variables,
 * then clicks its buttons by control name. One test checks the product label after connecting and
 * after unplugging. The other fills every input in three group boxes, sends the values, clears the
 * inputs, reads the values back and compares them. UploadTests reuses ShowWindow, Find and Click.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace HD455.Tests
{
    /// <summary>
    /// Drives the main window as a user does, against the unit stand-in that the build puts beside
    /// the tests (stubs/AtUsbHid.c).
    /// </summary>
    public class MainWindowTests
    {
        internal static frmPatternGenControlPanel ShowWindow(byte productCode, string version)
        {
            // The environment variables are shared by the whole process. Clearing this one first
            // means an earlier test that unplugged the unit does not carry over.
            Environment.SetEnvironmentVariable("ATUSBHID_UNPLUGGED", null);
            Environment.SetEnvironmentVariable("ATUSBHID_PRODUCT", productCode.ToString());
            Environment.SetEnvironmentVariable("ATUSBHID_VERSION", version);
            Environment.SetEnvironmentVariable("ATUSBHID_CHANNELS", "2");
            frmPatternGenControlPanel window = new frmPatternGenControlPanel();
            // Button.PerformClick raises Click only when the button can be selected, and that
            // needs a visible, enabled button, so the window is shown first.
            window.Show();
            return window;
        }

        internal static T Find<T>(Form window, string name) where T : Control
        {
            // The search covers nested children. If no control has the name, index 0 throws; if
            // the control is of another type, the cast throws.
            return (T)window.Controls.Find(name, true)[0];
        }

        internal static void Click(Form window, string name)
        {
            Find<Button>(window, name).PerformClick();
        }

        [Fact]
        public void ConnectShowsTheUnitsProductAndVersionOrThatNoUnitIsConnected()
        {
            using (frmPatternGenControlPanel window = ShowWindow(FileUpload.PRODUCT_HD_266, "1.2.5"))
            {
                Click(window, "btnConnect");
                // The version "1.2.5" is expected to appear as "1.25".
                Assert.Equal("HD-266 v1, firmware 1.25", Find<Label>(window, "lblProduct").Text);

                Environment.SetEnvironmentVariable("ATUSBHID_UNPLUGGED", "1");
                // The same window connects again, now with the unit unplugged.
                Click(window, "btnConnect");
                Assert.Equal("No unit connected", Find<Label>(window, "lblProduct").Text);
            }
        }

        [Theory]
        [InlineData(FileUpload.PRODUCT_HD_455, 0)]
        [InlineData(FileUpload.PRODUCT_HD_266, 1)]
        public void SettingsSentToAChannelAreReadBack(byte productCode, int channel)
        {
            using (frmPatternGenControlPanel window = ShowWindow(productCode, "1.0.0"))
            {
                Click(window, "btnConnect");
                // The channel is set before the inputs are filled, so both send and read target
                // it.
                Find<NumericUpDown>(window, "nudChannel").Value = channel;
                List<Control> controls = new List<Control>();
                foreach (string group in new[] { "grpWindow1", "grpWindow2", "grpChannel" })
                {
                    foreach (Control control in Find<GroupBox>(window, group).Controls)
                    {
                        // Only direct children of each group box are collected.
                        if (!(control is Label)) controls.Add(control);
                    }
                }
                Dictionary<string, object> sent = new Dictionary<string, object>();
                foreach (Control control in controls)
                {
                    // Each value differs from its default and, where the range lets it, from the others.
                    if (control is NumericUpDown number) number.Value = number.Maximum - sent.Count;
                    if (control is ComboBox combo) combo.SelectedIndex = combo.Items.Count - 1;
                    if (control is TextBox text) text.Text = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123";
                    sent[control.Name] = Value(control);
                }
                Click(window, "btnSendSettings");
                Assert.Equal("Settings sent", Find<Label>(window, "lblStatus").Text);

                foreach (Control control in controls)
                {
                    // Clearing every input before the read means a passing comparison must come
                    // from the values read back.
                    if (control is NumericUpDown number) number.Value = 0;
                    if (control is ComboBox combo) combo.SelectedIndex = 0;
                    if (control is TextBox text) text.Text = "";
                }
                Click(window, "btnReadSettings");
                Assert.Equal("Settings read", Find<Label>(window, "lblStatus").Text);
                foreach (Control control in controls)
                {
                    // The name is added to both sides so that a failed assert shows which control
                    // differs.
                    Assert.Equal(sent[control.Name] + " " + control.Name, Value(control) + " " + control.Name);
                }
                // This expected maximum is tied to each data row: 1 for HD-455 on channel 0 and 5
                // for HD-266 on channel 1.
                Assert.Equal(channel == 0 ? 1 : 5, Find<NumericUpDown>(window, "nudChannel").Maximum);
            }
        }

        private static object Value(Control control)
        {
            // Each kind returns the same value type both when recorded and when read back, so the
            // values compare equal.
            if (control is NumericUpDown number) return number.Value;
            if (control is ComboBox combo) return combo.SelectedIndex;
            return control.Text;
        }
    }
}
