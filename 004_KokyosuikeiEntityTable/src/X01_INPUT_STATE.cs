/*
 * Holds one typed in-memory table for X01_INPUT_STATE, with a primary key of JIGYOSYA_ID,
 * KANRI_SYUBETSU_CD, CHOSA_NENDO and YOSHIKI_CD. Fill loads every row for one JIGYOSYA_ID through
 * an EntityService after clearing the data set, and Delete removes that JIGYOSYA_ID's rows from
 * the database. Both check first that a service has been set through the second constructor or
 * Entity.
 */
namespace Kokyosuikei.Entity.Table {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Text;
    using log4net;
    using Torlafen.Framework2010.Entity;

    /// <summary>
    ///X01_INPUT_STATE（入力状況）の型付きデータセット
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class X01_INPUT_STATE : global::System.Data.DataSet {

        /// <summary>
        /// Creates the table inside BeginInit and EndInit, then the logger. _entity is left null,
        /// so Fill and Delete throw until Entity is set.
        /// </summary>
        public X01_INPUT_STATE() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
            GetLogger();
        }

        /// <summary>
        /// Returns null if this key no longer matches the TableName set in the table's constructor.
        /// </summary>
        public X01_INPUT_STATEDataTable _X01_INPUT_STATE {
            get { return (X01_INPUT_STATEDataTable)base.Tables["X01_INPUT_STATE"]; }
        }

        private void InitClass() {
            this.DataSetName = "X01_INPUT_STATE";
            base.Tables.Add(new X01_INPUT_STATEDataTable());
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class X01_INPUT_STATEDataTable : global::System.Data.TypedTableBase<X01_INPUT_STATERow> {

            public X01_INPUT_STATEDataTable() {
                this.TableName = "X01_INPUT_STATE";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public int Count {
                get { return this.Rows.Count; }
            }

            /// <summary>
            /// The cast is valid for every row because NewRowFromBuilder makes the typed row. An
            /// index outside 0 to Count-1 throws from Rows.
            /// </summary>
            public X01_INPUT_STATERow this[int index] {
                get { return (X01_INPUT_STATERow)this.Rows[index]; }
            }

            /// <summary>
            /// The row is detached until it is passed to AddX01_INPUT_STATERow, which refuses it if
            /// a key column is null or the key is already used.
            /// </summary>
            public X01_INPUT_STATERow NewX01_INPUT_STATERow() {
                return (X01_INPUT_STATERow)this.NewRow();
            }

            public void AddX01_INPUT_STATERow(X01_INPUT_STATERow row) {
                this.Rows.Add(row);
            }

            /// <summary>
            /// YOSHIKI_CD sits between the decimal columns and is part of the key, so one
            /// JIGYOSYA_ID, KANRI_SYUBETSU_CD and CHOSA_NENDO may hold one row for each YOSHIKI_CD.
            /// </summary>
            private void InitClass() {
                AddColumns(typeof(string), "JIGYOSYA_ID", "KANRI_SYUBETSU_CD");
                AddColumns(typeof(decimal), "CHOSA_NENDO");
                AddColumns(typeof(string), "YOSHIKI_CD");
                AddColumns(typeof(decimal), "INPUT_STATE");
                AddColumns(typeof(global::System.DateTime), "TOROKU_DAY");
                AddColumns(typeof(string), "TOROKU_ID");
                AddColumns(typeof(global::System.DateTime), "KOSIN_DAY");
                AddColumns(typeof(string), "KOSIN_ID");
                // true turns these four columns into the PrimaryKey, and a duplicate key raises a
                // ConstraintException when the row is added.
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { base.Columns["JIGYOSYA_ID"], base.Columns["KANRI_SYUBETSU_CD"], base.Columns["CHOSA_NENDO"], base.Columns["YOSHIKI_CD"] }, true));
                base.Columns["JIGYOSYA_ID"].AllowDBNull = false;
                base.Columns["KANRI_SYUBETSU_CD"].AllowDBNull = false;
                base.Columns["CHOSA_NENDO"].AllowDBNull = false;
                base.Columns["YOSHIKI_CD"].AllowDBNull = false;
            }

            private void AddColumns(Type type, params string[] names) {
                foreach (string name in names) {
                    base.Columns.Add(new DataColumn(name, type, null, MappingType.Element));
                }
            }

            /// <summary>
            /// Row creation and loading both use this override, keeping the indexer's cast valid.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new X01_INPUT_STATERow(builder);
            }

            protected override Type GetRowType() {
                return typeof(X01_INPUT_STATERow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class X01_INPUT_STATERow : global::System.Data.DataRow {

            internal X01_INPUT_STATERow(DataRowBuilder rb) : base(rb) {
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
        public X01_INPUT_STATE(EntityService entity)
            : this() {
            _entity = entity;
        }
        /// <summary>Log4net.</summary>
        private void GetLogger() {
            // The logger takes its name from the runtime type and writes one Debug line for each
            // new instance.
            _log4net = LogManager.GetLogger(this.GetType().FullName);
            _log4net.Debug(this.GetType().Name);
        }
        /// <summary>エンティティ・サービスのチェック</summary>
        private void CheckEntity() {
            // Throws InvalidOperationException with the type name before any SQL is built, after
            // logging it at Debug.
            if (_entity == null) {
                InvalidOperationException ene = new InvalidOperationException(this.GetType().Name);
                _log4net.Debug(this.GetType().Name, ene);
                throw ene;
            }
        }
        /// <summary>パラメータを作成する。</summary>
        private DbParameter CreateParameter(string name, object value) {
            // Depends on _entity, so it is only reached after CheckEntity.
            DbParameter parameter = _entity.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            return parameter;
        }

        /// <summary>事業者のデータを取得する。</summary>
        public int Fill(string jigyosyaID) {
            CheckEntity();

            #region SQL
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT * FROM X01_INPUT_STATE ");
            sql.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            sql.Append("ORDER BY JIGYOSYA_ID, KANRI_SYUBETSU_CD, CHOSA_NENDO, YOSHIKI_CD");
            #endregion SQL

            #region パラメータ
            List<DbParameter> parameters = new List<DbParameter>();
            // 事業者ID
            parameters.Add(CreateParameter("@JIGYOSYA_ID", jigyosyaID));
            #endregion パラメータ

            // Removes rows left from an earlier Fill so they do not mix with the new ones or
            // collide on the key.
            this.Clear();
            return _entity.Select(_X01_INPUT_STATE, sql.ToString(), parameters);
        }

        /// <summary>事業者のデータを削除する。</summary>
        public int Delete(string jigyosyaID) {
            CheckEntity();

            #region SQL
            StringBuilder sql = new StringBuilder();
            sql.Append("DELETE FROM X01_INPUT_STATE ");
            sql.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            #endregion SQL

            #region パラメータ
            List<DbParameter> parameters = new List<DbParameter>();
            // 事業者ID
            parameters.Add(CreateParameter("@JIGYOSYA_ID", jigyosyaID));
            #endregion パラメータ

            // Returns whatever SqlDelete returns.
            return _entity.SqlDelete(sql.ToString(), parameters);
        }
    }
}
