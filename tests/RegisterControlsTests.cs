/*
 * Exercises each register control on its own, with no panel or adapter. The controls covered are
 * the Bit toggle, the 8-bit register with its bits, text box and number base, the drop-down and
 * scaled drop-down that select a bit field, and the track bar with its step buttons and two text
 * boxes. The register map data set is tested too, as are the write and read buttons that each
 * control hands to its host through events. Expected numbers come from bit masks and step sizes,
 * so each can be checked by hand.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using RegisterControls;
using Xunit;

public class BitTests
{
    [Fact]
    public void ClickFlipsTheBitAndRaisesValueChanged()
    {
        Bit bit = new Bit();
        int changes = 0;
        bit.ValueChanged += () => changes++;

        Ui.Click(bit, "buttonBit");
        Assert.Equal(1, bit.Value);
        Ui.Click(bit, "buttonBit");
        Assert.Equal(0, bit.Value);
        // Each click flips the bit and raises ValueChanged, so two clicks give two events.
        Assert.Equal(2, changes);

        // Setting Value in code updates the button text but raises no event, so the count stays at
        // 2.
        bit.Value = 1;
        Assert.Equal("1", Ui.Find<Button>(bit, "buttonBit").Text);
        Assert.Equal(2, changes);
    }

    [Fact]
    public void ReadOnlyBlocksTheClickAndInactiveGreysTheBit()
    {
        Bit bit = new Bit { ReadOnly = true };
        Ui.Click(bit, "buttonBit");
        Assert.Equal(0, bit.Value);

        Button button = Ui.Find<Button>(bit, "buttonBit");
        // Disabling the control clears Active and greys the button; enabling restores both.
        bit.Enabled = false;
        Assert.False(bit.Active);
        Assert.Equal(Color.LightGray, button.BackColor);
        bit.Enabled = true;
        Assert.True(bit.Active);
        Assert.NotEqual(Color.LightGray, button.BackColor);
    }
}

public class Register8BitTests
{
    [Fact]
    public void ValueShowsInBitsAndTextAndEditsComeBack()
    {
        Register8Bit register = new Register8Bit();
        int changes = 0;
        register.ValueChanged += sender => changes++;
        // Index 1 chooses hex, as DisplayFollowsTheChosenBase shows; the "A5" and "3C" checks rely
        // on it.
        Ui.Find<ComboBox>(register, "comboBoxType").SelectedIndex = 1;

        // 0xA5 is 1010 0101, so bit7 shows 1 and bit6 shows 0.
        register.Value = 0xA5;
        Assert.Equal("A5", Ui.Find<TextBox>(register, "textBoxValue").Text);
        Assert.Equal(1, Ui.Find<Bit>(register, "bit7").Value);
        Assert.Equal(0, Ui.Find<Bit>(register, "bit6").Value);

        // 0x3C is 0011 1100, which sets bit2.
        Ui.Enter(register, "textBoxValue", "3C");
        Assert.Equal(0x3C, register.Value);
        Assert.Equal(1, Ui.Find<Bit>(register, "bit2").Value);

        // Clicking bit0 adds 1, giving 0x3D, and the text box follows.
        Ui.Click(Ui.Find<Bit>(register, "bit0"), "buttonBit");
        Assert.Equal(0x3D, register.Value);
        Assert.Equal("3D", Ui.Find<TextBox>(register, "textBoxValue").Text);
        // One event each for the Value set, the text entry and the bit click.
        Assert.Equal(3, changes);
    }

    [Fact]
    public void BadTextTurnsRedAndKeepsTheValue()
    {
        Register8Bit register = new Register8Bit { Value = 12 };
        // "1Z" is not a valid number, so the box turns red and the value stays 12.
        TextBox box = Ui.Enter(register, "textBoxValue", "1Z");
        Assert.Equal(Color.Red, box.BackColor);
        Assert.Equal(12, register.Value);
    }

    [Fact]
    public void DisplayFollowsTheChosenBase()
    {
        Register8Bit register = new Register8Bit { Value = 10 };
        ComboBox type = Ui.Find<ComboBox>(register, "comboBoxType");
        TextBox box = Ui.Find<TextBox>(register, "textBoxValue");
        Assert.Equal("10", box.Text);
        // 10 shows as "0A" in hex and "012" in octal.
        type.SelectedIndex = 1;
        Assert.Equal("0A", box.Text);
        type.SelectedIndex = 2;
        Assert.Equal("012", box.Text);
        // With octal chosen, "17" is read as 1 × 8 + 7 = 15.
        Ui.Enter(register, "textBoxValue", "17");
        Assert.Equal(15, register.Value);
    }

    [Fact]
    public void InactiveBitsAreClearedFromTheValue()
    {
        Register8Bit register = new Register8Bit();
        // Entry 3 is false, so bit 3 is inactive.
        register.ActiveBits = new Collection<bool> { true, true, true, false, true, true, true, true };
        // Inactive bits are masked out of any value set: 0xFF with bit 3 cleared is 0xF7.
        register.Value = 0xFF;
        Assert.Equal(0xF7, register.Value);
        Assert.False(Ui.Find<Bit>(register, "bit3").Active);
    }

    [Fact]
    public void FewerBitNamesStillLeaveTheInactiveBitsLocked()
    {
        // Only two names are given for eight bits; ActiveBits still governs all eight.
        Register8Bit register = new Register8Bit { BitNames = new Collection<string> { "EN", "MODE" } };
        register.ActiveBits = new Collection<bool> { true, true, true, true, true, true, true, false };
        register.Value = 0xFF;
        // Bit7 is inactive, so 0xFF became 0x7F and the click leaves it there.
        Ui.Click(Ui.Find<Bit>(register, "bit7"), "buttonBit");
        Assert.Equal(0x7F, register.Value);
    }

    [Fact]
    public void RegisterNameShowsTheAddressWhenAsked()
    {
        Register8Bit register = new Register8Bit { Address = 0x1A, RegisterName = "Gain" };
        Label label = Ui.Find<Label>(register, "labelRegisterName");
        Assert.Equal("Gain", label.Text);
        // With ShowAddress the label appends the address in hex.
        register.ShowAddress = true;
        Assert.Equal("Gain (0x1A)", label.Text);
    }
}

public class RegisterFunctionSelectTests
{
    [Fact]
    public void RegisterValueSelectsTheFieldsFunction()
    {
        // Bits 2 and 3 form the field, so the mask is binary 1100 = 0x0C.
        RegisterFunctionSelect select = new RegisterFunctionSelect { BitLSB = 2, BitMSB = 3 };
        select.Functions = new Collection<string> { "Off", "Standby", "Normal", "Boost" };
        int changes = 0;
        select.ValueChanged += sender => changes++;
        Assert.Equal(0x0C, select.BitMask);

        // 0xB6 is 1011 0110, so bits 3..2 are 01 and entry 1, "Standby", is chosen. Value then
        // reads back the field index 1, not the register value.
        select.Value = 0xB6;
        ComboBox box = Ui.Find<ComboBox>(select, "comboBoxFunctionSelect");
        Assert.Equal("Standby", box.Text);
        Assert.Equal(1, select.Value);

        int before = changes;
        // Picking entry 3 makes Value 3 and raises ValueChanged at least once.
        box.SelectedIndex = 3;
        Assert.Equal(3, select.Value);
        Assert.True(changes > before);
    }

    [Fact]
    public void OnlyAChangeOfTheFieldsBitsSelectsAgain()
    {
        RegisterFunctionSelect select = new RegisterFunctionSelect { BitLSB = 2, BitMSB = 3 };
        select.Functions = new Collection<string> { "Off", "Standby", "Normal", "Boost" };
        select.Value = 0xB6;
        int changes = 0;
        select.ValueChanged += sender => changes++;
        // 0x07 is 0000 0111, whose bits 3..2 are 01 as in 0xB6, so the selection stays and no
        // event is raised.
        select.Value = 0x07;
        Assert.Equal(0, changes);
        Assert.Equal(1, select.Value);
    }

    [Fact]
    public void ARegisterValueSelectsAgainAfterAPick()
    {
        RegisterFunctionSelect select = new RegisterFunctionSelect { BitLSB = 2, BitMSB = 3 };
        select.Functions = new Collection<string> { "Off", "Standby", "Normal", "Boost" };
        AssertZeroSelectsAgainAfterAPick(select, "Off");
    }

    /// <summary>
    /// Sets the register to 0, picks the third entry as a user does, then sets 0 again.
    /// </summary>
    internal static void AssertZeroSelectsAgainAfterAPick(RegisterControl control, string firstEntry)
    {
        // The same value 0 is set twice with a user pick in between; the checks show the second
        // set is not skipped as unchanged.
        control.Value = 0;
        ComboBox box = Ui.Find<ComboBox>(control, "comboBoxFunctionSelect");
        box.SelectedIndex = 2;
        control.Value = 0;
        Assert.Equal(firstEntry, box.Text);
        Assert.Equal(0, control.Value);
    }
}

public class RegisterFunctionSelectCalculateTests
{
    [Fact]
    public void ScalingBuildsTheEntriesAndRealValue()
    {
        // 0 to 10 in 4 steps gives 2.5 per step and five entries, each with two decimals and the
        // Appendix.
        RegisterFunctionSelectCalculate calculate = new RegisterFunctionSelectCalculate { MinVal = 0, MaxVal = 10, MaxSteps = 4, Factor = 1, Appendix = "V" };
        ComboBox box = Ui.Find<ComboBox>(calculate, "comboBoxFunctionSelect");
        Assert.Equal(new object[] { "0.00 V", "2.50 V", "5.00 V", "7.50 V", "10.00 V" }, new System.Collections.ArrayList(box.Items).ToArray());

        // Index 1 is 0 + 1 × 2.5 = 2.5, and Value is the step index 1.
        box.SelectedIndex = 1;
        Assert.Equal(2.5f, calculate.RealValue);
        Assert.Equal(1, calculate.Value);
    }

    [Fact]
    public void SelectionSurvivesARebuildOnlyWhereItFits()
    {
        RegisterFunctionSelectCalculate calculate = new RegisterFunctionSelectCalculate { MinVal = 0, MaxVal = 10, MaxSteps = 4, Factor = 1 };
        ComboBox box = Ui.Find<ComboBox>(calculate, "comboBoxFunctionSelect");
        box.SelectedIndex = 3;
        // With 8 steps the step is 1.25; index 3 still exists and now means 3 × 1.25 = 3.75.
        calculate.MaxSteps = 8;
        Assert.Equal(3, box.SelectedIndex);
        Assert.Equal(3.75f, calculate.RealValue);
        // With 2 steps only entries 0 to 2 exist, so index 3 no longer fits and the selection
        // becomes -1.
        calculate.MaxSteps = 2;
        Assert.Equal(-1, box.SelectedIndex);
    }

    [Fact]
    public void ARegisterValueSelectsAgainAfterAPick()
    {
        RegisterFunctionSelectCalculate calculate = new RegisterFunctionSelectCalculate { MinVal = 0, MaxVal = 3, MaxSteps = 3, Factor = 1, Appendix = "V" };
        RegisterFunctionSelectTests.AssertZeroSelectsAgainAfterAPick(calculate, "0.00 V");
    }

    [Fact]
    public void ValueReadsBackTheFieldsRegisterBits()
    {
        RegisterFunctionSelectCalculate calculate = new RegisterFunctionSelectCalculate { BitLSB = 2, BitMSB = 3, MinVal = 0, MaxVal = 3, MaxSteps = 3, Factor = 1 };
        // Bits 3..2 of 0xB6 are 01; unlike RegisterFunctionSelect, Value returns the field in
        // place, 1 << 2 = 0x04.
        calculate.Value = 0xB6;
        Assert.Equal(0x04, calculate.Value);
    }
}

public class RegisterTrackBarTests
{
    static RegisterTrackBar NewTrackBar()
    {
        // Eight steps from 1 to 5 give 0.5 per step; the middle label is (1 + 5) / 2 = 3.0.
        return new RegisterTrackBar { MaxSteps = 8, MinVal = 1, MaxVal = 5 };
    }

    [Fact]
    public void SliderShowsValueAndStepsWithinTheEnds()
    {
        RegisterTrackBar trackBar = NewTrackBar();
        int changes = 0;
        trackBar.ValueChanged += sender => changes++;
        Assert.Equal("5.0", Ui.Find<Label>(trackBar, "labelMaxVal").Text);
        Assert.Equal("3.0", Ui.Find<Label>(trackBar, "labelHalfRange").Text);
        Assert.Equal("1.0", Ui.Find<Label>(trackBar, "labelMinVal").Text);

        // Step 4 is 1 + 4 × 0.5 = 3.0, and the register box shows the step as two hex digits.
        trackBar.Value = 4;
        Assert.Equal("3.0", Ui.Find<TextBox>(trackBar, "textBoxDisplayVal").Text);
        Assert.Equal("04", Ui.Find<TextBox>(trackBar, "textBoxRegVal").Text);

        // Up by one gives 5 and a second event; 5 + 5 would pass the top step 8, so Up5 is
        // disabled and clicking it changes nothing.
        Ui.Click(trackBar, "buttonUp1");
        Assert.Equal(5, trackBar.Value);
        Assert.Equal(2, changes);
        Assert.False(Ui.Find<Button>(trackBar, "buttonUp5").Enabled);
        Ui.Click(trackBar, "buttonUp5");
        Assert.Equal(5, trackBar.Value);
        // Down by five from 5 reaches the bottom step 0, where Down1 is disabled.
        Ui.Click(trackBar, "buttonDown5");
        Assert.Equal(0, trackBar.Value);
        Assert.False(Ui.Find<Button>(trackBar, "buttonDown1").Enabled);

        // Values past MaxSteps are clamped to 8.
        trackBar.Value = 20;
        Assert.Equal(8, trackBar.Value);
    }

    [Fact]
    public void EnterSetsTheCodeOrSnapsThePhysicalValue()
    {
        RegisterTrackBar trackBar = NewTrackBar();
        // "0A" is read as hex 10 and clamped to step 8.
        Ui.Enter(trackBar, "textBoxRegVal", "0A");
        Assert.Equal(8, trackBar.Value);
        // 3.3 lies between step 4 (3.0) and step 5 (3.5) and is closer to 3.5, so step 5 is taken
        // and the box is rewritten as "3.5".
        Ui.Enter(trackBar, "textBoxDisplayVal", "3.3");
        Assert.Equal(5, trackBar.Value);
        Assert.Equal("3.5", Ui.Find<TextBox>(trackBar, "textBoxDisplayVal").Text);
        // 0.2 is below MinVal 1, so the bottom step 0 is taken.
        Ui.Enter(trackBar, "textBoxDisplayVal", "0.2");
        Assert.Equal(0, trackBar.Value);
    }

    [Fact]
    public void BadTextTurnsEitherBoxRed()
    {
        RegisterTrackBar trackBar = NewTrackBar();
        trackBar.Value = 2;
        // "G" is not a hex digit and "volts" is not a number; each box turns red and Value stays
        // 2.
        Assert.Equal(Color.Red, Ui.Enter(trackBar, "textBoxRegVal", "G").BackColor);
        Assert.Equal(Color.Red, Ui.Enter(trackBar, "textBoxDisplayVal", "volts").BackColor);
        Assert.Equal(2, trackBar.Value);
    }

    [Fact]
    public void RealValueMatchesTheShownValueWithoutMaxSteps()
    {
        // With no MaxSteps set, one step is one unit here, so step 10 shows 10.0 and RealValue is
        // 10.
        RegisterTrackBar trackBar = new RegisterTrackBar { MinVal = 0, MaxVal = 31, Value = 10 };
        Assert.Equal("10.0", Ui.Find<TextBox>(trackBar, "textBoxDisplayVal").Text);
        Assert.Equal(10f, trackBar.RealValue);
    }

}

public class RegisterMapTests
{
    /// <summary>
    /// Two Customer rows share address 0x01, one without a Device and one on device 0x3E, and one
    /// TI row sits at 0x02.
    /// </summary>
    const string Defaults = "<DataSetRegisterMap>" +
        "<RegisterMapCustomer><Reg_Address>0x01</Reg_Address><Name>A</Name><Display_Value>0x10</Display_Value><DAC_Value>0x11</DAC_Value><EEPROM_Value>0x12</EEPROM_Value></RegisterMapCustomer>" +
        "<RegisterMapCustomer><Device>0x3E</Device><Reg_Address>0x01</Reg_Address><Name>B</Name><Display_Value>0x50</Display_Value><DAC_Value>0x51</DAC_Value><EEPROM_Value>0x52</EEPROM_Value></RegisterMapCustomer>" +
        "<RegisterMapTI><Reg_Address>0x02</Reg_Address><Name>C</Name><Display_Value>0x20</Display_Value><DAC_Value>0x21</DAC_Value><EEPROM_Value>0x22</EEPROM_Value></RegisterMapTI>" +
        "</DataSetRegisterMap>";

    [Fact]
    public void DefaultsLoadAndValuesAreFoundByDeviceAndAddress()
    {
        RegisterMap map = new RegisterMap(EMappingType.eTPS65132);
        map.setDefaultRegisterMap(Defaults);
        // RegisterMapFull holds the Customer and TI rows together.
        Assert.Equal(3, map.DataSet.RegisterMapFull.Rows.Count);

        // Device -1 matches the row without a Device element; an address with no row gives -1.
        Assert.Equal(0x10, map.getDisplayValue(-1, 1));
        Assert.Equal(0x51, map.getDACValue(0x3E, 1));
        Assert.Equal(0x22, map.getEEPROMValue(-1, 2));
        Assert.Equal(-1, map.getDisplayValue(-1, 5));

        map.setDisplayValue(-1, 2, 0x2A);
        map.setDACValue(0x3E, 1, 0x5A);
        map.setEEPROMValue(-1, 1, 0x1A);
        Assert.Equal(0x2A, map.getDisplayValue(-1, 2));
        Assert.Equal(0x5A, map.getDACValue(0x3E, 1));
        // The write for device 0x3E left the device-less row at 0x01 at 0x11.
        Assert.Equal(0x11, map.getDACValue(-1, 1));
        Assert.Equal(0x1A, map.getEEPROMValue(-1, 1));
    }

    [Fact]
    public void FileReplacesOnlyTheTablesItHoldsRowsFor()
    {
        RegisterMap map = new RegisterMap(EMappingType.eTPS65132);
        map.setDefaultRegisterMap(Defaults);
        map.setDisplayValue(-1, 2, 0x7F);
        string file = Path.GetTempFileName();
        File.WriteAllText(file, "<DataSetRegisterMap><RegisterMapCustomer><Reg_Address>0x04</Reg_Address><Name>D</Name><Display_Value>0x40</Display_Value><DAC_Value>0x41</DAC_Value><EEPROM_Value>0x42</EEPROM_Value></RegisterMapCustomer></DataSetRegisterMap>");
        try
        {
            map.ReadXmlFromFile(file);
        }
        finally
        {
            File.Delete(file);
        }

        // The file's single Customer row replaces that table, so 0x01 is gone; the TI table,
        // absent from the file, keeps its row.
        Assert.Equal(1, map.DataSet.RegisterMapCustomer.Rows.Count);
        Assert.Equal(-1, map.getDisplayValue(-1, 1));
        Assert.Equal(0x40, map.getDisplayValue(-1, 4));
        // Address 0x02 shows its loaded 0x20 again, not the 0x7F set before the file was read.
        Assert.Equal(0x20, map.getDisplayValue(-1, 2));
        Assert.Equal(2, map.DataSet.RegisterMapFull.Rows.Count);
    }

    [Fact]
    public void CatalogAndIntelViewsEachGetTheTestRegisters()
    {
        RegisterMap map = new RegisterMap(EMappingType.eTPS650800);
        map.setDefaultRegisterMap("<DataSetRegisterMap>" +
            "<RegisterMapCatalogView><Reg_Address>0x01</Reg_Address><Display_Value>0x01</Display_Value></RegisterMapCatalogView>" +
            "<RegisterMapIntelView><Reg_Address>0x02</Reg_Address><Display_Value>0x02</Display_Value></RegisterMapIntelView>" +
            "<RegisterMapTestRegisters><Reg_Address>0xF0</Reg_Address><Display_Value>0xF0</Display_Value></RegisterMapTestRegisters>" +
            "</DataSetRegisterMap>");

        // Under this mapping type each view gets its own rows plus the test register 0xF0, and
        // RegisterMapFull stays empty.
        Assert.Equal(new[] { "0x01", "0xF0" }, Addresses(map.DataSet.RegisterMapFullCatalog));
        Assert.Equal(new[] { "0x02", "0xF0" }, Addresses(map.DataSet.RegisterMapFullIntel));
        Assert.Equal(0, map.DataSet.RegisterMapFull.Rows.Count);
    }

    static string[] Addresses(DataSetRegisterMap.DataTableRegisterMap table)
    {
        string[] addresses = new string[table.Rows.Count];
        for (int i = 0; i < addresses.Length; i++)
            addresses[i] = (string)table.Rows[i]["Reg_Address"];
        return addresses;
    }
}

public class RegisterControlButtonTests
{
    [Fact]
    public void WriteReadAndRead2ButtonsAskTheHostForDataTransfers()
    {
        // Both control types get the button handling from RegisterControl.
        foreach (RegisterControl control in new RegisterControl[] { new Register8Bit(), new RegisterTrackBar() })
        {
            int writes = 0;
            var reads = new List<RegisterControl.EMemorySelector>();
            control.SetDataToHardware += sender => writes++;
            control.GetDataFromHardware += (sender, memory) => reads.Add(memory);

            // Write raises SetDataToHardware; Read asks for the DAC and Read2 for the EEPROM, in
            // that order.
            Ui.Click(control, "buttonSet");
            Ui.Click(control, "buttonGet");
            Ui.Click(control, "buttonGet2");
            Assert.Equal(1, writes);
            Assert.Equal(new List<RegisterControl.EMemorySelector> { RegisterControl.EMemorySelector.eReadFromDac, RegisterControl.EMemorySelector.eReadFromEEPROM }, reads);
        }
    }

    [Fact]
    public void ButtonsAreEnabledAndDisabledByTheHost()
    {
        Register8Bit register = new Register8Bit { ButtonWriteEnabled = false };
        Assert.False(register.ButtonWrite.Enabled);
        register.ButtonRead2Enabled = false;
        Assert.False(register.ButtonRead2.Enabled);

        // enableButtons sets the buttons directly and leaves the ButtonWriteEnabled property as it
        // was.
        register.enableButtons(true, false, true);
        Assert.True(register.ButtonWrite.Enabled);
        Assert.False(register.ButtonRead.Enabled);
        Assert.True(register.ButtonRead2.Enabled);
        Assert.False(register.ButtonWriteEnabled);

        RegisterFunctionSelect noButtons = new RegisterFunctionSelect { ButtonReadEnabled = false };
        // ButtonRead is null for this control, and the call still completes.
        noButtons.enableButtons(false, false, false);
        Assert.False(noButtons.ButtonReadEnabled);
        Assert.Null(noButtons.ButtonRead);
    }
}
