/*
 * Keeps one typed in-memory table of 22 columns, keyed on JIGYOSYA_ID, KANRI_SYUBETSU_CD,
 * CHOSA_NENDO and NENDO, and reads or deletes database rows through an EntityService. Fill and
 * Delete filter on the first three key columns only, so each call covers all NENDO rows for that
 * triple. The service is given to the second constructor or set through Entity, and it must be
 * present before either method, which check it first and throw InvalidOperationException without
 * it. Fill empties the set and passes the table, a SELECT and three parameters to Select; Delete
 * passes a DELETE to SqlDelete and leaves loaded rows untouched.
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
    ///X805_Gesui_KankeiNendoHaaku（下水道 年度別管径別延長 書式）の型付きデータセット
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class X805_Gesui_KankeiNendoHaaku : global::System.Data.DataSet {

        /// <summary>
        /// The table and key are built before GetLogger, and the service constructor chains here
        /// through this(), so both shown constructors have _log4net set before CheckEntity logs.
        /// </summary>
        public X805_Gesui_KankeiNendoHaaku() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
            GetLogger();
        }

        public X805_Gesui_KankeiNendoHaakuDataTable _X805_Gesui_KankeiNendoHaaku {
            // The cast holds because InitClass adds a typed table under this name.
            get { return (X805_Gesui_KankeiNendoHaakuDataTable)base.Tables["X805_Gesui_KankeiNendoHaaku"]; }
        }

        private void InitClass() {
            this.DataSetName = "X805_Gesui_KankeiNendoHaaku";
            base.Tables.Add(new X805_Gesui_KankeiNendoHaakuDataTable());
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class X805_Gesui_KankeiNendoHaakuDataTable : global::System.Data.TypedTableBase<X805_Gesui_KankeiNendoHaakuRow> {

            public X805_Gesui_KankeiNendoHaakuDataTable() {
                this.TableName = "X805_Gesui_KankeiNendoHaaku";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public int Count {
                get { return this.Rows.Count; }
            }

            public X805_Gesui_KankeiNendoHaakuRow this[int index] {
                get { return (X805_Gesui_KankeiNendoHaakuRow)this.Rows[index]; }
            }

            /// <summary>
            /// NewRow goes through the NewRowFromBuilder override, which makes this cast valid; the
            /// row is detached until added.
            /// </summary>
            public X805_Gesui_KankeiNendoHaakuRow NewX805_Gesui_KankeiNendoHaakuRow() {
                return (X805_Gesui_KankeiNendoHaakuRow)this.NewRow();
            }

            /// <summary>
            /// Rows.Add checks the four-column key, raising ConstraintException when all four
            /// values repeat and NoNullAllowedException when any of them is null.
            /// </summary>
            public void AddX805_Gesui_KankeiNendoHaakuRow(X805_Gesui_KankeiNendoHaakuRow row) {
                this.Rows.Add(row);
            }

            /// <summary>
            /// The order here fixes the ordinals, from 0 (JIGYOSYA_ID) to 21 (KOSIN_ID); no column
            /// is computed, and each maps to an XML element.
            /// </summary>
            private void InitClass() {
                AddColumns(typeof(string), "JIGYOSYA_ID", "KANRI_SYUBETSU_CD");
                AddColumns(typeof(decimal), "CHOSA_NENDO", "NENDO", "NENDO_BACKCOLOR", "KAKEI_250_BACKCOLOR",
                    "KAKEI_500_BACKCOLOR", "KAKEI_1000_BACKCOLOR", "KAKEI_2000_BACKCOLOR", "KAKEI_3000_BACKCOLOR",
                    "KAKEI_3000IJYO_BACKCOLOR", "NENDO_FORECOLOR", "KAKEI_250_FORECOLOR", "KAKEI_500_FORECOLOR",
                    "KAKEI_1000_FORECOLOR", "KAKEI_2000_FORECOLOR", "KAKEI_3000_FORECOLOR", "KAKEI_3000IJYO_FORECOLOR");
                AddColumns(typeof(global::System.DateTime), "TOROKU_DAY");
                AddColumns(typeof(string), "TOROKU_ID");
                AddColumns(typeof(global::System.DateTime), "KOSIN_DAY");
                AddColumns(typeof(string), "KOSIN_ID");
                // AddColumns has to run first, or these name lookups return null. With true the
                // four columns form the primary key, so one triple can own several rows that
                // differ in NENDO, e.g. NENDO 1 and NENDO 2.
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { base.Columns["JIGYOSYA_ID"], base.Columns["KANRI_SYUBETSU_CD"], base.Columns["CHOSA_NENDO"], base.Columns["NENDO"] }, true));
                base.Columns["JIGYOSYA_ID"].AllowDBNull = false;
                base.Columns["KANRI_SYUBETSU_CD"].AllowDBNull = false;
                base.Columns["CHOSA_NENDO"].AllowDBNull = false;
                // NENDO is the fourth non-null key column, beyond the three used by the keys with
                // only three columns.
                base.Columns["NENDO"].AllowDBNull = false;
            }

            private void AddColumns(Type type, params string[] names) {
                foreach (string name in names) {
                    base.Columns.Add(new DataColumn(name, type, null, MappingType.Element));
                }
            }

            /// <summary>
            /// DataTable calls this for NewRow and its other row-creating paths, so each row it
            /// creates is an X805_Gesui_KankeiNendoHaakuRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new X805_Gesui_KankeiNendoHaakuRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(X805_Gesui_KankeiNendoHaakuRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class X805_Gesui_KankeiNendoHaakuRow : global::System.Data.DataRow {

            internal X805_Gesui_KankeiNendoHaakuRow(DataRowBuilder rb) : base(rb) {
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
        /// Works like setting Entity after the parameterless constructor; null is accepted but
        /// makes Fill and Delete throw.
        /// </summary>
        public X805_Gesui_KankeiNendoHaaku(EntityService entity)
            : this() {
            _entity = entity;
        }
        /// <summary>Log4net.</summary>
        private void GetLogger() {
            // The logger is looked up by the runtime type's full name, which log4net configuration
            // matches; each construction writes the short name at Debug.
            _log4net = LogManager.GetLogger(this.GetType().FullName);
            _log4net.Debug(this.GetType().Name);
        }
        /// <summary>エンティティ・サービスのチェック</summary>
        private void CheckEntity() {
            // Guards the later _entity calls in CreateParameter and the service methods. The
            // message is just the class name, and the exception is logged at Debug before being
            // thrown.
            if (_entity == null) {
                InvalidOperationException ene = new InvalidOperationException(this.GetType().Name);
                _log4net.Debug(this.GetType().Name, ene);
                throw ene;
            }
        }
        /// <summary>パラメータを作成する。</summary>
        private DbParameter CreateParameter(string name, object value) {
            // Reached only once CheckEntity has passed. The service creates the parameter for its
            // provider, and the name must match the @ placeholder in the SQL text.
            DbParameter parameter = _entity.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            return parameter;
        }

        /// <summary>事業者・管理種別・調査年度のデータを取得する。</summary>
        public int Fill(string jigyosyaID, string kanriSyubetsuCD, decimal chosaNendo) {
            // Failing here comes before Clear, so the set keeps its rows when no service is set.
            CheckEntity();

            #region SQL
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT * FROM X805_Gesui_KankeiNendoHaaku ");
            sql.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            sql.Append("AND   KANRI_SYUBETSU_CD = @KANRI_SYUBETSU_CD ");
            sql.Append("AND   CHOSA_NENDO = @CHOSA_NENDO ");
            // The first three ORDER BY columns are fixed by the filter, so NENDO alone sets the
            // order: stored NENDO values 3, 1, 2 are returned as 1, 2, 3.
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

            // Clear empties the whole set first, so the table afterwards reflects only this Select
            // and nothing left from earlier calls.
            this.Clear();
            // The service's int result is returned as is; it receives the typed table, the SQL and
            // the parameters.
            return _entity.Select(_X805_Gesui_KankeiNendoHaaku, sql.ToString(), parameters);
        }

        /// <summary>事業者・管理種別・調査年度のデータを削除する。</summary>
        public int Delete(string jigyosyaID, string kanriSyubetsuCD, decimal chosaNendo) {
            // No Clear here, so rows loaded by an earlier Fill stay in memory after this call.
            CheckEntity();

            #region SQL
            StringBuilder sql = new StringBuilder();
            sql.Append("DELETE FROM X805_Gesui_KankeiNendoHaaku ");
            sql.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            sql.Append("AND   KANRI_SYUBETSU_CD = @KANRI_SYUBETSU_CD ");
            // NENDO is not filtered, so the statement targets every NENDO row under the given
            // triple together.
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

            // Returns SqlDelete's result unchanged.
            return _entity.SqlDelete(sql.ToString(), parameters);
        }
    }
}
