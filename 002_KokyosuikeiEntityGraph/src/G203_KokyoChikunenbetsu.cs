/*
 * Builds the typed DataSet behind the construction-year graph and also computes area totals for a
 * chosen set of major categories. Fill composes one of two queries over T201_KOKYO_HAAKU. One is a
 * per-building list. The other is a per-year summary with one area column per category and a
 * total, plus population joined from T301_JINKO and population-only rows for years with no
 * building. Category codes come from an M91_HANYO set through GetDaiBunruiCDs and become numbered
 * parameters through AddDaiBunruiParameters, whose numbering Fill's column loop relies on.
 * GetSumMenseki reuses the same category filter for a single scalar sum, and both methods need the
 * EntityService set first.
 */
namespace Kokyosuikei.Entity.Graph {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using log4net;
    using Kokyosuikei.Entity.Master;
    using Torlafen.Framework2010.Entity;

    /// <summary>
    ///G203_KokyoChikunenbetsu（公共資産グラフ 築年度別）の型付きデータセット
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class G203_KokyoChikunenbetsu : global::System.Data.DataSet {

        public G203_KokyoChikunenbetsu() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
            GetLogger();
        }

        public G203_KokyoChikunenbetsuDataTable _G203_KokyoChikunenbetsu {
            get { return (G203_KokyoChikunenbetsuDataTable)base.Tables["G203_KokyoChikunenbetsu"]; }
        }

