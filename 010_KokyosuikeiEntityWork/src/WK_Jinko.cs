/*
 * Reads yearly population figures for one operator, management type and survey year into a
 * two-column table of year and population, starting a given number of years before the survey
 * year. The DataSet owns the table, the service and the logger. GetJinko checks for a service,
 * builds parameterized SQL, clears the DataSet and lets the service load the table.
 */
namespace Kokyosuikei.Entity.Work {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Text;
    using log4net;
    using Torlafen.Framework2010.Entity;

    /// <summary>
    ///WK_Jinko（人口（年度別））の型付きデータセット
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class WK_Jinko : global::System.Data.DataSet {

        public WK_Jinko() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        /// <summary>
        /// Looked up by name on every call, so this returns null if the table has been renamed.
        /// </summary>
        public WK_JinkoDataTable _WK_Jinko {
            get { return (WK_JinkoDataTable)base.Tables["WK_Jinko"]; }
        }

        private void InitClass() {
            this.DataSetName = "WK_Jinko";
            base.Tables.Add(new WK_JinkoDataTable());
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class WK_JinkoDataTable : global::System.Data.TypedTableBase<WK_JinkoRow> {

            public WK_JinkoDataTable() {
                this.TableName = "WK_Jinko";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public int Count {
                get { return this.Rows.Count; }
            }

            public WK_JinkoRow this[int index] {
                get { return (WK_JinkoRow)this.Rows[index]; }
            }

            public WK_JinkoRow NewWK_JinkoRow() {
                return (WK_JinkoRow)this.NewRow();
            }

            public void AddWK_JinkoRow(WK_JinkoRow row) {
                this.Rows.Add(row);
            }

            private void InitClass() {
                // Both columns are decimal and the table has no key, so two rows for the same year
                // are not rejected.
                AddColumns(typeof(decimal), "NENDO", "JINKO");
            }

            private void AddColumns(Type type, params string[] names) {
                foreach (string name in names) {
                    base.Columns.Add(new DataColumn(name, type, null, MappingType.Element));
                }
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new WK_JinkoRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(WK_JinkoRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class WK_JinkoRow : global::System.Data.DataRow {

            internal WK_JinkoRow(DataRowBuilder rb) : base(rb) {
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
        /// The logger is obtained only here, after the chained parameterless constructor has built
        /// the schema.
        /// </summary>
        public WK_Jinko(EntityService entity)
            : this() {
            _entity = entity;
            GetLogger();
        }
        /// <summary>Log4net.</summary>
        private void GetLogger() {
            _log4net = LogManager.GetLogger(this.GetType().FullName);
            _log4net.Debug(this.GetType().Name);
        }
        /// <summary>エンティティ・サービスのチェック</summary>
        private void CheckEntity() {
            // GetJinko calls this first, so a missing service surfaces as an
            // InvalidOperationException named after the type.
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

        /// <summary>人口（調査年度から人口の年数を引いた年度以降の、年度ごとの人口）を取得する。推計開始の前の既知の年度も補間のために含む。</summary>
        public int GetJinko(string jigyosyaID, string kanriSyubetsuCD, decimal chosaNendo, decimal jinkoNensu) {
            CheckEntity();

            #region SQL
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT NENDO, JINKO ");
            sql.Append("FROM T301_JINKO ");
            sql.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            sql.Append("AND   KANRI_SYUBETSU_CD = @KANRI_SYUBETSU_CD ");
            sql.Append("AND   CHOSA_NENDO = @CHOSA_NENDO ");
            // The lower bound is inclusive and there is no upper bound, so every year from
            // NENDO_FR on is read. Example: chosaNendo 30 and jinkoNensu 5 give NENDO_FR 25 and
            // rows for 25, 26 and so on; jinkoNensu 0 starts at the survey year itself, and a
            // negative value starts after it.
            sql.Append("AND   NENDO >= @NENDO_FR ");
            // Ascending NENDO hands the rows back as a time series from the earliest year read.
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
            // 取得開始年度（調査年度 - 人口の年数）
            parameters.Add(CreateParameter("@NENDO_FR", chosaNendo - jinkoNensu));
            #endregion パラメータ

            // Clears all tables first so only this query's rows remain, and returns whatever the
            // service's Select returns.
            this.Clear();
            return _entity.Select(_WK_Jinko, sql.ToString(), parameters);
        }
    }
}
