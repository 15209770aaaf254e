namespace Kokyosuikei.Entity.Table {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Text;
    using log4net;
    using Torlafen.Framework2010.Entity;

    /// <summary>
    ///T201_KOKYO_HAAKU（公共施設把握）の型付きデータセット
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class T201_KOKYO_HAAKU : global::System.Data.DataSet {

        public T201_KOKYO_HAAKU() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        public T201_KOKYO_HAAKUDataTable _T201_KOKYO_HAAKU {
            get { return (T201_KOKYO_HAAKUDataTable)base.Tables["T201_KOKYO_HAAKU"]; }
        }

        private void InitClass() {
            this.DataSetName = "T201_KOKYO_HAAKU";
            base.Tables.Add(new T201_KOKYO_HAAKUDataTable());
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class T201_KOKYO_HAAKUDataTable : global::System.Data.TypedTableBase<T201_KOKYO_HAAKURow> {

            public T201_KOKYO_HAAKUDataTable() {
                this.TableName = "T201_KOKYO_HAAKU";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public int Count {
                get { return this.Rows.Count; }
            }

            public T201_KOKYO_HAAKURow this[int index] {
                get { return (T201_KOKYO_HAAKURow)this.Rows[index]; }
            }

            public T201_KOKYO_HAAKURow NewT201_KOKYO_HAAKURow() {
                return (T201_KOKYO_HAAKURow)this.NewRow();
            }

            public void AddT201_KOKYO_HAAKURow(T201_KOKYO_HAAKURow row) {
                this.Rows.Add(row);
            }

            private void InitClass() {
                base.Columns.Add(new DataColumn("JIGYOSYA_ID", typeof(string), null, MappingType.Element));
                base.Columns.Add(new DataColumn("KANRI_SYUBETSU_CD", typeof(string), null, MappingType.Element));
                base.Columns.Add(new DataColumn("CHOSA_NENDO", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("NO", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("TATEMONO", typeof(string), null, MappingType.Element));
                base.Columns.Add(new DataColumn("SYOZAICHI", typeof(string), null, MappingType.Element));
                base.Columns.Add(new DataColumn("SHISETSU_NAME", typeof(string), null, MappingType.Element));
                base.Columns.Add(new DataColumn("SYOKANKA", typeof(string), null, MappingType.Element));
                base.Columns.Add(new DataColumn("KAIKEI_CD", typeof(string), null, MappingType.Element));
                base.Columns.Add(new DataColumn("DAIBUNRUI_CD", typeof(string), null, MappingType.Element));
                base.Columns.Add(new DataColumn("CYUBUNRUI_CD", typeof(string), null, MappingType.Element));
                base.Columns.Add(new DataColumn("HAICHI_KEITAI", typeof(string), null, MappingType.Element));
                base.Columns.Add(new DataColumn("TO_NAME", typeof(string), null, MappingType.Element));
                base.Columns.Add(new DataColumn("DAIHYO_KENCHIKU_NENDO", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("KENCHIKU_NENDO_INPUT", typeof(string), null, MappingType.Element));
                base.Columns.Add(new DataColumn("KENCHIKU_NENDO", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("SHIKICHI_MENSEKI", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("KENCHIKU_MENSEKI", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("TATEMONO_MENSEKI", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("SHISETSU_MENSEKI", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("KOZO", typeof(string), null, MappingType.Element));
                base.Columns.Add(new DataColumn("CHIJYO", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("CHIKA", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("DAIKIBO_NENDO_INPUT", typeof(string), null, MappingType.Element));
                base.Columns.Add(new DataColumn("DAIKIBO_NENDO", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("TAISHIN_SHINDAN_KBN", typeof(string), null, MappingType.Element));
                base.Columns.Add(new DataColumn("TAISHIN_HOKYO_KBN", typeof(string), null, MappingType.Element));
                base.Columns.Add(new DataColumn("KEITAI_TOCHISYOYU", typeof(string), null, MappingType.Element));
                base.Columns.Add(new DataColumn("KEITAI_TATEMONOSYOYU", typeof(string), null, MappingType.Element));
                base.Columns.Add(new DataColumn("RENGO_FUTAN", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("RENGO_SHISETSU_MENSEKI", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("PLANT", typeof(string), null, MappingType.Element));
                base.Columns.Add(new DataColumn("GRAPH_FLG", typeof(string), null, MappingType.Element));
                base.Columns.Add(new DataColumn("TOROKU_DAY", typeof(global::System.DateTime), null, MappingType.Element));
                base.Columns.Add(new DataColumn("TOROKU_ID", typeof(string), null, MappingType.Element));
                base.Columns.Add(new DataColumn("KOSIN_DAY", typeof(global::System.DateTime), null, MappingType.Element));
                base.Columns.Add(new DataColumn("KOSIN_ID", typeof(string), null, MappingType.Element));
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { base.Columns["JIGYOSYA_ID"], base.Columns["KANRI_SYUBETSU_CD"], base.Columns["CHOSA_NENDO"], base.Columns["NO"] }, true));
                base.Columns["JIGYOSYA_ID"].AllowDBNull = false;
                base.Columns["KANRI_SYUBETSU_CD"].AllowDBNull = false;
                base.Columns["CHOSA_NENDO"].AllowDBNull = false;
                base.Columns["NO"].AllowDBNull = false;
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new T201_KOKYO_HAAKURow(builder);
            }

            protected override Type GetRowType() {
                return typeof(T201_KOKYO_HAAKURow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class T201_KOKYO_HAAKURow : global::System.Data.DataRow {

            internal T201_KOKYO_HAAKURow(DataRowBuilder rb) : base(rb) {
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
        public T201_KOKYO_HAAKU(EntityService entity)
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
            sql.Append("SELECT * FROM T201_KOKYO_HAAKU ");
            sql.Append("ORDER BY JIGYOSYA_ID, KANRI_SYUBETSU_CD, CHOSA_NENDO, NO");
            #endregion SQL

            this.Clear();
            return _entity.Select(_T201_KOKYO_HAAKU, sql.ToString(), null);
        }

        /// <summary>事業者・管理種別・調査年度のデータを取得する。</summary>
        public int Fill(string jigyosyaID, string kanriSyubetsuCD, decimal chosaNendo) {
            CheckEntity();

            #region SQL
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT * FROM T201_KOKYO_HAAKU ");
            sql.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            sql.Append("AND   KANRI_SYUBETSU_CD = @KANRI_SYUBETSU_CD ");
            sql.Append("AND   CHOSA_NENDO = @CHOSA_NENDO ");
            sql.Append("ORDER BY JIGYOSYA_ID, KANRI_SYUBETSU_CD, CHOSA_NENDO, NO");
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
            return _entity.Select(_T201_KOKYO_HAAKU, sql.ToString(), parameters);
        }

        /// <summary>事業者・管理種別・調査年度のデータを削除する。</summary>
        public int Delete(string jigyosyaID, string kanriSyubetsuCD, decimal chosaNendo) {
            CheckEntity();

            #region SQL
            StringBuilder sql = new StringBuilder();
            sql.Append("DELETE FROM T201_KOKYO_HAAKU ");
            sql.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            sql.Append("AND   KANRI_SYUBETSU_CD = @KANRI_SYUBETSU_CD ");
            sql.Append("AND   CHOSA_NENDO = @CHOSA_NENDO ");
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

            return _entity.SqlDelete(sql.ToString(), parameters);
        }

        /// <summary>複写元の管理種別・調査年度の行を、複写先の管理種別・調査年度へ複写する。</summary>
        public int Insert(string jigyosyaID, string fromKanriSyubetsuCD, decimal fromChosaNendo, string toKanriSyubetsuCD, decimal toChosaNendo, string kosinID, DateTime sysDate) {
            CheckEntity();

            #region SQL
            StringBuilder sql = new StringBuilder();
            sql.Append("INSERT INTO T201_KOKYO_HAAKU ( JIGYOSYA_ID, KANRI_SYUBETSU_CD, CHOSA_NENDO ");
            sql.Append(", NO ");
            sql.Append(", TATEMONO ");
            sql.Append(", SYOZAICHI ");
            sql.Append(", SHISETSU_NAME ");
            sql.Append(", SYOKANKA ");
            sql.Append(", KAIKEI_CD ");
            sql.Append(", DAIBUNRUI_CD ");
            sql.Append(", CYUBUNRUI_CD ");
            sql.Append(", HAICHI_KEITAI ");
            sql.Append(", TO_NAME ");
            sql.Append(", DAIHYO_KENCHIKU_NENDO ");
            sql.Append(", KENCHIKU_NENDO_INPUT ");
            sql.Append(", KENCHIKU_NENDO ");
            sql.Append(", SHIKICHI_MENSEKI ");
            sql.Append(", KENCHIKU_MENSEKI ");
            sql.Append(", TATEMONO_MENSEKI ");
            sql.Append(", SHISETSU_MENSEKI ");
            sql.Append(", KOZO ");
            sql.Append(", CHIJYO ");
            sql.Append(", CHIKA ");
            sql.Append(", DAIKIBO_NENDO_INPUT ");
            sql.Append(", DAIKIBO_NENDO ");
            sql.Append(", TAISHIN_SHINDAN_KBN ");
            sql.Append(", TAISHIN_HOKYO_KBN ");
            sql.Append(", KEITAI_TOCHISYOYU ");
            sql.Append(", KEITAI_TATEMONOSYOYU ");
            sql.Append(", RENGO_FUTAN ");
            sql.Append(", RENGO_SHISETSU_MENSEKI ");
            sql.Append(", PLANT ");
            sql.Append(", GRAPH_FLG ");
            sql.Append(", TOROKU_DAY, TOROKU_ID, KOSIN_DAY, KOSIN_ID ) ");
            sql.Append("SELECT JIGYOSYA_ID, @TO_KANRI_SYUBETSU_CD, @TO_CHOSA_NENDO ");
            sql.Append(", NO ");
            sql.Append(", TATEMONO ");
            sql.Append(", SYOZAICHI ");
            sql.Append(", SHISETSU_NAME ");
            sql.Append(", SYOKANKA ");
            sql.Append(", KAIKEI_CD ");
            sql.Append(", DAIBUNRUI_CD ");
            sql.Append(", CYUBUNRUI_CD ");
            sql.Append(", HAICHI_KEITAI ");
            sql.Append(", TO_NAME ");
            sql.Append(", DAIHYO_KENCHIKU_NENDO ");
            sql.Append(", KENCHIKU_NENDO_INPUT ");
            sql.Append(", KENCHIKU_NENDO ");
            sql.Append(", SHIKICHI_MENSEKI ");
            sql.Append(", KENCHIKU_MENSEKI ");
            sql.Append(", TATEMONO_MENSEKI ");
            sql.Append(", SHISETSU_MENSEKI ");
            sql.Append(", KOZO ");
            sql.Append(", CHIJYO ");
            sql.Append(", CHIKA ");
            sql.Append(", DAIKIBO_NENDO_INPUT ");
            sql.Append(", DAIKIBO_NENDO ");
            sql.Append(", TAISHIN_SHINDAN_KBN ");
            sql.Append(", TAISHIN_HOKYO_KBN ");
            sql.Append(", KEITAI_TOCHISYOYU ");
            sql.Append(", KEITAI_TATEMONOSYOYU ");
            sql.Append(", RENGO_FUTAN ");
            sql.Append(", RENGO_SHISETSU_MENSEKI ");
            sql.Append(", PLANT ");
            sql.Append(", GRAPH_FLG ");
            sql.Append(", @SYSDATE, @KOSIN_ID, @SYSDATE, @KOSIN_ID ");
            sql.Append("FROM T201_KOKYO_HAAKU ");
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