        private void InitClass() {
            this.DataSetName = "G203_KokyoChikunenbetsu";
            base.Tables.Add(new G203_KokyoChikunenbetsuDataTable());
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class G203_KokyoChikunenbetsuDataTable : global::System.Data.TypedTableBase<G203_KokyoChikunenbetsuRow> {

            public G203_KokyoChikunenbetsuDataTable() {
                this.TableName = "G203_KokyoChikunenbetsu";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public int Count {
                get { return this.Rows.Count; }
            }

            public G203_KokyoChikunenbetsuRow this[int index] {
                get { return (G203_KokyoChikunenbetsuRow)this.Rows[index]; }
            }

            public G203_KokyoChikunenbetsuRow NewG203_KokyoChikunenbetsuRow() {
                return (G203_KokyoChikunenbetsuRow)this.NewRow();
            }

            public void AddG203_KokyoChikunenbetsuRow(G203_KokyoChikunenbetsuRow row) {
                this.Rows.Add(row);
            }

            private void InitClass() {
                // No VALUE_<code> columns are declared here; those names appear only as aliases in
                // the summary query that Fill builds.
                AddColumns(typeof(decimal), "KENCHIKU_NENDO");
                AddColumns(typeof(string), "X_NENDO", "DAIBUNRUI_CD", "SHISETSU_NAME", "TATEMONO");
                AddColumns(typeof(decimal), "VALUE", "GOKEI", "VALUE_JINKO");
            }

            private void AddColumns(Type type, params string[] names) {
                foreach (string name in names) {
                    base.Columns.Add(new DataColumn(name, type, null, MappingType.Element));
                }
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new G203_KokyoChikunenbetsuRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(G203_KokyoChikunenbetsuRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class G203_KokyoChikunenbetsuRow : global::System.Data.DataRow {

            internal G203_KokyoChikunenbetsuRow(DataRowBuilder rb) : base(rb) {
            }

            public decimal KENCHIKU_NENDO {
                // Every query Fill builds yields a non-null year: it is coalesced to 9999,
                // filtered by IS NOT NULL, or taken from range-checked population years. So this
                // cast holds for filled rows.
                get { return (decimal)this["KENCHIKU_NENDO"]; }
                set { this["KENCHIKU_NENDO"] = value; }
            }

            public string X_NENDO {
                // Fill never selects X_NENDO, so reading it before assigning it throws
                // InvalidCastException.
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
        public G203_KokyoChikunenbetsu(EntityService entity)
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
        /// <summary>築年度別グラフの最初の年度</summary>
        private const decimal KISO_NENDO = 1949;
        /// <summary>パラメータを作成する。</summary>
        private DbParameter CreateParameter(string name, object value) {
            // The service supplies the parameter object, so this runs only after CheckEntity.
            DbParameter parameter = _entity.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            return parameter;
        }

        /// <summary>
        /// 公共施設の築年度別グラフのデータを取得する。
        /// isUchiwake が false のときは建築年度ごとに、大分類別の建物面積（VALUE_大分類コード）、合計（GOKEI）、その年度の人口（VALUE_JINKO）を
        /// （建物のない年度も、グラフの年度の範囲で人口があればその行を）、
        /// true のときは建物ごとに、大分類コード・建築年度・施設名称・建物・建物面積（VALUE）を取得する。
        /// </summary>
        /// <param name="daiBunruiDS">対象とする大分類（DATA_CD）</param>
        /// <param name="tishiKijyunNendo">地震対策の基準年度（新耐震基準はこの年度より後）</param>
        /// <param name="selectTaishin">耐震選択（0：全て、1：新耐震基準、2：旧耐震基準）</param>
        /// <param name="isUchiwake">内訳（建物ごと）を取得するか</param>
        /// <param name="isNendoAriData">建築年度のあるデータのみとするか（false のときは建築年度なしを9999年度とする）</param>
        public int Fill(string jigyosyaID, string kanriSyubetsuCD, decimal chosaNendo, M91_HANYO daiBunruiDS, decimal tishiKijyunNendo, int selectTaishin, bool isUchiwake, bool isNendoAriData) {
            CheckEntity();

            #region パラメータ
            List<DbParameter> parameters = new List<DbParameter>();
            // 事業者ID
            parameters.Add(CreateParameter("@JIGYOSYA_ID", jigyosyaID));
            // 管理種別コード
            parameters.Add(CreateParameter("@KANRI_SYUBETSU_CD", kanriSyubetsuCD));
            // 調査年度
            parameters.Add(CreateParameter("@CHOSA_NENDO", chosaNendo));
            // 地震対策基準年度
            parameters.Add(CreateParameter("@TISHI_KIJYUN_NENDO", tishiKijyunNendo));
            // 大分類コード（@DAIBUNRUI_CD0, @DAIBUNRUI_CD1, …）
            List<string> daiBunruiCDs = GetDaiBunruiCDs(daiBunruiDS);
            // List order fixes the numbering: daiBunruiCDs[i] is bound to @DAIBUNRUI_CDi, which
            // the CASE loop below assumes when it uses the same i.
            string daiBunruiIn = AddDaiBunruiParameters(parameters, daiBunruiCDs);
            #endregion パラメータ

            #region SQL
            // 建築年度（建築年度なしを含めるときは9999年度とする）
            string nendo = isNendoAriData ? "H.KENCHIKU_NENDO" : "COALESCE(H.KENCHIKU_NENDO, 9999)";
            // The year expression is kept as SQL text and reused verbatim in SELECT, JOIN, GROUP
            // BY, ORDER BY and the NOT IN subquery, so every part buckets years the same way.
            StringBuilder sql = new StringBuilder();
            // In summary mode, years before KISO_NENDO fold into it: 1930 becomes 1949, while a
            // missing year coalesced to 9999 stays 9999.
            if (!isUchiwake) {
                // グラフの最初の年度（～昭和24年）より前は、最初の年度にまとめる
                nendo = "GREATEST(" + nendo + ", @KISO_NENDO)";
                // Added only here because only the summary query and its population half reference
                // @KISO_NENDO.
                parameters.Add(CreateParameter("@KISO_NENDO", KISO_NENDO));
            }
            if (isUchiwake) {
                // 内訳（建物ごと）
                sql.Append("SELECT H.DAIBUNRUI_CD ");
                // In list mode the expression has no GREATEST, so a 1930 building keeps 1930.
                sql.Append(", " + nendo + " AS KENCHIKU_NENDO ");
                sql.Append(", H.SHISETSU_NAME, H.TATEMONO ");
                sql.Append(", H.TATEMONO_MENSEKI AS VALUE ");
                sql.Append("FROM T201_KOKYO_HAAKU H ");
            } else {
                // グラフ（建築年度ごと）
                sql.Append("SELECT " + nendo + " AS KENCHIKU_NENDO ");
                // Adds one SUM(CASE) column per category, so each row's area lands only in its own
                // category's column: codes 01 and 02 give VALUE_01 and VALUE_02.
                for (int i = 0; i < daiBunruiCDs.Count; i++) {
                    // 列名はマスタの大分類コードから作る（Process が "VALUE_" + DATA_CD.Trim() で参照する）。
                    // コードの値はパラメータで渡し、列名に使うコードは英数字と _ のみに限る。
                    string columnCD = daiBunruiCDs[i].Trim();
                    // Codes are trimmed and checked only here, where they become part of a column
                    // alias. Any character other than an ASCII letter, digit or underscore aborts
                    // Fill with ArgumentException before the query runs.
                    if (!Regex.IsMatch(columnCD, "^[0-9A-Za-z_]+$")) {
                        throw new ArgumentException("DATA_CD: " + columnCD, "daiBunruiDS");
                    }
                    sql.Append(", SUM(CASE WHEN H.DAIBUNRUI_CD = @DAIBUNRUI_CD" + i + " THEN H.TATEMONO_MENSEKI ELSE 0 END) AS VALUE_" + columnCD + " ");
                }
                // GOKEI sums every area in the year bucket, which the IN filter limits to the
                // listed categories.
                sql.Append(", SUM(H.TATEMONO_MENSEKI) AS GOKEI ");
                sql.Append(", J.JINKO AS VALUE_JINKO ");
                sql.Append("FROM T201_KOKYO_HAAKU H ");
                // その年度の人口
                sql.Append("LEFT JOIN T301_JINKO J ");
                // The join uses the bucketed year, so the 1949 bucket carries the 1949 population.
                // A bucket with no population row gets a NULL VALUE_JINKO.
                sql.Append("ON    J.JIGYOSYA_ID = H.JIGYOSYA_ID ");
                sql.Append("AND   J.KANRI_SYUBETSU_CD = H.KANRI_SYUBETSU_CD ");
                sql.Append("AND   J.CHOSA_NENDO = H.CHOSA_NENDO ");
                sql.Append("AND   J.NENDO = " + nendo + " ");
            }
            // Records where the WHERE clause starts so the summary branch can copy it into the NOT
            // IN subquery.
            int whereStart = sql.Length;
            sql.Append("WHERE H.JIGYOSYA_ID = @JIGYOSYA_ID ");
            sql.Append("AND   H.KANRI_SYUBETSU_CD = @KANRI_SYUBETSU_CD ");
            sql.Append("AND   H.CHOSA_NENDO = @CHOSA_NENDO ");
            // With no categories this becomes IN (NULL), which matches no building row.
            sql.Append("AND   H.DAIBUNRUI_CD IN (" + daiBunruiIn + ") ");
            // Only here are NULL years dropped; otherwise COALESCE keeps them as 9999.
            if (isNendoAriData) {
                sql.Append("AND   H.KENCHIKU_NENDO IS NOT NULL ");
            }
            // Compares the raw KENCHIKU_NENDO, not the bucketed year. With a base of 1981, 1 keeps
            // 1982 onward, 2 keeps 1981 and earlier, and any other value adds no filter. A NULL
            // year fails both comparisons, so 1 or 2 also drops buildings with no year.
            if (selectTaishin == 1) {
                // 新耐震基準
                sql.Append("AND   H.KENCHIKU_NENDO > @TISHI_KIJYUN_NENDO ");
            } else if (selectTaishin == 2) {
                // 旧耐震基準
                sql.Append("AND   H.KENCHIKU_NENDO <= @TISHI_KIJYUN_NENDO ");
            }
            if (isUchiwake) {
                // Lists buildings by category, then year, then H.NO within each.
                sql.Append("ORDER BY H.DAIBUNRUI_CD, " + nendo + ", H.NO");
            } else {
                // Copies the WHERE text just built. It refers to alias H, which is why the
                // subquery below also aliases T201_KOKYO_HAAKU as H.
                string where = sql.ToString(whereStart, sql.Length - whereStart);
                // J.JINKO is grouped because it is selected without aggregation.
                sql.Append("GROUP BY " + nendo + ", J.JINKO ");
                // 建物のない年度（グラフの年度の範囲）の人口
                sql.Append("UNION ALL SELECT J.NENDO" + string.Concat(Enumerable.Repeat(", NULL", daiBunruiCDs.Count + 1)) + ", J.JINKO ");
                sql.Append("FROM T301_JINKO J ");
                sql.Append("WHERE J.JIGYOSYA_ID = @JIGYOSYA_ID AND J.KANRI_SYUBETSU_CD = @KANRI_SYUBETSU_CD AND J.CHOSA_NENDO = @CHOSA_NENDO ");
                // Population-only years run from KISO_NENDO to the year before the survey year,
                // e.g. survey year 2020 gives 1949 to 2019.
                sql.Append("AND   J.NENDO >= @KISO_NENDO AND J.NENDO < @CHOSA_NENDO ");
                // Excludes years already produced by the first half under the same filters. The
                // subquery returns no NULLs because the year is either coalesced or filtered by IS
                // NOT NULL, so NOT IN acts as plain exclusion.
                sql.Append("AND   J.NENDO NOT IN (SELECT " + nendo + " FROM T201_KOKYO_HAAKU H " + where + ") ");
                // This ORDER BY sorts the whole union, using the alias from the first half.
                sql.Append("ORDER BY KENCHIKU_NENDO");
            }
            #endregion SQL

            this.Clear();
            return _entity.Select(_G203_KokyoChikunenbetsu, sql.ToString(), parameters);
        }

        /// <summary>
        /// 対象の大分類の建物面積の合計を取得する。該当なしのときは0を返す。
        /// </summary>
        /// <param name="daiBunruiDS">対象とする大分類（DATA_CD）</param>
        /// <param name="tishiKijyunNendo">追加の条件（" AND ～ " の形の SQL。@CHOSA_NENDO を使える）</param>
        public decimal GetSumMenseki(string jigyosyaID, string kanriSyubetsuCD, decimal chosaNendo, M91_HANYO daiBunruiDS, string tishiKijyunNendo) {
            CheckEntity();

            #region パラメータ
            List<DbParameter> parameters = new List<DbParameter>();
            // 事業者ID
            parameters.Add(CreateParameter("@JIGYOSYA_ID", jigyosyaID));
            // 管理種別コード
            parameters.Add(CreateParameter("@KANRI_SYUBETSU_CD", kanriSyubetsuCD));
            // 調査年度
            parameters.Add(CreateParameter("@CHOSA_NENDO", chosaNendo));
            // 大分類コード（@DAIBUNRUI_CD0, @DAIBUNRUI_CD1, …）
            string daiBunruiIn = AddDaiBunruiParameters(parameters, GetDaiBunruiCDs(daiBunruiDS));
            #endregion パラメータ

            #region SQL
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT SUM(TATEMONO_MENSEKI) ");
            sql.Append("FROM T201_KOKYO_HAAKU ");
            sql.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            sql.Append("AND   KANRI_SYUBETSU_CD = @KANRI_SYUBETSU_CD ");
            sql.Append("AND   CHOSA_NENDO = @CHOSA_NENDO ");
            // The caller's tishiKijyunNendo text is appended after this line verbatim, without
            // parameters of its own. Any placeholder it uses must be one already added, such as
            // @CHOSA_NENDO.
            sql.Append("AND   DAIBUNRUI_CD IN (" + daiBunruiIn + ") ");
            // 呼び出し元の条件（そのまま付ける）
            sql.Append(tishiKijyunNendo);
            #endregion SQL

            // SUM over no matching rows returns NULL, which arrives as DBNull; both it and null
            // map to 0.
            object sum = _entity.ExecuteScalar(sql.ToString(), parameters);
            return (sum == null || sum == DBNull.Value) ? 0 : Convert.ToDecimal(sum);
        }

        /// <summary>大分類の DATA_CD の一覧を取得する（削除行は除く）。</summary>
        private static List<string> GetDaiBunruiCDs(M91_HANYO daiBunruiDS) {
            List<string> daiBunruiCDs = new List<string>();
            // A null set yields an empty list, which AddDaiBunruiParameters turns into IN (NULL).
            if (daiBunruiDS != null) {
                foreach (M91_HANYO.M91_HANYORow row in daiBunruiDS._M91_HANYO) {
                    // Deleted rows are skipped because reading a column of a deleted row throws
                    // DeletedRowInaccessibleException.
                    if (row.RowState != DataRowState.Deleted) {
                        daiBunruiCDs.Add(row.DATA_CD);
                    }
                }
            }
            return daiBunruiCDs;
        }

        /// <summary>
        /// 大分類コードを一件ずつパラメータ（@DAIBUNRUI_CD0, @DAIBUNRUI_CD1, …）に追加し、IN ( ) に書く一覧を返す。
        /// 大分類がないときは "NULL"（該当なし）を返す。
        /// </summary>
        private string AddDaiBunruiParameters(List<DbParameter> parameters, List<string> daiBunruiCDs) {
            List<string> names = new List<string>();
            foreach (string daiBunruiCD in daiBunruiCDs) {
                // The index is names.Count, so numbering starts at 0 and follows list order: codes
                // 01 and 02 become @DAIBUNRUI_CD0 and @DAIBUNRUI_CD1.
                string name = "@DAIBUNRUI_CD" + names.Count;
                // 大分類コード
                parameters.Add(CreateParameter(name, daiBunruiCD));
                names.Add(name);
            }
            // Yields text such as "@DAIBUNRUI_CD0, @DAIBUNRUI_CD1". For no codes, "NULL" keeps the
            // IN list valid SQL while matching nothing.
            return names.Count == 0 ? "NULL" : string.Join(", ", names.ToArray());
        }
    }
}
