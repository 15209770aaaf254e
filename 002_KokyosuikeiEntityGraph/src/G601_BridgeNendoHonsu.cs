/*
 * Loads per-year bridge counts by structure type (PC, RC, steel, other) into a typed DataSet with
 * one table, filtered by operator, management type and survey year. The caller supplies an
 * EntityService through the constructor or the Entity property, then calls Fill. Fill checks the
 * service, builds SQL over T602_Bridge_NendoHaaku and creates four parameters. It then clears the
 * set and passes table, SQL and parameters to _entity.Select, returning its result. Years before
 * KISO_NENDO are folded into that year, so the chart starts there.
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
    ///G601_BridgeNendoHonsu（橋梁 年度別本数グラフ）の型付きデータセット
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class G601_BridgeNendoHonsu : global::System.Data.DataSet {

        /// <summary>
        /// GetLogger runs once the table is built. CheckEntity logs through _log4net, and the
        /// EntityService constructor chains here, so the logger is always set before Fill.
        /// </summary>
        public G601_BridgeNendoHonsu() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
            GetLogger();
        }

        public G601_BridgeNendoHonsuDataTable _G601_BridgeNendoHonsu {
            get { return (G601_BridgeNendoHonsuDataTable)base.Tables["G601_BridgeNendoHonsu"]; }
        }

        private void InitClass() {
            this.DataSetName = "G601_BridgeNendoHonsu";
            base.Tables.Add(new G601_BridgeNendoHonsuDataTable());
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class G601_BridgeNendoHonsuDataTable : global::System.Data.TypedTableBase<G601_BridgeNendoHonsuRow> {

            public G601_BridgeNendoHonsuDataTable() {
                this.TableName = "G601_BridgeNendoHonsu";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public int Count {
                get { return this.Rows.Count; }
            }

            public G601_BridgeNendoHonsuRow this[int index] {
                get { return (G601_BridgeNendoHonsuRow)this.Rows[index]; }
            }

            public G601_BridgeNendoHonsuRow NewG601_BridgeNendoHonsuRow() {
                return (G601_BridgeNendoHonsuRow)this.NewRow();
            }

            public void AddG601_BridgeNendoHonsuRow(G601_BridgeNendoHonsuRow row) {
                this.Rows.Add(row);
            }

            /// <summary>
            /// Fill selects CHOSA_NENDO, NENDO and the four HONSU_ sums under exactly these names.
            /// X_NENDO is not selected, so Fill leaves it unset.
            /// </summary>
            private void InitClass() {
                AddColumns(typeof(decimal), "CHOSA_NENDO", "NENDO");
                AddColumns(typeof(string), "X_NENDO");
                AddColumns(typeof(decimal), "HONSU_PC", "HONSU_RC", "HONSU_KOU", "HONSU_SONOTA");
            }

            private void AddColumns(Type type, params string[] names) {
                foreach (string name in names) {
                    base.Columns.Add(new DataColumn(name, type, null, MappingType.Element));
                }
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new G601_BridgeNendoHonsuRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(G601_BridgeNendoHonsuRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class G601_BridgeNendoHonsuRow : global::System.Data.DataRow {

            internal G601_BridgeNendoHonsuRow(DataRowBuilder rb) : base(rb) {
            }

            /// <summary>
            /// Typed access covers only CHOSA_NENDO and X_NENDO; other columns are read through the
            /// indexer. The cast throws InvalidCastException on DBNull, so check IsNull before
            /// reading X_NENDO after Fill.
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
        public G601_BridgeNendoHonsu(EntityService entity)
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

        /// <summary>橋梁の年度別本数グラフのデータ（年度ごとの構造別（PC・RC・鋼・その他）の本数）を取得する。</summary>
        public int Fill(string jigyosyaID, string kanriSyubetsuCD, decimal chosaNendo) {
            CheckEntity();

            #region SQL
            StringBuilder sql = new StringBuilder();
            // グラフの最初の年度（～昭和25年）より前は、最初の年度にまとめる
            sql.Append("SELECT CHOSA_NENDO, GREATEST(NENDO, @KISO_NENDO) AS NENDO ");
            sql.Append(", SUM(HONSU_PC) AS HONSU_PC, SUM(HONSU_RC) AS HONSU_RC, SUM(HONSU_KOU) AS HONSU_KOU, SUM(HONSU_SONOTA) AS HONSU_SONOTA ");
            sql.Append("FROM T602_Bridge_NendoHaaku ");
            sql.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            sql.Append("AND   KANRI_SYUBETSU_CD = @KANRI_SYUBETSU_CD ");
            sql.Append("AND   CHOSA_NENDO = @CHOSA_NENDO ");
            // The GREATEST expression is repeated here; grouping by raw NENDO would keep each
            // early year as a separate row.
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

            // Clear empties the set before loading, so it holds only this call's result.
            this.Clear();
            return _entity.Select(_G601_BridgeNendoHonsu, sql.ToString(), parameters);
        }
    }
}
