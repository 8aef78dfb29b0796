/*
 * Draws one printed page of an account-title ledger for A4 or B5 paper, working in millimetres
 * from the paper's corner. Each call lays out the table grid and headers, then the title and
 * whichever page-number, month, accounting-period and company lines are ticked, and a
 * carried-forward row from page 2 on. It then fills up to one page of entries from PrintData.data,
 * starting at PrintData.printPos, and ends with a totals or carry-forward row. PrintData.printPos,
 * totalDebtor and totalCreditor persist between calls, so consecutive pages share one running
 * position and one pair of running totals. The boolean result tells the caller whether another
 * page should be printed.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Windows.Forms;
using CompLib;

namespace ElnoZo
{
    public partial class PrintForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Renders the page for the entry at PrintData.printPos and moves printPos past every entry
        /// it prints. paperKind selects the A4 layout when it equals PAPER_KIND.A4, and the B5
        /// layout for any other value. Returns false on the last page, and otherwise depends on
        /// which page-range radio button is checked.
        /// </summary>
        private bool printAccountTitle_A4_B5(System.Drawing.Printing.PrintPageEventArgs e, int paperKind)
        {
            //現在のページに記入できる行数
            const int lineCntA4 = LINE_NUM_ACCOUNTTITLE_A4;
            const int lineCntB5 = LINE_NUM_ACCOUNTTITLE_B5;
            // Rows per page. Any paperKind other than A4 falls back to the B5 row count, matching
            // every other A4/B5 choice below.
            int lineCnt = paperKind == (int)PAPER_KIND.A4 ? lineCntA4 : lineCntB5;
            int lineCntW1;

            const float WidthPaper = 210;
            const float WidthPaper_B5 = 182;
            float WidthPaper_temp = paperKind == (int)PAPER_KIND.A4 ? WidthPaper : WidthPaper_B5;

            const float ExtraRow = 10;
            const float MarginTop = 23;
            const float TableTop = 34;
            const float MarginSide = 18;
            // Table size in mm. A4 table: left edge 18, right edge 197 (18 + 179), bottom 276 (34
            // + 242). B5 table: right edge 169, bottom 236.
            float HeightTable = paperKind == (int)PAPER_KIND.A4 ? 242 : 202;
            float WidthTable = paperKind == (int)PAPER_KIND.A4 ? 179 : 151;
            const float HeightHeader = 10;
            const float HeightCarry = 6;
            float HeaderBottom = TableTop + HeightHeader;
            // Layout from top to bottom: header band 34–44 mm, carried-forward strip 44–50 mm,
            // then entry rows ExtraRow (10 mm) tall starting at 50 mm.
            float RowTop = HeaderBottom + HeightCarry;

            const float WidthCol_Date = 10;
            const float WidthCol_Tab = 25;
            // The memo column takes up the width difference between paper sizes. A4 columns sum to
            // 10+25+104+20+20 = 179 and B5 columns to 10+25+76+20+20 = 151, each exactly the table
            // width.
            float WidthCol_Memo = paperKind == (int)PAPER_KIND.A4 ? 104 : 76;
            const float WidthCol_Debtor = 20;
            const float WidthCol_Creditor = 20;
            float LeftTab = MarginSide + WidthCol_Date;
            float LeftMemo = LeftTab + WidthCol_Tab;
            float LeftDebtor = LeftMemo + WidthCol_Memo;
            // Column left edges on A4: Tab 28, Memo 53, Debtor 157, Creditor 177. On B5 the last
            // two become 129 and 149.
            float LeftCreditor = LeftDebtor + WidthCol_Debtor;

            const float CellPadding = 0.7f;
            const float WidthMonth = 60;
            const float WidthPeriod = 80;
            // Right-aligns the 80 mm period box with the table's right edge. On A4: 177 + 20 − 80
            // = 117.
            float LeftPeriod = LeftCreditor + WidthCol_Creditor - WidthPeriod;

            //印刷ページ数
            int totalPageCnt;

            //現在の印刷ページ
            int currentPage;

            string tmp;

            System.Drawing.Pen pen2;
            pen2 = new System.Drawing.Pen(System.Drawing.Color.Black, 0.15f);

            PrintFontSet fontSet;
            // The font set is chosen by the font-size combo box's selected index.
            fontSet = new PrintFontSet(cmBox_FontSize.SelectedIndex);

            System.Drawing.Brush blackBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            float tmpy;
            RectangleF drawArea;
            StringFormat strformat = new StringFormat(StringFormatFlags.NoWrap);

            // Every coordinate and size below is in millimetres from this point on.
            e.Graphics.PageUnit = System.Drawing.GraphicsUnit.Millimeter;
            // PrintableArea is in hundredths of an inch. It is converted to tenths of a
            // millimetre, divided by −10 to get millimetres, and the origin is shifted back by
            // that amount, so positions count from the physical paper edge rather than the
            // printable margin. Example: Left = 25 (0.25 in) gives about 63.5, so the shift is
            // −6.35 mm.
            e.Graphics.TranslateTransform(
                (float)(PrinterUnitConvert.Convert(
                printDocument.DefaultPageSettings.PrintableArea.Left,
                    PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter) / -10),
                (float)(PrinterUnitConvert.Convert(
                printDocument.DefaultPageSettings.PrintableArea.Top,
                    PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter) / -10));

            // User offsets are read from label text as whole millimetres. Int32.Parse throws if
            // either label does not hold an integer.
            e.Graphics.TranslateTransform(Int32.Parse(this.label_AdjustX.Text),
                Int32.Parse(this.label_AdjustY.Text));

            string errMsg;
            string logMsg;
            CompanyData companyData;
            TabData tabData;
            TaxingDistrictData taxingDistrictData;
            dataset.companyData.get(out errMsg, out logMsg, out companyData);

            // Ceiling division for the page count. Example: 25 entries at 10 rows per page give 2
            // + 1 = 3 pages.
            totalPageCnt = PrintData.data.Count / lineCnt + (PrintData.data.Count % lineCnt == 0 ? 0 : 1);
            // The page number is derived from the current position. Example: printPos 20 with 10
            // rows per page gives page 3.
            currentPage = PrintData.printPos / lineCnt + 1;

            //罫線描画
            drawRoundRect(e, pen2,
                MarginSide, TableTop, WidthTable, HeightTable, 2.0f);
            e.Graphics.DrawLine(pen2, LeftTab, TableTop,
                LeftTab, TableTop + HeightTable);
            e.Graphics.DrawLine(pen2, LeftMemo, TableTop,
                LeftMemo, TableTop + HeightTable);
            e.Graphics.DrawLine(pen2, LeftDebtor, TableTop,
                LeftDebtor, TableTop + HeightTable);
            e.Graphics.DrawLine(pen2, LeftCreditor, TableTop,
                LeftCreditor, TableTop + HeightTable);

            e.Graphics.DrawLine(pen2, MarginSide, HeaderBottom, MarginSide + WidthTable, HeaderBottom);
            e.Graphics.DrawLine(pen2, MarginSide, RowTop, MarginSide + WidthTable, RowTop);
            // Draws lineCnt horizontal lines at RowTop + 10, +20, …, closing off lineCnt entry
            // rows beneath the carried-forward strip.
            for (lineCntW1 = 1; lineCntW1 <= lineCnt; lineCntW1++)
            {
                e.Graphics.DrawLine(pen2, MarginSide, RowTop + ExtraRow * lineCntW1,
                    MarginSide + WidthTable, RowTop + ExtraRow * lineCntW1);
            }

            //項目名描画
            //（月日、帳簿名称、摘要、課税区分、借方、貸方）
            tmp = "月日";
            tmpy = fontSet.col.GetHeight(e.Graphics);
            // Centres the text vertically inside the 10 mm header band: the top is offset by half
            // of the band height minus the font height.
            drawArea = new RectangleF(MarginSide, TableTop + (HeightHeader - tmpy) / 2,
            WidthCol_Date, tmpy);
            strformat.Alignment = StringAlignment.Center;
            e.Graphics.DrawString(tmp, fontSet.col, blackBrush, drawArea, strformat);

            tmp = "帳簿";
            tmpy = fontSet.col.GetHeight(e.Graphics);
            // The book-column heading is split over two lines: the first word hugs the top of the
            // header band and the second (at 130) hugs its bottom.
            drawArea = new RectangleF(LeftTab, TableTop + CellPadding,
            WidthCol_Tab, tmpy);
            strformat.Alignment = StringAlignment.Near;
            e.Graphics.DrawString(tmp, fontSet.col, blackBrush, drawArea, strformat);

            tmp = "名称";
            tmpy = fontSet.col.GetHeight(e.Graphics);
            drawArea = new RectangleF(LeftTab, HeaderBottom - tmpy - CellPadding,
            WidthCol_Tab, tmpy);
            strformat.Alignment = StringAlignment.Near;
            e.Graphics.DrawString(tmp, fontSet.col, blackBrush, drawArea, strformat);

            tmp = "摘　　　　要";
            tmpy = fontSet.col.GetHeight(e.Graphics);
            drawArea = new RectangleF(LeftMemo, TableTop + CellPadding,
            WidthCol_Memo, tmpy);
            // The memo heading moves to the top of the band when a second line will be drawn under
            // it (tax text or the free item). Otherwise it is centred in the band.
            if (!this.optiondataset.printTaxingDistrict || companyData.useFreeItem)
            {
                drawArea = new RectangleF(LeftMemo, TableTop + CellPadding,
      WidthCol_Memo, tmpy);
            }
            else
            {
                drawArea = new RectangleF(LeftMemo, TableTop + (HeightHeader - tmpy) / 2,
                WidthCol_Memo, tmpy);
            }
            strformat.Alignment = StringAlignment.Center;
            e.Graphics.DrawString(tmp, fontSet.col, blackBrush, drawArea, strformat);

            // Tax-class text is printed when printTaxingDistrict is false, the same inverted test
            // used for each entry row further down.
            if (!this.optiondataset.printTaxingDistrict)
            {
                tmp = "課税区分";
                tmpy = fontSet.col_Small.GetHeight(e.Graphics);
                drawArea = new RectangleF(LeftMemo, HeaderBottom - tmpy - CellPadding,
                WidthCol_Memo, tmpy);
                strformat.Alignment = StringAlignment.Far;
                e.Graphics.DrawString(tmp, fontSet.col_Small, blackBrush, drawArea, strformat);
            }

            // The free-item label is left-aligned while the tax heading is right-aligned, so both
            // can share the bottom line of the memo header.
            if (companyData.useFreeItem)
            {
                tmp = companyData.nameFreeItem;
                tmpy = fontSet.col_Small.GetHeight(e.Graphics);
                drawArea = new RectangleF(LeftMemo, HeaderBottom - tmpy - CellPadding,
                WidthCol_Memo, tmpy);
                strformat.Alignment = StringAlignment.Near;
                e.Graphics.DrawString(tmp, fontSet.col_Small, blackBrush, drawArea, strformat);
            }

            tmp = "借方";
            tmpy = fontSet.col.GetHeight(e.Graphics);
            drawArea = new RectangleF(LeftDebtor, TableTop + (HeightHeader - tmpy) / 2,
            WidthCol_Debtor, tmpy);
            strformat.Alignment = StringAlignment.Center;
            e.Graphics.DrawString(tmp, fontSet.col, blackBrush, drawArea, strformat);

            tmp = "貸方";
            tmpy = fontSet.col.GetHeight(e.Graphics);
            drawArea = new RectangleF(LeftCreditor, TableTop + (HeightHeader - tmpy) / 2,
            WidthCol_Creditor, tmpy);
            strformat.Alignment = StringAlignment.Center;
            e.Graphics.DrawString(tmp, fontSet.col, blackBrush, drawArea, strformat);

            // Title is the selected account title's name. The box spans the full paper width from
            // x = 0 and ends at MarginTop, so the text is centred on the page and sits just above
            // 23 mm.
            tmp = accountTitleList[cmBox_AccountTitle.SelectedIndex].name;
            tmpy = fontSet.title.GetHeight(e.Graphics);
            drawArea = new RectangleF(0, MarginTop - tmpy,
                WidthPaper_temp, tmpy);
            strformat.Alignment = StringAlignment.Center;
            e.Graphics.DrawString(tmp, fontSet.title, blackBrush, drawArea, strformat);

            if (this.chkBox_PrintPageNumber.Checked)
            {
                tmp = currentPage + "/" + totalPageCnt + "ﾍﾟｰｼﾞ";
                tmpy = fontSet.page.GetHeight(e.Graphics);
                // The page number's box covers the table width and is right-aligned, so the page
                // number ends flush with the table's right edge.
                drawArea = new RectangleF(MarginSide, MarginTop - tmpy,
                    WidthTable, tmpy);
                strformat.Alignment = StringAlignment.Far;
                e.Graphics.DrawString(tmp, fontSet.page, blackBrush, drawArea, strformat);
            }

            if (this.chkBox_PrintMonth.Checked)
            {
                // Chooses between a Japanese-era fiscal-year label and a Western one.
                if (this.optiondataset.dspCalendarChange)
                {
                    // Era year of January 1 of companyData.year, for example "令和05", using the Japanese
                    // calendar on a user-overridable culture.
                    DateTime dt = new DateTime(companyData.year, 1, 1);
                    CultureInfo culture = new CultureInfo("ja-JP", true);
                    culture.DateTimeFormat.Calendar = new JapaneseCalendar();
                    DateTimeFormatInfo f = new DateTimeFormatInfo();
                    f = culture.DateTimeFormat;
                    f.Calendar = culture.DateTimeFormat.Calendar;

                    tmp = dt.ToString("ggyy", culture) + "年度" + " ";
                }
                else
                {
                    // Assumes companyData.year renders with at least four characters.
                    tmp = companyData.year.ToString().Substring(0, 4) + "年度" + " ";
                }

                // A single month is shown when start and end are equal, otherwise a "start ～ end"
                // range.
                tmp = (cmBox_StartMonth.Text == cmBox_EndMonth.Text)
                        ? tmp + cmBox_StartMonth.Text
                        : tmp + cmBox_StartMonth.Text + " ～ " + cmBox_EndMonth.Text;
                tmpy = fontSet.col.GetHeight(e.Graphics);
                // The month text sits directly above the table's top-left corner, in a 60 mm box.
                drawArea = new RectangleF(MarginSide, TableTop - tmpy,
                    WidthMonth, tmpy);
                strformat.Alignment = StringAlignment.Near;
                e.Graphics.DrawString(tmp, fontSet.PrintMonth, blackBrush, drawArea, strformat);
            }

            // The accounting period runs for one year from the company's start month. Example:
            // year 2023, month 4 gives dtStart 2023-04-01 and dtEnd 2024-03-31.
            if (this.chkBox_AccountingPeriod.Checked)
            {
                if (this.optiondataset.dspCalendarChange)
                {
                    DateTime dtStart = new DateTime(companyData.year, companyData.month, 1);
                    DateTime dtEnd = dtStart.AddYears(1).AddDays(-1);
                    // The end month is cut out of dtEnd's default string form, which expects a
                    // year/zero-padded-month layout. For example, "2024/03/31" yields "3" through
                    // the single-character branch, and "2025/11/30" yields "11".
                    string year2 = (Int32.Parse(dtEnd.ToString("MM")) < 10) ? dtEnd.ToString().Substring(6, 1) : dtEnd.ToString().Substring(5, 2);

                    CultureInfo culture = new CultureInfo("ja-JP", true);
                    culture.DateTimeFormat.Calendar = new JapaneseCalendar();
                    DateTimeFormatInfo f = new DateTimeFormatInfo();
                    f = culture.DateTimeFormat;
                    f.Calendar = culture.DateTimeFormat.Calendar;

                    tmp = "会計期間："
                            + dtStart.ToString("ggyy", culture) + "年"
                            + companyData.month.ToString() + "月"
                            + " ～ "
                            + dtEnd.ToString("ggyy", culture) + "年"
                            + year2
                            + "月";
                }
                else
                {
                    // Same start and end calculation as the era branch, but the years are printed
                    // as Western four-digit years.
                    DateTime dtStart = new DateTime(companyData.year, companyData.month, 1);
                    DateTime dtEnd = dtStart.AddYears(1).AddDays(-1);
                    string year2 = (Int32.Parse(dtEnd.ToString("MM")) < 10) ? dtEnd.ToString().Substring(6, 1) : dtEnd.ToString().Substring(5, 2);

                    tmp = "会計期間："
                            + companyData.year.ToString() + "年"
                            + companyData.month.ToString() + "月"
                            + " ～ "
                            + dtEnd.ToString("yyyy") + "年"
                            + year2
                            + "月";
                }

                tmpy = fontSet.col.GetHeight(e.Graphics);
                // The period text is right-aligned against the table's right edge, above the table
                // top.
                drawArea = new RectangleF(LeftPeriod, TableTop - tmpy,
                    WidthPeriod, tmpy);
                strformat.Alignment = StringAlignment.Far;
                e.Graphics.DrawString(tmp, fontSet.AccountingPeriod, blackBrush, drawArea, strformat);
            }
            if (this.chkBox_PrintCompany.Checked)
            {
                tmp = companyData.name;
                tmpy = fontSet.companyName.GetHeight(e.Graphics);
                // The company name goes just below the table bottom, right-aligned, and pulled in
                // by CellPadding from the right border.
                drawArea = new RectangleF(MarginSide, TableTop + HeightTable + CellPadding,
      WidthTable - CellPadding, tmpy);
                strformat.Alignment = StringAlignment.Far;
                e.Graphics.DrawString(tmp, fontSet.companyName, blackBrush, drawArea, strformat);
            }

            // From page 2 onward, the carried-forward strip shows the running totals as they stand
            // after the previous pages.
            if (currentPage >= 2)
            {
                tmp = StrConv.toCommaMoney(PrintData.totalDebtor.ToString());
                tmpy = fontSet.money.GetHeight(e.Graphics);
                drawArea = new RectangleF(LeftDebtor, HeaderBottom + CellPadding,
                WidthCol_Debtor, tmpy);
                strformat.Alignment = StringAlignment.Far;
                e.Graphics.DrawString(tmp, fontSet.money, blackBrush, drawArea, strformat);

                tmp = StrConv.toCommaMoney(PrintData.totalCreditor.ToString());
                tmpy = fontSet.money.GetHeight(e.Graphics);
                drawArea = new RectangleF(LeftCreditor, HeaderBottom + CellPadding,
                WidthCol_Creditor, tmpy);
                strformat.Alignment = StringAlignment.Far;
                e.Graphics.DrawString(tmp, fontSet.money, blackBrush, drawArea, strformat);

                tmp = "<<前ページからの繰越>>";
                tmpy = fontSet.col.GetHeight(e.Graphics);
                drawArea = new RectangleF(LeftMemo, HeaderBottom + CellPadding,
                WidthCol_Memo, tmpy);
                strformat.Alignment = StringAlignment.Center;
                e.Graphics.DrawString(tmp, fontSet.col, blackBrush, drawArea, strformat);
            }

            // Stops after a full page of rows or when the data runs out. lineCntW1 is the row slot
            // on this page, and printPos is the global entry index.
            for (lineCntW1 = 0; (lineCntW1 < lineCnt) && (PrintData.printPos < PrintData.data.Count); lineCntW1++)
            {
                // 日付(月.日)
                if (lineCntW1 == 0 || (PrintData.data[PrintData.printPos].date != PrintData.data[PrintData.printPos - 1].date))
                {
                    int test;
                    test = PrintData.data[PrintData.printPos].date;
                    // The date is an integer laid out as yyyyMMdd. Example: 20240315 prints as
                    // "03.15".
                    tmp = test.ToString().Substring(4, 2) + "." + PrintData.data[PrintData.printPos].date.ToString().Substring(6, 2);
                    tmpy = fontSet.date.GetHeight(e.Graphics);
                    drawArea = new RectangleF(MarginSide, RowTop + ExtraRow * lineCntW1 + CellPadding,
                    WidthCol_Date, tmpy);
                    strformat.Alignment = StringAlignment.Far;
                    e.Graphics.DrawString(tmp, fontSet.date, blackBrush, drawArea, strformat);
                }

                //帳簿情報
                UInt32 idTab;
                idTab = PrintData.data[PrintData.printPos].idTab;
                // Looks up the entry's own book to print its kind (top of the row) and its name
                // (bottom of the row).
                dataset.tab.getById(out errMsg, out logMsg, out tabData, idTab);
                //種類
                switch (tabData.kind)
                {
                    case 0:
                        tmp = "現金出納帳";
                        break;
                    case 1:
                        tmp = "小口現金出納帳";
                        break;
                    case 2:
                        tmp = "預金出納帳";
                        break;
                    case 3:
                        tmp = "売掛帳";
                        break;
                    case 4:
                        tmp = "買掛帳";
                        break;
                    default:
                        tmp = "";
                        break;
                }
                tmpy = fontSet.accountTitleTabKind.GetHeight(e.Graphics);
                drawArea = new RectangleF(LeftTab, RowTop + ExtraRow * lineCntW1 + CellPadding,
                    WidthCol_Tab, tmpy);
                strformat.Alignment = StringAlignment.Near;
                e.Graphics.DrawString(tmp, fontSet.accountTitleTabKind, blackBrush, drawArea, strformat);

                //帳簿名称
                tmp = tabData.name;
                tmpy = fontSet.accountTitleTabName.GetHeight(e.Graphics);
                // The book name's box ends CellPadding above the next grid line, so it sits at the
                // bottom of the 10 mm row.
                drawArea = new RectangleF(LeftTab, RowTop + ExtraRow * (lineCntW1 + 1) - tmpy - CellPadding,
                    WidthCol_Tab, tmpy);
                strformat.Alignment = StringAlignment.Near;
                e.Graphics.DrawString(tmp, fontSet.accountTitleTabName, blackBrush, drawArea, strformat);

                //摘要
                tmp = PrintData.data[PrintData.printPos].memo;

                // For entries with a companion book, that book's name is appended to the memo in
                // 《》 brackets.
                if (PrintData.data[PrintData.printPos].companionTab)
                {
                    // This overwrites tabData. It is fetched again below so the debit and
                    // credit logic sees this row's own book.
                    dataset.tab.getById(out errMsg, out logMsg, out tabData, PrintData.data[PrintData.printPos].idCompanionTab);
                    tmp = tmp + "《" + tabData.name + "》";
                }
                tmpy = fontSet.memo.GetHeight(e.Graphics);
                drawArea = new RectangleF(LeftMemo, RowTop + ExtraRow * lineCntW1 + CellPadding,
                WidthCol_Memo, tmpy);
                strformat.Alignment = StringAlignment.Near;
                e.Graphics.DrawString(tmp, fontSet.memo, blackBrush, drawArea, strformat);

                // The flag reads inverted: tax text is printed when printTaxingDistrict is false,
                // which matches the header above.
                if (!this.optiondataset.printTaxingDistrict)
                {
                    // Builds the tax text from the entry's taxing district: the name, plus rate
                    // and rounding mode when the rate is non-zero. Example: name + "10%" + " 切捨て".
                    // A rate of 0 prints the name alone.
                    dataset.taxingDistrict.getById(out errMsg, out logMsg, out taxingDistrictData, PrintData.data[PrintData.printPos].idTaxingDistrict);
                    tmp = taxingDistrictData.name;
                    if (taxingDistrictData.rate != 0)
                    {
                        tmp = tmp + taxingDistrictData.rate.ToString() + "%";
                        switch (taxingDistrictData.roundingOff)
                        {//0:切捨て 1:切上げ 2:四捨五入
                            case 0:
                                tmp += " 切捨て";
                                break;
                            case 1:
                                tmp += " 切上げ";
                                break;
                            case 2:
                                tmp += " 四捨五入";
                                break;
                            default:
                                break;
                        }
                    }

                    tmpy = fontSet.tax.GetHeight(e.Graphics);
                    // Tax text goes at the bottom-right of the memo cell, under the memo line.
                    drawArea = new RectangleF(LeftMemo, RowTop + ExtraRow * (lineCntW1 + 1) - tmpy - CellPadding,
                    WidthCol_Memo, tmpy); ;
                    strformat.Alignment = StringAlignment.Far;
                    e.Graphics.DrawString(tmp, fontSet.tax, blackBrush, drawArea, strformat);
                }

                // The free memo shares the bottom line of the memo cell, left-aligned, opposite
                // the right-aligned tax text.
                if (companyData.useFreeItem)
                {
                    tmp = PrintData.data[PrintData.printPos].freeMemo;
                    tmpy = fontSet.freeMemo.GetHeight(e.Graphics);
                    drawArea = new RectangleF(LeftMemo, RowTop + ExtraRow * (lineCntW1 + 1) - tmpy - CellPadding,
                    WidthCol_Memo, tmpy); ;
                    strformat.Alignment = StringAlignment.Near;
                    e.Graphics.DrawString(tmp, fontSet.freeMemo, blackBrush, drawArea, strformat);
                }

                // Reloads the row's own book, because the companion lookup above may have replaced
                // tabData.
                dataset.tab.getById(out errMsg, out logMsg, out tabData, PrintData.data[PrintData.printPos].idTab);

                decimal itemDebtor;
                // For books of kind 4 the entry's debit and credit go into the same columns. For
                // every other kind they are swapped. Example: a kind-0 entry with creditor 5000
                // prints 5000 in the debit column and adds it to totalDebtor.
                if (tabData.kind == 4)
                {
                    itemDebtor = PrintData.data[PrintData.printPos].debtor;
                }
                else
                {
                    itemDebtor = PrintData.data[PrintData.printPos].creditor;
                }

                // Zero amounts leave the cell blank and add nothing to the running total.
                if (itemDebtor != 0)
                {
                    PrintData.totalDebtor += itemDebtor;
                    tmp = StrConv.toCommaMoney(itemDebtor.ToString());
                    tmpy = fontSet.money.GetHeight(e.Graphics);
                    drawArea = new RectangleF(LeftDebtor, RowTop + ExtraRow * lineCntW1 + CellPadding,
                    WidthCol_Debtor, tmpy);
                    strformat.Alignment = StringAlignment.Far;
                    e.Graphics.DrawString(tmp, fontSet.money, blackBrush, drawArea, strformat);
                }

                decimal itemCreditor;
                if (tabData.kind == 4)
                {
                    itemCreditor = PrintData.data[PrintData.printPos].creditor;
                }
                else
                {
                    itemCreditor = PrintData.data[PrintData.printPos].debtor;
                }

                if (itemCreditor != 0)
                {
                    PrintData.totalCreditor += itemCreditor;
                    tmp = StrConv.toCommaMoney(itemCreditor.ToString());
                    tmpy = fontSet.money.GetHeight(e.Graphics);
                    drawArea = new RectangleF(LeftCreditor, RowTop + ExtraRow * lineCntW1 + CellPadding,
                    WidthCol_Creditor, tmpy);
                    strformat.Alignment = StringAlignment.Far;
                    e.Graphics.DrawString(tmp, fontSet.money, blackBrush, drawArea, strformat);
                }

                // Advancing the shared position here is what lets the next call resume at the
                // first unprinted entry.
                PrintData.printPos++;
            }

            // The last page closes with a grand-total label. Any earlier page ends with a
            // carry-forward label instead.
            if (currentPage == totalPageCnt)
            {
                // Index 0 to 11 is treated as the full year. Equal indices name one month.
                // Anything else names the selected month range.
                if (this.cmBox_StartMonth.SelectedIndex == 0 && this.cmBox_EndMonth.SelectedIndex == 11)
                {
                    tmp = "【 合　計 】";
                } else if (this.cmBox_StartMonth.SelectedIndex == this.cmBox_EndMonth.SelectedIndex)
                {
                    tmp = "【 " + this.cmBox_StartMonth.Items[this.cmBox_StartMonth.SelectedIndex] + "分 合計 】";
                } else
                {
                    tmp = "【 " + this.cmBox_StartMonth.Items[this.cmBox_StartMonth.SelectedIndex] + "～"
                            + this.cmBox_EndMonth.Items[this.cmBox_EndMonth.SelectedIndex] + "分 合計 】";
                }
            }
            else
            {
                tmp = "<<次ページへ繰越>>";
            }
            tmpy = fontSet.col.GetHeight(e.Graphics);
            // After the loop, lineCntW1 equals the number of rows printed, so the closing row
            // lands in the slot just after the last entry.
            drawArea = new RectangleF(LeftMemo, RowTop + ExtraRow * lineCntW1 + CellPadding,
            WidthCol_Memo, tmpy); ;
            strformat.Alignment = StringAlignment.Center;
            e.Graphics.DrawString(tmp, fontSet.col, blackBrush, drawArea, strformat);

            // The totals here include every amount added on this page and on the pages before it.
            tmp = StrConv.toCommaMoney(PrintData.totalDebtor.ToString());
            tmpy = fontSet.money.GetHeight(e.Graphics);
            drawArea = new RectangleF(LeftDebtor, RowTop + ExtraRow * lineCntW1 + CellPadding,
            WidthCol_Debtor, tmpy); ;
            strformat.Alignment = StringAlignment.Far;
            e.Graphics.DrawString(tmp, fontSet.money, blackBrush, drawArea, strformat);

            tmp = StrConv.toCommaMoney(PrintData.totalCreditor.ToString());
            tmpy = fontSet.money.GetHeight(e.Graphics);
            drawArea = new RectangleF(LeftCreditor, RowTop + ExtraRow * lineCntW1 + CellPadding,
            WidthCol_Creditor, tmpy); ;
            strformat.Alignment = StringAlignment.Far;
            e.Graphics.DrawString(tmp, fontSet.money, blackBrush, drawArea, strformat);

            System.Drawing.Font fontTIAKEN = new System.Drawing.Font("ＭＳ ゴシック", 30, System.Drawing.GraphicsUnit.Millimeter);
            tmpy = fontTIAKEN.GetHeight(e.Graphics);
            // Large gray watermark text whose box ends half-way down the table's bottom
            // coordinate.
            drawArea = new RectangleF(MarginSide, (TableTop + HeightTable) / 2 - tmpy, WidthTable, tmpy);
            strformat.Alignment = StringAlignment.Center;
            e.Graphics.DrawString("体 験 版", fontTIAKEN, new System.Drawing.SolidBrush(System.Drawing.Color.Gray), drawArea, strformat);
            // 描画に使ったペン・ブラシ・書式・フォントを解放
            foreach (IDisposable d in new IDisposable[] { pen2, blackBrush, strformat, fontTIAKEN }) d.Dispose();

            // Last page: nothing more to print.
            if (currentPage == totalPageCnt)
            {
                return false;
            }

            // For even/odd page printing, the position is moved on by printAccountTitlePosProceed,
            // and printing continues only while entries remain.
            if (this.radioBtn_PageEven.Checked || this.radioBtn_PageOdd.Checked)
            {
                printAccountTitlePosProceed(lineCnt);
                if (PrintData.printPos < PrintData.data.Count)
                {
                    return true;
                }
            } else if (this.radioBtn_PageSelect.Checked)
            {
                // For a chosen page range, printPageSkip repositions printPos from the current
                // page, and printing continues only while entries remain.
                printPageSkip(currentPage, lineCnt);
                if (PrintData.printPos < PrintData.data.Count)
                {
                    return true;
                }
            } else {
                // With none of these options checked, another page is always requested.
                return true;
            }
            return false;
        }
    }
}
