/*
 * Builds the yearly tables behind three pipe-renewal cost forecast graphs, one per public method,
 * each starting at the survey year and running for the configured forecast span. Each public
 * method loads unit prices and actual-amount tables, passes a new empty table to SetKeihiData
 * along with three past totals by ref, then appends one row per forecast year with cost columns
 * from the private pricing helpers. Each row is then totalled into GOKEI and given stacked period
 * averages. The instance field kokyoShisetsu_chikunendobetsuDS is replaced twice, each time just
 * before a GetKokyoSuikeiGraphData call, so those steps must stay in that order. Results come back
 * as a copied DataSet whose zero VALUE_ cells are nulled, while the three ref parameters carry an
 * overall total, the summed forecast costs and their yearly mean.
 */
using System;
using System.Linq;
using Torlafen.Framework2010.Utility;
using Kokyosuikei.Entity;
using System.Data.OleDb;
using log4net;
using log4net.Config;
using System.Reflection;
using Torlafen.Framework2010.WcfBase;
using System.Data;
using Kokyosuikei.Entity.Master;
using Kokyosuikei.Entity.Graph;
using Kokyosuikei.Entity.Table;
using Kokyosuikei.Entity.Work;

namespace Kokyosuikei.Wcf
{
    public partial class Process : WcfBase
    {
        #region 1.上水道（独立採算型）（上水道）

        #region 1.1.G－1９（管路更新・統合・費用月）[更新支出の実績と２０年間の費用の推計（管路更新順序：投資効果＜＞）]

        #region 総数計算

