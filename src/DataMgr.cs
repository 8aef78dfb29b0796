/*
 * Keeps in-memory lists of account titles and tax categories, plus one company record, and moves
 * them to and from a binary stream. Each list manager hands out ids from a counter it saves with
 * the list, finds entries by id with a linear scan, and writes its counter, its entry count and
 * then each entry in list order. read consumes exactly that layout, so both sides must change
 * together. Every method reports through an ElnoZo.Err code and two out message strings.
 */
using System;
using System.IO;
using System.Collections.Generic;
using ElnoZo;

namespace Data {
	/// <summary>
	/// 勘定科目の一覧を管理するクラス
	/// </summary>
	public class AccountTitleMgr {
		/// <summary>
		/// Entries stay in the order they were added or read; getByOrder indexes this list
		/// directly.
		/// </summary>
		private List<AccountTitleData> listData = new List<AccountTitleData>();
		// ファイル上のIＤ数。追加のたびに+1され、削除が発生しても減ることはない
		private uint idCount = 0;
		// 科目数
		public uint count {
			get { return ((uint)this.listData.Count); }
		}

		/// <summary>
		/// 勘定科目を追加
		/// </summary>
		/// <returns>0 = 正常</returns>
		public int add(out string errMsg, out string logMsg, string name, bool intendTab) {
			errMsg = "";
			logMsg = "";
			// The name is not checked, so duplicate names get distinct ids. With idCount at 4, the
			// new entry gets id 4 and the counter becomes 5.
			AccountTitleData data = new AccountTitleData();
			data.id = this.idCount;
			data.name = name;
			data.intendTab = intendTab;
			this.idCount++;
			this.listData.Add(data);
			return ((int)Err.ErrCode.None);
		}

		/// <summary>
		/// 指定のIＤの勘定科目を取り出す
		/// </summary>
		/// <returns>0 = 正常 / 3 = データ無し</returns>
		public int getById(out string errMsg, out string logMsg, out AccountTitleData data, uint id) {
			errMsg = "";
			logMsg = "";
			data = new AccountTitleData();
			// Returns the stored instance itself, so changes the caller makes to it change the
			// list. On a miss, data is a fresh empty object rather than null and the code is Data
			// (3).
			foreach (AccountTitleData wk in this.listData) {
				if (wk.id == id) {
					data = wk;
					return ((int)Err.ErrCode.None);
				}
			}
			return ((int)Err.ErrCode.Data);
		}

		/// <summary>
		/// 並び順で勘定科目を取り出す
		/// </summary>
		/// <param name="sortKind">並び順（0:登録順）</param>
		/// <returns>0 = 正常 / 3 = データ無し</returns>
		public int getByOrder(out string errMsg, out string logMsg, out AccountTitleData data, int sortKind, uint pos) {
			errMsg = "";
			logMsg = "";
			data = new AccountTitleData();
			// pos is zero-based: with three titles, pos 2 is the last one and pos 3 returns Data.
			if (pos >= this.count) return ((int)Err.ErrCode.Data);
			data = this.listData[(int)pos];
			return ((int)Err.ErrCode.None);
		}

		/// <summary>
		/// ファイルにデータを書き込む
		/// </summary>
		public int write(out string errMsg, out string logMsg, BinaryWriter writeFile) {
			errMsg = "";
			logMsg = "";
			// The counter is saved along with the entries so that ids handed out after a reload
			// continue from the stored value instead of restarting at 0.
			writeFile.Write(this.idCount);
			writeFile.Write(this.count);
			foreach (AccountTitleData data in this.listData) {
				// Each entry overwrites errMsg and logMsg, so only the last entry's messages come
				// back.
				data.write(out errMsg, out logMsg, writeFile);
			}
			return ((int)Err.ErrCode.None);
		}

