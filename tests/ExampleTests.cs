/*
 * Drives the example window end to end: showing it connects the USB2Any panel, a hosted control
 * writes and reads register 0x03 on the primary address, and closing the window disconnects.
 */
using System.Windows.Forms;
using Example;
using RegisterControls;
using USB2AnyControls;
using Xunit;

public class ExampleTests
{
    [Fact]
    public void WindowConnectsAndItsControlsMoveRegisters()
    {
        using (ExampleForm form = new ExampleForm())
        {
            form.Show();
            // Lets queued window messages run before the label is checked.
            Application.DoEvents();
            USB2AnyControl panel = Ui.Find<USB2AnyControl>(form, "usb2Any");
            Assert.Equal("Interface attached", Ui.Find<Label>(panel, "labelInterface").Text);

            Register8Bit config = Ui.Find<Register8Bit>(form, "config");
            config.Value = 0x5A;
            Ui.Click(config, "buttonSet");
            Assert.Equal(0x5A, panel.Read(panel.PrimaryI2CAddress, 0x03));

            panel.Write(panel.PrimaryI2CAddress, 0x03, 0x0C);
            Ui.Click(config, "buttonGet");
            Assert.Equal(0x0C, config.Value);
            Assert.Equal(3, Ui.Find<RegisterFunctionSelect>(form, "mode").Value);
            form.Close();
            Assert.False(panel.Connected);
        }
    }
}