        /// <summary>
        /// 総数データ取得処理
        /// </summary>
        /// <param name="chosaNendo">調査年度</param>
        /// <returns>総数データ</returns>
        /// <remarks></remarks>
        public DataSet GetGesuiSuikei3GraphData(decimal chosaNendo, ref decimal gesuiSogaku, ref decimal sogaku40, ref decimal seibiPerYear, bool isUchiwake)
        {
            // Any exception is logged under this method's name and rethrown with a bare throw,
            // which keeps the original stack trace, so callers still see the failure after
            // logging.
            try
            {
                const string KYOKYU_SHISETSU_KBN = "301";    // 1:管路施設

                // The three ref outputs are reset first, so values passed in by the caller never
                // leak into the results; gesuiSogaku then grows inside the year loop and through
                // the final add after it.
                gesuiSogaku = 0;
                sogaku40 = 0;
                seibiPerYear = 0;

                // 汎用単価（下水道）の取得
                decimal hanyoTishiKeihiNen = GetHanyo_TishiKeihiNensu();
                decimal hanyoSyoraiSuikeiNen = GetHanyo_SyoraiSuikeiNen();
                // GetDaikiboKoshinNensu and GetTatekaeKoshinNensu are called here without keeping
                // any result.
                GetDaikiboKoshinNensu();
                GetTatekaeKoshinNensu();
                decimal hanyoGesuiTaiyoNen = GetHanyo_Gesui_TaiyoNensu();
                // gesuidoKansyuKoshinNensu is the year offset at which the rolling pass below
                // starts adding earlier rows' amounts onto later years.
                decimal gesuidoKansyuKoshinNensu = GetGesuidoKansyuKoshinNensu();
                var heikinTankaGesuiKansyuDS = GetHeikinTankaGesuiKansyuData(chosaNendo);

                // 実数ファイルの取得（管渠）
                var gesuiTankaHaakuDS = new T803_Gesui_KansyuNendoHaaku(GetEntity(connectionString, DBFile));
                // The rows are filled for jigyosyaID and kanriSyubetsuID, which are class members
                // rather than parameters, so they must be set before this method is called.
                gesuiTankaHaakuDS.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                // 比較処分制のファイル取得
                var gesuiKeihiHaakuDS = new T806_Gesui_Keihi(GetEntity(connectionString, DBFile));
                gesuiKeihiHaakuDS.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                // The column layout comes from CreateGesuiSuikeiTable3, and every column name used
                // below must match it exactly, because indexing a DataRow by a name the table
                // lacks throws.
                var gesuiSuikeiTableDS = this.CreateGesuiSuikeiTable3();

                // テーブルに年次単価を設定
                decimal kizonTotal = 0;
                decimal shinkiTotal = 0;
                decimal yochiTotal = 0;
                // The new table and the three totals, all starting at 0, go to SetKeihiData;
                // nothing else in this method writes VALUE_KIZON, VALUE_SHINKI or VALUE_YOCHI, so
                // any value in those columns was placed there by that call.
                SetKeihiData(gesuiSuikeiTableDS, gesuiKeihiHaakuDS, hanyoTishiKeihiNen, ref kizonTotal, ref shinkiTotal, ref yochiTotal);

                // 年度不明分の割振り年度
                decimal warifuriNen = GetNendoFumeiWarifuriNen(chosaNendo);
                // 年度不明分の価格
                decimal fumeiGaku = GetGesuiSuikeiValue3(new decimal(9999), gesuiTankaHaakuDS, heikinTankaGesuiKansyuDS, isUchiwake);

                // 対象年度より前に計上されている大／更
                decimal taiyoNensu = 0;
                // taiyoNensu sums the looked-back cost of every year from the first stored NENDO
                // up to the year before the survey year; later it is spread evenly over the first
                // hanyoGesuiTaiyoNen forecast rows.
                if (gesuiTankaHaakuDS is not null && gesuiTankaHaakuDS._T803_Gesui_KansyuNendoHaaku.Count != 0)
                {
                    // The start year is whatever NENDO the first row holds, so the range follows
                    // the order in which Fill returned the rows; if that year is not below
                    // chosaNendo, the loop body never runs and taiyoNensu stays 0.
                    decimal taiyoSt = gesuiTankaHaakuDS._T803_Gesui_KansyuNendoHaaku[0].NENDO;
                    for (decimal taiyoIdx = taiyoSt; taiyoIdx < chosaNendo; taiyoIdx++)
                    {
                        // Each call shifts the year back by each pipe type's NENSU value, for
                        // example year 2000 with NENSU 40 reads the 1960 row, so a year with no
                        // matching earlier row adds nothing for that type.
                        taiyoNensu += GetGesuiSuikeiValue3(taiyoIdx, gesuiTankaHaakuDS, heikinTankaGesuiKansyuDS, isUchiwake);
                    }
                }


                if (isUchiwake)
                {
                    // hyojiKeta is set to 1000 only in the breakdown case; otherwise it keeps
                    // whatever value the instance already had.
                    this.hyojiKeta = 1000;
                }

                // 更新対象施設（簡水）のみの経年表を取得する
                this.kokyoShisetsu_chikunendobetsuDS = new WK_ChikunenbetsuData(base.GetEntity(connectionString, DBFile));
                // This first fill is in the field when GetKokyoSuikeiGraphData runs next, and that
                // call's result is kept as GesuidoDS.
                this.kokyoShisetsu_chikunendobetsuDS.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo,
                    false, KYOKYU_SHISETSU_KBN, daiburui_KyokyuShisetsu, "");

                // 地域のデータ
                var GesuidoDS = GetKokyoSuikeiGraphData(chosaNendo, false, 0, 0);

                // 水道施設（簡水）のみの経年表を取得する
                this.kokyoShisetsu_chikunendobetsuDS = new WK_ChikunenbetsuData(base.GetEntity(connectionString, DBFile));
                // The field is replaced by a plant-based fill before the second
                // GetKokyoSuikeiGraphData call with the same arguments, so the field's contents at
                // call time are the visible difference between GesuidoDS and plantGesuidoDS; keep
                // each fill directly before its call.
                this.kokyoShisetsu_chikunendobetsuDS.FillFromPlant(jigyosyaID, kanriSyubetsuID, chosaNendo,
                   KYOKYU_SHISETSU_KBN, daiburui_KyokyuShisetsu);

                // テーブル名を書き換える
                this.kokyoShisetsu_chikunendobetsuDS._WK_ChikunenbetsuData.TableName = "GESUI_PLANT";

                // 地域のデータ
                var plantGesuidoDS = GetKokyoSuikeiGraphData(chosaNendo, false, 0, 0);


                // 平均単価上水道管路更新で設定した更新年数で値を設定
                for (decimal i = chosaNendo; i < chosaNendo + hanyoSyoraiSuikeiNen; i++)
                {
                    // One row is added per forecast year: with chosaNendo 2024 and
                    // hanyoSyoraiSuikeiNen 40 the loop adds years 2024 through 2063. These rows
                    // come after any rows SetKeihiData added, so a row index is not the same as a
                    // year offset.
                    var newRow = gesuiSuikeiTableDS.NewRow();
                    newRow["NENDO"] = i;
                    newRow["X_NENDO"] = ToNendoForGraph(i);

                    // 該当年度が情報入力された年度か確認する
                    var value = GetGesuiSuikeiValue3(i, gesuiTankaHaakuDS, heikinTankaGesuiKansyuDS, isUchiwake);
                    // VALUE_NendoSeibi first holds only this year's own looked-back cost; the
                    // rolling pass below may add more to it later.
                    newRow["VALUE_NendoSeibi"] = value;
                    // The unknown-year amount, priced from the NENDO 9999 row, is split evenly
                    // into every forecast row: fumeiGaku 300 with warifuriNen 30 gives 10 per row,
                    // and with 40 forecast rows the column totals 400. warifuriNen must not be
                    // zero, or the decimal division throws.
                    newRow["VALUE_NendoFumei"] = fumeiGaku / warifuriNen;

                    // 過去に実施された事業（新規）、大事／更事実費用を設定する
                    if (i >= chosaNendo && i < chosaNendo + hanyoGesuiTaiyoNen)
                    {
                        // 現在の年度から、設定された大／更耐用年数で割った金額を各耐用年数
                        // 大／更は、１つの年度にしか発生しないため、簡単に入力された大事更を当年以前料計して、
                        // 標準法耐用年数（今回は更新年数としての10年後まで、同じ金額をセットする。
                        newRow["VALUE_TaiyoNensu"] = taiyoNensu / hanyoGesuiTaiyoNen;
                    }


                    //水道施設（簡水）のみの経年表のデータを設定
                    newRow["VALUE_GesuidoGaku"] = NullToNumber(newRow["VALUE_GesuidoGaku"]) + GetJyoGesuidoShisetuGaku(i, GesuidoDS, plantGesuidoDS);

                    //年度ごとのデータはすでに計上されているため累計にも送信額を追加する
                    gesuiSogaku = gesuiSogaku + GetJyoGesuidoSoShisetuGaku(i, GesuidoDS, plantGesuidoDS);

                    // VALUE_TaiyoNensu above is set only while i is below chosaNendo +
                    // hanyoGesuiTaiyoNen, because the lower bound holds for every year of this
                    // loop: with 10, the first 10 rows get taiyoNensu / 10 and the later rows
                    // leave the column unset.
                    gesuiSuikeiTableDS.Rows.Add(newRow);

                }

                // nendoIchiji is a row index, not a year, and it starts at hanyoTishiKeihiNen
                // truncated to int.
                var nendoIchiji = (int)hanyoTishiKeihiNen;
                // The rolling pass must run after the row-building loop, because it reads and adds
                // to rows that loop created; with survey year 2024, offset 10 and span 40 it
                // updates years 2034 through 2063.
                for (decimal i = (chosaNendo + gesuidoKansyuKoshinNensu); i < (chosaNendo + hanyoSyoraiSuikeiNen); i++)
                {
                    // Select matches the decimal year written out as text; a year with no row is
                    // skipped, and because the index moves only inside the if, the same source row
                    // is then used for the next year.
                    var gesuiSuikeiRow = gesuiSuikeiTableDS.Select("NENDO = " + i);
                    if (gesuiSuikeiRow.Length != 0)
                    {
                        // Both the source row's NendoSeibi and its TaiyoNensu share go onto this
                        // year's NendoSeibi, while the source's TaiyoNensu stays in place, so that
                        // amount shows up in both rows. Rows[nendoIchiji] throws once the index
                        // reaches Rows.Count, so the repeated block must fit inside the table.
                        gesuiSuikeiRow[0]["VALUE_NendoSeibi"] = NullToNumber(gesuiSuikeiRow[0]["VALUE_NendoSeibi"]) +
                                       NullToNumber(gesuiSuikeiTableDS.Rows[nendoIchiji]["VALUE_NendoSeibi"]) + NullToNumber(gesuiSuikeiTableDS.Rows[nendoIchiji]["VALUE_TaiyoNensu"]);

                        nendoIchiji++;

                        // The read index runs from hanyoTishiKeihiNen up to, but not including,
                        // hanyoTishiKeihiNen + gesuidoKansyuKoshinNensu and then wraps back. That
                        // repeats a block of gesuidoKansyuKoshinNensu rows. For example, with 5
                        // and 10 it reads rows 5 to 14, then 5 again. Those rows lie before the
                        // first raised year, so no raised row is read again.
                        if (nendoIchiji >= (int)hanyoTishiKeihiNen + (int)gesuidoKansyuKoshinNensu)
                        {
                            nendoIchiji = (int)hanyoTishiKeihiNen;
                        }
                    }
                }

                // 百万に変更するために、１０万で割る
                var chusyoAve = kizonTotal / hanyoTishiKeihiNen / 100000m;
                // Each past total becomes a yearly mean in millions: kizonTotal 30,000,000 over
                // hanyoTishiKeihiNen 5 gives 6,000,000, and dividing by 100,000 gives 60. A zero
                // year count makes these divisions throw.
                var shohyoAve = shinkiTotal / hanyoTishiKeihiNen / 100000m;
                var yochiAve = yochiTotal / hanyoTishiKeihiNen / 100000m;

                //　グラフ用にデータ作成要素を追加し平均単価を作成
                foreach (DataRow rows in gesuiSuikeiTableDS.Rows)
                {
                    // GOKEI adds all seven cost columns, including the three filled through
                    // SetKeihiData, while sogaku40 on the next step sums only the four forecast
                    // columns and leaves the kizon, shinki and yochi values out.
                    rows["GOKEI"] = NullToNumber(rows["VALUE_NendoSeibi"]) + NullToNumber(rows["VALUE_NendoFumei"]) + NullToNumber(rows["VALUE_TaiyoNensu"]) +
                                    NullToNumber(rows["VALUE_GesuidoGaku"]) + NullToNumber(rows["VALUE_KIZON"]) + NullToNumber(rows["VALUE_SHINKI"]) + NullToNumber(rows["VALUE_YOCHI"]);

                    //換算標本数値取得用
                    sogaku40 = sogaku40 + (NullToNumber(rows["VALUE_NendoSeibi"]) + NullToNumber(rows["VALUE_NendoFumei"]) + NullToNumber(rows["VALUE_TaiyoNensu"]) + NullToNumber(rows["VALUE_GesuidoGaku"]));


                    // 標準法法定耐用年数の期間平均値を作成
                    rows["VALUE_AVERAGE_KIZON"] = chusyoAve;
                    // The average columns are stacked, each adding the next mean onto the previous
                    // one, so means of 60, 20 and 5 give 60, 80 and 85, and every row carries
                    // these same values.
                    rows["VALUE_AVERAGE_KIZON_SHINKI"] = chusyoAve + shohyoAve;
                    rows["VALUE_AVERAGE_KIZON_SHINKI_YOCHI"] = chusyoAve + shohyoAve + yochiAve;
                }

                var retDs = new DataSet();
                // Merge copies the table into a fresh DataSet as Tables[0], so the zero-to-null
                // pass below changes only that copy.
                retDs.Merge(gesuiSuikeiTableDS);

                // NULLに関して、DataGridで判定されないため、nullにすることで伝わる（0はグラフ化されてしまうので）
                foreach (DataColumn setColumn in retDs.Tables[0].Columns)
                {
                    // Only columns whose names contain VALUE_ are touched, which includes the
                    // three average columns; NENDO, X_NENDO and GOKEI keep their values, zeros
                    // included.
                    if (setColumn.ColumnName.IndexOf("VALUE_") >= 0)
                    {
                        foreach (DataRow setRow in retDs.Tables[0].Rows)
                        {
                            if (NullToNumber(setRow[setColumn.ColumnName]) == 0)
                            {
                                // sogaku40 was summed before this pass, so turning zeros into
                                // DBNull here has no effect on the ref outputs.
                                setRow[setColumn.ColumnName] = DBNull.Value;
                            }
                        }
                    }
                }

                // seibiPerYear is the mean over the forecast span: sogaku40 of 800 over 40 years
                // gives 20. The span must not be zero.
                seibiPerYear = sogaku40 / hanyoSyoraiSuikeiNen;

                // gesuiSogaku ends as the yearly facility totals plus the price of every stored
                // actual row with no year shift, including the NENDO 9999 row if one exists.
                gesuiSogaku = gesuiSogaku + GetGesuiSuikeiAllValue3(gesuiTankaHaakuDS, heikinTankaGesuiKansyuDS, isUchiwake);


                return retDs;
            }
            catch (Exception e)
            {
                this.LogOutput(MethodInfo.GetCurrentMethod().Name, e);
                throw;
            }
        }

