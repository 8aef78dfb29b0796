/*
 * Defines the data types PrintForm uses while printing: paper kinds, a font set chosen by a size
 * setting, per-account rows of twelve monthly totals, per-tab rows of nineteen strings, and a
 * holder of print data. PrintData's members are all static, so one set of lists, totals and page
 * counters is shared by every PrintForm instance. Until init runs, its list fields are null.
 * Calling init again replaces the lists and resets the totals and counters before a new job is
 * filled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace ElnoZo {
	/// <summary>
	/// 印刷クラス
	/// </summary>
	public partial class PrintForm : Form {
		// プリンタ用紙タイプ
		private enum PAPER_KIND : int {
			/// <summary>
			/// Each kind has an explicit int value from 0 to 4, so casting an int setting to
			/// PAPER_KIND maps 0 to A4 and 4 to B5_KOKUYO_113.
			/// </summary>
			A4 = 0,
			B5 = 1,
			B5_KOKUYO_101 = 2,
			B5_KOKUYO_108 = 3,
			B5_KOKUYO_113 = 4
		};

		// 各種フォント設定
		private class PrintFontSet {
			public System.Drawing.Font title;
			public System.Drawing.Font number;
			public System.Drawing.Font page;
			public System.Drawing.Font tabName;
			public System.Drawing.Font tabMemo;
			public System.Drawing.Font companyName;
			public System.Drawing.Font col;
			public System.Drawing.Font col_Small;
			public System.Drawing.Font money;
			public System.Drawing.Font date;
			public System.Drawing.Font accountTitle;
			public System.Drawing.Font accountTitleTabKind;
			public System.Drawing.Font accountTitleTabName;
			public System.Drawing.Font memo;
			public System.Drawing.Font freeMemo;
			public System.Drawing.Font tax;
			public System.Drawing.Font PrintMonth;
			public System.Drawing.Font AccountingPeriod;

			// フォント書式設定
			public PrintFontSet(int printFontSize) {
				this.title = new System.Drawing.Font("ＭＳ ゴシック", 8.0f, System.Drawing.FontStyle.Underline, GraphicsUnit.Millimeter);
				this.number = new System.Drawing.Font("ＭＳ ゴシック", 4.0f, System.Drawing.FontStyle.Bold, GraphicsUnit.Millimeter);
				this.page = new System.Drawing.Font("ＭＳ ゴシック", 3.0f, GraphicsUnit.Millimeter);
				this.tabName = new System.Drawing.Font("ＭＳ ゴシック", 3.0f, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, GraphicsUnit.Millimeter);
				this.tabMemo = new System.Drawing.Font("ＭＳ ゴシック", 3.0f, GraphicsUnit.Millimeter);
				this.companyName = new System.Drawing.Font("ＭＳ ゴシック", 3.0f, GraphicsUnit.Millimeter);
				this.col = new System.Drawing.Font("ＭＳ ゴシック", 4.0f, System.Drawing.FontStyle.Bold, GraphicsUnit.Millimeter);
				this.col_Small = new System.Drawing.Font("ＭＳ ゴシック", 3.2f, System.Drawing.FontStyle.Bold, GraphicsUnit.Millimeter);
				this.money = new System.Drawing.Font("ＭＳ ゴシック", 3.0f, System.Drawing.FontStyle.Bold, GraphicsUnit.Millimeter);
				this.date = new System.Drawing.Font("ＭＳ ゴシック", 3.0f, System.Drawing.FontStyle.Bold, GraphicsUnit.Millimeter);
				this.accountTitleTabKind = new System.Drawing.Font("ＭＳ ゴシック", 3.0f, System.Drawing.FontStyle.Bold, GraphicsUnit.Millimeter);
				this.PrintMonth = new System.Drawing.Font("ＭＳ ゴシック", 3.0f, GraphicsUnit.Millimeter);
				this.AccountingPeriod = new System.Drawing.Font("ＭＳ ゴシック", 3.0f, GraphicsUnit.Millimeter);

				// A value of 0 gives the largest set, 1 the middle set, and any other value,
				// negatives included, the smallest. For example, memo is 3.5, 2.8 or 2.0 mm.
				switch (printFontSize) {
					case 0:
						this.accountTitle = new System.Drawing.Font("ＭＳ ゴシック", 4.0f, GraphicsUnit.Millimeter);
						this.accountTitleTabName = new System.Drawing.Font("ＭＳ ゴシック", 3.0f, GraphicsUnit.Millimeter);
						this.memo = new System.Drawing.Font("ＭＳ ゴシック", 3.5f, GraphicsUnit.Millimeter);
						this.freeMemo = new System.Drawing.Font("ＭＳ ゴシック", 3.0f, GraphicsUnit.Millimeter);
						this.tax = new System.Drawing.Font("ＭＳ ゴシック", 3.0f, GraphicsUnit.Millimeter);
						break;
					case 1:
						this.accountTitle = new System.Drawing.Font("ＭＳ ゴシック", 3.0f, GraphicsUnit.Millimeter);
						this.accountTitleTabName = new System.Drawing.Font("ＭＳ ゴシック", 2.5f, GraphicsUnit.Millimeter);
						this.memo = new System.Drawing.Font("ＭＳ ゴシック", 2.8f, GraphicsUnit.Millimeter);
						this.freeMemo = new System.Drawing.Font("ＭＳ ゴシック", 2.0f, GraphicsUnit.Millimeter);
						this.tax = new System.Drawing.Font("ＭＳ ゴシック", 2.0f, GraphicsUnit.Millimeter);
						break;
					default:
						this.accountTitle = new System.Drawing.Font("ＭＳ ゴシック", 2.5f, GraphicsUnit.Millimeter);
						this.accountTitleTabName = new System.Drawing.Font("ＭＳ ゴシック", 2.0f, GraphicsUnit.Millimeter);
						this.memo = new System.Drawing.Font("ＭＳ ゴシック", 2.0f, GraphicsUnit.Millimeter);
						this.freeMemo = new System.Drawing.Font("ＭＳ ゴシック", 1.7f, GraphicsUnit.Millimeter);
						this.tax = new System.Drawing.Font("ＭＳ ゴシック", 1.7f, GraphicsUnit.Millimeter);
						break;
				}
			}
		};

		// 印字対象レコード
		private class YearAccountTitleRow {
			/// <summary>
			/// The two twelve-entry decimal arrays are allocated with each row, one for amounts and
			/// one for tax, so every entry starts at zero.
			/// </summary>
			public AccountTitleData accountTitle;
			public Decimal[] totalMonth = new Decimal[12];
			public Decimal[] totalMonthTax = new decimal[12];
		};

		// 該当科目区分取引日付
		private class DebtCreditRow {
			public TabData tabData;
			/// <summary>
			/// Both arrays have nineteen entries, and each entry stays null until it is assigned.
			/// </summary>
			public String[] payDate = new String[19];
			public String[] totalMonth = new string[19];
		};

		// 印刷データを保持するクラス
		private class PrintData {
			public static List<TransactionData> data;
			public static Decimal balance;
			public static Decimal totalDebtor;
			public static Decimal totalCreditor;

			public static List<YearAccountTitleRow> dataYearAccountTitleDebtor;
			public static List<YearAccountTitleRow> dataYearAccountTitleCreditor;

			public static List<DebtCreditRow> dataDebtCredit;

			public static int printPos;											// データ出力位置
			public static int printPage;											// 出力用ページ
			public static int printPageNum;										// 出力用総ページ

			/// <summary>
			/// init does not touch fontSize, so a chosen size survives every reset.
			/// </summary>
			public static int fontSize;											// フォントサイズ（ 0:大, 1:普通, 2:小 ）

			/// <summary>
			/// Each list is replaced with a new empty list rather than cleared, so a reference to
			/// an old list keeps its contents. printPage restarts at 1, while printPos and
			/// printPageNum restart at 0.
			/// </summary>
			public static void init() {
				data = new List<TransactionData>();
				balance = 0;
				totalDebtor = 0;
				totalCreditor = 0;
				
				dataYearAccountTitleDebtor = new List<YearAccountTitleRow>();
				dataYearAccountTitleCreditor = new List<YearAccountTitleRow>();

				dataDebtCredit = new List<DebtCreditRow>();
				
				printPos = 0;
				printPage = 1;
				printPageNum = 0;
			}
		};
	}
}
