/*
 * Escapes a string for use inside a quoted LIKE value in a DataView or DataTable RowFilter
 * expression, copying it one character at a time into a StringBuilder.
 */
using System.Text;

namespace Torlafen.Framework2010.Utility
{
  /// <summary>入力ユーティリティ.</summary>
  public static class InputUtility
  {
    #region メソッド
    /// <summary>
    /// RowFilter=Field LIKE '...' で検索する時の値作成
    /// </summary>
    /// <param name="value">元の値</param>
    /// <returns>加工後の値</returns>
    /// <remarks>
    ///  ' => '' , % => [%] ,  * => [*] , [ => [[] , ] => []]
    /// </remarks>
    public static string ReplaceRowFilterValueForLike(string value)
    {
      var sb = new StringBuilder();
      // Single quotes are doubled so they stay inside the quoted literal, and wildcards and
      // brackets are wrapped in brackets so they match literally: "50%" becomes "50[%]".
      foreach (var c in value)
      {
        switch (c)
        {
          case '\'':
            sb.Append("''");
            break;
          case '%':
            sb.Append("[%]");
            break;
          case '*':
            sb.Append("[*]");
            break;
          case '[':
            sb.Append("[[]");
            break;
          case ']':
            sb.Append("[]]");
            break;
          // '&' and '\\' are copied as is, like every other character.
          case '&':
          case '\\':
          default:
            sb.Append(c);
            break;
        }
      }

      return sb.ToString();
    }
    #endregion メソッド
  }
}
