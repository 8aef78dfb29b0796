/*
 * Keeps boolean display and print options in memory and stores them as name=value lines in a text
 * file. The constructor only records the path. read loads whatever valid lines exist, each
 * property looks up its name and falls back to its own default, and setPrintSettings updates the
 * six print flags and rewrites the whole file.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace ElnoZo {
	/// <summary>
	/// 設定ファイル（ini形式の「名前=値」）のオプションを管理するクラス
	/// </summary>
	public class OptionDataMgr {
		// 既定の設定ファイル（ユーザーのアプリケーションデータフォルダ）
		public static readonly string defaultPath = Path.Combine(
			Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ElnoZo", "option.ini");

		private string filePath;
		/// <summary>
		/// Holds only names that were read from the file or set; an absent name falls back to its
		/// getter's default.
		/// </summary>
		private Dictionary<string, bool> options = new Dictionary<string, bool>();

		/// <summary>
		/// printPageNum through printMonth default to true when absent; the other properties
		/// default to false.
		/// </summary>
		public bool printPageNum { get { return this.getOption("printPageNum", true); } }						// ページ番号を印刷
		public bool printCompany { get { return this.getOption("printCompany", true); } }						// 会社名を印刷
		public bool printAccountingPeriod { get { return this.getOption("printAccountingPeriod", true); } }	// 会計期間を印刷
		public bool printMonth { get { return this.getOption("printMonth", true); } }							// 印刷月を印刷
		public bool printTabName { get { return this.getOption("printTabName", false); } }					// 帳簿名・科目名を印刷しない
		public bool printNumPrintPage { get { return this.getOption("printNumPrintPage", false); } }			// 印刷開始ページ番号を指定
		public bool printTaxingDistrict { get { return this.getOption("printTaxingDistrict", false); } }		// true で課税区分を印刷しない
		public bool dspCalendarChange { get { return this.getOption("dspCalendarChange", false); } }			// 和暦で表示
		public bool dspBalanceAllLine { get { return this.getOption("dspBalanceAllLine", false); } }			// 全行に残高を表示

		public OptionDataMgr(string filePath) {
			this.filePath = filePath;
		}

		/// <summary>
		/// 設定ファイルを読み込む（ファイルが無ければ既定値のまま）
		/// </summary>
		/// <returns>0 = 正常 / 3 = ファイル無し</returns>
		public int read(out string errMsg, out string logMsg) {
			errMsg = "";
			logMsg = "";
			// With no file, every property keeps its default and Data (3) is returned.
			if (!File.Exists(this.filePath)) return ((int)Err.ErrCode.Data);
			foreach (string line in File.ReadAllLines(this.filePath)) {
				// A line must split into exactly two parts, so "a=b=c" or a line without '=' is
				// ignored, as is any value bool.TryParse rejects. " printMonth = TRUE " sets
				// printMonth to true. Names are case-sensitive, and a later line overwrites an
				// earlier one.
				string[] item = line.Split('=');
				bool value;
				if (item.Length == 2 && bool.TryParse(item[1].Trim(), out value)) {
					this.options[item[0].Trim()] = value;
				}
			}
			return ((int)Err.ErrCode.None);
		}

		/// <summary>
		/// 印刷オプションを設定して設定ファイルに書き込む
		/// </summary>
		/// <returns>0 = 正常</returns>
		public int setPrintSettings(out string errMsg, out string logMsg, bool printPageNum, bool printCompany,
			bool printAccountingPeriod, bool printMonth, bool printTabName, bool printNumPrintPage) {
			this.options["printPageNum"] = printPageNum;
			this.options["printCompany"] = printCompany;
			this.options["printAccountingPeriod"] = printAccountingPeriod;
			this.options["printMonth"] = printMonth;
			this.options["printTabName"] = printTabName;
			this.options["printNumPrintPage"] = printNumPrintPage;
			return this.write(out errMsg, out logMsg);
		}

		/// <summary>
		/// 設定ファイルに全項目を書き込む（利用者が編集する表示の項目も残す）
		/// </summary>
		private int write(out string errMsg, out string logMsg) {
			errMsg = "";
			logMsg = "";
			List<string> lines = new List<string>();
			foreach (string name in new string[] { "printPageNum", "printCompany", "printAccountingPeriod", "printMonth",
				"printTabName", "printNumPrintPage", "printTaxingDistrict", "dspCalendarChange", "dspBalanceAllLine" }) {
				// Every known name is written, so unknown names in the existing file are dropped.
				// Values appear as True or False, which read accepts. The false fallback only
				// matters for the three display names, whose getters also default to false,
				// because the only caller sets all six print names first.
				lines.Add(name + "=" + this.getOption(name, false).ToString());
			}
			// Creates the file's folder when it is missing, and does nothing when it already
			// exists.
			Directory.CreateDirectory(Path.GetDirectoryName(this.filePath));
			File.WriteAllLines(this.filePath, lines.ToArray());
			return ((int)Err.ErrCode.None);
		}

		/// <summary>
		/// Returns the stored value when the name is present, otherwise the given default.
		/// </summary>
		private bool getOption(string name, bool defaultValue) {
			bool value;
			return this.options.TryGetValue(name, out value) ? value : defaultValue;
		}
	}
}
