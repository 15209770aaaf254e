namespace Kokyosuikei.Entity.Table {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("X201_KOKYO_HAAKU")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class X201_KOKYO_HAAKU : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.Serializable()]
        public partial class X201_KOKYO_HAAKUDataTable : global::System.Data.TypedTableBase<X201_KOKYO_HAAKURow> {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnJIGYOSYA_ID = new global::System.Data.DataColumn("JIGYOSYA_ID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJIGYOSYA_ID);
                this.columnKANRI_SYUBETSU_CD = new global::System.Data.DataColumn("KANRI_SYUBETSU_CD", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKANRI_SYUBETSU_CD);
                this.columnCHOSA_NENDO = new global::System.Data.DataColumn("CHOSA_NENDO", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCHOSA_NENDO);
                this.columnNO = new global::System.Data.DataColumn("NO", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNO);
                this.columnNUMBER_BACKCOLOR = new global::System.Data.DataColumn("NUMBER_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNUMBER_BACKCOLOR);
                this.columnTATEMONO_BACKCOLOR = new global::System.Data.DataColumn("TATEMONO_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTATEMONO_BACKCOLOR);
                this.columnSYOZAICHI_BACKCOLOR = new global::System.Data.DataColumn("SYOZAICHI_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSYOZAICHI_BACKCOLOR);
                this.columnSHISETSU_NAME_BACKCOLOR = new global::System.Data.DataColumn("SHISETSU_NAME_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSHISETSU_NAME_BACKCOLOR);
                this.columnSYOKANKA_BACKCOLOR = new global::System.Data.DataColumn("SYOKANKA_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSYOKANKA_BACKCOLOR);
                this.columnKAIKEI_CD_BACKCOLOR = new global::System.Data.DataColumn("KAIKEI_CD_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKAIKEI_CD_BACKCOLOR);
                this.columnDAIBUNRUI_CD_BACKCOLOR = new global::System.Data.DataColumn("DAIBUNRUI_CD_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDAIBUNRUI_CD_BACKCOLOR);
                this.columnCYUBUNRUI_CD_BACKCOLOR = new global::System.Data.DataColumn("CYUBUNRUI_CD_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCYUBUNRUI_CD_BACKCOLOR);
                this.columnHAICHI_KEITAI_BACKCOLOR = new global::System.Data.DataColumn("HAICHI_KEITAI_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHAICHI_KEITAI_BACKCOLOR);
                this.columnTO_NAME_BACKCOLOR = new global::System.Data.DataColumn("TO_NAME_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTO_NAME_BACKCOLOR);
                this.columnDAIHYO_KENCHIKU_NENDO_BACKCOLOR = new global::System.Data.DataColumn("DAIHYO_KENCHIKU_NENDO_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDAIHYO_KENCHIKU_NENDO_BACKCOLOR);
                this.columnKENCHIKU_NENDO_INPUT_BACKCOLOR = new global::System.Data.DataColumn("KENCHIKU_NENDO_INPUT_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKENCHIKU_NENDO_INPUT_BACKCOLOR);
                this.columnKENCHIKU_NENDO_BACKCOLOR = new global::System.Data.DataColumn("KENCHIKU_NENDO_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKENCHIKU_NENDO_BACKCOLOR);
                this.columnSHIKICHI_MENSEKI_BACKCOLOR = new global::System.Data.DataColumn("SHIKICHI_MENSEKI_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSHIKICHI_MENSEKI_BACKCOLOR);
                this.columnKENCHIKU_MENSEKI_BACKCOLOR = new global::System.Data.DataColumn("KENCHIKU_MENSEKI_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKENCHIKU_MENSEKI_BACKCOLOR);
                this.columnTATEMONO_MENSEKI_BACKCOLOR = new global::System.Data.DataColumn("TATEMONO_MENSEKI_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTATEMONO_MENSEKI_BACKCOLOR);
                this.columnSHISETSU_MENSEKI_BACKCOLOR = new global::System.Data.DataColumn("SHISETSU_MENSEKI_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSHISETSU_MENSEKI_BACKCOLOR);
                this.columnKOZO_BACKCOLOR = new global::System.Data.DataColumn("KOZO_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKOZO_BACKCOLOR);
                this.columnCHIJYO_BACKCOLOR = new global::System.Data.DataColumn("CHIJYO_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCHIJYO_BACKCOLOR);
                this.columnCHIKA_BACKCOLOR = new global::System.Data.DataColumn("CHIKA_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCHIKA_BACKCOLOR);
                this.columnDAIKIBO_NENDO_INPUT_BACKCOLOR = new global::System.Data.DataColumn("DAIKIBO_NENDO_INPUT_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDAIKIBO_NENDO_INPUT_BACKCOLOR);
                this.columnDAIKIBO_NENDO_BACKCOLOR = new global::System.Data.DataColumn("DAIKIBO_NENDO_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDAIKIBO_NENDO_BACKCOLOR);
                this.columnTAISHIN_SHINDAN_KBN_BACKCOLOR = new global::System.Data.DataColumn("TAISHIN_SHINDAN_KBN_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTAISHIN_SHINDAN_KBN_BACKCOLOR);
                this.columnTAISHIN_HOKYO_KBN_BACKCOLOR = new global::System.Data.DataColumn("TAISHIN_HOKYO_KBN_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTAISHIN_HOKYO_KBN_BACKCOLOR);
                this.columnKEITAI_TOCHISYOYU_BACKCOLOR = new global::System.Data.DataColumn("KEITAI_TOCHISYOYU_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKEITAI_TOCHISYOYU_BACKCOLOR);
                this.columnKEITAI_TATEMONOSYOYU_BACKCOLOR = new global::System.Data.DataColumn("KEITAI_TATEMONOSYOYU_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKEITAI_TATEMONOSYOYU_BACKCOLOR);
                this.columnRENGO_FUTAN_BACKCOLOR = new global::System.Data.DataColumn("RENGO_FUTAN_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRENGO_FUTAN_BACKCOLOR);
                this.columnRENGO_SHISETSU_MENSEKI_BACKCOLOR = new global::System.Data.DataColumn("RENGO_SHISETSU_MENSEKI_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRENGO_SHISETSU_MENSEKI_BACKCOLOR);
                this.columnPLANT_BACKCOLOR = new global::System.Data.DataColumn("PLANT_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLANT_BACKCOLOR);
                this.columnGRAPH_FLG_BACKCOLOR = new global::System.Data.DataColumn("GRAPH_FLG_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGRAPH_FLG_BACKCOLOR);
                this.columnNUMBER_FORECOLOR = new global::System.Data.DataColumn("NUMBER_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNUMBER_FORECOLOR);
                this.columnTATEMONO_FORECOLOR = new global::System.Data.DataColumn("TATEMONO_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTATEMONO_FORECOLOR);
                this.columnSYOZAICHI_FORECOLOR = new global::System.Data.DataColumn("SYOZAICHI_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSYOZAICHI_FORECOLOR);
                this.columnSHISETSU_NAME_FORECOLOR = new global::System.Data.DataColumn("SHISETSU_NAME_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSHISETSU_NAME_FORECOLOR);
                this.columnSYOKANKA_FORECOLOR = new global::System.Data.DataColumn("SYOKANKA_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSYOKANKA_FORECOLOR);
                this.columnKAIKEI_CD_FORECOLOR = new global::System.Data.DataColumn("KAIKEI_CD_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKAIKEI_CD_FORECOLOR);
                this.columnDAIBUNRUI_CD_FORECOLOR = new global::System.Data.DataColumn("DAIBUNRUI_CD_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDAIBUNRUI_CD_FORECOLOR);
                this.columnCYUBUNRUI_CD_FORECOLOR = new global::System.Data.DataColumn("CYUBUNRUI_CD_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCYUBUNRUI_CD_FORECOLOR);
                this.columnHAICHI_KEITAI_FORECOLOR = new global::System.Data.DataColumn("HAICHI_KEITAI_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHAICHI_KEITAI_FORECOLOR);
                this.columnTO_NAME_FORECOLOR = new global::System.Data.DataColumn("TO_NAME_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTO_NAME_FORECOLOR);
                this.columnDAIHYO_KENCHIKU_NENDO_FORECOLOR = new global::System.Data.DataColumn("DAIHYO_KENCHIKU_NENDO_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDAIHYO_KENCHIKU_NENDO_FORECOLOR);
                this.columnKENCHIKU_NENDO_INPUT_FORECOLOR = new global::System.Data.DataColumn("KENCHIKU_NENDO_INPUT_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKENCHIKU_NENDO_INPUT_FORECOLOR);
                this.columnKENCHIKU_NENDO_FORECOLOR = new global::System.Data.DataColumn("KENCHIKU_NENDO_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKENCHIKU_NENDO_FORECOLOR);
                this.columnSHIKICHI_MENSEKI_FORECOLOR = new global::System.Data.DataColumn("SHIKICHI_MENSEKI_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSHIKICHI_MENSEKI_FORECOLOR);
                this.columnKENCHIKU_MENSEKI_FORECOLOR = new global::System.Data.DataColumn("KENCHIKU_MENSEKI_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKENCHIKU_MENSEKI_FORECOLOR);
                this.columnTATEMONO_MENSEKI_FORECOLOR = new global::System.Data.DataColumn("TATEMONO_MENSEKI_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTATEMONO_MENSEKI_FORECOLOR);
                this.columnSHISETSU_MENSEKI_FORECOLOR = new global::System.Data.DataColumn("SHISETSU_MENSEKI_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSHISETSU_MENSEKI_FORECOLOR);
                this.columnKOZO_FORECOLOR = new global::System.Data.DataColumn("KOZO_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKOZO_FORECOLOR);
                this.columnCHIJYO_FORECOLOR = new global::System.Data.DataColumn("CHIJYO_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCHIJYO_FORECOLOR);
                this.columnCHIKA_FORECOLOR = new global::System.Data.DataColumn("CHIKA_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCHIKA_FORECOLOR);
                this.columnDAIKIBO_NENDO_INPUT_FORECOLOR = new global::System.Data.DataColumn("DAIKIBO_NENDO_INPUT_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDAIKIBO_NENDO_INPUT_FORECOLOR);
                this.columnDAIKIBO_NENDO_FORECOLOR = new global::System.Data.DataColumn("DAIKIBO_NENDO_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDAIKIBO_NENDO_FORECOLOR);
                this.columnTAISHIN_SHINDAN_KBN_FORECOLOR = new global::System.Data.DataColumn("TAISHIN_SHINDAN_KBN_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTAISHIN_SHINDAN_KBN_FORECOLOR);
                this.columnTAISHIN_HOKYO_KBN_FORECOLOR = new global::System.Data.DataColumn("TAISHIN_HOKYO_KBN_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTAISHIN_HOKYO_KBN_FORECOLOR);
                this.columnKEITAI_TOCHISYOYU_FORECOLOR = new global::System.Data.DataColumn("KEITAI_TOCHISYOYU_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKEITAI_TOCHISYOYU_FORECOLOR);
                this.columnKEITAI_TATEMONOSYOYU_FORECOLOR = new global::System.Data.DataColumn("KEITAI_TATEMONOSYOYU_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKEITAI_TATEMONOSYOYU_FORECOLOR);
                this.columnRENGO_FUTAN_FORECOLOR = new global::System.Data.DataColumn("RENGO_FUTAN_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRENGO_FUTAN_FORECOLOR);
                this.columnRENGO_SHISETSU_MENSEKI_FORECOLOR = new global::System.Data.DataColumn("RENGO_SHISETSU_MENSEKI_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRENGO_SHISETSU_MENSEKI_FORECOLOR);
                this.columnPLANT_FORECOLOR = new global::System.Data.DataColumn("PLANT_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLANT_FORECOLOR);
                this.columnGRAPH_FLG_FORECOLOR = new global::System.Data.DataColumn("GRAPH_FLG_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGRAPH_FLG_FORECOLOR);
                this.columnTOROKU_DAY = new global::System.Data.DataColumn("TOROKU_DAY", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTOROKU_DAY);
                this.columnTOROKU_ID = new global::System.Data.DataColumn("TOROKU_ID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTOROKU_ID);
                this.columnKOSIN_DAY = new global::System.Data.DataColumn("KOSIN_DAY", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKOSIN_DAY);
                this.columnKOSIN_ID = new global::System.Data.DataColumn("KOSIN_ID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKOSIN_ID);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnJIGYOSYA_ID,
                                this.columnKANRI_SYUBETSU_CD,
                                this.columnCHOSA_NENDO,
                                this.columnNO}, true));
                this.columnJIGYOSYA_ID.AllowDBNull = false;
                this.columnKANRI_SYUBETSU_CD.AllowDBNull = false;
                this.columnCHOSA_NENDO.AllowDBNull = false;
                this.columnNO.AllowDBNull = false;
                this.ExtendedProperties.Add("Generator_TablePropName", "_X201_KOKYO_HAAKU");
                this.ExtendedProperties.Add("Generator_UserTableName", "X201_KOKYO_HAAKU");
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public X201_KOKYO_HAAKURow NewX201_KOKYO_HAAKURow() {
                return ((X201_KOKYO_HAAKURow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new X201_KOKYO_HAAKURow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(X201_KOKYO_HAAKURow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.X201_KOKYO_HAAKURowChanged != null)) {
                    this.X201_KOKYO_HAAKURowChanged(this, new X201_KOKYO_HAAKURowChangeEvent(((X201_KOKYO_HAAKURow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.X201_KOKYO_HAAKURowChanging != null)) {
                    this.X201_KOKYO_HAAKURowChanging(this, new X201_KOKYO_HAAKURowChangeEvent(((X201_KOKYO_HAAKURow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.X201_KOKYO_HAAKURowDeleted != null)) {
                    this.X201_KOKYO_HAAKURowDeleted(this, new X201_KOKYO_HAAKURowChangeEvent(((X201_KOKYO_HAAKURow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.X201_KOKYO_HAAKURowDeleting != null)) {
                    this.X201_KOKYO_HAAKURowDeleting(this, new X201_KOKYO_HAAKURowChangeEvent(((X201_KOKYO_HAAKURow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void RemoveX201_KOKYO_HAAKURow(X201_KOKYO_HAAKURow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                X201_KOKYO_HAAKU ds = new X201_KOKYO_HAAKU();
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
                attribute2.FixedValue = "X201_KOKYO_HAAKUDataTable";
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
        public partial class X201_KOKYO_HAAKURow : global::System.Data.DataRow {
            
            private X201_KOKYO_HAAKUDataTable tableX201_KOKYO_HAAKU;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal X201_KOKYO_HAAKURow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableX201_KOKYO_HAAKU = ((X201_KOKYO_HAAKUDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string JIGYOSYA_ID {
                get {
                    return ((string)(this[this.tableX201_KOKYO_HAAKU.JIGYOSYA_IDColumn]));
                }
                set {
                    this[this.tableX201_KOKYO_HAAKU.JIGYOSYA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string KANRI_SYUBETSU_CD {
                get {
                    return ((string)(this[this.tableX201_KOKYO_HAAKU.KANRI_SYUBETSU_CDColumn]));
                }
                set {
                    this[this.tableX201_KOKYO_HAAKU.KANRI_SYUBETSU_CDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public decimal CHOSA_NENDO {
                get {
                    return ((decimal)(this[this.tableX201_KOKYO_HAAKU.CHOSA_NENDOColumn]));
                }
                set {
                    this[this.tableX201_KOKYO_HAAKU.CHOSA_NENDOColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public decimal NO {
                get {
                    return ((decimal)(this[this.tableX201_KOKYO_HAAKU.NOColumn]));
                }
                set {
                    this[this.tableX201_KOKYO_HAAKU.NOColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public decimal NUMBER_BACKCOLOR {
                get {
                    try {
                        return ((decimal)(this[this.tableX201_KOKYO_HAAKU.NUMBER_BACKCOLORColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'X201_KOKYO_HAAKU\' にある列 \'NUMBER_BACKCOLOR\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableX201_KOKYO_HAAKU.NUMBER_BACKCOLORColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public decimal TATEMONO_BACKCOLOR {
                get {
                    try {
                        return ((decimal)(this[this.tableX201_KOKYO_HAAKU.TATEMONO_BACKCOLORColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'X201_KOKYO_HAAKU\' にある列 \'TATEMONO_BACKCOLOR\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableX201_KOKYO_HAAKU.TATEMONO_BACKCOLORColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
