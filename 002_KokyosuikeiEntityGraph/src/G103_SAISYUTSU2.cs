/*
 * Loads the data for a composition graph of one business's expenditure by nature for a single
 * survey year from T102_SAISYUTSU. Each of nine items is returned as a display value in thousands
 * rounded to two decimals, and GOKEI totals those rounded values rather than the stored amounts.
 * The LABEL_ columns are defined but the query does not fill them, and no stored amounts are kept.
 * Fill needs the EntityService set first, or CheckEntity throws InvalidOperationException.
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
    ///G103_SAISYUTSU2（歳出構成比グラフ）の型付きデータセット
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class G103_SAISYUTSU2 : global::System.Data.DataSet {

        /// <summary>
        /// Builds the table inside BeginInit/EndInit, then obtains the logger that CheckEntity
        /// writes to.
        /// </summary>
        public G103_SAISYUTSU2() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
            GetLogger();
        }

        /// <summary>
        /// The member name carries a leading underscore because it cannot equal the enclosing class
        /// name.
        /// </summary>
        public G103_SAISYUTSU2DataTable _G103_SAISYUTSU2 {
            get { return (G103_SAISYUTSU2DataTable)base.Tables["G103_SAISYUTSU2"]; }
        }

        private void InitClass() {
            this.DataSetName = "G103_SAISYUTSU2";
            base.Tables.Add(new G103_SAISYUTSU2DataTable());
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class G103_SAISYUTSU2DataTable : global::System.Data.TypedTableBase<G103_SAISYUTSU2Row> {

            /// <summary>
            /// Names the table before InitClass adds its twenty columns.
            /// </summary>
            public G103_SAISYUTSU2DataTable() {
                this.TableName = "G103_SAISYUTSU2";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public int Count {
                get { return this.Rows.Count; }
            }

            public G103_SAISYUTSU2Row this[int index] {
                get { return (G103_SAISYUTSU2Row)this.Rows[index]; }
            }

            public G103_SAISYUTSU2Row NewG103_SAISYUTSU2Row() {
                return (G103_SAISYUTSU2Row)this.NewRow();
            }

            public void AddG103_SAISYUTSU2Row(G103_SAISYUTSU2Row row) {
                this.Rows.Add(row);
            }

            private void InitClass() {
                // Every column, the LABEL_ ones included, is decimal. The table has no key or
                // constraints, so duplicate rows are accepted.
                AddColumns(typeof(decimal), "CHOSA_NENDO", "VALUE_JINKEN", "VALUE_BUKEN", "VALUE_HOSYU", "VALUE_FUJYO",
                    "VALUE_HOJYO", "VALUE_KEIHI", "VALUE_KOSAI", "VALUE_TUMITATE", "VALUE_KURIDASHI", "LABEL_JINKEN",
                    "LABEL_BUKEN", "LABEL_HOSYU", "LABEL_FUJYO", "LABEL_HOJYO", "LABEL_KEIHI", "LABEL_KOSAI", "LABEL_TUMITATE",
                    "LABEL_KURIDASHI", "GOKEI");
            }

            private void AddColumns(Type type, params string[] names) {
                foreach (string name in names) {
                    base.Columns.Add(new DataColumn(name, type, null, MappingType.Element));
                }
            }

            /// <summary>
            /// Makes NewRow produce G103_SAISYUTSU2Row, which the typed indexer casts to.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new G103_SAISYUTSU2Row(builder);
            }

            protected override Type GetRowType() {
                return typeof(G103_SAISYUTSU2Row);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class G103_SAISYUTSU2Row : global::System.Data.DataRow {

            /// <summary>
            /// This row class has no typed accessors; columns are read through the name indexer.
            /// </summary>
            internal G103_SAISYUTSU2Row(DataRowBuilder rb) : base(rb) {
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
        /// Chains to the parameterless constructor, then stores the service that Fill uses.
        /// </summary>
        public G103_SAISYUTSU2(EntityService entity)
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
            // A missing service is logged at Debug level with the exception and then thrown.
            if (_entity == null) {
                InvalidOperationException ene = new InvalidOperationException(this.GetType().Name);
                _log4net.Debug(this.GetType().Name, ene);
                throw ene;
            }
        }
        /// <summary>パラメータを作成する。</summary>
        private DbParameter CreateParameter(string name, object value) {
            // The service builds a parameter for its own provider, so this is reached only after
            // CheckEntity.
            DbParameter parameter = _entity.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            return parameter;
        }

        /// <summary>歳出（性質別）の構成グラフのデータ（調査年度1年分の千円単位の歳出額と、その合計）を取得する。LABEL_ 列は設定しない。</summary>
        public int Fill(string jigyosyaID, decimal chosaNendo) {
            CheckEntity();

            #region SQL
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT CHOSA_NENDO ");
            // 表示金額（千円単位）
            sql.Append(", ROUND(JINKEN / 1000, 2)    AS VALUE_JINKEN ");
            // A NULL stored amount gives a NULL display value here; only GOKEI treats it as 0.
            sql.Append(", ROUND(BUKEN / 1000, 2)     AS VALUE_BUKEN ");
            sql.Append(", ROUND(HOSYU / 1000, 2)     AS VALUE_HOSYU ");
            sql.Append(", ROUND(FUJYO / 1000, 2)     AS VALUE_FUJYO ");
            sql.Append(", ROUND(HOJYO / 1000, 2)     AS VALUE_HOJYO ");
            sql.Append(", ROUND(KEIHI / 1000, 2)     AS VALUE_KEIHI ");
            sql.Append(", ROUND(KOSAI / 1000, 2)     AS VALUE_KOSAI ");
            sql.Append(", ROUND(TUMITATE / 1000, 2)  AS VALUE_TUMITATE ");
            sql.Append(", ROUND(KURIDASHI / 1000, 2) AS VALUE_KURIDASHI ");
            // 合計（構成比の合計が合うよう、表示金額を合計する。NULLは0として加算）
            sql.Append(",   COALESCE(ROUND(JINKEN / 1000, 2), 0) + COALESCE(ROUND(BUKEN / 1000, 2), 0) ");
            sql.Append("  + COALESCE(ROUND(HOSYU / 1000, 2), 0) + COALESCE(ROUND(FUJYO / 1000, 2), 0) ");
            sql.Append("  + COALESCE(ROUND(HOJYO / 1000, 2), 0) + COALESCE(ROUND(KEIHI / 1000, 2), 0) ");
            sql.Append("  + COALESCE(ROUND(KOSAI / 1000, 2), 0) + COALESCE(ROUND(TUMITATE / 1000, 2), 0) ");
            sql.Append("  + COALESCE(ROUND(KURIDASHI / 1000, 2), 0) AS GOKEI ");
            sql.Append("FROM T102_SAISYUTSU ");
            sql.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            // Filters on a single survey year by equality; if no row matches, the table is left
            // empty.
            sql.Append("AND   CHOSA_NENDO = @CHOSA_NENDO ");
            sql.Append("ORDER BY CHOSA_NENDO");
            #endregion SQL

            #region パラメータ
            // Only the business ID and year are bound, both as named parameters.
            List<DbParameter> parameters = new List<DbParameter>();
            // 事業者ID
            parameters.Add(CreateParameter("@JIGYOSYA_ID", jigyosyaID));
            // 調査年度
            parameters.Add(CreateParameter("@CHOSA_NENDO", chosaNendo));
            #endregion パラメータ

            // Clearing first means a year with no data leaves an empty table instead of the
            // previous year's row.
            this.Clear();
            // Returns the service's Select result unchanged.
            return _entity.Select(_G103_SAISYUTSU2, sql.ToString(), parameters);
        }
    }
}
