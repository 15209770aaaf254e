/*
 * Reads pipe lengths by construction year for one JIGYOSYA_ID, KANRI_SYUBETSU_CD and survey year
 * into a single typed table for a year-by-year chart. The outer DataSet owns one
 * G801_GesuiNendoKansyuDataTable. Its columns are fixed in its InitClass and line up with the
 * aliases the Fill query returns. A caller supplies an EntityService through the constructor or
 * the Entity property and then calls Fill. Fill clears the data set and has the service run a
 * grouped SELECT into that table. Without a service, Fill stops in CheckEntity with an
 * InvalidOperationException before any SQL is built.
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
    ///G801_GesuiNendoKansyu（下水道 年度別延長グラフ）の型付きデータセット
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class G801_GesuiNendoKansyu : global::System.Data.DataSet {

        /// <summary>
        /// BeginInit and EndInit bracket the table setup, and GetLogger runs last. The
        /// EntityService constructor chains here too, so _log4net is always set before CheckEntity
        /// can log through it.
        /// </summary>
        public G801_GesuiNendoKansyu() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
            GetLogger();
        }

        public G801_GesuiNendoKansyuDataTable _G801_GesuiNendoKansyu {
            // Looks the table up by the name set in the table's constructor; if the two names ever
            // differ, this returns null.
            get { return (G801_GesuiNendoKansyuDataTable)base.Tables["G801_GesuiNendoKansyu"]; }
        }

        private void InitClass() {
            this.DataSetName = "G801_GesuiNendoKansyu";
            base.Tables.Add(new G801_GesuiNendoKansyuDataTable());
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class G801_GesuiNendoKansyuDataTable : global::System.Data.TypedTableBase<G801_GesuiNendoKansyuRow> {

            public G801_GesuiNendoKansyuDataTable() {
                this.TableName = "G801_GesuiNendoKansyu";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public int Count {
                get { return this.Rows.Count; }
            }

            public G801_GesuiNendoKansyuRow this[int index] {
                get { return (G801_GesuiNendoKansyuRow)this.Rows[index]; }
            }

            public G801_GesuiNendoKansyuRow NewG801_GesuiNendoKansyuRow() {
                // The cast holds because NewRowFromBuilder below makes every new row a
                // G801_GesuiNendoKansyuRow.
                return (G801_GesuiNendoKansyuRow)this.NewRow();
            }

            public void AddG801_GesuiNendoKansyuRow(G801_GesuiNendoKansyuRow row) {
                this.Rows.Add(row);
            }

            private void InitClass() {
                // CHOSA_NENDO, NENDO and the VALUE_ columns match the aliases selected in Fill, so
                // the result columns can be placed by name. X_NENDO is not among the query's
                // selected columns.
                AddColumns(typeof(decimal), "CHOSA_NENDO", "NENDO");
                AddColumns(typeof(string), "X_NENDO");
                AddColumns(typeof(decimal), "VALUE_CONCRETE", "VALUE_TOKAN", "VALUE_ENBI", "VALUE_KOSEI", "VALUE_SONOTA");
            }

            private void AddColumns(Type type, params string[] names) {
                foreach (string name in names) {
                    base.Columns.Add(new DataColumn(name, type, null, MappingType.Element));
                }
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new G801_GesuiNendoKansyuRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(G801_GesuiNendoKansyuRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class G801_GesuiNendoKansyuRow : global::System.Data.DataRow {

            internal G801_GesuiNendoKansyuRow(DataRowBuilder rb) : base(rb) {
            }

            public decimal CHOSA_NENDO {
                // The value is cast directly, so reading a column that holds DBNull throws
                // InvalidCastException; X_NENDO below behaves the same way.
                get { return (decimal)this["CHOSA_NENDO"]; }
                set { this["CHOSA_NENDO"] = value; }
            }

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
        public G801_GesuiNendoKansyu(EntityService entity)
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
        /// <summary>年度別グラフの最初の年度（これより前の年度はこの年度にまとめる）</summary>
        private const decimal KISO_NENDO = 1950;
        /// <summary>パラメータを作成する。</summary>
        private DbParameter CreateParameter(string name, object value) {
            DbParameter parameter = _entity.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            return parameter;
        }

        /// <summary>下水道の年度別管渠延長グラフのデータ（年度ごとの管種別（コンクリート管・陶管・塩ビ管・更生管・その他）の延長）を取得する。</summary>
        public int Fill(string jigyosyaID, string kanriSyubetsuCD, decimal chosaNendo) {
            // Fails before the SQL is built when no EntityService has been given.
            CheckEntity();

            #region SQL
            // Example of the year folding: rows for 1938, 1947 and 1950 with CONCRETE 10, 20 and 5
            // become one NENDO 1950 row with VALUE_CONCRETE 35. Each year after KISO_NENDO keeps
            // its own row.
            StringBuilder sql = new StringBuilder();
            // グラフの最初の年度（～昭和25年）より前は、最初の年度にまとめる
            sql.Append("SELECT CHOSA_NENDO, GREATEST(NENDO, @KISO_NENDO) AS NENDO ");
            sql.Append(", SUM(CONCRETE) AS VALUE_CONCRETE ");
            sql.Append(", SUM(TOKAN)    AS VALUE_TOKAN ");
            sql.Append(", SUM(ENBI)     AS VALUE_ENBI ");
            sql.Append(", SUM(KOSEI)    AS VALUE_KOSEI ");
            sql.Append(", SUM(SONOTA)   AS VALUE_SONOTA ");
            sql.Append("FROM T803_Gesui_KansyuNendoHaaku ");
            sql.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            sql.Append("AND   KANRI_SYUBETSU_CD = @KANRI_SYUBETSU_CD ");
            sql.Append("AND   CHOSA_NENDO = @CHOSA_NENDO ");
            // GROUP BY repeats the same GREATEST expression with the same parameter rather than
            // the alias, so the selected NENDO is exactly a grouped expression. CHOSA_NENDO is
            // grouped too, although the WHERE clause already fixes it to one value.
            sql.Append("GROUP BY CHOSA_NENDO, GREATEST(NENDO, @KISO_NENDO) ");
            // Sorting on the folded NENDO puts the merged earliest year first and the later years
            // in ascending order.
            sql.Append("ORDER BY NENDO");
            #endregion SQL

            #region パラメータ
            // @KISO_NENDO is added once but referenced in both the SELECT list and the GROUP BY.
            List<DbParameter> parameters = new List<DbParameter>();
            // 事業者ID
            parameters.Add(CreateParameter("@JIGYOSYA_ID", jigyosyaID));
            // 管理種別コード
            parameters.Add(CreateParameter("@KANRI_SYUBETSU_CD", kanriSyubetsuCD));
            // 調査年度
            parameters.Add(CreateParameter("@CHOSA_NENDO", chosaNendo));
            // 最初の年度
            parameters.Add(CreateParameter("@KISO_NENDO", KISO_NENDO));
            #endregion パラメータ

            // Clear empties the table first, so a repeated Fill replaces the rows instead of
            // appending to them. The Select result is returned unchanged.
            this.Clear();
            return _entity.Select(_G801_GesuiNendoKansyu, sql.ToString(), parameters);
        }
    }
}
