/*
 * Draws one A4 page of the payment and receipt list, with one boxed column per record in
 * PrintData.dataDebtCredit placed side by side. PrintData.printPos is a cursor shared across
 * calls: each call draws up to LINE_NUM records from that position and moves it forward. Each
 * column has a shaded header with the ledger kind, name, memo, cutoff day and payment terms, then
 * detail rows pairing a date with a right-aligned amount. PrintData.printPage counts pages, and
 * the bool result tells the caller whether another page follows.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Globalization;

using System.Text;
using System.Data;

namespace ElnoZo
{
	public partial class PrintForm : System.Windows.Forms.Form
	{
		// アイテム印刷（A4）
		private bool printDebtCredit_A4(System.Drawing.Printing.PrintPageEventArgs e) {
			int LINE_NUM = LINE_NUM_DEBT_CREDIT_A4; // 行表示数
			float ITEM_HEIGHT = 7.3f; // アイテム高さ
			float TOP = 15f; // 上余白
			float BORDER = 23f; // 表上座標
			float TABLE_LEFT = 18f; // 表左座標
			float MARGIN = 5f; // アイテム間
			float TITLE_HEIGHT = 11f; // タイトル高さ
			// The title band plus three ITEM_HEIGHT rows for memo, cutoff and terms: 11 + 7.3 × 3
			// = 32.9 mm.
			float HEADER_HEIGHT = TITLE_HEIGHT + ITEM_HEIGHT * 3; // 見出し高さ
			// The header plus LINE_NUM_SEARCH_A4 - 2 detail rows. This matches the detail loop, so
			// payDate and totalMonth need at least that many entries.
			float ITEM_MIN_HEIGHT = HEADER_HEIGHT + ITEM_HEIGHT * (LINE_NUM_SEARCH_A4 - 2); // アイテム全体高さ
			float ITEM_WIDTH = 60f; // アイテム幅
			// A 1 mm inset that keeps text off the box edges.
			float CAPTION_WIDTH = 1f;

			Pen borderPen = new Pen(Color.Black, 0.75f);
			Pen basicPen = new Pen(Color.Black, 0.08f); // 0.08
			string strPrintData;
			Font fontItemTitle = new Font("ＭＳ ゴシック", 5f, FontStyle.Bold, GraphicsUnit.Millimeter);
			Font fontItem = new Font("ＭＳ ゴシック", 3f, FontStyle.Bold, GraphicsUnit.Millimeter);
			Font fontItemCaption = new Font("ＭＳ ゴシック", 4f, FontStyle.Bold, GraphicsUnit.Millimeter);
			Font fontItemNote = new Font("ＭＳ ゴシック", 3.2f, GraphicsUnit.Millimeter);
			Font fontTotalItem = new Font("ＭＳ ゴシック", 3.3f, FontStyle.Bold, GraphicsUnit.Millimeter);
			SolidBrush brushFont = new SolidBrush(Color.Black);
			SolidBrush brushTitle = new SolidBrush(Color.FromArgb(170, 170, 170));
			SolidBrush brushItem = new SolidBrush(Color.FromArgb(210 ,210, 210));
			RectangleF rect;
			// NoWrap keeps each long value on a single line inside its row.
			StringFormat stringFormat = new StringFormat(StringFormatFlags.NoWrap);
			// Every coordinate and size below is in millimetres.
			e.Graphics.PageUnit = GraphicsUnit.Millimeter;

			// 現在ページ設定をセット
			if (flgPrint) e.Graphics.TranslateTransform((float)(PrinterUnitConvert.Convert(printDocument.DefaultPageSettings.PrintableArea.Left, PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter) / -10d),
                                                 (float)(PrinterUnitConvert.Convert(printDocument.DefaultPageSettings.PrintableArea.Top, PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter) / -10d));

			// ユーザー設定オフセットをセット
			e.Graphics.TranslateTransform(Int32.Parse(label_AdjustX.Text), Int32.Parse(label_AdjustY.Text));

			// 総ページ計算
			int totalPage = (PrintData.dataDebtCredit.Count / LINE_NUM) + ((PrintData.dataDebtCredit.Count % LINE_NUM) == 0 ? 0 : 1);
			// The page number comes from the cursor before this call advances it. Example: with 7
			// records and LINE_NUM 3, totalPage is 2 + 1 = 3, and printPos 3 gives page 2.
			int page = PrintData.printPos / LINE_NUM + 1;

			// 伝票タイトル印刷
			strPrintData = "支払・入金一覧表";
			float textHeight = fontItemTitle.GetHeight(e.Graphics);
			// The title spans the width of every column plus the gaps between them. With 3 columns
			// this is 60 × 3 + 5 × 2 = 190 mm. The page number below uses the same box, aligned to
			// the right.
			rect = new RectangleF(TABLE_LEFT, TOP, ITEM_WIDTH * LINE_NUM + MARGIN * (LINE_NUM - 1), textHeight);
			stringFormat.Alignment = StringAlignment.Near;
			e.Graphics.DrawString(strPrintData, fontItemTitle, brushFont, rect, stringFormat);

			// 伝票タイトルページ印刷
			strPrintData = page.ToString() + "/" + totalPage.ToString() + "ﾍﾟｰｼﾞ";
			textHeight = fontItemTitle.GetHeight(e.Graphics);
			rect = new RectangleF(TABLE_LEFT, TOP, ITEM_WIDTH * LINE_NUM + MARGIN * (LINE_NUM - 1), textHeight);
			stringFormat.Alignment = StringAlignment.Far;
			e.Graphics.DrawString(strPrintData, fontItemTitle, brushFont, rect, stringFormat);

			// Stops after LINE_NUM columns or when the records run out, so the last page may be
			// only partly filled. Column itemY starts at 18 + 65 × itemY mm.
			for (int itemY = 0; (itemY < LINE_NUM)&&(PrintData.printPos < PrintData.dataDebtCredit.Count) ; itemY++) {

				//アイテム全体の枠
				drawRoundFillRect(e, brushItem, TABLE_LEFT + (ITEM_WIDTH + MARGIN) * itemY, BORDER, 26, ITEM_MIN_HEIGHT, 2);

				e.Graphics.FillRectangle(brushItem, TABLE_LEFT + (ITEM_WIDTH + MARGIN) * itemY + 2, BORDER + 2, 26 - 2, ITEM_MIN_HEIGHT - 2);

				drawRoundFillRect(e, brushTitle, TABLE_LEFT + (ITEM_WIDTH + MARGIN) * itemY, BORDER, ITEM_WIDTH, HEADER_HEIGHT, 2);
				// As with the strip above, the rectangle starting 2 mm down squares the bottom of
				// the header while its top stays rounded.
				e.Graphics.FillRectangle(brushTitle, TABLE_LEFT + (ITEM_WIDTH + MARGIN) * itemY, BORDER + 2, ITEM_WIDTH, HEADER_HEIGHT - 2);

				// アイテム枠印刷
				drawRoundRect(e, borderPen, (TABLE_LEFT + (ITEM_WIDTH + MARGIN) * itemY), BORDER, ITEM_WIDTH, ITEM_MIN_HEIGHT, 2); // アイテム

				// The divider between the date and amount columns runs only through the detail
				// rows, below the header.
				e.Graphics.DrawLine(basicPen, (TABLE_LEFT + (ITEM_WIDTH + MARGIN) * itemY) + 26, BORDER + HEADER_HEIGHT, TABLE_LEFT + (ITEM_WIDTH + MARGIN) * itemY + 26, BORDER + ITEM_MIN_HEIGHT); //罫線縦線col2作成

				e.Graphics.DrawLine(borderPen, (TABLE_LEFT + (ITEM_WIDTH + MARGIN) * itemY), BORDER + TITLE_HEIGHT, (TABLE_LEFT + (ITEM_WIDTH + MARGIN) * itemY) + ITEM_WIDTH, BORDER + TITLE_HEIGHT); //罫線横線col1作成
				for (int i = 1; i <= LINE_NUM_SEARCH_A4; i++) { //罫線横線作成
					// Horizontal lines fall every 7.3 mm below the title band. The first three
					// close the memo, cutoff and terms rows, and the rest separate detail rows.
					// The outer box closes the last row.
					e.Graphics.DrawLine(basicPen, (TABLE_LEFT + (ITEM_WIDTH + MARGIN) * itemY), BORDER + TITLE_HEIGHT + ITEM_HEIGHT * i, (TABLE_LEFT + (ITEM_WIDTH + MARGIN) * itemY) + ITEM_WIDTH, BORDER + TITLE_HEIGHT + ITEM_HEIGHT * i); //罫線横線作成
				}

				//伝票帳簿種別
				int kind = PrintData.dataDebtCredit[PrintData.printPos].tabData.kind;
				// Kind 3 is printed as the receivables ledger and kind 4 as the payables ledger.
				// Any other kind prints nothing here.
				switch (kind) {
					case 3:
						strPrintData = "売掛帳";
						break;
					case 4:
						strPrintData = "買掛帳";
						break;
					default:
						strPrintData = "";
						break;
				}
				textHeight = fontItem.GetHeight(e.Graphics);
				rect = new RectangleF(TABLE_LEFT + (ITEM_WIDTH + MARGIN) * itemY + CAPTION_WIDTH, BORDER + CAPTION_WIDTH, ITEM_WIDTH, textHeight);
				stringFormat.Alignment = StringAlignment.Near;
				e.Graphics.DrawString(strPrintData, fontItem, brushFont, rect, stringFormat);

				// 見出し印刷
				strPrintData = PrintData.dataDebtCredit[PrintData.printPos].tabData.name;
				textHeight = fontItemCaption.GetHeight(e.Graphics);
				// Each text box ends CAPTION_WIDTH above the bottom of its row, so text sits on
				// the row's lower edge.
				rect = new RectangleF(TABLE_LEFT + (ITEM_WIDTH + MARGIN) * itemY + CAPTION_WIDTH, BORDER + TITLE_HEIGHT - textHeight - CAPTION_WIDTH, ITEM_WIDTH, textHeight);
				stringFormat.Alignment = StringAlignment.Near;
				e.Graphics.DrawString(strPrintData, fontItemCaption, brushFont, rect, stringFormat);

				// 摘要印刷
				strPrintData = PrintData.dataDebtCredit[PrintData.printPos].tabData.memo;
				textHeight = fontItemNote.GetHeight(e.Graphics);
				rect = new RectangleF(TABLE_LEFT + (ITEM_WIDTH + MARGIN) * itemY + CAPTION_WIDTH, BORDER + TITLE_HEIGHT + ITEM_HEIGHT - textHeight - CAPTION_WIDTH, ITEM_WIDTH, textHeight);
				stringFormat.Alignment = StringAlignment.Near;
				e.Graphics.DrawString(strPrintData, fontItemNote, brushFont, rect, stringFormat);

				// 締日・支払日印刷
				if (PrintData.dataDebtCredit[PrintData.printPos].tabData.cutoffDate != 1)
					strPrintData = (PrintData.dataDebtCredit[PrintData.printPos].tabData.cutoffDate - 1).ToString() + "日";
				else
					strPrintData = "月末";
				strPrintData = strPrintData + "締め";
				textHeight = fontTotalItem.GetHeight(e.Graphics);
				rect = new RectangleF(TABLE_LEFT + (ITEM_WIDTH + MARGIN) * itemY + CAPTION_WIDTH, BORDER + TITLE_HEIGHT + ITEM_HEIGHT + ITEM_HEIGHT - textHeight - CAPTION_WIDTH, ITEM_WIDTH, textHeight);
				stringFormat.Alignment = StringAlignment.Near;
				e.Graphics.DrawString(strPrintData, fontTotalItem, brushFont, rect, stringFormat);

				// payMonth is the number of months after the cutoff month, from 0 to 6.
				switch (PrintData.dataDebtCredit[PrintData.printPos].tabData.payMonth) {
					case 0:
						strPrintData = "当月";
						break;
					case 1:
						strPrintData = "翌月";
						break;
					case 2:
						strPrintData = "翌々月";
						break;
					case 3:
						strPrintData = "３ヵ月後";
						break;
					case 4:
						strPrintData = "４ヵ月後";
						break;
					case 5:
						strPrintData = "５ヵ月後";
						break;
					case 6:
						strPrintData = "６ヵ月後";
						break;
				}
				// A payDate of 0 prints as month end. Kind 3 ends in collection, any other kind in
				// payment. For example, payMonth 1, payDate 10 and kind 4 give "翌月 10日払い".
				strPrintData += " " + (PrintData.dataDebtCredit[PrintData.printPos].tabData.payDate == 0 ? "末" : PrintData.dataDebtCredit[PrintData.printPos].tabData.payDate + "日") + (PrintData.dataDebtCredit[PrintData.printPos].tabData.kind == 3 ? "回収" : "払い");
				textHeight = fontTotalItem.GetHeight(e.Graphics);
				rect = new RectangleF(TABLE_LEFT + (ITEM_WIDTH + MARGIN) * itemY + CAPTION_WIDTH, BORDER + TITLE_HEIGHT + ITEM_HEIGHT + ITEM_HEIGHT + ITEM_HEIGHT - textHeight - CAPTION_WIDTH, ITEM_WIDTH, textHeight);
				stringFormat.Alignment = StringAlignment.Near;
				e.Graphics.DrawString(strPrintData, fontTotalItem, brushFont, rect, stringFormat);

				// Draws one fewer detail row than LINE_NUM_SEARCH_A4 - 2? No: exactly
				// LINE_NUM_SEARCH_A4 - 2 detail rows, the same count used for ITEM_MIN_HEIGHT.
				// textHeight still holds the fontTotalItem height set above.
				for (int i = 0; i < LINE_NUM_SEARCH_A4-2; i++) { //明細印刷
					if (optiondataset.dspCalendarChange) {
						// The substrings assume a year, month and day at character positions 0–3,
						// 5–6 and 8–9 of each payDate entry.
						var dt1 = new DateTime(Int32.Parse(PrintData.dataDebtCredit[PrintData.printPos].payDate[i].Substring(0, 4)), Int32.Parse(PrintData.dataDebtCredit[PrintData.printPos].payDate[i].Substring(5, 2)), Int32.Parse(PrintData.dataDebtCredit[PrintData.printPos].payDate[i].Substring(8, 2)));
						var culture = new CultureInfo("ja-JP", true);
						culture.DateTimeFormat.Calendar = new JapaneseCalendar();
						var info = new DateTimeFormatInfo();
						info = culture.DateTimeFormat;
						// 表示用
						info.Calendar = culture.DateTimeFormat.Calendar;
						// 年号の取得
						var t = info.GetType();
						// The abbreviated era names are read by reflection from a non-public
						// DateTimeFormatInfo property.
						var p = t.GetProperty("AbbreviatedEnglishEraNames", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
						var eraNames = (string[])p.GetValue(info, null);
						// 年号を取得して定義上限番目の文字列を取得
						var eraNumber = info.Calendar.GetEra(dt1);
						// The era number from JapaneseCalendar is indexed from one, so the array
						// is indexed with eraNumber - 1. With the calendar set on the culture,
						// "yy" formats the year within that era.
						var eraName = eraNames[eraNumber - 1];
						strPrintData = eraName + dt1.ToString("yy/MM/dd", culture);
					}
					else {
						strPrintData = PrintData.dataDebtCredit[PrintData.printPos].payDate[i];
					}
					rect = new RectangleF(TABLE_LEFT + (ITEM_WIDTH + MARGIN) * itemY + CAPTION_WIDTH, BORDER + HEADER_HEIGHT + ITEM_HEIGHT * (i+1) - textHeight - CAPTION_WIDTH, 26, textHeight);
					stringFormat.Alignment = StringAlignment.Near;
					e.Graphics.DrawString(strPrintData, fontTotalItem, brushFont, rect, stringFormat);

					strPrintData = PrintData.dataDebtCredit[PrintData.printPos].totalMonth[i];
					// The amount box starts at the divider, ends 1 mm inside the right border and
					// is right-aligned, so the figures line up on the right edge.
					rect = new RectangleF(TABLE_LEFT + (ITEM_WIDTH + MARGIN) * itemY + 26, BORDER + HEADER_HEIGHT + ITEM_HEIGHT * (i + 1) - textHeight - CAPTION_WIDTH, ITEM_WIDTH - 26 - CAPTION_WIDTH, textHeight);
					stringFormat.Alignment = StringAlignment.Far;
					e.Graphics.DrawString(strPrintData, fontTotalItem, brushFont, rect, stringFormat);
				}
				// Advancing the shared cursor once per record is what lets the next call resume
				// with the next record.
				PrintData.printPos += 1;
			}

			// 試用版
			Font fontTotalItemTrial = new Font("ＭＳ ゴシック", 30f, GraphicsUnit.Millimeter);
			textHeight = fontTotalItemTrial.GetHeight(e.Graphics);
			// The trial-version mark is drawn over the first column only, positioned above the
			// midpoint between the table top and the item height.
			rect = new System.Drawing.RectangleF(TABLE_LEFT, (BORDER + ITEM_MIN_HEIGHT) / 2 - textHeight, ITEM_WIDTH, textHeight);
			stringFormat.Alignment = StringAlignment.Center;
			e.Graphics.DrawString("体 験 版", fontTotalItemTrial, new SolidBrush(System.Drawing.Color.Gray), rect, stringFormat);
			// 描画に使ったペン・ブラシ・書式・フォントを解放
			foreach (IDisposable d in new IDisposable[] { borderPen, basicPen, fontItemTitle, fontItem, fontItemCaption, fontItemNote, fontTotalItem,
														 brushFont, brushTitle, brushItem, stringFormat, fontTotalItemTrial }) d.Dispose();
			
			// 終了判定
			if (PrintData.printPage == totalPage) {
				// Ending depends on printPage equalling the page just drawn. For example, it must
				// be 1 on the first call for a one-page list to stop after that page.
				return false;
			}
			PrintData.printPage += 1;
			return true;
		}
	}
}
