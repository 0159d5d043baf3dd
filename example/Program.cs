/*
 * A window that joins the USB2ANY panel to four register controls through one register map. The
 * constructor reads RegisterMap.xml from the assembly's embedded resources and hands it to the
 * panel. It sets the control register and its three read selectors, and routes panel errors to a
 * label at the bottom. It then lays out the controls, lists each one with the panel and calls
 * updateControlsFromMap. The panel is initialised only once the form is shown, and closed as the
 * form closes.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Forms;
using RegisterControls;
using USB2AnyControls;

namespace Example
{
    /// <summary>
    /// A host of the controls: the USB2ANY panel and one of each register control, joined on the
    /// register map in RegisterMap.xml.
    /// </summary>
    public class ExampleForm : Form
    {
        private readonly USB2AnyControl usb2Any = new USB2AnyControl();
        private readonly Label labelError = new Label();

        public ExampleForm()
        {
            Text = "USB2ANY register controls";
            usb2Any.Name = "usb2Any";
            AutoSize = true;

            // GetManifestResourceStream returns null when no resource has exactly this name, so
            // the StreamReader constructor then throws.
            using (StreamReader reader = new StreamReader(typeof(ExampleForm).Assembly.GetManifestResourceStream("RegisterMap.xml")))
                usb2Any.setDefaultRegisterMap(reader.ReadToEnd());
            // The device's control register selects which memory a read comes from: the DAC, the
            // EEPROM, or the copy of the DAC into the EEPROM.
            usb2Any.PrimaryControlRegister = 0xFF;
            usb2Any.PrimaryCRValues.Add(0x00);
            usb2Any.PrimaryCRValues.Add(0x01);
            usb2Any.PrimaryCRValues.Add(0x80);
            usb2Any.ErrorMessage += delegate(string message) { labelError.Text = message; };

            // 31 steps across 0 to 6.2 give 0.2 each; the voltage control's bits 0 to 4 hold the
            // 32 codes 0 to 31, or 0.1 each up to 3.1.
            RegisterTrackBar output = new RegisterTrackBar { Name = "output", Address = 0x00, RegisterName = "Output", MaxSteps = 31, MinVal = 0.0f, MaxVal = 6.2f };
            RegisterFunctionSelectCalculate voltage = new RegisterFunctionSelectCalculate { Name = "voltage", Address = 0x01, Description = "Voltage", BitLSB = 0, BitMSB = 4, MinVal = 0.0f, MaxVal = 3.1f, MaxSteps = 31, Factor = 1.0f, Appendix = "V" };
            // Both edit register 0x03: the drop-down holds its bits 2 and 3.
            Register8Bit config = new Register8Bit { Name = "config", Address = 0x03, ShowAddress = true, RegisterName = "Config" };
            // Two bits give four codes, one for each of the four names in Functions.
            RegisterFunctionSelect mode = new RegisterFunctionSelect { Name = "mode", Address = 0x03, Description = "Mode", BitLSB = 2, BitMSB = 3 };
            mode.Functions = new Collection<string> { "Off", "Standby", "Normal", "Boost" };

            FlowLayoutPanel registers = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.TopDown };
            registers.Controls.AddRange(new Control[] { config, mode, voltage });
            FlowLayoutPanel window = new FlowLayoutPanel { AutoSize = true, Dock = DockStyle.Fill };
            window.Controls.AddRange(new Control[] { usb2Any, registers, output });
            labelError.Dock = DockStyle.Bottom;
            Controls.Add(window);
            Controls.Add(labelError);

            // Every control is in this list before updateControlsFromMap runs, so that call can
            // reach all four.
            foreach (RegisterControl control in new RegisterControl[] { output, voltage, config, mode })
                usb2Any.RegisterControls.Add(control);
            usb2Any.updateControlsFromMap();

            // InitUSB2Any waits until the form and its controls are on screen.
            Shown += delegate { usb2Any.InitUSB2Any(); };
            FormClosing += delegate { usb2Any.CloseUSB2Any(); };
        }

        /// <summary>
        /// Windows Forms needs its UI thread to be a single-threaded apartment.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.Run(new ExampleForm());
        }
    }
}
