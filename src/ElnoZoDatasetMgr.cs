/*
 * Holds everything a ledger file contains and saves or loads it as one binary file. The file
 * starts with FILE_VERSION, then the company record, the tab section, account titles and tax
 * categories, and ends with a transaction count followed by each transaction. read follows the
 * same sequence, so no section can be reordered on one side only. Transactions are kept in file
 * order, and getSearchData filters them and sorts the hits by date.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using Data;

namespace ElnoZo {
	/// <summary>
	/// 現金取引管理ファイル（*.gsv5）の全データを管理するクラス
	/// </summary>
	public class ElnoZoDatasetMgr {
		// ファイルの版
		public const uint FILE_VERSION = 5;

		public CompanyDataMgr companyData = new CompanyDataMgr();		// 会社の基本情報
		public TabMgr tab = new TabMgr();								// 帳簿
		public AccountTitleMgr accountTitle = new AccountTitleMgr();	// 勘定科目
		public TaxingDistrictMgr taxingDistrict = new TaxingDistrictMgr();	// 課税区分
		/// <summary>
		/// Insertion order matters: getSearchData relies on it to order transactions that share a
		/// date.
		/// </summary>
		private List<TransactionData> listData = new List<TransactionData>();	// 取引（ファイル上の順）

		/// <summary>
		/// 取引を追加
		/// </summary>
		/// <returns>0 = 正常</returns>
		public int addTransaction(out string errMsg, out string logMsg, TransactionData data) {
			errMsg = "";
			logMsg = "";
			this.listData.Add(data);
			return ((int)Err.ErrCode.None);
		}

		/// <summary>
		/// 条件に合う取引を日付の昇順（同じ日付はファイル上の順）で取り出す
		/// </summary>
		/// <returns>0 = 正常</returns>
		public int getSearchData(out string errMsg, out string logMsg, out List<TransactionData> data,
			bool allTabs, uint idTab,
			bool allAccountTitles, uint idAccountTitle, bool excludeAccountTitle,
			string subject, bool useSubject, string detail,
			bool useDate, int from, int to,
			bool useMoney, decimal min, decimal max) {
			errMsg = "";
			logMsg = "";
			List<TransactionData> hit = new List<TransactionData>();
			foreach (TransactionData row in this.listData) {
				// Filters run in sequence, and any failing one skips the row. For account titles,
				// excludeAccountTitle wins over allAccountTitles: exclude drops rows with that id;
				// otherwise a false allAccountTitles keeps only rows with that id;
				// allAccountTitles true with no exclusion keeps every title.
				if (!allTabs && row.idTab != idTab) continue;
				// 科目を指定した場合はその科目のみ、除外の指定はその科目以外
				if ((!allAccountTitles || excludeAccountTitle) && (row.idAccountTitle == idAccountTitle) == excludeAccountTitle) continue;
				// 件名は摘要、詳細はフリー項目から探す
				if (useSubject && (row.memo == null || !row.memo.Contains(subject))) continue;
				// The detail filter has no on/off flag and applies whenever detail is non-empty.
				if (!string.IsNullOrEmpty(detail) && (row.freeMemo == null || !row.freeMemo.Contains(detail))) continue;
				// Both bounds are inclusive and compared as YYYYMMDD integers.
				if (useDate && (row.date < from || row.date > to)) continue;
				// The amount is debtor plus creditor, with inclusive bounds: with debtor 0 and
				// creditor 500, min 100 and max 500 keep the row.
				if (useMoney && (row.debtor + row.creditor < min || row.debtor + row.creditor > max)) continue;
				hit.Add(row);
			}
			// OrderBy は安定ソート（List.Sort は同じ日付の順を保たない）
			data = hit.OrderBy(row => row.date).ToList();
			return ((int)Err.ErrCode.None);
		}

		/// <summary>
		/// ファイルに全データを書き込む
		/// </summary>
		public int write(out string errMsg, out string logMsg, string filePath) {
			// File.Create replaces any existing file. Exceptions are not caught here and reach the
			// caller, while the using block still closes the stream.
			using (BinaryWriter writeFile = new BinaryWriter(File.Create(filePath))) {
				writeFile.Write(FILE_VERSION);
				this.companyData.write(out errMsg, out logMsg, writeFile);
				this.tab.write(out errMsg, out logMsg, writeFile);
				this.accountTitle.write(out errMsg, out logMsg, writeFile);
				this.taxingDistrict.write(out errMsg, out logMsg, writeFile);
				writeFile.Write((uint)this.listData.Count);
				foreach (TransactionData data in this.listData) {
					data.write(out errMsg, out logMsg, writeFile);
				}
			}
			return ((int)Err.ErrCode.None);
		}

		/// <summary>
		/// ファイルから全データを読み込む
		/// </summary>
		/// <returns>0 = 正常 / 3 = 読めないファイル</returns>
		public int read(out string errMsg, out string logMsg, string filePath) {
			errMsg = "";
			logMsg = "";
			try {
				using (BinaryReader readFile = new BinaryReader(File.OpenRead(filePath))) {
					uint version = readFile.ReadUInt32();
					// Any other leading value is rejected before any section is read.
					if (version != FILE_VERSION) {
						errMsg = "帳簿ファイル（*.gsv5）ではありません";
						return ((int)Err.ErrCode.Data);
					}
					this.companyData.read(out errMsg, out logMsg, readFile, version);
					this.tab.read(out errMsg, out logMsg, readFile, version);
					this.accountTitle.read(out errMsg, out logMsg, readFile, version);
					this.taxingDistrict.read(out errMsg, out logMsg, readFile, version);
					// Each section is appended to the lists already held, so reading into an
					// instance that has data adds to it. If a later section fails, earlier
					// sections stay loaded.
					uint count = readFile.ReadUInt32();
					for (int i = 0; i < count; i++) {
						TransactionData data = new TransactionData();
						data.read(out errMsg, out logMsg, readFile, version);
						this.listData.Add(data);
					}
				}
			} catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException) {
				// A truncated file raises EndOfStreamException, which is an IOException, so it
				// also lands here and returns Data (3).
				errMsg = "ファイルを読み込めません\n" + ex.Message;
				logMsg = ex.ToString();
				return ((int)Err.ErrCode.Data);
			}
			return ((int)Err.ErrCode.None);
		}
	}
}
