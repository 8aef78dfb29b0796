/*
 * Prints one page of a tab's ledger in two layouts, a cash book with an account-title column and a
 * bank book without one, each measured in millimetres. Each call draws the era year, the title,
 * the row carried in from before, up to one page of entries from PrintData.data starting at
 * PrintData.printPos, and a closing totals row. Progress between pages is kept in PrintData:
 * printPos, balance, totalDebtor and totalCreditor are updated as rows are drawn. The next call
 * therefore resumes where this one stopped. The bool result is false once the last page has been
 * drawn or the position has run past the data.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Globalization;

namespace ElnoZo
{
	public partial class PrintForm : Form
	{
		/// <summary>
		/// Draws the current cash book page and returns true while further pages remain;
		/// PrintData.data must hold at least one entry, because element 0 is read for the year.
		/// </summary>
		private bool printTab_Cash(PrintPageEventArgs e)
		{
			// Rows per page; this one constant drives the page count, the page number and the
			// point where the loop stops.
			const int TAB_CASH_MAX_ROW = LINE_NUM_TAB_CASH;			//１ページあたりの出力行数
			const float TAB_CASH_WIDE = 187.0f;			//ページ横幅
			const float TAB_CASH_HIGH = 7.0f;			//行高さ
			const float TAB_CASH_TITLE_TOP = 18.0f;		//タイトル高さ
			const float TAB_CASH_NUM_TOP = 9.0f;		//ページ番号開始高さ
			// The page number sits at the right when the binding margin is on the left, and at the
			// left otherwise.
			const float TAB_CASH_L_NUM_LEFT = 143.0f;	//ページ番号開始位置(とじしろあり)
			const float TAB_CASH_R_NUM_LEFT = 12.0f;	//ページ番号開始位置(とじしろなし)
			const float TAB_CASH_HOLE_LEFT = 10.5f;		//とじしろ幅
			const float TAB_CASH_YEAR_LEFT = 3.0f;			//年表示開始位置
			const float TAB_CASH_YEAR_WIDE = 6.0f;			//年表示幅
			const float TAB_CASH_BACKWORD_TOP = 37.0f; 	//標題行開始位置
			// 47 - 4 evaluates to 43 mm, the same table top the bank layout uses.
			const float TAB_CASH_TABLE_TOP = 47.0f - 4;		//表開始位置
			const float TAB_CASH_MONTH_LEFT = 9.0f;		//月表示開始位置
			const float TAB_CASH_MONTH_WIDE = 9.0f;		//月表示幅
			const float TAB_CASH_DAY_LEFT = 14.0f; 		//日表示開始位置
			const float TAB_CASH_DAY_WIDE = 5.0f;			//日表示幅
			const float TAB_CASH_ACCOUNT_TITLE_LEFT = 14.0f;		//科目名表示開始位置
			const float TAB_CASH_ACCOUNT_TITLE_WIDE = 20.0f;	//科目名表示幅
			const float TAB_CASH_MEMO_LEFT = 34.0f;	//摘要表示開始位置
			const float TAB_CASH_MEMO_WIDE = 41.0f;		//摘要表示幅
			const float TAB_CASH_DEBTOR_LEFT = 98.0f;	//借方表示開始位置
			const float TAB_CASH_CREDITOR_LEFT = 130.0f;	//貸方表示開始位置
			const float TAB_CASH_BALANCE_LEFT = 162.0f;	//残高表示開始位置
			// Each amount is drawn as up to 8 digit cells of this width, starting at the column's
			// left position.
			const float TAB_CASH_MONEY_DIGIT_WIDE = 3.0f;			//金額１文字分表示域幅

			// Added to each row's top so the text sits slightly below the printed rule line.
			const float TAB_CASH_TEXT_ADJUST_Y = 0.7f;			//文字位置調整

			string str;
			// The font set follows the font-size choice made in the combo box.
			PrintFontSet fontset = new PrintFontSet(cmBox_FontSize.SelectedIndex);

			SolidBrush blackBrush = new SolidBrush(Color.Black);
			RectangleF rct;
			// NoWrap keeps every cell on a single line, so a long memo cannot spill into the row
			// below.
			StringFormat stringFormat = new StringFormat(StringFormatFlags.NoWrap);
			float drawStrHeight;
			DateTime dt;
			// Used below to turn the Gregorian year of the first entry into a Japanese era year.
			JapaneseCalendar japaneseCalendar = new JapaneseCalendar();

			//Specify the coordinate unit in millimeter units
			e.Graphics.PageUnit = GraphicsUnit.Millimeter;

			//When printing, offset by the origin of the printable area
			if (flgPrint) {
				//Set the printable area manually
				e.Graphics.TranslateTransform(
					(float)(PrinterUnitConvert.Convert(printDocument.DefaultPageSettings.PrintableArea.Left, PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter) / -10),
					(float)(PrinterUnitConvert.Convert(printDocument.DefaultPageSettings.PrintableArea.Top, PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter) / -10)
				);
			}

			//Shift by the adjustment values and the binding margin
			e.Graphics.TranslateTransform( int.Parse(label_AdjustX.Text) + ((radioBtn_LeftHole.Checked) ? TAB_CASH_HOLE_LEFT : 0.5f), int.Parse(label_AdjustY.Text));

			//会社名
			CompanyData settingCompanyData;
			TabData tabData;
			AccountTitleData titleData;
			string errMsg, logMsg;
			dataset.companyData.get(out errMsg, out logMsg, out settingCompanyData);

			// Page count rounded up: with 45 entries and a 20-row page, 45 / 20 = 2 plus 1 for the
			// remainder 5 gives 3 pages.
			int printEnd = PrintData.data.Count / TAB_CASH_MAX_ROW + ((PrintData.data.Count % TAB_CASH_MAX_ROW == 0) ? 0 : 1);
			// The current page is derived from where printing resumes: printPos 40 with 20 rows
			// gives page 3.
			int printCount = PrintData.printPos / TAB_CASH_MAX_ROW + 1;

			//Calendar
			dt = new DateTime(int.Parse((PrintData.data[0].date).ToString().Substring(0, 4)), 1, 1);
			// The first four characters of the date's string form are read as the year, and
			// GetYear returns the era year for 1 January of that year.
			str = japaneseCalendar.GetYear(dt).ToString();
			drawStrHeight = fontset.date.GetHeight(e.Graphics);
			// Right-aligned in a 6 mm box at a fixed height of 26.2 mm.
			rct = new RectangleF(TAB_CASH_YEAR_LEFT, 26.2f, TAB_CASH_YEAR_WIDE, drawStrHeight);
			stringFormat.Alignment = StringAlignment.Far;
			e.Graphics.DrawString(str, fontset.date, blackBrush, rct, stringFormat);

			if (!chkBox_NoTitle.Checked) {
				// The title is the name of the tab chosen in the combo box; the no-title checkbox
				// suppresses it.
				str = tabList[cmBox_TabName.SelectedIndex].name;
				drawStrHeight = fontset.title.GetHeight(e.Graphics);
				// The rectangle ends at TAB_CASH_TITLE_TOP, so a larger title font grows upward
				// rather than into the table.
				rct = new RectangleF(0, TAB_CASH_TITLE_TOP - drawStrHeight, TAB_CASH_WIDE, drawStrHeight);
				stringFormat.Alignment = StringAlignment.Center;
				e.Graphics.DrawString(str, fontset.title, blackBrush, rct, stringFormat);
			}

			if (chkBox_NumPrintPage.Checked) {
				//Page number
				str = (printCount + int.Parse(textBox_NumPrint.Text) - 1).ToString();
				drawStrHeight = fontset.number.GetHeight(e.Graphics);
				rct = new RectangleF(((radioBtn_LeftHole.Checked) ? TAB_CASH_L_NUM_LEFT : TAB_CASH_R_NUM_LEFT),
									 TAB_CASH_NUM_TOP - drawStrHeight,
									 25.0f, drawStrHeight);
				stringFormat.Alignment = StringAlignment.Center;
				e.Graphics.DrawString(str, fontset.number, blackBrush, rct, stringFormat);
			} else if (textBox_NumPrint.Text != "") {
				//Fixed page number text
				str = textBox_NumPrint.Text;
				drawStrHeight = fontset.number.GetHeight(e.Graphics);
				rct = new RectangleF(((radioBtn_LeftHole.Checked) ? TAB_CASH_L_NUM_LEFT : TAB_CASH_R_NUM_LEFT),
									 TAB_CASH_NUM_TOP - drawStrHeight,
									 25.0f, drawStrHeight);
				stringFormat.Alignment = StringAlignment.Center;
				e.Graphics.DrawString(str, fontset.number, blackBrush, rct, stringFormat);
			}

			// From page 2 on, the carried-in row shows the running debit and credit totals
			// accumulated so far. On page 1 only a label is shown, choosing the opening-balance
			// text when the start month is the first item and the previous-month text otherwise.
			if (printCount >= 2) {
				//Printing the(previous total)
				drawMoneyKokuyoFormat(e, fontset.money, PrintData.totalDebtor.ToString(), TAB_CASH_DEBTOR_LEFT, TAB_CASH_BACKWORD_TOP + TAB_CASH_TEXT_ADJUST_Y,
									  TAB_CASH_MONEY_DIGIT_WIDE, 8);
				drawMoneyKokuyoFormat(e, fontset.money, PrintData.totalCreditor.ToString(), TAB_CASH_CREDITOR_LEFT, TAB_CASH_BACKWORD_TOP + TAB_CASH_TEXT_ADJUST_Y,
									  TAB_CASH_MONEY_DIGIT_WIDE, 8);
				str = "<<前ページからの繰越>>";
			} else if (cmBox_StartMonth.SelectedIndex == 0) {
				str = "<<期首残高>>";
			} else {
				str = "<<前月繰越>>";
			}
		
			drawStrHeight = fontset.col_Small.GetHeight(e.Graphics);
			rct = new RectangleF(TAB_CASH_MEMO_LEFT, TAB_CASH_BACKWORD_TOP + TAB_CASH_TEXT_ADJUST_Y, TAB_CASH_MEMO_WIDE, drawStrHeight);
			stringFormat.Alignment = StringAlignment.Center;
			e.Graphics.DrawString(str, fontset.col_Small, blackBrush, rct, stringFormat);
			// The carried-in balance is drawn on every page, using whatever PrintData.balance
			// holds on entry.
			drawMoneyKokuyoFormat(e, fontset.money, PrintData.balance.ToString(), TAB_CASH_BALANCE_LEFT, TAB_CASH_BACKWORD_TOP + TAB_CASH_TEXT_ADJUST_Y,
								  TAB_CASH_MONEY_DIGIT_WIDE, 8);

			int writeIndex;
			// Stops at the page's row limit or at the end of the data, whichever comes first;
			// writeIndex is kept after the loop because the totals row goes directly beneath the
			// last written row.
			for (writeIndex = 0; (writeIndex < TAB_CASH_MAX_ROW) && (PrintData.printPos < PrintData.data.Count); writeIndex++) {
				//Monthly display
				if ((writeIndex == 0) || (PrintData.data[PrintData.printPos].date != PrintData.data[PrintData.printPos - 1].date)) {
					//month
					str = (PrintData.data[PrintData.printPos].date).ToString().Substring(4, 2);
					// Month is characters 4–5 and day characters 6–7 of the date's string form.
					// Both appear only on a page's first row or when the date differs from the
					// previous entry, and the writeIndex == 0 test short-circuits before printPos
					// - 1 could be read.
					drawStrHeight = fontset.date.GetHeight(e.Graphics);
					// The box starts at left minus width, so its right edge lands on the constant
					// and Far alignment right-justifies the digits there: the month fills 0–9 mm
					// and the day 9–14 mm.
					rct = new RectangleF(TAB_CASH_MONTH_LEFT - TAB_CASH_MONTH_WIDE, TAB_CASH_TABLE_TOP + TAB_CASH_HIGH * writeIndex + TAB_CASH_TEXT_ADJUST_Y,
										 TAB_CASH_MONTH_WIDE, drawStrHeight);
					stringFormat.Alignment = StringAlignment.Far;
					e.Graphics.DrawString(str, fontset.date, blackBrush, rct, stringFormat);

					//Date
					str = (PrintData.data[PrintData.printPos].date).ToString().Substring(6, 2);
					drawStrHeight = fontset.date.GetHeight(e.Graphics);
					rct = new RectangleF(TAB_CASH_DAY_LEFT - TAB_CASH_DAY_WIDE, TAB_CASH_TABLE_TOP + TAB_CASH_HIGH * writeIndex + TAB_CASH_TEXT_ADJUST_Y,
										 TAB_CASH_DAY_WIDE, drawStrHeight);
					stringFormat.Alignment = StringAlignment.Far;
					e.Graphics.DrawString(str, fontset.date, blackBrush, rct, stringFormat);
				}

				//Account title
				dataset.accountTitle.getById(out errMsg, out logMsg, out titleData, PrintData.data[PrintData.printPos].idAccountTitle);
				// The account title name is looked up by the entry's id through getById.
				str = titleData.name;
				// The row height here is the font's Size rather than its GetHeight line height.
				drawStrHeight = fontset.accountTitle.Size;
				rct = new RectangleF(TAB_CASH_ACCOUNT_TITLE_LEFT, TAB_CASH_TABLE_TOP + TAB_CASH_HIGH * writeIndex + TAB_CASH_TEXT_ADJUST_Y,
									 TAB_CASH_ACCOUNT_TITLE_WIDE, drawStrHeight);
				stringFormat.Alignment = StringAlignment.Near;
				e.Graphics.DrawString(str, fontset.accountTitle, blackBrush, rct, stringFormat);

				//abstract
				str = PrintData.data[PrintData.printPos].memo;
				//If linked, append the name of the companion tab
				if (PrintData.data[PrintData.printPos].companionTab) {
					// For a linked entry, the companion tab's name is appended to the memo inside
					// double angle brackets.
					dataset.tab.getById(out errMsg, out logMsg, out tabData, PrintData.data[PrintData.printPos].idCompanionTab);
					str += "《" + tabData.name + "》";
				}
				drawStrHeight = fontset.memo.GetHeight(e.Graphics);
				rct = new RectangleF(TAB_CASH_MEMO_LEFT, TAB_CASH_TABLE_TOP + TAB_CASH_HIGH * writeIndex + TAB_CASH_TEXT_ADJUST_Y,
									 TAB_CASH_MEMO_WIDE, drawStrHeight);
				stringFormat.Alignment = StringAlignment.Near;
				e.Graphics.DrawString(str, fontset.memo, blackBrush, rct, stringFormat);

				//Debtor
				if (PrintData.data[PrintData.printPos].debtor != 0) {
					// A debit raises the running balance and the debit total; a zero amount is
					// neither drawn nor added.
					PrintData.balance += PrintData.data[PrintData.printPos].debtor;
					PrintData.totalDebtor += PrintData.data[PrintData.printPos].debtor;
					drawMoneyKokuyoFormat(e, fontset.money, PrintData.data[PrintData.printPos].debtor.ToString(),
										  TAB_CASH_DEBTOR_LEFT, TAB_CASH_TABLE_TOP + TAB_CASH_HIGH * writeIndex + TAB_CASH_TEXT_ADJUST_Y,
										  TAB_CASH_MONEY_DIGIT_WIDE, 8);
				}
			
				//credit
				if (PrintData.data[PrintData.printPos].creditor != 0) {
					// A credit lowers the running balance and raises the credit total.
					PrintData.balance -= PrintData.data[PrintData.printPos].creditor;
					PrintData.totalCreditor += PrintData.data[PrintData.printPos].creditor;
					drawMoneyKokuyoFormat(e, fontset.money, PrintData.data[PrintData.printPos].creditor.ToString(),
										  TAB_CASH_CREDITOR_LEFT, TAB_CASH_TABLE_TOP + TAB_CASH_HIGH * writeIndex + TAB_CASH_TEXT_ADJUST_Y,
										  TAB_CASH_MONEY_DIGIT_WIDE, 8);
				}

				//balance
				if ((TAB_CASH_MAX_ROW - 1 == writeIndex) ||
					(PrintData.printPos == PrintData.data.Count - 1) ||
					(PrintData.data[PrintData.printPos].date != PrintData.data[PrintData.printPos + 1].date) ||
					optiondataset.dspBalanceAllLine)
				{
					// The balance is shown on a page's last row, on the final entry, on the last
					// entry of a date, or on every row when the option dspBalanceAllLine is set.
					// The end-of-data test short-circuits before printPos + 1 is indexed.
					drawMoneyKokuyoFormat(e, fontset.money, PrintData.balance.ToString(),
										  TAB_CASH_BALANCE_LEFT, TAB_CASH_TABLE_TOP + TAB_CASH_HIGH * writeIndex + TAB_CASH_TEXT_ADJUST_Y,
										  TAB_CASH_MONEY_DIGIT_WIDE, 8);
				}

				// Advancing the shared position here is what lets the next call continue from the
				// following entry.
				PrintData.printPos++;
			}

			// On the last page the label names the period: the all-year text when the range covers
			// items 0 to 11, one month's item text when start and end match, otherwise a range of
			// the two items.
			if (printCount == printEnd) {
				if ((cmBox_StartMonth.SelectedIndex == 0) && (cmBox_EndMonth.SelectedIndex == 11)) {
					str = "【合計】";
				} else if (cmBox_StartMonth.SelectedIndex == cmBox_EndMonth.SelectedIndex) {
					str = "【" + cmBox_StartMonth.Items[cmBox_StartMonth.SelectedIndex] + "分 合計】";
				} else {
					str = "【" + cmBox_StartMonth.Items[cmBox_StartMonth.SelectedIndex] +
						   "～" + cmBox_EndMonth.Items[cmBox_EndMonth.SelectedIndex] + "分 合計】";
				}
			} else {
				// On any other page, the row carries the totals to the next page.
				str = "<<次ページへ繰越>>";
			}
			drawStrHeight = fontset.col_Small.GetHeight(e.Graphics);
			// This row is placed at writeIndex, one row below the last entry, whether the page was
			// full or not.
			rct = new RectangleF(TAB_CASH_MEMO_LEFT, TAB_CASH_TABLE_TOP + TAB_CASH_HIGH * writeIndex + TAB_CASH_TEXT_ADJUST_Y,
								 TAB_CASH_MEMO_WIDE, drawStrHeight);
			stringFormat.Alignment = StringAlignment.Center;
			e.Graphics.DrawString(str, fontset.col_Small, blackBrush, rct, stringFormat);
			// The totals row shows the cumulative debit and credit totals and the closing balance;
			// the next page reads the same values for its carried-in row.
			drawMoneyKokuyoFormat(e, fontset.money, PrintData.totalDebtor.ToString(), TAB_CASH_DEBTOR_LEFT, TAB_CASH_TABLE_TOP + TAB_CASH_HIGH * writeIndex + TAB_CASH_TEXT_ADJUST_Y,
								  TAB_CASH_MONEY_DIGIT_WIDE, 8);
			drawMoneyKokuyoFormat(e, fontset.money, PrintData.totalCreditor.ToString(), TAB_CASH_CREDITOR_LEFT, TAB_CASH_TABLE_TOP + TAB_CASH_HIGH * writeIndex + TAB_CASH_TEXT_ADJUST_Y,
								  TAB_CASH_MONEY_DIGIT_WIDE, 8);
			drawMoneyKokuyoFormat(e, fontset.money, PrintData.balance.ToString(), TAB_CASH_BALANCE_LEFT , TAB_CASH_TABLE_TOP + TAB_CASH_HIGH * writeIndex + TAB_CASH_TEXT_ADJUST_Y,
								  TAB_CASH_MONEY_DIGIT_WIDE, 8);

			// A 30 mm font for the large gray text drawn across the middle of the page.
			System.Drawing.Font printFont30 = new System.Drawing.Font("ＭＳ ゴシック", 30, System.Drawing.GraphicsUnit.Millimeter);

			drawStrHeight = printFont30.GetHeight(e.Graphics);
			// The text is centred in a 182 mm wide box whose bottom edge sits at 128 mm.
			rct = new RectangleF(0, 128 - drawStrHeight, 182, drawStrHeight);
			stringFormat.Alignment = StringAlignment.Center;
			e.Graphics.DrawString("体 験 版", printFont30, new SolidBrush(Color.Gray), rct, stringFormat);
			// 描画に使ったブラシ・書式・フォントを解放
			foreach (IDisposable d in new IDisposable[] { blackBrush, stringFormat, printFont30 }) d.Dispose();

			// The last page ends the job here, so the page-advance logic below never runs for it.
			if (printCount == printEnd) {
				return false;
			}

			//Advance the printing position according to the specified double / single page.
			if (radioBtn_PageEven.Checked || radioBtn_PageOdd.Checked) {
				//Proceed to the next print position
				printTabPosProceed(TAB_CASH_MAX_ROW);

				// For even or odd page printing, printTabPosProceed is given the row count to move
				// printPos onward. If that leaves printPos past the data, there is nothing left to
				// print.
				if (PrintData.printPos >= PrintData.data.Count) {
					return false;
				}
			} else if (radioBtn_PageSelect.Checked) {
				//Move to the specified print position
				printPageSkip(printCount, TAB_CASH_MAX_ROW);
				// For a chosen page range, printPageSkip receives the current page and row count
				// to reposition printPos; the same end-of-data check follows.
				if (PrintData.printPos >= PrintData.data.Count) {
					return false;
				}
			}
			// In plain sequential mode the loop has already left printPos at the next page's first
			// entry.
			return true;
		}

		/// <summary>
		///Bank book printing process
		/// </summary>
		/// <param name="e"></param>
		/// <returns></returns>
		private bool printTab_Bank(PrintPageEventArgs e)
		{
			// Draws the bank book page and follows the cash book steps, except that it has no page
			// number, no account-title column, and a 7.8 mm binding margin with no offset when
			// unbound.
			const int TAB_BANK_MAX_ROW = LINE_NUM_TAB_BANK;			//出力行
			const float TAB_BANK_WIDE = 187.0f;			//ページ横幅
			const float TAB_BANK_HIGH = 7.0f;			//行高さ
			const float TAB_BANK_TITLE_TOP = 18.0f;		//タイトル高さ
			// Added to the X shift only when the left-binding option is chosen; otherwise the
			// shift is 0.
			const float TAB_BANK_HOLE_LEFT = 7.8f;		//とじしろ幅
			const float TAB_BANK_YEAR_LEFT = 3.0f;			//年表示開始位置
			const float TAB_BANK_YEAR_WIDE = 6.0f;			//年表示幅
			const float TAB_BANK_BACKWORD_TOP = 37.0f; 	//標題行開始位置
			// The memo column starts at 16.2 mm, directly after the day, because there is no
			// account-title column.
			const float TAB_BANK_TABLE_TOP = 43.0f;		//表開始位置
			const float TAB_BANK_MONTH_LEFT = 10.8f;		//月表示開始位置
			const float TAB_BANK_MONTH_WIDE = 10.8f;			//月表示幅
			const float TAB_BANK_DAY_LEFT = 16.2f; 		//日表示開始位置
			const float TAB_BANK_DAY_WIDE = 5.4f;			//日表示幅
			const float TAB_BANK_MEMO_LEFT = 16.2f;	//摘要表示開始位置
			const float TAB_BANK_MEMO_WIDE = 36.0f;		//摘要表示幅
			const float TAB_BANK_DEBTOR_LEFT = 97.0f;	//支払い表示開始位置
			const float TAB_BANK_CREDITOR_LEFT = 127.0f;	//預り表示開始位置
			const float TAB_BANK_BALANCE_LEFT = 165.0f;	//残高表示開始位置
			// Digit cells are 2.9 mm wide here, compared with 3.0 mm in the cash layout.
			const float TAB_BANK_MONEY_DIGIT_WIDE = 2.9f;			//金額１文字分表示域幅
		
			const float TAB_BANK_TEXT_ADJUST_Y = 0.7f;			//文字位置調整

			string str;
			PrintFontSet fontset = new PrintFontSet(cmBox_FontSize.SelectedIndex);

			SolidBrush blackBrush = new SolidBrush(Color.Black);
			RectangleF rct;
			StringFormat stringFormat = new StringFormat(StringFormatFlags.NoWrap);
			float drawStrHeight;
			DateTime dt;
			JapaneseCalendar japaneseCalendar = new JapaneseCalendar();
			
			//Specify the coordinate unit in millimeter units
			e.Graphics.PageUnit = GraphicsUnit.Millimeter;

			//When printing, offset by the origin of the printable area
			if (flgPrint) {
				//Set the printable area manually
				e.Graphics.TranslateTransform(
					(float)(PrinterUnitConvert.Convert(printDocument.DefaultPageSettings.PrintableArea.Left, PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter) / -10),
					(float)(PrinterUnitConvert.Convert(printDocument.DefaultPageSettings.PrintableArea.Top, PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter) / -10)
				);
			}

			//Shift by the adjustment values and the binding margin
			e.Graphics.TranslateTransform(int.Parse(label_AdjustX.Text) + ((radioBtn_LeftHole.Checked) ? TAB_BANK_HOLE_LEFT : 0.0f), int.Parse(label_AdjustY.Text));

			//会社名
			CompanyData settingCompanyData;
			TabData tabData;
			string errMsg, logMsg;
			dataset.companyData.get(out errMsg, out logMsg, out settingCompanyData);

			// Page count rounded up: 41 entries at 20 rows a page gives 2 full pages plus 1, so 3
			// pages.
			int printEnd = PrintData.data.Count / TAB_BANK_MAX_ROW + ((PrintData.data.Count % TAB_BANK_MAX_ROW == 0) ? 0 : 1);
			// The page being drawn is derived from printPos, so the shared position must already
			// point at this page's first entry.
			int printCount = PrintData.printPos / TAB_BANK_MAX_ROW + 1;

			//Calendar
			dt = new DateTime(int.Parse((PrintData.data[0].date).ToString().Substring(0, 4)), 1, 1);
			str = japaneseCalendar.GetYear(dt).ToString();
			drawStrHeight = fontset.date.GetHeight(e.Graphics);
			rct = new RectangleF(TAB_BANK_YEAR_LEFT, 26.2f, TAB_BANK_YEAR_WIDE, drawStrHeight);
			stringFormat.Alignment = StringAlignment.Far;
			e.Graphics.DrawString(str, fontset.date, blackBrush, rct, stringFormat);

			if (!chkBox_NoTitle.Checked) {
				str = tabList[cmBox_TabName.SelectedIndex].name;
				drawStrHeight = fontset.title.GetHeight(e.Graphics);
				rct = new RectangleF(0, TAB_BANK_TITLE_TOP - drawStrHeight, TAB_BANK_WIDE, drawStrHeight);
				stringFormat.Alignment = StringAlignment.Center;
				e.Graphics.DrawString(str, fontset.title, blackBrush, rct, stringFormat);
			}
			
			// Carried-in totals appear only from page 2 on; page 1 shows the opening-balance or
			// previous-month label picked by the start month.
			if (printCount >= 2) {
				//Printing the(previous total)
				drawMoneyKokuyoFormat(e, fontset.money, PrintData.totalDebtor.ToString(), TAB_BANK_DEBTOR_LEFT, TAB_BANK_BACKWORD_TOP + TAB_BANK_TEXT_ADJUST_Y,
									  TAB_BANK_MONEY_DIGIT_WIDE, 8);
				drawMoneyKokuyoFormat(e, fontset.money, PrintData.totalCreditor.ToString(), TAB_BANK_CREDITOR_LEFT, TAB_BANK_BACKWORD_TOP + TAB_BANK_TEXT_ADJUST_Y,
									  TAB_BANK_MONEY_DIGIT_WIDE, 8);

				str = "<<前ページからの繰越>>";
			} else if (cmBox_StartMonth.SelectedIndex == 0) {
				str = "<<期首残高>>";
			} else {
				str = "<<前月繰越>>";
			}
			
			drawStrHeight = fontset.col_Small.GetHeight(e.Graphics);
			// The carried-in label's box is 2 mm wider than the memo column used for entry rows.
			rct = new RectangleF(TAB_BANK_MEMO_LEFT, TAB_BANK_BACKWORD_TOP + TAB_BANK_TEXT_ADJUST_Y, TAB_BANK_MEMO_WIDE + 2, drawStrHeight);
			stringFormat.Alignment = StringAlignment.Center;
			e.Graphics.DrawString(str, fontset.col_Small, blackBrush, rct, stringFormat);
			drawMoneyKokuyoFormat(e, fontset.money, PrintData.balance.ToString(), TAB_BANK_BALANCE_LEFT, TAB_BANK_BACKWORD_TOP + TAB_BANK_TEXT_ADJUST_Y,
								  TAB_BANK_MONEY_DIGIT_WIDE, 8);

			int writeIndex;
			// Fills at most TAB_BANK_MAX_ROW rows, each 7 mm below the last, and stops early at
			// the end of the data.
			for (writeIndex = 0; (writeIndex < TAB_BANK_MAX_ROW) && (PrintData.printPos < PrintData.data.Count); writeIndex++) {
				//Monthly display
				if ((writeIndex == 0) || (PrintData.data[PrintData.printPos].date != PrintData.data[PrintData.printPos - 1].date)) {
					//month
					str = (PrintData.data[PrintData.printPos].date).ToString().Substring(4, 2);
					// Month and day are printed only at the top of a page or when the date
					// changes, leaving repeated dates blank.
					drawStrHeight = fontset.date.GetHeight(e.Graphics);
					rct = new RectangleF(TAB_BANK_MONTH_LEFT - TAB_BANK_MONTH_WIDE, TAB_BANK_TABLE_TOP + TAB_BANK_HIGH * writeIndex + TAB_BANK_TEXT_ADJUST_Y,
										 TAB_BANK_MONTH_WIDE, drawStrHeight);
					stringFormat.Alignment = StringAlignment.Far;
					e.Graphics.DrawString(str, fontset.date, blackBrush, rct, stringFormat);

					//Date
					str = (PrintData.data[PrintData.printPos].date).ToString().Substring(6, 2);
					drawStrHeight = fontset.date.GetHeight(e.Graphics);
					rct = new RectangleF(TAB_BANK_DAY_LEFT - TAB_BANK_DAY_WIDE, TAB_BANK_TABLE_TOP + TAB_BANK_HIGH * writeIndex + TAB_BANK_TEXT_ADJUST_Y,
									     TAB_BANK_DAY_WIDE, drawStrHeight);
					stringFormat.Alignment = StringAlignment.Far;
					e.Graphics.DrawString(str, fontset.date, blackBrush, rct, stringFormat);
				}

				//abstract
				str = PrintData.data[PrintData.printPos].memo;
				//If linked, append the name of the companion tab
				if (PrintData.data[PrintData.printPos].companionTab) {
					dataset.tab.getById(out errMsg, out logMsg, out tabData, PrintData.data[PrintData.printPos].idCompanionTab);
					str += "《" + tabData.name + "》";
				}
				// The memo has any companion tab name appended and is clipped to one line by the
				// NoWrap format.
				drawStrHeight = fontset.memo.GetHeight(e.Graphics);
				rct = new RectangleF(TAB_BANK_MEMO_LEFT, TAB_BANK_TABLE_TOP + TAB_BANK_HIGH * writeIndex + TAB_BANK_TEXT_ADJUST_Y,
				                     TAB_BANK_MEMO_WIDE, drawStrHeight);
				stringFormat.Alignment = StringAlignment.Near;
				e.Graphics.DrawString(str, fontset.memo, blackBrush, rct, stringFormat);

				//Debtor
				if (PrintData.data[PrintData.printPos].debtor != 0) {
					// A payment in the debit column adds to the balance and to the debit total.
					PrintData.balance += PrintData.data[PrintData.printPos].debtor;
					PrintData.totalDebtor += PrintData.data[PrintData.printPos].debtor;
					drawMoneyKokuyoFormat(e, fontset.money, PrintData.data[PrintData.printPos].debtor.ToString(),
										  TAB_BANK_DEBTOR_LEFT, TAB_BANK_TABLE_TOP + TAB_BANK_HIGH * writeIndex + TAB_BANK_TEXT_ADJUST_Y,
										  TAB_BANK_MONEY_DIGIT_WIDE, 8);
				}

				//credit
				if (PrintData.data[PrintData.printPos].creditor != 0) {
					// A deposit in the credit column subtracts from the balance and adds to the
					// credit total.
					PrintData.balance -= PrintData.data[PrintData.printPos].creditor;
					PrintData.totalCreditor += PrintData.data[PrintData.printPos].creditor;
					drawMoneyKokuyoFormat(e, fontset.money, PrintData.data[PrintData.printPos].creditor.ToString(),
										  TAB_BANK_CREDITOR_LEFT, TAB_BANK_TABLE_TOP + TAB_BANK_HIGH * writeIndex + TAB_BANK_TEXT_ADJUST_Y,
										  TAB_BANK_MONEY_DIGIT_WIDE, 8);
				}

				//balance
				if ((TAB_BANK_MAX_ROW - 1 == writeIndex) ||
					(PrintData.printPos == PrintData.data.Count - 1) ||
					(PrintData.data[PrintData.printPos].date != PrintData.data[PrintData.printPos + 1].date) ||
					optiondataset.dspBalanceAllLine)
				{
					// The balance appears on the page's last row, the final entry, a date's last
					// entry, or every row when the option is on.
					drawMoneyKokuyoFormat(e, fontset.money, PrintData.balance.ToString(),
										  TAB_BANK_BALANCE_LEFT, TAB_BANK_TABLE_TOP + TAB_BANK_HIGH * writeIndex + TAB_BANK_TEXT_ADJUST_Y,
										  TAB_BANK_MONEY_DIGIT_WIDE, 8);
				}

 
			// Moves the shared position to the next entry so the following page, or the next loop
			// pass, starts there.
			PrintData.printPos++;
			}

			// The same period label rules as the cash book: all year, a single month, or a month
			// range on the last page, and the carry-forward text elsewhere.
			if (printCount == printEnd) {
				if ((cmBox_StartMonth.SelectedIndex == 0) && (cmBox_EndMonth.SelectedIndex == 11)) {
					str = "【合計】";
				} else if (cmBox_StartMonth.SelectedIndex == cmBox_EndMonth.SelectedIndex) {
					str = "【" + cmBox_StartMonth.Items[cmBox_StartMonth.SelectedIndex] + "分 合計】";
				} else {
					str = "【" + cmBox_StartMonth.Items[cmBox_StartMonth.SelectedIndex] +
						   "～" + cmBox_EndMonth.Items[cmBox_EndMonth.SelectedIndex] + "分 合計】";
				}
			} else {
				str = "<<次ページへ繰越>>";
			}
			drawStrHeight = fontset.col_Small.GetHeight(e.Graphics);
			// The totals row sits just below the last entry drawn, at row index writeIndex.
			rct = new RectangleF(TAB_BANK_MEMO_LEFT, TAB_BANK_TABLE_TOP + TAB_BANK_HIGH * writeIndex + TAB_BANK_TEXT_ADJUST_Y,
								 TAB_BANK_MEMO_WIDE, drawStrHeight);
			stringFormat.Alignment = StringAlignment.Center;
			e.Graphics.DrawString(str, fontset.col_Small, blackBrush, rct, stringFormat);
			drawMoneyKokuyoFormat(e, fontset.money, PrintData.totalDebtor.ToString(), TAB_BANK_DEBTOR_LEFT, TAB_BANK_TABLE_TOP + TAB_BANK_HIGH * writeIndex + TAB_BANK_TEXT_ADJUST_Y,
								  TAB_BANK_MONEY_DIGIT_WIDE, 8);
			drawMoneyKokuyoFormat(e, fontset.money, PrintData.totalCreditor.ToString(), TAB_BANK_CREDITOR_LEFT, TAB_BANK_TABLE_TOP + TAB_BANK_HIGH * writeIndex + TAB_BANK_TEXT_ADJUST_Y,
								  TAB_BANK_MONEY_DIGIT_WIDE, 8);
			drawMoneyKokuyoFormat(e, fontset.money, PrintData.balance.ToString(), TAB_BANK_BALANCE_LEFT, TAB_BANK_TABLE_TOP + TAB_BANK_HIGH * writeIndex + TAB_BANK_TEXT_ADJUST_Y,
								  TAB_BANK_MONEY_DIGIT_WIDE, 8);

			// Large gray overlay text drawn in a 30 mm font, centred in a box ending at 128 mm.
			System.Drawing.Font printFont30 = new System.Drawing.Font("ＭＳ ゴシック", 30, System.Drawing.GraphicsUnit.Millimeter);
			
			drawStrHeight = printFont30.GetHeight(e.Graphics);
			rct = new RectangleF(0, 128 - drawStrHeight, 182, drawStrHeight);
			stringFormat.Alignment = StringAlignment.Center;
			e.Graphics.DrawString("体 験 版", printFont30, new SolidBrush(Color.Gray), rct, stringFormat);
			// 描画に使ったブラシ・書式・フォントを解放
			foreach (IDisposable d in new IDisposable[] { blackBrush, stringFormat, printFont30 }) d.Dispose();

			// Returning false after the last page stops further pages, regardless of the page-mode
			// options.
			if (printCount == printEnd) {
				return false;
			}

			//Advance the printing position according to the specified double / single page.
			if (radioBtn_PageEven.Checked || radioBtn_PageOdd.Checked) {
				//Proceed to the next print position
				printTabPosProceed(TAB_BANK_MAX_ROW);

				// After an even or odd page step, a position past the data means no further page
				// exists.
				if (PrintData.printPos >= PrintData.data.Count) {
					return false;
				}
			} else if (radioBtn_PageSelect.Checked) {
				//Move to the specified print position
				printPageSkip(printCount, TAB_BANK_MAX_ROW);
				// After skipping to the selected page, the same end-of-data check decides whether
				// to continue.
				if (PrintData.printPos >= PrintData.data.Count) {
					return false;
				}
			}
			// The remaining case: more entries remain, so another page follows.
			return true;
		}
	}
}
