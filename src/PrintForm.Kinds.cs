/*
 * Declares two private enums for PrintForm. One numbers the print kinds from zero, and the other
 * takes each paper kind's value from PAPER_KIND.
 */
using System;
using System.Windows.Forms;

namespace ElnoZo {
	public partial class PrintForm : Form {
		// 印刷の種類（printState の値）
		private enum PRINT_STATE : int {
			TAB = 0,				// 帳簿
			ACCOUNT_TITLE = 1,		// 科目
			YEAR_ACCOUNT = 2,		// 年間科目
			PAY = 3,				// 支払・入金一覧
			SEARCH = 4				// 検索結果
		};

		// 用紙の種類（getPrintPaperKind の値、PAPER_KIND と同じもの）
		private enum PRINT_PAPER : int {
			/// <summary>
			/// Each member reuses a PAPER_KIND value, so casting through int between the two enums
			/// keeps the same number.
			/// </summary>
			A4_PLAIN = PAPER_KIND.A4,
			B5_PLAIN = PAPER_KIND.B5,
			A4_CORRECT_PAY = PAPER_KIND.B5_KOKUYO_101,
			A4_CORRECT_ACCOUNT = PAPER_KIND.B5_KOKUYO_108,
			A4_CORRECT_COST_FORM = PAPER_KIND.B5_KOKUYO_113
		};
	}
}
