/*
 * Keeps one typed in-memory table of 19 columns, keyed on JIGYOSYA_ID, KANRI_SYUBETSU_CD and
 * CHOSA_NENDO, and reads or deletes the matching database rows through an EntityService.
 * Construction builds the table, its key and a logger. The service is given to the second
 * constructor or set through Entity, and it must be present before Fill or Delete, which check it
 * first and throw InvalidOperationException without it. Fill empties the set, then passes the
 * table, a parameterized SELECT and three parameters to Select. Delete sends a DELETE with the
 * same filter to SqlDelete and does not touch the loaded rows.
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
    ///X804_Gesui_KankeiHaaku（下水道 管径別延長 書式）の型付きデータセット
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class X804_Gesui_KankeiHaaku : global::System.Data.DataSet {

        /// <summary>
        /// The table is built before GetLogger runs, and the service constructor chains into this
        /// body, so _log4net is set by both shown constructors before CheckEntity can log.
        /// </summary>
        public X804_Gesui_KankeiHaaku() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
            GetLogger();
        }

        public X804_Gesui_KankeiHaakuDataTable _X804_Gesui_KankeiHaaku {
            // Succeeds as a cast because InitClass registers a typed table under this very name.
            get { return (X804_Gesui_KankeiHaakuDataTable)base.Tables["X804_Gesui_KankeiHaaku"]; }
        }

        private void InitClass() {
            this.DataSetName = "X804_Gesui_KankeiHaaku";
            base.Tables.Add(new X804_Gesui_KankeiHaakuDataTable());
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class X804_Gesui_KankeiHaakuDataTable : global::System.Data.TypedTableBase<X804_Gesui_KankeiHaakuRow> {

            public X804_Gesui_KankeiHaakuDataTable() {
                this.TableName = "X804_Gesui_KankeiHaaku";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public int Count {
                get { return this.Rows.Count; }
            }

            public X804_Gesui_KankeiHaakuRow this[int index] {
                get { return (X804_Gesui_KankeiHaakuRow)this.Rows[index]; }
            }

            /// <summary>
            /// The cast is valid because NewRow calls the NewRowFromBuilder override below; the row
            /// is not in the table until AddX804_Gesui_KankeiHaakuRow is called.
            /// </summary>
            public X804_Gesui_KankeiHaakuRow NewX804_Gesui_KankeiHaakuRow() {
                return (X804_Gesui_KankeiHaakuRow)this.NewRow();
            }

            /// <summary>
            /// Rows.Add applies Constraint1 and the non-null rules, raising ConstraintException for
            /// a repeated key triple and NoNullAllowedException for a null key value.
            /// </summary>
            public void AddX804_Gesui_KankeiHaakuRow(X804_Gesui_KankeiHaakuRow row) {
                this.Rows.Add(row);
            }

            /// <summary>
            /// Added in this order, the columns take ordinals 0 (JIGYOSYA_ID) to 18 (KOSIN_ID);
            /// each has no expression and maps to an XML element.
            /// </summary>
            private void InitClass() {
                AddColumns(typeof(string), "JIGYOSYA_ID", "KANRI_SYUBETSU_CD");
                AddColumns(typeof(decimal), "CHOSA_NENDO", "KAKEI_250_BACKCOLOR", "KAKEI_500_BACKCOLOR", "KAKEI_1000_BACKCOLOR",
                    "KAKEI_2000_BACKCOLOR", "KAKEI_3000_BACKCOLOR", "KAKEI_3000IJYO_BACKCOLOR", "KAKEI_250_FORECOLOR",
                    "KAKEI_500_FORECOLOR", "KAKEI_1000_FORECOLOR", "KAKEI_2000_FORECOLOR", "KAKEI_3000_FORECOLOR",
                    "KAKEI_3000IJYO_FORECOLOR");
                AddColumns(typeof(global::System.DateTime), "TOROKU_DAY");
                AddColumns(typeof(string), "TOROKU_ID");
                AddColumns(typeof(global::System.DateTime), "KOSIN_DAY");
                AddColumns(typeof(string), "KOSIN_ID");
                // AddColumns must come first, because base.Columns returns null for a name not yet
                // added. The true argument makes the three columns the primary key, so the table
                // keeps one row per key triple such as ("A", "1", 5).
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { base.Columns["JIGYOSYA_ID"], base.Columns["KANRI_SYUBETSU_CD"], base.Columns["CHOSA_NENDO"] }, true));
                base.Columns["JIGYOSYA_ID"].AllowDBNull = false;
                base.Columns["KANRI_SYUBETSU_CD"].AllowDBNull = false;
                base.Columns["CHOSA_NENDO"].AllowDBNull = false;
            }

            private void AddColumns(Type type, params string[] names) {
                foreach (string name in names) {
                    base.Columns.Add(new DataColumn(name, type, null, MappingType.Element));
                }
            }

            /// <summary>
            /// Every row the table creates, through NewRow or other DataTable paths, comes from
            /// here and is therefore an X804_Gesui_KankeiHaakuRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new X804_Gesui_KankeiHaakuRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(X804_Gesui_KankeiHaakuRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class X804_Gesui_KankeiHaakuRow : global::System.Data.DataRow {

            internal X804_Gesui_KankeiHaakuRow(DataRowBuilder rb) : base(rb) {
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
        /// Same result as setting Entity after the parameterless constructor; a null service is
        /// accepted but causes Fill and Delete to throw.
        /// </summary>
        public X804_Gesui_KankeiHaaku(EntityService entity)
            : this() {
            _entity = entity;
        }
        /// <summary>Log4net.</summary>
        private void GetLogger() {
            // The log4net logger is keyed by the runtime type's full name; each new instance
            // writes its short type name at Debug.
            _log4net = LogManager.GetLogger(this.GetType().FullName);
            _log4net.Debug(this.GetType().Name);
        }
        /// <summary>エンティティ・サービスのチェック</summary>
        private void CheckEntity() {
            // Fill and Delete call this before CreateParameter uses _entity. The exception carries
            // only the class name and is logged at Debug before it is thrown.
            if (_entity == null) {
                InvalidOperationException ene = new InvalidOperationException(this.GetType().Name);
                _log4net.Debug(this.GetType().Name, ene);
                throw ene;
            }
        }
        /// <summary>パラメータを作成する。</summary>
        private DbParameter CreateParameter(string name, object value) {
            // Runs only after CheckEntity, so _entity is set. The provider-specific parameter
            // comes from the service, and its name must match the SQL placeholder.
            DbParameter parameter = _entity.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            return parameter;
        }

        /// <summary>事業者・管理種別・調査年度のデータを取得する。</summary>
        public int Fill(string jigyosyaID, string kanriSyubetsuCD, decimal chosaNendo) {
            // A missing service throws here, ahead of Clear, so existing rows survive the failed
            // call.
            CheckEntity();

            #region SQL
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT * FROM X804_Gesui_KankeiHaaku ");
            sql.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            sql.Append("AND   KANRI_SYUBETSU_CD = @KANRI_SYUBETSU_CD ");
            sql.Append("AND   CHOSA_NENDO = @CHOSA_NENDO ");
            // The filter fixes all three key columns of Constraint1, so one call targets a single
            // key, and the table can hold at most one row for it.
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

            // Clear removes every row in the set, so nothing from an earlier Fill or added by hand
            // is left beside the new result.
            this.Clear();
            // The int from the service's Select is returned unchanged; the typed table, SQL and
            // parameters are passed to it.
            return _entity.Select(_X804_Gesui_KankeiHaaku, sql.ToString(), parameters);
        }

        /// <summary>事業者・管理種別・調査年度のデータを削除する。</summary>
        public int Delete(string jigyosyaID, string kanriSyubetsuCD, decimal chosaNendo) {
            // Unlike Fill, nothing is cleared here; rows loaded earlier remain in the set after
            // the call.
            CheckEntity();

            #region SQL
            StringBuilder sql = new StringBuilder();
            sql.Append("DELETE FROM X804_Gesui_KankeiHaaku ");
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

            // SqlDelete's result is returned as is.
            return _entity.SqlDelete(sql.ToString(), parameters);
        }
    }
}
