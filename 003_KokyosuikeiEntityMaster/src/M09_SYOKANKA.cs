/*
 * Keeps M09_SYOKANKA rows in a typed DataSet keyed by JIGYOSYA_ID, CHOSA_NENDO and SYOKANKA_CD. It
 * copies one year's rows to another year through an EntityService. Insert builds an INSERT …
 * SELECT from the typed table's columns and skips each SYOKANKA_CD already present in the target
 * year. The EntityService must be given to the constructor or set through Entity before Insert is
 * called.
 */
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

        /// <summary>
        /// The table is built inside BeginInit/EndInit, then the logger. The EntityService
        /// constructor chains here, so _log4net is always set before CheckEntity.
        /// </summary>
        public M09_SYOKANKA() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
            GetLogger();
        }

        /// <summary>
        /// Returns the single table added by InitClass, found by its name.
        /// </summary>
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

            /// <summary>
            /// Insert copies columns in this order. SYOKANKA_CD and SYOKANKA_NAME are strings and
            /// take the default branch there, so their source values are copied.
            /// </summary>
            private void InitClass() {
                AddColumns(typeof(string), "JIGYOSYA_ID");
                AddColumns(typeof(decimal), "CHOSA_NENDO");
                AddColumns(typeof(string), "SYOKANKA_CD", "SYOKANKA_NAME");
                AddColumns(typeof(global::System.DateTime), "TOROKU_DAY");
                AddColumns(typeof(string), "TOROKU_ID");
                AddColumns(typeof(global::System.DateTime), "KOSIN_DAY");
                AddColumns(typeof(string), "KOSIN_ID");
                // This primary key has three columns. One JIGYOSYA_ID and year can hold many rows,
                // one per SYOKANKA_CD, and all three key columns are non-nullable.
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { base.Columns["JIGYOSYA_ID"], base.Columns["CHOSA_NENDO"], base.Columns["SYOKANKA_CD"] }, true));
                base.Columns["JIGYOSYA_ID"].AllowDBNull = false;
                base.Columns["CHOSA_NENDO"].AllowDBNull = false;
                base.Columns["SYOKANKA_CD"].AllowDBNull = false;
            }

            private void AddColumns(Type type, params string[] names) {
                foreach (string name in names) {
                    base.Columns.Add(new DataColumn(name, type, null, MappingType.Element));
                }
            }

            /// <summary>
            /// Makes NewRow return M09_SYOKANKARow, which the typed indexer and factory cast to.
            /// </summary>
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
        /// <summary>
        /// A null entity is accepted; Insert rejects it through CheckEntity.
        /// </summary>
        public M09_SYOKANKA(EntityService entity)
            : this() {
            _entity = entity;
        }
        /// <summary>Log4net.</summary>
        private void GetLogger() {
            _log4net = LogManager.GetLogger(this.GetType().FullName);
            _log4net.Debug(this.GetType().Name);
        }
        /// <summary>エンティティ・サービスのチェック</summary>
        private void CheckEntity() {
            // Logs at debug level and throws InvalidOperationException named after the type when
            // no service is set. Insert calls this before any SQL is built.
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
            // 複写先のキー、登録・更新項目（処理日時・更新者）以外の列は複写元の値のまま
            StringBuilder columns = new StringBuilder("JIGYOSYA_ID, CHOSA_NENDO");
            // The two lists grow side by side. For example, SYOKANKA_CD adds ", SYOKANKA_CD" to
            // both, and TOROKU_ID adds ", TOROKU_ID" to columns and ", @KOSIN_ID" to values.
            StringBuilder values = new StringBuilder("JIGYOSYA_ID, @TO_CHOSA_NENDO");
            foreach (DataColumn column in _M09_SYOKANKA.Columns) {
                switch (column.ColumnName) {
                    // These keys already open both strings. continue skips them and the
                    // columns.Append below, keeping positions aligned.
                    case "JIGYOSYA_ID": case "CHOSA_NENDO":
                        continue;
                    // Both date columns get sysDate and both id columns get kosinID.
                    case "TOROKU_DAY": case "KOSIN_DAY":
                        values.Append(", @SYSDATE");
                        break;
                    case "TOROKU_ID": case "KOSIN_ID":
                        values.Append(", @KOSIN_ID");
                        break;
                    default:
                        values.Append(", " + column.ColumnName);
                        break;
                }
                columns.Append(", " + column.ColumnName);
            }
            StringBuilder sql = new StringBuilder();
            sql.AppendFormat("INSERT INTO M09_SYOKANKA ( {0} ) ", columns);
            sql.AppendFormat("SELECT {0} ", values);
            sql.Append("FROM M09_SYOKANKA ");
            // Unlike a per-year check, NOT EXISTS here also matches SYOKANKA_CD. Codes already
            // present at toChosaNendo are skipped, and codes missing there are still copied. When
            // the source and target years are equal, every source row matches itself and nothing
            // is inserted.
            sql.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            sql.Append("AND   CHOSA_NENDO = @FROM_CHOSA_NENDO ");
            // 複写先の調査年度に既にある行は複写しない
            sql.Append("AND   NOT EXISTS ( SELECT * FROM M09_SYOKANKA TO_ROW WHERE TO_ROW.JIGYOSYA_ID = M09_SYOKANKA.JIGYOSYA_ID AND TO_ROW.CHOSA_NENDO = @TO_CHOSA_NENDO AND TO_ROW.SYOKANKA_CD = M09_SYOKANKA.SYOKANKA_CD ) ");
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

            // Values are bound as parameters. The result of SqlInsert is returned unchanged.
            return _entity.SqlInsert(sql.ToString(), parameters);
        }
    }
}
