namespace Intel.SoftwareManager.DataProvider.IRC.DataCache {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlRootAttribute("DataSetCache")]
    public partial class DataSetCache : global::System.Data.DataSet {
        
        private SerialNumbersMediaIDValudationDataTable tableSerialNumbersMediaIDValudation;
        
        private SerialNumbersInformationDataTable tableSerialNumbersInformation;
        
        private ProductDataDataTable tableProductData;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public DataSetCache() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public SerialNumbersMediaIDValudationDataTable SerialNumbersMediaIDValudation {
            get {
                return this.tableSerialNumbersMediaIDValudation;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public SerialNumbersInformationDataTable SerialNumbersInformation {
            get {
                return this.tableSerialNumbersInformation;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ProductDataDataTable ProductData {
            get {
                return this.tableProductData;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "DataSetCache";
            this.Namespace = "http://tempuri.org/DataSetCache.xsd";
            this.EnforceConstraints = true;
            this.tableSerialNumbersMediaIDValudation = new SerialNumbersMediaIDValudationDataTable();
            base.Tables.Add(this.tableSerialNumbersMediaIDValudation);
            this.tableSerialNumbersInformation = new SerialNumbersInformationDataTable();
            base.Tables.Add(this.tableSerialNumbersInformation);
            this.tableProductData = new ProductDataDataTable();
            base.Tables.Add(this.tableProductData);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class SerialNumbersMediaIDValudationDataTable : global::System.Data.DataTable {
            
            private global::System.Data.DataColumn columnserial_number;
            
            private global::System.Data.DataColumn columnmedia_id_status_list;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SerialNumbersMediaIDValudationDataTable() {
                this.TableName = "SerialNumbersMediaIDValudation";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn serial_numberColumn {
                get {
                    return this.columnserial_number;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn media_id_status_listColumn {
                get {
                    return this.columnmedia_id_status_list;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SerialNumbersMediaIDValudationRow AddSerialNumbersMediaIDValudationRow(string serial_number, string media_id_status_list) {
                SerialNumbersMediaIDValudationRow rowSerialNumbersMediaIDValudationRow = ((SerialNumbersMediaIDValudationRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        serial_number, 
                        media_id_status_list};
                rowSerialNumbersMediaIDValudationRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowSerialNumbersMediaIDValudationRow);
                return rowSerialNumbersMediaIDValudationRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SerialNumbersMediaIDValudationRow FindByserial_number(string serial_number) {
                return ((SerialNumbersMediaIDValudationRow)(this.Rows.Find(new object[] {
                            serial_number})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnserial_number = new global::System.Data.DataColumn("serial_number", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnserial_number);
                this.columnmedia_id_status_list = new global::System.Data.DataColumn("media_id_status_list", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnmedia_id_status_list);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnserial_number}, true));
                this.columnserial_number.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SerialNumbersMediaIDValudationRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(SerialNumbersMediaIDValudationRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class SerialNumbersInformationDataTable : global::System.Data.DataTable {
            
            private global::System.Data.DataColumn columnserial_number;
            
            private global::System.Data.DataColumn columnsubscription_end_date;
            
            private global::System.Data.DataColumn columnlicense_end_date;
            
            private global::System.Data.DataColumn columnsupport_type;
            
            private global::System.Data.DataColumn columnproduct_name;
            
            private global::System.Data.DataColumn columnproduct_version;
            
            private global::System.Data.DataColumn columnpurchase_url;
            
            private global::System.Data.DataColumn columnretired;
            
            private global::System.Data.DataColumn columninvalid;
            
            private global::System.Data.DataColumn columnsave_date;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SerialNumbersInformationDataTable() {
                this.TableName = "SerialNumbersInformation";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn serial_numberColumn {
                get {
                    return this.columnserial_number;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn subscription_end_dateColumn {
                get {
                    return this.columnsubscription_end_date;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn license_end_dateColumn {
                get {
                    return this.columnlicense_end_date;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn support_typeColumn {
                get {
                    return this.columnsupport_type;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn product_nameColumn {
                get {
                    return this.columnproduct_name;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn product_versionColumn {
                get {
                    return this.columnproduct_version;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn purchase_urlColumn {
                get {
                    return this.columnpurchase_url;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn retiredColumn {
                get {
                    return this.columnretired;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn invalidColumn {
                get {
                    return this.columninvalid;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn save_dateColumn {
                get {
                    return this.columnsave_date;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SerialNumbersInformationRow AddSerialNumbersInformationRow(string serial_number, global::System.DateTime subscription_end_date, global::System.DateTime license_end_date, string support_type, string product_name, string product_version, string purchase_url, bool retired, bool invalid, global::System.DateTime save_date) {
                SerialNumbersInformationRow rowSerialNumbersInformationRow = ((SerialNumbersInformationRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        serial_number, 
                        subscription_end_date, 
                        license_end_date, 
                        support_type, 
                        product_name, 
                        product_version, 
                        purchase_url, 
                        retired, 
                        invalid, 
                        save_date};
                rowSerialNumbersInformationRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowSerialNumbersInformationRow);
                return rowSerialNumbersInformationRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SerialNumbersInformationRow FindByserial_number(string serial_number) {
                return ((SerialNumbersInformationRow)(this.Rows.Find(new object[] {
                            serial_number})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnserial_number = new global::System.Data.DataColumn("serial_number", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnserial_number);
                this.columnsubscription_end_date = new global::System.Data.DataColumn("subscription_end_date", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsubscription_end_date);
                this.columnlicense_end_date = new global::System.Data.DataColumn("license_end_date", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnlicense_end_date);
                this.columnsupport_type = new global::System.Data.DataColumn("support_type", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsupport_type);
                this.columnproduct_name = new global::System.Data.DataColumn("product_name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnproduct_name);
                this.columnproduct_version = new global::System.Data.DataColumn("product_version", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnproduct_version);
                this.columnpurchase_url = new global::System.Data.DataColumn("purchase_url", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpurchase_url);
                this.columnretired = new global::System.Data.DataColumn("retired", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnretired);
                this.columninvalid = new global::System.Data.DataColumn("invalid", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columninvalid);
                this.columnsave_date = new global::System.Data.DataColumn("save_date", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsave_date);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnserial_number}, true));
                this.columnserial_number.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SerialNumbersInformationRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(SerialNumbersInformationRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class ProductDataDataTable : global::System.Data.DataTable {
            
            private global::System.Data.DataColumn columnmedia_id;
            
            private global::System.Data.DataColumn columnupdate_id;
            
            private global::System.Data.DataColumn columnirc_data;
            
            private global::System.Data.DataColumn columnsave_date;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ProductDataDataTable() {
                this.TableName = "ProductData";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn media_idColumn {
                get {
                    return this.columnmedia_id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn update_idColumn {
                get {
                    return this.columnupdate_id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn irc_dataColumn {
                get {
                    return this.columnirc_data;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn save_dateColumn {
                get {
                    return this.columnsave_date;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ProductDataRow AddProductDataRow(string media_id, string update_id, string irc_data, global::System.DateTime save_date) {
                ProductDataRow rowProductDataRow = ((ProductDataRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        media_id, 
                        update_id, 
                        irc_data, 
                        save_date};
                rowProductDataRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowProductDataRow);
                return rowProductDataRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ProductDataRow FindBymedia_idupdate_id(string media_id, string update_id) {
                return ((ProductDataRow)(this.Rows.Find(new object[] {
                            media_id, 
                            update_id})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnmedia_id = new global::System.Data.DataColumn("media_id", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnmedia_id);
                this.columnupdate_id = new global::System.Data.DataColumn("update_id", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnupdate_id);
                this.columnirc_data = new global::System.Data.DataColumn("irc_data", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnirc_data);
                this.columnsave_date = new global::System.Data.DataColumn("save_date", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsave_date);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnmedia_id, 
                                this.columnupdate_id}, true));
                this.columnmedia_id.AllowDBNull = false;
                this.columnupdate_id.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ProductDataRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(ProductDataRow);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class SerialNumbersMediaIDValudationRow : global::System.Data.DataRow {
            
            private SerialNumbersMediaIDValudationDataTable tableSerialNumbersMediaIDValudation;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SerialNumbersMediaIDValudationRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSerialNumbersMediaIDValudation = ((SerialNumbersMediaIDValudationDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string serial_number {
                get {
                    return ((string)(this[this.tableSerialNumbersMediaIDValudation.serial_numberColumn]));
                }
                set {
                    this[this.tableSerialNumbersMediaIDValudation.serial_numberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string media_id_status_list {
                get {
                    try {
                        return ((string)(this[this.tableSerialNumbersMediaIDValudation.media_id_status_listColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'media_id_status_list\' in table \'SerialNumbersMediaIDValudation\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSerialNumbersMediaIDValudation.media_id_status_listColumn] = value;
                }
            }
            
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class SerialNumbersInformationRow : global::System.Data.DataRow {
            
            private SerialNumbersInformationDataTable tableSerialNumbersInformation;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SerialNumbersInformationRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSerialNumbersInformation = ((SerialNumbersInformationDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string serial_number {
                get {
                    return ((string)(this[this.tableSerialNumbersInformation.serial_numberColumn]));
                }
                set {
                    this[this.tableSerialNumbersInformation.serial_numberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.DateTime subscription_end_date {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableSerialNumbersInformation.subscription_end_dateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'subscription_end_date\' in table \'SerialNumbersInformation\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSerialNumbersInformation.subscription_end_dateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.DateTime license_end_date {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableSerialNumbersInformation.license_end_dateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'license_end_date\' in table \'SerialNumbersInformation\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSerialNumbersInformation.license_end_dateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string support_type {
                get {
                    try {
                        return ((string)(this[this.tableSerialNumbersInformation.support_typeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'support_type\' in table \'SerialNumbersInformation\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSerialNumbersInformation.support_typeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string product_name {
                get {
                    try {
                        return ((string)(this[this.tableSerialNumbersInformation.product_nameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'product_name\' in table \'SerialNumbersInformation\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSerialNumbersInformation.product_nameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string product_version {
                get {
                    try {
                        return ((string)(this[this.tableSerialNumbersInformation.product_versionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'product_version\' in table \'SerialNumbersInformation\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSerialNumbersInformation.product_versionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string purchase_url {
                get {
                    try {
                        return ((string)(this[this.tableSerialNumbersInformation.purchase_urlColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'purchase_url\' in table \'SerialNumbersInformation\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSerialNumbersInformation.purchase_urlColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool retired {
                get {
                    try {
                        return ((bool)(this[this.tableSerialNumbersInformation.retiredColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'retired\' in table \'SerialNumbersInformation\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSerialNumbersInformation.retiredColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool invalid {
                get {
                    try {
                        return ((bool)(this[this.tableSerialNumbersInformation.invalidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'invalid\' in table \'SerialNumbersInformation\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSerialNumbersInformation.invalidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.DateTime save_date {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableSerialNumbersInformation.save_dateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'save_date\' in table \'SerialNumbersInformation\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSerialNumbersInformation.save_dateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Issave_dateNull() {
                return this.IsNull(this.tableSerialNumbersInformation.save_dateColumn);
            }
            
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ProductDataRow : global::System.Data.DataRow {
            
            private ProductDataDataTable tableProductData;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ProductDataRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableProductData = ((ProductDataDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string media_id {
                get {
                    return ((string)(this[this.tableProductData.media_idColumn]));
                }
                set {
                    this[this.tableProductData.media_idColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string update_id {
                get {
                    return ((string)(this[this.tableProductData.update_idColumn]));
                }
                set {
                    this[this.tableProductData.update_idColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string irc_data {
                get {
                    try {
                        return ((string)(this[this.tableProductData.irc_dataColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'irc_data\' in table \'ProductData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableProductData.irc_dataColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.DateTime save_date {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableProductData.save_dateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'save_date\' in table \'ProductData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableProductData.save_dateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Issave_dateNull() {
                return this.IsNull(this.tableProductData.save_dateColumn);
            }
            
        }
        
    }
}
