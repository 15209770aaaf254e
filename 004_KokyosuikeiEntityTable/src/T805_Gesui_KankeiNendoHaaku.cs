namespace Kokyosuikei.Entity.Table {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Text;
    using log4net;
    using Torlafen.Framework2010.Entity;

    /// <summary>
    ///T805_Gesui_KankeiNendoHaaku（下水道 年度別管径別延長）の型付きデータセット
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class T805_Gesui_KankeiNendoHaaku : global::System.Data.DataSet {

        public T805_Gesui_KankeiNendoHaaku() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        public T805_Gesui_KankeiNendoHaakuDataTable _T805_Gesui_KankeiNendoHaaku {
            get { return (T805_Gesui_KankeiNendoHaakuDataTable)base.Tables["T805_Gesui_KankeiNendoHaaku"]; }
        }

        private void InitClass() {
            this.DataSetName = "T805_Gesui_KankeiNendoHaaku";
            base.Tables.Add(new T805_Gesui_KankeiNendoHaakuDataTable());
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class T805_Gesui_KankeiNendoHaakuDataTable : global::System.Data.TypedTableBase<T805_Gesui_KankeiNendoHaakuRow> {

            public T805_Gesui_KankeiNendoHaakuDataTable() {
                this.TableName = "T805_Gesui_KankeiNendoHaaku";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public int Count {
                get { return this.Rows.Count; }
            }

            public T805_Gesui_KankeiNendoHaakuRow this[int index] {
                get { return (T805_Gesui_KankeiNendoHaakuRow)this.Rows[index]; }
            }

            public T805_Gesui_KankeiNendoHaakuRow NewT805_Gesui_KankeiNendoHaakuRow() {
                return (T805_Gesui_KankeiNendoHaakuRow)this.NewRow();
            }

            public void AddT805_Gesui_KankeiNendoHaakuRow(T805_Gesui_KankeiNendoHaakuRow row) {
                this.Rows.Add(row);
            }

            private void InitClass() {
                base.Columns.Add(new DataColumn("JIGYOSYA_ID", typeof(string), null, MappingType.Element));
                base.Columns.Add(new DataColumn("KANRI_SYUBETSU_CD", typeof(string), null, MappingType.Element));
                base.Columns.Add(new DataColumn("CHOSA_NENDO", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("NENDO", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("KAKEI_250", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("KAKEI_500", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("KAKEI_1000", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("KAKEI_2000", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("KAKEI_3000", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("KAKEI_3000IJYO", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("TOROKU_DAY", typeof(global::System.DateTime), null, MappingType.Element));
                base.Columns.Add(new DataColumn("TOROKU_ID", typeof(string), null, MappingType.Element));
                base.Columns.Add(new DataColumn("KOSIN_DAY", typeof(global::System.DateTime), null, MappingType.Element));
                base.Columns.Add(new DataColumn("KOSIN_ID", typeof(string), null, MappingType.Element));
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { base.Columns["JIGYOSYA_ID"], base.Columns["KANRI_SYUBETSU_CD"], base.Columns["CHOSA_NENDO"], base.Columns["NENDO"] }, true));
                base.Columns["JIGYOSYA_ID"].AllowDBNull = false;
                base.Columns["KANRI_SYUBETSU_CD"].AllowDBNull = false;
                base.Columns["CHOSA_NENDO"].AllowDBNull = false;
                base.Columns["NENDO"].AllowDBNull = false;
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new T805_Gesui_KankeiNendoHaakuRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(T805_Gesui_KankeiNendoHaakuRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class T805_Gesui_KankeiNendoHaakuRow : global::System.Data.DataRow {

            internal T805_Gesui_KankeiNendoHaakuRow(DataRowBuilder rb) : base(rb) {
            }

            public decimal NENDO {
                get { return (decimal)this["NENDO"]; }
                set { this["NENDO"] = value; }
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
        public T805_Gesui_KankeiNendoHaaku(EntityService entity)
            : this() {
            _entity = entity;
            GetLogger();
        }
        /// <summary>Log4net.</summary>
        private void GetLogger() {
            _log4net = LogManager.GetLogger(this.GetType().FullName);
            _log4net.Debug(this.GetType().Name);
        }
        /// <summary>エンティティ・サービスのチェック</summary>
        private void CheckEntity() {
            if (_entity == null) {
                InvalidOperationException ene = new InvalidOperationException(this.GetType().Name);
                _log4net.Debug(this.GetType().Name, ene);
                throw ene;
            }
        }
        /// <summary>パラメータを作成する。</summary>
        private DbParameter CreateParameter(string name, object value) {
            DbParameter parameter = _entity.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            return parameter;
        }

        /// <summary>全件を取得する。</summary>
        public int Fill() {
            CheckEntity();

            #region SQL
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT * FROM T805_Gesui_KankeiNendoHaaku ");
            sql.Append("ORDER BY JIGYOSYA_ID, KANRI_SYUBETSU_CD, CHOSA_NENDO, NENDO");
            #endregion SQL

            this.Clear();
            return _entity.Select(_T805_Gesui_KankeiNendoHaaku, sql.ToString(), null);
        }

        /// <summary>事業者・管理種別・調査年度のデータを取得する。</summary>
        public int Fill(string jigyosyaID, string kanriSyubetsuCD, decimal chosaNendo) {
            CheckEntity();

            #region SQL
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT * FROM T805_Gesui_KankeiNendoHaaku ");
            sql.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            sql.Append("AND   KANRI_SYUBETSU_CD = @KANRI_SYUBETSU_CD ");
            sql.Append("AND   CHOSA_NENDO = @CHOSA_NENDO ");
            sql.Append("ORDER BY JIGYOSYA_ID, KANRI_SYUBETSU_CD, CHOSA_NENDO, NENDO");
            #endregion SQL

            #region パラメータ
            List<DbParameter> parameters = new List<DbParameter>();
            // 事業者ID
            parameters.Add(CreateParameter("@JIGYOSYA_ID", jigyosyaID));
            // 管理種別コード
            parameters.Add(CreateParameter("@KANRI_SYUBETSU_CD", kanriSyubetsuCD));
            // 調査年度
            parameters.Add(CreateParameter("@CHOSA_NENDO", chosaNendo));
            #endregion パラメータ

            this.Clear();
            return _entity.Select(_T805_Gesui_KankeiNendoHaaku, sql.ToString(), parameters);
        }

        /// <summary>複写元の管理種別・調査年度の行を、複写先の管理種別・調査年度へ複写する。</summary>
        public int Insert(string jigyosyaID, string fromKanriSyubetsuCD, decimal fromChosaNendo, string toKanriSyubetsuCD, decimal toChosaNendo, string kosinID, DateTime sysDate) {
            CheckEntity();

            #region SQL
            StringBuilder sql = new StringBuilder();
            sql.Append("INSERT INTO T805_Gesui_KankeiNendoHaaku ( JIGYOSYA_ID, KANRI_SYUBETSU_CD, CHOSA_NENDO ");
            sql.Append(", NENDO ");
            sql.Append(", KAKEI_250 ");
            sql.Append(", KAKEI_500 ");
            sql.Append(", KAKEI_1000 ");
            sql.Append(", KAKEI_2000 ");
            sql.Append(", KAKEI_3000 ");
            sql.Append(", KAKEI_3000IJYO ");
            sql.Append(", TOROKU_DAY, TOROKU_ID, KOSIN_DAY, KOSIN_ID ) ");
            sql.Append("SELECT JIGYOSYA_ID, @TO_KANRI_SYUBETSU_CD, @TO_CHOSA_NENDO ");
            sql.Append(", NENDO ");
            sql.Append(", KAKEI_250 ");
            sql.Append(", KAKEI_500 ");
            sql.Append(", KAKEI_1000 ");
            sql.Append(", KAKEI_2000 ");
            sql.Append(", KAKEI_3000 ");
            sql.Append(", KAKEI_3000IJYO ");
            sql.Append(", @SYSDATE, @KOSIN_ID, @SYSDATE, @KOSIN_ID ");
            sql.Append("FROM T805_Gesui_KankeiNendoHaaku ");
            sql.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            sql.Append("AND   KANRI_SYUBETSU_CD = @FROM_KANRI_SYUBETSU_CD ");
            sql.Append("AND   CHOSA_NENDO = @FROM_CHOSA_NENDO ");
            #endregion SQL

            #region パラメータ
            List<DbParameter> parameters = new List<DbParameter>();
            // 事業者ID
            parameters.Add(CreateParameter("@JIGYOSYA_ID", jigyosyaID));
            // 複写元管理種別コード
            parameters.Add(CreateParameter("@FROM_KANRI_SYUBETSU_CD", fromKanriSyubetsuCD));
            // 複写元調査年度
            parameters.Add(CreateParameter("@FROM_CHOSA_NENDO", fromChosaNendo));
            // 複写先管理種別コード
            parameters.Add(CreateParameter("@TO_KANRI_SYUBETSU_CD", toKanriSyubetsuCD));
            // 複写先調査年度
            parameters.Add(CreateParameter("@TO_CHOSA_NENDO", toChosaNendo));
            // 更新者ID
            parameters.Add(CreateParameter("@KOSIN_ID", kosinID));
            // 登録・更新日時
            parameters.Add(CreateParameter("@SYSDATE", sysDate));
            #endregion パラメータ

            return _entity.SqlInsert(sql.ToString(), parameters);
        }
    }
}
