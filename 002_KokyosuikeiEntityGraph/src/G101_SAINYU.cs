/*
 * Loads revenue graph data for one business over an inclusive range of survey years, one result
 * row per matching T101_SAINYU row, in year order. Each row carries every revenue item twice: once
 * as the stored amount and once as a display value in thousands rounded to two decimals, plus a
 * total. The table has no key or constraints and the class only reads. Fill needs the
 * EntityService set first, or CheckEntity throws InvalidOperationException.
 */
namespace Kokyosuikei.Entity.Graph {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Text;
    using log4net;
    using Torlafen.Framework2010.Entity;

    /// <summary>
    ///G101_SAINYU（歳入グラフ）の型付きデータセット
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class G101_SAINYU : global::System.Data.DataSet {

        /// <summary>
        /// The logger is obtained after the table is built, and CheckEntity depends on it being
        /// set.
        /// </summary>
        public G101_SAINYU() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
            GetLogger();
        }

        public G101_SAINYUDataTable _G101_SAINYU {
            get { return (G101_SAINYUDataTable)base.Tables["G101_SAINYU"]; }
        }

        private void InitClass() {
            this.DataSetName = "G101_SAINYU";
            base.Tables.Add(new G101_SAINYUDataTable());
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class G101_SAINYUDataTable : global::System.Data.TypedTableBase<G101_SAINYURow> {

            /// <summary>
            /// The table gets its name before InitClass adds the columns, all inside
            /// BeginInit/EndInit.
            /// </summary>
            public G101_SAINYUDataTable() {
                this.TableName = "G101_SAINYU";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public int Count {
                get { return this.Rows.Count; }
            }

            public G101_SAINYURow this[int index] {
                get { return (G101_SAINYURow)this.Rows[index]; }
            }

            public G101_SAINYURow NewG101_SAINYURow() {
                return (G101_SAINYURow)this.NewRow();
            }

            public void AddG101_SAINYURow(G101_SAINYURow row) {
                this.Rows.Add(row);
            }

            /// <summary>
            /// Fill's query returns no X_NENDO column, so after Fill that string column holds
            /// whatever the caller sets, DBNull by default. All other columns are decimal.
            /// </summary>
            private void InitClass() {
                AddColumns(typeof(decimal), "CHOSA_NENDO");
                AddColumns(typeof(string), "X_NENDO");
                AddColumns(typeof(decimal), "VALUE_CHIHOZEI", "VALUE_KOFUZEI", "VALUE_SONOTA_IPPAN", "VALUE_CHIHOSAI",
                    "VALUE_KOKKO", "VALUE_TODOFUKEN", "VALUE_SONOTA_TOKUTEI", "CHIHOZEI", "KOFUZEI", "SONOTA_IPPAN", "CHIHOSAI",
                    "KOKKO", "TODOFUKEN", "SONOTA_TOKUTEI", "GOKEI");
            }

            /// <summary>
            /// Adds one column per name, of the given type, appended in argument order.
            /// </summary>
            private void AddColumns(Type type, params string[] names) {
                foreach (string name in names) {
                    base.Columns.Add(new DataColumn(name, type, null, MappingType.Element));
                }
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new G101_SAINYURow(builder);
            }

            protected override Type GetRowType() {
                return typeof(G101_SAINYURow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class G101_SAINYURow : global::System.Data.DataRow {

            /// <summary>
            /// The constructor is internal, so rows come only from the table through
            /// NewRowFromBuilder.
            /// </summary>
            internal G101_SAINYURow(DataRowBuilder rb) : base(rb) {
            }

            public decimal CHOSA_NENDO {
                get { return (decimal)this["CHOSA_NENDO"]; }
                set { this["CHOSA_NENDO"] = value; }
            }

            /// <summary>
            /// Reading X_NENDO before a value is set throws InvalidCastException, because the
            /// getter casts DBNull straight to string.
            /// </summary>
            public string X_NENDO {
                get { return (string)this["X_NENDO"]; }
                set { this["X_NENDO"] = value; }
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
        /// Chains to the parameterless constructor, which builds the table and logger, then keeps
        /// the service.
        /// </summary>
        public G101_SAINYU(EntityService entity)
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
            // Fails fast with InvalidOperationException, logged at Debug level, when no service
            // has been set.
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

        /// <summary>歳入グラフのデータ（調査年度FROM～TOの各年度の歳入額。表示用の千円単位の額、格納額、合計）を取得する。</summary>
        public int Fill(string jigyosyaID, decimal chosaNendoFR, decimal chosaNendoTO) {
            CheckEntity();

            #region SQL
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT CHOSA_NENDO ");
            // 表示金額（千円単位）
            sql.Append(", ROUND(CHIHOZEI / 1000, 2)       AS VALUE_CHIHOZEI ");
            // Each display value divides by 1000 and rounds to two places. For example, 1234567
            // becomes 1234.567 and then 1234.57. A NULL stored amount gives a NULL display value.
            sql.Append(", ROUND(KOFUZEI / 1000, 2)        AS VALUE_KOFUZEI ");
            sql.Append(", ROUND(SONOTA_IPPAN / 1000, 2)   AS VALUE_SONOTA_IPPAN ");
            sql.Append(", ROUND(CHIHOSAI / 1000, 2)       AS VALUE_CHIHOSAI ");
            sql.Append(", ROUND(KOKKO / 1000, 2)          AS VALUE_KOKKO ");
            sql.Append(", ROUND(TODOFUKEN / 1000, 2)      AS VALUE_TODOFUKEN ");
            sql.Append(", ROUND(SONOTA_TOKUTEI / 1000, 2) AS VALUE_SONOTA_TOKUTEI ");
            // 格納金額
            sql.Append(", CHIHOZEI, KOFUZEI, SONOTA_IPPAN, CHIHOSAI, KOKKO, TODOFUKEN, SONOTA_TOKUTEI ");
            // 合計（NULLは0として加算）
            sql.Append(",   COALESCE(CHIHOZEI, 0) + COALESCE(KOFUZEI, 0) + COALESCE(SONOTA_IPPAN, 0) ");
            // GOKEI adds the stored amounts, not the rounded display values. With CHIHOZEI 1500,
            // KOFUZEI NULL and the rest 0, it is 1500.
            sql.Append("  + COALESCE(CHIHOSAI, 0) + COALESCE(KOKKO, 0) + COALESCE(TODOFUKEN, 0) ");
            sql.Append("  + COALESCE(SONOTA_TOKUTEI, 0) AS GOKEI ");
            sql.Append("FROM T101_SAINYU ");
            sql.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            // Both bounds are inclusive, so FR equal to TO returns a single year, and FR greater
            // than TO returns no rows.
            sql.Append("AND   CHOSA_NENDO >= @CHOSA_NENDO_FR ");
            sql.Append("AND   CHOSA_NENDO <= @CHOSA_NENDO_TO ");
            sql.Append("ORDER BY CHOSA_NENDO");
            #endregion SQL

            #region パラメータ
            // Three parameters, matched to the SQL by name.
            List<DbParameter> parameters = new List<DbParameter>();
            // 事業者ID
            parameters.Add(CreateParameter("@JIGYOSYA_ID", jigyosyaID));
            // 調査年度FROM
            parameters.Add(CreateParameter("@CHOSA_NENDO_FR", chosaNendoFR));
            // 調査年度TO
            parameters.Add(CreateParameter("@CHOSA_NENDO_TO", chosaNendoTO));
            #endregion パラメータ

            // Clearing first means the table holds only this range's rows after each call.
            this.Clear();
            // Returns the service's Select result unchanged.
            return _entity.Select(_G101_SAINYU, sql.ToString(), parameters);
        }
    }
}
