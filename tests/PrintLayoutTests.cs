/*
 * Previews each print form of the sample to the end and checks the page counts and the balance and
 * totals left in PrintData after the last page. The forms covered are the tab ledgers on each
 * paper, the account title form, the yearly summary, the payment schedule and the search-result
 * list. The expected numbers are those of the sample file, read in the same way as at startup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ElnoZo.Tests {
	/// <summary>
	/// 印刷の各帳票（ジョブ3～7）を、サンプルを起動と同じく読み込んだ印刷画面で最後までプレビュー印刷する
	/// </summary>
	public class PrintLayoutTests {
		// 用紙 0:Ａ４ 1:Ｂ５ 2:コクヨ金銭出納帳（奇数ページに切り替わる） 3:コクヨ銀行勘定帳
		[Theory]
		[InlineData(0, 0, 2, 2, 468428, 124000, 155572)]
		[InlineData(1, 0, 2, 2, 468428, 124000, 155572)]
		[InlineData(2, 0, 2, 1, 468428, 124000, 155572)]
		[InlineData(3, 2, 1, 1, 1079955, 232000, 152045)]
		public void LedgerPrintCarriesTheBalanceToTheLastPage(int paper, int tabKind, int totalPages, int printedPages, int balance, int debtor, int creditor) {
			// totalPages is the page count PrintData computes and printedPages is what the preview
			// draws; the two differ only on paper 2.
			using (PrintForm form = FormDriver.OpenSample()) {
				FormDriver.Choose(form, "cmBox_TabKind", tabKind);
				FormDriver.Choose(form, "cmBox_Paper", paper);
				FormDriver.Choose(form, "cmBox_EndMonth", 11);
				Assert.Equal(printedPages, FormDriver.RunPreview(form));
				Assert.Equal(totalPages, FormDriver.Data<int>("printPageNum"));
				// For tab 0 the balance and totals are the same on papers 0, 1 and 2, so the paper
				// choice changes the layout but not the money.
				Assert.Equal(new decimal[] { balance, debtor, creditor },
					new[] { FormDriver.Data<decimal>("balance"), FormDriver.Data<decimal>("totalDebtor"), FormDriver.Data<decimal>("totalCreditor") });
			}
		}

		[Fact]
		public void RowsBeforeTheStartMonthAreCarriedIntoTheOpeningBalance() {
			using (PrintForm form = FormDriver.OpenSample()) {
				FormDriver.Choose(form, "cmBox_TabKind", 2);
				FormDriver.Choose(form, "cmBox_StartMonth", 2);		// 6月から
				FormDriver.Choose(form, "cmBox_EndMonth", 11);
				// makePrintData is called first so the carried opening balance and the first row
				// can be checked before any page is drawn.
				FormDriver.Call(form, "makePrintData");
				// 1,000,000 + 4～5月の 100,000 - 11,000 - 11,000 + 55,000
				Assert.Equal(1133000m, FormDriver.Data<decimal>("balance"));
				// The first row printed is the first one in the start month.
				Assert.Equal(20240610, FormDriver.Data<List<TransactionData>>("data")[0].date);
				Assert.Equal(1, FormDriver.RunPreview(form));
				// The closing balance equals the full-range result for this tab on paper 3,
				// because the rows before the start month were carried in.
				Assert.Equal(new decimal[] { 1079955, 77000, 130045 },
					new[] { FormDriver.Data<decimal>("balance"), FormDriver.Data<decimal>("totalDebtor"), FormDriver.Data<decimal>("totalCreditor") });
			}
		}

		// 科目 2:消耗品費 は現金と小口現金からの出金だけなので、借方の列に入る
		[Theory]
		[InlineData(0, 0, 12722, 0)]
		[InlineData(1, 0, 12722, 0)]
		[InlineData(2, 0, 12722, 0)]
		[InlineData(2, 1, 0, 0)]
		public void AccountTitlePrintTotalsTheTitlesRows(int paper, int drCr, int debtor, int creditor) {
			using (PrintForm form = FormDriver.OpenSample()) {
				FormDriver.Check(form, "radioBtn_AccountTitle");
				FormDriver.Choose(form, "cmBox_AccountTitle", 2);
				FormDriver.Choose(form, "cmBox_Paper", paper);
				FormDriver.Choose(form, "cmBox_EndMonth", 11);
				// DrCr index 1 keeps all 10 rows in data but leaves both totals at 0, since the
				// title's amounts sit in the debit column.
				FormDriver.Choose(form, "cmBox_DrCrSelect", drCr);
				Assert.Equal(1, FormDriver.RunPreview(form));
				Assert.Equal(10, FormDriver.Data<List<TransactionData>>("data").Count);
				Assert.Equal(new decimal[] { debtor, creditor }, new[] { FormDriver.Data<decimal>("totalDebtor"), FormDriver.Data<decimal>("totalCreditor") });
			}
		}

		[Fact]
		public void AccountTitlePrintTakesPayableRowsAsTheyAreAndSwapsTheOthers() {
			using (PrintForm form = FormDriver.OpenSample()) {
				FormDriver.Check(form, "radioBtn_AccountTitle");
				FormDriver.Choose(form, "cmBox_AccountTitle", 7);		// 資金移動
				FormDriver.Choose(form, "cmBox_EndMonth", 11);
				Assert.Equal(1, FormDriver.RunPreview(form));
				// 買掛帳の支払 99,000 は貸方のまま、他の帳簿は入金が貸方・出金が借方へ
				Assert.Equal(120000m + 132000m + 99000m, FormDriver.Data<decimal>("totalCreditor"));
				// Both sides come to 351,000.
				Assert.Equal(120000m + 132000m + 99000m, FormDriver.Data<decimal>("totalDebtor"));
			}
		}

		[Theory]
		[InlineData("radioBtn_Debtor", 1)]
		[InlineData("radioBtn_Creditor", 1)]
		[InlineData("radioBtn_Both", 2)]
		public void YearlySummaryPrintsTheChosenSides(string side, int pages) {
			using (PrintForm form = FormDriver.OpenSample()) {
				FormDriver.Check(form, "radioBtn_YearAccountTitle");
				FormDriver.Check(form, side);
				// Debit or credit alone gives 1 page, and both give 2; each case also switches the
				// document to landscape.
				Assert.Equal(pages, FormDriver.RunPreview(form));
				Assert.True(FormDriver.Get<System.Drawing.Printing.PrintDocument>(form, "printDocument").DefaultPageSettings.Landscape);
			}
		}

		[Fact]
		public void YearlySummarySumsEachTitleByFiscalMonthWithItsTax() {
			using (PrintForm form = FormDriver.OpenSample()) {
				FormDriver.Check(form, "radioBtn_YearAccountTitle");
				FormDriver.Check(form, "radioBtn_Both");
				FormDriver.RunPreview(form);
				// The row lists are read as IList and their fields by name through FormDriver.Get.
				IList debtorRows = FormDriver.Data<IList>("dataYearAccountTitleDebtor");
				IList creditorRows = FormDriver.Data<IList>("dataYearAccountTitleCreditor");
				Assert.Equal(6, debtorRows.Count);		// 仕入高 消耗品費 旅費交通費 通信費 水道光熱費 雑費（資金移動は除く）
				Assert.Single(creditorRows);	// 売上高
				object supplies = debtorRows[1];
				Assert.Equal("消耗品費", FormDriver.Get<AccountTitleData>(supplies, "accountTitle").name);
				decimal[] month = FormDriver.Get<decimal[]>(supplies, "totalMonth");
				// 5月 = 1,249（課税10% 四捨五入 → 114）+ 1,080（軽減8% 切捨て → 80）
				Assert.Equal(2329m, month[1]);
				// Index 1 is the second fiscal month; its tax is 114 + 80 = 194 across the two
				// rates.
				Assert.Equal(194m, FormDriver.Get<decimal[]>(supplies, "totalMonthTax")[1]);
				// 1月は期首4月から数えて10番目
				Assert.Equal(1249m, month[9]);
				// Index 0 holds the first fiscal month's two sales, 12,000 and 55,000.
				Assert.Equal(12000m + 55000m, FormDriver.Get<decimal[]>(creditorRows[0], "totalMonth")[0]);
			}
		}

		[Fact]
		public void PaymentScheduleListsReceivableBeforePayableOnTheirPayDates() {
			using (PrintForm form = FormDriver.OpenSample()) {
				FormDriver.Choose(form, "cmBox_Paper", 2);
				FormDriver.RunPreview(form);		// コクヨ用紙の後でも、一覧表はＡ４横に戻る
				FormDriver.Check(form, "radioBtn_Pay");
				Assert.Equal(1, FormDriver.RunPreview(form));
				// 1169 is the A4 height in hundredths of an inch (297 mm is about 11.69 in),
				// confirming that the paper was reset after the punched paper.
				Assert.Equal(1169, FormDriver.Get<System.Drawing.Printing.PrintDocument>(form, "printDocument").DefaultPageSettings.PaperSize.Height);
				IList rows = FormDriver.Data<IList>("dataDebtCredit");
				Assert.Equal(2, rows.Count);
				// Kind 3 is expected first, so receivables come before payables.
				Assert.Equal(3, FormDriver.Get<TabData>(rows[0], "tabData").kind);
				// 売掛：月末締め翌月末回収
				Assert.Equal("2024/05/31", FormDriver.Get<string[]>(rows[0], "payDate")[1]);
				// Month totals come preformatted with thousands separators.
				Assert.Equal(new[] { "0", "55,000", "77,000", "0", "33,000" }, FormDriver.Get<string[]>(rows[0], "totalMonth").Take(5));
				// 買掛：20日締め翌々月10日払い。7/18 は7月締め（9月払い）、7/25 は8月締め（10月払い）
				Assert.Equal("2024/06/10", FormDriver.Get<string[]>(rows[1], "payDate")[2]);
				string[] payable = FormDriver.Get<string[]>(rows[1], "totalMonth");
				// Payables are shown as negative amounts in the months they are paid.
				Assert.Equal(new[] { "-33,000", "-44,000", "-22,000" }, new[] { payable[2], payable[5], payable[6] });
			}
		}

		[Theory]
		[InlineData(0)]
		[InlineData(1)]
		public void SearchResultPrintFromTheStartWithAWord(int paper) {
			ElnoZoDatasetMgr dataset = FormDriver.ReadLedger(FormDriver.SamplePath);
			// A search for "代" builds the search-result form; panel1 is hidden there while the
			// paper box stays visible.
			using (PrintForm form = new PrintForm(dataset, Program.searchMemo(dataset, "代"), "代", FormDriver.Options())) {
				form.Show();
				Assert.False(FormDriver.Get<Panel>(form, "panel1").Visible);
				Assert.True(FormDriver.Get<ComboBox>(form, "cmBox_Paper").Visible);
				FormDriver.Choose(form, "cmBox_Paper", paper);
				Assert.Equal(1, FormDriver.RunPreview(form));
				// 電車代 8×860、ガス代 5,500、電気代 8,800 + 9,900、バス代 540（どれも出金なので借方へ）
				Assert.Equal(12, FormDriver.Data<List<TransactionData>>("data").Count);
				// 8 × 860 + 5,500 + 8,800 + 9,900 + 540 = 31,620 over 8 + 1 + 2 + 1 = 12 rows.
				Assert.Equal(31620m, FormDriver.Data<decimal>("totalDebtor"));
			}
		}
	}
}
