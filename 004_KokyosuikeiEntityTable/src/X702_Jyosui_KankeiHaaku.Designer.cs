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

#pragma warning disable 1591

namespace Kokyosuikei.Entity.Table {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class X702_Jyosui_KankeiHaaku : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class X702_Jyosui_KankeiHaakuDataTable : global::System.Data.TypedTableBase<X702_Jyosui_KankeiHaakuRow> {

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event X702_Jyosui_KankeiHaakuRowChangeEventHandler X702_Jyosui_KankeiHaakuRowChanged {
                add {
                    this.rowChangingHandler += value;
                }
                remove {
                    this.rowChangingHandler -= value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event X702_Jyosui_KankeiHaakuRowChangeEventHandler X702_Jyosui_KankeiHaakuRowDeleting {
                add {
                    this.rowDeletedHandler += value;
                }
                remove {
                    this.rowDeletedHandler -= value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event X702_Jyosui_KankeiHaakuRowChangeEventHandler X702_Jyosui_KankeiHaakuRowDeleted {
                add {
                    this.rowDeletingHandler += value;
                }
                remove {
                    this.rowDeletingHandler -= value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void AddX702_Jyosui_KankeiHaakuRow(X702_Jyosui_KankeiHaakuRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public X702_Jyosui_KankeiHaakuRow AddX702_Jyosui_KankeiHaakuRow(string JIGYOSYA_ID, string KANRI_SYUBETSU_CD, decimal CHOSA_NENDO, decimal ENCHO_BACKCOLOR, decimal DOSUIKAN_300_BACKCOLOR, decimal DOSUIKAN_500_BACKCOLOR, decimal DOSUIKAN_1000_BACKCOLOR, decimal DOSUIKAN_1500_BACKCOLOR, decimal DOSUIKAN_2000_BACKCOLOR, decimal DOSUIKAN_2000IJYO_BACKCOLOR, decimal DOSUIKAN_KEI_BACKCOLOR, decimal SOSUIKAN_300_BACKCOLOR, decimal SOSUIKAN_500_BACKCOLOR, decimal SOSUIKAN_1000_BACKCOLOR, decimal SOSUIKAN_1500_BACKCOLOR, decimal SOSUIKAN_2000_BACKCOLOR, decimal SOSUIKAN_2000IJYO_BACKCOLOR, decimal SOSUIKAN_KEI_BACKCOLOR, decimal HAISUIKAN_50_BACKCOLOR, decimal HAISUIKAN_75_BACKCOLOR, decimal HAISUIKAN_100_BACKCOLOR, decimal HAISUIKAN_125_BACKCOLOR, decimal HAISUIKAN_150_BACKCOLOR, decimal HAISUIKAN_200_BACKCOLOR, decimal HAISUIKAN_250_BACKCOLOR, decimal HAISUIKAN_300_BACKCOLOR, decimal HAISUIKAN_350_BACKCOLOR, decimal HAISUIKAN_400_BACKCOLOR, decimal HAISUIKAN_450_BACKCOLOR, decimal HAISUIKAN_500_BACKCOLOR, decimal HAISUIKAN_550_BACKCOLOR, decimal HAISUIKAN_600_BACKCOLOR, decimal HAISUIKAN_700_BACKCOLOR, decimal HAISUIKAN_800_BACKCOLOR, decimal HAISUIKAN_900_BACKCOLOR, decimal HAISUIKAN_1000_BACKCOLOR, decimal HAISUIKAN_1100_BACKCOLOR, decimal HAISUIKAN_1200_BACKCOLOR, decimal HAISUIKAN_1350_BACKCOLOR, decimal HAISUIKAN_1500_BACKCOLOR, decimal HAISUIKAN_1650_BACKCOLOR, decimal HAISUIKAN_1800_BACKCOLOR, decimal HAISUIKAN_2000_BACKCOLOR, decimal HAISUIKAN_KEI_BACKCOLOR, decimal ENCHO_FORECOLOR, decimal DOSUIKAN_300_FORECOLOR, decimal DOSUIKAN_500_FORECOLOR, decimal DOSUIKAN_1000_FORECOLOR, decimal DOSUIKAN_1500_FORECOLOR, decimal DOSUIKAN_2000_FORECOLOR, decimal DOSUIKAN_2000IJYO_FORECOLOR, decimal DOSUIKAN_KEI_FORECOLOR, decimal SOSUIKAN_300_FORECOLOR, decimal SOSUIKAN_500_FORECOLOR, decimal SOSUIKAN_1000_FORECOLOR, decimal SOSUIKAN_1500_FORECOLOR, decimal SOSUIKAN_2000_FORECOLOR, decimal SOSUIKAN_2000IJYO_FORECOLOR, decimal SOSUIKAN_KEI_FORECOLOR, decimal HAISUIKAN_50_FORECOLOR, decimal HAISUIKAN_75_FORECOLOR, decimal HAISUIKAN_100_FORECOLOR, decimal HAISUIKAN_125_FORECOLOR, decimal HAISUIKAN_150_FORECOLOR, decimal HAISUIKAN_200_FORECOLOR, decimal HAISUIKAN_250_FORECOLOR, decimal HAISUIKAN_300_FORECOLOR, decimal HAISUIKAN_350_FORECOLOR, decimal HAISUIKAN_400_FORECOLOR, decimal HAISUIKAN_450_FORECOLOR, decimal HAISUIKAN_500_FORECOLOR, decimal HAISUIKAN_550_FORECOLOR, decimal HAISUIKAN_600_FORECOLOR, decimal HAISUIKAN_700_FORECOLOR, decimal HAISUIKAN_800_FORECOLOR, decimal HAISUIKAN_900_FORECOLOR, decimal HAISUIKAN_1000_FORECOLOR, decimal HAISUIKAN_1100_FORECOLOR, decimal HAISUIKAN_1200_FORECOLOR, decimal HAISUIKAN_1350_FORECOLOR, decimal HAISUIKAN_1500_FORECOLOR, decimal HAISUIKAN_1650_FORECOLOR, decimal HAISUIKAN_1800_FORECOLOR, decimal HAISUIKAN_2000_FORECOLOR, decimal HAISUIKAN_KEI_FORECOLOR, System.DateTime TOROKU_DAY, string TOROKU_ID, System.DateTime KOSIN_DAY, string KOSIN_ID) {
                X702_Jyosui_KankeiHaakuRow rowX702_Jyosui_KankeiHaakuRow = ((X702_Jyosui_KankeiHaakuRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        JIGYOSYA_ID,
                        KANRI_SYUBETSU_CD,
                        CHOSA_NENDO,
                        ENCHO_BACKCOLOR,
                        DOSUIKAN_300_BACKCOLOR,
                        DOSUIKAN_500_BACKCOLOR,
                        DOSUIKAN_1000_BACKCOLOR,
                        DOSUIKAN_1500_BACKCOLOR,
                        DOSUIKAN_2000_BACKCOLOR,
                        DOSUIKAN_2000IJYO_BACKCOLOR,
                        DOSUIKAN_KEI_BACKCOLOR,
                        SOSUIKAN_300_BACKCOLOR,
                        SOSUIKAN_500_BACKCOLOR,
                        SOSUIKAN_1000_BACKCOLOR,
                        SOSUIKAN_1500_BACKCOLOR,
                        SOSUIKAN_2000_BACKCOLOR,
                        SOSUIKAN_2000IJYO_BACKCOLOR,
                        SOSUIKAN_KEI_BACKCOLOR,
                        HAISUIKAN_50_BACKCOLOR,
                        HAISUIKAN_75_BACKCOLOR,
                        HAISUIKAN_100_BACKCOLOR,
                        HAISUIKAN_125_BACKCOLOR,
                        HAISUIKAN_150_BACKCOLOR,
                        HAISUIKAN_200_BACKCOLOR,
                        HAISUIKAN_250_BACKCOLOR,
                        HAISUIKAN_300_BACKCOLOR,
                        HAISUIKAN_350_BACKCOLOR,
                        HAISUIKAN_400_BACKCOLOR,
                        HAISUIKAN_450_BACKCOLOR,
                        HAISUIKAN_500_BACKCOLOR,
                        HAISUIKAN_550_BACKCOLOR,
                        HAISUIKAN_600_BACKCOLOR,
                        HAISUIKAN_700_BACKCOLOR,
                        HAISUIKAN_800_BACKCOLOR,
                        HAISUIKAN_900_BACKCOLOR,
                        HAISUIKAN_1000_BACKCOLOR,
                        HAISUIKAN_1100_BACKCOLOR,
                        HAISUIKAN_1200_BACKCOLOR,
                        HAISUIKAN_1350_BACKCOLOR,
                        HAISUIKAN_1500_BACKCOLOR,
                        HAISUIKAN_1650_BACKCOLOR,
                        HAISUIKAN_1800_BACKCOLOR,
                        HAISUIKAN_2000_BACKCOLOR,
                        HAISUIKAN_KEI_BACKCOLOR,
                        ENCHO_FORECOLOR,
                        DOSUIKAN_300_FORECOLOR,
                        DOSUIKAN_500_FORECOLOR,
                        DOSUIKAN_1000_FORECOLOR,
                        DOSUIKAN_1500_FORECOLOR,
                        DOSUIKAN_2000_FORECOLOR,
                        DOSUIKAN_2000IJYO_FORECOLOR,
                        DOSUIKAN_KEI_FORECOLOR,
                        SOSUIKAN_300_FORECOLOR,
                        SOSUIKAN_500_FORECOLOR,
                        SOSUIKAN_1000_FORECOLOR,
                        SOSUIKAN_1500_FORECOLOR,
                        SOSUIKAN_2000_FORECOLOR,
                        SOSUIKAN_2000IJYO_FORECOLOR,
                        SOSUIKAN_KEI_FORECOLOR,
                        HAISUIKAN_50_FORECOLOR,
                        HAISUIKAN_75_FORECOLOR,
                        HAISUIKAN_100_FORECOLOR,
                        HAISUIKAN_125_FORECOLOR,
                        HAISUIKAN_150_FORECOLOR,
                        HAISUIKAN_200_FORECOLOR,
                        HAISUIKAN_250_FORECOLOR,
                        HAISUIKAN_300_FORECOLOR,
                        HAISUIKAN_350_FORECOLOR,
                        HAISUIKAN_400_FORECOLOR,
                        HAISUIKAN_450_FORECOLOR,
                        HAISUIKAN_500_FORECOLOR,
                        HAISUIKAN_550_FORECOLOR,
                        HAISUIKAN_600_FORECOLOR,
                        HAISUIKAN_700_FORECOLOR,
                        HAISUIKAN_800_FORECOLOR,
                        HAISUIKAN_900_FORECOLOR,
                        HAISUIKAN_1000_FORECOLOR,
                        HAISUIKAN_1100_FORECOLOR,
                        HAISUIKAN_1200_FORECOLOR,
                        HAISUIKAN_1350_FORECOLOR,
                        HAISUIKAN_1500_FORECOLOR,
                        HAISUIKAN_1650_FORECOLOR,
                        HAISUIKAN_1800_FORECOLOR,
                        HAISUIKAN_2000_FORECOLOR,
                        HAISUIKAN_KEI_FORECOLOR,
                        TOROKU_DAY,
                        TOROKU_ID,
                        KOSIN_DAY,
                        KOSIN_ID};
                rowX702_Jyosui_KankeiHaakuRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowX702_Jyosui_KankeiHaakuRow);
                return rowX702_Jyosui_KankeiHaakuRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public X702_Jyosui_KankeiHaakuRow FindByJIGYOSYA_IDKANRI_SYUBETSU_CDCHOSA_NENDO(string JIGYOSYA_ID, string KANRI_SYUBETSU_CD, decimal CHOSA_NENDO) {
                return ((X702_Jyosui_KankeiHaakuRow)(this.Rows.Find(new object[] {
                            JIGYOSYA_ID,
                            KANRI_SYUBETSU_CD,
                            CHOSA_NENDO})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                X702_Jyosui_KankeiHaakuDataTable cln = ((X702_Jyosui_KankeiHaakuDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new X702_Jyosui_KankeiHaakuDataTable();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnJIGYOSYA_ID = base.Columns["JIGYOSYA_ID"];
                this.columnKANRI_SYUBETSU_CD = base.Columns["KANRI_SYUBETSU_CD"];
                this.columnCHOSA_NENDO = base.Columns["CHOSA_NENDO"];
                this.columnENCHO_BACKCOLOR = base.Columns["ENCHO_BACKCOLOR"];
                this.columnDOSUIKAN_300_BACKCOLOR = base.Columns["DOSUIKAN_300_BACKCOLOR"];
                this.columnDOSUIKAN_500_BACKCOLOR = base.Columns["DOSUIKAN_500_BACKCOLOR"];
                this.columnDOSUIKAN_1000_BACKCOLOR = base.Columns["DOSUIKAN_1000_BACKCOLOR"];
                this.columnDOSUIKAN_1500_BACKCOLOR = base.Columns["DOSUIKAN_1500_BACKCOLOR"];
                this.columnDOSUIKAN_2000_BACKCOLOR = base.Columns["DOSUIKAN_2000_BACKCOLOR"];
                this.columnDOSUIKAN_2000IJYO_BACKCOLOR = base.Columns["DOSUIKAN_2000IJYO_BACKCOLOR"];
                this.columnDOSUIKAN_KEI_BACKCOLOR = base.Columns["DOSUIKAN_KEI_BACKCOLOR"];
                this.columnSOSUIKAN_300_BACKCOLOR = base.Columns["SOSUIKAN_300_BACKCOLOR"];
                this.columnSOSUIKAN_500_BACKCOLOR = base.Columns["SOSUIKAN_500_BACKCOLOR"];
                this.columnSOSUIKAN_1000_BACKCOLOR = base.Columns["SOSUIKAN_1000_BACKCOLOR"];
                this.columnSOSUIKAN_1500_BACKCOLOR = base.Columns["SOSUIKAN_1500_BACKCOLOR"];
                this.columnSOSUIKAN_2000_BACKCOLOR = base.Columns["SOSUIKAN_2000_BACKCOLOR"];
                this.columnSOSUIKAN_2000IJYO_BACKCOLOR = base.Columns["SOSUIKAN_2000IJYO_BACKCOLOR"];
                this.columnSOSUIKAN_KEI_BACKCOLOR = base.Columns["SOSUIKAN_KEI_BACKCOLOR"];
                this.columnHAISUIKAN_50_BACKCOLOR = base.Columns["HAISUIKAN_50_BACKCOLOR"];
                this.columnHAISUIKAN_75_BACKCOLOR = base.Columns["HAISUIKAN_75_BACKCOLOR"];
                this.columnHAISUIKAN_100_BACKCOLOR = base.Columns["HAISUIKAN_100_BACKCOLOR"];
                this.columnHAISUIKAN_125_BACKCOLOR = base.Columns["HAISUIKAN_125_BACKCOLOR"];
                this.columnHAISUIKAN_150_BACKCOLOR = base.Columns["HAISUIKAN_150_BACKCOLOR"];
                this.columnHAISUIKAN_200_BACKCOLOR = base.Columns["HAISUIKAN_200_BACKCOLOR"];
                this.columnHAISUIKAN_250_BACKCOLOR = base.Columns["HAISUIKAN_250_BACKCOLOR"];
                this.columnHAISUIKAN_300_BACKCOLOR = base.Columns["HAISUIKAN_300_BACKCOLOR"];
                this.columnHAISUIKAN_350_BACKCOLOR = base.Columns["HAISUIKAN_350_BACKCOLOR"];
                this.columnHAISUIKAN_400_BACKCOLOR = base.Columns["HAISUIKAN_400_BACKCOLOR"];
                this.columnHAISUIKAN_450_BACKCOLOR = base.Columns["HAISUIKAN_450_BACKCOLOR"];
                this.columnHAISUIKAN_500_BACKCOLOR = base.Columns["HAISUIKAN_500_BACKCOLOR"];
                this.columnHAISUIKAN_550_BACKCOLOR = base.Columns["HAISUIKAN_550_BACKCOLOR"];
                this.columnHAISUIKAN_600_BACKCOLOR = base.Columns["HAISUIKAN_600_BACKCOLOR"];
                this.columnHAISUIKAN_700_BACKCOLOR = base.Columns["HAISUIKAN_700_BACKCOLOR"];
                this.columnHAISUIKAN_800_BACKCOLOR = base.Columns["HAISUIKAN_800_BACKCOLOR"];
                this.columnHAISUIKAN_900_BACKCOLOR = base.Columns["HAISUIKAN_900_BACKCOLOR"];
                this.columnHAISUIKAN_1000_BACKCOLOR = base.Columns["HAISUIKAN_1000_BACKCOLOR"];
                this.columnHAISUIKAN_1100_BACKCOLOR = base.Columns["HAISUIKAN_1100_BACKCOLOR"];
                this.columnHAISUIKAN_1200_BACKCOLOR = base.Columns["HAISUIKAN_1200_BACKCOLOR"];
                this.columnHAISUIKAN_1350_BACKCOLOR = base.Columns["HAISUIKAN_1350_BACKCOLOR"];
                this.columnHAISUIKAN_1500_BACKCOLOR = base.Columns["HAISUIKAN_1500_BACKCOLOR"];
                this.columnHAISUIKAN_1650_BACKCOLOR = base.Columns["HAISUIKAN_1650_BACKCOLOR"];
                this.columnHAISUIKAN_1800_BACKCOLOR = base.Columns["HAISUIKAN_1800_BACKCOLOR"];
                this.columnHAISUIKAN_2000_BACKCOLOR = base.Columns["HAISUIKAN_2000_BACKCOLOR"];
                this.columnHAISUIKAN_KEI_BACKCOLOR = base.Columns["HAISUIKAN_KEI_BACKCOLOR"];
                this.columnENCHO_FORECOLOR = base.Columns["ENCHO_FORECOLOR"];
                this.columnDOSUIKAN_300_FORECOLOR = base.Columns["DOSUIKAN_300_FORECOLOR"];
                this.columnDOSUIKAN_500_FORECOLOR = base.Columns["DOSUIKAN_500_FORECOLOR"];
                this.columnDOSUIKAN_1000_FORECOLOR = base.Columns["DOSUIKAN_1000_FORECOLOR"];
                this.columnDOSUIKAN_1500_FORECOLOR = base.Columns["DOSUIKAN_1500_FORECOLOR"];
                this.columnDOSUIKAN_2000_FORECOLOR = base.Columns["DOSUIKAN_2000_FORECOLOR"];
                this.columnDOSUIKAN_2000IJYO_FORECOLOR = base.Columns["DOSUIKAN_2000IJYO_FORECOLOR"];
                this.columnDOSUIKAN_KEI_FORECOLOR = base.Columns["DOSUIKAN_KEI_FORECOLOR"];
                this.columnSOSUIKAN_300_FORECOLOR = base.Columns["SOSUIKAN_300_FORECOLOR"];
                this.columnSOSUIKAN_500_FORECOLOR = base.Columns["SOSUIKAN_500_FORECOLOR"];
                this.columnSOSUIKAN_1000_FORECOLOR = base.Columns["SOSUIKAN_1000_FORECOLOR"];
                this.columnSOSUIKAN_1500_FORECOLOR = base.Columns["SOSUIKAN_1500_FORECOLOR"];
                this.columnSOSUIKAN_2000_FORECOLOR = base.Columns["SOSUIKAN_2000_FORECOLOR"];
                this.columnSOSUIKAN_2000IJYO_FORECOLOR = base.Columns["SOSUIKAN_2000IJYO_FORECOLOR"];
                this.columnSOSUIKAN_KEI_FORECOLOR = base.Columns["SOSUIKAN_KEI_FORECOLOR"];
                this.columnHAISUIKAN_50_FORECOLOR = base.Columns["HAISUIKAN_50_FORECOLOR"];
                this.columnHAISUIKAN_75_FORECOLOR = base.Columns["HAISUIKAN_75_FORECOLOR"];
                this.columnHAISUIKAN_100_FORECOLOR = base.Columns["HAISUIKAN_100_FORECOLOR"];
                this.columnHAISUIKAN_125_FORECOLOR = base.Columns["HAISUIKAN_125_FORECOLOR"];
                this.columnHAISUIKAN_150_FORECOLOR = base.Columns["HAISUIKAN_150_FORECOLOR"];
                this.columnHAISUIKAN_200_FORECOLOR = base.Columns["HAISUIKAN_200_FORECOLOR"];
                this.columnHAISUIKAN_250_FORECOLOR = base.Columns["HAISUIKAN_250_FORECOLOR"];
                this.columnHAISUIKAN_300_FORECOLOR = base.Columns["HAISUIKAN_300_FORECOLOR"];
                this.columnHAISUIKAN_350_FORECOLOR = base.Columns["HAISUIKAN_350_FORECOLOR"];
                this.columnHAISUIKAN_400_FORECOLOR = base.Columns["HAISUIKAN_400_FORECOLOR"];
                this.columnHAISUIKAN_450_FORECOLOR = base.Columns["HAISUIKAN_450_FORECOLOR"];
                this.columnHAISUIKAN_500_FORECOLOR = base.Columns["HAISUIKAN_500_FORECOLOR"];
                this.columnHAISUIKAN_550_FORECOLOR = base.Columns["HAISUIKAN_550_FORECOLOR"];
                this.columnHAISUIKAN_600_FORECOLOR = base.Columns["HAISUIKAN_600_FORECOLOR"];
                this.columnHAISUIKAN_700_FORECOLOR = base.Columns["HAISUIKAN_700_FORECOLOR"];
                this.columnHAISUIKAN_800_FORECOLOR = base.Columns["HAISUIKAN_800_FORECOLOR"];
                this.columnHAISUIKAN_900_FORECOLOR = base.Columns["HAISUIKAN_900_FORECOLOR"];
                this.columnHAISUIKAN_1000_FORECOLOR = base.Columns["HAISUIKAN_1000_FORECOLOR"];
                this.columnHAISUIKAN_1100_FORECOLOR = base.Columns["HAISUIKAN_1100_FORECOLOR"];
                this.columnHAISUIKAN_1200_FORECOLOR = base.Columns["HAISUIKAN_1200_FORECOLOR"];
                this.columnHAISUIKAN_1350_FORECOLOR = base.Columns["HAISUIKAN_1350_FORECOLOR"];
                this.columnHAISUIKAN_1500_FORECOLOR = base.Columns["HAISUIKAN_1500_FORECOLOR"];
                this.columnHAISUIKAN_1650_FORECOLOR = base.Columns["HAISUIKAN_1650_FORECOLOR"];
                this.columnHAISUIKAN_1800_FORECOLOR = base.Columns["HAISUIKAN_1800_FORECOLOR"];
                this.columnHAISUIKAN_2000_FORECOLOR = base.Columns["HAISUIKAN_2000_FORECOLOR"];
                this.columnHAISUIKAN_KEI_FORECOLOR = base.Columns["HAISUIKAN_KEI_FORECOLOR"];
                this.columnTOROKU_DAY = base.Columns["TOROKU_DAY"];
                this.columnTOROKU_ID = base.Columns["TOROKU_ID"];
                this.columnKOSIN_DAY = base.Columns["KOSIN_DAY"];
                this.columnKOSIN_ID = base.Columns["KOSIN_ID"];
            }
        }
    }
}

#pragma warning restore 1591
