/*
 * Exercises page selection, the start page number option, the nudge buttons, the preview summary,
 * printing through the print dialog and the saving of print options, all through FormDriver. Most
 * tests open the sample's full search result on the second paper choice, where 60 rows at 17 a
 * page make 4 pages. They compare the row each page starts from, read from PageStarts, with the
 * totals left in PrintData. Because those totals are static, each check reads them right after the
 * preview that set them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace ElnoZo.Tests {
	/// <summary>
	/// ページの指定と印刷オプション（ジョブ8）、プレビューの要約（ジョブ9）、印刷（ジョブ10）、オプションの保存（ジョブ11）
	/// </summary>
	public class PageOptionTests {
		// 全取引（60件）の検索結果をＢ５（1ページ17行）で：4ページ、各ページの書き始めは 0, 17, 34, 51
		static PrintForm OpenAllRowsOnB5(OptionDataMgr options = null) {
			// An empty search word gives every transaction of the sample, printed as a
			// search-result list.
			ElnoZoDatasetMgr dataset = FormDriver.ReadLedger(FormDriver.SamplePath);
			PrintForm form = new PrintForm(dataset, Program.searchMemo(dataset, ""), "", options ?? FormDriver.Options());
			// Paper index 1 holds 17 rows a page here: 60 rows give ceil(60 / 17) = 4 pages
			// starting at rows 0, 17, 34 and 51.
			FormDriver.Choose(form, "cmBox_Paper", 1);
			return form;
		}

		static void SelectPages(PrintForm form, string pages) {
			FormDriver.Check(form, "radioBtn_PageSelect");
			// Only the text is set and no handler runs, so the selection is parsed when the print
			// data is built; a bad entry then makes RunPreview return -1.
			FormDriver.Get<TextBox>(form, "textBox_PageSelect").Text = pages;
		}

		/// <summary>
		/// Odd pages are 1 and 3 (rows 0 and 34), and even pages are 2 and 4 (rows 17 and 51). The
		/// selection "4,1-2" comes out in page order as 0, 17, 51.
		/// </summary>
		[Theory]
		[InlineData("radioBtn_PageAll", "", new[] { 0, 17, 34, 51 })]
		[InlineData("radioBtn_PageOdd", "", new[] { 0, 34 })]
		[InlineData("radioBtn_PageEven", "", new[] { 17, 51 })]
		[InlineData("radioBtn_PageSelect", "2", new[] { 17 })]
		[InlineData("radioBtn_PageSelect", "1,3", new[] { 0, 34 })]
		[InlineData("radioBtn_PageSelect", "4,1-2", new[] { 0, 17, 51 })]
		public void OnlyTheChosenPagesArePrintedAndTheTotalsCoverEveryRow(string radio, string pages, int[] starts) {
			using (PrintForm form = OpenAllRowsOnB5()) {
				FormDriver.Check(form, radio);
				FormDriver.Get<TextBox>(form, "textBox_PageSelect").Text = pages;
				Assert.Equal(starts.Length, FormDriver.RunPreview(form));
				Assert.Equal(starts, FormDriver.PageStarts);
				// Even with pages skipped, debit plus credit in the totals must equal the sum over
				// every row, so skipped pages are still added into the totals.
				decimal all = FormDriver.Data<List<TransactionData>>("data").Sum(row => row.debtor + row.creditor);
				Assert.Equal(all, FormDriver.Data<decimal>("totalDebtor") + FormDriver.Data<decimal>("totalCreditor"));
			}
		}

		/// <summary>
		/// "1-" and "a" are malformed, "3-1" runs backwards, and "2,5" names page 5 of only 4
		/// pages.
		/// </summary>
		[Theory]
		[InlineData("1-", "指定ページの入力形式に誤りがあります")]
		[InlineData("a", "指定ページの入力形式に誤りがあります")]
		[InlineData("3-1", "ハイフン(-)の指定に誤りがあります")]
		[InlineData("2,5", "指定されたページが総ページ数を超えています")]
		public void AMalformedOrTooLargeSelectionIsRefusedWithAMessage(string pages, string message) {
			using (PrintForm form = OpenAllRowsOnB5()) {
				SelectPages(form, pages);
				int printed = 0;
				// The message box is modal, so CloseDialogs closes it and collects its text;
				// exactly one message is expected.
				List<string> shown = FormDriver.CloseDialogs(() => printed = FormDriver.RunPreview(form));
				Assert.Equal(-1, printed);
				Assert.StartsWith(message, Assert.Single(shown));
			}
		}

		[Fact]
		public void SelectedPagesAreSortedWithoutDuplicates() {
			using (PrintForm form = OpenAllRowsOnB5()) {
				SelectPages(form, "5,2-4,3,9");
				// printPageNum is set by hand to 9 so that page 9 is in range without building any
				// print data.
				FormDriver.SetData("printPageNum", 9);
				Assert.True((bool)FormDriver.Call(form, "CreatePrintPageSelectNumList"));
				// 2-4 expands to 2, 3, 4 and the second 3 is dropped, so "5,2-4,3,9" becomes 2, 3,
				// 4, 5, 9.
				Assert.Equal(new[] { 2, 3, 4, 5, 9 }, FormDriver.Get<List<int>>(form, "printPageSelectNumList"));
			}
		}

		// 現金出納帳をＢ５（1ページ18行、2ページ）で：偶数ページも2ページ目の指定も、1ページ目の行を残高と合計に入れてから始める
		[Theory]
		[InlineData("radioBtn_PageEven", "")]
		[InlineData("radioBtn_PageSelect", "2")]
		public void SkippedPagesAreCarriedIntoTheBalanceAndTotals(string radio, string pages) {
			// On the cash ledger the second paper choice holds 18 rows a page, so both the
			// even-pages radio and the selection "2" start at row 18.
			using (PrintForm form = FormDriver.OpenSample()) {
				FormDriver.Choose(form, "cmBox_Paper", 1);
				// Index 11 is the twelfth month counted from the box's first entry, so the range
				// covers the whole year.
				FormDriver.Choose(form, "cmBox_EndMonth", 11);
				FormDriver.Check(form, radio);
				FormDriver.Get<TextBox>(form, "textBox_PageSelect").Text = pages;
				// makePrintData is called directly after init so the state can be checked before
				// any page is drawn; the skipped first page must already be folded in.
				FormDriver.InitPrintData();
				Assert.True((bool)FormDriver.Call(form, "makePrintData"));
				List<TransactionData> firstPage = FormDriver.Data<List<TransactionData>>("data").Take(18).ToList();
				Assert.Equal(18, FormDriver.Data<int>("printPos"));
				// The balance is the starting 500,000 plus the first page's debits minus its
				// credits; only the debit total is checked against those rows.
				Assert.Equal(500000m + firstPage.Sum(row => row.debtor - row.creditor), FormDriver.Data<decimal>("balance"));
				Assert.Equal(firstPage.Sum(row => row.debtor), FormDriver.Data<decimal>("totalDebtor"));
				// Only the one chosen page is drawn, and the closing balance matches the one the
				// full print reaches in the layout tests.
				Assert.Equal(1, FormDriver.RunPreview(form));
				Assert.Equal(468428m, FormDriver.Data<decimal>("balance"));
			}
		}

		// 科目 2:消耗品費 を60行にして経費明細帳（1ページ目28行、以降27行）で3ページ目だけ：書き始めは 28 + 27 = 55 行目
		[Fact]
		public void PagesSkippedOnTheCostFormHoldTwentyEightRowsOnlyOnPageOne() {
			string errMsg, logMsg;
			ElnoZoDatasetMgr dataset = FormDriver.ReadLedger(FormDriver.SamplePath);
			List<TransactionData> rows;
			// Finds the rows of title id 2 only (allTitles false, idTitle 2), which are 10 in the
			// sample.
			dataset.getSearchData(out errMsg, out logMsg, out rows, true, 0, false, 2, false, "", false, "", false, 0, 0, false, 0, 0);
			// Adds 50 more copies by cycling over those rows with i % rows.Count, giving 10 + 50 =
			// 60 rows for the title.
			for (int i = 0; i < 50; i++) dataset.addTransaction(out errMsg, out logMsg, rows[i % rows.Count]);
			using (PrintForm form = new PrintForm(dataset, FormDriver.Options())) {
				FormDriver.Check(form, "radioBtn_AccountTitle");
				FormDriver.Choose(form, "cmBox_AccountTitle", 2);
				// Skipping pages 1 and 2 must use each page's own capacity; treating every page as
				// 28 rows would start page 3 at 56 instead of 55.
				FormDriver.Choose(form, "cmBox_Paper", 2);
				FormDriver.Choose(form, "cmBox_EndMonth", 11);
				SelectPages(form, "3");
				Assert.Equal(1, FormDriver.RunPreview(form));
				Assert.Equal(new[] { 55 }, FormDriver.PageStarts);
			}
		}

		[Fact]
		public void TheStartPageNumberIsCheckedAndASavedChoiceStillPrints() {
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ini");
			// A fresh options file with only the start page number option on makes the form open
			// with "1" in the number box.
			File.WriteAllText(file, "printNumPrintPage=True\n");
			using (PrintForm form = new PrintForm(FormDriver.ReadLedger(FormDriver.SamplePath), FormDriver.Options(file))) {
				TextBox number = FormDriver.Get<TextBox>(form, "textBox_NumPrint");
				Assert.Equal("1", number.Text);
				Assert.Equal("印刷開始ページ番号", FormDriver.Get<Label>(form, "label_NumPrint1").Text);
				FormDriver.Choose(form, "cmBox_Paper", 2);
				// With the option on, a preview on the third paper choice still prints its one
				// page.
				Assert.Equal(1, FormDriver.RunPreview(form));

				number.Text = "12345";
				// Leaving the box with five digits shows one message and puts the value back to 1.
				List<string> shown = FormDriver.CloseDialogs(() => FormDriver.Call(form, "textBox_NumPrint_Leave", number, EventArgs.Empty));
				Assert.StartsWith("印刷開始ページ番号は4桁以内", Assert.Single(shown));
				Assert.Equal("1", number.Text);

				CheckBox check = FormDriver.Get<CheckBox>(form, "chkBox_NumPrintPage");
				check.Checked = false;
				// Unticking the option switches the label back to the print text mode and clears
				// the box.
				FormDriver.Call(form, "chkBox_NumPrintPage_Click", check, EventArgs.Empty);
				Assert.Equal(new[] { "印刷文字", "" }, new[] { FormDriver.Get<Label>(form, "label_NumPrint1").Text, number.Text });
				number.Text = "abc";
				// With the option off, non-numeric text is left without any message.
				Assert.Empty(FormDriver.CloseDialogs(() => FormDriver.Call(form, "textBox_NumPrint_Leave", number, EventArgs.Empty)));
			}
		}

		[Fact]
		public void TheNudgeButtonsMoveThePrintedPageByAMillimetre() {
			using (PrintForm form = FormDriver.OpenSample()) {
				// The first preview records the origin before any adjustment, for comparison.
				FormDriver.RunPreview(form);
				System.Drawing.PointF before = FormDriver.PageOffsets[0];
				FormDriver.Call(form, "btn_Right_Click", null, EventArgs.Empty);
				FormDriver.Call(form, "btn_Right_Click", null, EventArgs.Empty);
				FormDriver.Call(form, "btn_Left_Click", null, EventArgs.Empty);
				FormDriver.Call(form, "btn_Top_Click", null, EventArgs.Empty);
				FormDriver.Call(form, "btn_Top_Click", null, EventArgs.Empty);
				FormDriver.Call(form, "btn_Bottom_Click", null, EventArgs.Empty);
				// Right twice and left once gives X = +1; top twice and bottom once gives Y = -1.
				Assert.Equal(new[] { "1", "-1" }, new[] { FormDriver.Get<Label>(form, "label_AdjustX").Text, FormDriver.Get<Label>(form, "label_AdjustY").Text });
				FormDriver.RunPreview(form);
				// The first page's origin moves by exactly those amounts, checked to three decimal
				// places.
				Assert.Equal(before.X + 1, FormDriver.PageOffsets[0].X, 3);
				Assert.Equal(before.Y - 1, FormDriver.PageOffsets[0].Y, 3);
			}
		}

		[Fact]
		public void PreviewSummaryOnPunchedPaperWarnsOfMixedFacesAndThePreviewDialogShowsThePages() {
			using (PrintForm form = FormDriver.OpenSample()) {
				form.Show();	// 見えているかどうかは表示したフォームでしか分からない
				FormDriver.Choose(form, "cmBox_Paper", 2);
				FormDriver.Choose(form, "cmBox_EndMonth", 11);
				SelectPages(form, "1-2");
				// Fills the summary labels and the preview image for the third paper choice with
				// pages 1-2 selected.
				FormDriver.Call(form, "btn_checkPreview_Click", null, EventArgs.Empty);
				Assert.Equal("[ 印刷用紙 ] コクヨ金銭出納帳（左穴面）", FormDriver.Get<Label>(form, "label_PrintPaper").Text);
				Assert.Equal("[ 総ページ数 ] 2ページ", FormDriver.Get<Label>(form, "label_TotalPage").Text);
				Assert.Equal("[ 印刷対象 ] 1-2ページ", FormDriver.Get<Label>(form, "label_PrintPage").Text);
				// The caution label is shown for this paper with this page range.
				Assert.True(FormDriver.Get<Label>(form, "label_CautionString").Visible);
				Assert.NotNull(FormDriver.Get<PictureBox>(form, "PreviewImage").Image);

				// Record is wrapped around the preview dialog button so its drawn pages are
				// logged; the second page of this paper starts at row 27, and Distinct drops any
				// page drawn more than once.
				using (FormDriver.Record(form)) {
					Assert.Empty(FormDriver.CloseDialogs(() => FormDriver.Call(form, "btn_Preview_Click", null, EventArgs.Empty)));
					Assert.Equal(new[] { 0, 27 }, FormDriver.PageStarts.Distinct());
				}
			}
		}

		[Fact]
		public void PreviewSummarySaysSoWhenTheRangeHoldsNoRows() {
			using (PrintForm form = FormDriver.OpenSample()) {
				form.Show();
				// Tab index 1 from start month index 11 holds no rows, so the summary shows the
				// no-data message, hides the page count and leaves no preview image.
				FormDriver.Choose(form, "cmBox_TabKind", 1);
				FormDriver.Choose(form, "cmBox_StartMonth", 11);
				FormDriver.Call(form, "btn_checkPreview_Click", null, EventArgs.Empty);
				Assert.Equal("指定した条件の範囲にデータが存在しません", FormDriver.Get<Label>(form, "label_PrintPaper").Text);
				Assert.False(FormDriver.Get<Label>(form, "label_TotalPage").Visible);
				Assert.Null(FormDriver.Get<PictureBox>(form, "PreviewImage").Image);
			}
		}

		/// <summary>
		/// Runs of consecutive pages are joined with a hyphen, so 1, 2, 3, 5, 7, 8 shows as "1-3,
		/// 5, 7-8"; of 11 pages only the first 9 are listed, followed by "...".
		/// </summary>
		[Theory]
		[InlineData(new[] { 1, 2, 3, 5, 7, 8 }, "1-3, 5, 7-8ページ")]
		[InlineData(new[] { 2 }, "2ページ")]
		[InlineData(new[] { 1, 3, 5, 7, 9, 11, 13, 15, 17, 19, 21 }, "1, 3, 5, 7, 9, 11, 13, 15, 17...ページ")]
		public void SelectedPagesAreShownInCompactForm(int[] pages, string text) {
			using (PrintForm form = FormDriver.OpenSample()) {
				FormDriver.Check(form, "radioBtn_PageSelect");
				// The list is changed in place, bypassing the text box parser, and
				// checkPreviewReload redraws the summary from it.
				List<int> list = FormDriver.Get<List<int>>(form, "printPageSelectNumList");
				list.Clear();
				list.AddRange(pages);
				FormDriver.Call(form, "checkPreviewReload");
				Assert.Equal("[ 印刷対象 ] " + text, FormDriver.Get<Label>(form, "label_PrintPage").Text);
			}
		}

		[Fact]
		public void PrintGoesThroughThePrintDialogToAPdfOfTheChosenPages() {
			// The printed output is expected as a PDF in a PDF folder under the user's profile,
			// written no earlier than one second before the test started.
			string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
			DateTime started = DateTime.Now.AddSeconds(-1);
			using (PrintForm form = OpenAllRowsOnB5()) {
				SelectPages(form, "2-3");
				Assert.Empty(FormDriver.CloseDialogs(() => FormDriver.Call(form, "btn_Preview_Click", null, EventArgs.Empty)));	// 利用者は印刷の前にプレビューを見る
				Assert.Empty(FormDriver.CloseDialogs(() => FormDriver.Call(form, "btn_Print_Click", null, EventArgs.Empty), form));
			}
			string pdf = null;
			// Polls up to 100 times at 200 ms (about 20 s), since the file may appear only after
			// the print call returns.
			for (int i = 0; i < 100 && pdf == null; i++) {
				System.Threading.Thread.Sleep(200);
				pdf = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pdf").FirstOrDefault(f => File.GetLastWriteTime(f) >= started) : null;
			}
			Assert.NotNull(pdf);
			// A further half second lets the file be written out before it is read.
			System.Threading.Thread.Sleep(500);
			// Latin-1 maps every byte to one char, so binary streams do not break the read; the
			// lookahead skips "/Type /Pages", so pages 2-3 give 2 matches.
			Assert.Equal(2, Regex.Matches(File.ReadAllText(pdf, System.Text.Encoding.GetEncoding("iso-8859-1")), @"/Type\s*/Page(?!s)").Count);
		}

		[Fact]
		public void ClosingSavesThePrintOptionsAndTheNextStartShowsThem() {
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ini");
			string[] boxes = { "chkBox_PrintPageNumber", "chkBox_PrintCompany", "chkBox_AccountingPeriod", "chkBox_PrintMonth", "chkBox_NoTitle", "chkBox_NumPrintPage" };
			bool[] chosen = { false, true, false, true, true, true };
			using (PrintForm form = new PrintForm(FormDriver.ReadLedger(FormDriver.SamplePath), FormDriver.Options(file))) {
				for (int i = 0; i < boxes.Length; i++) FormDriver.Get<CheckBox>(form, boxes[i]).Checked = chosen[i];
				// The close button saves the six option boxes to the given file.
				FormDriver.Call(form, "btn_Close_Click", null, EventArgs.Empty);
			}
			// A new form read from the same file must show the saved choices, and so must the
			// search-result form built by OpenAllRowsOnB5.
			using (PrintForm form = new PrintForm(FormDriver.ReadLedger(FormDriver.SamplePath), FormDriver.Options(file))) {
				Assert.Equal(chosen, boxes.Select(name => FormDriver.Get<CheckBox>(form, name).Checked));
			}
			using (PrintForm form = OpenAllRowsOnB5(FormDriver.Options(file))) {
				Assert.Equal(chosen, boxes.Select(name => FormDriver.Get<CheckBox>(form, name).Checked));
			}
		}

		[Fact]
		public void TheEditableSettingsAndFontSizesPrintEveryLayout() {
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ini");
			// Turns on three settings in a fresh options file, and checks that OptionDataMgr reads
			// all three.
			File.WriteAllText(file, "dspCalendarChange=True\ndspBalanceAllLine=True\nprintTaxingDistrict=True\n");
			OptionDataMgr options = FormDriver.Options(file);
			Assert.True(options.dspCalendarChange && options.dspBalanceAllLine && options.printTaxingDistrict);
			using (PrintForm form = new PrintForm(FormDriver.ReadLedger(FormDriver.SamplePath), options)) {
				FormDriver.Choose(form, "cmBox_EndMonth", 11);
				for (int size = 0; size < 3; size++) {
					FormDriver.Choose(form, "cmBox_FontSize", size);
					// The full year of the cash ledger must give 2 pages at each of the three font
					// sizes.
					Assert.Equal(2, FormDriver.RunPreview(form));
				}
				Assert.Equal(new[] { "大", "普通", "小" }, FormDriver.Get<ComboBox>(form, "cmBox_FontSize").Items.Cast<string>());
				foreach (string kind in new[] { "radioBtn_AccountTitle", "radioBtn_YearAccountTitle", "radioBtn_Pay" }) {
					FormDriver.Check(form, kind);
					// Each of the other print kinds must print at least one page with these
					// settings.
					Assert.True(FormDriver.RunPreview(form) > 0, kind);
				}
			}
		}
	}
}
