/*
 * Checks the rules that printing builds on, calling them directly. These are how getSearchData
 * filters and orders rows, how calculationTax takes tax out of a tax-inclusive amount under each
 * rounding mode, and how getMonthIndex numbers months from the fiscal start. xUnit creates a new
 * instance for each test, so each test reads the sample afresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace ElnoZo.Tests {
	/// <summary>
	/// 印刷の元になる規則：getSearchData の絞込みと並び、税の端数処理、会計月の番号
	/// </summary>
	public class PrintRuleTests {
		string errMsg, logMsg;
		ElnoZoDatasetMgr dataset = FormDriver.ReadLedger(FormDriver.SamplePath);

		List<TransactionData> Search(bool allTabs = true, uint idTab = 0, bool allTitles = true, uint idTitle = 0, bool exclude = false,
			string subject = "", string detail = "", bool useDate = false, int from = 0, int to = 0, bool useMoney = false, decimal min = 0, decimal max = 0) {
			List<TransactionData> rows;
			// The subject flag is derived from whether a subject was given, so an empty subject
			// never filters.
			dataset.getSearchData(out errMsg, out logMsg, out rows, allTabs, idTab, allTitles, idTitle, exclude,
				subject, subject != "", detail, useDate, from, to, useMoney, min, max);
			return rows;
		}

		[Fact]
		public void SearchFiltersByTabTitleDateMemoFreeItemAndMoney() {
			Assert.Equal(60, Search().Count);
			Assert.All(Search(allTabs: false, idTab: 2), row => Assert.Equal(2u, row.idTab));
			Assert.Equal(11, Search(allTabs: false, idTab: 2).Count);
			Assert.Equal(10, Search(allTitles: false, idTitle: 2).Count);
			// exclude with title 2 keeps the other 50 of the 60 rows.
			Assert.Equal(50, Search(exclude: true, idTitle: 2).Count);
			Assert.All(Search(useDate: true, from: 20240601, to: 20240630), row => Assert.InRange(row.date, 20240601, 20240630));
			Assert.Equal(new[] { "電気代", "電気代" }, Search(subject: "電気").Select(row => row.memo));
			Assert.Equal(2, Search(detail: "田中").Count);
			Assert.Equal(new decimal[] { 55000, 55000, 55000 }, Search(useMoney: true, min: 50000, max: 60000).Select(row => row.debtor + row.creditor));
		}

		[Fact]
		public void SearchReturnsRowsInDateOrderKeepingFileOrderWithinADate() {
			List<TransactionData> cash = Search(allTabs: false, idTab: 0);
			// Dates are integers in year-month-day digit order, so integer order is date order.
			for (int i = 1; i < cash.Count; i++) Assert.True(cash[i - 1].date <= cash[i].date);
			// 4/20 の預け入れはファイルの後ろにあるが日付の順に入り、同じ日付（4/3）はファイル上の順のまま
			Assert.Equal(new[] { "店頭売上", "コピー用紙", "電車代 打合せ", "茶菓子 来客用", "銀行へ預け入れ" },
				cash.Where(row => row.date < 20240501).Select(row => row.memo));
			// サンプルは帳簿の順に書いてあるので、同じ日付の行は帳簿の順に並ぶ（List.Sort は安定でないので崩れる）
			List<TransactionData> all = Search();
			foreach (int date in new[] { 20240403, 20240420, 20240531, 20240610, 20240630, 20240731, 20240910, 20241010 }) {
				// Within each shared date, tab ids must already be ascending, which is the order
				// the rows have in the file.
				Assert.Equal(all.Where(row => row.date == date).Select(row => row.idTab).OrderBy(id => id), all.Where(row => row.date == date).Select(row => row.idTab));
			}
		}

		[Fact]
		public void TaxIsExtractedFromTheInclusiveAmountWithEachRounding() {
			using (PrintForm form = FormDriver.OpenSample()) {
				// Rounding modes 0, 1 and 2 give down, up and nearest, as the expected values
				// show.
				decimal[] Tax(decimal money) {
					return Enumerable.Range(0, 3).Select(rounding => (decimal)FormDriver.Call(form, "calculationTax", money,
						new TaxingDistrictData { rate = 10, roundingOff = rounding })).ToArray();
				}
				// 1,235 → 112.27、1,249 → 113.54（切捨て, 切上げ, 四捨五入）
				Assert.Equal(new decimal[] { 112, 113, 112 }, Tax(1235));
				Assert.Equal(new decimal[] { 113, 114, 114 }, Tax(1249));
				// A zero rate gives zero tax.
				Assert.Equal(0m, (decimal)FormDriver.Call(form, "calculationTax", 1000m, new TaxingDistrictData { rate = 0, roundingOff = 0 }));
			}
		}

		[Fact]
		public void MonthIndexCountsFromTheFiscalStartAcrossTheYearEnd() {
			using (PrintForm form = FormDriver.OpenSample()) {
				// With the fiscal year starting in the fourth month, the twelfth month of the year
				// gets index 8, the first month 9 and the third month 11.
				Assert.Equal(new[] { 0, 8, 9, 11 }, new[] { 20240415, 20241215, 20250115, 20250331 }.Select(date => (int)FormDriver.Call(form, "getMonthIndex", date)));
			}
		}
	}
}