		/// <summary>
		/// ファイルからデータを読み込む
		/// </summary>
		public int read(out string errMsg, out string logMsg, BinaryReader readFile, uint version) {
			errMsg = "";
			logMsg = "";
			this.idCount = readFile.ReadUInt32();
			uint count = readFile.ReadUInt32();
			// Loaded entries are appended to whatever the list already holds, while idCount is
			// replaced by the stored value.
			for (int i = 0; i < count; i++) {
				AccountTitleData data = new AccountTitleData();
				data.read(out errMsg, out logMsg, readFile, version);
				this.listData.Add(data);
			}
			return ((int)Err.ErrCode.None);
		}
	}

	/// <summary>
	/// 課税区分の一覧を管理するクラス
	/// </summary>
	public class TaxingDistrictMgr {
		private List<TaxingDistrictData> listData = new List<TaxingDistrictData>();
		private uint idCount = 0;

		/// <summary>
		/// 課税区分を追加
		/// </summary>
		/// <returns>0 = 正常</returns>
		public int add(out string errMsg, out string logMsg, string name, int rate, int roundingOff) {
			errMsg = "";
			logMsg = "";
			// rate and roundingOff are stored as given, with no range check.
			TaxingDistrictData data = new TaxingDistrictData();
			data.id = this.idCount;
			data.name = name;
			data.rate = rate;
			data.roundingOff = roundingOff;
			this.idCount++;
			this.listData.Add(data);
			return ((int)Err.ErrCode.None);
		}

		/// <summary>
		/// 指定のIＤの課税区分を取り出す
		/// </summary>
		/// <returns>0 = 正常 / 3 = データ無し</returns>
		public int getById(out string errMsg, out string logMsg, out TaxingDistrictData data, uint id) {
			errMsg = "";
			logMsg = "";
			data = new TaxingDistrictData();
			foreach (TaxingDistrictData wk in this.listData) {
				if (wk.id == id) {
					data = wk;
					return ((int)Err.ErrCode.None);
				}
			}
			return ((int)Err.ErrCode.Data);
		}

		public int write(out string errMsg, out string logMsg, BinaryWriter writeFile) {
			errMsg = "";
			logMsg = "";
			writeFile.Write(this.idCount);
			// Uses the same layout as AccountTitleMgr.write: counter, entry count, then each
			// entry.
			writeFile.Write((uint)this.listData.Count);
			foreach (TaxingDistrictData data in this.listData) {
				data.write(out errMsg, out logMsg, writeFile);
			}
			return ((int)Err.ErrCode.None);
		}

		public int read(out string errMsg, out string logMsg, BinaryReader readFile, uint version) {
			errMsg = "";
			logMsg = "";
			this.idCount = readFile.ReadUInt32();
			uint count = readFile.ReadUInt32();
			// As with account titles, loaded entries are appended to any already present.
			for (int i = 0; i < count; i++) {
				TaxingDistrictData data = new TaxingDistrictData();
				data.read(out errMsg, out logMsg, readFile, version);
				this.listData.Add(data);
			}
			return ((int)Err.ErrCode.None);
		}
	}

	/// <summary>
	/// 会社の基本情報を管理するクラス
	/// </summary>
	public class CompanyDataMgr {
		/// <summary>
		/// CompanyData is a struct, so get hands out a copy. A caller's edits take effect only
		/// after the copy is passed back to set.
		/// </summary>
		private CompanyData data = new CompanyData();

		/// <summary>
		/// 基本情報を取り出す
		/// </summary>
		public int get(out string errMsg, out string logMsg, out CompanyData data) {
			errMsg = "";
			logMsg = "";
			data = this.data;
			return ((int)Err.ErrCode.None);
		}

		/// <summary>
		/// 基本情報を設定する
		/// </summary>
		public int set(out string errMsg, out string logMsg, CompanyData data) {
			errMsg = "";
			logMsg = "";
			this.data = data;
			return ((int)Err.ErrCode.None);
		}

		public int write(out string errMsg, out string logMsg, BinaryWriter writeFile) {
			return this.data.write(out errMsg, out logMsg, writeFile);
		}

		public int read(out string errMsg, out string logMsg, BinaryReader readFile, uint version) {
			// read runs on the field itself rather than on a copy, so the loaded values replace
			// the held record.
			return this.data.read(out errMsg, out logMsg, readFile, version);
		}
	}
}
