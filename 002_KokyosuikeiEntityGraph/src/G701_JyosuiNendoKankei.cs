/*
 * Loads per-year water-main lengths into a typed DataSet with one table, split into three pipe
 * kinds: DOSUIKAN, SOSUIKAN and HAISUIKAN. Each length is the sum of that kind's per-diameter
 * columns in T703_Jyosui_KankeiNendoHaaku, for one operator, management type and survey year. The
 * caller sets an EntityService through the constructor or the Entity property, then calls Fill.
 * Fill checks the service, builds the SQL and its four parameters, clears the set and passes them
 * to _entity.Select, returning its result. Years before KISO_NENDO are folded into that year.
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
    ///G701_JyosuiNendoKankei（上水道 年度別延長グラフ）の型付きデータセット
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class G701_JyosuiNendoKankei : global::System.Data.DataSet {

        /// <summary>
        /// GetLogger runs after the table is built, and the EntityService constructor chains here,
        /// so CheckEntity can always log.
        /// </summary>
        public G701_JyosuiNendoKankei() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
            GetLogger();
        }

        public G701_JyosuiNendoKankeiDataTable _G701_JyosuiNendoKankei {
            get { return (G701_JyosuiNendoKankeiDataTable)base.Tables["G701_JyosuiNendoKankei"]; }
        }

        private void InitClass() {
            this.DataSetName = "G701_JyosuiNendoKankei";
            base.Tables.Add(new G701_JyosuiNendoKankeiDataTable());
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class G701_JyosuiNendoKankeiDataTable : global::System.Data.TypedTableBase<G701_JyosuiNendoKankeiRow> {

            public G701_JyosuiNendoKankeiDataTable() {
                this.TableName = "G701_JyosuiNendoKankei";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public int Count {
                get { return this.Rows.Count; }
            }

            public G701_JyosuiNendoKankeiRow this[int index] {
                get { return (G701_JyosuiNendoKankeiRow)this.Rows[index]; }
            }

            public G701_JyosuiNendoKankeiRow NewG701_JyosuiNendoKankeiRow() {
                return (G701_JyosuiNendoKankeiRow)this.NewRow();
            }

            public void AddG701_JyosuiNendoKankeiRow(G701_JyosuiNendoKankeiRow row) {
                this.Rows.Add(row);
            }

            /// <summary>
            /// The names match the aliases in Fill: CHOSA_NENDO, NENDO and the three VALUE_ totals.
            /// X_NENDO is not selected.
            /// </summary>
            private void InitClass() {
                AddColumns(typeof(decimal), "CHOSA_NENDO", "NENDO");
                AddColumns(typeof(string), "X_NENDO");
                AddColumns(typeof(decimal), "VALUE_DOSUIKAN", "VALUE_SOSUIKAN", "VALUE_HAISUIKAN");
            }

            private void AddColumns(Type type, params string[] names) {
                foreach (string name in names) {
                    base.Columns.Add(new DataColumn(name, type, null, MappingType.Element));
                }
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new G701_JyosuiNendoKankeiRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(G701_JyosuiNendoKankeiRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class G701_JyosuiNendoKankeiRow : global::System.Data.DataRow {

            internal G701_JyosuiNendoKankeiRow(DataRowBuilder rb) : base(rb) {
            }

            /// <summary>
            /// Only CHOSA_NENDO and X_NENDO are typed, and the cast throws InvalidCastException on
            /// DBNull. Fill leaves X_NENDO unset, so check IsNull before reading it.
            /// </summary>
            public decimal CHOSA_NENDO {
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
        public G701_JyosuiNendoKankei(EntityService entity)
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
            // Fill calls this first, because CreateParameter dereferences _entity.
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

        /// <summary>上水道の年度別管路延長グラフのデータ（年度ごとの導水管・送水管・配水管の延長。口径別の延長の合計）を取得する。</summary>
        public int Fill(string jigyosyaID, string kanriSyubetsuCD, decimal chosaNendo) {
            CheckEntity();

            #region SQL
            StringBuilder sql = new StringBuilder();
            // グラフの最初の年度（～昭和25年）より前は、最初の年度にまとめる
            sql.Append("SELECT CHOSA_NENDO, GREATEST(NENDO, @KISO_NENDO) AS NENDO ");
            // 導水管（口径別の合計。NULLは0として加算）
            sql.Append(",   SUM(COALESCE(DOSUIKAN_300, 0) + COALESCE(DOSUIKAN_500, 0) + COALESCE(DOSUIKAN_1000, 0) ");
            // COALESCE is applied to each diameter before adding. Without it, one NULL diameter
            // would make the whole row's sum NULL, and SUM would then skip the row and lose its
            // other diameters. Example: DOSUIKAN_300 = 10, DOSUIKAN_500 = NULL and the rest 0
            // gives 10 rather than nothing. SOSUIKAN follows the same six diameters and rule.
            sql.Append("  + COALESCE(DOSUIKAN_1500, 0) + COALESCE(DOSUIKAN_2000, 0) + COALESCE(DOSUIKAN_2000IJYO, 0)) AS VALUE_DOSUIKAN ");
            // 送水管（口径別の合計。NULLは0として加算）
            sql.Append(",   SUM(COALESCE(SOSUIKAN_300, 0) + COALESCE(SOSUIKAN_500, 0) + COALESCE(SOSUIKAN_1000, 0) ");
            sql.Append("  + COALESCE(SOSUIKAN_1500, 0) + COALESCE(SOSUIKAN_2000, 0) + COALESCE(SOSUIKAN_2000IJYO, 0)) AS VALUE_SOSUIKAN ");
            // 配水管（口径別の合計。NULLは0として加算）
            sql.Append(",   SUM(COALESCE(HAISUIKAN_50, 0) + COALESCE(HAISUIKAN_75, 0) + COALESCE(HAISUIKAN_100, 0) + COALESCE(HAISUIKAN_125, 0) ");
            // The HAISUIKAN total adds 25 diameter columns, from 50 up to 2000. A diameter column
            // counts only if it is listed in this expression.
            sql.Append("  + COALESCE(HAISUIKAN_150, 0) + COALESCE(HAISUIKAN_200, 0) + COALESCE(HAISUIKAN_250, 0) + COALESCE(HAISUIKAN_300, 0) ");
            sql.Append("  + COALESCE(HAISUIKAN_350, 0) + COALESCE(HAISUIKAN_400, 0) + COALESCE(HAISUIKAN_450, 0) + COALESCE(HAISUIKAN_500, 0) ");
            sql.Append("  + COALESCE(HAISUIKAN_550, 0) + COALESCE(HAISUIKAN_600, 0) + COALESCE(HAISUIKAN_700, 0) + COALESCE(HAISUIKAN_800, 0) ");
            sql.Append("  + COALESCE(HAISUIKAN_900, 0) + COALESCE(HAISUIKAN_1000, 0) + COALESCE(HAISUIKAN_1100, 0) + COALESCE(HAISUIKAN_1200, 0) ");
            sql.Append("  + COALESCE(HAISUIKAN_1350, 0) + COALESCE(HAISUIKAN_1500, 0) + COALESCE(HAISUIKAN_1650, 0) + COALESCE(HAISUIKAN_1800, 0) ");
            sql.Append("  + COALESCE(HAISUIKAN_2000, 0)) AS VALUE_HAISUIKAN ");
            sql.Append("FROM T703_Jyosui_KankeiNendoHaaku ");
            sql.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            sql.Append("AND   KANRI_SYUBETSU_CD = @KANRI_SYUBETSU_CD ");
            sql.Append("AND   CHOSA_NENDO = @CHOSA_NENDO ");
            // GROUP BY repeats GREATEST so that all early years form one group. CHOSA_NENDO is
            // fixed by the WHERE clause and is grouped only so it can be selected.
            sql.Append("GROUP BY CHOSA_NENDO, GREATEST(NENDO, @KISO_NENDO) ");
            sql.Append("ORDER BY NENDO");
            #endregion SQL

            #region パラメータ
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

            // Clear empties the set before loading, so it holds just this query's rows.
            this.Clear();
            return _entity.Select(_G701_JyosuiNendoKankei, sql.ToString(), parameters);
        }
    }
}
