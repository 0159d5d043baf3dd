/*
 * Tests the USB2ANY adapter class, the I2CAddress editor and the USB2AnyControl panel that hosts
 * register controls. The USB2ANY_CONTROLLERS environment variable sets how many adapters are
 * found. Each test class clears it in Dispose and closes the adapter, so later tests see one
 * adapter again. Panel tests trace a value from a hosted control through the register map to
 * device registers and back, and check which control-register value is written before each read or
 * write. They collect every ErrorMessage text for the checks.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using RegisterControls;
using USB2AnyControls;
using Xunit;

public class USB2ANYTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance per test, so each test starts with an unopened adapter.
    /// </summary>
    readonly USB2ANY adapter = new USB2ANY();

    public void Dispose()
    {
        adapter.CloseUSB2ANY();
        Environment.SetEnvironmentVariable("USB2ANY_CONTROLLERS", null);
    }

    [Fact]
    public void OpensTheAdapterAndMovesRegisters()
    {
        // Open returns the number of adapters found, 1 here.
        Assert.Equal(1, adapter.OpenUSB2ANY());
        Assert.Equal("STUB000000000000", adapter.getSerialNumber());
        Assert.Equal("2.7.0.1", adapter.getFirmwareVersion());
        Assert.True(adapter.SetI2C(1, false, true));
        Assert.True(adapter.setPower(true, false));
        Assert.Equal(2, adapter.getPowerStatus());

        Assert.Equal(0, adapter.writeI2CRegister(0x3E, 0x10, 0xA5));
        Assert.Equal(0xA5, adapter.readI2CRegister(0x3E, 0x10));
        // Three bytes go to registers 0x20, 0x21 and 0x22.
        Assert.Equal(0, adapter.writeI2CMultiRegister(0x3E, 0x20, 3, new byte[] { 1, 2, 3 }));
        byte[] data = new byte[3];
        Assert.Equal(3, adapter.readI2CMultiRegister(0x3E, 0x20, 3, data));
        Assert.Equal(new byte[] { 1, 2, 3 }, data);
        byte[] internalData = new byte[1];
        // Register 0x21 holds the second byte written, 2.
        Assert.Equal(1, adapter.readI2CInternal(0x3E, 0x21, 1, internalData));
        Assert.Equal(2, internalData[0]);
        Assert.Equal("Success", adapter.getLastErrorMessage());

        adapter.CloseUSB2ANY();
        // After closing, register reads return -1.
        Assert.Equal(-1, adapter.readI2CRegister(0x3E, 0x10));
    }

    [Fact]
    public void NoneOrTooManyAdaptersAreNotOpened()
    {
        // Open returns the count found; both 0 and 2 come with an error text.
        Environment.SetEnvironmentVariable("USB2ANY_CONTROLLERS", "0");
        Assert.Equal(0, adapter.OpenUSB2ANY());
        Assert.Equal("No USB2Any device found", adapter.getLastErrorMessage());
        Environment.SetEnvironmentVariable("USB2ANY_CONTROLLERS", "2");
        Assert.Equal(2, adapter.OpenUSB2ANY());
        Assert.Equal("More than one USB2Any device found", adapter.getLastErrorMessage());
    }

    [Fact]
    public void CallsNeedTheAdapterOpenedOnce()
    {
        // Before Open, calls fail: -1 for register access and power status, "N/A" for the serial
        // and false for SetI2C.
        Assert.Equal(-1, adapter.writeI2CRegister(0x3E, 0, 0));
        Assert.Equal("Invalid file handle for USB2Any", adapter.getLastErrorMessage());
        Assert.Equal("N/A", adapter.getSerialNumber());
        Assert.False(adapter.SetI2C(0, false, false));
        Assert.Equal(-1, adapter.getPowerStatus());

        Assert.Equal(1, adapter.OpenUSB2ANY());
        // A second Open on the same instance returns -1.
        Assert.Equal(-1, adapter.OpenUSB2ANY());
        Assert.Equal("USB2Any Device already opened", adapter.getLastErrorMessage());
    }

    [Fact]
    public void OutOfRangeAddressesAndDataAreRefused()
    {
        adapter.OpenUSB2ANY();
        // Device address -1 gives -2, register 256 gives -3 and data 300 gives -4; the last two
        // lie past 0..255.
        Assert.Equal(-2, adapter.writeI2CRegister(-1, 0, 0));
        Assert.Equal("Invalid Adressing", adapter.getLastErrorMessage());
        Assert.Equal(-3, adapter.readI2CRegister(0x3E, 256));
        Assert.Equal(-4, adapter.writeI2CRegister(0x3E, 0, 300));
        Assert.Equal("Invalid Data", adapter.getLastErrorMessage());
    }

    [Fact]
    public void ABusErrorGivesTheDriversCodeAndText()
    {
        adapter.OpenUSB2ANY();
        // No device acknowledges at 0x80, so the write gives a negative driver code.
        int rc = adapter.writeI2CRegister(0x80, 0, 1);
        Assert.True(rc < 0);
        Assert.Equal("Error accessing I2C Device", adapter.getLastErrorMessage());
        // The long form of the message adds the numeric code and the driver's text.
        Assert.Equal("An error occured: " + rc + " (I2C device did not acknowledge)", adapter.getLastErrorMessage(true));
        Assert.True(adapter.readI2CRegister(0x80, 0) < 0);
    }
}

public class I2CAddressTests
{
    [Fact]
    public void AddressShowsOnBit1ToBit7AndEditsComeBack()
    {
        // BitN shows address bit N-1. 0x5A is 101 1010, so bit1 shows 0, bit2 shows 1 and bit7
        // shows 1, and bit0 is inactive.
        I2CAddress address = new I2CAddress { DeviceName = "Primary", Value = 0x5A };
        Assert.Equal("Primary", Ui.Find<Label>(address, "labelName").Text);
        Assert.Equal("5A", Ui.Find<TextBox>(address, "textBoxValue").Text);
        Assert.Equal(0, Ui.Find<Bit>(address, "bit1").Value);
        Assert.Equal(1, Ui.Find<Bit>(address, "bit2").Value);
        Assert.Equal(1, Ui.Find<Bit>(address, "bit7").Value);
        Assert.False(Ui.Find<Bit>(address, "bit0").Active);

        // Clicking bit1 sets address bit 0: 0x5A + 1 = 0x5B.
        Ui.Click(Ui.Find<Bit>(address, "bit1"), "buttonBit");
        Assert.Equal(0x5B, address.Value);
        Assert.Equal("5B", Ui.Find<TextBox>(address, "textBoxValue").Text);

        // 0x20 has only address bit 5 set, which shows on bit6.
        Ui.Enter(address, "textBoxValue", "20");
        Assert.Equal(0x20, address.Value);
        Assert.Equal(1, Ui.Find<Bit>(address, "bit6").Value);
    }

    [Fact]
    public void BadTextTurnsRedAndReadOnlyBlocksTheBits()
    {
        I2CAddress address = new I2CAddress { Value = 0x10 };
        Assert.Equal(System.Drawing.Color.Red, Ui.Enter(address, "textBoxValue", "7G").BackColor);
        Assert.Equal(0x10, address.Value);

        address.ReadOnly = true;
        // ReadOnly ignores bit clicks and makes the text box read-only.
        Ui.Click(Ui.Find<Bit>(address, "bit1"), "buttonBit");
        Assert.Equal(0x10, address.Value);
        Assert.True(Ui.Find<TextBox>(address, "textBoxValue").ReadOnly);
    }
}

/// <summary>
/// The panel on a small map: registers 0x01 and 0x03 in the Customer table and 0x05 in the TI
/// table, all on the primary device (0x4A); the control register is 0xFF.
/// </summary>
public class USB2AnyControlTests : IDisposable
{
    const int Primary = 0x4A;
    /// <summary>
    /// {0} is the table element and {1} the address; every value starts at 0x00.
    /// </summary>
    const string Row = "<{0}><Reg_Address>{1}</Reg_Address><Display_Value>0x00</Display_Value><DAC_Value>0x00</DAC_Value><EEPROM_Value>0x00</EEPROM_Value></{0}>";
    readonly USB2AnyControl panel = new USB2AnyControl();
    readonly List<string> errors = new List<string>();

    public USB2AnyControlTests()
    {
        panel.setDefaultRegisterMap(Map(string.Format(Row, "RegisterMapCustomer", "0x01"), string.Format(Row, "RegisterMapCustomer", "0x03"), string.Format(Row, "RegisterMapTI", "0x05")));
        // The tests below show these values used in order: 0x00 before a DAC read, 0x01 before an
        // EEPROM read, 0x80 for an EEPROM write.
        panel.PrimaryControlRegister = 0xFF;
        foreach (int value in new[] { 0x00, 0x01, 0x80 })
            panel.PrimaryCRValues.Add(value);
        panel.ErrorMessage += errors.Add;
    }

    public void Dispose()
    {
        // A forced close leaves adapter power on, as CloseSwitchesThePowerOffUnlessForced checks.
        panel.CloseUSB2Any(true);
        Environment.SetEnvironmentVariable("USB2ANY_CONTROLLERS", null);
    }

    static string Map(params string[] rows)
    {
        return "<DataSetRegisterMap>" + string.Concat(rows) + "</DataSetRegisterMap>";
    }

    Register8Bit Hosted(int address, int device = -1)
    {
        // Device -1 addresses the primary device.
        Register8Bit register = new Register8Bit { Address = address, Device = device };
        panel.RegisterControls.Add(register);
        return register;
    }

    /// <summary>
    /// A drop-down on bits 2 and 3 of register 0x03.
    /// </summary>
    RegisterFunctionSelect HostedMode()
    {
        RegisterFunctionSelect mode = new RegisterFunctionSelect { Address = 0x03, BitLSB = 2, BitMSB = 3 };
        mode.Functions = new Collection<string> { "Off", "Standby", "Normal", "Boost" };
        panel.RegisterControls.Add(mode);
        return mode;
    }

    [Fact]
    public void InitShowsTheAttachedAdapterAndCloseClearsIt()
    {
        Label label = Ui.Find<Label>(panel, "labelInterface");
        ComboBox speed = Ui.Find<ComboBox>(panel, "comboBoxI2CSpeed");
        // Init returns the adapter count, fills serial and firmware, and enables the speed choice
        // at index 0.
        Assert.Equal(1, panel.InitUSB2Any());
        Assert.Equal("Interface attached", label.Text);
        Assert.Equal("STUB000000000000", Ui.Find<TextBox>(panel, "textBoxSerial").Text);
        Assert.Equal("2.7.0.1", Ui.Find<TextBox>(panel, "textBoxFirmware").Text);
        Assert.True(speed.Enabled);
        Assert.Equal(0, speed.SelectedIndex);

        speed.SelectedIndex = 1;
        panel.EnablePullups = true;
        Assert.Empty(errors);

        // Close clears the boxes and disables the speed choice.
        panel.CloseUSB2Any();
        Assert.False(panel.Connected);
        Assert.Equal("Interface not attached", label.Text);
        Assert.Equal("", Ui.Find<TextBox>(panel, "textBoxSerial").Text);
        Assert.False(speed.Enabled);
    }

    [Fact]
    public void CloseSwitchesThePowerOffUnlessForced()
    {
        foreach (bool force in new[] { false, true })
        {
            panel.InitUSB2Any();
            panel.EnablePullups = true;
            panel.CloseUSB2Any(force);
            panel.EnablePullups = false;
            USB2ANY adapter = new USB2ANY();
            adapter.OpenUSB2ANY();
            // A fresh adapter reads the power left behind: 0 after a normal close, 2 after a
            // forced one.
            Assert.Equal(force ? 2 : 0, adapter.getPowerStatus());
            adapter.CloseUSB2ANY();
        }
    }

    [Fact]
    public void WithoutOneAdapterThePanelStaysDetached()
    {
        Environment.SetEnvironmentVariable("USB2ANY_CONTROLLERS", "0");
        // Both 0 and 2 adapters leave the panel detached.
        Assert.Equal(0, panel.InitUSB2Any());
        Assert.Equal("Interface not attached", Ui.Find<Label>(panel, "labelInterface").Text);
        Assert.False(Ui.Find<ComboBox>(panel, "comboBoxI2CSpeed").Enabled);
        Environment.SetEnvironmentVariable("USB2ANY_CONTROLLERS", "2");
        Assert.Equal(2, panel.InitUSB2Any());
        Assert.False(panel.Connected);

        // Changing pull-ups while detached reports the adapter's invalid-handle error once.
        panel.EnablePullups = true;
        Assert.Equal(new List<string> { "Invalid file handle for USB2Any" }, errors);
    }

    [Fact]
    public void HostedControlsWriteReadAndMergeTheirRegister()
    {
        Register8Bit config = Hosted(0x03);
        RegisterFunctionSelect mode = HostedMode();
        panel.InitUSB2Any();

        config.Value = 0x5A;
        // 0x5A is 0101 1010, so bits 3..2 are 10 and the mode drop-down on the same register shows
        // 2.
        Assert.Equal(2, mode.Value);
        Ui.Click(config, "buttonSet");
        Assert.Equal(0x5A, panel.Read(Primary, 0x03));
        // Write also stores the value as the DAC value in the map.
        Assert.Equal(0x5A, panel.Registers.getDACValue(-1, 0x03));

        panel.Write(Primary, 0x03, 0xC3);
        Ui.Click(config, "buttonGet");
        Assert.Equal(0xC3, config.Value);
        // A DAC read first writes the control value 0x00 to 0xFF.
        Assert.Equal(0x00, panel.Read(Primary, 0xFF));
        Assert.Equal(0xC3, panel.Registers.getDACValue(-1, 0x03));
        panel.Write(Primary, 0x03, 0xC2);
        Ui.Click(config, "buttonGet2");
        // An EEPROM read writes 0x01 to 0xFF and stores the result as both EEPROM and display
        // value.
        Assert.Equal(0x01, panel.Read(Primary, 0xFF));
        Assert.Equal(0xC2, panel.Registers.getEEPROMValue(-1, 0x03));
        Assert.Equal(0xC2, panel.Registers.getDisplayValue(-1, 0x03));

        ComboBox functions = Ui.Find<ComboBox>(mode, "comboBoxFunctionSelect");
        functions.SelectedIndex = 1;
        // Entry 1 puts 01 into bits 3..2 of 0xC2, so 1100 0010 becomes 1100 0110 = 0xC6 in the map
        // and in the 8-bit control.
        Assert.Equal(0xC6, panel.Registers.getDisplayValue(-1, 0x03));
        Assert.Equal(0xC6, config.Value);
        panel.AutomaticUpdate = true;
        functions.SelectedIndex = 3;
        // With AutomaticUpdate the pick is also written to the device: entry 3 gives 1100 1110 =
        // 0xCE.
        Assert.Equal(0xCE, panel.Read(Primary, 0x03));
        Assert.Empty(errors);
    }

    [Fact]
    public void HostedControlsReportTheMissingConnection()
    {
        Register8Bit config = Hosted(0x03);
        // Without InitUSB2Any, both write and read report the missing connection.
        Ui.Click(config, "buttonSet");
        Ui.Click(config, "buttonGet");
        Assert.Equal(new List<string> { "No connection to an USB2Any device", "No connection to an USB2Any device" }, errors);
    }

    [Fact]
    public void SecondaryDeviceReadsThroughItsOwnControlRegister()
    {
        panel.UseSecondaryDevice = true;
        panel.SecondaryI2CAddress = 0x3E;
        panel.SecondaryControlRegister = 0xFE;
        foreach (int value in new[] { 0x10, 0x11, 0x12 })
            panel.SecondaryCRValues.Add(value);
        Register8Bit secondary = Hosted(0x01, 0x3E);
        panel.InitUSB2Any();
        panel.Write(0x3E, 0x01, 0x77);
        panel.Write(0x3E, 0xFF, 0xEE);

        Ui.Click(secondary, "buttonGet2");
        Assert.Equal(0x77, secondary.Value);
        // The secondary's EEPROM read writes 0x11 to its own control register 0xFE and leaves 0xFF
        // at 0xEE.
        Assert.Equal(0x11, panel.Read(0x3E, 0xFE));
        Assert.Equal(0xEE, panel.Read(0x3E, 0xFF));

        panel.PrimaryControlRegister = -1;
        Ui.Click(secondary, "buttonGet");
        // Turning off the primary control register leaves the secondary's in use: the DAC read
        // still writes 0x10 to 0xFE.
        Assert.Equal(0x10, panel.Read(0x3E, 0xFE));
    }

    [Fact]
    public void WithoutAControlRegisterTheReadIsPlain()
    {
        Register8Bit config = Hosted(0x03);
        // -1 turns the control register off, so 0xFF keeps 0xEE after the read.
        panel.PrimaryControlRegister = -1;
        panel.InitUSB2Any();
        panel.Write(Primary, 0x03, 0x3C);
        panel.Write(Primary, 0xFF, 0xEE);

        Ui.Click(config, "buttonGet");
        Assert.Equal(0x3C, config.Value);
        Assert.Equal(0xEE, panel.Read(Primary, 0xFF));
        Assert.Empty(errors);
    }

    [Fact]
    public void AFailedWriteIsReported()
    {
        Register8Bit absent = Hosted(0x03, 0x80);
        panel.InitUSB2Any();
        Ui.Click(absent, "buttonSet");
        // The message gives device and address in hex, the code -20 and the adapter's text.
        Assert.StartsWith("Error writing device 0x80, Address 0x03: -20; Message: Error accessing I2C Device", Assert.Single(errors));
    }

    [Fact]
    public void WholeMapMovesBetweenDeviceMapAndControls()
    {
        Register8Bit first = Hosted(0x01);
        panel.InitUSB2Any();
        panel.Write(Primary, 0x01, 0x21);
        panel.Write(Primary, 0x03, 0x23);
        panel.Write(Primary, 0x05, 0x25);

        // The read fills the map for every row, including 0x03 and 0x05 that no control hosts, and
        // updates the hosted control.
        panel.readAllFromDAC();
        Assert.Equal(0x21, first.Value);
        Assert.Equal(0x23, panel.Registers.getDACValue(-1, 0x03));
        Assert.Equal(0x25, panel.Registers.getDisplayValue(-1, 0x05));
        Assert.Equal(0x00, panel.Read(Primary, 0xFF));

        panel.Registers.setDisplayValue(-1, 0x03, 0x33);
        // writeAllToDAC sends each display value to the device.
        panel.writeAllToDAC();
        Assert.Equal(0x33, panel.Read(Primary, 0x03));

        panel.readAllFromEEPROM();
        Assert.Equal(0x33, panel.Registers.getEEPROMValue(-1, 0x03));
        Assert.Equal(0x01, panel.Read(Primary, 0xFF));
        panel.writeAllToEEPROM();
        // writeAllToEEPROM writes the third control value 0x80 to 0xFF.
        Assert.Equal(0x80, panel.Read(Primary, 0xFF));

        panel.Registers.setDisplayValue(-1, 0x01, 0x44);
        panel.updateControlsFromMap();
        Assert.Equal(0x44, first.Value);

        HostedMode();
        panel.Registers.setDisplayValue(-1, 0x03, 0xC6);
        panel.AutomaticUpdate = true;
        // With AutomaticUpdate, the hosted field control also writes its register during the
        // update.
        panel.updateControlsFromMap();
        Assert.Equal(0xC6, panel.Read(Primary, 0x03));
        Assert.Empty(errors);
    }

    [Fact]
    public void WriteAllStopsAtTheFirstFailedWrite()
    {
        // The middle row targets device 0x80, where writes fail.
        panel.setDefaultRegisterMap(Map(string.Format(Row, "RegisterMapCustomer", "0x01"), string.Format(Row, "RegisterMapCustomer", "0x02").Replace("<Reg_Address>", "<Device>0x80</Device><Reg_Address>"), string.Format(Row, "RegisterMapCustomer", "0x03")));
        panel.InitUSB2Any();
        panel.Write(Primary, 0x01, 0x11);
        panel.Write(Primary, 0x03, 0x13);

        panel.writeAllToDAC();
        // Register 0x01 is overwritten with 0x00, the failure at 0x02 ends the loop, and 0x03
        // keeps 0x13.
        Assert.Equal(0x00, panel.Read(Primary, 0x01));
        Assert.Equal(0x13, panel.Read(Primary, 0x03));
        Assert.StartsWith("Error writing device 0x80, Address 0x02", Assert.Single(errors));
    }

    [Fact]
    public void TheTableReadFollowsMappingTypeAndTiMode()
    {
        panel.InitUSB2Any();
        panel.Write(Primary, 0x01, 0x21);
        panel.Write(Primary, 0x05, 0x25);
        // With TiMode off only Customer rows are read, so TI row 0x05 stays 0x00.
        panel.TiMode = false;
        panel.readAllFromDAC();
        Assert.Equal(0x21, panel.Registers.getDACValue(-1, 0x01));
        Assert.Equal(0x00, panel.Registers.getDACValue(-1, 0x05));

        panel.RegisterMappingType = EMappingType.eTPS650800;
        panel.setDefaultRegisterMap(Map(string.Format(Row, "RegisterMapCatalogView", "0x01"), string.Format(Row, "RegisterMapIntelView", "0x05")));
        panel.TiMode = true;
        // Under eTPS650800 with TiMode on, the Intel view row 0x05 is read and the Catalog row
        // 0x01 is not.
        panel.readAllFromDAC();
        Assert.Equal(0x00, panel.Registers.getDACValue(-1, 0x01));
        Assert.Equal(0x25, panel.Registers.getDACValue(-1, 0x05));
    }

    [Fact]
    public void WithoutConnectionReadAllClearsMapAndControls()
    {
        Register8Bit first = Hosted(0x01);
        first.Value = 0x5A;
        // Without a connection the read sets map values and controls to 0 and reports nothing.
        panel.readAllFromDAC();
        Assert.Equal(0, first.Value);
        Assert.Equal(0, panel.Registers.getDACValue(-1, 0x01));
        Assert.Empty(errors);
    }

    [Fact]
    public void DirectAccessReachesAnyDeviceAndRegister()
    {
        panel.InitUSB2Any();
        panel.Write(0x3E, 0x07, 0x99);
        Assert.Equal(0x99, panel.Read(0x3E, 0x07));
        // ReadSpecial writes 0x05 to register 0xFE, then reads register 0x07.
        Assert.Equal(0x99, panel.ReadSpecial(0x3E, 0x07, 0xFE, 0x05));
        Assert.Equal(0x05, panel.Read(0x3E, 0xFE));
        Assert.Empty(errors);

        // These panel properties pass to the I2CAddress children; ReadOnly reaches the secondary
        // one too.
        panel.PrimaryI2CAddress = 0x3E;
        panel.PrimaryDeviceName = "Converter";
        panel.ReadOnly = true;
        I2CAddress primary = Ui.Find<I2CAddress>(panel, "i2CAddressPrimary");
        Assert.Equal(0x3E, primary.Value);
        Assert.Equal("Converter", primary.DeviceName);
        Assert.True(primary.ReadOnly);
        Assert.True(Ui.Find<I2CAddress>(panel, "i2CAddressSecondary").ReadOnly);
    }

    [Fact]
    public void DirectAccessFailuresAreReported()
    {
        panel.InitUSB2Any();
        // Read returns -1, and ReadSpecial returns 0 with an I2C Write error, so three errors are
        // reported in order.
        panel.Write(0x80, 0x00, 0x01);
        Assert.Equal(-1, panel.Read(0x80, 0x00));
        Assert.Equal(0, panel.ReadSpecial(0x80, 0x00, 0xFE, 0x05));
        Assert.Equal(3, errors.Count);
        Assert.StartsWith("Error writing device 0x80", errors[0]);
        Assert.StartsWith("Error I2C Read: device 0x80", errors[1]);
        Assert.StartsWith("Error I2C Write: device 0x80", errors[2]);
    }
}
