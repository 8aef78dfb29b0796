/*
 * These xUnit tests fix the input-check rules of StrCheck and the conversions of StrConv. The
 * theories pair an input with its expected result. Two facts check round trips: toCommaMoney
 * output must pass isMoney, and applying encryptionXor twice must give back the original text.
 */
using System;
using CompLib;
using Xunit;

namespace ElnoZo.Tests {
	/// <summary>
	/// 入力チェックと文字列変換の規則
	/// </summary>
	public class CompLibTests {
		/// <summary>
		/// 20240229 passes and 20230229 fails, so isDate has to account for leap years and not only
		/// the digit count and month range.
		/// </summary>
		[Theory]
		[InlineData("20240229", true)]
		[InlineData("20230229", false)]
		[InlineData("20241301", false)]
		[InlineData("2024010", false)]
		[InlineData("abcd0101", false)]
		public void IsDateAcceptsOnlyRealEightDigitDates(string text, bool expected) {
			Assert.Equal(expected, StrCheck.isDate(text));
		}

		/// <summary>
		/// Commas must group exactly three digits, so 1,00 fails, and full-width digits such as １２
		/// are rejected.
		/// </summary>
		[Theory]
		[InlineData("0", true)]
		[InlineData("1234567", true)]
		[InlineData("-500", true)]
		[InlineData("1,000", true)]
		[InlineData("-1,234,567", true)]
		[InlineData("", false)]
		[InlineData("-", false)]
		[InlineData("1,00", false)]
		[InlineData("12a", false)]
		[InlineData("１２", false)]
		public void IsMoneyAcceptsPlainAndCommaMoney(string text, bool expected) {
			Assert.Equal(expected, StrCheck.isMoney(text));
		}

		[Fact]
		public void IsMoneyAcceptsWhatToCommaMoneyGivesBack() {
			foreach (string money in new[] { "-1234567", "999", "1000", "0" }) {
				Assert.True(StrCheck.isMoney(StrConv.toCommaMoney(money)), money);
			}
		}

		[Theory]
		[InlineData("1", true)]
		[InlineData("9999", true)]
		[InlineData("10000", false)]
		[InlineData("", false)]
		[InlineData("1a", false)]
		public void IsPageTakesOneToFourDigits(string text, bool expected) {
			Assert.Equal(expected, StrCheck.isPage(text));
		}

		/// <summary>
		/// Each comma-separated part is either one page or a single hyphenated range, so 0, empty
		/// parts, open ranges and double hyphens fail.
		/// </summary>
		[Theory]
		[InlineData("2", true)]
		[InlineData("1,3,5-7", true)]
		[InlineData("3-1", true)]	// 範囲の向きは呼び出し側が調べる
		[InlineData("1-", false)]
		[InlineData("a", false)]
		[InlineData("1,,2", false)]
		[InlineData("1-2-3", false)]
		[InlineData("0", false)]
		[InlineData("", false)]
		public void IsPagePrintTakesPagesAndRangesJoinedByCommas(string text, bool expected) {
			Assert.Equal(expected, StrCheck.isPagePrint(text));
		}

		/// <summary>
		/// Text that is already grouped stays unchanged, and empty or lone-minus input comes back
		/// exactly as given.
		/// </summary>
		[Theory]
		[InlineData("-1234567", "-1,234,567")]
		[InlineData("1000", "1,000")]
		[InlineData("999", "999")]
		[InlineData("1,000", "1,000")]
		[InlineData("", "")]
		[InlineData("-", "-")]
		public void ToCommaMoneyGroupsThousands(string text, string expected) {
			Assert.Equal(expected, StrConv.toCommaMoney(text));
		}

		[Fact]
		public void EncryptionXorIsItsOwnInverse() {
			// The text mixes Japanese, ASCII and a character outside the Basic Multilingual Plane,
			// which takes a surrogate pair in a C# string.
			string text = "現金 Cash 123 𠮷";
			Assert.NotEqual(text, StrConv.encryptionXor(text));
			Assert.Equal(text, StrConv.encryptionXor(StrConv.encryptionXor(text)));
		}
	}
}