        /// <summary>
        /// 推計用テーブルを作成
        /// </summary>
        /// <returns>推計用テーブル</returns>
        /// <remarks></remarks>
        private DataTable CreateGesuiSuikeiTable3()
        {
            // Every value column is decimal and starts unset on each new row; X_NENDO is the only
            // string column.
            var ret = new DataTable();
            ret.Columns.Add("NENDO", System.Type.GetType("System.Decimal"));
            ret.Columns.Add("X_NENDO", System.Type.GetType("System.String"));
            ret.Columns.Add("VALUE_KIZON", System.Type.GetType("System.Decimal"));
            ret.Columns.Add("VALUE_SHINKI", System.Type.GetType("System.Decimal"));
            ret.Columns.Add("VALUE_YOCHI", System.Type.GetType("System.Decimal"));
            ret.Columns.Add("VALUE_NendoSeibi", System.Type.GetType("System.Decimal"));
            ret.Columns.Add("VALUE_NendoFumei", System.Type.GetType("System.Decimal"));
            ret.Columns.Add("VALUE_TaiyoNensu", System.Type.GetType("System.Decimal"));
            ret.Columns.Add("VALUE_GesuidoGaku", System.Type.GetType("System.Decimal"));
            ret.Columns.Add("VALUE_AVERAGE_KIZON", System.Type.GetType("System.Decimal"));
            ret.Columns.Add("VALUE_AVERAGE_KIZON_SHINKI", System.Type.GetType("System.Decimal"));
            ret.Columns.Add("VALUE_AVERAGE_KIZON_SHINKI_YOCHI", System.Type.GetType("System.Decimal"));
            ret.Columns.Add("GOKEI", System.Type.GetType("System.Decimal"));
            return ret;
        }

