/*
 * Exercises the framework's static utility helpers one area per test: InputCheck character,
 * byte-length, date, time, decimal, format and width checks, InputUtility's LIKE escaping checked
 * through a real DataView, and Message lookups. It also covers Wareki era conversion and Net's MAC
 * and IP lists, which are compared with what NetworkInterface reports. Message and Wareki keep
 * static state that the tests change, so the calls inside each of those tests run in a fixed
 * order.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using Torlafen.Framework2010.Utility;
using Xunit;

namespace Kokyosuikei.Tests
{
    /// <summary>007 Utility: input checks, messages, Japanese era, MAC/IP.</summary>
    // Wareki's era table is static and Process registers its eras in it: run beside the Process tests, not at the same time.
    [Collection("Process")]
    public class UtilityTests
    {
        [Fact]
        public void CharacterClassChecks()
        {
            Assert.True(InputCheck.IsNumericAlphabetOnly("abZ09"));
            Assert.False(InputCheck.IsNumericAlphabetOnly("ab.1"));
            Assert.True(InputCheck.IsNumericAlphabetDotOnly("ab.1"));
            Assert.True(InputCheck.IsNumericAlphabetHyphenOnly("ab-1"));
            Assert.False(InputCheck.IsNumericAlphabetHyphenOnly("ab_1"));
            Assert.True(InputCheck.IsNumericOnly("0123"));
            Assert.False(InputCheck.IsNumericOnly("12a"));
            Assert.True(InputCheck.IsAlphabetOnly("abZ"));
            // An empty string fails, so at least one character is required.
            Assert.False(InputCheck.IsAlphabetOnly(""));
            // The long-vowel mark ー is accepted by both the katakana check and the hiragana check.
            Assert.True(InputCheck.IsZenkakuKatakanaOnly("アイヴー"));
            Assert.False(InputCheck.IsZenkakuKatakanaOnly("アいう"));
            Assert.True(InputCheck.IsZenkakuHiraganaOnly("あいうー"));
            Assert.False(InputCheck.IsZenkakuHiraganaOnly("あア"));
            Assert.True(InputCheck.IsHankakuKatakanaOnly("ｱｲｳ"));
            // A space fails the plain half-width kana check but passes the Space variant.
            Assert.False(InputCheck.IsHankakuKatakanaOnly("ｱｲ ｳ"));
            Assert.True(InputCheck.IsHankakuKatakanaSpaceOnly("ｱｲ ｳ"));
            Assert.True(InputCheck.IsHankakuKatakanaDakuonOnly("ｶﾞ ﾊﾟ"));
        }

        [Fact]
        public void ByteLengthUsesShiftJis()
        {
            // Counted in Shift_JIS, where full-width kana take 2 bytes and half-width kana take 1:
            // 3 × 2 = 6 and 3 × 1 = 3.
            Assert.Equal(6, InputCheck.GetByteLength("あいう"));
            Assert.Equal(3, InputCheck.GetByteLength("ｱｲｳ"));
            Assert.True(InputCheck.IsAnkOnly("ｱｲｳ"));
            Assert.False(InputCheck.IsAnkOnly("aあ"));
            // CR and LF are allowed among the multibyte characters.
            Assert.True(InputCheck.IsMultiByteOnly("あい\r\nう"));
            Assert.False(InputCheck.IsMultiByteOnly("あa"));
        }

        [Fact]
        public void DateTimeAndDecimalChecks()
        {
            // 2024 is a leap year, so its February 29 is valid, while 2023's is not; a seven-digit
            // string is also rejected.
            Assert.True(InputCheck.IsDate("20240229"));
            Assert.False(InputCheck.IsDate("20230229"));
            Assert.False(InputCheck.IsDate("2023022"));
            Assert.True(InputCheck.IsTime("235959"));
            // Hour 24 is out of range.
            Assert.False(InputCheck.IsTime("246000"));

            Assert.True(InputCheck.IsDecimal("12.5"));
            Assert.False(InputCheck.IsDecimal("1a"));
            // The arguments (3, 2) allow up to 3 integer digits and 2 fraction digits, so "1234"
            // fails on 4 integer digits and "1.234" fails on 3 fraction digits.
            Assert.True(InputCheck.IsDecimal("123.45", 3, 2));
            Assert.False(InputCheck.IsDecimal("1234", 3, 2));
            Assert.False(InputCheck.IsDecimal("1.234", 3, 2));
            // A minus sign passes only when the fourth argument is true, and a plus sign fails
            // even then.
            Assert.False(InputCheck.IsDecimal("-12.3", 3, 1));
            Assert.True(InputCheck.IsDecimal("-12.3", 3, 1, true));
            Assert.False(InputCheck.IsDecimal("+12", 3, 0, true));
        }

        [Fact]
        public void FormatChecks()
        {
            // The hyphenated form is required for both zip codes and phone numbers.
            Assert.True(InputCheck.IsZipCode("123-4567"));
            Assert.False(InputCheck.IsZipCode("1234567"));
            Assert.True(InputCheck.IsTelNo("03-1234-5678"));
            Assert.False(InputCheck.IsTelNo("0312345678"));
            Assert.True(InputCheck.IsMailAddress("a.b+c@example.jp"));
            Assert.False(InputCheck.IsMailAddress("a@b@c"));
            Assert.False(InputCheck.IsMailAddress("a b@example.jp"));
        }

        [Fact]
        public void WidthConversionAndKozaKana()
        {
            // Full-width letters, digits and katakana become half-width, and ガ becomes the two
            // characters ｶﾞ; ToWide reverses this.
            Assert.Equal("ABC123ｱｲｳｶﾞ", InputCheck.ToNarrow("ＡＢＣ１２３アイウガ"));
            Assert.Equal("ＡＢＣ１２３アイウガ", InputCheck.ToWide("ABC123ｱｲｳｶﾞ"));
            // Input that is only blanks comes back empty.
            Assert.Equal(string.Empty, InputCheck.ToNarrow("  "));

            var koza = "ｷｬｯｼｭ (ｶ)";
            // On success the ref string is rewritten with small kana made full-size (ｬ→ﾔ, ｯ→ﾂ,
            // ｭ→ﾕ), keeping the space and parentheses; on failure it is left as it was.
            Assert.True(InputCheck.IsKozaKana(ref koza));
            Assert.Equal("ｷﾔﾂｼﾕ (ｶ)", koza);
            var bad = "ｶﾅa";
            Assert.False(InputCheck.IsKozaKana(ref bad));
            Assert.Equal("ｶﾅa", bad);
        }

        [Fact]
        public void RowFilterLikeEscapesWildcards()
        {
            // Each single quote is doubled, and each of %, *, [ and ] is wrapped in brackets.
            Assert.Equal("a''b[%]c[*]d[[]e[]]", InputUtility.ReplaceRowFilterValueForLike("a'b%c*d[e]"));

            var table = new DataTable();
            table.Columns.Add("V");
            table.Rows.Add("5%'x");
            table.Rows.Add("50x");
            // The filter becomes V LIKE '5[%]''*', so % is matched literally and only "5%'x"
            // matches, not "50x".
            var view = new DataView(table) { RowFilter = "V LIKE '" + InputUtility.ReplaceRowFilterValueForLike("5%'") + "*'" };
            Assert.Equal("5%'x", Assert.Single(view.Cast<DataRowView>())["V"]);
        }

        [Fact]
        public void MessageLookUp()
        {
            // Message is static: one walk in order, from the file copied next to the tests.
            Message.MessageXmlName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Message.xml");
            Assert.StartsWith("システムエラー", Message.GetMessage("9999"));
            Assert.Equal("エラーメッセージが見つからなかったためメッセージを取得できませんでした:0000", Message.GetMessage("0000"));
            // An unknown code and an empty code get different fixed messages, and only the first
            // one includes the code.
            Assert.Equal("メッセージが空なのでメッセージを取得できませんでした。", Message.GetMessage(""));
            Message.AddMessage("T001", "追加");
            // AddMessage makes a code available for lookup at run time.
            Assert.Equal("追加", Message.GetMessage("T001"));
        }

        [Fact]
        public void WarekiAtEraBoundaries()
        {
            // Each call registers an era name with its first day as yyyyMMdd.
            Wareki.AddWareki("大正", "19120730");
            Wareki.AddWareki("昭和", "19261225");
            Wareki.AddWareki("平成", "19890108");
            Wareki.AddWareki("令和", "20190501");
            // The day before the Heisei start is still Showa 64, and each era's first year prints
            // as 元年.
            Assert.Equal("昭和64年1月7日", Wareki.ToWareki("19890107"));
            Assert.Equal("平成元年1月8日", Wareki.ToWareki("19890108"));
            Assert.Equal("平成31年4月30日", Wareki.ToWareki("20190430"));
            Assert.Equal("令和元年5月1日", Wareki.ToWareki("20190501"));
            // With an empty second argument, only the era and year are returned.
            Assert.Equal("令和元年", Wareki.ToWareki("20190501", ""));
            // Before every registered era (Process registers M92_NENGO's eras from 明治 on): western year.
            Assert.Equal("1800年1月1日", Wareki.ToWareki("18000101"));
            // Input of the wrong length comes back unchanged.
            Assert.Equal("2019051", Wareki.ToWareki("2019051"));
        }

        [Fact]
        public void MacAndIpAddressesOfThisMachine()
        {
            var adapters = NetworkInterface.GetAllNetworkInterfaces();
            // Trim('0') leaves nothing for an empty or all-zero address, so those adapters are
            // dropped, and Net is expected to list the rest in the same order.
            var macs = adapters.Select(n => n.GetPhysicalAddress().ToString()).Where(m => m.Trim('0').Length > 0);
            Assert.Equal(macs.ToArray(), Net.GetMacAddress(false).Cast<string>().ToArray());
            // Twelve uppercase hex digits with no separators.
            Assert.All(Net.GetMacAddress(false).Cast<string>(), m => Assert.Matches("^[0-9A-F]{12}$", m));

            // One entry can hold several addresses joined by commas, so they are split before
            // searching.
            var ips = Net.GetIPAddress(false).Cast<string>().SelectMany(s => s.Split(',')).ToList();
            Assert.Contains("127.0.0.1", ips);
            var v6 = adapters.SelectMany(n => n.GetIPProperties().UnicastAddresses)
                .Select(a => a.Address).Where(a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6);
            // The scope suffix after '%' is cut off before each IPv6 address is looked up.
            Assert.All(v6, a => Assert.Contains(a.ToString().Split('%')[0], ips));
        }
    }
}
