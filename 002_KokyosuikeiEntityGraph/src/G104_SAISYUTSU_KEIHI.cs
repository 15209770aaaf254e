/*
 * Builds the typed DataSet for a graph of investment expenditure by survey year. The constructor
 * creates a single table with fixed columns. Fill runs one parameterised query against
 * T102_SAISYUTSU and loads its rows into that table through the EntityService. The service must be
 * supplied through the constructor or the Entity property before Fill; otherwise CheckEntity
 * throws. Each Fill empties the table first, so it holds only the latest result, ordered by
 * CHOSA_NENDO.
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
    ///G104_SAISYUTSU_KEIHI（歳出 投資的経費グラフ）の型付きデータセット
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class G104_SAISYUTSU_KEIHI : global::System.Data.DataSet {

        /// <summary>
        /// Columns exist once EndInit returns. The logger is obtained after that, so it is already
        /// set when CheckEntity later logs through it.
        /// </summary>
        public G104_SAISYUTSU_KEIHI() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
            GetLogger();
        }

        public G104_SAISYUTSU_KEIHIDataTable _G104_SAISYUTSU_KEIHI {
            // Looks the table up by the name set in both InitClass methods. If one name changed
            // without the other, this would return null.
            get { return (G104_SAISYUTSU_KEIHIDataTable)base.Tables["G104_SAISYUTSU_KEIHI"]; }
        }

        private void InitClass() {
            this.DataSetName = "G104_SAISYUTSU_KEIHI";
            base.Tables.Add(new G104_SAISYUTSU_KEIHIDataTable());
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class G104_SAISYUTSU_KEIHIDataTable : global::System.Data.TypedTableBase<G104_SAISYUTSU_KEIHIRow> {

            public G104_SAISYUTSU_KEIHIDataTable() {
                this.TableName = "G104_SAISYUTSU_KEIHI";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public int Count {
                get { return this.Rows.Count; }
            }

            public G104_SAISYUTSU_KEIHIRow this[int index] {
                get { return (G104_SAISYUTSU_KEIHIRow)this.Rows[index]; }
            }

            public G104_SAISYUTSU_KEIHIRow NewG104_SAISYUTSU_KEIHIRow() {
                // The cast holds because NewRowFromBuilder makes NewRow create a
                // G104_SAISYUTSU_KEIHIRow.
                return (G104_SAISYUTSU_KEIHIRow)this.NewRow();
            }

            public void AddG104_SAISYUTSU_KEIHIRow(G104_SAISYUTSU_KEIHIRow row) {
                this.Rows.Add(row);
            }

            private void InitClass() {
                // Column order is CHOSA_NENDO, X_NENDO, then the seven amounts. Fill's SELECT
                // returns every column except X_NENDO.
                AddColumns(typeof(decimal), "CHOSA_NENDO");
                AddColumns(typeof(string), "X_NENDO");
                AddColumns(typeof(decimal), "VALUE_KIZON", "VALUE_SHINKI", "VALUE_YOCHI", "KEIHI_KIZON", "KEIHI_SHINKI",
                    "KEIHI_YOCHI", "GOKEI");
            }

            private void AddColumns(Type type, params string[] names) {
                foreach (string name in names) {
                    base.Columns.Add(new DataColumn(name, type, null, MappingType.Element));
                }
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new G104_SAISYUTSU_KEIHIRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(G104_SAISYUTSU_KEIHIRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class G104_SAISYUTSU_KEIHIRow : global::System.Data.DataRow {

            internal G104_SAISYUTSU_KEIHIRow(DataRowBuilder rb) : base(rb) {
            }

            public decimal CHOSA_NENDO {
                get { return (decimal)this["CHOSA_NENDO"]; }
                set { this["CHOSA_NENDO"] = value; }
            }

            public string X_NENDO {
                // Casting DBNull to string throws InvalidCastException, so X_NENDO must be
                // assigned before it is read, since Fill's query does not supply it.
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
        /// Chains to the parameterless constructor, so the table and the logger exist before the
        /// service is stored.
        /// </summary>
        public G104_SAISYUTSU_KEIHI(EntityService entity)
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
                // Raised when Fill runs with no service set; the message is only the class name,
                // and it is logged at debug level before being thrown.
                InvalidOperationException ene = new InvalidOperationException(this.GetType().Name);
                _log4net.Debug(this.GetType().Name, ene);
                throw ene;
            }
        }
        /// <summary>パラメータを作成する。</summary>
        private DbParameter CreateParameter(string name, object value) {
            // The provider-specific parameter comes from the service, so this works only after
            // CheckEntity has confirmed that _entity is set.
            DbParameter parameter = _entity.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            return parameter;
        }

        /// <summary>歳出の投資的経費グラフのデータ（調査年度FROM～TOの各年度の既存更新・新規整備・用地取得の額。表示用の千円単位の額、格納額、合計）を取得する。</summary>
        public int Fill(string jigyosyaID, decimal chosaNendoFR, decimal chosaNendoTO) {
            CheckEntity();

            #region SQL
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT CHOSA_NENDO ");
            // 表示金額（千円単位）
            sql.Append(", ROUND(KEIHI_KIZON / 1000, 2)  AS VALUE_KIZON ");
            // Each display amount is divided by 1000 and rounded to two places, e.g. a decimal
            // 1234567 becomes 1234.57. A NULL amount stays NULL in its display column.
            sql.Append(", ROUND(KEIHI_SHINKI / 1000, 2) AS VALUE_SHINKI ");
            sql.Append(", ROUND(KEIHI_YOCHI / 1000, 2)  AS VALUE_YOCHI ");
            // 格納金額
            sql.Append(", KEIHI_KIZON, KEIHI_SHINKI, KEIHI_YOCHI ");
            // 合計（NULLは0として加算）
            sql.Append(", COALESCE(KEIHI_KIZON, 0) + COALESCE(KEIHI_SHINKI, 0) + COALESCE(KEIHI_YOCHI, 0) AS GOKEI ");
            // GOKEI, built just above, counts NULL amounts as 0: amounts 1000, NULL and 500 give
            // 1500, while VALUE_SHINKI stays NULL.
            sql.Append("FROM T102_SAISYUTSU ");
            sql.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            // Both bounds are inclusive: FROM 2018 and TO 2020 match the years 2018, 2019 and
            // 2020. If FROM is greater than TO, no row matches.
            sql.Append("AND   CHOSA_NENDO >= @CHOSA_NENDO_FR ");
            sql.Append("AND   CHOSA_NENDO <= @CHOSA_NENDO_TO ");
            sql.Append("ORDER BY CHOSA_NENDO");
            #endregion SQL

            #region パラメータ
            // The names of these parameters must match the @ placeholders in the SQL text above.
            List<DbParameter> parameters = new List<DbParameter>();
            // 事業者ID
            parameters.Add(CreateParameter("@JIGYOSYA_ID", jigyosyaID));
            // 調査年度FROM
            parameters.Add(CreateParameter("@CHOSA_NENDO_FR", chosaNendoFR));
            // 調査年度TO
            parameters.Add(CreateParameter("@CHOSA_NENDO_TO", chosaNendoTO));
            #endregion パラメータ

            // Empties the table so it holds only this query's rows rather than rows left by an
            // earlier Fill.
            this.Clear();
            return _entity.Select(_G104_SAISYUTSU_KEIHI, sql.ToString(), parameters);
        }
    }
}
