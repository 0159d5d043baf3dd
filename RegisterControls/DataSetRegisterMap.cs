/*
 * Keeps register map data in memory as eight named tables that share one seven-column string
 * schema, and lets callers read and write the numeric columns of a row as ints stored as hex text.
 * The outer DataSet builds its tables in field initializers, which run before the constructor body
 * adds them to Tables, and each getter returns one of those same instances. The nested table
 * overrides row creation so that NewRow yields the typed row. The row's properties convert between
 * int and "0x" text on every access, with nothing cached.
 */
using System;
using System.Data;
using System.Globalization;

namespace RegisterControls
{

    /// <summary>
    /// Eight register map tables, all with the same schema from DataTableRegisterMap.
    /// </summary>
    public class DataSetRegisterMap : DataSet
    {
        /// <summary>
        /// The eight names given in the field initializers are distinct, which Tables.Add requires
        /// within one DataSet.
        /// </summary>
        public DataSetRegisterMap()
        {
            // DataSetName becomes the root element name when the set is written as XML.
            DataSetName = "DataSetRegisterMap";
            // create Customer dataTable 
            
            Tables.Add(dtRMCustomer);
            
            Tables.Add(dtRMTI);
            Tables.Add(dtRMFull);
            Tables.Add(dtRMCatalogView);
            Tables.Add(dtRMIntelView);
            Tables.Add(dtRMTestRegisters);
            Tables.Add(dtRMFullCatalog);
            Tables.Add(dtRMFullIntel);
        }

        /// <summary>
        /// Each getter returns the instance held in Tables, so rows added through the property or
        /// through Tables end up in the same table.
        /// </summary>
        private DataTableRegisterMap dtRMCustomer = new DataTableRegisterMap("RegisterMapCustomer");
        public DataTableRegisterMap RegisterMapCustomer
        {
            get { return dtRMCustomer; }
        }

        private DataTableRegisterMap dtRMTI = new DataTableRegisterMap("RegisterMapTI");
        public DataTableRegisterMap RegisterMapTI
        {
            get { return dtRMTI; }
        }

        private readonly DataTableRegisterMap dtRMFull = new DataTableRegisterMap("RegisterMapFull");
        public DataTableRegisterMap RegisterMapFull
        {
            get { return dtRMFull; }
        }

        private readonly DataTableRegisterMap dtRMCatalogView = new DataTableRegisterMap("RegisterMapCatalogView");
        public DataTableRegisterMap RegisterMapCatalogView
        {
            get { return dtRMCatalogView; }
        }

        private readonly DataTableRegisterMap dtRMIntelView = new DataTableRegisterMap("RegisterMapIntelView");
        public DataTableRegisterMap RegisterMapIntelView
        {
            get { return dtRMIntelView; }
        }

        private readonly DataTableRegisterMap dtRMTestRegisters = new DataTableRegisterMap("RegisterMapTestRegisters");
        public DataTableRegisterMap RegisterMapTestRegisters
        {
            get { return dtRMTestRegisters; }
        }

        private readonly DataTableRegisterMap dtRMFullCatalog = new DataTableRegisterMap("RegisterMapFullCatalog");
        public DataTableRegisterMap RegisterMapFullCatalog
        {
            get { return dtRMFullCatalog; }
        }

        private readonly DataTableRegisterMap dtRMFullIntel = new DataTableRegisterMap("RegisterMapFullIntel");
        public DataTableRegisterMap RegisterMapFullIntel
        {
            get { return dtRMFullIntel; }
        }


        /// <summary>
        /// The constructor fixes the column names, and DataRowRegisterMap looks each one up by name
        /// on every access, so renaming a column here means changing its indexer string there too.
        /// </summary>
        public class DataTableRegisterMap : DataTable
        {
            public DataTableRegisterMap(string name)
            {
                TableName = name;
                // Every column is a string. The typed row properties store numbers as
                // "0x"-prefixed hex text.
                Columns.Add(new DataColumn("Device", typeof(string)));
                // Reg_Address backs the Address property, not a property with the column's own
                // name.
                Columns.Add(new DataColumn("Reg_Address", typeof(string)));
                Columns.Add(new DataColumn("Name", typeof(string)));
                Columns.Add(new DataColumn("Display_Value", typeof(string)));
                Columns.Add(new DataColumn("DAC_Value", typeof(string)));
                Columns.Add(new DataColumn("EEPROM_Value", typeof(string)));
                Columns.Add(new DataColumn("Factory_Value", typeof(string)));
                // Parsed as hex into an int, "0xFFFFFFFF" gives -1.
                Columns["Device"].DefaultValue = "0xFFFFFFFF";
            }

