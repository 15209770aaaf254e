/*
 * Converts yyyyMMdd Gregorian date strings to Japanese era notation using a static table of era
 * names and start dates. AddWareki fills the table. ToWareki picks the era with the latest start
 * not after the date, counts the year within it and appends the month and day. Without a table or
 * a matching era it uses the western year, and any failure returns the input unchanged.
 */
using System;
using System.Linq;

namespace Torlafen.Framework2010.Utility
{
  /// <summary>和暦管理クラス.</summary>
  public static class Wareki
  {
    #region フィールド
    private static WarekiDS.WarekiDataTable _warekiTable;
    #endregion フィールド

    #region メソッド

    /// <summary>和暦テーブルの新規行を追加する.</summary>
    /// <param name="nengo">元号</param>
    /// <param name="startDate">開始日</param>
    public static void AddWareki(string nengo, string startDate)
    {
      if (_warekiTable == null)
      {
        _warekiTable = new WarekiDS.WarekiDataTable();
      }

      // Start dates are stored as strings, but ToWareki parses them as integers, so they must be
      // eight-digit yyyyMMdd values.
      _warekiTable.AddWarekiRow(nengo, startDate);
    }

    /// <summary>西暦を和暦に変換する.</summary>
    /// <param name="seireki">西暦</param>
    /// <param name="format">変換書式</param>
    /// <returns>和暦</returns>
    public static string ToWareki(string seireki, string format = "M月d日")
    {
      var ret = string.Empty;

      // Non-numeric input or an impossible date throws in int.Parse or ParseExact, and the catch
      // returns the input unchanged.
      try
      {
        // Input that is not exactly eight characters is returned as is.
        if (string.IsNullOrWhiteSpace(seireki) || seireki.Length != 8)
        {
          return seireki;
        }

        if (_warekiTable != null)
        {
          // Eras starting on or before the date, newest first; comparing yyyyMMdd as integers
          // follows date order, and the loop below uses only the first row.
          var warekiRows = from n in _warekiTable.Where(n => int.Parse(n.StartDate) <= int.Parse(seireki))
                           orderby n.StartDate descending
                           select n;

          foreach (var row in warekiRows)
          {
            // 年数の差分+1
            var year = (int.Parse(seireki.Substring(0, 4)) - int.Parse(row.StartDate.Substring(0, 4)) + 1).ToString();

            // 1年の場合は「元」を表示
            if (year == "1")
            {
              year = "元";
            }

            ret = row.Nengo + year + "年";

            // A blank format yields only the era name and year, such as the name followed by "元年".
            if (string.IsNullOrWhiteSpace(format))
            {
              break;
            }

            // Appends the month and day in the given format, "M月d日" by default.
            ret += DateTime.ParseExact(seireki, "yyyyMMdd", null).ToString(format);
            break;
          }
        }

        if (string.IsNullOrWhiteSpace(ret))
        {
          // No table exists or no era matched, so the western year is shown with the same format.
          ret = DateTime.ParseExact(seireki, "yyyyMMdd", null).ToString("yyyy年" + format);
        }

        return ret;
      }
      catch
      {
        // エラーの場合は西暦表示
        return seireki;
      }
    }
    #endregion メソッド
  }
}
