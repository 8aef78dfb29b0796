/*
 * Starts the application. It loads options from the default path, then gets a dataset either from
 * a new-file dialog or from the file named by the first argument, and opens PrintForm. With a
 * second argument, searchMemo collects matching transactions and PrintForm opens on those rows and
 * the word. createDataset supplies the company data, the cash ledger, the account titles and the
 * taxing districts for a new file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ElnoZo {
	/// <summary>
	/// 起動処理
	///   引数なし       : 基本情報ダイアログで新規ファイルを作成して印刷画面を開く
	///   FILE           : 帳簿ファイルを読み込んで印刷画面を開く
	///   FILE WORD      : 摘要に WORD を含む取引を検索結果印刷の画面で開く
	/// </summary>
	public static class Program {
		[STAThread]
		public static void Main(string[] args) {
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			string errMsg, logMsg;
			OptionDataMgr optionData = new OptionDataMgr(OptionDataMgr.defaultPath);
			optionData.read(out errMsg, out logMsg);

			ElnoZoDatasetMgr dataset;
			if (args.Length == 0) {
				BasicInfoForm basicInfo = new BasicInfoForm();
				basicInfo.ShowDialog();
				// Closing the dialog without confirming ends the program before any dataset is
				// built or written.
				if (!basicInfo.dialogIsOk) return;
				dataset = createDataset(basicInfo.company, basicInfo.year, basicInfo.month, basicInfo.initialBalance, basicInfo.password);
				// The new file is saved to the path chosen in the dialog before the form opens.
				dataset.write(out errMsg, out logMsg, basicInfo.filePath);
			} else {
				dataset = new ElnoZoDatasetMgr();
				// Any result other than Err.ErrCode.None shows the error message and exits without
				// opening the form.
				if (dataset.read(out errMsg, out logMsg, args[0]) != (int)Err.ErrCode.None) {
					MessageBox.Show(errMsg, "確認");
					return;
				}
			}

			// Only the first two arguments are used, and the second is both the search word and a
			// form argument.
			if (args.Length >= 2) {
				Application.Run(new PrintForm(dataset, searchMemo(dataset, args[1]), args[1], optionData));
			} else {
				Application.Run(new PrintForm(dataset, optionData));
			}
		}

		/// <summary>
		/// 新規ファイルのデータ（基本情報、初期残高を持つ現金出納帳、既定の勘定科目と課税区分）を作る
		/// </summary>
		public static ElnoZoDatasetMgr createDataset(string company, int year, int month, decimal initialBalance, string password) {
			string errMsg, logMsg;
			ElnoZoDatasetMgr dataset = new ElnoZoDatasetMgr();
			CompanyData companyData = new CompanyData();
			companyData.name = company;
			companyData.year = year;
			companyData.month = month;
			companyData.password = password;
			companyData.nameFreeItem = "";
			dataset.companyData.set(out errMsg, out logMsg, companyData);

			// The single cash ledger starts with the balance entered in the dialog.
			dataset.tab.add(out errMsg, out logMsg, (int)CompLib.IniFile.TABKIND.CASH, "現金", initialBalance, "", 0, 0, 0);

			foreach (string name in new string[] { "売上高", "仕入高", "消耗品費", "旅費交通費", "通信費", "水道光熱費", "雑費" }) {
				dataset.accountTitle.add(out errMsg, out logMsg, name, false);
			}
			// Only 資金移動 is added with the flag set to true, while the seven titles before it get
			// false.
			dataset.accountTitle.add(out errMsg, out logMsg, "資金移動", true);

			// Three districts are added with the values 10, 8 and 0, and all of them round by
			// truncation.
			dataset.taxingDistrict.add(out errMsg, out logMsg, "課税", 10, (int)CompLib.IniFile.ROUNDING_METHOD.TRUNCATION);
			dataset.taxingDistrict.add(out errMsg, out logMsg, "軽減", 8, (int)CompLib.IniFile.ROUNDING_METHOD.TRUNCATION);
			dataset.taxingDistrict.add(out errMsg, out logMsg, "非課税", 0, (int)CompLib.IniFile.ROUNDING_METHOD.TRUNCATION);
			return dataset;
		}

		/// <summary>
		/// 全帳簿・全科目から摘要に word を含む取引を探す
		/// </summary>
		public static List<TransactionData> searchMemo(ElnoZoDatasetMgr dataset, string word) {
			string errMsg, logMsg;
			List<TransactionData> rows;
			// Apart from word, the call passes fixed flags, zeros and an empty string, and the
			// rows it fills are returned unchanged.
			dataset.getSearchData(out errMsg, out logMsg, out rows,
				true, 0, true, 0, false, word, true, "", false, 0, 0, false, 0, 0);
			return rows;
		}
	}
}