            /// <summary>
            /// This override and NewRowFromBuilder make the table create DataRowRegisterMap rows,
            /// so the cast in NewRow holds.
            /// </summary>
            protected override System.Type GetRowType()
            {
                return typeof(DataRowRegisterMap);
            }

            /// <summary>
            /// base.NewRow reaches this override through the builder, so each new row is a
            /// DataRowRegisterMap already filled with the column defaults, including the Device
            /// text.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new DataRowRegisterMap(builder);
            }

            /// <summary>
            /// Hides the base NewRow. A call made through a plain DataTable reference returns a
            /// DataRow-typed result.
            /// </summary>
            public new DataRowRegisterMap NewRow()
            {
                // The row is detached until it is added with Rows.Add.
                return (DataRowRegisterMap)base.NewRow();
            }

            

            /// <summary>
            /// Because every property goes through the text, a round trip is a format followed by a
            /// parse: writing 26 stores "0x1A", which reads back as 26.
            /// </summary>
            public class DataRowRegisterMap : DataRow
            {
                private readonly DataTableRegisterMap dtRM;

                /// <summary>
                /// Internal, so outside the assembly rows are created only through the table;
                /// base(rb) attaches the row before Table is read.
                /// </summary>
                internal DataRowRegisterMap(DataRowBuilder rb) : base(rb)
                {
                    dtRM = (DataTableRegisterMap)Table;
                }

                public int DisplayValue
                {
                    get
                    {
                        // Substring(2) drops the first two characters, so "0x1A" reads as 26. A
                        // DBNull cell fails the string cast, and text shorter than two characters
                        // throws.
                        var valStr = (string)this["Display_Value"];
                        // A number that does not fit in 32 bits throws OverflowException, and text
                        // with no prefix loses its first two digits, so "1234" reads as 0x34,
                        // which is 52.
                        return (int.Parse(valStr.Substring(2),
                                          NumberStyles.HexNumber));
                    }
                    set
                    {
                        // Writes at least two uppercase hex digits: 5 becomes "0x05" and 300
                        // becomes "0x12C".
                        this["Display_Value"] = string.Format("0x{0:X2}", value);
                    }
                }

                public int DACValue
                {
                    get
                    {
                        var valStr = (string)this["DAC_Value"];
                        // Same parse as DisplayValue: "0xFF" gives 255.
                        return (int.Parse(valStr.Substring(2),
                                          NumberStyles.HexNumber));
                    }
                    set
                    {
                        this["DAC_Value"] = string.Format("0x{0:X2}", value);
                    }
                }

                public int EEPROMValue
                {
                    get
                    {
                        var valStr = (string)this["EEPROM_Value"];
                        return (int.Parse(valStr.Substring(2),
                                          NumberStyles.HexNumber));
                    }
                    set
                    {
                        // Values above 0xFF only gain digits, so 4096 is stored as "0x1000".
                        this["EEPROM_Value"] = string.Format("0x{0:X2}", value);
                    }
                }

                public int Device
                {
                    get
                    {
                        string valStr;
                        // Unlike the other numeric columns, a null Device reads as the default
                        // text, which gives -1.
                        if (this["Device"].GetType()==typeof(System.DBNull))
                        {
                            valStr = "0xFFFFFFFF";
                        }
                        else
                        {
                            valStr = (string)this["Device"];
                        }
                        // HexNumber reads eight digits as a 32-bit pattern, so text the setter
                        // writes for a negative number parses back to the same number.
                        return (int.Parse(valStr.Substring(2),
                                          NumberStyles.HexNumber));
                    }
                    set
                    {
                            // With X2, -1 is written as "0xFFFFFFFF", which reads back as -1.
                            this["Device"] = string.Format("0x{0:X2}", value);
                    }
                }

                public int Address
                {
                    get
                    {
                        var valStr = (string)this["Reg_Address"];
                        // Reg_Address has no default, so this cast throws on a new row whose
                        // address was never set.
                        return (int.Parse(valStr.Substring(2),
                                          NumberStyles.HexNumber));
                    }
                    set
                    {
                        this["Reg_Address"] = string.Format("0x{0:X2}", value);
                    }
                }

                public int FactoryValue
                {
                    get
                    {
                        var valStr = (string)this["Factory_Value"];
                        return (int.Parse(valStr.Substring(2),
                                          NumberStyles.HexNumber));
                    }
                    set
                    {
                        // Factory_Value has no default either, so the getter fails on a row where
                        // this setter never ran.
                        this["Factory_Value"] = string.Format("0x{0:X2}", value);
                    }
                }

                public string Name
                {
                    get
                    {
                        // Throws on a DBNull cell, because the cast to string fails.
                        return ((string)this["Name"]);
                    }
                    set
                    {
                        // Stores the text exactly as given, with no prefix or formatting.
                        this["Name"] = value;
                    }
                }
            }
        }
    }
}
