/*
 * Validates input strings and converts character width, mostly for Japanese text. Each check
 * returns false for null or empty input. It then either compares a character count with a code
 * page 932 byte count or runs a regular expression. Most patterns are a negated character class,
 * so one match means a disallowed character is present and the result is inverted. The date and
 * time checks call IsNumericOnly before parsing, and IsKozaKana passes accepted input to
 * ReplaceHankakuKanaKomojiToOmoji, which uses CapText for each replacement.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.VisualBasic;

namespace Torlafen.Framework2010.Utility
{
  /// <summary>入力チェック.</summary>
  public static class InputCheck
  {
    #region メソッド

    /// <summary>入力チェック.</summary>
    /// <param name="value">文字列.</param>
    /// <returns>文字列のバイト数.</returns>
    public static int GetByteLength(string value)
    {
      // Null and empty both count as zero bytes, so callers get 0 rather than an exception.
      if (string.IsNullOrEmpty(value))
      {
        return 0;
      }

      // Byte counts use Shift_JIS (code page 932), as on the Japanese Windows this was written for
      // (Encoding.Default is UTF-8 under Mono); the width checks below rely on it.
      var enc = System.Text.Encoding.GetEncoding(932);
      return enc.GetByteCount(value.ToCharArray());
    }

    /// <summary>入力チェック.</summary>
    /// <param name="value">文字列.</param>
    /// <returns>判定結果.</returns>
    public static bool IsAnkOnly(string value)
    {
      if (string.IsNullOrEmpty(value))
      {
        return false;
      }

      var bytelength = GetByteLength(value);
      // True only when every character takes one byte in code page 932: "ab1" is 3 characters and
      // 3 bytes, while a full-width character is 1 character but 2 bytes, so the lengths differ.
      return value.Length == bytelength;
    }

    /// <summary>入力チェック.</summary>
    /// <param name="value">文字列.</param>
    /// <returns>判定結果.</returns>
    public static bool IsNumericAlphabetOnly(string value)
    {
      if (string.IsNullOrEmpty(value))
      {
        return false;
      }

      const string PATTERN = "[^a-zA-Z0-9]+";
      var check = new Regex(PATTERN);
      // IsMatch finds any run of characters outside the class, so the negation is true only when
      // every character is an ASCII letter or digit; "ab12" gives true, "ab-12" false.
      return !check.IsMatch(value);
    }

    /// <summary>入力チェック.</summary>
    /// <param name="value">文字列.</param>
    /// <returns>判定結果.</returns>
    public static bool IsNumericAlphabetDotOnly(string value)
    {
      if (string.IsNullOrEmpty(value))
      {
        return false;
      }

      const string PATTERN = "[^a-zA-Z0-9.]+";
      var check = new Regex(PATTERN);
      // Same approach with '.' also allowed, so "v1.2" passes while a hyphen still fails.
      return !check.IsMatch(value);
    }

    /// <summary>入力チェック.</summary>
    /// <param name="value">文字列.</param>
    /// <returns>判定結果.</returns>
    public static bool IsNumericAlphabetHyphenOnly(string value)
    {
      if (string.IsNullOrEmpty(value))
      {
        return false;
      }

      const string PATTERN = @"[^a-zA-Z0-9\-]+";
      var check = new Regex(PATTERN);
      // The escaped hyphen is a literal inside the class, so "A-01" passes.
      return !check.IsMatch(value);
    }

    /// <summary>入力チェック.</summary>
    /// <param name="value">文字列.</param>
    /// <returns>判定結果.</returns>
    public static bool IsNumericOnly(string value)
    {
      if (string.IsNullOrEmpty(value))
      {
        return false;
      }

      const string PATTERN = @"[^0-9]+";
      var check = new Regex(PATTERN);
      // Only ASCII digits pass; a sign, a decimal point or a full-width digit makes the result
      // false.
      return !check.IsMatch(value);
    }

    /// <summary>入力チェック.</summary>
    /// <param name="value">文字列.</param>
    /// <returns>判定結果.</returns>
    public static bool IsAlphabetOnly(string value)
    {
      if (string.IsNullOrEmpty(value))
      {
        return false;
      }

      const string PATTERN = @"[^a-zA-Z]+";
      var check = new Regex(PATTERN);
      // Only ASCII letters pass; digits, spaces and full-width letters fail.
      return !check.IsMatch(value);
    }

    /// <summary>入力チェック.</summary>
    /// <param name="value">文字列.</param>
    /// <returns>判定結果.</returns>
    public static bool IsZenkakuKatakanaOnly(string value)
    {
      if (string.IsNullOrEmpty(value))
      {
        return false;
      }

      const string PATTERN = "[^ァ-ヴ!ー]+";
      var check = new Regex(PATTERN);
      // Allowed are full-width katakana from ァ to ヴ plus '!' and ー; any other character, including
      // a space, fails.
      return !check.IsMatch(value);
    }

    /// <summary>入力チェック.</summary>
    /// <param name="value">文字列.</param>
    /// <returns>判定結果.</returns>
    public static bool IsHankakuKatakanaOnly(string value)
    {
      if (string.IsNullOrEmpty(value))
      {
        return false;
      }

      const string PATTERN = "[^ｱ-ﾞ]+";
      var check = new Regex(PATTERN);
      // The range starts at ｱ and ends at ﾞ, so ｦ, the small kana, ｰ and ﾟ fall outside it and
      // fail.
      return !check.IsMatch(value);
    }

    /// <summary>入力チェック.</summary>
    /// <param name="value">文字列.</param>
    /// <returns>判定結果.</returns>
    public static bool IsHankakuKatakanaDakuonOnly(string value)
    {
      if (string.IsNullOrEmpty(value))
      {
        return false;
      }

      const string PATTERN = "[^ｦ-ﾟ ]+";
      var check = new Regex(PATTERN);
      // The range ｦ through ﾟ spans the half-width katakana block, including small kana, ｰ and
      // both voicing marks, and an ASCII space is also allowed.
      return !check.IsMatch(value);
    }

    /// <summary>入力チェック.</summary>
    /// <param name="value">文字列.</param>
    /// <returns>判定結果.</returns>
    public static bool IsHankakuKatakanaSpaceOnly(string value)
    {
      if (string.IsNullOrEmpty(value))
      {
        return false;
      }

      const string PATTERN = "[^ｱ-ﾞ ]+";
      var check = new Regex(PATTERN);
      // Same range as IsHankakuKatakanaOnly with a space added, so "ｱｲ ｳ" passes.
      return !check.IsMatch(value);
    }

    /// <summary>入力チェック.</summary>
    /// <param name="value">文字列.</param>
    /// <returns>判定結果.</returns>
    public static bool IsZenkakuHiraganaOnly(string value)
    {
      if (string.IsNullOrEmpty(value))
      {
        return false;
      }

      const string PATTERN = "[^ぁ-ん!ー]+";
      var check = new Regex(PATTERN);
      // Allowed are full-width hiragana from ぁ to ん plus '!' and ー.
      return !check.IsMatch(value);
    }

    /// <summary>入力チェック.</summary>
    /// <param name="value">文字列.</param>
    /// <returns>判定結果.</returns>
    public static bool IsMultiByteOnly(string value)
    {
      if (string.IsNullOrEmpty(value))
      {
        return false;
      }

      // CRLF pairs are removed before both counts so multi-line text is judged on its characters
      // alone; a lone CR or LF stays, takes one byte and makes the check fail.
      var WordCount = value.Replace("\r\n", string.Empty).Length;
      var ByteCount = GetByteLength(value.Replace("\r\n", string.Empty));

      // Every character must take two bytes: "あい" is 2 characters and 4 bytes and passes, while
      // "あa" is 2 and 3 and fails.
      if ((WordCount * 2) != ByteCount)
      {
        return false;
      }

      return true;
    }

    /// <summary>入力チェック.</summary>
    /// <param name="value">文字列.</param>
    /// <returns>判定結果.</returns>
    /// <remarks>大文字「ｯ、ｬ、ｭ、ｮ」はカタカナ扱い。</remarks>
    public static bool IsKozaKana(ref string value)
    {
      if (string.IsNullOrEmpty(value))
      {
        return false;
      }
      
      // Allowed are the half-width katakana block, parentheses and a space; a letter or full-width
      // character makes IsMatch true.
      const string PATTERN = "[^ｦ-ﾟ() ]+";          // カタカナ,カッコ
      var check = new Regex(PATTERN);
      var check2 = check.IsMatch(value);
      // The ref value is rewritten only when the check passes, so rejected input reaches the
      // caller unchanged; "ｷｬ" passes and comes back as "ｷﾔ".
      if (!check2)
      {
          // 小カタカナを大カタカナに変更
          value = ReplaceHankakuKanaKomojiToOmoji(value);
      }

      return !check2;
    }

    /// <summary>入力チェック.</summary>
    /// <param name="value">文字列.</param>
    /// <returns>判定結果.</returns>
    public static bool IsZipCode(string value)
    {
      if (string.IsNullOrEmpty(value))
      {
        return false;
      }

      // Anchored at both ends: three digits, one hyphen and four digits, so "123-4567" passes
      // while "1234567" and "123-45678" fail.
      const string PATTERN = @"^[0-9]{3}[-][0-9]{4}$";
      var check = new Regex(PATTERN);
      return check.IsMatch(value);
    }

    /// <summary>入力チェック.</summary>
    /// <param name="value">電話番号.</param>
    /// <returns>判定結果.</returns>
    public static bool IsTelNo(string value)
    {
      if (string.IsNullOrEmpty(value))
      {
        return false;
      }

      // Three hyphen-separated digit groups of 2–5, 1–4 and exactly 4 digits, such as
      // "03-1234-5678"; spaces, parentheses and other separators fail.
      const string PATTERN = @"^[0-9]{2,5}-[0-9]{1,4}-[0-9]{4}$";
      var check = new Regex(PATTERN);
      return check.IsMatch(value);
    }

    /// <summary>入力チェック.</summary>
    /// <param name="value">メールアドレス.</param>
    /// <returns>判定結果.</returns>
    public static bool IsMailAddress(string value)
    {
      if (string.IsNullOrEmpty(value))
      {
        return false;
      }

      var mail = value.Split(new[] { '@' });
      // Splitting on '@' must give exactly two parts, so input with no '@' or with more than one,
      // such as "a@@b", fails.
      if (mail.Length != 2)
      {
        return false;
      }

      // ローカル部
      const string PATTERN = @"^([0-9a-zA-Z!#%&'/=_~\.\$\*\+\-\?\^\{\|\}]+)$";

      var check = new Regex(PATTERN);
      return check.IsMatch(mail[0]) && check.IsMatch(mail[1]);
    }

    /// <summary>日付チェック.</summary>
    /// <param name="yyyyMMdd">日付.</param>
    /// <returns>日付.</returns>
    public static bool IsDate(string yyyyMMdd)
    {
      if (string.IsNullOrEmpty(yyyyMMdd))
      {
        return false;
      }

      // Requiring length 8 and digits only ensures the slash insertion below always yields a
      // yyyy/MM/dd shape.
      if (yyyyMMdd.Length != 8)
      {
        return false;
      }

      if (!IsNumericOnly(yyyyMMdd))
      {
        return false;
      }

      // After the first Insert the string is 9 long, so index 7 falls between month and day.
      // TryParse, using the current culture, then rejects impossible values such as day 30 in
      // February.
      yyyyMMdd = yyyyMMdd.Insert(4, "/").Insert(7, "/");
      DateTime dt;
      return DateTime.TryParse(yyyyMMdd, out dt);
    }

    /// <summary>時刻チェック.</summary>
    /// <param name="hhmmss">時刻.</param>
    /// <returns>判定結果.</returns>
    public static bool IsTime(string hhmmss)
    {
      if (string.IsNullOrEmpty(hhmmss))
      {
        return false;
      }

      if (hhmmss.Length != 6)
      {
        return false;
      }

      if (!IsNumericOnly(hhmmss))
      {
        return false;
      }

      // Colons at index 2 and then 5 give HH:mm:ss, and a fixed date is prepended so TryParse
      // reads a full date and time; "246000" becomes 24:60:00 and is rejected.
      hhmmss = "2010/01/01 " + hhmmss.Insert(2, ":").Insert(5, ":");
      DateTime dt;
      return DateTime.TryParse(hhmmss, out dt);
    }

    /// <summary>10進数チェック.</summary>
    /// <param name="value">数値の文字列表現.</param>
    /// <returns>判定結果.</returns>
    public static bool IsDecimal(string value)
    {
      if (string.IsNullOrEmpty(value))
      {
        return false;
      }

      decimal dc;
      // The current culture applies, so grouping separators and a sign are accepted, as in
      // "-1,000".
      return decimal.TryParse(value, out dc);
    }

    /// <summary>10進数チェック.</summary>
    /// <param name="value">数値の文字列表現.</param>
    /// <param name="seisu">整数桁数.</param>
    /// <param name="syousu">小数桁数.</param>
    /// <returns>判定結果.</returns>
    public static bool IsDecimal(string value, int seisu, int syousu)
    {
      // Delegates with the minus sign not allowed.
      return IsDecimal(value, seisu, syousu, false);
    }

    /// <summary>10進数チェック.</summary>
    /// <param name="value">数値の文字列表現.</param>
    /// <param name="seisu">整数桁数.</param>
    /// <param name="syousu">小数桁数.</param>
    /// <param name="isMinusSignAri">符号の付加可否.</param>
    /// <returns>判定結果.</returns>
    public static bool IsDecimal(string value, int seisu, int syousu, bool isMinusSignAri)
    {
      if (string.IsNullOrEmpty(value))
      {
        return false;
      }

      // Parsing first rejects text that is not a number; the pattern below then limits its shape,
      // so "1,234" parses but still fails there.
      if (!decimal.TryParse(value, out decimal dc))
      {
        return false;
      }

      // 書式
      var pattern = $@"^\d{{1,{seisu}}}(\.\d{{0,{syousu}}})?$";
      // With seisu 3 and syousu 2 the pattern is ^\d{1,3}(\.\d{0,2})?$: "123.45" and "12." pass,
      // while "1234" and "1.234" fail.
      var check = new Regex(pattern);

      // 文字列の先頭に「-」が含まれている場合、それを省いてチェックする
      if (isMinusSignAri)
      {
        // One leading '-' is stripped only when the flag is set; without it "-1.5" reaches the
        // pattern with its sign and fails, and a leading '+' is never stripped.
        if (value.Substring(0, 1) == "-")
        {
          value = value.Substring(1);
        }
      }

      return check.IsMatch(value);
    }

    /// <summary>入力文字列を半角に変換する。</summary>
    /// <param name="value">入力文字列</param>
    /// <returns>変換後の文字列</returns>
    public static string ToNarrow(string value)
    {
      // Null, empty or whitespace-only input gives an empty string rather than the input itself.
      if (string.IsNullOrWhiteSpace(value))
      {
        return string.Empty;
      }

      // StrConv with locale ID 0 converts full-width characters to half-width.
      return Strings.StrConv(value, VbStrConv.Narrow, 0);
    }

    /// <summary>入力文字列を全角に変換する。</summary>
    /// <param name="value">入力文字列</param>
    /// <returns>変換後の文字列</returns>
    public static string ToWide(string value)
    {
      if (string.IsNullOrWhiteSpace(value))
      {
        return string.Empty;
      }

      // Converts half-width characters to full-width, the reverse of ToNarrow, with the same
      // blank-input rule.
      return Strings.StrConv(value, VbStrConv.Wide, 0);
    }

    /// <summary>小カタカナを大カタカナに変更する.</summary>
    /// <param name="input">変換⺟⽂字列.</param>
    /// <returns>変換後⽂字列.</returns>
    public static string ReplaceHankakuKanaKomojiToOmoji(string input)
    {
      // Null comes back as null; an empty string passes through Replace unchanged.
      if (input == null)
      {
        return input;
      }

      // Each of the nine small half-width kana in the alternation is matched on its own and passed
      // to CapText, which returns its large form.
      return System.Text.RegularExpressions.Regex.Replace(
        input,
        "ｧ|ｨ|ｩ|ｪ|ｫ|ｯ|ｬ|ｭ|ｮ",
        new System.Text.RegularExpressions.MatchEvaluator(CapText));
    }

    /// <summary>置換処理.</summary>
    /// <param name="match">変換⺟⽂字列.</param>
    /// <returns>変換後⽂字列.</returns>
    private static string CapText(System.Text.RegularExpressions.Match match)
    {
      // Maps each small kana to its large counterpart: ｯ becomes ﾂ, and ｬ, ｭ, ｮ become ﾔ, ﾕ, ﾖ.
      switch (match.Value)
      {
        case "ｧ":
          return "ｱ";
        case "ｨ":
          return "ｲ";
        case "ｩ":
          return "ｳ";
        case "ｪ":
          return "ｴ";
        case "ｫ":
          return "ｵ";
        case "ｯ":
          return "ﾂ";
        case "ｬ":
          return "ﾔ";
        case "ｭ":
          return "ﾕ";
        case "ｮ":
          return "ﾖ";
        // Any other value is returned unchanged, so the pattern's list and these cases must be
        // kept in step.
        default:
          return match.Value;
      }
    }
    #endregion メソッド
  }
}
