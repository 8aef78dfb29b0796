/*
 * Keeps the list of transaction tabs with their balance and payment settings, assigns each tab an
 * id, and writes the tabs to a binary stream in a fixed field order. The main list is edited
 * through add, change, delete and changeOrder, and each of these sets a changed flag that only
 * write clears. A second merge list with its own id counter is filled by mergeread, emptied by
 * mergeclear and read by position through mergegetByOrder. Lookups by id go through listCheck,
 * which returns a list position. Each public method returns an Err.ErrCode cast to int and first
 * sets errMsg and logMsg to empty strings.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace ElnoZo {
	/// <summary>
	/// このソフトで扱う金銭取引の種類の定義
	/// </summary>
	/// <remarks>
	/// なお、勘定科目の並び順は、ファイルには保存されていませんので
	/// 保存・印刷・変更など全ての行程で、並び替え処理が発生します
	/// </remarks>
	public struct TabData {
		/// <summary>
		/// TabData is a struct, so indexing listData or returning an entry through out gives a
		/// copy. Editing that copy changes nothing in the list until it is stored back.
		/// </summary>
		public uint id;				// 現金取引管理上のIＤ
		public int kind;			// タブ区分(0:現金取引)
		public string name;			// タブ名称
		public decimal initialBalance;
		public string memo;			// タブのメモ
		public int cutoffDate;			// 締日
		public int payMonth;			// 支払月
		public int payDate;			// 支払日

		/// <summary>
		/// 現金取引区分データ書き込み
		/// </summary>
		public int write(out string errMsg, out string logMsg, BinaryWriter writeFile) {
			errMsg = "";
			logMsg = "";
			writeFile.Write(this.id);
			writeFile.Write(this.kind);
			writeFile.Write(CompLib.StrConv.encryptionXor(this.name));
			writeFile.Write(this.initialBalance);
			writeFile.Write(CompLib.StrConv.encryptionXor(this.memo));
			writeFile.Write(this.cutoffDate);
			writeFile.Write(this.payMonth);
			writeFile.Write(this.payDate);
			return (int)Err.ErrCode.None;
		}

		/// <summary>
		/// 現金取引区分データ読み込み
		/// </summary>
		public int read(out string errMsg, out string logMsg, BinaryReader readFile, uint version) {
			errMsg = "";
			logMsg = "";
			this.id = readFile.ReadUInt32();
			this.kind = readFile.ReadInt32();
			this.name = CompLib.StrConv.encryptionXor(readFile.ReadString());
			this.initialBalance = readFile.ReadDecimal();
			this.memo = CompLib.StrConv.encryptionXor(readFile.ReadString());
			this.cutoffDate = readFile.ReadInt32();
			this.payMonth = readFile.ReadInt32();
			this.payDate = readFile.ReadInt32();
			return (int)Err.ErrCode.None;
		}
	}


	/// <summary>
	/// このソフトで扱う金銭取引の種類一覧を管理するクラス
	/// </summary>
	public class TabMgr {
		private List<TabData> listData = new List<TabData>();
		private List<TabData> mergelistData = new List<TabData>();
		// ファイル上のIＤ数。追加のたびに+1され、削除が発生しても減ることはない
		private uint idCount;
		/// <summary>
		/// The merge counter is separate from idCount; mergeread loads it and mergeclear zeroes it.
		/// </summary>
		private uint mergeidCount;
		// 取引区分数
		public uint count {
			get { return ((uint)this.listData.Count); }
		}
		public uint mergecount {
			get { return ((uint)this.mergelistData.Count); }
		}

		// データが変更されたかどうか
		private bool Change = false;
		/// <summary>
		/// add, delete, change and changeOrder set this flag, and only write clears it. read and
		/// mergeread leave it unchanged.
		/// </summary>
		public bool isChanged {
			get { return this.Change; }
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public TabMgr() {
			this.idCount = 0;
			this.mergeidCount = 0;
		}

		/// <summary>
		/// 取込用バッファ初期化（全データ削除）
		/// </summary>
		/// <param name="errMsg">エラーメッセージ返却</param>
		/// <param name="logMsg">ログメッセージ返却</param>
		/// <returns>0 = 正常</returns>
		public int mergeclear(out string errMsg, out string logMsg) {
			errMsg = "";
			logMsg = "";
			this.mergeidCount = 0;
			this.mergelistData.Clear();
			return ((int)Err.ErrCode.None);
		}

		/// <summary>
		/// 現金取引区分のデータを追加
		/// </summary>
		/// <param name="errMsg">エラーメッセージ返却</param>
		/// <param name="logMsg">ログメッセージ返却</param>
		/// <returns>0 = 正常</returns>
		public int add(out string errMsg, out string logMsg, int kind, string name, decimal initialBalance, string memo, int cutoffDate, int payMonth, int payDate) {
			errMsg = "";
			logMsg = "";
			TabData data = new TabData();
			data.kind = kind;
			data.name = name;
			data.initialBalance = initialBalance;
			data.memo = memo;
			data.cutoffDate = cutoffDate;
			data.payMonth = payMonth;
			data.payDate = payDate;
			data.id = this.idCount;
			this.idCount++;
			this.listData.Add(data);
			this.Change = true;
			return ((int)Err.ErrCode.None);
		}

		/// <summary>
		/// 現金取引区分のデータを削除
		/// </summary>
		/// <param name="errMsg">エラーメッセージ返却</param>
		/// <param name="logMsg">ログメッセージ返却</param>
		/// <returns>0 = 正常</returns>
		public int delete(out string errMsg, out string logMsg, uint id) {
			errMsg = "";
			logMsg = "";
			int pos;
			int rt = this.listCheck(id, out pos);
			if (rt == ((int)Err.ErrCode.Data)) return ((int)Err.ErrCode.Data);
			this.listData.RemoveAt(pos);
			this.Change = true;
			return ((int)Err.ErrCode.None);
		}

		/// <summary>
		/// 現金取引区分のデータを変更
		/// </summary>
		/// <param name="errMsg">エラーメッセージ返却</param>
		/// <param name="logMsg">ログメッセージ返却</param>
		/// <returns>0 = 正常</returns>
		public int change(out string errMsg, out string logMsg, uint id, string name, decimal initialBalance, string memo, int cutoffDate, int payMonth, int payDate) {
			errMsg = "";
			logMsg = "";
			TabData data = new TabData();
			int pos;
			int rt = this.listCheck(id, out pos);
			if (rt == ((int)Err.ErrCode.Data)) return ((int)Err.ErrCode.Data);
			data = this.listData[pos];
			data.name = name;
			data.initialBalance = initialBalance;
			data.memo = memo;
			data.cutoffDate = cutoffDate;
			data.payMonth = payMonth;
			data.payDate = payDate;
			// Storing the edited copy back at pos is the step that updates the list, because data
			// is a copy of the struct.
			this.listData[pos] = data;
			this.Change = true;
			return ((int)Err.ErrCode.None);
		}

		/// <summary>
		/// 指定の区分コードの取引データを取り出す
		/// </summary>
		/// <param name="errMsg">エラーメッセージ返却</param>
		/// <param name="logMsg">ログメッセージ返却</param>
		/// <returns>0 = 正常</returns>
		public int getById(out string errMsg, out string logMsg, out TabData data, uint id) {
			errMsg = "";
			logMsg = "";
			data = new TabData();
			int pos;
			int rt = this.listCheck(id, out pos);
			if (rt == ((int)Err.ErrCode.Data)) return ((int)Err.ErrCode.Data);
			data = this.listData[pos];
			return ((int)Err.ErrCode.None);
		}

		/// <summary>
		/// 循環データを取り出す
		/// </summary>
		/// <param name="errMsg">エラーメッセージ返却</param>
		/// <param name="logMsg">ログメッセージ返却</param>
		/// <returns>0 = 正常</returns>
		public int getByOrder(out string errMsg, out string logMsg, out TabData data, uint pos) {
			errMsg = "";
			logMsg = "";
			data = new TabData();
			if (pos >= this.count) return ((int)Err.ErrCode.Data);
			data = this.listData[(int)pos];
			return ((int)Err.ErrCode.None);
		}

		/// <summary>
		/// 取込用循環データ
		/// </summary>
		/// <param name="errMsg">エラーメッセージ返却</param>
		/// <param name="logMsg">ログメッセージ返却</param>
		/// <returns>0 = 正常</returns>
		public int mergegetByOrder(out string errMsg, out string logMsg, out TabData data, uint pos) {
			errMsg = "";
			logMsg = "";
			data = new TabData();
			if (pos >= this.mergecount) return ((int)Err.ErrCode.Data);
			data = this.mergelistData[(int)pos];
			return ((int)Err.ErrCode.None);
		}

		/// <summary>
		/// データの順番を入れ替える
		/// </summary>
		/// <param name="errMsg">エラーメッセージ返却</param>
		/// <param name="logMsg">ログメッセージ返却</param>
		/// <returns>0 = 正常</returns>
		public int changeOrder(out string errMsg, out string logMsg, uint id_1, uint id_2) {
			errMsg = "";
			logMsg = "";
			int pos_1, pos_2, wk;
			TabData data = new TabData();
			wk = this.listCheck(id_1, out pos_1);
			if (wk == ((int)Err.ErrCode.Data)) return ((int)Err.ErrCode.Data);
			wk = this.listCheck(id_2, out pos_2);
			if (wk == ((int)Err.ErrCode.Data)) return ((int)Err.ErrCode.Data);

			data = this.listData[pos_2];
			this.listData[pos_2] = this.listData[pos_1];
			this.listData[pos_1] = data;
			this.Change = true;
			return ((int)Err.ErrCode.None);
		}

		/// <summary>
		/// 現金データを取り出す
		/// </summary>
		/// <param name="errMsg">エラーメッセージ返却</param>
		/// <param name="logMsg">ログメッセージ返却</param>
		/// <returns>0 = 正常</returns>
		public int getCashData(out string errMsg, out string logMsg, out TabData data) {
			errMsg = "";
			logMsg = "";
			data = new TabData();
			for (int i = 0; i < this.count; i++) {
				if (this.listData[i].kind == 0) {
					data = this.listData[i];
					return ((int)Err.ErrCode.None);
				}
			}
			return ((int)Err.ErrCode.Data);	// 現金タブが存在しないのはおかしなことなので、、
		}

		/// <summary>
		/// ファイルにデータを書き込む
		/// </summary>
		public int write(out string errMsg, out string logMsg, BinaryWriter writeFile) {
			errMsg = "";
			logMsg = "";
			writeFile.Write(this.idCount);
			writeFile.Write(this.count);
			foreach (TabData data in this.listData) {
				data.write(out errMsg, out logMsg, writeFile);
			}
			this.Change = false;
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
			for (int i = 0; i < count; i++) {
				TabData data = new TabData();
				data.read(out errMsg, out logMsg, readFile, version);
				this.listData.Add(data);
			}

			return ((int)Err.ErrCode.None);
		}

		/// <summary>
		/// Reads the same layout as read but fills mergelistData and mergeidCount, leaving the main
		/// list untouched. Entries append to whatever the merge buffer already holds until
		/// mergeclear empties it.
		/// </summary>
		public int mergeread(out string errMsg, out string logMsg, BinaryReader readFile, uint version) {
			errMsg = "";
			logMsg = "";
			this.mergeidCount = readFile.ReadUInt32();
			uint count = readFile.ReadUInt32();
			for (int i = 0; i < count; i++) {
				TabData data = new TabData();
				data.read(out errMsg, out logMsg, readFile, version);
				this.mergelistData.Add(data);
			}

			return ((int)Err.ErrCode.None);
		}

		#region 非　公　開　メ　ソ　ッ　ド

		/// <summary>
		/// データテーブル（ List ）に対象のidがいるかどうかを調べる
		/// </summary>
		/// <param name="id">現金取引管理ｏｎｌｙデータベースファイルでの現金取引の種類を区別する番号</param>
		/// <param name="ret_id">リストで返却</param>
		/// <returns>0 = （正常）データ有り / 3 = データ無し</returns>
		private int listCheck(uint id, out int ret_id) {
			for (int i = 0; i < this.count; i++) {
				if (this.listData[i].id == id) {
					ret_id = i;
					return ((int)Err.ErrCode.None);
				}
			}
			ret_id = -1;
			return ((int)Err.ErrCode.Data);
		}

		#endregion
	}
}
