namespace Kokyosuikei.Entity.Table {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Text;
    using log4net;
    using Torlafen.Framework2010.Entity;

    /// <summary>
    ///T702_Jyosui_KankeiHaaku（上水道 管径別延長）の型付きデータセット
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class T702_Jyosui_KankeiHaaku : global::System.Data.DataSet {

        public T702_Jyosui_KankeiHaaku() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        public T702_Jyosui_KankeiHaakuDataTable _T702_Jyosui_KankeiHaaku {
            get { return (T702_Jyosui_KankeiHaakuDataTable)base.Tables["T702_Jyosui_KankeiHaaku"]; }
        }

        private void InitClass() {
            this.DataSetName = "T702_Jyosui_KankeiHaaku";
            base.Tables.Add(new T702_Jyosui_KankeiHaakuDataTable());
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class T702_Jyosui_KankeiHaakuDataTable : global::System.Data.TypedTableBase<T702_Jyosui_KankeiHaakuRow> {

            public T702_Jyosui_KankeiHaakuDataTable() {
                this.TableName = "T702_Jyosui_KankeiHaaku";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public int Count {
                get { return this.Rows.Count; }
            }

            public T702_Jyosui_KankeiHaakuRow this[int index] {
                get { return (T702_Jyosui_KankeiHaakuRow)this.Rows[index]; }
            }

            public T702_Jyosui_KankeiHaakuRow NewT702_Jyosui_KankeiHaakuRow() {
                return (T702_Jyosui_KankeiHaakuRow)this.NewRow();
            }

            public void AddT702_Jyosui_KankeiHaakuRow(T702_Jyosui_KankeiHaakuRow row) {
                this.Rows.Add(row);
            }

            private void InitClass() {
                base.Columns.Add(new DataColumn("JIGYOSYA_ID", typeof(string), null, MappingType.Element));
                base.Columns.Add(new DataColumn("KANRI_SYUBETSU_CD", typeof(string), null, MappingType.Element));
                base.Columns.Add(new DataColumn("CHOSA_NENDO", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("ENCHO", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("DOSUIKAN_300", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("DOSUIKAN_500", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("DOSUIKAN_1000", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("DOSUIKAN_1500", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("DOSUIKAN_2000", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("DOSUIKAN_2000IJYO", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("DOSUIKAN_KEI", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("SOSUIKAN_300", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("SOSUIKAN_500", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("SOSUIKAN_1000", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("SOSUIKAN_1500", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("SOSUIKAN_2000", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("SOSUIKAN_2000IJYO", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("SOSUIKAN_KEI", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("HAISUIKAN_50", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("HAISUIKAN_75", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("HAISUIKAN_100", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("HAISUIKAN_125", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("HAISUIKAN_150", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("HAISUIKAN_200", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("HAISUIKAN_250", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("HAISUIKAN_300", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("HAISUIKAN_350", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("HAISUIKAN_400", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("HAISUIKAN_450", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("HAISUIKAN_500", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("HAISUIKAN_550", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("HAISUIKAN_600", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("HAISUIKAN_700", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("HAISUIKAN_800", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("HAISUIKAN_900", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("HAISUIKAN_1000", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("HAISUIKAN_1100", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("HAISUIKAN_1200", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("HAISUIKAN_1350", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("HAISUIKAN_1500", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("HAISUIKAN_1650", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("HAISUIKAN_1800", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("HAISUIKAN_2000", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("HAISUIKAN_KEI", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("TOROKU_DAY", typeof(global::System.DateTime), null, MappingType.Element));
                base.Columns.Add(new DataColumn("TOROKU_ID", typeof(string), null, MappingType.Element));
                base.Columns.Add(new DataColumn("KOSIN_DAY", typeof(global::System.DateTime), null, MappingType.Element));
                base.Columns.Add(new DataColumn("KOSIN_ID", typeof(string), null, MappingType.Element));
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { base.Columns["JIGYOSYA_ID"], base.Columns["KANRI_SYUBETSU_CD"], base.Columns["CHOSA_NENDO"] }, true));
                base.Columns["JIGYOSYA_ID"].AllowDBNull = false;
                base.Columns["KANRI_SYUBETSU_CD"].AllowDBNull = false;
                base.Columns["CHOSA_NENDO"].AllowDBNull = false;
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new T702_Jyosui_KankeiHaakuRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(T702_Jyosui_KankeiHaakuRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class T702_Jyosui_KankeiHaakuRow : global::System.Data.DataRow {

            internal T702_Jyosui_KankeiHaakuRow(DataRowBuilder rb) : base(rb) {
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
        public T702_Jyosui_KankeiHaaku(EntityService entity)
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
            sql.Append("SELECT * FROM T702_Jyosui_KankeiHaaku ");
            sql.Append("ORDER BY JIGYOSYA_ID, KANRI_SYUBETSU_CD, CHOSA_NENDO");
            #endregion SQL

            this.Clear();
            return _entity.Select(_T702_Jyosui_KankeiHaaku, sql.ToString(), null);
        }

        /// <summary>事業者・管理種別・調査年度のデータを取得する。</summary>
        public int Fill(string jigyosyaID, string kanriSyubetsuCD, decimal chosaNendo) {
            CheckEntity();

            #region SQL
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT * FROM T702_Jyosui_KankeiHaaku ");
            sql.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            sql.Append("AND   KANRI_SYUBETSU_CD = @KANRI_SYUBETSU_CD ");
            sql.Append("AND   CHOSA_NENDO = @CHOSA_NENDO ");
            sql.Append("ORDER BY JIGYOSYA_ID, KANRI_SYUBETSU_CD, CHOSA_NENDO");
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
            return _entity.Select(_T702_Jyosui_KankeiHaaku, sql.ToString(), parameters);
        }

        /// <summary>複写元の管理種別・調査年度の行を、複写先の管理種別・調査年度へ複写する。</summary>
        public int Insert(string jigyosyaID, string fromKanriSyubetsuCD, decimal fromChosaNendo, string toKanriSyubetsuCD, decimal toChosaNendo, string kosinID, DateTime sysDate) {
            CheckEntity();

            #region SQL
            StringBuilder sql = new StringBuilder();
            sql.Append("INSERT INTO T702_Jyosui_KankeiHaaku ( JIGYOSYA_ID, KANRI_SYUBETSU_CD, CHOSA_NENDO ");
            sql.Append(", ENCHO ");
            sql.Append(", DOSUIKAN_300 ");
            sql.Append(", DOSUIKAN_500 ");
            sql.Append(", DOSUIKAN_1000 ");
            sql.Append(", DOSUIKAN_1500 ");
            sql.Append(", DOSUIKAN_2000 ");
            sql.Append(", DOSUIKAN_2000IJYO ");
            sql.Append(", DOSUIKAN_KEI ");
            sql.Append(", SOSUIKAN_300 ");
            sql.Append(", SOSUIKAN_500 ");
            sql.Append(", SOSUIKAN_1000 ");
            sql.Append(", SOSUIKAN_1500 ");
            sql.Append(", SOSUIKAN_2000 ");
            sql.Append(", SOSUIKAN_2000IJYO ");
            sql.Append(", SOSUIKAN_KEI ");
            sql.Append(", HAISUIKAN_50 ");
            sql.Append(", HAISUIKAN_75 ");
            sql.Append(", HAISUIKAN_100 ");
            sql.Append(", HAISUIKAN_125 ");
            sql.Append(", HAISUIKAN_150 ");
            sql.Append(", HAISUIKAN_200 ");
            sql.Append(", HAISUIKAN_250 ");
            sql.Append(", HAISUIKAN_300 ");
            sql.Append(", HAISUIKAN_350 ");
            sql.Append(", HAISUIKAN_400 ");
            sql.Append(", HAISUIKAN_450 ");
            sql.Append(", HAISUIKAN_500 ");
            sql.Append(", HAISUIKAN_550 ");
            sql.Append(", HAISUIKAN_600 ");
            sql.Append(", HAISUIKAN_700 ");
            sql.Append(", HAISUIKAN_800 ");
            sql.Append(", HAISUIKAN_900 ");
            sql.Append(", HAISUIKAN_1000 ");
            sql.Append(", HAISUIKAN_1100 ");
            sql.Append(", HAISUIKAN_1200 ");
            sql.Append(", HAISUIKAN_1350 ");
            sql.Append(", HAISUIKAN_1500 ");
            sql.Append(", HAISUIKAN_1650 ");
            sql.Append(", HAISUIKAN_1800 ");
            sql.Append(", HAISUIKAN_2000 ");
            sql.Append(", HAISUIKAN_KEI ");
            sql.Append(", TOROKU_DAY, TOROKU_ID, KOSIN_DAY, KOSIN_ID ) ");
            sql.Append("SELECT JIGYOSYA_ID, @TO_KANRI_SYUBETSU_CD, @TO_CHOSA_NENDO ");
            sql.Append(", ENCHO ");
            sql.Append(", DOSUIKAN_300 ");
            sql.Append(", DOSUIKAN_500 ");
            sql.Append(", DOSUIKAN_1000 ");
            sql.Append(", DOSUIKAN_1500 ");
            sql.Append(", DOSUIKAN_2000 ");
            sql.Append(", DOSUIKAN_2000IJYO ");
            sql.Append(", DOSUIKAN_KEI ");
            sql.Append(", SOSUIKAN_300 ");
            sql.Append(", SOSUIKAN_500 ");
            sql.Append(", SOSUIKAN_1000 ");
            sql.Append(", SOSUIKAN_1500 ");
            sql.Append(", SOSUIKAN_2000 ");
            sql.Append(", SOSUIKAN_2000IJYO ");
            sql.Append(", SOSUIKAN_KEI ");
            sql.Append(", HAISUIKAN_50 ");
            sql.Append(", HAISUIKAN_75 ");
            sql.Append(", HAISUIKAN_100 ");
            sql.Append(", HAISUIKAN_125 ");
            sql.Append(", HAISUIKAN_150 ");
            sql.Append(", HAISUIKAN_200 ");
            sql.Append(", HAISUIKAN_250 ");
            sql.Append(", HAISUIKAN_300 ");
            sql.Append(", HAISUIKAN_350 ");
            sql.Append(", HAISUIKAN_400 ");
            sql.Append(", HAISUIKAN_450 ");
            sql.Append(", HAISUIKAN_500 ");
            sql.Append(", HAISUIKAN_550 ");
            sql.Append(", HAISUIKAN_600 ");
            sql.Append(", HAISUIKAN_700 ");
            sql.Append(", HAISUIKAN_800 ");
            sql.Append(", HAISUIKAN_900 ");
            sql.Append(", HAISUIKAN_1000 ");
            sql.Append(", HAISUIKAN_1100 ");
            sql.Append(", HAISUIKAN_1200 ");
            sql.Append(", HAISUIKAN_1350 ");
            sql.Append(", HAISUIKAN_1500 ");
            sql.Append(", HAISUIKAN_1650 ");
            sql.Append(", HAISUIKAN_1800 ");
            sql.Append(", HAISUIKAN_2000 ");
            sql.Append(", HAISUIKAN_KEI ");
            sql.Append(", @SYSDATE, @KOSIN_ID, @SYSDATE, @KOSIN_ID ");
            sql.Append("FROM T702_Jyosui_KankeiHaaku ");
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
