namespace Kokyosuikei.Entity.Graph {
    using Torlafen.Framework2010.Entity;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml;
    using System.Xml.Schema;
    using System.Data;
    using System.Data.Common;
    using log4net;
    using System.Runtime.Serialization;
    using System.Collections.Generic;
    using System.Collections;
    using System.Text;
    using Diagnostics = global::System.Diagnostics;
    using CodeDom = global::System.CodeDom;


    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("G102_SAISYUTSU")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public class G102_SAISYUTSU : global::System.Data.DataSet {
        
        private G102_SAISYUTSUDataTable tableG102_SAISYUTSU;
        
        private global::System.Data.SchemaSerializationMode _schemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
        
        [Diagnostics.DebuggerNonUserCode]
        [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public G102_SAISYUTSU() {
            this.BeginInit();
            this.InitClass();
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler1;
            base.Relations.CollectionChanged += schemaChangedHandler1;
            this.EndInit();
            GetLogger();
        }
        
        [Diagnostics.DebuggerNonUserCode()]
        [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected G102_SAISYUTSU(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context, false) {
            if ((this.IsBinarySerialized(info, context) == true)) {
                this.InitVars(false);
                global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
                this.Tables.CollectionChanged += schemaChangedHandler1;
                this.Relations.CollectionChanged += schemaChangedHandler1;
                return;
            }
            string strSchema = ((string)(info.GetValue("XmlSchema", typeof(string))));
            if ((this.DetermineSchemaSerializationMode(info, context) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXmlSchema(new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(strSchema)));
                if ((ds.Tables["G102_SAISYUTSU"] != null)) {
                    base.Tables.Add(new G102_SAISYUTSUDataTable(ds.Tables["G102_SAISYUTSU"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                this.ReadXmlSchema(new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(strSchema)));
            }
            this.GetSerializationData(info, context);
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            this.Relations.CollectionChanged += schemaChangedHandler;
        }
        
        [Diagnostics.DebuggerNonUserCode()]
        [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public G102_SAISYUTSUDataTable _G102_SAISYUTSU {
            get {
                return this.tableG102_SAISYUTSU;
            }
        }
        
        [Diagnostics.DebuggerNonUserCode()]
        [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.BrowsableAttribute(true)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public override global::System.Data.SchemaSerializationMode SchemaSerializationMode {
            get {
                return this._schemaSerializationMode;
            }
            set {
                this._schemaSerializationMode = value;
            }
        }
        
        [Diagnostics.DebuggerNonUserCode()]
        [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new global::System.Data.DataTableCollection Tables {
            get {
                return base.Tables;
            }
        }
        
        [Diagnostics.DebuggerNonUserCode()]
        [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new global::System.Data.DataRelationCollection Relations {
            get {
                return base.Relations;
            }
        }
        
        [Diagnostics.DebuggerNonUserCode()]
        [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected override void InitializeDerivedDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [Diagnostics.DebuggerNonUserCode()]
        [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public override global::System.Data.DataSet Clone() {
            G102_SAISYUTSU cln = ((G102_SAISYUTSU)(base.Clone()));
            cln.InitVars();
            cln.SchemaSerializationMode = this.SchemaSerializationMode;
            return cln;
        }
        
        [Diagnostics.DebuggerNonUserCode()]
        [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected override bool ShouldSerializeTables() {
            return false;
        }
        
        [Diagnostics.DebuggerNonUserCode()]
        [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected override bool ShouldSerializeRelations() {
            return false;
        }
        
        [Diagnostics.DebuggerNonUserCode()]
        [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected override void ReadXmlSerializable(global::System.Xml.XmlReader reader) {
            if ((this.DetermineSchemaSerializationMode(reader) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                this.Reset();
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXml(reader);
                if ((ds.Tables["G102_SAISYUTSU"] != null)) {
                    base.Tables.Add(new G102_SAISYUTSUDataTable(ds.Tables["G102_SAISYUTSU"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                this.ReadXml(reader);
                this.InitVars();
            }
        }

        [Diagnostics.DebuggerNonUserCode()]
        [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }
        
        [Diagnostics.DebuggerNonUserCode()]
        [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars() {
            this.InitVars(true);
        }
        
        [Diagnostics.DebuggerNonUserCode()]
        [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars(bool initTable) {
            this.tableG102_SAISYUTSU = ((G102_SAISYUTSUDataTable)(base.Tables["G102_SAISYUTSU"]));
            if ((initTable == true)) {
                if ((this.tableG102_SAISYUTSU != null)) {
                    this.tableG102_SAISYUTSU.InitVars();
                }
            }
        }
        
        [Diagnostics.DebuggerNonUserCode()]
        [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitClass() {
            this.DataSetName = "G102_SAISYUTSU";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/G102_SAISYUTSU.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableG102_SAISYUTSU = new G102_SAISYUTSUDataTable();
            base.Tables.Add(this.tableG102_SAISYUTSU);
        }
        
        [Diagnostics.DebuggerNonUserCode()]
        [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private bool ShouldSerialize_G102_SAISYUTSU() {
            return false;
        }
        
        [Diagnostics.DebuggerNonUserCode()]
        [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void SchemaChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs e) {
            if ((e.Action == global::System.ComponentModel.CollectionChangeAction.Remove)) {
                this.InitVars();
            }
        }
        
        [Diagnostics.DebuggerNonUserCode()]
        [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
            G102_SAISYUTSU ds = new G102_SAISYUTSU();
            global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
            global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
            global::System.Xml.Schema.XmlSchemaAny any = new global::System.Xml.Schema.XmlSchemaAny();
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
            if (xs.Contains(dsSchema.TargetNamespace)) {
                global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                try {
                    global::System.Xml.Schema.XmlSchema schema = null;
                    dsSchema.Write(s1);
                    for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                        schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                        s2.SetLength(0);
                        schema.Write(s2);
                        if ((s1.Length == s2.Length)) {
                            s1.Position = 0;
                            s2.Position = 0;
                            for (; ((s1.Position != s1.Length) 
                                        && (s1.ReadByte() == s2.ReadByte())); ) {
                                ;
                            }
                            if ((s1.Position == s1.Length)) {
                                return type;
                            }
                        }
                    }
                }
                finally {
                    if ((s1 != null)) {
                        s1.Close();
                    }
                    if ((s2 != null)) {
                        s2.Close();
                    }
                }
            }
            xs.Add(dsSchema);
            return type;
        }

        [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public delegate void G102_SAISYUTSURowChangeEventHandler(object sender, G102_SAISYUTSURowChangeEvent e);

        /// <summary>
        /// Represents the strongly named DataTable class.
        /// </summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public class G102_SAISYUTSUDataTable : global::System.Data.TypedTableBase<G102_SAISYUTSURow> {
            
            private global::System.Data.DataColumn columnCHOSA_NENDO;
            
            private global::System.Data.DataColumn columnX_NENDO;
            
            private global::System.Data.DataColumn columnVALUE_JINKEN;
            
            private global::System.Data.DataColumn columnVALUE_BUKEN;
            
            private global::System.Data.DataColumn columnVALUE_HOSYU;
            
            private global::System.Data.DataColumn columnVALUE_FUJYO;
            
            private global::System.Data.DataColumn columnVALUE_HOJYO;
            
            private global::System.Data.DataColumn columnVALUE_KEIHI;
            
            private global::System.Data.DataColumn columnVALUE_KOSAI;
            
            private global::System.Data.DataColumn columnVALUE_TUMITATE;
            
            private global::System.Data.DataColumn columnVALUE_KURIDASHI;
            
            private global::System.Data.DataColumn columnJINKEN;
            
            private global::System.Data.DataColumn columnBUKEN;
            
            private global::System.Data.DataColumn columnHOSYU;
            
            private global::System.Data.DataColumn columnFUJYO;
            
            private global::System.Data.DataColumn columnHOJYO;
            
            private global::System.Data.DataColumn columnKEIHI;
            
            private global::System.Data.DataColumn columnKOSAI;
            
            private global::System.Data.DataColumn columnTUMITATE;
            
            private global::System.Data.DataColumn columnKURIDASHI;
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public G102_SAISYUTSUDataTable() {
                this.TableName = "G102_SAISYUTSU";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal G102_SAISYUTSUDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected G102_SAISYUTSUDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn CHOSA_NENDOColumn {
                get {
                    return this.columnCHOSA_NENDO;
                }
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn X_NENDOColumn {
                get {
                    return this.columnX_NENDO;
                }
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn VALUE_JINKENColumn {
                get {
                    return this.columnVALUE_JINKEN;
                }
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn VALUE_BUKENColumn {
                get {
                    return this.columnVALUE_BUKEN;
                }
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn VALUE_HOSYUColumn {
                get {
                    return this.columnVALUE_HOSYU;
                }
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn VALUE_FUJYOColumn {
                get {
                    return this.columnVALUE_FUJYO;
                }
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn VALUE_HOJYOColumn {
                get {
                    return this.columnVALUE_HOJYO;
                }
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn VALUE_KEIHIColumn {
                get {
                    return this.columnVALUE_KEIHI;
                }
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn VALUE_KOSAIColumn {
                get {
                    return this.columnVALUE_KOSAI;
                }
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn VALUE_TUMITATEColumn {
                get {
                    return this.columnVALUE_TUMITATE;
                }
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn VALUE_KURIDASHIColumn {
                get {
                    return this.columnVALUE_KURIDASHI;
                }
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn JINKENColumn {
                get {
                    return this.columnJINKEN;
                }
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn BUKENColumn {
                get {
                    return this.columnBUKEN;
                }
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn HOSYUColumn {
                get {
                    return this.columnHOSYU;
                }
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn FUJYOColumn {
                get {
                    return this.columnFUJYO;
                }
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn HOJYOColumn {
                get {
                    return this.columnHOJYO;
                }
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn KEIHIColumn {
                get {
                    return this.columnKEIHI;
                }
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn KOSAIColumn {
                get {
                    return this.columnKOSAI;
                }
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn TUMITATEColumn {
                get {
                    return this.columnTUMITATE;
                }
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn KURIDASHIColumn {
                get {
                    return this.columnKURIDASHI;
                }
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public G102_SAISYUTSURow this[int index] {
                get {
                    return ((G102_SAISYUTSURow)(this.Rows[index]));
                }
            }
            
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event G102_SAISYUTSURowChangeEventHandler G102_SAISYUTSURowChanging;
            
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event G102_SAISYUTSURowChangeEventHandler G102_SAISYUTSURowChanged;
            
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event G102_SAISYUTSURowChangeEventHandler G102_SAISYUTSURowDeleting;
            
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event G102_SAISYUTSURowChangeEventHandler G102_SAISYUTSURowDeleted;
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void AddG102_SAISYUTSURow(G102_SAISYUTSURow row) {
                this.Rows.Add(row);
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public G102_SAISYUTSURow AddG102_SAISYUTSURow(decimal CHOSA_NENDO, string X_NENDO, decimal VALUE_JINKEN, decimal VALUE_BUKEN, decimal VALUE_HOSYU, decimal VALUE_FUJYO, decimal VALUE_HOJYO, decimal VALUE_KEIHI, decimal VALUE_KOSAI, decimal VALUE_TUMITATE, decimal VALUE_KURIDASHI, decimal JINKEN, decimal BUKEN, decimal HOSYU, decimal FUJYO, decimal HOJYO, decimal KEIHI, decimal KOSAI, decimal TUMITATE, decimal KURIDASHI) {
                G102_SAISYUTSURow rowG102_SAISYUTSURow = ((G102_SAISYUTSURow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        CHOSA_NENDO,
                        X_NENDO,
                        VALUE_JINKEN,
                        VALUE_BUKEN,
                        VALUE_HOSYU,
                        VALUE_FUJYO,
                        VALUE_HOJYO,
                        VALUE_KEIHI,
                        VALUE_KOSAI,
                        VALUE_TUMITATE,
                        VALUE_KURIDASHI,
                        JINKEN,
                        BUKEN,
                        HOSYU,
                        FUJYO,
                        HOJYO,
                        KEIHI,
                        KOSAI,
                        TUMITATE,
                        KURIDASHI};
                rowG102_SAISYUTSURow.ItemArray = columnValuesArray;
                this.Rows.Add(rowG102_SAISYUTSURow);
                return rowG102_SAISYUTSURow;
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                G102_SAISYUTSUDataTable cln = ((G102_SAISYUTSUDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new G102_SAISYUTSUDataTable();
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnCHOSA_NENDO = base.Columns["CHOSA_NENDO"];
                this.columnX_NENDO = base.Columns["X_NENDO"];
                this.columnVALUE_JINKEN = base.Columns["VALUE_JINKEN"];
                this.columnVALUE_BUKEN = base.Columns["VALUE_BUKEN"];
                this.columnVALUE_HOSYU = base.Columns["VALUE_HOSYU"];
                this.columnVALUE_FUJYO = base.Columns["VALUE_FUJYO"];
                this.columnVALUE_HOJYO = base.Columns["VALUE_HOJYO"];
                this.columnVALUE_KEIHI = base.Columns["VALUE_KEIHI"];
                this.columnVALUE_KOSAI = base.Columns["VALUE_KOSAI"];
                this.columnVALUE_TUMITATE = base.Columns["VALUE_TUMITATE"];
                this.columnVALUE_KURIDASHI = base.Columns["VALUE_KURIDASHI"];
                this.columnJINKEN = base.Columns["JINKEN"];
                this.columnBUKEN = base.Columns["BUKEN"];
                this.columnHOSYU = base.Columns["HOSYU"];
                this.columnFUJYO = base.Columns["FUJYO"];
                this.columnHOJYO = base.Columns["HOJYO"];
                this.columnKEIHI = base.Columns["KEIHI"];
                this.columnKOSAI = base.Columns["KOSAI"];
                this.columnTUMITATE = base.Columns["TUMITATE"];
                this.columnKURIDASHI = base.Columns["KURIDASHI"];
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnCHOSA_NENDO = new global::System.Data.DataColumn("CHOSA_NENDO", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCHOSA_NENDO);
                this.columnX_NENDO = new global::System.Data.DataColumn("X_NENDO", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnX_NENDO);
                this.columnVALUE_JINKEN = new global::System.Data.DataColumn("VALUE_JINKEN", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVALUE_JINKEN);
                this.columnVALUE_BUKEN = new global::System.Data.DataColumn("VALUE_BUKEN", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVALUE_BUKEN);
                this.columnVALUE_HOSYU = new global::System.Data.DataColumn("VALUE_HOSYU", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVALUE_HOSYU);
                this.columnVALUE_FUJYO = new global::System.Data.DataColumn("VALUE_FUJYO", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVALUE_FUJYO);
                this.columnVALUE_HOJYO = new global::System.Data.DataColumn("VALUE_HOJYO", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVALUE_HOJYO);
                this.columnVALUE_KEIHI = new global::System.Data.DataColumn("VALUE_KEIHI", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVALUE_KEIHI);
                this.columnVALUE_KOSAI = new global::System.Data.DataColumn("VALUE_KOSAI", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVALUE_KOSAI);
                this.columnVALUE_TUMITATE = new global::System.Data.DataColumn("VALUE_TUMITATE", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVALUE_TUMITATE);
                this.columnVALUE_KURIDASHI = new global::System.Data.DataColumn("VALUE_KURIDASHI", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVALUE_KURIDASHI);
                this.columnJINKEN = new global::System.Data.DataColumn("JINKEN", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJINKEN);
                this.columnBUKEN = new global::System.Data.DataColumn("BUKEN", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBUKEN);
                this.columnHOSYU = new global::System.Data.DataColumn("HOSYU", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHOSYU);
                this.columnFUJYO = new global::System.Data.DataColumn("FUJYO", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFUJYO);
                this.columnHOJYO = new global::System.Data.DataColumn("HOJYO", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHOJYO);
                this.columnKEIHI = new global::System.Data.DataColumn("KEIHI", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKEIHI);
                this.columnKOSAI = new global::System.Data.DataColumn("KOSAI", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKOSAI);
                this.columnTUMITATE = new global::System.Data.DataColumn("TUMITATE", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTUMITATE);
                this.columnKURIDASHI = new global::System.Data.DataColumn("KURIDASHI", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKURIDASHI);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("G102_SAISYUTSUKey1", new global::System.Data.DataColumn[] {
                                this.columnCHOSA_NENDO}, false));
                this.columnCHOSA_NENDO.Unique = true;
                this.columnJINKEN.Caption = "VALUE_JINKEN";
                this.columnBUKEN.Caption = "VALUE_BUKEN";
                this.columnHOSYU.Caption = "VALUE_HOSYU";
                this.columnFUJYO.Caption = "VALUE_FUJYO";
                this.columnHOJYO.Caption = "VALUE_HOJYO";
                this.columnKEIHI.Caption = "VALUE_KEIHI";
                this.columnKOSAI.Caption = "VALUE_KOSAI";
                this.columnTUMITATE.Caption = "VALUE_TUMITATE";
                this.columnKURIDASHI.Caption = "VALUE_KURIDASHI";
                this.ExtendedProperties.Add("Generator_TablePropName", "_G102_SAISYUTSU");
                this.ExtendedProperties.Add("Generator_UserTableName", "G102_SAISYUTSU");
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public G102_SAISYUTSURow NewG102_SAISYUTSURow() {
                return ((G102_SAISYUTSURow)(this.NewRow()));
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new G102_SAISYUTSURow(builder);
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(G102_SAISYUTSURow);
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.G102_SAISYUTSURowChanged != null)) {
                    this.G102_SAISYUTSURowChanged(this, new G102_SAISYUTSURowChangeEvent(((G102_SAISYUTSURow)(e.Row)), e.Action));
                }
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.G102_SAISYUTSURowChanging != null)) {
                    this.G102_SAISYUTSURowChanging(this, new G102_SAISYUTSURowChangeEvent(((G102_SAISYUTSURow)(e.Row)), e.Action));
                }
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.G102_SAISYUTSURowDeleted != null)) {
                    this.G102_SAISYUTSURowDeleted(this, new G102_SAISYUTSURowChangeEvent(((G102_SAISYUTSURow)(e.Row)), e.Action));
                }
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.G102_SAISYUTSURowDeleting != null)) {
                    this.G102_SAISYUTSURowDeleting(this, new G102_SAISYUTSURowChangeEvent(((G102_SAISYUTSURow)(e.Row)), e.Action));
                }
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void RemoveG102_SAISYUTSURow(G102_SAISYUTSURow row) {
                this.Rows.Remove(row);
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                G102_SAISYUTSU ds = new G102_SAISYUTSU();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "G102_SAISYUTSUDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                xs.Add(dsSchema);
                return type;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public class G102_SAISYUTSURow : global::System.Data.DataRow {
            
            private G102_SAISYUTSUDataTable tableG102_SAISYUTSU;
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal G102_SAISYUTSURow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableG102_SAISYUTSU = ((G102_SAISYUTSUDataTable)(this.Table));
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public decimal CHOSA_NENDO {
                get {
                    try {
                        return ((decimal)(this[this.tableG102_SAISYUTSU.CHOSA_NENDOColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'G102_SAISYUTSU\' にある列 \'CHOSA_NENDO\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableG102_SAISYUTSU.CHOSA_NENDOColumn] = value;
                }
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string X_NENDO {
                get {
                    try {
                        return ((string)(this[this.tableG102_SAISYUTSU.X_NENDOColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'G102_SAISYUTSU\' にある列 \'X_NENDO\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableG102_SAISYUTSU.X_NENDOColumn] = value;
                }
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public decimal VALUE_JINKEN {
                get {
                    try {
                        return ((decimal)(this[this.tableG102_SAISYUTSU.VALUE_JINKENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'G102_SAISYUTSU\' にある列 \'VALUE_JINKEN\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableG102_SAISYUTSU.VALUE_JINKENColumn] = value;
                }
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public decimal VALUE_BUKEN {
                get {
                    try {
                        return ((decimal)(this[this.tableG102_SAISYUTSU.VALUE_BUKENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'G102_SAISYUTSU\' にある列 \'VALUE_BUKEN\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableG102_SAISYUTSU.VALUE_BUKENColumn] = value;
                }
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public decimal VALUE_HOSYU {
                get {
                    try {
                        return ((decimal)(this[this.tableG102_SAISYUTSU.VALUE_HOSYUColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'G102_SAISYUTSU\' にある列 \'VALUE_HOSYU\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableG102_SAISYUTSU.VALUE_HOSYUColumn] = value;
                }
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public decimal VALUE_FUJYO {
                get {
                    try {
                        return ((decimal)(this[this.tableG102_SAISYUTSU.VALUE_FUJYOColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'G102_SAISYUTSU\' にある列 \'VALUE_FUJYO\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableG102_SAISYUTSU.VALUE_FUJYOColumn] = value;
                }
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public decimal VALUE_HOJYO {
                get {
                    try {
                        return ((decimal)(this[this.tableG102_SAISYUTSU.VALUE_HOJYOColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'G102_SAISYUTSU\' にある列 \'VALUE_HOJYO\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableG102_SAISYUTSU.VALUE_HOJYOColumn] = value;
                }
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public decimal VALUE_KEIHI {
                get {
                    try {
                        return ((decimal)(this[this.tableG102_SAISYUTSU.VALUE_KEIHIColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'G102_SAISYUTSU\' にある列 \'VALUE_KEIHI\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableG102_SAISYUTSU.VALUE_KEIHIColumn] = value;
                }
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public decimal VALUE_KOSAI {
                get {
                    try {
                        return ((decimal)(this[this.tableG102_SAISYUTSU.VALUE_KOSAIColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'G102_SAISYUTSU\' にある列 \'VALUE_KOSAI\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableG102_SAISYUTSU.VALUE_KOSAIColumn] = value;
                }
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public decimal VALUE_TUMITATE {
                get {
                    try {
                        return ((decimal)(this[this.tableG102_SAISYUTSU.VALUE_TUMITATEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'G102_SAISYUTSU\' にある列 \'VALUE_TUMITATE\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableG102_SAISYUTSU.VALUE_TUMITATEColumn] = value;
                }
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public decimal VALUE_KURIDASHI {
                get {
                    try {
                        return ((decimal)(this[this.tableG102_SAISYUTSU.VALUE_KURIDASHIColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'G102_SAISYUTSU\' にある列 \'VALUE_KURIDASHI\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableG102_SAISYUTSU.VALUE_KURIDASHIColumn] = value;
                }
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public decimal JINKEN {
                get {
                    try {
                        return ((decimal)(this[this.tableG102_SAISYUTSU.JINKENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'G102_SAISYUTSU\' にある列 \'JINKEN\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableG102_SAISYUTSU.JINKENColumn] = value;
                }
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public decimal BUKEN {
                get {
                    try {
                        return ((decimal)(this[this.tableG102_SAISYUTSU.BUKENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'G102_SAISYUTSU\' にある列 \'BUKEN\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableG102_SAISYUTSU.BUKENColumn] = value;
                }
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public decimal HOSYU {
                get {
                    try {
                        return ((decimal)(this[this.tableG102_SAISYUTSU.HOSYUColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'G102_SAISYUTSU\' にある列 \'HOSYU\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableG102_SAISYUTSU.HOSYUColumn] = value;
                }
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public decimal FUJYO {
                get {
                    try {
                        return ((decimal)(this[this.tableG102_SAISYUTSU.FUJYOColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'G102_SAISYUTSU\' にある列 \'FUJYO\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableG102_SAISYUTSU.FUJYOColumn] = value;
                }
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public decimal HOJYO {
                get {
                    try {
                        return ((decimal)(this[this.tableG102_SAISYUTSU.HOJYOColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'G102_SAISYUTSU\' にある列 \'HOJYO\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableG102_SAISYUTSU.HOJYOColumn] = value;
                }
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public decimal KEIHI {
                get {
                    try {
                        return ((decimal)(this[this.tableG102_SAISYUTSU.KEIHIColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'G102_SAISYUTSU\' にある列 \'KEIHI\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableG102_SAISYUTSU.KEIHIColumn] = value;
                }
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public decimal KOSAI {
                get {
                    try {
                        return ((decimal)(this[this.tableG102_SAISYUTSU.KOSAIColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'G102_SAISYUTSU\' にある列 \'KOSAI\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableG102_SAISYUTSU.KOSAIColumn] = value;
                }
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public decimal TUMITATE {
                get {
                    try {
                        return ((decimal)(this[this.tableG102_SAISYUTSU.TUMITATEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'G102_SAISYUTSU\' にある列 \'TUMITATE\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableG102_SAISYUTSU.TUMITATEColumn] = value;
                }
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public decimal KURIDASHI {
                get {
                    try {
                        return ((decimal)(this[this.tableG102_SAISYUTSU.KURIDASHIColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'G102_SAISYUTSU\' にある列 \'KURIDASHI\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableG102_SAISYUTSU.KURIDASHIColumn] = value;
                }
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool IsCHOSA_NENDONull() {
                return this.IsNull(this.tableG102_SAISYUTSU.CHOSA_NENDOColumn);
            }

            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void SetCHOSA_NENDONull() {
                this[this.tableG102_SAISYUTSU.CHOSA_NENDOColumn] = global::System.Convert.DBNull;
            }

            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool IsX_NENDONull() {
                return this.IsNull(this.tableG102_SAISYUTSU.X_NENDOColumn);
            }

            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void SetX_NENDONull() {
                this[this.tableG102_SAISYUTSU.X_NENDOColumn] = global::System.Convert.DBNull;
            }

            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool IsVALUE_JINKENNull() {
                return this.IsNull(this.tableG102_SAISYUTSU.VALUE_JINKENColumn);
            }

            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void SetVALUE_JINKENNull() {
                this[this.tableG102_SAISYUTSU.VALUE_JINKENColumn] = global::System.Convert.DBNull;
            }

            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool IsVALUE_BUKENNull() {
                return this.IsNull(this.tableG102_SAISYUTSU.VALUE_BUKENColumn);
            }

            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void SetVALUE_BUKENNull() {
                this[this.tableG102_SAISYUTSU.VALUE_BUKENColumn] = global::System.Convert.DBNull;
            }

            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool IsVALUE_HOSYUNull() {
                return this.IsNull(this.tableG102_SAISYUTSU.VALUE_HOSYUColumn);
            }

            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void SetVALUE_HOSYUNull() {
                this[this.tableG102_SAISYUTSU.VALUE_HOSYUColumn] = global::System.Convert.DBNull;
            }

            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool IsVALUE_FUJYONull() {
                return this.IsNull(this.tableG102_SAISYUTSU.VALUE_FUJYOColumn);
            }

            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void SetVALUE_FUJYONull() {
                this[this.tableG102_SAISYUTSU.VALUE_FUJYOColumn] = global::System.Convert.DBNull;
            }

            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool IsVALUE_HOJYONull() {
                return this.IsNull(this.tableG102_SAISYUTSU.VALUE_HOJYOColumn);
            }

            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void SetVALUE_HOJYONull() {
                this[this.tableG102_SAISYUTSU.VALUE_HOJYOColumn] = global::System.Convert.DBNull;
            }

            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool IsVALUE_KEIHINull() {
                return this.IsNull(this.tableG102_SAISYUTSU.VALUE_KEIHIColumn);
            }

            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void SetVALUE_KEIHINull() {
                this[this.tableG102_SAISYUTSU.VALUE_KEIHIColumn] = global::System.Convert.DBNull;
            }

            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool IsVALUE_KOSAINull() {
                return this.IsNull(this.tableG102_SAISYUTSU.VALUE_KOSAIColumn);
            }

            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void SetVALUE_KOSAINull() {
                this[this.tableG102_SAISYUTSU.VALUE_KOSAIColumn] = global::System.Convert.DBNull;
            }

            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool IsVALUE_TUMITATENull() {
                return this.IsNull(this.tableG102_SAISYUTSU.VALUE_TUMITATEColumn);
            }

            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void SetVALUE_TUMITATENull() {
                this[this.tableG102_SAISYUTSU.VALUE_TUMITATEColumn] = global::System.Convert.DBNull;
            }

            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool IsVALUE_KURIDASHINull() {
                return this.IsNull(this.tableG102_SAISYUTSU.VALUE_KURIDASHIColumn);
            }

            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void SetVALUE_KURIDASHINull() {
                this[this.tableG102_SAISYUTSU.VALUE_KURIDASHIColumn] = global::System.Convert.DBNull;
            }

            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool IsJINKENNull() {
                return this.IsNull(this.tableG102_SAISYUTSU.JINKENColumn);
            }

            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void SetJINKENNull() {
                this[this.tableG102_SAISYUTSU.JINKENColumn] = global::System.Convert.DBNull;
            }

            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool IsBUKENNull() {
                return this.IsNull(this.tableG102_SAISYUTSU.BUKENColumn);
            }

            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void SetBUKENNull() {
                this[this.tableG102_SAISYUTSU.BUKENColumn] = global::System.Convert.DBNull;
            }

            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool IsHOSYUNull() {
                return this.IsNull(this.tableG102_SAISYUTSU.HOSYUColumn);
            }

            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void SetHOSYUNull() {
                this[this.tableG102_SAISYUTSU.HOSYUColumn] = global::System.Convert.DBNull;
            }

            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool IsFUJYONull() {
                return this.IsNull(this.tableG102_SAISYUTSU.FUJYOColumn);
            }

            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void SetFUJYONull() {
                this[this.tableG102_SAISYUTSU.FUJYOColumn] = global::System.Convert.DBNull;
            }

            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool IsHOJYONull() {
                return this.IsNull(this.tableG102_SAISYUTSU.HOJYOColumn);
            }

            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void SetHOJYONull() {
                this[this.tableG102_SAISYUTSU.HOJYOColumn] = global::System.Convert.DBNull;
            }

            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool IsKEIHINull() {
                return this.IsNull(this.tableG102_SAISYUTSU.KEIHIColumn);
            }

            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void SetKEIHINull() {
                this[this.tableG102_SAISYUTSU.KEIHIColumn] = global::System.Convert.DBNull;
            }

            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool IsKOSAINull() {
                return this.IsNull(this.tableG102_SAISYUTSU.KOSAIColumn);
            }

            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void SetKOSAINull() {
                this[this.tableG102_SAISYUTSU.KOSAIColumn] = global::System.Convert.DBNull;
            }

            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool IsTUMITATENull() {
                return this.IsNull(this.tableG102_SAISYUTSU.TUMITATEColumn);
            }

            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void SetTUMITATENull() {
                this[this.tableG102_SAISYUTSU.TUMITATEColumn] = global::System.Convert.DBNull;
            }

            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool IsKURIDASHINull() {
                return this.IsNull(this.tableG102_SAISYUTSU.KURIDASHIColumn);
            }

            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void SetKURIDASHINull() {
                this[this.tableG102_SAISYUTSU.KURIDASHIColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Row event argument class.
        ///</summary>
        [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public class G102_SAISYUTSURowChangeEvent : global::System.EventArgs {
            
            private G102_SAISYUTSURow eventRow;

            private global::System.Data.DataRowAction eventAction;
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public G102_SAISYUTSURowChangeEvent(G102_SAISYUTSURow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public G102_SAISYUTSURow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [Diagnostics.DebuggerNonUserCode()]
            [CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        // log4net
        private ILog _log4net;

        /// <summary>サービスを取得または設定します。</summary>
        private EntityService _entity;
        /// <summary>サービスを取得または設定します。</summary>
        public EntityService Entity {
            get { return _entity; }
            set { _entity = value; }
        }
        public G102_SAISYUTSU(EntityService entity)
            : this() {
            _entity = entity;
        }
        /// <summary>Log4net.</summary>
        private void GetLogger() {
            _log4net = LogManager.GetLogger(this.GetType().FullName);
            _log4net.Debug(this.GetType().Name);
        }
        /// <summary>データを取得して戻り値に戻す。</summary>
        public int Fill(string jigyosyaID, decimal chosaNendoFR, decimal chosaNendoTO) {
            // エンティティ・サービスのチェック
            if (_entity == null) {
                InvalidOperationException ene = new InvalidOperationException(this.GetType().Name);
                _log4net.Debug(this.GetType().Name, ene);
                throw ene;
            }

            #region SQL
            // クリア
            this.Clear();
            // SQL
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT ");
            sql.Append("  CHOSA_NENDO ");
            //表示金額
            sql.Append(", ROUND(JINKEN / 1000, 2)        AS VALUE_JINKEN ");
            sql.Append(", ROUND(BUKEN / 1000, 2)         AS VALUE_BUKEN ");
            sql.Append(", ROUND(HOSYU / 1000, 2)       AS VALUE_HOSYU ");
            sql.Append(", ROUND(FUJYO / 1000, 2)     AS VALUE_FUJYO ");
            sql.Append(", ROUND(HOJYO / 1000, 2)    AS VALUE_HOJYO ");
            sql.Append(", ROUND(KEIHI / 1000, 2) AS VALUE_KEIHI ");
            sql.Append(", ROUND(KOSAI / 1000, 2)    AS VALUE_KOSAI ");
            sql.Append(", ROUND(TUMITATE / 1000, 2) AS VALUE_TUMITATE ");
            sql.Append(", ROUND(KURIDASHI / 1000, 2)    AS VALUE_KURIDASHI");
            //格納金額
            sql.Append(", JINKEN ");
            sql.Append(", BUKEN ");
            sql.Append(", HOSYU ");
            sql.Append(", FUJYO ");
            sql.Append(", HOJYO ");
            sql.Append(", KEIHI ");
            sql.Append(", KOSAI ");
            sql.Append(", TUMITATE ");
            sql.Append(", KURIDASHI ");
            //合計
            sql.Append(",   (CASE WHEN JINKEN        IS NULL THEN 0 ELSE JINKEN        END) ");
            sql.Append("  + (CASE WHEN BUKEN         IS NULL THEN 0 ELSE BUKEN         END) ");
            sql.Append("  + (CASE WHEN HOSYU       IS NULL THEN 0 ELSE HOSYU       END) ");
            sql.Append("  + (CASE WHEN FUJYO     IS NULL THEN 0 ELSE FUJYO     END) ");
            sql.Append("  + (CASE WHEN HOJYO    IS NULL THEN 0 ELSE HOJYO    END) ");
            sql.Append("  + (CASE WHEN KEIHI IS NULL THEN 0 ELSE KEIHI END) ");
            sql.Append("  + (CASE WHEN KOSAI    IS NULL THEN 0 ELSE KOSAI    END) ");
            sql.Append("  + (CASE WHEN TUMITATE IS NULL THEN 0 ELSE TUMITATE END) ");
            sql.Append("  + (CASE WHEN KURIDASHI    IS NULL THEN 0 ELSE KURIDASHI    END) AS GOKEI ");
            sql.Append("FROM T102_SAISYUTSU ");
            sql.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            sql.Append("AND   CHOSA_NENDO >= @CHOSA_NENDO_FR ");
            sql.Append("AND   CHOSA_NENDO <= @CHOSA_NENDO_TO ");
            sql.Append("ORDER BY ");
            sql.Append("  CHOSA_NENDO");
            #endregion SQL

            #region パラメータ
            // パラメータ
            List<DbParameter> parameters = new List<DbParameter>();
            // 事業所ID
            DbParameter parameterJigyosyaID = _entity.CreateParameter();
            parameterJigyosyaID.ParameterName = "@JIGYOSYA_ID";
            parameterJigyosyaID.Value = jigyosyaID;
            parameters.Add(parameterJigyosyaID);
            // 調査年度FROM
            DbParameter parameterChosaNendoFR = _entity.CreateParameter();
            parameterChosaNendoFR.ParameterName = "@CHOSA_NENDO_FR";
            parameterChosaNendoFR.Value = chosaNendoFR;
            parameters.Add(parameterChosaNendoFR);
            // 調査年度TO
            DbParameter parameterChosaNendoTO = _entity.CreateParameter();
            parameterChosaNendoTO.ParameterName = "@CHOSA_NENDO_TO";
            parameterChosaNendoTO.Value = chosaNendoTO;
            parameters.Add(parameterChosaNendoTO);
            #endregion パラメータ

            // 取得
            return _entity.Select(_G102_SAISYUTSU, sql.ToString(), parameters);
        }
    }
}
#pragma warning restore 1591