        /// <summary>
        /// 当該年度に対する給水原価を取得(構造体版)
        /// </summary>
        /// <param name="nendo">当該年度</param>
        /// <param name="gesuiTankaHaakuDS">管路更新の集計結果</param>
        /// <param name="heikinTankaDS">汎用単価地上水道管路テーブル</param>
        /// <returns>当該年度に対する給水原価</returns>
        /// <remarks></remarks>
        private decimal GetGesuiSuikeiValue3(decimal nendo, T803_Gesui_KansyuNendoHaaku gesuiTankaHaakuDS, M06_HEIKIN_TANKA_GESUI_KANSYU heikinTankaDS, bool isUchiwake)
        {
            // エンティティのnullチェック
            if (gesuiTankaHaakuDS is null || gesuiTankaHaakuDS.Tables[0].Rows.Count == 0)
            {
                // An absent or empty actual table, or an absent or empty price table, gives 0, so
                // a caller's running sum is left unchanged for that year.
                return 0;
            }
            if (heikinTankaDS is null || heikinTankaDS._M06_HEIKIN_TANKA_GESUI_KANSYU.Count == 0)
            {
                return 0;
            }

            decimal kansyuValue = 0;
            // The loop walks every column of the table but prices only the five pipe-type columns
            // named below; NENDO and any other column are skipped.
            for (int colVal = 0; colVal < gesuiTankaHaakuDS._T803_Gesui_KansyuNendoHaaku.Columns.Count; colVal++)
            {
                string setColName = gesuiTankaHaakuDS._T803_Gesui_KansyuNendoHaaku.Columns[colVal].ColumnName;

                // 分類の条件式は作成しない（集計して算出したため）
                if (setColName != "CONCRETE" && setColName != "TOKAN" &&
                    setColName != "ENBI" && setColName != "KOSEI" && setColName != "SONOTA")
                {
                    continue;
                }

                // 設定された積算根拠は、法定耐用年数の中での積算なので、
                // 全体一律の更新求める場合には、年度から法定耐用年数を引いた年度の実績に対し、積算根拠を掛ける

                //例２０１３年度で耐用年数平均が２２の場合２０１３ー２２＝１９９１年度　の１９９１年度の積算根拠
                decimal year_diff = nendo - NullToNumber(heikinTankaDS._M06_HEIKIN_TANKA_GESUI_KANSYU[0]["NENSU_" + setColName]);

                //当該年度に対し、一律の値段を設定するために対象年度の実績を取得しない
                if (nendo == 9999)
                {
                    // For 9999, the lookup reads the unknown-year row itself rather than 9999
                    // minus a life span, so that row is priced without any shift.
                    year_diff = nendo;
                }

                // 該当年度の実績を取得します。
                var gesuiKHaakuDRs = (T803_Gesui_KansyuNendoHaaku.T803_Gesui_KansyuNendoHaakuRow[])gesuiTankaHaakuDS.Tables[0].Select(string.Format("NENDO = {0}", year_diff));

                // 管種ごとに年数が違うので、その管種の参照年度が無いときはその管種だけ計上しない
                if (gesuiKHaakuDRs.Length == 0)
                {
                    continue;
                }

                // nullチェック
                kansyuValue += NullToNumber(gesuiKHaakuDRs[0][setColName]) * NullToNumber(heikinTankaDS._M06_HEIKIN_TANKA_GESUI_KANSYU[0][setColName]);
            }

            // 内訳の場合は（千円）
            if (!isUchiwake)
            {
                // 百万円単位に修正するために、除算する
                kansyuValue = kansyuValue / 100000m;
            }

            // Only the first matching row is priced, as its count times the unit price from the
            // first price row: 120 × 500,000 = 60,000,000, which becomes 600 after the division by
            // 100,000 outside the breakdown case.
            return kansyuValue;
        }

        /// <summary>
        /// 当該年度に対する給水原価を取得(構造体版)
        /// </summary>
        /// <param name="gesuiTankaHaakuRow">管路更新の集計結果の行</param>
        /// <param name="heikinTankaDS">汎用単価簡易水道管路テーブル</param>
        /// <returns>当該年度に対する給水原価</returns>
        /// <remarks></remarks>
        private decimal GetGesuiSuikeiValue3(T803_Gesui_KansyuNendoHaaku.T803_Gesui_KansyuNendoHaakuRow gesuiTankaHaakuRow, M06_HEIKIN_TANKA_GESUI_KANSYU heikinTankaDS, bool isUchiwake)
        {

            // This overload prices one given row with no year shift and the same five-column
            // filter; the row itself is not null-checked, so the caller must pass an existing row.
            if (heikinTankaDS is null || heikinTankaDS._M06_HEIKIN_TANKA_GESUI_KANSYU.Count == 0)
            {
                return 0;
            }

            decimal kansyuValue = 0;

            // The columns come from the row's own table, so any pipe-type column that table lacks
            // is simply not priced.
            for (int colVal = 0; colVal < gesuiTankaHaakuRow.Table.Columns.Count; colVal++)
            {
                string setColName = gesuiTankaHaakuRow.Table.Columns[colVal].ColumnName;

                // 分類の条件式は作成しない（集計して算出したため）
                if (setColName != "CONCRETE" && setColName != "TOKAN" &&
                    setColName != "ENBI" && setColName != "KOSEI" && setColName != "SONOTA")
                {
                    continue;
                }
                // nullチェック
                kansyuValue += NullToNumber(gesuiTankaHaakuRow[setColName]) * NullToNumber(heikinTankaDS._M06_HEIKIN_TANKA_GESUI_KANSYU[0][setColName]);
            }

            // 百万円単位にするには10万で割る
            if (!isUchiwake)
            {
                kansyuValue = kansyuValue / 100000m;
            }

            return kansyuValue;
        }

        /// <summary>
        /// 当該年度に対する給水原価を取得(構造体版)
        /// </summary>
        /// <param name="gesuiTankaHaakuDS">管路更新の集計結果</param>
        /// <param name="heikinTankaDS">汎用単価簡易水道管路テーブル</param>
        /// <returns>当該年度に対する給水原価</returns>
        /// <remarks></remarks>
        private decimal GetGesuiSuikeiAllValue3(T803_Gesui_KansyuNendoHaaku gesuiTankaHaakuDS, M06_HEIKIN_TANKA_GESUI_KANSYU heikinTankaDS, bool isUchiwake)
        {
            // エンティティのnullチェック
            if (gesuiTankaHaakuDS is null || gesuiTankaHaakuDS.Tables[0].Rows.Count == 0)
            {
                // The price table is not checked here; the per-row overload returns 0 for each row
                // when that table is absent or empty.
                return 0;
            }

            decimal kansyuValue = 0;

            // Every stored row is priced, whatever its NENDO, so the 9999 row and any rows at or
            // after the survey year are counted too.
            foreach (T803_Gesui_KansyuNendoHaaku.T803_Gesui_KansyuNendoHaakuRow gesuiThRows in gesuiTankaHaakuDS._T803_Gesui_KansyuNendoHaaku.Rows)
            {

                kansyuValue += GetGesuiSuikeiValue3(gesuiThRows, heikinTankaDS, isUchiwake);

            }
            return kansyuValue;
        }

        #endregion

        #endregion 1.1.G－1９（管路更新・統合・費用月）[更新支出の実績と２０年間の費用の推計（管路更新順序：投資効果＜＞）]

        #region 1.2.G－２0（管路更新・統合・費用月）[更新支出の実績と２０年間の費用の推計（管路更新順序：布設年度＜＞）]

        #region 総数計算

