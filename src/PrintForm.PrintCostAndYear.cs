/*
 * Draws two paged reports for PrintForm onto the print graphics in millimetres. The first is a
 * per-account ledger page: dated entries with a running debit or credit total. The second is an A4
 * annual table of accounts by twelve months, with carried, grand and consumption-tax totals. Each
 * method draws one page per call and returns whether another page should follow, so progress lives
 * in shared PrintData state: printPos and totalDebtor/totalCreditor for the ledger, and printPage
 * for the annual table. That state must start at the beginning and must not be changed between
 * calls, because each call resumes from it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using CompLib;
using Data;
using System.Globalization;

namespace ElnoZo {
	/// <summary>
	/// 年間科目別残高表、科目別残高表を表示するフォーム
	/// </summary>
	public partial class PrintForm : Form {

        #region 00. 関数：帳票印刷 ************************************************************************************
        /// <summary>
        /// Draws one ledger page starting at PrintData.printPos. It advances printPos past every
        /// row it prints and adds each row's amount into the running total as it goes. The first
        /// page holds LINE_NUM_PAGE1 + 1 rows, because its loop starts at row -1; later pages hold
        /// LINE_NUM_PAGE1 rows. It returns false on the last page; otherwise the page-range radio
        /// buttons decide whether to continue.
        /// </summary>
        private bool printAccountTitle_Cost(PrintPageEventArgs e) {

			int LINE_NUM_PAGE1 = LINE_NUM_ACCOUNTTITLE_COST;
			float printWidth = 187f;	//横幅
            float LINE_HEIGHT = 7f;
            float titlePosY = 18f;
            // Extra left shift in millimetres, added to the page offset only when
            // radioBtn_LeftHole is checked.
            const float HOLE_OFFSET_X = 10f;
			const float CARRY_POS_Y = 37f;
			const float TABLE_POS_Y = 44f;
			const float DATE_MONTH_WIDTH = 9f;
			const float DATE_DAY_WIDTH = 5f;
			const float CARRY_OFFSET_X = 20f;
            const float MEMO_WIDTH = 81f;
            const float reserveWidth = 3f;
            const float doubleLineWidth = 3f;
			const float DAY_COL_POS_X = 9f;
			// Column x positions chain from the day column: the memo starts at 9 + 5 = 14 mm and
			// the carry label at 14 + 20 = 34 mm.
			const float MEMO_POS_X = DAY_COL_POS_X + DATE_DAY_WIDTH;
			const float CARRY_POS_X = MEMO_POS_X + CARRY_OFFSET_X;

			const float TOTALPOSX1 = 127.0f;
			const float TOTALPOSX2 = 162.0f;

			// Added to the y position of every row drawn below.
			const float adjustBottom = 0.7f;
				
			string s;

			// Font set chosen by the font-size combo index; its title, date, memo, col_Small and
			// money fonts are all used below.
			PrintFontSet f = new PrintFontSet( this.cmBox_FontSize.SelectedIndex );
			SolidBrush brush =  new SolidBrush( Color.Black );
			RectangleF rectf;
			StringFormat format = new StringFormat( StringFormatFlags.NoWrap );
			float height;
			
			// 単位をミリメートルに指定しました（既定値はインチ）。
			e.Graphics.PageUnit = GraphicsUnit.Millimeter;

			// PrintableArea is in hundredths of an inch. Converting it to tenths of a millimetre
			// and dividing by 10 gives millimetres. Translating by the negative offset moves the
			// origin from the printable-area corner to the physical page corner, which the layout
			// constants are measured from.
			if( flgPrint ) {
				// 左上の点をx = 0、y = 0に指定しました。 
				e.Graphics.TranslateTransform( -(float)PrinterUnitConvert.Convert( printDocument.DefaultPageSettings.PrintableArea.Left, PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter ) / 10, -(float)PrinterUnitConvert.Convert( printDocument.DefaultPageSettings.PrintableArea.Top, PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter ) / 10);
			}

			

			// The user offsets in the adjust labels are whole millimetres read with int.Parse, so
			// non-numeric text throws FormatException. They are applied after the origin shift,
			// together with the hole offset, so they move the whole page.
			e.Graphics.TranslateTransform( int.Parse( label_AdjustX.Text ) + ( radioBtn_LeftHole.Checked? HOLE_OFFSET_X: 0 ), int.Parse( label_AdjustY.Text ) );

            CompanyData companyData;
            TabData tabData;
            string logMsg;
            int toPage, fromPage;
            decimal m;
            int i;
            string errMsg;

            //印刷ページ数取得
            dataset.companyData.get(out errMsg, out logMsg, out companyData);
            // Page 1 takes LINE_NUM_PAGE1 + 1 rows and each later page LINE_NUM_PAGE1. With 20
            // rows per page and 50 records, 29 records are left after page 1, giving 1 + 29 / 20 =
            // 2, plus 1 for the remainder 9, so toPage is 3.
            if (PrintData.data.Count > (LINE_NUM_PAGE1 + 1)) //印刷するデータが一枚に収まるかどうか
            {
                toPage = 1 + (PrintData.data.Count - (LINE_NUM_PAGE1 + 1)) / LINE_NUM_PAGE1;
                if ((PrintData.data.Count - (LINE_NUM_PAGE1 + 1)) % LINE_NUM_PAGE1 == 0)
                    toPage += 0;
                else
                    toPage += 1;

                // The current page is derived from printPos. With 20 rows per page, printPos 21
                // gives (21 - 21) / 20 + 2 = 2 and printPos 41 gives 3; any printPos below 21 is
                // still page 1.
                if (PrintData.printPos >= LINE_NUM_PAGE1 + 1)
                    fromPage = ((PrintData.printPos - LINE_NUM_PAGE1 - 1) / LINE_NUM_PAGE1) + 2;
                else
                    fromPage = 1;
            }
            else
            {
                toPage = 1;
                fromPage = 1;
            }
                        
            //項目名
			int printDate = PrintData.data[0].date;
			// date is an integer read as yyyyMMdd text: the first four digits are the year, digits
			// 4-5 the month and digits 6-7 the day. January 1 of that year is enough to get the
			// Japanese era year number.
			DateTime getDate = new DateTime(int.Parse(printDate.ToString().Substring(0, 4)) , 1 , 1);

			JapaneseCalendar japanese = new JapaneseCalendar();
			int Refyear = japanese.GetYear(getDate);
			s = Refyear.ToString();
            height = f.date.GetHeight( e.Graphics );
            // The era year is right-aligned in a 6 mm box near the top left.
            rectf = new RectangleF( 3f, 26.2f, 6f, height );
            format.Alignment = StringAlignment.Far;
            e.Graphics.DrawString( s, f.date, brush, rectf, format );

            //タイトル印刷
            if (!chkBox_NoTitle.Checked)
            {
                // The title is the selected account's name from accountTitleList, centred across
                // the 187 mm print width with its bottom edge at y = 18.
                s = accountTitleList[cmBox_AccountTitle.SelectedIndex].name;
                height = f.title.GetHeight(e.Graphics);
                rectf = new RectangleF(0, titlePosY - height, printWidth, height);
                format.Alignment = StringAlignment.Center;
                e.Graphics.DrawString(s, f.title, brush, rectf, format);
            }

            // Pages after the first open with a carry-forward row. It shows the running total
            // built up on earlier pages in both amount columns.
            if (fromPage >= 2)
            {
                s = "<<前ページからの繰越>>";
                height = f.col_Small.GetHeight(e.Graphics);
                rectf = new RectangleF(CARRY_POS_X, CARRY_POS_Y + adjustBottom, MEMO_WIDTH, height);
                format.Alignment = StringAlignment.Center;
                e.Graphics.DrawString(s, f.col_Small, brush, rectf, format);

                // Combo index 0 selects the debit side and any other index the credit side; the
                // same choice is repeated wherever a total is printed.
                if (cmBox_DrCrSelect.SelectedIndex == 0)
                {
                    m = PrintData.totalDebtor;
                }
                else
                {
                    m = PrintData.totalCreditor;
                }

                drawMoneyKokuyoFormat(e, f.money, m.ToString(), TOTALPOSX1, CARRY_POS_Y + adjustBottom, doubleLineWidth, 8);
                drawMoneyKokuyoFormat(e, f.money, m.ToString(), TOTALPOSX2, CARRY_POS_Y + adjustBottom, reserveWidth, 9);
            }

            // On page 1 the loop starts at i = -1, so the first entry sits one line above
            // TABLE_POS_Y, where later pages draw the carry-forward row. The loop stops after the
            // page's last row or when data runs out, leaving i at the row just below the last one
            // printed.
            for (i = (fromPage == 1 ? -1 : 0); i < LINE_NUM_PAGE1 && PrintData.printPos < PrintData.data.Count; i++)
            {
                // 印刷中の日付表示
                if ((fromPage == 1 && i == -1)
                    || (fromPage != 1 && i == 0)
                    || PrintData.data[PrintData.printPos].date != PrintData.data[PrintData.printPos - 1].date) {
					// Month and day are printed only on a page's first row or when the date
					// differs from the previous record. The first two clauses short-circuit, so
					// data[printPos - 1] is never read for the very first record.
					s = PrintData.data[PrintData.printPos].date.ToString().Substring( 4, 2 );
					height = f.date.GetHeight(e.Graphics);
					rectf = new RectangleF(0, TABLE_POS_Y + LINE_HEIGHT * i + adjustBottom, DATE_MONTH_WIDTH, height);
					format.Alignment = StringAlignment.Far;
					e.Graphics.DrawString(s, f.date, brush, rectf, format);

					// The day digits reuse the date-font height measured just above.
					s = PrintData.data[PrintData.printPos].date.ToString().Substring( 6, 2 );

                    rectf = new RectangleF(DAY_COL_POS_X, TABLE_POS_Y + LINE_HEIGHT * i + adjustBottom, DATE_DAY_WIDTH, height);
                    format.Alignment = StringAlignment.Far;
					e.Graphics.DrawString(s, f.date, brush, rectf, format);
				}

                s = PrintData.data[PrintData.printPos].memo;

                // When the entry has a companion tab, that tab is looked up by idCompanionTab and
                // its name is appended to the memo in 《》 brackets.
                if (PrintData.data[PrintData.printPos].companionTab)
                {
                    dataset.tab.getById(out errMsg, out logMsg, out tabData, PrintData.data[PrintData.printPos].idCompanionTab);
                    s += "《" + tabData.name + "》";
                }

                height = f.memo.GetHeight(e.Graphics);
                rectf = new RectangleF(MEMO_POS_X, TABLE_POS_Y + LINE_HEIGHT * i + adjustBottom, MEMO_WIDTH, height);
                format.Alignment = StringAlignment.Near;
                e.Graphics.DrawString(s, f.memo, brush, rectf, format);
{       //印刷に合わせて、借方、貸方の値を足しながら

                    // The row's own tab decides which column holds its amount. For tab kind 4 the
                    // debit view takes debtor and the credit view takes creditor; for any other
                    // kind they swap. The amount is added to the running total before it is drawn,
                    // so totals printed later include this row.
                    dataset.tab.getById(out errMsg, out logMsg, out tabData, PrintData.data[PrintData.printPos].idTab);

                    if (cmBox_DrCrSelect.SelectedIndex == 0)
                    {
                        m = tabData.kind == 4 ? PrintData.data[PrintData.printPos].debtor : PrintData.data[PrintData.printPos].creditor;
                        PrintData.totalDebtor += m;
                    }
                    else
                    {
                        m = tabData.kind == 4 ? PrintData.data[PrintData.printPos].creditor : PrintData.data[PrintData.printPos].debtor;
                        PrintData.totalCreditor += m;
                    }
                }
                // Each row's own amount goes in the first amount column.
                drawMoneyKokuyoFormat(e, f.money, m.ToString(), TOTALPOSX1, TABLE_POS_Y + LINE_HEIGHT * i + adjustBottom, doubleLineWidth, 8);

                // The running total is printed in the second column only at the end of a date
                // group: on the page's last row, on the final record, or before a date change. The
                // final-record test comes before data[printPos + 1] is read, so the last record
                // never indexes past the list.
                if ((LINE_NUM_PAGE1 - 1 == i)				// 行制限
                    || (PrintData.printPos == PrintData.data.Count - 1)		// 残りデータ無し
                    || (PrintData.data[PrintData.printPos].date != PrintData.data[PrintData.printPos + 1].date)) {	// 次項目に進む

                    if (cmBox_DrCrSelect.SelectedIndex == 0)
                    {
                        m = PrintData.totalDebtor;
                    }
                    else
                    {
                        m = PrintData.totalCreditor;
                    }
                    drawMoneyKokuyoFormat(e, f.money, m.ToString(), TOTALPOSX2, TABLE_POS_Y + LINE_HEIGHT * i + adjustBottom, reserveWidth, 9);

                }

                // Advancing the shared cursor here lets the next call resume at the first
                // unprinted record.
                PrintData.printPos++;

            }
			
			// On the last page the closing row names the month range taken from the start and end
			// combos. Indices 0 and 11 mean the full year, and equal indices mean a single month.
			// Any other page gets a carry-to-next-page row instead. Either way the row sits on row
			// i, just below the last entry, and shows the running total in both columns.
			if( toPage == fromPage ){
                if (cmBox_StartMonth.SelectedIndex == 0 && cmBox_EndMonth.SelectedIndex == 11)
                {
                    s = "【合計】";
                }
                else
                    if (cmBox_StartMonth.SelectedIndex == cmBox_EndMonth.SelectedIndex)
                    {
                        s = "【" + this.cmBox_StartMonth.Items[this.cmBox_StartMonth.SelectedIndex] + "分 合計】";
                    }
                    else {
                        s = "【" + this.cmBox_StartMonth.Items[this.cmBox_StartMonth.SelectedIndex]
                                + "～" + this.cmBox_EndMonth.Items[this.cmBox_EndMonth.SelectedIndex] + "分 合計】";
                    }

			}else
				s = "<<次ページへ繰越>>";
            height = f.col_Small.GetHeight(e.Graphics);
            rectf = new RectangleF(MEMO_POS_X, TABLE_POS_Y + LINE_HEIGHT * i + adjustBottom, MEMO_WIDTH, height);
            format.Alignment = StringAlignment.Center;
            e.Graphics.DrawString(s, f.col_Small, brush, rectf, format);

            if (cmBox_DrCrSelect.SelectedIndex == 0)
            {
                m = PrintData.totalDebtor;
            }
            else
            {
                m = PrintData.totalCreditor;
            }

            drawMoneyKokuyoFormat(e, f.money, m.ToString(), TOTALPOSX1, TABLE_POS_Y + LINE_HEIGHT * i + adjustBottom, doubleLineWidth, 8);
            drawMoneyKokuyoFormat(e, f.money, m.ToString(), TOTALPOSX2, TABLE_POS_Y + LINE_HEIGHT * i + adjustBottom, reserveWidth, 9);

			// A gray 30 mm watermark, centred across 182 mm with its bottom at y = 128.
			Font ft = new System.Drawing.Font ("ＭＳ ゴシック", 30, System.Drawing.GraphicsUnit.Millimeter );
            height = ft.GetHeight(e.Graphics);
			rectf = new RectangleF(0, 128f - height, 182, height );
            format.Alignment = StringAlignment.Center;
			e.Graphics.DrawString( "体 験 版", ft, new SolidBrush(Color.Gray) , rectf, format );
			// 描画に使ったブラシ・書式・フォントを解放
			foreach (IDisposable d in new IDisposable[] { brush, format, ft }) d.Dispose();

            // On the last page the method returns false and printing ends. Otherwise even/odd mode
            // passes the row count to printAccountTitlePosProceed_Cost, and page selection passes
            // the current page to printPageSkip. Each of these continues only while printPos is
            // still inside data; any other mode continues unconditionally.
            if (toPage == fromPage)
            {
                return false;

            }else {

                if (radioBtn_PageEven.Checked || radioBtn_PageOdd.Checked) {

                    printAccountTitlePosProceed_Cost( LINE_NUM_PAGE1 );

					// まだ印刷項目が残っていたら継続
                    if( PrintData.printPos < PrintData.data.Count ){
						return true;
                    }

                }
                else if (radioBtn_PageSelect.Checked)
                {

                    printPageSkip(fromPage, LINE_NUM_PAGE1);

                    if (PrintData.printPos < PrintData.data.Count)
                    {
                        return true;
                    }
                }
                else {
                    return true;
                }
                return false;

            }
        }
        #endregion
        #region 編集：帳票印刷
        /// <summary>
        /// 年間科目一覧表印刷イベント
        /// </summary>
        /// <param name="e">帳票イベント</param>
        /// <returns>次ページの印刷の有無</returns>
        private bool printYearAccountTitle_A4(PrintPageEventArgs e)
        {

            const int LINE_NUM = LINE_NUM_YEARACCOUNTTITLE_A4;      // 最大印刷件数
            // Four grid rows on each page are not entry rows: the column header, the section or
            // carried-in row, and two closing rows. On the last page these are the grand total and
            // tax; otherwise they are the carry-out row.
            const int LINE_PER_PAGE = LINE_NUM - 4;       // 1ページあたりの最大印刷件数

            const float TITLE2_POSY = 12f;       // 件数タイトル 開始垂直位置
            const float TITLE1_POSX = 11f;       // 本文タイトル 開始水平位置
            const float TITLE1_POSY = 19f;       // 本文タイトル 開始垂直位置
            const float POSX = 11;              // 罫線 開始水平位置
            const float POSY = TITLE1_POSY;  // 罫線 開始垂直位置
            const float LENX = 273;                // 罫線 水平長
            // The grid has LINE_NUM rows of 5 mm each; grid row k starts at POSY + 5k.
            const float LENY = 5 * LINE_NUM;        // 罫線 垂直長
            const float width = 34;              // 科目幅
            const float monthWidth = 18;              // 月幅
            // 34 + 12 × 18 + 23 = 273, which is exactly LENX, so the account, month and total
            // columns fill the grid width.
            const float totalWidth = 23;              // 合計幅
            const float HEADER_POSY = POSY + 5;  // 列ヘッダ 開始垂直位置
            const float ItemPosY = 0.4f;         // 科目・列ヘッダ微妙な補正
            const float PEN_WIDTH = 0.15f;

            Pen pen = new Pen(Color.Black, PEN_WIDTH );
            String str;

            Font ft_title = new Font("ＭＳ ゴシック", 5, FontStyle.Bold, GraphicsUnit.Millimeter);
            Font ft_title1 = new Font("ＭＳ ゴシック", 3.5f, FontStyle.Bold, GraphicsUnit.Millimeter);
            Font ft_caption = new Font("ＭＳ ゴシック", 4, FontStyle.Bold, GraphicsUnit.Millimeter);
            Font ft_caption1 = new Font("ＭＳ ゴシック", 3.5f, FontStyle.Bold, GraphicsUnit.Millimeter);
            Font ft_body = new Font("ＭＳ ゴシック", 3, FontStyle.Bold, GraphicsUnit.Millimeter);
            Font ft_f4x3 = new Font("ＭＳ ゴシック", 2.6f, GraphicsUnit.Millimeter);
            SolidBrush blk = new SolidBrush(Color.Black);
            // Light gray used to shade the header row.
            SolidBrush fgHideBrush = new SolidBrush(Color.FromArgb(210, 210, 210));
            RectangleF rectf;
            StringFormat strformat = new StringFormat(StringFormatFlags.NoWrap);
            float height;

            List<PrintForm.YearAccountTitleRow> dt;
            bool drorcr;

            decimal total = 0;

            // 単位をミリメートルに指定しました（既定値はインチ）。
            e.Graphics.PageUnit = GraphicsUnit.Millimeter;

            if (flgPrint)
            {
                // 左上の点x = 0、y = 0に指定しました。 
                e.Graphics.TranslateTransform( -(float)PrinterUnitConvert.Convert( printDocument.DefaultPageSettings.PrintableArea.Left, PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter ) / 10, -(float)PrinterUnitConvert.Convert( printDocument.DefaultPageSettings.PrintableArea.Top, PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter ) / 10 );
            }
            e.Graphics.TranslateTransform(int.Parse(this.label_AdjustX.Text), int.Parse(this.label_AdjustY.Text));

            CompanyData companyData;
            int i, i2;
            int page, countPage, pageC, pageD;
            int lineC, lineD, lastPage;
            string errMsg, logMsg;
            int m, t, t2;
            decimal monthtotal = 0;

            dataset.companyData.get(out errMsg, out logMsg, out companyData);

            // 印刷ページ数取得
            countPage = 0;
            // Creditor rows count only when the creditor or both option is chosen, and debtor rows
            // likewise; an unselected side contributes zero pages.
            lineC = (this.radioBtn_Creditor.Checked || this.radioBtn_Both.Checked ? PrintData.dataYearAccountTitleCreditor.Count : 0);
            lineD = (this.radioBtn_Debtor.Checked || this.radioBtn_Both.Checked ? PrintData.dataYearAccountTitleDebtor.Count : 0);
            // Pages per side use ceiling division. With 30 rows per page, 45 creditor rows give 1
            // + 1 = 2 pages and 10 debtor rows give 1, so countPage is 3, with pageC 2 and pageD
            // 1.
            countPage = countPage + (lineC / LINE_PER_PAGE + (lineC % LINE_PER_PAGE == 0 ? 0 : 1));
            pageC = countPage;
            countPage = countPage + (lineD / LINE_PER_PAGE + (lineD % LINE_PER_PAGE == 0 ? 0 : 1));
            pageD = countPage - pageC;

            // 現在ページ数算出
            lastPage = PrintData.printPage <= pageC ? pageC : pageD;
            page = PrintData.printPage <= pageC ? PrintData.printPage : PrintData.printPage - pageC;
            // Index in dt of the first row on this page.
            i2 = (page - 1) * LINE_PER_PAGE;

            // 印刷ページ決定
            dt = PrintData.printPage <= pageC ? PrintData.dataYearAccountTitleCreditor : PrintData.dataYearAccountTitleDebtor;
            drorcr = PrintData.printPage <= pageC ? true : false;  // false=借方 true=貸方
            
            //列ヘッダ
            e.Graphics.FillRectangle(fgHideBrush, POSX, POSY, LENX, 5);  // 1行着色

            // 本体にあわせて罫線
            drawRoundRect(e, pen, POSX, POSY, LENX, LENY, 0.5f);
            // Vertical rule separating the account column from the month columns.
            e.Graphics.DrawLine(pen, POSX + width, POSY, POSX + width, POSY + LENY);

            //月データ印字
            for (i = 1; i <= 12; i++)
            {
                e.Graphics.DrawLine(pen, POSX + width + monthWidth * i, POSY, POSX + width + monthWidth * i, POSY + LENY);
                // Month captions start from companyData.month and wrap. With month 4, i = 1 gives
                // (4 - 1) % 12 + 1 = 4 and i = 12 gives (4 + 10) % 12 + 1 = 3, so the columns run
                // from 4月 to 3月.
                str = ((companyData.month + (i - 2)) % 12 + 1) + "月";
                height = ft_caption.GetHeight(e.Graphics);
                rectf = new RectangleF(POSX + width + monthWidth * (i - 1), HEADER_POSY - height - ItemPosY, monthWidth, height);
                strformat.Alignment = StringAlignment.Center;
                e.Graphics.DrawString(str, ft_caption, blk, rectf, strformat);
            }

            // 月合計データ印字
            str = "合　計";
            height = ft_caption.GetHeight(e.Graphics);
            // i is 13 after the loop, so monthWidth * (i - 1) puts the total column right after the
            // twelfth month, at x = 11 + 34 + 216 = 261.
            rectf = new RectangleF(POSX + width + monthWidth * (i - 1), HEADER_POSY - height - ItemPosY, totalWidth, height);
            strformat.Alignment = StringAlignment.Center;
            e.Graphics.DrawString(str, ft_caption, blk, rectf, strformat);

            // 科目データ印字
            str = "科　目";
            height = ft_caption.GetHeight(e.Graphics);
            rectf = new RectangleF(POSX, HEADER_POSY - height - ItemPosY, width, height);
            strformat.Alignment = StringAlignment.Center;
            e.Graphics.DrawString(str, ft_caption, blk, rectf, strformat);

            // データ部分
            for (i = 1; i < LINE_NUM; i++)
            {
                // Horizontal rules between the LINE_NUM rows.
                e.Graphics.DrawLine(pen, POSX, POSY + 5 * i, POSX + LENX, POSY + 5 * i);
            }

            // 上部1回目のみ
            DateTime dt2;
            CultureInfo ci;
            // With the calendar option on, the first four digits of companyData.year are shown as
            // a Japanese era year. This goes through a ja-JP culture whose calendar is
            // JapaneseCalendar, where ggyy gives the era name and a two-digit era year. Otherwise
            // the stored year is printed as is.
            if (this.optiondataset.dspCalendarChange)
            {
                dt2 = new DateTime(int.Parse(companyData.year.ToString().Substring(0, 4)), 1, 1);
                ci = new CultureInfo("ja-JP", true);
                ci.DateTimeFormat.Calendar = new JapaneseCalendar();
                str =  dt2.ToString("ggyy", ci) + "年度　年間科目一覧";
            }else{
                str =  companyData.year.ToString() + "年度　年間科目一覧";
            }
            height = ft_title.GetHeight(e.Graphics);
            rectf = new RectangleF(TITLE1_POSX, TITLE2_POSY, LENX, height);
            strformat.Alignment = StringAlignment.Near;
            e.Graphics.DrawString(str, ft_title, blk, rectf, strformat);
            
            // 上部全体
            if (this.chkBox_PrintCompany.Checked)
            {
                // The company name is right-aligned just above the grid's top edge.
                str = companyData.name;
                height = ft_title1.GetHeight(e.Graphics);
                rectf = new RectangleF(POSX, TITLE1_POSY - height - ItemPosY, LENX, height);
                strformat.Alignment = StringAlignment.Far;
                e.Graphics.DrawString(str, ft_title1, blk, rectf, strformat);
            }

            // The row under the header depends on the page. Page 1 labels the side being listed.
            // Later pages show, for each month, the sum of all rows on earlier pages (dt[0] to
            // dt[i2 - 1]), plus their grand total, as a carried-in row.
            if (page == 1)
            {
                str = (drorcr ? "【貸方項目】" : "【借方項目】");
            }
            else
            {

                // 科目なし行計算出力
                monthtotal = 0;

                for (m = 0; m < 12; m++)
                {
                    total = 0;

                    // ページから科目共通分足し込み
                    for (i = 0; i2 > 0 && i < i2; i++)
                    {
                        total = total + dt[i].totalMonth[m];
                    }

                    // 月合計行用
                    monthtotal = monthtotal + total;
                    str = StrConv.toCommaMoney(total.ToString());

                    height = ft_f4x3.GetHeight(e.Graphics);
                    // Month m's cell starts at 11 + 34 + 18m mm, and amounts are right-aligned in
                    // it.
                    rectf = new RectangleF(POSX + width + monthWidth * m, HEADER_POSY + ItemPosY, monthWidth - ItemPosY, height);
                    strformat.Alignment = StringAlignment.Far;
                    e.Graphics.DrawString(str, ft_f4x3, blk, rectf, strformat);
                }

                // 月合計合計行用
                str = StrConv.toCommaMoney(monthtotal.ToString());

                height = ft_f4x3.GetHeight(e.Graphics);
                // After the month loop m is 12, so monthWidth * m lands in the total column.
                rectf = new RectangleF(POSX + width + monthWidth * m, HEADER_POSY + ItemPosY, totalWidth - ItemPosY, height);
                strformat.Alignment = StringAlignment.Far;
                e.Graphics.DrawString(str, ft_f4x3, blk, rectf, strformat);

                str = "＜前ページより＞";
            }

            height = ft_caption1.GetHeight(e.Graphics);
            rectf = new RectangleF(POSX, HEADER_POSY + ItemPosY, width, height);
            strformat.Alignment = StringAlignment.Near;
            e.Graphics.DrawString(str, ft_caption1, blk, rectf, strformat);

            m = i2;
            // m is reused as the index into dt, starting at i2. At most LINE_PER_PAGE rows are
            // printed, and i ends one past the last row drawn, which is where the closing rows go.
            for (i = 1, m = i2; m < dt.Count && i <= LINE_PER_PAGE; m++, i++)
            {
                str = dt[m].accountTitle.name;
                height = ft_body.GetHeight(e.Graphics);
                rectf = new RectangleF(POSX, HEADER_POSY + i * 5 + ItemPosY, width, height);
                strformat.Alignment = StringAlignment.Near;
                e.Graphics.DrawString(str, ft_body, blk, rectf, strformat);
                // monthtotal is reset per account, so the last column holds that account's
                // twelve-month sum.
                monthtotal = 0;
                for (t = 0; t < 12; t++)
                {
                    str = StrConv.toCommaMoney(dt[m].totalMonth[t].ToString());

                    height = ft_f4x3.GetHeight(e.Graphics);
                    rectf = new RectangleF(POSX + width + monthWidth * t, HEADER_POSY + i * 5 + ItemPosY, monthWidth - ItemPosY, height);
                    strformat.Alignment = StringAlignment.Far;
                    e.Graphics.DrawString(str, ft_f4x3, blk, rectf, strformat);
                    monthtotal += dt[m].totalMonth[t];
                }

                str = StrConv.toCommaMoney(monthtotal.ToString());

                height = ft_f4x3.GetHeight(e.Graphics);
                rectf = new RectangleF(POSX + width + monthWidth * t, HEADER_POSY + i * 5 + ItemPosY, totalWidth - ItemPosY, height);
                strformat.Alignment = StringAlignment.Far;
                e.Graphics.DrawString(str, ft_f4x3, blk, rectf, strformat);
            }

            // On the side's last page the grand-total row sums every row in dt, not only this
            // page, so it equals the carried-in row plus this page's rows.
            if (page == lastPage)
            {
                str = "【合 計】";
                height = ft_caption1.GetHeight(e.Graphics);
                rectf = new RectangleF(POSX + ItemPosY, HEADER_POSY + i * 5 + ItemPosY, width - ItemPosY, height);
                strformat.Alignment = StringAlignment.Near;
                e.Graphics.DrawString(str, ft_caption1, blk, rectf, strformat);

                monthtotal = 0;
                for (t = 0; t < 12; t++)
                {
                    total = 0;
                    for (t2 = 0; t2 < dt.Count; t2++)
                    {
                        total = total + dt[t2].totalMonth[t];
                    }

                    monthtotal = monthtotal + total;

                    str = StrConv.toCommaMoney(total.ToString());

                    height = ft_f4x3.GetHeight(e.Graphics);
                    rectf = new RectangleF(POSX + width + monthWidth * t, HEADER_POSY + i * 5 + ItemPosY, monthWidth - ItemPosY, height);
                    strformat.Alignment = StringAlignment.Far;
                    e.Graphics.DrawString(str, ft_f4x3, blk, rectf, strformat);
                }

                str = StrConv.toCommaMoney(monthtotal.ToString());

                height = ft_f4x3.GetHeight(e.Graphics);
                rectf = new RectangleF(POSX + width + monthWidth * t, HEADER_POSY + i * 5 + ItemPosY, totalWidth - ItemPosY, height);
                strformat.Alignment = StringAlignment.Far;
                e.Graphics.DrawString(str, ft_f4x3, blk, rectf, strformat);

                // The tax row goes one line below the total. It sums totalMonthTax across all of
                // dt, is shown in parentheses and is labelled for the credit or debit side.
                i++;
                str = (drorcr ? "(仮受消費税)" : "(仮払消費税)");
                height = ft_caption1.GetHeight(e.Graphics);
                rectf = new RectangleF(POSX + ItemPosY, HEADER_POSY + i * 5 + ItemPosY, width - ItemPosY, height);
                strformat.Alignment = StringAlignment.Near;
                e.Graphics.DrawString(str, ft_caption1, blk, rectf, strformat);

                monthtotal = 0;
                for (t = 0; t < 12; t++)
                {
                    total = 0;
                    for (t2 = 0; t2 < dt.Count; t2++)
                    {
                        total = total + dt[t2].totalMonthTax[t];
                    }
                    monthtotal = monthtotal + total;

                    str = "(" + StrConv.toCommaMoney(total.ToString()) + ")";

                    height = ft_f4x3.GetHeight(e.Graphics);
                    rectf = new RectangleF(POSX + width + monthWidth * t, HEADER_POSY + i * 5 + ItemPosY, monthWidth, height);
                    strformat.Alignment = StringAlignment.Far;
                    e.Graphics.DrawString(str, ft_f4x3, blk, rectf, strformat);
                }

                str = "(" + StrConv.toCommaMoney(monthtotal.ToString()) + ")";

                height = ft_f4x3.GetHeight(e.Graphics);
                rectf = new RectangleF(POSX + width + monthWidth * t, HEADER_POSY + i * 5 + ItemPosY, totalWidth, height);
                strformat.Alignment = StringAlignment.Far;
                e.Graphics.DrawString(str, ft_f4x3, blk, rectf, strformat);
            }
            else
            {
                // 科目次へ
                str = "＜次ページへ＞";
                height = ft_caption1.GetHeight(e.Graphics);
                rectf = new RectangleF(POSX + ItemPosY, HEADER_POSY + i * 5 + ItemPosY, width - ItemPosY, height);
                strformat.Alignment = StringAlignment.Near;
                e.Graphics.DrawString(str, ft_caption1, blk, rectf, strformat);

                monthtotal = 0;
                for (t = 0; t < 12; t++)
                {
                    total = 0;
                    // The carry-out row sums dt[0] to dt[page × LINE_PER_PAGE - 1], which is
                    // everything up to the end of this page. Pages before the last are always
                    // full, so this index stays within dt.
                    for (t2 = 0; t2 < (page * LINE_PER_PAGE); t2++)
                    {
                        total = total + dt[t2].totalMonth[t];
                    }
                    monthtotal = monthtotal + total;
                    str = StrConv.toCommaMoney(total.ToString());

                    height = ft_f4x3.GetHeight(e.Graphics);
                    rectf = new RectangleF(POSX + width + monthWidth * t, HEADER_POSY + i * 5 + ItemPosY, monthWidth - ItemPosY, height);
                    strformat.Alignment = StringAlignment.Far;
                    e.Graphics.DrawString(str, ft_f4x3, blk, rectf, strformat);
                }

                str = StrConv.toCommaMoney(monthtotal.ToString());

                height = ft_f4x3.GetHeight(e.Graphics);
                rectf = new RectangleF(POSX + width + monthWidth * t, HEADER_POSY + i * 5 + ItemPosY, totalWidth - ItemPosY, height);
                strformat.Alignment = StringAlignment.Far;
                e.Graphics.DrawString(str, ft_f4x3, blk, rectf, strformat);
            }

            // 体験版印刷
            Font ft = new Font("ＭＳ ゴシック", 30, GraphicsUnit.Millimeter);
            height = ft.GetHeight(e.Graphics);
            // The watermark's bottom is at half of POSY + LENY.
            rectf = new RectangleF(POSX, (POSY + LENY) / 2 - height, LENX, height);
            strformat.Alignment = StringAlignment.Center;
            e.Graphics.DrawString("体 験 版", ft, new SolidBrush(Color.Gray), rectf, strformat);
            // 描画に使ったペン・ブラシ・書式・フォントを解放
            foreach (IDisposable d in new IDisposable[] { pen, ft_title, ft_title1, ft_caption, ft_caption1, ft_body, ft_f4x3,
                                                           blk, fgHideBrush, strformat, ft }) d.Dispose();

            // printPage is the shared page cursor across both sides. The call for the final page
            // (pageC + pageD) returns false; any earlier call increments it so the next call draws
            // the following page.
            if (PrintData.printPage == pageC + pageD)
            {
                return false;
            }
            else
            {
                PrintData.printPage++;
                return true;
            }
        }
        #endregion
    }
}
