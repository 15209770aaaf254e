namespace Kokyosuikei.Entity.Table {
    
    
    /// <summary>
    ///X702_Jyosui_KankeiHaakuを表すクラス
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("X702_Jyosui_KankeiHaaku")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class X702_Jyosui_KankeiHaaku : global::System.Data.DataSet {
        
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class X702_Jyosui_KankeiHaakuDataTable : global::System.Data.TypedTableBase<X702_Jyosui_KankeiHaakuRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
				this.columnJIGYOSYA_ID = new global::System.Data.DataColumn("JIGYOSYA_ID", typeof(string), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnJIGYOSYA_ID);
				this.columnKANRI_SYUBETSU_CD = new global::System.Data.DataColumn("KANRI_SYUBETSU_CD", typeof(string), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnKANRI_SYUBETSU_CD);
				this.columnCHOSA_NENDO = new global::System.Data.DataColumn("CHOSA_NENDO", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnCHOSA_NENDO);
				this.columnENCHO_BACKCOLOR = new global::System.Data.DataColumn("ENCHO_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnENCHO_BACKCOLOR);
				this.columnDOSUIKAN_300_BACKCOLOR = new global::System.Data.DataColumn("DOSUIKAN_300_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnDOSUIKAN_300_BACKCOLOR);
				this.columnDOSUIKAN_500_BACKCOLOR = new global::System.Data.DataColumn("DOSUIKAN_500_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnDOSUIKAN_500_BACKCOLOR);
				this.columnDOSUIKAN_1000_BACKCOLOR = new global::System.Data.DataColumn("DOSUIKAN_1000_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnDOSUIKAN_1000_BACKCOLOR);
				this.columnDOSUIKAN_1500_BACKCOLOR = new global::System.Data.DataColumn("DOSUIKAN_1500_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnDOSUIKAN_1500_BACKCOLOR);
				this.columnDOSUIKAN_2000_BACKCOLOR = new global::System.Data.DataColumn("DOSUIKAN_2000_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnDOSUIKAN_2000_BACKCOLOR);
				this.columnDOSUIKAN_2000IJYO_BACKCOLOR = new global::System.Data.DataColumn("DOSUIKAN_2000IJYO_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnDOSUIKAN_2000IJYO_BACKCOLOR);
				this.columnDOSUIKAN_KEI_BACKCOLOR = new global::System.Data.DataColumn("DOSUIKAN_KEI_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnDOSUIKAN_KEI_BACKCOLOR);
				this.columnSOSUIKAN_300_BACKCOLOR = new global::System.Data.DataColumn("SOSUIKAN_300_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnSOSUIKAN_300_BACKCOLOR);
				this.columnSOSUIKAN_500_BACKCOLOR = new global::System.Data.DataColumn("SOSUIKAN_500_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnSOSUIKAN_500_BACKCOLOR);
				this.columnSOSUIKAN_1000_BACKCOLOR = new global::System.Data.DataColumn("SOSUIKAN_1000_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnSOSUIKAN_1000_BACKCOLOR);
				this.columnSOSUIKAN_1500_BACKCOLOR = new global::System.Data.DataColumn("SOSUIKAN_1500_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnSOSUIKAN_1500_BACKCOLOR);
				this.columnSOSUIKAN_2000_BACKCOLOR = new global::System.Data.DataColumn("SOSUIKAN_2000_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnSOSUIKAN_2000_BACKCOLOR);
				this.columnSOSUIKAN_2000IJYO_BACKCOLOR = new global::System.Data.DataColumn("SOSUIKAN_2000IJYO_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnSOSUIKAN_2000IJYO_BACKCOLOR);
				this.columnSOSUIKAN_KEI_BACKCOLOR = new global::System.Data.DataColumn("SOSUIKAN_KEI_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnSOSUIKAN_KEI_BACKCOLOR);
				this.columnHAISUIKAN_50_BACKCOLOR = new global::System.Data.DataColumn("HAISUIKAN_50_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_50_BACKCOLOR);
				this.columnHAISUIKAN_75_BACKCOLOR = new global::System.Data.DataColumn("HAISUIKAN_75_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_75_BACKCOLOR);
				this.columnHAISUIKAN_100_BACKCOLOR = new global::System.Data.DataColumn("HAISUIKAN_100_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_100_BACKCOLOR);
				this.columnHAISUIKAN_125_BACKCOLOR = new global::System.Data.DataColumn("HAISUIKAN_125_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_125_BACKCOLOR);
				this.columnHAISUIKAN_150_BACKCOLOR = new global::System.Data.DataColumn("HAISUIKAN_150_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_150_BACKCOLOR);
				this.columnHAISUIKAN_200_BACKCOLOR = new global::System.Data.DataColumn("HAISUIKAN_200_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_200_BACKCOLOR);
				this.columnHAISUIKAN_250_BACKCOLOR = new global::System.Data.DataColumn("HAISUIKAN_250_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_250_BACKCOLOR);
				this.columnHAISUIKAN_300_BACKCOLOR = new global::System.Data.DataColumn("HAISUIKAN_300_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_300_BACKCOLOR);
				this.columnHAISUIKAN_350_BACKCOLOR = new global::System.Data.DataColumn("HAISUIKAN_350_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_350_BACKCOLOR);
				this.columnHAISUIKAN_400_BACKCOLOR = new global::System.Data.DataColumn("HAISUIKAN_400_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_400_BACKCOLOR);
				this.columnHAISUIKAN_450_BACKCOLOR = new global::System.Data.DataColumn("HAISUIKAN_450_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_450_BACKCOLOR);
				this.columnHAISUIKAN_500_BACKCOLOR = new global::System.Data.DataColumn("HAISUIKAN_500_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_500_BACKCOLOR);
				this.columnHAISUIKAN_550_BACKCOLOR = new global::System.Data.DataColumn("HAISUIKAN_550_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_550_BACKCOLOR);
				this.columnHAISUIKAN_600_BACKCOLOR = new global::System.Data.DataColumn("HAISUIKAN_600_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_600_BACKCOLOR);
				this.columnHAISUIKAN_700_BACKCOLOR = new global::System.Data.DataColumn("HAISUIKAN_700_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_700_BACKCOLOR);
				this.columnHAISUIKAN_800_BACKCOLOR = new global::System.Data.DataColumn("HAISUIKAN_800_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_800_BACKCOLOR);
				this.columnHAISUIKAN_900_BACKCOLOR = new global::System.Data.DataColumn("HAISUIKAN_900_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_900_BACKCOLOR);
				this.columnHAISUIKAN_1000_BACKCOLOR = new global::System.Data.DataColumn("HAISUIKAN_1000_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_1000_BACKCOLOR);
				this.columnHAISUIKAN_1100_BACKCOLOR = new global::System.Data.DataColumn("HAISUIKAN_1100_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_1100_BACKCOLOR);
				this.columnHAISUIKAN_1200_BACKCOLOR = new global::System.Data.DataColumn("HAISUIKAN_1200_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_1200_BACKCOLOR);
				this.columnHAISUIKAN_1350_BACKCOLOR = new global::System.Data.DataColumn("HAISUIKAN_1350_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_1350_BACKCOLOR);
				this.columnHAISUIKAN_1500_BACKCOLOR = new global::System.Data.DataColumn("HAISUIKAN_1500_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_1500_BACKCOLOR);
				this.columnHAISUIKAN_1650_BACKCOLOR = new global::System.Data.DataColumn("HAISUIKAN_1650_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_1650_BACKCOLOR);
				this.columnHAISUIKAN_1800_BACKCOLOR = new global::System.Data.DataColumn("HAISUIKAN_1800_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_1800_BACKCOLOR);
				this.columnHAISUIKAN_2000_BACKCOLOR = new global::System.Data.DataColumn("HAISUIKAN_2000_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_2000_BACKCOLOR);
				this.columnHAISUIKAN_KEI_BACKCOLOR = new global::System.Data.DataColumn("HAISUIKAN_KEI_BACKCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_KEI_BACKCOLOR);
				this.columnENCHO_FORECOLOR = new global::System.Data.DataColumn("ENCHO_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnENCHO_FORECOLOR);
				this.columnDOSUIKAN_300_FORECOLOR = new global::System.Data.DataColumn("DOSUIKAN_300_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnDOSUIKAN_300_FORECOLOR);
				this.columnDOSUIKAN_500_FORECOLOR = new global::System.Data.DataColumn("DOSUIKAN_500_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnDOSUIKAN_500_FORECOLOR);
				this.columnDOSUIKAN_1000_FORECOLOR = new global::System.Data.DataColumn("DOSUIKAN_1000_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnDOSUIKAN_1000_FORECOLOR);
				this.columnDOSUIKAN_1500_FORECOLOR = new global::System.Data.DataColumn("DOSUIKAN_1500_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnDOSUIKAN_1500_FORECOLOR);
				this.columnDOSUIKAN_2000_FORECOLOR = new global::System.Data.DataColumn("DOSUIKAN_2000_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnDOSUIKAN_2000_FORECOLOR);
				this.columnDOSUIKAN_2000IJYO_FORECOLOR = new global::System.Data.DataColumn("DOSUIKAN_2000IJYO_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnDOSUIKAN_2000IJYO_FORECOLOR);
				this.columnDOSUIKAN_KEI_FORECOLOR = new global::System.Data.DataColumn("DOSUIKAN_KEI_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnDOSUIKAN_KEI_FORECOLOR);
				this.columnSOSUIKAN_300_FORECOLOR = new global::System.Data.DataColumn("SOSUIKAN_300_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnSOSUIKAN_300_FORECOLOR);
				this.columnSOSUIKAN_500_FORECOLOR = new global::System.Data.DataColumn("SOSUIKAN_500_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnSOSUIKAN_500_FORECOLOR);
				this.columnSOSUIKAN_1000_FORECOLOR = new global::System.Data.DataColumn("SOSUIKAN_1000_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnSOSUIKAN_1000_FORECOLOR);
				this.columnSOSUIKAN_1500_FORECOLOR = new global::System.Data.DataColumn("SOSUIKAN_1500_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnSOSUIKAN_1500_FORECOLOR);
				this.columnSOSUIKAN_2000_FORECOLOR = new global::System.Data.DataColumn("SOSUIKAN_2000_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnSOSUIKAN_2000_FORECOLOR);
				this.columnSOSUIKAN_2000IJYO_FORECOLOR = new global::System.Data.DataColumn("SOSUIKAN_2000IJYO_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnSOSUIKAN_2000IJYO_FORECOLOR);
				this.columnSOSUIKAN_KEI_FORECOLOR = new global::System.Data.DataColumn("SOSUIKAN_KEI_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnSOSUIKAN_KEI_FORECOLOR);
				this.columnHAISUIKAN_50_FORECOLOR = new global::System.Data.DataColumn("HAISUIKAN_50_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_50_FORECOLOR);
				this.columnHAISUIKAN_75_FORECOLOR = new global::System.Data.DataColumn("HAISUIKAN_75_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_75_FORECOLOR);
				this.columnHAISUIKAN_100_FORECOLOR = new global::System.Data.DataColumn("HAISUIKAN_100_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_100_FORECOLOR);
				this.columnHAISUIKAN_125_FORECOLOR = new global::System.Data.DataColumn("HAISUIKAN_125_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_125_FORECOLOR);
				this.columnHAISUIKAN_150_FORECOLOR = new global::System.Data.DataColumn("HAISUIKAN_150_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_150_FORECOLOR);
				this.columnHAISUIKAN_200_FORECOLOR = new global::System.Data.DataColumn("HAISUIKAN_200_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_200_FORECOLOR);
				this.columnHAISUIKAN_250_FORECOLOR = new global::System.Data.DataColumn("HAISUIKAN_250_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_250_FORECOLOR);
				this.columnHAISUIKAN_300_FORECOLOR = new global::System.Data.DataColumn("HAISUIKAN_300_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_300_FORECOLOR);
				this.columnHAISUIKAN_350_FORECOLOR = new global::System.Data.DataColumn("HAISUIKAN_350_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_350_FORECOLOR);
				this.columnHAISUIKAN_400_FORECOLOR = new global::System.Data.DataColumn("HAISUIKAN_400_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_400_FORECOLOR);
				this.columnHAISUIKAN_450_FORECOLOR = new global::System.Data.DataColumn("HAISUIKAN_450_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_450_FORECOLOR);
				this.columnHAISUIKAN_500_FORECOLOR = new global::System.Data.DataColumn("HAISUIKAN_500_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_500_FORECOLOR);
				this.columnHAISUIKAN_550_FORECOLOR = new global::System.Data.DataColumn("HAISUIKAN_550_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_550_FORECOLOR);
				this.columnHAISUIKAN_600_FORECOLOR = new global::System.Data.DataColumn("HAISUIKAN_600_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_600_FORECOLOR);
				this.columnHAISUIKAN_700_FORECOLOR = new global::System.Data.DataColumn("HAISUIKAN_700_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_700_FORECOLOR);
				this.columnHAISUIKAN_800_FORECOLOR = new global::System.Data.DataColumn("HAISUIKAN_800_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_800_FORECOLOR);
				this.columnHAISUIKAN_900_FORECOLOR = new global::System.Data.DataColumn("HAISUIKAN_900_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_900_FORECOLOR);
				this.columnHAISUIKAN_1000_FORECOLOR = new global::System.Data.DataColumn("HAISUIKAN_1000_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_1000_FORECOLOR);
				this.columnHAISUIKAN_1100_FORECOLOR = new global::System.Data.DataColumn("HAISUIKAN_1100_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_1100_FORECOLOR);
				this.columnHAISUIKAN_1200_FORECOLOR = new global::System.Data.DataColumn("HAISUIKAN_1200_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_1200_FORECOLOR);
				this.columnHAISUIKAN_1350_FORECOLOR = new global::System.Data.DataColumn("HAISUIKAN_1350_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_1350_FORECOLOR);
				this.columnHAISUIKAN_1500_FORECOLOR = new global::System.Data.DataColumn("HAISUIKAN_1500_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_1500_FORECOLOR);
				this.columnHAISUIKAN_1650_FORECOLOR = new global::System.Data.DataColumn("HAISUIKAN_1650_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_1650_FORECOLOR);
				this.columnHAISUIKAN_1800_FORECOLOR = new global::System.Data.DataColumn("HAISUIKAN_1800_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_1800_FORECOLOR);
				this.columnHAISUIKAN_2000_FORECOLOR = new global::System.Data.DataColumn("HAISUIKAN_2000_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_2000_FORECOLOR);
				this.columnHAISUIKAN_KEI_FORECOLOR = new global::System.Data.DataColumn("HAISUIKAN_KEI_FORECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnHAISUIKAN_KEI_FORECOLOR);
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
                                this.columnCHOSA_NENDO}, true));
				this.columnJIGYOSYA_ID.AllowDBNull = false;
				this.columnKANRI_SYUBETSU_CD.AllowDBNull = false;
				this.columnCHOSA_NENDO.AllowDBNull = false;
				this.ExtendedProperties.Add("Generator_TablePropName", "_X702_Jyosui_KankeiHaaku");
				this.ExtendedProperties.Add("Generator_UserTableName", "X702_Jyosui_KankeiHaaku");
			}
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public X702_Jyosui_KankeiHaakuRow NewX702_Jyosui_KankeiHaakuRow() {
                return ((X702_Jyosui_KankeiHaakuRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new X702_Jyosui_KankeiHaakuRow(builder);
            }
            
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(X702_Jyosui_KankeiHaakuRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.rowChangingHandler != null)) {
                    this.rowChangingHandler(this, new X702_Jyosui_KankeiHaakuRowChangeEvent(((X702_Jyosui_KankeiHaakuRow)(e.Row)), e.Action));
                }
            }
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e)
			{
				base.OnRowChanging(e);
				if ((this.rowChangedHandler != null))
				{
					this.rowChangedHandler(this, new X702_Jyosui_KankeiHaakuRowChangeEvent(((X702_Jyosui_KankeiHaakuRow)(e.Row)), e.Action));
				}
			}

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.rowDeletingHandler != null)) {
                    this.rowDeletingHandler(this, new X702_Jyosui_KankeiHaakuRowChangeEvent(((X702_Jyosui_KankeiHaakuRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.rowDeletedHandler != null)) {
                    this.rowDeletedHandler(this, new X702_Jyosui_KankeiHaakuRowChangeEvent(((X702_Jyosui_KankeiHaakuRow)(e.Row)), e.Action));
                }
            }
            
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void RemoveX702_Jyosui_KankeiHaakuRow(X702_Jyosui_KankeiHaakuRow row) {
                this.Rows.Remove(row);
            }
        }
    }
}
#pragma warning restore 1591
