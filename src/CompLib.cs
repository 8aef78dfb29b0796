/*
 * Checks user-entered strings (dates, money, page numbers, page lists) against anchored regular
 * expressions, and converts strings for display and for file storage. StrConv.encryptionXor is its
 * own inverse, so the same call serves both writing and reading.
 */
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace CompLib {
	/// <summary>
	/// 入力文字列のチェック
	/// </summary>
	public static class StrCheck {
		/// <summary>
		/// YYYYMMDD形式の正しい日付かどうか
		/// </summary>
		public static bool isDate(string str) {
			// The pattern rejects anything but eight ASCII digits; the exact parse then rejects
			// digit strings that are no real calendar day, such as ones with month 13.
			DateTime date;
			return str != null && Regex.IsMatch(str, @"^[0-9]{8}$")
				&& DateTime.TryParseExact(str, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
		}

		/// <summary>
		/// 金額として正しいかどうか（半角数字、先頭のマイナス、3桁ごとのカンマ）
		/// </summary>
		public static bool isMoney(string str) {
			// Accepts a plain digit run or fully grouped digits, with no decimal point: "1234" and
			// "-1,234" pass, while "12,34" and "1,2345" fail.
			return str != null && Regex.IsMatch(str, @"^-?([0-9]+|[0-9]{1,3}(,[0-9]{3})+)$");
		}

		/// <summary>
		/// ページ番号として正しいかどうか（4桁以内の半角数字）
		/// </summary>
		public static bool isPage(string str) {
			return str != null && Regex.IsMatch(str, @"^[0-9]{1,4}$");
		}

		/// <summary>
		/// 指定ページとして正しいかどうか（ページ番号と「開始-終了」をカンマでつないだもの）
		/// </summary>
		public static bool isPagePrint(string str) {
			// Each number is 1 to 4 digits with no leading zero, ranges are "start-end", and
			// commas join items with no spaces: "1-3,7" passes, while "0" and "1, 2" fail.
			return str != null && Regex.IsMatch(str, @"^[1-9][0-9]{0,3}(-[1-9][0-9]{0,3})?(,[1-9][0-9]{0,3}(-[1-9][0-9]{0,3})?)*$");
		}
	}

	/// <summary>
	/// 文字列の変換
	/// </summary>
	public static class StrConv {
		// ファイル上の文字列に掛けるキー（0x400未満なのでサロゲートの組は壊れない）
		private const char XOR_KEY = (char)0x5A;

		/// <summary>
		/// 金額をカンマ区切りにする（数値でなければそのまま返す）
		/// </summary>
		public static string toCommaMoney(string str) {
			decimal money;
			// Anything decimal cannot parse, null included, is returned unchanged. A parsed value
			// gets thousands separators and at most two decimals, so "-1000" becomes "-1,000" and
			// "1234.5" becomes "1,234.5".
			if (!decimal.TryParse(str, NumberStyles.Number, CultureInfo.InvariantCulture, out money)) return str;
			return money.ToString("#,0.##", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// ファイル保存用の文字列変換（2回掛けると元に戻る）
		/// </summary>
		public static string encryptionXor(string str) {
			// A null field therefore goes to the file as an empty string and reads back as "".
			if (str == null) return "";
			StringBuilder sb = new StringBuilder(str.Length);
			foreach (char c in str) {
				sb.Append((char)(c ^ XOR_KEY));
			}
			return sb.ToString();
		}
	}

	/// <summary>
	/// 設定値の定義
	/// </summary>
	public class IniFile {
		// 用紙
		public enum PAPER_KIND { A4 = 0, B5 = 1 };
		// 端数処理
		public enum ROUNDING_METHOD { TRUNCATION = 0, CARRY = 1, FIVE_CARRY = 2 };
		// 帳簿の種類
		public enum TABKIND { CASH = 0, PETTYCASH = 1, DEPOSIT = 2, RECEIVABLE = 3, PAYABLE = 4 };
	}

	/// <summary>
	/// 税の定義
	/// </summary>
	public class TaxData {
		// 端数処理
		public enum RFragKind { 切捨て = 0, 切り上げ = 1, 四捨五入 = 2 };
	}
}