        /// <summary>
        /// 総数データ取得処理
        /// </summary>
        /// <param name="chosaNendo">調査年度</param>
        /// <returns>総数データ</returns>
        /// <remarks></remarks>
        public DataSet GetGesuiSuikei4GraphData(decimal chosaNendo, ref decimal gesuiSogaku, ref decimal sogaku40, ref decimal seibiPerYear, bool isUchiwake)
        {
            // This follows the same flow as the G-19 method, but the pipe cost is one flat yearly
            // amount from GetGesuiSuikeiValue4, written into every forecast row, with no
            // unknown-year, life-span or rolling columns.
            try
            {
                const string KYOKYU_SHISETSU_KBN = "301";    // 1:管路施設

                // The reset matters here because GetGesuiSuikeiValue4 overwrites gesuiSogaku by
                // ref, and the year loop then adds the yearly facility totals onto it.
                gesuiSogaku = 0;
                sogaku40 = 0;
                seibiPerYear = 0;
                // 汎用単価（下水道）の取得
                decimal hanyoTishiKeihiNen = GetHanyo_TishiKeihiNensu();
                decimal hanyoSyoraiSuikeiNen = GetHanyo_SyoraiSuikeiNen();
                GetDaikiboKoshinNensu();
                GetTatekaeKoshinNensu();
                var heikinTankaGesuiKankeiDS = GetHeikinTankaGesuiKankeiData(chosaNendo);

                // 実数ファイルの取得（管渠）
                var gesuiTankaHaakuDS = new T804_Gesui_KankeiHaaku(GetEntity(connectionString, DBFile));
                // T804 holds amounts per pipe diameter; only its first row is priced later.
                gesuiTankaHaakuDS.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                // 比較処分制のファイル取得
                var gesuiKeihiHaakuDS = new T806_Gesui_Keihi(GetEntity(connectionString, DBFile));
                gesuiKeihiHaakuDS.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                var gesuiSuikeiTableDS = this.CreateGesuiSuikeiTable4();

                // テーブルに年次単価を設定
                decimal kizonTotal = 0;
                decimal shinkiTotal = 0;
                decimal yochiTotal = 0;
                // As in the G-19 method, VALUE_KIZON, VALUE_SHINKI and VALUE_YOCHI get values only
                // through this call.
                SetKeihiData(gesuiSuikeiTableDS, gesuiKeihiHaakuDS, hanyoTishiKeihiNen, ref kizonTotal, ref shinkiTotal, ref yochiTotal);

                // 簡易更新費用の計算を行います。 
                var gesuikanShoukeiGaku = GetGesuiSuikeiValue4(gesuiTankaHaakuDS, heikinTankaGesuiKankeiDS, ref gesuiSogaku, isUchiwake);


                // gesuikanShoukeiGaku must be computed before the row loop, which copies it
                // unchanged into every row.
                if (isUchiwake)
                {
                    this.hyojiKeta = 1000;
                }

                // 更新対象施設（簡水）のみの経年表を取得する
                this.kokyoShisetsu_chikunendobetsuDS = new WK_ChikunenbetsuData(base.GetEntity(connectionString, DBFile));
                // As in the G-19 method, each fill must stay directly before its own
                // GetKokyoSuikeiGraphData call.
                this.kokyoShisetsu_chikunendobetsuDS.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo,
                    false, KYOKYU_SHISETSU_KBN, daiburui_KyokyuShisetsu, "");

                // 地域のデータ
                var GesuidoDS = GetKokyoSuikeiGraphData(chosaNendo, false, 0, 0);

                // 水道施設（簡水）のみの経年表を取得する
                this.kokyoShisetsu_chikunendobetsuDS = new WK_ChikunenbetsuData(base.GetEntity(connectionString, DBFile));
                this.kokyoShisetsu_chikunendobetsuDS.FillFromPlant(jigyosyaID, kanriSyubetsuID, chosaNendo,
                   KYOKYU_SHISETSU_KBN, daiburui_KyokyuShisetsu);

                // テーブル名を書き換える
                this.kokyoShisetsu_chikunendobetsuDS._WK_ChikunenbetsuData.TableName = "GESUI_PLANT";

                // 地域のデータ
                var plantGesuidoDS = GetKokyoSuikeiGraphData(chosaNendo, false, 0, 0);

                // 平均単価上水道管路更新で設定した更新年数で値を設定
                for (decimal i = chosaNendo; i < chosaNendo + hanyoSyoraiSuikeiNen; i++)
                {
                    // Every forecast row gets the same VALUE_HeikinSeibiGaku: a yearly amount of 1
                    // puts 1 into all 40 rows of a 40-year span.
                    var newRow = gesuiSuikeiTableDS.NewRow();
                    newRow["NENDO"] = i;
                    newRow["X_NENDO"] = ToNendoForGraph(i);

                    // 該当年度に対する当該年度の給水原価の値を設定
                    newRow["VALUE_HeikinSeibiGaku"] = gesuikanShoukeiGaku;

                    //水道施設（簡水）のみの経年表のデータを設定
                    newRow["VALUE_GesuidoGaku"] = NullToNumber(newRow["VALUE_GesuidoGaku"]) + GetJyoGesuidoShisetuGaku(i, GesuidoDS, plantGesuidoDS);

                    //年度ごとのデータはすでに計上されているため累計にも送信額を追加する
                    gesuiSogaku = gesuiSogaku + GetJyoGesuidoSoShisetuGaku(i, GesuidoDS, plantGesuidoDS);
                    // Each year's total facility amount is added onto the total already written by
                    // GetGesuiSuikeiValue4.
                    gesuiSuikeiTableDS.Rows.Add(newRow);
                }

                //過去から現在までの経過年数単価を調査年度以降の設定年度を一定額計上する
                decimal chusyoAve = kizonTotal / hanyoTishiKeihiNen / 100000m;
                // These are the same yearly means in millions as in the G-19 method, and they
                // throw if hanyoTishiKeihiNen is zero.
                decimal shohyoAve = shinkiTotal / hanyoTishiKeihiNen / 100000m;
                decimal yochiAve = yochiTotal / hanyoTishiKeihiNen / 100000m;

                //　グラフ用にデータ作成要素を追加し平均単価を作成
                foreach (DataRow rows in gesuiSuikeiTableDS.Rows)
                {
                    // GOKEI sums five columns here, but sogaku40 takes only HeikinSeibiGaku and
                    // GesuidoGaku: a flat 1 per year with no facility amounts over 40 years gives
                    // 40, and seibiPerYear then becomes 1.
                    decimal ichiji1 = NullToNumber(rows["VALUE_HeikinSeibiGaku"]) + NullToNumber(rows["VALUE_GesuidoGaku"]) + NullToNumber(rows["VALUE_KIZON"])
                                      + NullToNumber(rows["VALUE_SHINKI"]) + NullToNumber(rows["VALUE_YOCHI"]);

                    rows["GOKEI"] = ichiji1;

                    //換算標本数値取得用
                    sogaku40 = sogaku40 + (NullToNumber(rows["VALUE_HeikinSeibiGaku"]) + NullToNumber(rows["VALUE_GesuidoGaku"]));

                    // 標準法法定耐用年数の期間平均値を作成
                    rows["VALUE_AVERAGE_KIZON"] = chusyoAve;
                    // These are stacked averages, each including the previous mean.
                    rows["VALUE_AVERAGE_KIZON_SHINKI"] = chusyoAve + shohyoAve;
                    rows["VALUE_AVERAGE_KIZON_SHINKI_YOCHI"] = chusyoAve + shohyoAve + yochiAve;
                }

                var retDs = new DataSet();
                // Merge copies the table, so the nulling below leaves gesuiSuikeiTableDS as it
                // was.
                retDs.Merge(gesuiSuikeiTableDS);

                // NULLに関して、DataGridで判定されないため、nullにすることで伝わる（0はグラフ化されてしまうので）
                foreach (DataColumn setColumn in retDs.Tables[0].Columns)
                {
                    if (setColumn.ColumnName.IndexOf("VALUE_") >= 0)
                    {
                        foreach (DataRow setRow in retDs.Tables[0].Rows)
                        {
                            if (NullToNumber(setRow[setColumn.ColumnName]) == 0)
                            {
                                // When gesuikanShoukeiGaku is 0, for example after an early return
                                // in GetGesuiSuikeiValue4, the whole HeikinSeibiGaku column
                                // becomes null.
                                setRow[setColumn.ColumnName] = DBNull.Value;
                            }
                        }
                    }
                }
                // This uses sums taken before the nulling, so the ref outputs do not depend on it.
                seibiPerYear = sogaku40 / hanyoSyoraiSuikeiNen;

                return retDs;
            }
            catch (Exception e)
            {
                this.LogOutput(MethodInfo.GetCurrentMethod().Name, e);
                throw;
            }
        }

        /// <summary>
        /// 推計用テーブルを作成
        /// </summary>
        /// <returns>推計用テーブル</returns>
        /// <remarks></remarks>
        private DataTable CreateGesuiSuikeiTable4()
        {
            var ret = new DataTable();
            ret.Columns.Add("NENDO", System.Type.GetType("System.Decimal"));
            ret.Columns.Add("X_NENDO", System.Type.GetType("System.String"));
            ret.Columns.Add("VALUE_KIZON", System.Type.GetType("System.Decimal"));
            ret.Columns.Add("VALUE_SHINKI", System.Type.GetType("System.Decimal"));
            ret.Columns.Add("VALUE_YOCHI", System.Type.GetType("System.Decimal"));
            ret.Columns.Add("VALUE_HeikinSeibiGaku", System.Type.GetType("System.Decimal"));
            ret.Columns.Add("VALUE_GesuidoGaku", System.Type.GetType("System.Decimal"));
            ret.Columns.Add("VALUE_AVERAGE_KIZON", System.Type.GetType("System.Decimal"));
            ret.Columns.Add("VALUE_AVERAGE_KIZON_SHINKI", System.Type.GetType("System.Decimal"));
            ret.Columns.Add("VALUE_AVERAGE_KIZON_SHINKI_YOCHI", System.Type.GetType("System.Decimal"));
            ret.Columns.Add("GOKEI", System.Type.GetType("System.Decimal"));
            return ret;
        }

        /// <summary>
        /// 当該年度に対する給水原価を取得(構造体版)
        /// </summary>
        /// <param name="gesuiKankeiHaakuDS">管路更新の集計結果</param>
        /// <param name="heikinTankaDS">汎用単価地上水道管路テーブル</param>
        /// <returns>当該年度に対する給水原価</returns>
        /// <remarks></remarks>
        private decimal GetGesuiSuikeiValue4(T804_Gesui_KankeiHaaku gesuiKankeiHaakuDS, M07_HEIKIN_TANKA_GESUI_KANKEI heikinTankaDS, ref decimal gesuiSogaku, bool isUchiwake)
        {
            // エンティティのnullチェック
            if (gesuiKankeiHaakuDS is null || gesuiKankeiHaakuDS.Tables[0].Rows.Count == 0)
            {
                // Any of the three early returns happens before gesuiSogaku is written, so the
                // caller's reset value of 0 stays in place.
                return 0;
            }

            // This method has no chosaNendo parameter, so the name resolves to the class member of
            // that name; the price row fetched with 403 supplies NENSU for the final division.
            var heikinTankaData = GetHeikinTankaData(chosaNendo, "403");
            if (heikinTankaData is null || heikinTankaData._M04_HEIKIN_TANKA.Count == 0)
            {
                return 0;
            }

            // エンティティのnullチェック
            if (heikinTankaDS is null || heikinTankaDS._M07_HEIKIN_TANKA_GESUI_KANKEI.Count == 0)
            {
                return 0;
            }

            // Only the first T804 row is priced, and any later rows are ignored.
            var gesuiKankeiHaaku = gesuiKankeiHaakuDS._T804_Gesui_KankeiHaaku[0];

            decimal ret = 0;
            for (int i = 0; i < gesuiKankeiHaakuDS._T804_Gesui_KankeiHaaku.Columns.Count; i++)
            {
                // Every column whose name contains KAKEI_ is priced against the column of the same
                // name in the first M07 row, so the two tables must share those column names.
                string colName = gesuiKankeiHaakuDS._T804_Gesui_KankeiHaaku.Columns[i].ColumnName;

                // 該当カラムが口径別の場合、給水原価を設定
                if (colName.IndexOf("KAKEI_") > -1)
                {

                    // 耐用年数に対するNullの為、エラー対応
                    ret += NullToNumber(gesuiKankeiHaaku[colName]) * NullToNumber(heikinTankaDS._M07_HEIKIN_TANKA_GESUI_KANKEI[0][colName]);
                }
            }

            // 百万円単位の処理
            if (!isUchiwake)
            {
                // For example, a sum of 5,000,000 becomes 5,000 after the division by 1000, then 50.
                ret = ret / 1000m;                       //千円単位に直す為、１０００でわる
                ret = ret / 100m;               //２０年経過後の累計を百で割る割る

            }
            // 内訳表示の場合は単位換算しない額を総額とする（管種別の GetGesuiSuikeiValue2 と同じ）
            gesuiSogaku = ret;

            // With NENSU 50, a total of 50 gives 1 per year. NENSU must not be zero, or decimal
            // division throws.
            ret = gesuiSogaku / NullToNumber(heikinTankaData._M04_HEIKIN_TANKA[0]["NENSU"]);  //年あたりの純粋な費用　１００で割る

            return ret;
        }

        #endregion

        #endregion 1.2.G－２0（管路更新・統合・費用月）[更新支出の実績と２０年間の費用の推計（管路更新順序：布設年度＜＞）]

        #region 3.G－２１（管路更新・統合・費用月）[更新支出の実績と２０年間の費用の推計（管路更新順序：投資効果＜管路年数で配分＞）]

        #region 総数計算

        /// <summary>
        /// 総数データ取得処理
        /// </summary>
        /// <param name="chosaNendo">調査年度</param>
        /// <returns>総数データ</returns>
        /// <remarks></remarks>
        public DataSet GetGesuiSuikei5GraphData(decimal chosaNendo, ref decimal gesuiSogaku, ref decimal sogaku40, ref decimal seibiPerYear, bool isUchiwake)
        {
            // This follows the same flow as the G-19 method, but reads the per-diameter yearly
            // table T805 and prices it with GetGesuiSuikeiValue5; its rolling pass starts at
            // gesuidoKankeiKoshinNensu.
            try
            {
                const string KYOKYU_SHISETSU_KBN = "301";    // 1:管路施設

                gesuiSogaku = 0;
                sogaku40 = 0;
                seibiPerYear = 0;
                // 汎用単価（下水道）の取得
                decimal hanyoTishiKeihiNen = GetHanyo_TishiKeihiNensu();
                decimal hanyoSyoraiSuikeiNen = GetHanyo_SyoraiSuikeiNen();
                GetDaikiboKoshinNensu();
                GetTatekaeKoshinNensu();
                decimal hanyoGesuiTaiyoNen = GetHanyo_Gesui_TaiyoNensu();
                // gesuidoKankeiKoshinNensu is both the fourth argument to GetGesuiSuikeiValue5 in
                // the past-year and forecast loops and the start offset of the rolling pass.
                decimal gesuidoKankeiKoshinNensu = GetGesuidoKankeiKoshinNensu();
                var heikinTankaGesuiKankeiDS = GetHeikinTankaGesuiKankeiData(chosaNendo);

                // 実数ファイルの取得（簡水水道管路）
                var gesuiKankeiHaakuDS = new T805_Gesui_KankeiNendoHaaku(GetEntity(connectionString, DBFile));
                gesuiKankeiHaakuDS.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                // 比較処分制のファイル取得
                var gesuiKeihiHaakuDS = new T806_Gesui_Keihi(GetEntity(connectionString, DBFile));
                gesuiKeihiHaakuDS.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                var gesuiSuikeiTableDS = this.CreateGesuiSuikeiTable5();

                // テーブルに年次単価を設定
                decimal kizonTotal = 0;
                decimal shinkiTotal = 0;
                decimal yochiTotal = 0;
                SetKeihiData(gesuiSuikeiTableDS, gesuiKeihiHaakuDS, hanyoTishiKeihiNen, ref kizonTotal, ref shinkiTotal, ref yochiTotal);

                // 年度不明分の割振り年度
                decimal warifuriNen = GetNendoFumeiWarifuriNen(chosaNendo);
                // 年度不明分の価格
                decimal fumeiGaku = GetGesuiSuikeiValue5(new decimal(9999), gesuiKankeiHaakuDS, heikinTankaGesuiKankeiDS, warifuriNen, isUchiwake);

                // 対象年度より前に計上されている大／更
                decimal taiyoNensu = 0;
                // The unknown-year call above passes warifuriNen as its fourth argument, while
                // this loop passes gesuidoKankeiKoshinNensu.
                if (gesuiKankeiHaakuDS is not null && gesuiKankeiHaakuDS._T805_Gesui_KankeiNendoHaaku.Count != 0)
                {
                    // The start year is the NENDO of the first stored row; if it is not below
                    // chosaNendo, taiyoNensu stays 0.
                    decimal taiyoSt = gesuiKankeiHaakuDS._T805_Gesui_KankeiNendoHaaku[0].NENDO;
                    for (decimal taiyoIdx = taiyoSt; taiyoIdx < chosaNendo; taiyoIdx++)
                    {
                        taiyoNensu += (GetGesuiSuikeiValue5(taiyoIdx, gesuiKankeiHaakuDS, heikinTankaGesuiKankeiDS, gesuidoKankeiKoshinNensu, isUchiwake));
                    }
                }

                if (isUchiwake)
                {
                    this.hyojiKeta = 1000;
                }

                // 更新対象施設（簡水）のみの経年表を取得する
                this.kokyoShisetsu_chikunendobetsuDS = new WK_ChikunenbetsuData(base.GetEntity(connectionString, DBFile));
                // As in the G-19 method, the field's contents at each GetKokyoSuikeiGraphData call
                // decide which of the two results comes back.
                this.kokyoShisetsu_chikunendobetsuDS.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo,
                    false, KYOKYU_SHISETSU_KBN, daiburui_KyokyuShisetsu, "");

                // 地域のデータ
                var GesuidoDS = GetKokyoSuikeiGraphData(chosaNendo, false, 0, 0);

                // 水道施設（簡水）のみの経年表を取得する
                this.kokyoShisetsu_chikunendobetsuDS = new WK_ChikunenbetsuData(base.GetEntity(connectionString, DBFile));
                this.kokyoShisetsu_chikunendobetsuDS.FillFromPlant(jigyosyaID, kanriSyubetsuID, chosaNendo,
                   KYOKYU_SHISETSU_KBN, daiburui_KyokyuShisetsu);

                // テーブル名を書き換える
                this.kokyoShisetsu_chikunendobetsuDS._WK_ChikunenbetsuData.TableName = "GESUI_PLANT";

                // 地域のデータ
                var plantGesuidoDS = GetKokyoSuikeiGraphData(chosaNendo, false, 0, 0);


                // 平均単価上水道管路更新で設定した更新年数で値を設定
                // 平均単価の更新年数は純粋な数値
                for (decimal i = chosaNendo; i < chosaNendo + hanyoSyoraiSuikeiNen; i++)
                {
                    // The rows run from the survey year through the forecast span and are appended
                    // after any rows SetKeihiData added.
                    var newRow = gesuiSuikeiTableDS.NewRow();
                    newRow["NENDO"] = i;
                    newRow["X_NENDO"] = ToNendoForGraph(i);

                    // 該当年度が情報入力された年度か確認する
                    var value = GetGesuiSuikeiValue5(i, gesuiKankeiHaakuDS, heikinTankaGesuiKankeiDS, gesuidoKankeiKoshinNensu, isUchiwake);
                    newRow["VALUE_NendoSeibi"] = value;
                    // This uses the same even split of the unknown-year amount as the G-19 method;
                    // warifuriNen must not be zero.
                    newRow["VALUE_NendoFumei"] = fumeiGaku / warifuriNen;

                    // 過去に実施された事業（新規）、大事／更事実費用を設定する
                    if (i >= chosaNendo && i < chosaNendo + hanyoGesuiTaiyoNen)
                    {
                        // 現在の年度から、設定された大／更耐用年数で割った金額を各耐用年数
                        // 大／更は、１つの年度にしか発生しないため、簡単に入力された大事更を当年以前料計して、
                        // 標準法耐用年数（今回は更新年数としての10年後まで、同じ金額をセットする。
                        newRow["VALUE_TaiyoNensu"] = taiyoNensu / hanyoGesuiTaiyoNen;
                    }
                    // 固定資産税は、積算しない。


                    //簡易水道施設のみの経年表のデータを設定
                    newRow["VALUE_GesuidoGaku"] = NullToNumber(newRow["VALUE_GesuidoGaku"]) + GetJyoGesuidoShisetuGaku(i, GesuidoDS, plantGesuidoDS);

                    //年度ごとのデータはすでに計上されているため累計にも送信額を追加する
                    gesuiSogaku = gesuiSogaku + GetJyoGesuidoSoShisetuGaku(i, GesuidoDS, plantGesuidoDS);

                    // VALUE_TaiyoNensu is set only for the first hanyoGesuiTaiyoNen rows, because
                    // the lower bound holds for every year in this loop.
                    gesuiSuikeiTableDS.Rows.Add(newRow);

                }

                int nendoIchiji = (int)hanyoTishiKeihiNen;
                // This works the same way as the G-19 rolling pass. The block repeats
                // gesuidoKankeiKoshinNensu rows starting at row index hanyoTishiKeihiNen.
                // Because it adds onto existing rows, it must follow the row-building loop.
                for (decimal i = (chosaNendo + gesuidoKankeiKoshinNensu); i < (chosaNendo + hanyoSyoraiSuikeiNen); i++)
                {
                    // A year with no row is skipped, and the index stays on the same source row
                    // for the next year.
                    var gesuiSuikeiRow = gesuiSuikeiTableDS.Select("NENDO = " + i);
                    if (gesuiSuikeiRow.Length != 0)
                    {
                        // 設定した金額を標準管路耐用年数値だけ、次年度以降へ積算費用値を積算していく
                        //〓ｔａｂｌｅ１に対象年度の実績額が入っているため、加える〓
                        gesuiSuikeiRow[0]["VALUE_NendoSeibi"] = NullToNumber(gesuiSuikeiRow[0]["VALUE_NendoSeibi"]) +
                                       NullToNumber(gesuiSuikeiTableDS.Rows[nendoIchiji]["VALUE_NendoSeibi"]) + NullToNumber(gesuiSuikeiTableDS.Rows[nendoIchiji]["VALUE_TaiyoNensu"]);

                        nendoIchiji++;

                        if (nendoIchiji >= (int)hanyoTishiKeihiNen + (int)gesuidoKankeiKoshinNensu)
                        {
                            nendoIchiji = (int)hanyoTishiKeihiNen;
                        }

                    }
                }

                //過去から現在までの経過年数単価を調査年度以降の設定年度を一定額計上する
                // 標準法法定耐用年数を取得するように

                // 百万に変更するために、１０万で割る
                var chusyoAve = kizonTotal / hanyoTishiKeihiNen / 100000m;
                // These are yearly means in millions, as in the G-19 method.
                var shohyoAve = shinkiTotal / hanyoTishiKeihiNen / 100000m;
                var yochiAve = yochiTotal / hanyoTishiKeihiNen / 100000m;

                //　グラフ用にデータ作成要素を追加し平均単価を作成
                foreach (DataRow rows in gesuiSuikeiTableDS.Rows)
                {
                    // GOKEI includes the SetKeihiData columns, while sogaku40 on the next step
                    // does not.
                    rows["GOKEI"] = NullToNumber(rows["VALUE_NendoSeibi"]) + NullToNumber(rows["VALUE_NendoFumei"]) + NullToNumber(rows["VALUE_TaiyoNensu"]) +
                           NullToNumber(rows["VALUE_GesuidoGaku"]) + NullToNumber(rows["VALUE_KIZON"]) + NullToNumber(rows["VALUE_SHINKI"]) + NullToNumber(rows["VALUE_YOCHI"]);

                    //換算標本数値取得用
                    sogaku40 = sogaku40 + (NullToNumber(rows["VALUE_NendoSeibi"]) + NullToNumber(rows["VALUE_NendoFumei"]) + NullToNumber(rows["VALUE_TaiyoNensu"]) + NullToNumber(rows["VALUE_GesuidoGaku"]));

                    // 標準法法定耐用年数の期間平均値を作成
                    rows["VALUE_AVERAGE_KIZON"] = chusyoAve;
                    // These are stacked averages, so each column includes the means before it.
                    rows["VALUE_AVERAGE_KIZON_SHINKI"] = chusyoAve + shohyoAve;
                    rows["VALUE_AVERAGE_KIZON_SHINKI_YOCHI"] = chusyoAve + shohyoAve + yochiAve;
                }

                // This is computed before the nulling, so the later DBNull writes do not touch
                // sogaku40 or seibiPerYear.
                seibiPerYear = sogaku40 / hanyoSyoraiSuikeiNen;

                // This step matches the last step of the G-19 method: the all-rows price is added
                // onto the yearly facility totals.
                gesuiSogaku = gesuiSogaku + GetGesuiSuikeiAllValue5(gesuiKankeiHaakuDS, heikinTankaGesuiKankeiDS, gesuidoKankeiKoshinNensu, isUchiwake);


                var retDs = new DataSet();
                // Merge copies the table, so only the copy in retDs is nulled below.
                retDs.Merge(gesuiSuikeiTableDS);

                // NULLに関して、DataGridで判定されないため、nullにすることで伝わる（0はグラフ化されてしまうので）
                foreach (DataColumn setColumn in retDs.Tables[0].Columns)
                {
                    if (setColumn.ColumnName.IndexOf("VALUE_") >= 0)
                    {
                        foreach (DataRow setRow in retDs.Tables[0].Rows)
                        {
                            if (NullToNumber(setRow[setColumn.ColumnName]) == 0)
                            {
                                // Zeros in every VALUE_ column, the averages included, become
                                // DBNull in the returned copy.
                                setRow[setColumn.ColumnName] = DBNull.Value;
                            }
                        }
                    }
                }

                return retDs;
            }
            catch (Exception e)
            {
                this.LogOutput(MethodInfo.GetCurrentMethod().Name, e);
                throw;
            }
        }


        /// <summary>
        /// 推計用テーブルを作成
        /// </summary>
        /// <returns>推計用テーブル</returns>
        /// <remarks></remarks>
        private DataTable CreateGesuiSuikeiTable5()
        {
            // The layout is the same as CreateGesuiSuikeiTable3's, since the G-21 method writes
            // the same columns as G-19.
            var ret = new DataTable();
            ret.Columns.Add("NENDO", System.Type.GetType("System.Decimal"));
            ret.Columns.Add("X_NENDO", System.Type.GetType("System.String"));
            ret.Columns.Add("VALUE_KIZON", System.Type.GetType("System.Decimal"));
            ret.Columns.Add("VALUE_SHINKI", System.Type.GetType("System.Decimal"));
            ret.Columns.Add("VALUE_YOCHI", System.Type.GetType("System.Decimal"));
            ret.Columns.Add("VALUE_NendoSeibi", System.Type.GetType("System.Decimal"));
            ret.Columns.Add("VALUE_NendoFumei", System.Type.GetType("System.Decimal"));
            ret.Columns.Add("VALUE_TaiyoNensu", System.Type.GetType("System.Decimal"));
            ret.Columns.Add("VALUE_GesuidoGaku", System.Type.GetType("System.Decimal"));
            ret.Columns.Add("VALUE_AVERAGE_KIZON", System.Type.GetType("System.Decimal"));
            ret.Columns.Add("VALUE_AVERAGE_KIZON_SHINKI", System.Type.GetType("System.Decimal"));
            ret.Columns.Add("VALUE_AVERAGE_KIZON_SHINKI_YOCHI", System.Type.GetType("System.Decimal"));
            ret.Columns.Add("GOKEI", System.Type.GetType("System.Decimal"));
            return ret;
        }
        #endregion

        #endregion 3.G－２１（管路更新・統合・費用月）[更新支出の実績と２０年間の費用の推計（管路更新順序：投資効果＜管路年数で配分＞）]
        #endregion
    }
}
