/*
 * Draws one page of a subsidiary ledger (cash, petty cash, deposit, receivables or payables book)
 * on A4 or B5 paper and reports whether another page should follow. printTab_A4_B5 sets the paper
 * geometry and moves the drawing origin to the paper edge. It then draws the frame, headings,
 * title and optional labels, prints up to ln_of_page entries from PrintData.data, and ends with a
 * carry-forward or total row. Progress lives in PrintData: this code reads and advances printPos,
 * balance, totalDebtor and totalCreditor, so calls must come in page order for the carried totals
 * and the page number to be right. The page number is derived from printPos rather than passed in.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Globalization;
using CompLib;

namespace ElnoZo
{
	public partial class PrintForm : System.Windows.Forms.Form
	{
		// 用紙 A4、B5
		private bool printTab_A4_B5(PrintPageEventArgs e, int paperKind) {
			#region 用紙サイズ（前準備）
			int	ln_of_page;
			float paper_width;
			// The title text sits with its bottom on this line, and the table's header band starts
			// at head_top_y.
			float title_bottom_y = 23;
			float head_top_y = 34;
			// 用紙余白
			float margin_left_x = 18;
			float frame_height;
			float frame_width;
			float row_top_y;
			float col_date_wide = 10;			// 日付列
			// 相手科目
			float col_accountTitle_wide = 25;	// 見出し列
			float col_memo_wide;				// 摘要
			float col_debtor_wide = 20;			// 借方金額
			float col_creditor_wide = 20;		// 貸方金額
			float col_balance_wide = 27;		// 残高
			float col_accountTitle_x;
			float col_memo_x;
			float col_debtor_x;
			float col_creditor_x;
			float col_balance_x;
			float fs_adjust_y = 0.7F;		// フォントサイズによるＹ位置の微調整
			float float_1step;
			float float_01step;
			#endregion


			// Only the paper width, frame size, entries per page and memo width differ between A4
			// and B5; the row steps are the same for both.
			if(paperKind == (int)PAPER_KIND.A4) {
				// A4
				ln_of_page = LINE_NUM_TAB_A4;
				paper_width = 210;

				frame_height = 242;
				frame_width = 179;

				// The 10 mm header band is followed by a 6 mm carry-forward row, then by entry
				// rows of float_1step each.
				row_top_y = head_top_y + 10;
				col_memo_wide = 77;			// 摘要

				float_1step = 10;
				float_01step = 6;
			} else {
				// B5
				ln_of_page = LINE_NUM_TAB_B5;
				paper_width = 182;

				frame_height = 202;
				frame_width = 151;
				row_top_y = head_top_y + 10;
				col_memo_wide = 49;			// 摘要

				float_1step = 10;
				float_01step = 6;
			}
			// The columns sit side by side from the left margin, and their widths add up to
			// frame_width, so the balance column ends on the frame's right edge. On A4,
			// 18+10+25+77+20+20+27 = 197 = 18+179. On B5 the memo column is 49, giving 169 =
			// 18+151.
			col_accountTitle_x = margin_left_x + col_date_wide;
			col_memo_x = col_accountTitle_x + col_accountTitle_wide;
			col_debtor_x = col_memo_x + col_memo_wide;
			col_creditor_x = col_debtor_x + col_debtor_wide;
			col_balance_x = col_creditor_x + col_creditor_wide;

			Single month_wide = 60;
			Single period_wide = 80;
			// Right-aligns the accounting period box with the frame's right edge: on A4 this is
			// 18+179-80 = 117.
			float period_x = margin_left_x + frame_width - period_wide;

			// The 0.15 width is in millimetres because PageUnit is set to Millimeter before
			// anything is drawn.
			Pen pn = new Pen(Color.Black,0.15F);
			string	str;
			PrintFontSet	font = new PrintFontSet(cmBox_FontSize.SelectedIndex);
			SolidBrush brush = new SolidBrush(Color.Black);
			RectangleF rect;
			StringFormat sf = new StringFormat(StringFormatFlags.NoWrap);
			float height;
			int ln;

			float print_last_y = 0;
			float print_last_y2 = 0;

			// プリンターの印字可能範囲から印刷原点の調整量を算出
			e.Graphics.PageUnit = GraphicsUnit.Millimeter;
			// PrintableArea is in hundredths of an inch. Converting it to tenths of a millimetre
			// and dividing by -10 gives a negative millimetre offset that moves the origin from
			// the printable corner back to the paper corner, so every coordinate below is measured
			// from the paper edge. The user's X and Y adjustments are then parsed from the labels
			// as whole millimetres and added; non-integer text makes Int32.Parse throw.
			e.Graphics.TranslateTransform(
				(Single)(PrinterUnitConvert.Convert(printDocument.DefaultPageSettings.PrintableArea.Left,
				PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter) / -10),
				(Single)(PrinterUnitConvert.Convert(printDocument.DefaultPageSettings.PrintableArea.Top,
				PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter) / -10));
			// 個別調整量を印刷原点の調整量に追加
			e.Graphics.TranslateTransform(
				Int32.Parse(label_AdjustX.Text),
				Int32.Parse(label_AdjustY.Text));


			string errMsg, logMsg;
			CompanyData companyData;
			// Company data supplies the fiscal year and starting month, the company name, and
			// whether the free item is used.
			dataset.companyData.get(out errMsg, out logMsg, out companyData);
			#region 用紙サイズ（見出し 丁）
			string tabTitleStr;
			string debtorTitleStr;
			string creditorTitleStr;
			// The selected kind picks the title and the two amount column headings; an unlisted
			// kind leaves all three empty.
			int kind = tabKindList[ cmBox_TabKind.SelectedIndex ];
			switch( kind ) {
			case 0:		// 現金出納帳
				tabTitleStr = "現 金 出 納 帳";
				debtorTitleStr = "入金額";
				creditorTitleStr = "出金額";
				break;
			case 1:		// 小口現金出納帳
				tabTitleStr = "小 口 現 金 出 納 帳";
				debtorTitleStr = "入金額";
				creditorTitleStr = "出金額";
				break;
			case 2:		// 預金出納帳
				tabTitleStr = "預 金 出 納 帳";
				debtorTitleStr = "預入額";
				creditorTitleStr = "引出額";
				break;
			case 3:		// 売掛帳
				tabTitleStr = "売 掛 帳";
				debtorTitleStr = "売上高";
				creditorTitleStr = "入金額";
				break;
			case 4:		// 買い掛帳
				tabTitleStr = "買 掛 帳";
				debtorTitleStr = "仕入高";
				creditorTitleStr = "支払額";
				break;
			default:
				// ここへは来ない
				tabTitleStr = "";
				debtorTitleStr = "";
				creditorTitleStr = "";
				break;
			}
			int page_count;
			int page_remainder;
			// page_count is the ceiling of entries over lines per page: 45 entries at 20 per page
			// give 2 full pages plus 1, so 3.
			if( PrintData.data.Count % ln_of_page == 0 ) {
				page_remainder = 0;
			} else {
				page_remainder = 1;
			}
			page_count = (PrintData.data.Count / ln_of_page)+
							page_remainder;
			// The page number follows from how far printing has got: with 20 lines per page and
			// printPos at 40, this is page 3.
			int pageNo = (PrintData.printPos / ln_of_page) + 1;
			#endregion
			#region 用紙サイズ（用紙の枠と線）
			// Draws the outer frame, then column separators that run its full height.
			drawRoundRect(e, pn, margin_left_x, head_top_y , frame_width, frame_height, 2);

			e.Graphics.DrawLine( pn, col_accountTitle_x, head_top_y, col_accountTitle_x, head_top_y + frame_height );
			e.Graphics.DrawLine( pn, col_memo_x, head_top_y, col_memo_x, head_top_y + frame_height );
			e.Graphics.DrawLine( pn, col_debtor_x, head_top_y, col_debtor_x, head_top_y + frame_height );
			e.Graphics.DrawLine( pn, col_creditor_x, head_top_y, col_creditor_x, head_top_y + frame_height );
			e.Graphics.DrawLine( pn, col_balance_x, head_top_y, col_balance_x, head_top_y + frame_height );

			// Draws two rules: the bottom of the header band and the bottom of the carry-forward
			// row.
			e.Graphics.DrawLine( pn, margin_left_x			, row_top_y				, margin_left_x + frame_width	, row_top_y );
			e.Graphics.DrawLine( pn, margin_left_x			, row_top_y + 6			, margin_left_x + frame_width	, row_top_y + 6 );
			// Draws one rule under each of the ln_of_page entry rows.
			for (ln = 1; ln <= ln_of_page; ln++) {
				e.Graphics.DrawLine( pn, margin_left_x , row_top_y + 6 + (float_1step * ln) , margin_left_x +
					frame_width, row_top_y + 6 + (float_1step * ln) );
			}
			#endregion
			#region 用紙サイズ（見出し）
			str = "月日";
			height = font.col.GetHeight( e.Graphics );
			// Each heading is vertically centred in the 10 mm header band.
			rect	= new RectangleF( margin_left_x, head_top_y + ((float_1step - height) / 2), col_date_wide, height );
			sf.Alignment = StringAlignment.Center;
			e.Graphics.DrawString(str, font.col, brush, rect, sf);

			str = "相 手 科 目";
			height = font.col.GetHeight( e.Graphics );
			rect	= new RectangleF( col_accountTitle_x, head_top_y + ((float_1step - height) / 2), col_accountTitle_wide, height );
			sf.Alignment = StringAlignment.Center;
			e.Graphics.DrawString(str, font.col, brush, rect, sf);

			str = "摘　　　　要";
			height = font.col.GetHeight( e.Graphics );
			// When the tax label or the free-item name will go in the lower part of the header
			// band, the memo heading moves to the top of the band to leave room. Otherwise it is
			// centred.
			if( optiondataset.printTaxingDistrict==false || companyData.useFreeItem==true ){
				rect	= new RectangleF( col_memo_x, head_top_y + fs_adjust_y, col_memo_wide, height );
			}else{
				rect	= new RectangleF( col_memo_x, head_top_y + ((float_1step - height) / 2), col_memo_wide, height );
			}
			sf.Alignment = StringAlignment.Center;
			e.Graphics.DrawString(str, font.col, brush, rect, sf);

			// The tax label is right-aligned and the free-item name left-aligned, so both can
			// share the bottom of the memo heading cell.
			if( optiondataset.printTaxingDistrict==false ){
				str = "課税区分";
				height = font.col_Small.GetHeight( e.Graphics );
				rect	= new RectangleF( col_memo_x, row_top_y - height - fs_adjust_y, col_memo_wide, height );
				sf.Alignment = StringAlignment.Far;
				e.Graphics.DrawString(str, font.col_Small, brush, rect, sf);
			}
			if( companyData.useFreeItem==true ){
				str = companyData.nameFreeItem;
				height = font.col_Small.GetHeight( e.Graphics );
				rect	= new RectangleF( col_memo_x, row_top_y - height - fs_adjust_y, col_memo_wide, height );
				sf.Alignment = StringAlignment.Near;
				e.Graphics.DrawString(str, font.col_Small, brush, rect, sf);
			}

			height = font.col.GetHeight( e.Graphics );
			rect	= new RectangleF( col_debtor_x, head_top_y + ((float_1step - height) / 2), col_debtor_wide, height );
			sf.Alignment = StringAlignment.Center;
			e.Graphics.DrawString(debtorTitleStr, font.col, brush, rect, sf);

			height = font.col.GetHeight( e.Graphics );
			rect	= new RectangleF( col_creditor_x, head_top_y + ((float_1step - height) / 2), col_creditor_wide, height );
			sf.Alignment = StringAlignment.Center;
			e.Graphics.DrawString(creditorTitleStr, font.col, brush, rect, sf);

			str = "残　　高";
			height = font.col.GetHeight( e.Graphics );
			rect	= new RectangleF( col_balance_x, head_top_y + ((float_1step - height) / 2), col_balance_wide, height );
			sf.Alignment = StringAlignment.Center;
			e.Graphics.DrawString(str, font.col, brush, rect, sf);

			#endregion
			#region 用紙サイズ（タイトル）
			height = font.title.GetHeight( e.Graphics );
			// The title is centred across the whole paper width, not just the frame.
			rect	= new RectangleF( 0, title_bottom_y - height, paper_width, height );
			sf.Alignment = StringAlignment.Center;
			e.Graphics.DrawString(tabTitleStr, font.title, brush, rect, sf);
			#endregion
			#region ページ数
			if( chkBox_PrintPageNumber.Checked == true ) {
				// ページ番号印刷
				str = pageNo.ToString() + "/" + page_count.ToString() + "ﾍﾟｰｼﾞ";
				height = font.page.GetHeight( e.Graphics );
				rect = new RectangleF( margin_left_x, title_bottom_y - height, frame_width, height );
				sf.Alignment = StringAlignment.Far;
				e.Graphics.DrawString( str, font.page, brush, rect, sf );
			}
			#endregion
			#region 丁名
			// The cash book (kind 0) has no tab name or memo. For other kinds, the name goes on
			// the left and the memo on the right, just above the frame. Their heights are kept in
			// print_last_y and print_last_y2 so the period labels can stack above them; for kind 0
			// both stay 0 and those labels sit directly on the frame.
			if( tabKindList[ cmBox_TabKind.SelectedIndex ] != 0 ) {
				str = tabList[ cmBox_TabName.SelectedIndex ].name;
				height = font.tabName.GetHeight( e.Graphics );
				print_last_y = height;
				rect = new RectangleF( margin_left_x, head_top_y - height - fs_adjust_y, frame_width, height );
				sf.Alignment = StringAlignment.Near;
				e.Graphics.DrawString( str, font.tabName, brush, rect, sf );
			}
			#endregion
			#region 丁メモ
			if( tabKindList[ cmBox_TabKind.SelectedIndex ] != 0 ) {
				str = tabList[ cmBox_TabName.SelectedIndex ].memo;
				height = font.tabMemo.GetHeight( e.Graphics );
				print_last_y2 = height;
				rect = new RectangleF( margin_left_x, head_top_y - height - fs_adjust_y, frame_width, height );
				sf.Alignment = StringAlignment.Far;
				e.Graphics.DrawString( str, font.tabMemo, brush, rect, sf );
			}
			#endregion
			#region 期間
			if( chkBox_PrintMonth.Checked == true ) {
				DateTime date;
				// With the Japanese calendar, "ggyy" gives the era name and the two-digit era year
				// of 1 January of the fiscal year.
				if( optiondataset.dspCalendarChange == true ){
					date = new DateTime( companyData.year, 1, 1 );
					CultureInfo ci = new CultureInfo( "ja-JP", true );
					ci.DateTimeFormat.Calendar = new JapaneseCalendar();

					str = date.ToString( "ggyy", ci ) + "年度 ";
				}else{
					// Otherwise the first four characters of the year number are used.
					str = companyData.year.ToString().Substring(0, 4) + "年度 ";
				}

				// A single month is shown alone; otherwise the start and end months are joined
				// with a range mark.
				if( cmBox_StartMonth.Text == cmBox_EndMonth.Text ) {
					str += cmBox_StartMonth.Text;
				} else {
					str = str + cmBox_StartMonth.Text + " ～ " + cmBox_EndMonth.Text;
				}
				height = font.col.GetHeight( e.Graphics );
				// Subtracting print_last_y stacks this label above the tab name on the left.
				rect = new RectangleF( margin_left_x, head_top_y - print_last_y - height - fs_adjust_y, month_wide, height );
				sf.Alignment = StringAlignment.Near;
				e.Graphics.DrawString(str, font.PrintMonth, brush, rect, sf);
			}
			#endregion
			#region 会計期間
			if( chkBox_AccountingPeriod.Checked == true ) {
				DateTime date;
				DateTime date_end;
				string last_day_month;
				if( optiondataset.dspCalendarChange == true ){
					// The period runs from the first day of the starting month to one day before
					// the same date a year later: a start of April 2023 ends on 31 March 2024.
					date = new DateTime( companyData.year,companyData.month, 1 );
					date_end = date.AddYears(1);
					date_end = date_end.AddDays(-1);
					last_day_month = int.Parse(date_end.ToString("MM"))<10 ? date_end.ToString().Substring(6,1) : date_end.ToString().Substring(5,2);

					CultureInfo ci = new CultureInfo( "ja-JP", true );
					ci.DateTimeFormat.Calendar = new JapaneseCalendar();

					str = "会計期間：" +  date.ToString( "ggyy", ci ) + "年" + companyData.month.ToString() + "月 ～ " + date_end.ToString( "ggyy", ci ) + "年" + last_day_month + "月";
				}else{
					date = new DateTime( companyData.year, companyData.month, 1 );
					date_end = date.AddYears(1);
					date_end = date_end.AddDays(-1);
					last_day_month = int.Parse(date_end.ToString("MM"))<10 ? date_end.ToString().Substring(6,1) : date_end.ToString().Substring(5,2);
					str = "会計期間：" + companyData.year.ToString() + "年" + companyData.month.ToString() + "月 ～ " + date_end.ToString( "yyyy" ) + "年" + last_day_month + "月";
				}
				height = font.col.GetHeight( e.Graphics );
				// Subtracting print_last_y2 stacks this label above the tab memo on the right.
				rect = new RectangleF( period_x, head_top_y - height - print_last_y2 - fs_adjust_y, period_wide, height );
				sf.Alignment = StringAlignment.Far;
				e.Graphics.DrawString(str, font.AccountingPeriod, brush, rect, sf);
			}
			#endregion
			#region 基本情報設定の社名
			if( chkBox_PrintCompany.Checked == true ) {
				// The company name goes just below the frame, right-aligned and inset by
				// fs_adjust_y from the right edge.
				str = companyData.name;
				height = font.companyName.GetHeight( e.Graphics );
				rect = new RectangleF( margin_left_x,
					head_top_y + frame_height + fs_adjust_y,
					frame_width - fs_adjust_y, height );
				sf.Alignment = StringAlignment.Far;
				e.Graphics.DrawString(str, font.companyName, brush, rect, sf);
			}
			#endregion
			// From page 2 on, the carry-forward row repeats the totals built up on earlier pages.
			// Page 1 shows no totals and labels the row as the opening balance when the start
			// month is the first item, and as carried from the previous month otherwise.
			if( pageNo >= 2 ) {
				str = StrConv.toCommaMoney(PrintData.totalDebtor.ToString());
				height = font.money.GetHeight( e.Graphics );
				rect = new RectangleF( col_debtor_x, row_top_y + fs_adjust_y, col_debtor_wide, height );
				sf.Alignment = StringAlignment.Far;
				e.Graphics.DrawString(str, font.money, brush, rect, sf);

				str = StrConv.toCommaMoney(PrintData.totalCreditor.ToString());
				height = font.money.GetHeight( e.Graphics );
				rect = new RectangleF( col_creditor_x, row_top_y + fs_adjust_y, col_creditor_wide, height );
				sf.Alignment = StringAlignment.Far;
				e.Graphics.DrawString( str, font.money, brush, rect, sf );

				str = "<<前ページからの繰越>>";
			} else {
				if( cmBox_StartMonth.SelectedIndex == 0 ) {
					str = "<<期首残高>>";
				} else {
					str = "<<前月繰越>>";
				}
			}
			height = font.col.GetHeight( e.Graphics );
			rect = new RectangleF( col_memo_x, row_top_y + fs_adjust_y, col_memo_wide, height );
			sf.Alignment = StringAlignment.Center;
			e.Graphics.DrawString( str, font.col, brush, rect, sf );

			// The balance is printed on the carry-forward row of every page, before this page's
			// entries change it.
			str = StrConv.toCommaMoney(PrintData.balance.ToString());
			height = font.money.GetHeight( e.Graphics );
			rect = new RectangleF( col_balance_x, row_top_y + fs_adjust_y, col_balance_wide, height );
			sf.Alignment = StringAlignment.Far;
			e.Graphics.DrawString(str, font.money, brush, rect, sf);

			#region 内訳の印字
			// The loop stops at a full page or at the end of the data, whichever comes first. ln
			// is kept after the loop to place the closing row.
			for( ln = 0 ; ln < ln_of_page && PrintData.printPos < PrintData.data.Count ; ln++ ) {
				// The date is printed on the first row of each page and whenever it changes. The
				// ln == 0 test also keeps the previous-entry lookup from reading before the first
				// entry. Characters 5–6 and 7–8 of the date's string form are printed, joined by a
				// dot.
				if( ln == 0 ||PrintData.data[PrintData.printPos].date !=
								PrintData.data[PrintData.printPos - 1].date ) {
					str = PrintData.data[PrintData.printPos].date.ToString().Substring(4,2) + "."
						+ PrintData.data[PrintData.printPos].date.ToString().Substring(6,2);
					// 日付印字
					height = font.date.GetHeight( e.Graphics );
					// Entry rows start below the 6 mm carry-forward row: row ln sits at row_top_y
					// + 6 + 10·ln, so ln 2 is at 44+6+20 = 70 mm before the 0.7 mm nudge.
					rect = new RectangleF( margin_left_x, row_top_y + float_01step
						 	+ (float_1step * ln) + fs_adjust_y, col_date_wide, height );
					sf.Alignment = StringAlignment.Far;
					e.Graphics.DrawString(str, font.date, brush, rect, sf);
				}
				// 相手科目印字
				AccountTitleData accountTitleData = null;
				// The counter-account name is looked up by id for every row.
				dataset.accountTitle.getById(out errMsg, out logMsg, out accountTitleData, PrintData.data[PrintData.printPos].idAccountTitle );
				str = accountTitleData.name;

			
				height = font.accountTitle.Size;
				rect = new RectangleF( col_accountTitle_x, row_top_y + float_01step
					 	+ (float_1step * ln) + fs_adjust_y , col_accountTitle_wide, height );
				sf.Alignment = StringAlignment.Near;
				e.Graphics.DrawString( str, font.accountTitle, brush, rect, sf );

				// 摘要
				str = PrintData.data[PrintData.printPos].memo;
				// An entry linked to another tab gets that tab's name appended in double angle
				// brackets.
				if( PrintData.data[PrintData.printPos].companionTab == true ) {
					TabData tabData;
					dataset.tab.getById(out errMsg, out logMsg, out tabData, 
							PrintData.data[PrintData.printPos].idCompanionTab );
					str = str + "《" + tabData.name + "》" ;
				}
				height = font.memo.GetHeight( e.Graphics );
				rect = new RectangleF( col_memo_x, row_top_y + float_01step
					 	+ (float_1step * ln) + fs_adjust_y , col_memo_wide, height );
				sf.Alignment = StringAlignment.Near;
				e.Graphics.DrawString( str, font.memo, brush, rect, sf );

				// The tax category is right-aligned on the lower edge of the same row, under the
				// memo; the ln+1 in the rectangle reaches that edge. The rate and rounding mode
				// are added only when the rate is non-zero, so a rate of 0 prints just the name.
				if( optiondataset.printTaxingDistrict==false ){
					// 課税区分
					TaxingDistrictData taxingDistrictData = null;
					dataset.taxingDistrict.getById(out errMsg, out logMsg, out taxingDistrictData,
							PrintData.data[PrintData.printPos].idTaxingDistrict );
					str = taxingDistrictData.name;
					if( taxingDistrictData.rate != 0 ) {
						str = str + taxingDistrictData.rate.ToString() + "%";
						switch( (TaxData.RFragKind)taxingDistrictData.roundingOff ) {
						case TaxData.RFragKind.切捨て:
							str += " 切捨て";
							break;
						case TaxData.RFragKind.切り上げ:
							str += " 切上げ";
							break;
						case TaxData.RFragKind.四捨五入:
							str += " 四捨五入";
							break;
						}
					}
					height = font.tax.GetHeight( e.Graphics );
					rect = new RectangleF( col_memo_x, row_top_y + float_01step
						+ (float_1step * (ln+1)) - height - fs_adjust_y , col_memo_wide, height );
					sf.Alignment = StringAlignment.Far;
					e.Graphics.DrawString( str, font.tax, brush, rect, sf );
				}

				// The free memo is left-aligned on that same lower line.
				if( companyData.useFreeItem==true ){
					// フリーメモ
					str = PrintData.data[PrintData.printPos].freeMemo;
					height = font.freeMemo.GetHeight( e.Graphics );
					rect = new RectangleF( col_memo_x, row_top_y + float_01step
						+ (float_1step * (ln+1)) - height - fs_adjust_y , col_memo_wide, height );
					sf.Alignment = StringAlignment.Near;
					e.Graphics.DrawString( str, font.freeMemo, brush, rect, sf );
				}

				// 借方金額印字
				if( PrintData.data[PrintData.printPos].debtor != 0 ) {
					PrintData.balance += PrintData.data[PrintData.printPos].debtor;
					PrintData.totalDebtor += PrintData.data[PrintData.printPos].debtor;
					str = StrConv.toCommaMoney(PrintData.data[PrintData.printPos].debtor.ToString());
					height = font.money.GetHeight( e.Graphics );
					rect = new RectangleF( col_debtor_x, row_top_y + float_01step
								 + (float_1step * ln) + fs_adjust_y, col_debtor_wide, height );
					sf.Alignment = StringAlignment.Far;
					e.Graphics.DrawString( str, font.money, brush, rect, sf );
				}

				// 貸方金額印字
				if( PrintData.data[PrintData.printPos].creditor != 0 ) {
					PrintData.balance -= PrintData.data[PrintData.printPos].creditor;
					PrintData.totalCreditor += PrintData.data[PrintData.printPos].creditor;
					str = StrConv.toCommaMoney(PrintData.data[PrintData.printPos].creditor.ToString());
					height = font.money.GetHeight( e.Graphics );
					rect = new RectangleF( col_creditor_x, row_top_y + float_01step
								 + (float_1step * ln) + fs_adjust_y, col_creditor_wide, height);
					sf.Alignment = StringAlignment.Far;
					e.Graphics.DrawString( str, font.money, brush, rect, sf );
				}

				// 残高を印刷
				if( (ln_of_page - 1 == ln ) ||
					 PrintData.printPos == PrintData.data.Count - 1 ||
					PrintData.data[PrintData.printPos].date!=PrintData.data[PrintData.printPos+1].date ||
					 optiondataset.dspBalanceAllLine==true ) {
					// The balance is shown on the page's last row, on the last entry, on the last
					// entry of each day, or on every row when dspBalanceAllLine is set; three
					// entries on one date show it only on the third. The checks before the
					// lookahead stop printPos+1 from running past the end of the data.
					str = StrConv.toCommaMoney(PrintData.balance.ToString());
					height = font.money.GetHeight( e.Graphics );
					rect = new RectangleF( col_balance_x, row_top_y + float_01step +
								 (float_1step * ln) + fs_adjust_y, col_balance_wide, height );
					sf.Alignment = StringAlignment.Far;
					e.Graphics.DrawString( str, font.money, brush, rect, sf );
				}

				// Advancing printPos here is what carries progress to the next call.
				PrintData.printPos++;			// 印刷位置の更新
			}
			#endregion
			// The last page ends with a total row labelled by the month range: the whole year when
			// the start is the first item and the end is the twelfth, one month when the two
			// match, and start to end otherwise. Every other page ends with a carried-to-next-page
			// row.
			if( pageNo == page_count ) {
				// 残高を印刷し、丁合計を印刷する
				if( (cmBox_StartMonth.SelectedIndex == 0 ) && (cmBox_EndMonth.SelectedIndex == 11 ) ) {
					str = "【 合　計 】";
				} else if( cmBox_StartMonth.SelectedIndex == cmBox_EndMonth.SelectedIndex ) {
					str = "【 " + cmBox_StartMonth.Items[ cmBox_StartMonth.SelectedIndex ] + "分 合計 】";
				} else {
					str = "【 " + cmBox_StartMonth.Items[ cmBox_StartMonth.SelectedIndex ] + "～" +
									cmBox_EndMonth.Items[ cmBox_EndMonth.SelectedIndex ] + "分 合計 】";
				}
			} else {
				str = "<<次ページへ繰越>>";
			}
			height = font.col.GetHeight( e.Graphics );
			// The closing row sits in the row after the last printed entry, so a full page puts it
			// below the last ruled line.
			rect = new RectangleF( col_memo_x, row_top_y + float_01step
						 + (float_1step * ln) + fs_adjust_y, col_memo_wide, height );
			sf.Alignment = StringAlignment.Center;
			e.Graphics.DrawString( str, font.col, brush, rect, sf );

			// These totals and the balance include every entry printed so far, on this page and
			// earlier ones.
			str = StrConv.toCommaMoney(PrintData.totalDebtor.ToString());
			height = font.money.GetHeight( e.Graphics );
			rect = new RectangleF( col_debtor_x, row_top_y + float_01step
						 + (float_1step * ln) + fs_adjust_y, col_debtor_wide, height );
			sf.Alignment = StringAlignment.Far;
			e.Graphics.DrawString(str, font.money, brush, rect, sf);

			str = StrConv.toCommaMoney(PrintData.totalCreditor.ToString());
			height = font.money.GetHeight( e.Graphics );
			rect = new RectangleF( col_creditor_x, row_top_y + float_01step
						 + (float_1step * ln) + fs_adjust_y, col_creditor_wide, height );
			sf.Alignment = StringAlignment.Far;
			e.Graphics.DrawString( str, font.money, brush, rect, sf );

			str = StrConv.toCommaMoney(PrintData.balance.ToString());
			height = font.money.GetHeight( e.Graphics );
			rect = new RectangleF( col_balance_x, row_top_y + float_01step
						 + (float_1step * ln) + fs_adjust_y, col_balance_wide, height );
			sf.Alignment = StringAlignment.Far;
			e.Graphics.DrawString(str, font.money, brush, rect, sf);
			Font fnt = new Font("ＭＳ ゴシック", 30, GraphicsUnit.Millimeter );
			height = fnt.GetHeight( e.Graphics );
			// Large gray text is centred horizontally with its bottom at half of head_top_y +
			// frame_height: 138 mm on A4 and 118 mm on B5.
			rect = new RectangleF( margin_left_x, (head_top_y + frame_height) / 2 - height, frame_width, height );
			sf.Alignment = StringAlignment.Center;
			e.Graphics.DrawString("体 験 版", fnt, new SolidBrush(Color.Gray), rect, sf);
			// 描画に使ったペン・ブラシ・書式・フォントを解放
			foreach (IDisposable d in new IDisposable[] { pn, brush, sf, fnt }) d.Dispose();

			// The last page returns false before any position change.
			if( pageNo == page_count ) {
				// 次ページなし
				return false;
			}
			// The odd/even and page-selection modes pass the lines per page to helper methods, and
			// another page follows only if printPos is still inside the data afterwards. The
			// all-pages mode always continues here, since the last page has already returned.
			if( radioBtn_PageEven.Checked == true || radioBtn_PageOdd.Checked == true ) {
				printTabPosProceed( ln_of_page );
				if( PrintData.printPos < PrintData.data.Count ) {
					// 次ページあり
					return true;
				}
			} else if( radioBtn_PageSelect.Checked == true ) {
				printPageSkip( pageNo, ln_of_page );
				if( PrintData.printPos < PrintData.data.Count ) {
					// 次ページあり
					return true;
				}
			} else {
				// 次ページあり
				return true;
			}
			// 次ページなし
			return false;
		}
	}
}
