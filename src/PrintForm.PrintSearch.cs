/*
 * Prints one page of filtered ledger search results on A4 or B5 paper in millimetre units, and
 * holds the form's smaller drawing helpers and print-option event handlers. printSearch_A4_B5
 * draws the ruled frame, column headings, title, search conditions and the optional page number,
 * accounting period and company name. It then takes records from the shared PrintForm.PrintData,
 * advancing printPos and adding to totalDebtor and totalCreditor, so the next call resumes at the
 * next record and can show the carried-over totals. Its boolean result tells the caller whether
 * another page follows. The handlers switch option controls, check the start page number and
 * rebuild the preview after resetting PrintData.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using CompLib;

namespace ElnoZo
{
	/// <summary>
	/// 印刷画面のクラスです。
	/// </summary>
	public partial class PrintForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// 帳簿絞込印刷処理
		/// </summary>
        /// <param name="e">印刷イベント</param>
        /// <param name="paperKind">用紙種類</param>
		private bool printSearch_A4_B5(
			System.Drawing.Printing.PrintPageEventArgs e, 
			int paperKind)
		{
			// All lengths set below are millimetres, because the page unit is switched to
			// Millimeter before anything is drawn.
			int lineNumWithoutTitle;
			float paperWidthMM;
			float lineBaseHeight;
			float titleAreaHeight;
			float headerTop;
			float leftMargin;
			float titleRectangleWidth;
			float titleRectangleHeight;
			float headerLineHeight;
			float carryOverHeight;
			float headerBottom;
			float lineTop;

			float dateWidth;
			float tabWidth;
			float accountTitleWidth;
			float memoWidth;
			float debtorWidth;
			float creditorWidth;

			float tabXPos;
			float accountTitleXPos;
			float memoXPos;
			float debtorXPos;
			float creditorXPos;

			float accountingPeriodOutputXPos;
			float accountingPeriodOutputWidth;

			// 印刷ラインの取得
			if (paperKind == (int)CompLib.IniFile.PAPER_KIND.A4)
				lineNumWithoutTitle = LINE_NUM_SEARCH_A4;
			else
				lineNumWithoutTitle = LINE_NUM_SEARCH_B5;

			// A4 and B5 differ only in paper width, frame size and memo width; any paperKind other
			// than A4 takes the B5 values. The columns right of the memo shift with memoWidth: on
			// A4 the debit column starts at 157, the credit column at 177 and the frame ends at
			// 197 (18 + 179); on B5 these are 129, 149 and 169 (18 + 151).
			if (paperKind == (int)CompLib.IniFile.PAPER_KIND.A4)
			{
				paperWidthMM = 210f;
				titleRectangleHeight = 232f;
				titleRectangleWidth = 179f;
				memoWidth = 79f;
			}
			else
			{
				paperWidthMM = 182f;
				titleRectangleHeight = 192f;
				titleRectangleWidth = 151f;
				memoWidth = 51f;
			}

			// 印刷位置の設定
			lineBaseHeight = 10f;
			titleAreaHeight = 23f;
			headerTop = 44f;
			leftMargin = 18f;
			headerLineHeight = 10f;
			carryOverHeight = 6f;
			// With these values the heading row ends at 54 and detail rows start at 60, leaving a
			// 6 mm band for the carried-over totals on later pages.
			headerBottom = headerTop + headerLineHeight;
			lineTop = headerBottom + carryOverHeight;

			dateWidth = 10f;
			tabWidth = 25f;
			accountTitleWidth = 25f;
			debtorWidth = 20f;
			creditorWidth = 20f;

			// Columns sit edge to edge from the left margin: date at 18, ledger at 28, account
			// title at 53 and memo at 78.
			tabXPos = leftMargin + dateWidth;
			accountTitleXPos = tabXPos + tabWidth;
			memoXPos = accountTitleXPos + accountTitleWidth;
			debtorXPos = memoXPos + memoWidth;
			creditorXPos = debtorXPos + debtorWidth;

			// Small inset that keeps text off the ruled lines above and below it.
			float yPosMargin = 0.7f;

			// 会計期間の表示
			accountingPeriodOutputWidth = 80f;
			// Right-aligns the period box with the frame's right edge, e.g. on A4 197 + 0 − 80
			// gives a left edge at 117.
			accountingPeriodOutputXPos = creditorXPos + creditorWidth - accountingPeriodOutputWidth;

			System.Drawing.Pen penRef = new System.Drawing.Pen(System.Drawing.Color.Black, 0.15f);
			int i;
			int lineCount;
			int pageNum;
			int maxPage;
			string tmpStr;
			float titleHeight;
			string errMsg, logMsg;

			CompanyData companyData;
			TabData tabData;
			AccountTitleData accountTitleData;
			TaxingDistrictData taxingDistrictData;

			// The font set is chosen by the index selected in the font-size combo box.
			PrintFontSet fontset = new PrintFontSet(cmBox_FontSize.SelectedIndex);

			System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(Color.Black);			// 印刷は黒で
			System.Drawing.RectangleF rec;
			// NoWrap keeps every field on one line. The same StringFormat is reused for every
			// string, so each block sets Alignment first; LineAlignment is changed only for the
			// search conditions and is put back afterwards.
			System.Drawing.StringFormat sf = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.NoWrap);

			// 現在のPageUnit
			e.Graphics.PageUnit = GraphicsUnit.Millimeter;
            // 印刷可能領域の余白分を戻す
            e.Graphics.TranslateTransform(
                (float)(System.Drawing.Printing.PrinterUnitConvert.Convert(printDocument.DefaultPageSettings.PrintableArea.Left, System.Drawing.Printing.PrinterUnit.Display, System.Drawing.Printing.PrinterUnit.TenthsOfAMillimeter) / -10d),
                (float)(System.Drawing.Printing.PrinterUnitConvert.Convert(printDocument.DefaultPageSettings.PrintableArea.Top, System.Drawing.Printing.PrinterUnit.Display, System.Drawing.Printing.PrinterUnit.TenthsOfAMillimeter) / -10d));

			// adjust分を代入
			e.Graphics.TranslateTransform(Int32.Parse(label_AdjustX.Text), Int32.Parse(label_AdjustY.Text)); 
			
			// companyData supplies the free-item flag and label, the company name and the start
			// year and month of the accounting period.
			dataset.companyData.get(out errMsg, out logMsg, out companyData);

			// 総ページ数の取得
			maxPage = PrintForm.PrintData.data.Count / lineNumWithoutTitle + ((PrintForm.PrintData.data.Count % lineNumWithoutTitle) == 0 ? 0 : 1);
			// maxPage is the record count divided by rows per page, rounded up. pageNum comes from
			// printPos before this page's rows are read. With 45 records and 20 rows, maxPage is 2
			// + 1 = 3, and printPos 40 gives page 40 / 20 + 1 = 3. Moving printPos to skip pages
			// therefore also moves the page number.
			pageNum = (PrintForm.PrintData.printPos / lineNumWithoutTitle) + 1;

			// 罫線を引く
			// ヘッダ
			drawRoundRect(e, penRef, leftMargin, headerTop, titleRectangleWidth, titleRectangleHeight, 2f);
			// Each column boundary gets a vertical rule running the full height of the frame.
			e.Graphics.DrawLine(penRef, tabXPos, headerTop, tabXPos, headerTop + titleRectangleHeight);
			e.Graphics.DrawLine(penRef, accountTitleXPos, headerTop, accountTitleXPos, headerTop + titleRectangleHeight);
			e.Graphics.DrawLine(penRef, memoXPos, headerTop, memoXPos, headerTop + titleRectangleHeight);
			e.Graphics.DrawLine(penRef, debtorXPos, headerTop, debtorXPos, headerTop + titleRectangleHeight);
			e.Graphics.DrawLine(penRef, creditorXPos, headerTop, creditorXPos, headerTop + titleRectangleHeight);

			// The first rule closes the heading row and the second closes the carry-over band
			// above the detail rows.
			e.Graphics.DrawLine(penRef, leftMargin, headerBottom, leftMargin + titleRectangleWidth, headerBottom);
			e.Graphics.DrawLine(penRef, leftMargin, lineTop, leftMargin + titleRectangleWidth, lineTop);

			// 各行
			for (i = 1; i <= lineNumWithoutTitle; i++)
			{
				// Starting at i = 1 puts one rule under each detail row. The totals text is later
				// drawn in the row after the last printed record.
				e.Graphics.DrawLine(penRef, leftMargin, lineTop + lineBaseHeight * i, leftMargin + titleRectangleWidth, lineTop + lineBaseHeight * i);
			}

			// 日付
			tmpStr = "月日";
			// Headings that fill the whole row are centred vertically: the top is headerTop + (10
			// − font height) / 2.
			titleHeight = fontset.col.GetHeight(e.Graphics);
			rec = new RectangleF(leftMargin, headerTop + (headerLineHeight - titleHeight) / 2f, dateWidth, titleHeight);
			sf.Alignment = System.Drawing.StringAlignment.Center;
			e.Graphics.DrawString(tmpStr, fontset.col, brush, rec, sf);

			// 帳簿種類
			tmpStr = "帳簿";
			titleHeight = fontset.col.GetHeight(e.Graphics);
			// The ledger heading has two levels, kind at the top and name at the bottom, matching
			// the two lines each detail row prints in this column.
			rec = new RectangleF(tabXPos, headerTop + yPosMargin, tabWidth, titleHeight);
			sf.Alignment = System.Drawing.StringAlignment.Near;
			e.Graphics.DrawString(tmpStr, fontset.col, brush, rec, sf);

			// 帳簿名
			tmpStr = "名称";
			titleHeight = fontset.col.GetHeight(e.Graphics);
			rec = new RectangleF(tabXPos, headerBottom - titleHeight - yPosMargin, tabWidth, titleHeight);
			sf.Alignment = System.Drawing.StringAlignment.Near;
			e.Graphics.DrawString(tmpStr, fontset.col, brush, rec, sf);

			// 相手科目
			tmpStr = "相 手 科 目";
			titleHeight = fontset.col.GetHeight(e.Graphics);
			rec = new RectangleF(accountTitleXPos, headerTop + (headerLineHeight - titleHeight) / 2f, accountTitleWidth, titleHeight);
			sf.Alignment = System.Drawing.StringAlignment.Center;
			e.Graphics.DrawString(tmpStr, fontset.col, brush, rec, sf);

			// 摘要
			tmpStr = "摘　　　　要";
			titleHeight = fontset.col.GetHeight(e.Graphics);
			// The memo heading moves to the top whenever something is drawn beneath it: the tax
			// label when printTaxingDistrict is false, or the free-item label when useFreeItem is
			// true. Only with the flag true and free items off is it centred.
			if (!(optiondataset.printTaxingDistrict && !companyData.useFreeItem))			// 課税区分かフリー項目を印刷するならば、摘要は上寄せ
				rec = new RectangleF(memoXPos, headerTop + yPosMargin, memoWidth, titleHeight);
			else																			// それ以外は中央
				rec = new RectangleF(memoXPos, headerTop + (headerLineHeight - titleHeight) / 2f, memoWidth, titleHeight);
			sf.Alignment = System.Drawing.StringAlignment.Center;
			e.Graphics.DrawString(tmpStr, fontset.col, brush, rec, sf);

			// 課税区分
			if (! optiondataset.printTaxingDistrict)
			{
				tmpStr = "課税区分";
				titleHeight = fontset.col_Small.GetHeight(e.Graphics);
				// The tax label is right-aligned on the bottom line of the memo heading, and the
				// free-item label is left-aligned on the same line, so both can appear together.
				rec = new RectangleF(memoXPos, headerBottom - titleHeight - yPosMargin, memoWidth, titleHeight);
				sf.Alignment = System.Drawing.StringAlignment.Far;
				e.Graphics.DrawString(tmpStr, fontset.col_Small, brush, rec, sf);
			}

			// フリー項目名
            if ( companyData.useFreeItem )
            {
				tmpStr = companyData.nameFreeItem;
				titleHeight = fontset.col_Small.GetHeight(e.Graphics);
				rec = new RectangleF(memoXPos, headerBottom - titleHeight - yPosMargin, memoWidth, titleHeight);
				sf.Alignment = System.Drawing.StringAlignment.Near;
				e.Graphics.DrawString(tmpStr, fontset.col_Small, brush, rec, sf);
            }
            
            // 借方
			tmpStr = "借方";
			titleHeight = fontset.col.GetHeight(e.Graphics);
			rec = new RectangleF(debtorXPos, headerTop + (headerLineHeight - titleHeight) / 2f, debtorWidth, titleHeight);
			sf.Alignment = System.Drawing.StringAlignment.Center;
			e.Graphics.DrawString(tmpStr, fontset.col, brush, rec, sf);

			// 貸方
			tmpStr = "貸方";
			titleHeight = fontset.col.GetHeight(e.Graphics);
			rec = new RectangleF(creditorXPos, headerTop + (headerLineHeight - titleHeight) / 2f, creditorWidth, titleHeight);
			sf.Alignment = System.Drawing.StringAlignment.Center;
			e.Graphics.DrawString(tmpStr, fontset.col, brush, rec, sf);

			// タイトル
			tmpStr = "絞込み結果";
			titleHeight = fontset.title.GetHeight(e.Graphics);
			// The title is centred across the whole paper width, with its bottom at
			// titleAreaHeight (23 mm).
			rec = new RectangleF(0f, titleAreaHeight - titleHeight, paperWidthMM, titleHeight);
			sf.Alignment = System.Drawing.StringAlignment.Center;
			e.Graphics.DrawString(tmpStr, fontset.title, brush, rec, sf);


            // 絞込み条件
            tmpStr = searchStr;

            titleHeight = fontset.tabName.GetHeight(e.Graphics);

            // The search conditions fill the band from 23.7 mm down to the frame top at 44 mm. Far
            // line alignment pushes the text to the bottom so it sits just above the frame, and
            // the reset that follows restores top alignment for every later string.
            rec = new RectangleF(leftMargin, titleAreaHeight + yPosMargin, titleRectangleWidth, headerTop - titleAreaHeight - yPosMargin);
            sf.Alignment = System.Drawing.StringAlignment.Near;
            sf.LineAlignment = System.Drawing.StringAlignment.Far;
            e.Graphics.DrawString(tmpStr, fontset.tabName, brush, rec, sf);
            sf.LineAlignment = System.Drawing.StringAlignment.Near;

			// ページ番号
			if (chkBox_PrintPageNumber.Checked)
			{
				// Shows the current and total page, such as "2/3" plus the page suffix,
				// right-aligned on the same line as the title's bottom edge.
				tmpStr = pageNum.ToString() + "/" + maxPage.ToString() + "ﾍﾟｰｼﾞ";
				titleHeight = fontset.page.GetHeight(e.Graphics);
				rec = new RectangleF(leftMargin, titleAreaHeight - titleHeight, titleRectangleWidth, titleHeight);
				sf.Alignment = System.Drawing.StringAlignment.Far;
				e.Graphics.DrawString(tmpStr, fontset.page, brush, rec, sf);
			}

			// 会計期間の表記
			if (chkBox_AccountingPeriod.Checked)
			{
				// The period always covers twelve months: the end is the start month's first day
				// plus one year minus one day, so a period starting in month 4 ends on the last
				// day of month 3 of the following year.
				if (optiondataset.dspCalendarChange)
				{
					//JapaneseCalendarを使用する、ja-JPカルチャー
					System.DateTime dataStartDate = new System.DateTime(companyData.year, companyData.month, 1);
					System.DateTime dataEndDate = dataStartDate.AddYears(1).AddDays(-1);
					string endYear;

					if (Int32.Parse(dataEndDate.ToString("MM")) < 10)
						endYear = dataEndDate.ToString().Substring(6, 1);
					else
						endYear = dataEndDate.ToString().Substring(5, 2);

					//和暦
					System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("ja-JP", true);
					// The Japanese calendar has to be assigned to the culture's DateTimeFormat so
					// that "ggyy" yields the era name and era year instead of Gregorian years.
					ci.DateTimeFormat.Calendar = new System.Globalization.JapaneseCalendar();

					tmpStr = "会計期間：" + dataStartDate.ToString("ggyy", ci) + "年" + companyData.month.ToString() + "月 ～ " + dataEndDate.ToString("ggyy", ci) + "年" + endYear + "月";
				}
				else
				{
					//西暦
					System.DateTime dataStartDate = new System.DateTime(companyData.year, companyData.month, 1);

					System.DateTime dataEndDate = dataStartDate.AddYears(1).AddDays(-1);
					string endYear;
					if (Int32.Parse(dataEndDate.ToString("MM")) < 10)
						endYear = dataEndDate.ToString().Substring(6, 1);
					else
						endYear = dataEndDate.ToString().Substring(5, 2);
					tmpStr = "会計期間：" + companyData.year.ToString() + "年" + companyData.month.ToString() + "月 ～ " + dataEndDate.ToString("yyyy") + "年" + endYear + "月";
				}
				titleHeight = fontset.col.GetHeight(e.Graphics);
				// The period text is placed directly above the frame, right-aligned to its edge.
				// Its box height is measured with the column font.
				rec = new RectangleF(accountingPeriodOutputXPos, headerTop - titleHeight, accountingPeriodOutputWidth, titleHeight);
				sf.Alignment = System.Drawing.StringAlignment.Far;
				e.Graphics.DrawString(tmpStr, fontset.AccountingPeriod, brush, rec, sf);
			}

			// 会社名の表記
			if (chkBox_PrintCompany.Checked)
			{
				tmpStr = companyData.name;
				titleHeight = fontset.companyName.GetHeight(e.Graphics);
				// The company name goes just below the frame, right-aligned and inset by the small
				// margin.
				rec = new RectangleF(leftMargin, headerTop + titleRectangleHeight + yPosMargin, titleRectangleWidth - yPosMargin, titleHeight);
				sf.Alignment = System.Drawing.StringAlignment.Far;
				e.Graphics.DrawString(tmpStr, fontset.companyName, brush, rec, sf);
			}

			// ２ページ以降なら前ページからの繰越表示を行う
			if (pageNum >= 2)
			{
				// These are the totals from all earlier pages, read before this page's rows add to
				// them.
				tmpStr = StrConv.toCommaMoney(PrintForm.PrintData.totalDebtor.ToString());
				titleHeight = fontset.money.GetHeight(e.Graphics);
				rec = new RectangleF(debtorXPos, headerBottom + yPosMargin, debtorWidth, titleHeight);
				sf.Alignment = System.Drawing.StringAlignment.Far;
				e.Graphics.DrawString(tmpStr, fontset.money, brush, rec, sf);

				tmpStr = StrConv.toCommaMoney(PrintForm.PrintData.totalCreditor.ToString());
				titleHeight = fontset.money.GetHeight(e.Graphics);
				rec = new RectangleF(creditorXPos, headerBottom + yPosMargin, creditorWidth, titleHeight);
				sf.Alignment = System.Drawing.StringAlignment.Far;
				e.Graphics.DrawString(tmpStr, fontset.money, brush, rec, sf);

				tmpStr = "<<前ページからの繰越>>";
				titleHeight = fontset.col.GetHeight(e.Graphics);
				rec = new RectangleF(memoXPos, headerBottom + yPosMargin, memoWidth, titleHeight);
				sf.Alignment = System.Drawing.StringAlignment.Center;
				e.Graphics.DrawString(tmpStr, fontset.col, brush, rec, sf);
			}

			// 明細の印刷
			lineCount = 0;
			// Stops at the page's row capacity or at the end of the data, so the last page may
			// hold fewer rows.
			while (lineCount < lineNumWithoutTitle && PrintForm.PrintData.printPos < PrintForm.PrintData.data.Count)
			{
				// 月日
				if (lineCount == 0 || 
					PrintForm.PrintData.data[PrintForm.PrintData.printPos].date != PrintForm.PrintData.data[PrintForm.PrintData.printPos-1].date)
				{
					// The date is printed on a page's first row and whenever it differs from the
					// previous record. Because the lineCount == 0 test comes first, printPos − 1
					// is read only when an earlier row exists on this page. Characters 5–6 and 7–8
					// of the value's string form are shown as month and day, so an eight-digit
					// yyyyMMdd value prints as "MM.dd".
					tmpStr = PrintForm.PrintData.data[PrintForm.PrintData.printPos].date.ToString().Substring(4, 2) + "." + 
						PrintForm.PrintData.data[PrintForm.PrintData.printPos].date.ToString().Substring(6, 2);
					titleHeight = fontset.date.GetHeight(e.Graphics);
					rec = new RectangleF(leftMargin, lineTop + lineBaseHeight * lineCount + yPosMargin, dateWidth, titleHeight);
					sf.Alignment = System.Drawing.StringAlignment.Far;
					e.Graphics.DrawString(tmpStr, fontset.date, brush, rec, sf);
				}

				// 帳簿種類
				dataset.tab.getById(out errMsg, out logMsg, out tabData, PrintForm.PrintData.data[PrintForm.PrintData.printPos].idTab);
				// The ledger kind becomes its label; any kind not listed prints blank.
				switch (tabData.kind)
				{
					case (int)CompLib.IniFile.TABKIND.CASH:
						tmpStr = "現金出納帳";
						break;
					case (int)CompLib.IniFile.TABKIND.PETTYCASH:
						tmpStr = "小口現金出納帳";
						break;
					case (int)CompLib.IniFile.TABKIND.DEPOSIT:
						tmpStr = "預金出納帳";
						break;
					case (int)CompLib.IniFile.TABKIND.RECEIVABLE:
						tmpStr = "売掛帳";
						break;
					case (int)CompLib.IniFile.TABKIND.PAYABLE:
						tmpStr = "買掛帳";
						break;
					default:
						tmpStr = "";
						break;
				}
				titleHeight = fontset.accountTitleTabKind.GetHeight(e.Graphics);
				rec = new RectangleF(tabXPos, lineTop + lineBaseHeight * lineCount + yPosMargin, tabWidth, titleHeight);
				sf.Alignment = System.Drawing.StringAlignment.Near;
				e.Graphics.DrawString(tmpStr, fontset.accountTitleTabKind, brush, rec, sf);

				// 帳簿名
				tmpStr = tabData.name;
				titleHeight = fontset.accountTitleTabName.GetHeight(e.Graphics);
				// The ledger name is bottom-aligned in the same row: the bottom of row lineCount
				// is lineTop + 10 × (lineCount + 1), minus the font height and inset.
				rec = new RectangleF(tabXPos, lineTop + lineBaseHeight * (lineCount + 1) - titleHeight - yPosMargin, tabWidth, titleHeight);
				sf.Alignment = System.Drawing.StringAlignment.Near;
				e.Graphics.DrawString(tmpStr, fontset.accountTitleTabName, brush, rec, sf);

				// 科目名称
				dataset.accountTitle.getById(out errMsg, out logMsg, out accountTitleData, PrintForm.PrintData.data[PrintForm.PrintData.printPos].idAccountTitle);

				tmpStr = accountTitleData.name;
				titleHeight = fontset.accountTitle.GetHeight(e.Graphics);
				rec = new RectangleF(accountTitleXPos, lineTop + lineBaseHeight * lineCount + yPosMargin, accountTitleWidth, titleHeight);
				sf.Alignment = System.Drawing.StringAlignment.Near;
				e.Graphics.DrawString(tmpStr, fontset.accountTitle, brush, rec, sf);

				// 摘要
				tmpStr = PrintForm.PrintData.data[PrintForm.PrintData.printPos].memo;
				// A companion ledger's name is appended in 《》. The lookup overwrites tabData,
				// which is why the ledger is fetched again before the amounts.
				if (PrintForm.PrintData.data[PrintForm.PrintData.printPos].companionTab == true)
				{
					dataset.tab.getById(out errMsg, out logMsg, out tabData, PrintForm.PrintData.data[PrintForm.PrintData.printPos].idCompanionTab);
					tmpStr += "《" + tabData.name + "》";
				}
				titleHeight = fontset.memo.GetHeight(e.Graphics);
				rec = new RectangleF(memoXPos, lineTop + lineBaseHeight * lineCount + yPosMargin, memoWidth, titleHeight);
				sf.Alignment = System.Drawing.StringAlignment.Near;		// 左ぞろえ
				e.Graphics.DrawString(tmpStr, fontset.memo, brush, rec, sf);

				// 課税区分
				if (! optiondataset.printTaxingDistrict)
				{
					// The tax text is the district name, followed by the rate and rounding method
					// when the rate is non-zero. A rounding value outside the three listed adds
					// nothing.
					dataset.taxingDistrict.getById(out errMsg, out logMsg, out taxingDistrictData, PrintForm.PrintData.data[PrintForm.PrintData.printPos].idTaxingDistrict);
					tmpStr = taxingDistrictData.name;
					if (taxingDistrictData.rate != 0)
					{
						tmpStr += taxingDistrictData.rate.ToString() + "%";
						if (taxingDistrictData.roundingOff == (int)CompLib.IniFile.ROUNDING_METHOD.TRUNCATION)
							tmpStr += " 切捨て";
						else if (taxingDistrictData.roundingOff == (int)CompLib.IniFile.ROUNDING_METHOD.CARRY)
							tmpStr += " 切上げ";
						else if (taxingDistrictData.roundingOff == (int)CompLib.IniFile.ROUNDING_METHOD.FIVE_CARRY)
							tmpStr += " 四捨五入";
					}
					titleHeight = fontset.tax.GetHeight(e.Graphics);
					// The tax text and the free memo share the bottom line of the memo cell, one
					// right-aligned and one left-aligned.
					rec = new RectangleF(memoXPos, lineTop + lineBaseHeight * (lineCount + 1) - titleHeight - yPosMargin, memoWidth, titleHeight);
					sf.Alignment = System.Drawing.StringAlignment.Far;
					e.Graphics.DrawString(tmpStr, fontset.tax, brush, rec, sf);
				}

                // フリー項目
                if( companyData.useFreeItem )
                {
                    tmpStr = PrintForm.PrintData.data[PrintForm.PrintData.printPos].freeMemo;
                    titleHeight = fontset.freeMemo.GetHeight(e.Graphics);
                    rec = new RectangleF(memoXPos, lineTop + lineBaseHeight * (lineCount + 1) - titleHeight - yPosMargin, memoWidth, titleHeight);
                    sf.Alignment = System.Drawing.StringAlignment.Near;		// 左ぞろえ
                    e.Graphics.DrawString(tmpStr, fontset.freeMemo, brush, rec, sf);
                }

                // Reloads the record's own ledger, since tabData may still hold the companion
                // ledger from the memo step.
                dataset.tab.getById(out errMsg, out logMsg, out tabData, PrintForm.PrintData.data[PrintForm.PrintData.printPos].idTab);
				// 借方
				// 買掛帳は借方・貸方を入れ替えて表示する
				decimal money = tabData.kind == (int)IniFile.TABKIND.PAYABLE ? PrintForm.PrintData.data[PrintForm.PrintData.printPos].debtor : PrintForm.PrintData.data[PrintForm.PrintData.printPos].creditor;

				// For PAYABLE ledgers the record's debtor amount goes to the debit column; for
				// every other kind the record's creditor amount does, and the credit column takes
				// the opposite field. Zero amounts are left blank.
				if (money != 0)
				{
					// The running totals live in the shared PrintData, so they build up across
					// pages and feed both the next page's carry-over row and the final total.
					PrintForm.PrintData.totalDebtor += money;
					tmpStr = StrConv.toCommaMoney(money.ToString());
					titleHeight = fontset.money.GetHeight(e.Graphics);
					rec = new RectangleF(debtorXPos, lineTop + lineBaseHeight * lineCount + yPosMargin, debtorWidth, titleHeight);
					sf.Alignment = System.Drawing.StringAlignment.Far;
					e.Graphics.DrawString(tmpStr, fontset.money, brush, rec, sf);
				}

				// 貸方
				money = tabData.kind == (int)IniFile.TABKIND.PAYABLE ? PrintForm.PrintData.data[PrintForm.PrintData.printPos].creditor : PrintForm.PrintData.data[PrintForm.PrintData.printPos].debtor;

				if (money != 0)
				{
					PrintForm.PrintData.totalCreditor += money;
					tmpStr = StrConv.toCommaMoney(money.ToString());
					titleHeight = fontset.money.GetHeight(e.Graphics);
					rec = new RectangleF(creditorXPos, lineTop + lineBaseHeight * lineCount + yPosMargin, creditorWidth, titleHeight);
					sf.Alignment = System.Drawing.StringAlignment.Far;
					e.Graphics.DrawString(tmpStr, fontset.money, brush, rec, sf);
				}

				// Both counters move together. printPos persists between calls, so the next page
				// starts at the next unprinted record.
				lineCount++;
				PrintForm.PrintData.printPos++;
			}


			// 合計（一番下）
			if (pageNum == maxPage)
				tmpStr = "【 合　計 】";
			else
				tmpStr = "<<次ページへ繰越>>";

			// The label goes in the row right after the last printed record. The last page shows
			// the grand total; other pages show the carry-forward label with the same running
			// totals.
			titleHeight = fontset.col.GetHeight(e.Graphics);
			rec = new RectangleF(memoXPos, lineTop + lineBaseHeight * lineCount + yPosMargin, memoWidth, titleHeight);
			sf.Alignment = System.Drawing.StringAlignment.Center;
			e.Graphics.DrawString(tmpStr, fontset.col, brush, rec, sf);

			tmpStr = StrConv.toCommaMoney(PrintForm.PrintData.totalDebtor.ToString());
			titleHeight = fontset.money.GetHeight(e.Graphics);
			rec = new RectangleF(debtorXPos, lineTop + lineBaseHeight * lineCount + yPosMargin, debtorWidth, titleHeight);
			sf.Alignment = System.Drawing.StringAlignment.Far;
			e.Graphics.DrawString(tmpStr, fontset.money, brush, rec, sf);

			tmpStr = StrConv.toCommaMoney(PrintForm.PrintData.totalCreditor.ToString());
			titleHeight = fontset.money.GetHeight(e.Graphics);
			rec = new RectangleF(creditorXPos, lineTop + lineBaseHeight * lineCount + yPosMargin, creditorWidth, titleHeight);
			sf.Alignment = System.Drawing.StringAlignment.Far;
			e.Graphics.DrawString(tmpStr, fontset.money, brush, rec, sf);

			// 体験版挿入
			System.Drawing.Font underDevelopment_font = new System.Drawing.Font("ＭＳ ゴシック", 30, GraphicsUnit.Millimeter);
			// A 30 mm font is drawn in gray and centred across the frame. Its box ends at
			// (headerTop + titleRectangleHeight) / 2, which is (44 + 232) / 2 = 138 mm on A4.
			titleHeight = underDevelopment_font.GetHeight(e.Graphics);

			rec = new RectangleF(leftMargin, (headerTop + titleRectangleHeight) / 2f - titleHeight, titleRectangleWidth, titleHeight);
			sf.Alignment = System.Drawing.StringAlignment.Center;
			e.Graphics.DrawString("体 験 版", underDevelopment_font, new System.Drawing.SolidBrush(Color.Gray), rec, sf);
			// 描画に使ったペン・ブラシ・書式・フォントを解放
			foreach (IDisposable d in new IDisposable[] { penRef, brush, sf, underDevelopment_font }) d.Dispose();

			// 最終ページなら終了
			if (pageNum == maxPage)
				return false;

			// Odd/even and page-select modes call a helper with the row count that may move
			// printPos further. A page then follows only if printPos is still inside the data.
			// With no skipping mode, any page before the last continues.
			if (radioBtn_PageEven.Checked || radioBtn_PageOdd.Checked)
			{
				// 進行
				printSearchPosProceed(lineNumWithoutTitle);

				// This check is needed because the advance may step past the final record.
				if (PrintForm.PrintData.printPos < PrintForm.PrintData.data.Count)
					return true;
			}
			else if (radioBtn_PageSelect.Checked)
			{
				// 指定ページ以外を飛ばす
				printPageSkip(pageNum, lineNumWithoutTitle);

				if (PrintForm.PrintData.printPos < PrintForm.PrintData.data.Count)
					return true;
			}
			else
			{
				// ページ飛ばしなし
				return true;
			}

			return false;
		}

		/// <summary>
		/// 角の丸い四角形を印刷するメソッド
		/// </summary>
		private void drawRoundRect(System.Drawing.Printing.PrintPageEventArgs e, 
			System.Drawing.Pen pen, 
			float x, 
			float y, 
			float width, 
			float height, 
			float radius)
		{
			// 四角を描く
			e.Graphics.DrawLine(pen, x + radius, y, x + width - radius, y);
			// Each straight edge stops one radius short of both corners, leaving room for the
			// arcs.
			e.Graphics.DrawLine(pen, x + radius, y + height, x + width - radius, y + height);
			e.Graphics.DrawLine(pen, x, y + radius, x, y + height - radius);
			e.Graphics.DrawLine(pen, x + width, y + radius, x + width, y + height - radius);

			// 四隅を描く
			e.Graphics.DrawArc(pen, x, y, radius * 2, radius * 2, 180, 90);
			// Every arc uses a 2 × radius square in its corner. GDI+ angles run clockwise from the
			// positive x-axis, so 180→270 is top-left, 270→360 top-right, 0→90 bottom-right and
			// 90→180 bottom-left.
			e.Graphics.DrawArc(pen, x + width - (radius * 2), y, radius * 2, radius * 2, 270, 90);
			e.Graphics.DrawArc(pen, x + width - (radius * 2), y + height - (radius * 2), radius * 2, radius * 2, 0, 90);
			e.Graphics.DrawArc(pen, x, y + height - (radius * 2), radius * 2, radius * 2, 90, 90);
		}

		/// <summary>
		/// 角の丸い四角形を塗りつぶして印刷するメソッド
		/// </summary>
		private void drawRoundFillRect(System.Drawing.Printing.PrintPageEventArgs e, 
			System.Drawing.Brush brush, 
			float x, 
			float y, 
			float width, 
			float height, 
			float radius)
		{
			// 四角を描く
			e.Graphics.FillRectangle(brush, x + radius, y, width - radius * 2, radius);
			// The edge strips are one radius thick and shorter by twice the radius, so the method
			// expects the radius to be at most half of both width and height.
			e.Graphics.FillRectangle(brush, x + radius, y + height - radius, width - radius * 2, radius);
			e.Graphics.FillRectangle(brush, x, y + radius, radius, height - radius * 2);
			e.Graphics.FillRectangle(brush, x + width - radius, y + radius, radius, height - radius * 2);
			// The centre fill lies between the edge strips, and the corner ellipses cover the corners,
			// so the union of all these shapes forms the rounded rectangle.
			e.Graphics.FillRectangle(brush, x + radius, y + radius, width - radius * 2, height - radius * 2);

			// 四隅を描く
			e.Graphics.FillEllipse(brush, x, y, radius * 2, radius * 2);											// 左上
			// Full circles are filled at each corner; only their outer quarter shows, because the
			// rest overlaps the strips and the centre.
			e.Graphics.FillEllipse(brush, x + width - (radius * 2), y, radius * 2, radius * 2);						// 右上
			e.Graphics.FillEllipse(brush, x + width - (radius * 2), y + height - (radius * 2), radius * 2, radius * 2);	// 右下
			e.Graphics.FillEllipse(brush, x, y + height - (radius * 2), radius * 2, radius * 2);					// 左下
		}


		/// <summary>
		/// 数字をコクヨ式BOXに見立てて描画させるプロシージャ。
		/// </summary>
		/// <param name="e">描画コンテキスト</param>
		/// <param name="font">描画フォント</param>
		/// <param name="money">金額（文字列）</param>
		/// <param name="xPos">X座標</param>
		/// <param name="yPos">Y座標</param>
		/// <param name="boxWidth">枠内の幅</param>
		/// <param name="boxNum">枠内の文字数</param>
		private void drawMoneyKokuyoFormat(System.Drawing.Printing.PrintPageEventArgs e, 
			System.Drawing.Font font, 
			string money, 
			float xPos, 
			float yPos, 
			float boxWidth, 
			int boxNum)
		{
			RectangleF rec;
			// The format and brush are created and disposed here; the font belongs to the caller
			// and is left open.
			System.Drawing.StringFormat sf = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.NoWrap);
			System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(Color.Black);			// 印刷は黒で

			sf.Alignment = System.Drawing.StringAlignment.Far;
			// Walks the string from its last character, so digits fill the boxes from right to
			// left. Characters beyond boxNum on the left are dropped: "12345" with boxNum 3 prints
			// 5, 4 and 3.
			for (int i = 0; i < money.Length && i < boxNum; i++)			// BOX数だけ印刷する
			{
				string tmpStr =  money.Substring(money.Length - i - 1, 1);

				float titleHeight = font.GetHeight(e.Graphics);
				// Box i sits i box widths left of xPos, and each digit is right-aligned inside its
				// box.
				rec = new RectangleF(xPos - i * boxWidth, yPos, boxWidth, titleHeight);
				e.Graphics.DrawString(tmpStr, font, brush, rec, sf);							   // 金額印刷
			}
			sf.Dispose();
			brush.Dispose();
		}

		/// <summary>
		/// 「印刷開始ページ番号」チェック
		/// 処理まとめ
		/// 1.チェック状態によりテキストボックスのサイズと位置を変更する
		/// 2.チェック時は印刷開始ページ番号を1にする
		/// </summary>
		private void chkBox_NumPrintPage_Click(object sender, System.EventArgs e)
		{
			// 1.サイズ移動
			int textBox_width, textBox_height, textBox_pos_Y, textBox_pos_X, textBox_offset; 
			// The new size and position are computed from the current ones, so a check followed by
			// an uncheck cancels out.
			textBox_width = this.textBox_NumPrint.Size.Width;
			textBox_height = this.textBox_NumPrint.Size.Height;
			textBox_pos_Y = this.textBox_NumPrint.Location.Y;
			textBox_pos_X = this.textBox_NumPrint.Location.X;
			textBox_offset = 55;

			// 2.チェック処理
			if (chkBox_NumPrintPage.Checked)
			{
				// Shrinking by 55 while moving right by 55 keeps the right edge fixed: (x + 55) +
				// (w − 55) = x + w.
				textBox_NumPrint.Size = new Size(textBox_width - textBox_offset, textBox_height);
				textBox_NumPrint.Location = new Point(textBox_pos_X + textBox_offset, textBox_pos_Y);
				this.textBox_NumPrint.Text = "1";
				this.textBox_NumPrint.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
				this.label_NumPrint1.Text = "印刷開始ページ番号";
			}
			else
			{
				textBox_NumPrint.Size = new Size(textBox_width + textBox_offset, textBox_height);
				textBox_NumPrint.Location = new Point(textBox_pos_X - textBox_offset, textBox_pos_Y);
				this.textBox_NumPrint.Text = "";
				this.textBox_NumPrint.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
				this.label_NumPrint1.Text = "印刷文字";
			}
		}

		/// <summary>
		/// 「印刷開始ページ番号」チェック後のテキストボックスチェック
		/// </summary>
		private void textBox_NumPrint_Leave(object sender, System.EventArgs e)
		{
			// Validation runs only in start-page mode. After focus goes back to the box, its text
			// is reset to "1" so a usable value is always present.
			if (this.chkBox_NumPrintPage.Checked == true && !StrCheck.isPage(this.textBox_NumPrint.Text))
			{
				MessageBox.Show("印刷開始ページ番号は4桁以内の半角数字を入力してください", "確認");
				this.textBox_NumPrint.Focus();
				this.textBox_NumPrint.Text = "1";
			}
		}

        private void radioBtn_Page_changed(object sender, System.EventArgs e)
        {
            // The page-range text box is enabled only while the select-pages option is chosen.
            if (this.radioBtn_PageSelect.Checked == true)
                this.textBox_PageSelect.Enabled = true;
            else
                this.textBox_PageSelect.Enabled = false;
        }

        /// <summary>
        /// 再プレビューボタンを押した際のイベント
        /// </summary>
        /// <param name="sender">イベント関連付けのインスタンス</param>
        /// <param name="e">イベントパラメータ</param>
        private void btn_checkPreview_Click(object sender, System.EventArgs e)
        {
            // PrintData must be reset first, so that printPos and the running totals start from
            // zero before the preview data is checked and drawn.
            PrintData.init();  // 印刷データを初期化

            if (checkPreviewData() == true)
            {               
                // 印刷プレビューイメージ・データ再描画&プレビュー
                checkPreviewReload();
            }
            else
            {
                // 印刷できるページ数がない
                this.label_PrintPaper.Text = "指定した条件の範囲にデータが存在しません";
                // When no data matches, the page-count labels and the caution text are hidden and
                // the preview image is cleared.
                this.label_TotalPage.Visible = false;
                this.label_PrintPage.Visible = false;
                this.label_CautionString.Visible = false;
                this.PreviewImage.Image = null;
            } 
        }


        /// <summary>
        /// 印刷条件のデフォルト設定
        /// </summary>
        public void DefaultStatus()
        {
            // Sets the fixed default choices, then calls TabPrintStatus to arrange the other
            // controls.
            this.radioBtn_TabPrint.Checked = true;
            this.radioBtn_PageAll.Checked = true;
            this.radioBtn_LeftHole.Checked = true;
            this.radioBtn_Both.Checked = true;  // 絞込み印刷なので常に表裏印刷
            TabPrintStatus();
        }
        /// <summary>
        /// 帳簿印刷時のステータス設定
        /// </summary>
        public void TabPrintStatus()
        {
            // 帳簿～帳簿設定
            this.label_TabKind.Visible = true;
            // The ledger kind resets to its first entry each time this runs.
            this.cmBox_TabKind.Visible = true;
            this.cmBox_TabKind.SelectedIndex = 0;
            this.label_AccountTitle.Visible = false;
            this.cmBox_AccountTitle.Visible = false;
            this.label_TabName.Visible = true;
            this.cmBox_TabName.Visible = true;
            this.label_PaperSelect.Visible = true;
            // 用紙印刷選択
            this.cmBox_Paper.Visible = true;
            // The paper list is cleared before being refilled, so repeated calls don't duplicate
            // entries; the first entry is then selected.
            this.cmBox_Paper.Items.Clear();
            this.cmBox_Paper.Items.Add("Ａ４普通紙");
            this.cmBox_Paper.Items.Add("Ｂ５普通紙");
            this.cmBox_Paper.Items.Add("コクヨ金銭出納帳");
            this.cmBox_Paper.Items.Add("コクヨ銀行勘定帳");
            this.cmBox_Paper.SelectedIndex = 0;
            // 対象期間印刷選択
            this.label_PrintMonth1.Visible = true;
            this.label_PrintMonth2.Visible = true;
            this.label_PrintMonth3.Visible = true;
            this.cmBox_StartMonth.Visible = true;
            this.cmBox_EndMonth.Visible = true;
            // ページ番号を印刷するかどうか
            this.chkBox_PrintPageNumber.Visible = true;
            this.chkBox_PrintPageNumber.Enabled = true;
            this.label_PrintPageNumber.Visible = true;
            this.label_PrintPageNumber.Enabled = true;
            // 帳簿名を印刷するかどうか
            this.chkBox_NoTitle.Text = "帳簿名を印刷しない";
            this.chkBox_NoTitle.Visible = true;
            // The title-suppression option stays visible but disabled in this mode.
            this.chkBox_NoTitle.Enabled = false;
            this.label_NoTitle.Visible = true;
            this.label_NoTitle.Enabled = false;
            // 印刷月を印刷するかどうか
            this.chkBox_PrintMonth.Visible = true;
            this.chkBox_PrintMonth.Enabled = true;
            this.label_PrintMonth.Visible = true;
            this.label_PrintMonth.Enabled = true;
            // 会社名を印刷するかどうか
            this.chkBox_PrintCompany.Visible = true;
            this.chkBox_PrintCompany.Enabled = true;
            this.label_PrintCompany.Visible = true;
            this.label_PrintCompany.Enabled = true;
            // 会計期間を印刷するかどうか
            this.chkBox_AccountingPeriod.Visible = true;
            this.chkBox_AccountingPeriod.Enabled = true;
            this.label_AccountingPeriod.Visible = true;
            this.label_AccountingPeriod.Enabled = true;
            // 印刷開始ページ番号
            this.chkBox_NumPrintPage.Visible = true;
            this.chkBox_NumPrintPage.Enabled = false;
            this.label_NumPrintPage.Visible = true;
            this.label_NumPrintPage.Enabled = false;
            this.textBox_NumPrint.Visible = true;
            this.textBox_NumPrint.Enabled = false;
            this.label_NumPrint1.Visible = true;
            this.label_NumPrint1.Enabled = false;
            // 印刷範囲と文字サイズ
            this.groupBoxPrintArea.Visible = true;
            this.groupBoxPrintFace.Visible = true;
            this.groupBoxPrintFace.Enabled = false;
            this.radioBtn_PageAll.Enabled = true;
            this.groupBoxPrintOption.Visible = true;
            this.groupBoxNumPrint.Visible = true;
            this.cmBox_FontSize.Visible = true;
            this.label_FontSize.Visible = true;
            // 片面印刷・表印刷・裏印刷の処理
            this.radioBtn_Creditor.Visible = false;
            this.radioBtn_Debtor.Visible = false;
            this.radioBtn_Both.Visible = false;
            this.label_NoSettings.Visible = false;
            // 借方・貸方選択
            this.cmBox_DrCrSelect.Visible = false;
            this.label_DrCrSelect.Visible = false;

            // The item lists are rebuilt after the ledger kind index has been reset, so they match
            // the current selection.
            cmBox_DrCrSelect_ItemSet();
            cmBox_TabName_ItemSet();
        }

    }
}
