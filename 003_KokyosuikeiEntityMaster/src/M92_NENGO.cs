/*
 * Holds rows of the M92_NENGO table and loads all of them through an injected EntityService. The
 * nested table defines two string columns, KAISHI_DAY and NENGO, with KAISHI_DAY alone as the
 * primary key. Fill checks that the service is set, clears the held rows and passes a fixed SELECT
 * to the service's Select. The row class adds no typed accessors, so values are read through the
 * DataRow indexer.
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
    ///M92_NENGO（年号）の型付きデータセット
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class M92_NENGO : global::System.Data.DataSet {

        /// <summary>
        /// The constructor taking a service chains here, so the logger exists before CheckEntity
        /// can log through it.
        /// </summary>
        public M92_NENGO() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
            GetLogger();
        }

        public M92_NENGODataTable _M92_NENGO {
            get { return (M92_NENGODataTable)base.Tables["M92_NENGO"]; }
        }

        private void InitClass() {
            this.DataSetName = "M92_NENGO";
            base.Tables.Add(new M92_NENGODataTable());
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class M92_NENGODataTable : global::System.Data.TypedTableBase<M92_NENGORow> {

            public M92_NENGODataTable() {
                this.TableName = "M92_NENGO";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public int Count {
                get { return this.Rows.Count; }
            }

            public M92_NENGORow this[int index] {
                get { return (M92_NENGORow)this.Rows[index]; }
            }

            /// <summary>
            /// The new row is detached until passed to AddM92_NENGORow; a null KAISHI_DAY is
            /// refused on add.
            /// </summary>
            public M92_NENGORow NewM92_NENGORow() {
                return (M92_NENGORow)this.NewRow();
            }

            public void AddM92_NENGORow(M92_NENGORow row) {
                this.Rows.Add(row);
            }

            private void InitClass() {
                // Both columns are strings, so KAISHI_DAY is stored, keyed and compared as text
                // rather than as a date.
                AddColumns(typeof(string), "KAISHI_DAY", "NENGO");
                // The true flag makes KAISHI_DAY the primary key; adding a second row with the
                // same value throws ConstraintException.
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { base.Columns["KAISHI_DAY"] }, true));
                base.Columns["KAISHI_DAY"].AllowDBNull = false;
            }

            private void AddColumns(Type type, params string[] names) {
                foreach (string name in names) {
                    base.Columns.Add(new DataColumn(name, type, null, MappingType.Element));
                }
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new M92_NENGORow(builder);
            }

            protected override Type GetRowType() {
                return typeof(M92_NENGORow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class M92_NENGORow : global::System.Data.DataRow {

            internal M92_NENGORow(DataRowBuilder rb) : base(rb) {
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
        /// Fill throws InvalidOperationException until a service is supplied here or through
        /// Entity.
        /// </summary>
        public M92_NENGO(EntityService entity)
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

        /// <summary>全件を取得する。</summary>
        public int Fill() {
            CheckEntity();

            #region SQL
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT * FROM M92_NENGO ");
            // The sort is on text, so it follows character comparison: "9" sorts after "10" unless
            // every value has the same width.
            sql.Append("ORDER BY KAISHI_DAY");
            #endregion SQL

            // Clearing first makes each call replace the held rows instead of adding to them,
            // which also keeps reloaded rows from breaking the KAISHI_DAY key.
            this.Clear();
            return _entity.Select(_M92_NENGO, sql.ToString(), null);
        }
    }
}
