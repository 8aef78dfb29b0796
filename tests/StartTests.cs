/*
 * Covers creating a new ledger file and opening existing ones. A dataset made by
 * Program.createDataset is written, read back and checked field by field, and the print screen is
 * opened on it. The sample's opening summary is checked, and a foreign or missing file must be
 * refused with the Data code.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ElnoZo.Tests {
	/// <summary>
	/// 起動処理：新規ファイルの作成（ジョブ1）と既存ファイルを開く（ジョブ2）
	/// </summary>
	public class StartTests {
		[Fact]
		public void NewLedgerFileIsWrittenReadBackAndOpensThePrintScreen() {
			string errMsg, logMsg;
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".gsv5");
			// The arguments come back as the company name, year, month, opening cash balance and
			// password.
			Program.createDataset("テスト商店", 2024, 4, 12345m, "pw").write(out errMsg, out logMsg, path);

			ElnoZoDatasetMgr dataset = FormDriver.ReadLedger(path);
			CompanyData company;
			dataset.companyData.get(out errMsg, out logMsg, out company);
			Assert.Equal(new object[] { "テスト商店", 2024, 4, "pw" }, new object[] { company.name, company.year, company.month, company.password });
			TabData cash;
			Assert.Equal((int)Err.ErrCode.None, dataset.tab.getCashData(out errMsg, out logMsg, out cash));
			Assert.Equal(12345m, cash.initialBalance);
			Assert.True(dataset.accountTitle.count > 0);
			TaxingDistrictData tax;
			Assert.Equal((int)Err.ErrCode.None, dataset.taxingDistrict.getById(out errMsg, out logMsg, out tax, 0));
			// 暗号化した文字列で保存するので、会社名はファイルにそのままでは出ない
			Assert.DoesNotContain("テスト商店", System.Text.Encoding.UTF8.GetString(File.ReadAllBytes(path)));

			using (PrintForm form = new PrintForm(dataset, FormDriver.Options())) {
				// A new file has no transactions, so the print screen opens with the no-data
				// message, and its start month follows the company's month 4.
				Assert.Equal("指定した条件の範囲にデータが存在しません", FormDriver.Get<Label>(form, "label_PrintPaper").Text);
				Assert.Equal("4月", FormDriver.Get<ComboBox>(form, "cmBox_StartMonth").Text);
			}
		}

		[Fact]
		public void OpeningTheSampleShowsItsCashLedgerSummary() {
			using (PrintForm form = FormDriver.OpenSample()) {
				Assert.Equal("現金", FormDriver.Get<ComboBox>(form, "cmBox_TabName").Text);
				Assert.Equal("[ 印刷用紙 ] Ａ４普通紙", FormDriver.Get<Label>(form, "label_PrintPaper").Text);
				Assert.Equal("[ 総ページ数 ] 1ページ", FormDriver.Get<Label>(form, "label_TotalPage").Text);
			}
		}

		[Fact]
		public void AFileOfAnotherKindIsRefused() {
			string errMsg, logMsg;
			string path = Path.GetTempFileName();
			File.WriteAllText(path, "not a ledger");
			// Unreadable content returns the Data code together with a non-empty message.
			Assert.Equal((int)Err.ErrCode.Data, new ElnoZoDatasetMgr().read(out errMsg, out logMsg, path));
			Assert.NotEqual("", errMsg);
			// A path that does not exist returns the same Data code.
			Assert.Equal((int)Err.ErrCode.Data, new ElnoZoDatasetMgr().read(out errMsg, out logMsg, path + ".missing"));
		}
	}
}
