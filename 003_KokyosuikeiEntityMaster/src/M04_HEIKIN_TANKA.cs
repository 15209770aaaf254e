/*
 * Holds average unit prices keyed by operator, survey year and HEIKIN_TANKA_CD, with a lookup of
 * one key and a year-to-year copy. Fill clears the data set and has the EntityService select the
 * matching rows into the typed table. Insert copies a source year's rows into a target year with
 * one INSERT ... SELECT whose column lists come from this table's schema. Both check first for an
 * EntityService, set through the constructor or the Entity property, and throw
 * InvalidOperationException without one.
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
    ///M04_HEIKIN_TANKA（平均単価）の型付きデータセット
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class M04_HEIKIN_TANKA : global::System.Data.DataSet {

        public M04_HEIKIN_TANKA() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
            // GetLogger follows the table setup and also runs for the EntityService constructor,
            // which chains here, so _log4net is ready before CheckEntity.
            GetLogger();
        }

        public M04_HEIKIN_TANKADataTable _M04_HEIKIN_TANKA {
            // The lookup name must equal the TableName set in the table constructor, or this
            // returns null and both Fill and Insert fail on it.
            get { return (M04_HEIKIN_TANKADataTable)base.Tables["M04_HEIKIN_TANKA"]; }
        }

        private void InitClass() {
            this.DataSetName = "M04_HEIKIN_TANKA";
            base.Tables.Add(new M04_HEIKIN_TANKADataTable());
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class M04_HEIKIN_TANKADataTable : global::System.Data.TypedTableBase<M04_HEIKIN_TANKARow> {

            public M04_HEIKIN_TANKADataTable() {
                this.TableName = "M04_HEIKIN_TANKA";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public int Count {
                get { return this.Rows.Count; }
            }

            public M04_HEIKIN_TANKARow this[int index] {
                get { return (M04_HEIKIN_TANKARow)this.Rows[index]; }
            }

            public M04_HEIKIN_TANKARow NewM04_HEIKIN_TANKARow() {
                // The cast holds because NewRowFromBuilder below builds an M04_HEIKIN_TANKARow.
                return (M04_HEIKIN_TANKARow)this.NewRow();
            }

            public void AddM04_HEIKIN_TANKARow(M04_HEIKIN_TANKARow row) {
                this.Rows.Add(row);
            }

            private void InitClass() {
                AddColumns(typeof(string), "JIGYOSYA_ID");
                AddColumns(typeof(decimal), "CHOSA_NENDO");
                AddColumns(typeof(string), "HEIKIN_TANKA_CD");
                // HEIKIN_TANKA_CD, TANKA and NENSU fall to Insert's default branch and are copied
                // from the source row as stored.
                AddColumns(typeof(decimal), "TANKA", "NENSU");
                AddColumns(typeof(global::System.DateTime), "TOROKU_DAY");
                AddColumns(typeof(string), "TOROKU_ID");
                AddColumns(typeof(global::System.DateTime), "KOSIN_DAY");
                AddColumns(typeof(string), "KOSIN_ID");
                // The final true makes the three columns the primary key; Insert's NOT EXISTS test
                // checks the same three columns in the target year.
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { base.Columns["JIGYOSYA_ID"], base.Columns["CHOSA_NENDO"], base.Columns["HEIKIN_TANKA_CD"] }, true));
                base.Columns["JIGYOSYA_ID"].AllowDBNull = false;
                base.Columns["CHOSA_NENDO"].AllowDBNull = false;
                base.Columns["HEIKIN_TANKA_CD"].AllowDBNull = false;
            }

            private void AddColumns(Type type, params string[] names) {
                foreach (string name in names) {
                    base.Columns.Add(new DataColumn(name, type, null, MappingType.Element));
                }
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new M04_HEIKIN_TANKARow(builder);
            }

            protected override Type GetRowType() {
                return typeof(M04_HEIKIN_TANKARow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class M04_HEIKIN_TANKARow : global::System.Data.DataRow {

            internal M04_HEIKIN_TANKARow(DataRowBuilder rb) : base(rb) {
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
        public M04_HEIKIN_TANKA(EntityService entity)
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

        /// <summary>事業者・調査年度・平均単価コードのデータを取得する。</summary>
        public int Fill(string jigyosyaID, decimal chosaNendo, string heikinTankaCD) {
            // Throws before any SQL when the EntityService is missing.
            CheckEntity();

            #region SQL
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT * FROM M04_HEIKIN_TANKA ");
            sql.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            sql.Append("AND   CHOSA_NENDO = @CHOSA_NENDO ");
            // All three key columns are matched, so only the row for one code is selected; an
            // unknown code selects zero rows.
            sql.Append("AND   HEIKIN_TANKA_CD = @HEIKIN_TANKA_CD ");
            sql.Append("ORDER BY JIGYOSYA_ID, CHOSA_NENDO, HEIKIN_TANKA_CD");
            #endregion SQL

            #region パラメータ
            List<DbParameter> parameters = new List<DbParameter>();
            // 事業者ID
            parameters.Add(CreateParameter("@JIGYOSYA_ID", jigyosyaID));
            // 調査年度
            parameters.Add(CreateParameter("@CHOSA_NENDO", chosaNendo));
            // HEIKIN_TANKA_CD
            parameters.Add(CreateParameter("@HEIKIN_TANKA_CD", heikinTankaCD));
            #endregion パラメータ

            // Clearing first keeps rows from an earlier Fill out of the result. The Select result
            // is returned unchanged.
            this.Clear();
            return _entity.Select(_M04_HEIKIN_TANKA, sql.ToString(), parameters);
        }

        /// <summary>複写元調査年度（9999：単価の雛形）の行を、複写先の調査年度へ複写する。</summary>
        public int Insert(string jigyosyaID, decimal fromChosaNendo, decimal toChosaNendo, string kosinID, DateTime sysDate) {
            // Same entity check as Fill; no SQL is run without a service.
            CheckEntity();

            #region SQL
            // 複写先のキー、登録・更新項目（処理日時・更新者）以外の列は複写元の値のまま
            StringBuilder columns = new StringBuilder("JIGYOSYA_ID, CHOSA_NENDO");
            // For this table the values list becomes JIGYOSYA_ID, @TO_CHOSA_NENDO,
            // HEIKIN_TANKA_CD, TANKA, NENSU, @SYSDATE, @KOSIN_ID, @SYSDATE, @KOSIN_ID. This lines
            // up position by position with the column names gathered in columns.
            StringBuilder values = new StringBuilder("JIGYOSYA_ID, @TO_CHOSA_NENDO");
            foreach (DataColumn column in _M04_HEIKIN_TANKA.Columns) {
                switch (column.ColumnName) {
                    case "JIGYOSYA_ID": case "CHOSA_NENDO":
                        // continue also skips the columns.Append below, since the two key columns
                        // were seeded above; a break would repeat them.
                        continue;
                    case "TOROKU_DAY": case "KOSIN_DAY":
                        // Both audit dates take the same @SYSDATE, and both user columns take
                        // @KOSIN_ID, so copied rows show the copy time and user instead of the
                        // source row's values.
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
            // The text is built only from schema column names; the operator, years, user and time
            // travel as parameters.
            sql.AppendFormat("INSERT INTO M04_HEIKIN_TANKA ( {0} ) ", columns);
            sql.AppendFormat("SELECT {0} ", values);
            sql.Append("FROM M04_HEIKIN_TANKA ");
            sql.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            // Example: if the target year already has HEIKIN_TANKA_CD B, only the other codes are
            // inserted and B keeps its existing values. Rerunning the copy adds nothing new, and
            // equal from and to years insert nothing because each row matches itself.
            sql.Append("AND   CHOSA_NENDO = @FROM_CHOSA_NENDO ");
            // 複写先の調査年度に既にある行は複写しない
            sql.Append("AND   NOT EXISTS ( SELECT * FROM M04_HEIKIN_TANKA TO_ROW WHERE TO_ROW.JIGYOSYA_ID = M04_HEIKIN_TANKA.JIGYOSYA_ID AND TO_ROW.CHOSA_NENDO = @TO_CHOSA_NENDO AND TO_ROW.HEIKIN_TANKA_CD = M04_HEIKIN_TANKA.HEIKIN_TANKA_CD ) ");
            #endregion SQL

            #region パラメータ
            // @SYSDATE and @KOSIN_ID are referenced twice in the values list but bound once each.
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

            // JIGYOSYA_ID comes from the source row, which the WHERE clause fixes to the given
            // operator. The SqlInsert result is returned unchanged.
            return _entity.SqlInsert(sql.ToString(), parameters);
        }
    }
}
