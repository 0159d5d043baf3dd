/*
 * Holds a typed register-map DataSet for one of two mapping types and lets callers read and write
 * per-register values by device and address. setDefaultRegisterMap stores an XML string and loads
 * it, and ReadXmlFromFile reloads that default before overlaying the Customer and TI tables from a
 * file. After each load, buildFull rebuilds the combined tables that the mapping type selects. The
 * get and set methods scan every table in the DataSet for rows matching the device and address.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Xml;

namespace RegisterControls
{
    public enum EMappingType
    {
        eTPS65132,
        eTPS650800
    }

    public class RegisterMap : System.ComponentModel.Component
    {
        /// <summary>
        /// Fixed at construction; it decides which combined tables buildFull fills.
        /// </summary>
        private EMappingType mappingType;
        /// <summary>
        /// Must be set through setDefaultRegisterMap before ReadXmlFromFile, because a null string
        /// makes the StringReader in loadDefaultMapping throw.
        /// </summary>
        private string defaultRegisterMap;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public RegisterMap(EMappingType mapType)
        {
            // This call is required by the Windows.Forms Component Designer.
            InitializeComponent();

            mappingType = mapType;
        }

        /// <summary>
        /// Adding to the container means disposing the container also disposes this component.
        /// </summary>
        public RegisterMap(System.ComponentModel.IContainer container, EMappingType mapType)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent();

            mappingType = mapType;
        }

        /// <summary>
        /// The same instance lives for the component's lifetime, so anyone holding the DataSet
        /// property sees every later reload.
        /// </summary>
        private DataSetRegisterMap dsRegisterMap = new DataSetRegisterMap();

        private void loadDefaultMapping()
        {
            StringReader sr = new StringReader(defaultRegisterMap);


            // Clearing first keeps rows from an earlier load or edit from mixing with the freshly
            // read default.
            dsRegisterMap.Clear();
            dsRegisterMap.ReadXml(sr);

            buildFull();


        }

        public void ReadXmlFromFile(string filename)
        {
            // A separate DataSet is needed so the file is parsed without disturbing the default
            // rows already loaded.
            DataSetRegisterMap tempDataSet = new DataSetRegisterMap();
            
            //load defualt mappings then replace
            loadDefaultMapping();


            using (TextReader tr = File.OpenText(filename))
            {
                tempDataSet.Clear();
                // DTD processing is ignored and no resolver is set, so reading the file fetches no
                // external resources.
                tempDataSet.ReadXml(XmlReader.Create(tr, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }));
            }

            // A table is replaced only when the file has rows for it; an empty or absent table
            // keeps its default rows, and tables other than Customer and TI always keep the
            // default.
            if (tempDataSet.RegisterMapCustomer.Rows.Count > 0)
            {
                dsRegisterMap.RegisterMapCustomer.Clear();
                dsRegisterMap.RegisterMapCustomer.Merge(tempDataSet.RegisterMapCustomer);
            }

            if (tempDataSet.RegisterMapTI.Rows.Count > 0)
            {
                dsRegisterMap.RegisterMapTI.Clear();
                dsRegisterMap.RegisterMapTI.Merge(tempDataSet.RegisterMapTI);
            }

            // The combined tables must be rebuilt here because the Customer and TI sources may
            // have changed above.
            buildFull();

        }

        private void buildFull()
        {
            if (mappingType == EMappingType.eTPS65132)
            {
                // Clearing before merging makes the rebuild repeatable rather than adding onto the
                // previous contents.
                dsRegisterMap.RegisterMapFull.Clear();
                dsRegisterMap.RegisterMapFull.Merge(dsRegisterMap.RegisterMapCustomer);
                dsRegisterMap.RegisterMapFull.Merge(dsRegisterMap.RegisterMapTI);
            }
            else if (mappingType == EMappingType.eTPS650800)
            {
                dsRegisterMap.RegisterMapFullCatalog.Clear();
                dsRegisterMap.RegisterMapFullIntel.Clear();

                dsRegisterMap.RegisterMapFullCatalog.Merge(dsRegisterMap.RegisterMapCatalogView);
                dsRegisterMap.RegisterMapFullIntel.Merge(dsRegisterMap.RegisterMapIntelView);

                // The test registers go into both combined tables, so each view ends with its own
                // rows plus the shared test rows.
                dsRegisterMap.RegisterMapFullCatalog.Merge(dsRegisterMap.RegisterMapTestRegisters);
                dsRegisterMap.RegisterMapFullIntel.Merge(dsRegisterMap.RegisterMapTestRegisters);

            }
        }

        public DataSetRegisterMap DataSet
        {
            get
            {
                return dsRegisterMap;
            }

        }

        public int getDACValue(int device, int address)
        {
            int retVal =-1;

            // The break below leaves only the inner loop, so every table is searched. When the
            // register appears in several tables, for example Customer and Full, the value from
            // the table that comes last in Tables is returned.
            foreach (DataSetRegisterMap.DataTableRegisterMap db in dsRegisterMap.Tables)
            {
                foreach (DataSetRegisterMap.DataTableRegisterMap.DataRowRegisterMap dr in db.Rows)
                {
                    if (dr.Address == address && dr.Device == device)
                    {
                        retVal = dr.DACValue;
                        break;
                    }
                }
            }

            // Returns -1 when no table has a row for that device and address.
            return retVal;
        }

        public void setDACValue(int device, int address, int val)
        {
             // The first matching row in each table is written, so every copy of the register,
             // such as in Customer and in Full, gets the new value.
             foreach (DataSetRegisterMap.DataTableRegisterMap db in dsRegisterMap.Tables)
            {
                foreach (DataSetRegisterMap.DataTableRegisterMap.DataRowRegisterMap dr in db.Rows)
                {
                    if (dr.Address == address && dr.Device == device)
                    {
                        dr.DACValue = val;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Searches the same way as getDACValue: the last matching table wins, and -1 is returned
        /// when nothing matches.
        /// </summary>
        public int getEEPROMValue(int device, int address)
        {
            int retVal = -1;

            foreach (DataSetRegisterMap.DataTableRegisterMap db in dsRegisterMap.Tables)
            {
                foreach (DataSetRegisterMap.DataTableRegisterMap.DataRowRegisterMap dr in db.Rows)
                {
                    if (dr.Address == address && dr.Device == device)
                    {
                        retVal = dr.EEPROMValue;
                        break;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Like setDACValue, this writes to the first match in each table that holds the register.
        /// </summary>
        public void setEEPROMValue(int device, int address, int val)
        {
            foreach (DataSetRegisterMap.DataTableRegisterMap db in dsRegisterMap.Tables)
            {
                foreach (DataSetRegisterMap.DataTableRegisterMap.DataRowRegisterMap dr in db.Rows)
                {
                    if (dr.Address == address && dr.Device == device)
                    {
                        dr.EEPROMValue = val;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same lookup rules as getDACValue, returning -1 when no row matches.
        /// </summary>
        public int getDisplayValue(int device, int address)
        {
            int retVal = -1;

            foreach (DataSetRegisterMap.DataTableRegisterMap db in dsRegisterMap.Tables)
            {
                foreach (DataSetRegisterMap.DataTableRegisterMap.DataRowRegisterMap dr in db.Rows)
                {
                    if (dr.Address == address && dr.Device == device)
                    {
                        retVal = dr.DisplayValue;
                        break;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Updates the first matching row in each table, keeping the copies of the register
        /// consistent.
        /// </summary>
        public void setDisplayValue(int device, int address, int val)
        {
            foreach (DataSetRegisterMap.DataTableRegisterMap db in dsRegisterMap.Tables)
            {
                foreach (DataSetRegisterMap.DataTableRegisterMap.DataRowRegisterMap dr in db.Rows)
                {
                    if (dr.Address == address && dr.Device == device)
                    {
                        dr.DisplayValue = val;
                        break;
                    }
                }
            }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
           /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion

        /// <summary>
        /// Reloading at once throws away any rows read from a file and any values set since the
        /// last load.
        /// </summary>
        public void setDefaultRegisterMap(string defRegMap)
        {
            defaultRegisterMap = defRegMap;
            loadDefaultMapping();
        }
    }
}
