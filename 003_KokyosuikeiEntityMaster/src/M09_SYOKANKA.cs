namespace Kokyosuikei.Entity.Master {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Text;
    using log4net;
    using Torlafen.Framework2010.Entity;

    /// <summary>
    ///M09_SYOKANKA（所管課）の型付きデータセット
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class M09_SYOKANKA : global::System.Data.DataSet {

        public M09_SYOKANKA() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        public M09_SYOKANKADataTable _M09_SYOKANKA {
            get { return (M09_SYOKANKADataTable)base.Tables["M09_SYOKANKA"]; }
        }

        private void InitClass() {
            this.DataSetName = "M09_SYOKANKA";
            base.Tables.Add(new M09_SYOKANKADataTable());
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class M09_SYOKANKADataTable : global::System.Data.TypedTableBase<M09_SYOKANKARow> {

            public M09_SYOKANKADataTable() {
                this.TableName = "M09_SYOKANKA";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public int Count {
                get { return this.Rows.Count; }
            }

            public M09_SYOKANKARow this[int index] {
                get { return (M09_SYOKANKARow)this.Rows[index]; }
            }

            public M09_SYOKANKARow NewM09_SYOKANKARow() {
                return (M09_SYOKANKARow)this.NewRow();
            }

            public void AddM09_SYOKANKARow(M09_SYOKANKARow row) {
                this.Rows.Add(row);
            }

            private void InitClass() {
                base.Columns.Add(new DataColumn("JIGYOSYA_ID", typeof(string), null, MappingType.Element));
                base.Columns.Add(new DataColumn("CHOSA_NENDO", typeof(decimal), null, MappingType.Element));
                base.Columns.Add(new DataColumn("SYOKANKA_CD", typeof(string), null, MappingType.Element));
                base.Columns.Add(new DataColumn("SYOKANKA_NAME", typeof(string), null, MappingType.Element));
                base.Columns.Add(new DataColumn("TOROKU_DAY", typeof(global::System.DateTime), null, MappingType.Element));
                base.Columns.Add(new DataColumn("TOROKU_ID", typeof(string), null, MappingType.Element));
                base.Columns.Add(new DataColumn("KOSIN_DAY", typeof(global::System.DateTime), null, MappingType.Element));
                base.Columns.Add(new DataColumn("KOSIN_ID", typeof(string), null, MappingType.Element));
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { base.Columns["JIGYOSYA_ID"], base.Columns["CHOSA_NENDO"], base.Columns["SYOKANKA_CD"] }, true));
                base.Columns["JIGYOSYA_ID"].AllowDBNull = false;
                base.Columns["CHOSA_NENDO"].AllowDBNull = false;
                base.Columns["SYOKANKA_CD"].AllowDBNull = false;
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new M09_SYOKANKARow(builder);
            }

            protected override Type GetRowType() {
                return typeof(M09_SYOKANKARow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class M09_SYOKANKARow : global::System.Data.DataRow {

            internal M09_SYOKANKARow(DataRowBuilder rb) : base(rb) {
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
        public M09_SYOKANKA(EntityService entity)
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

        /// <summary>複写元調査年度の行を、複写先の調査年度へ複写する。</summary>
        public int Insert(string jigyosyaID, decimal fromChosaNendo, decimal toChosaNendo, string kosinID, DateTime sysDate) {
            CheckEntity();

            #region SQL
            StringBuilder sql = new StringBuilder();
            sql.Append("INSERT INTO M09_SYOKANKA ( JIGYOSYA_ID, CHOSA_NENDO ");
            sql.Append(", SYOKANKA_CD ");
            sql.Append(", SYOKANKA_NAME ");
            sql.Append(", TOROKU_DAY, TOROKU_ID, KOSIN_DAY, KOSIN_ID ) ");
            sql.Append("SELECT JIGYOSYA_ID, @TO_CHOSA_NENDO ");
            sql.Append(", SYOKANKA_CD ");
            sql.Append(", SYOKANKA_NAME ");
            sql.Append(", @SYSDATE, @KOSIN_ID, @SYSDATE, @KOSIN_ID ");
            sql.Append("FROM M09_SYOKANKA ");
            sql.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            sql.Append("AND   CHOSA_NENDO = @FROM_CHOSA_NENDO ");
            #endregion SQL

            #region パラメータ
            List<DbParameter> parameters = new List<DbParameter>();
            // 事業者ID
            parameters.Add(CreateParameter("@JIGYOSYA_ID", jigyosyaID));
            // 複写元調査年度
            parameters.Add(CreateParameter("@FROM_CHOSA_NENDO", fromChosaNendo));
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
