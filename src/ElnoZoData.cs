/*
 * Defines the records of the ledger file and how each is written to and read from a binary stream:
 * transactions, account titles, tax categories and company details, plus the result codes the
 * managers return. Each write puts its fields in a fixed order, and the matching read takes them
 * back in that same order. String fields pass through CompLib.StrConv.encryptionXor on both sides,
 * so the file holds the converted text and memory holds the plain text. A null string is written
 * as an empty one and reads back as empty.
 */
using System;
using System.IO;

namespace ElnoZo {
	/// <summary>
	/// 処理結果コード
	/// </summary>
	public class Err {
		/// <summary>
		/// Data (3) stands both for "no such entry" and for "file could not be read"; callers only
		/// see the number.
		/// </summary>
		public enum ErrCode {
			None = 0,		// 正常
			Data = 3		// データ無し
		};
	}

	/// <summary>
	/// 取引（帳簿の1行）
	/// </summary>
	public struct TransactionData {
		/// <summary>
		/// Because it is an integer of the form YYYYMMDD, comparing two dates numerically also
		/// orders them in time.
		/// </summary>
		public int date;				// 取引日（YYYYMMDD）
		public decimal debtor;			// 借方金額（入金）
		public decimal creditor;		// 貸方金額（出金）
		public uint idTab;				// 帳簿のIＤ
		public uint idAccountTitle;		// 相手科目のIＤ
		public uint idTaxingDistrict;	// 課税区分のIＤ
		public uint idCompanionTab;		// 相手帳簿のIＤ
		public string memo;				// 摘要
		public string freeMemo;			// フリー項目
		public bool companionTab;		// 相手帳簿あり

		/// <summary>
		/// 取引データ書き込み
		/// </summary>
		public int write(out string errMsg, out string logMsg, BinaryWriter writeFile) {
			errMsg = "";
			logMsg = "";
			// On disk this is an int, two 16-byte decimals, four uint ids, two length-prefixed
			// strings and a bool. read must consume them identically, or every later record in the
			// file is misaligned.
			writeFile.Write(this.date);
			writeFile.Write(this.debtor);
			writeFile.Write(this.creditor);
			writeFile.Write(this.idTab);
			writeFile.Write(this.idAccountTitle);
			writeFile.Write(this.idTaxingDistrict);
			writeFile.Write(this.idCompanionTab);
			writeFile.Write(CompLib.StrConv.encryptionXor(this.memo));
			writeFile.Write(CompLib.StrConv.encryptionXor(this.freeMemo));
			writeFile.Write(this.companionTab);
			return (int)Err.ErrCode.None;
		}

		/// <summary>
		/// 取引データ読み込み
		/// </summary>
		public int read(out string errMsg, out string logMsg, BinaryReader readFile, uint version) {
			errMsg = "";
			logMsg = "";
			// Only this struct copy is filled; the caller adds the filled copy to its list
			// afterwards.
			this.date = readFile.ReadInt32();
			this.debtor = readFile.ReadDecimal();
			this.creditor = readFile.ReadDecimal();
			this.idTab = readFile.ReadUInt32();
			this.idAccountTitle = readFile.ReadUInt32();
			this.idTaxingDistrict = readFile.ReadUInt32();
			this.idCompanionTab = readFile.ReadUInt32();
			this.memo = CompLib.StrConv.encryptionXor(readFile.ReadString());
			this.freeMemo = CompLib.StrConv.encryptionXor(readFile.ReadString());
			this.companionTab = readFile.ReadBoolean();
			return (int)Err.ErrCode.None;
		}
	}

	/// <summary>
	/// 勘定科目
	/// </summary>
	public class AccountTitleData {
		public uint id;				// 科目のIＤ
		public string name;			// 科目名
		public bool intendTab;		// 資金移動科目（年間科目一覧から除く）

		public int write(out string errMsg, out string logMsg, BinaryWriter writeFile) {
			errMsg = "";
			logMsg = "";
			// The id is saved with the entry so that idAccountTitle values in transactions still
			// match after a reload.
			writeFile.Write(this.id);
			writeFile.Write(CompLib.StrConv.encryptionXor(this.name));
			writeFile.Write(this.intendTab);
			return (int)Err.ErrCode.None;
		}

		public int read(out string errMsg, out string logMsg, BinaryReader readFile, uint version) {
			errMsg = "";
			logMsg = "";
			this.id = readFile.ReadUInt32();
			this.name = CompLib.StrConv.encryptionXor(readFile.ReadString());
			this.intendTab = readFile.ReadBoolean();
			return (int)Err.ErrCode.None;
		}
	}

	/// <summary>
	/// 課税区分
	/// </summary>
	public class TaxingDistrictData {
		public uint id;				// 課税区分のIＤ
		public string name;			// 課税区分名
		public int rate;			// 税率（％）
		public int roundingOff;		// 端数処理（0:切捨て 1:切上げ 2:四捨五入）

		public int write(out string errMsg, out string logMsg, BinaryWriter writeFile) {
			errMsg = "";
			logMsg = "";
			writeFile.Write(this.id);
			writeFile.Write(CompLib.StrConv.encryptionXor(this.name));
			// rate is a whole-number percent written as a 4-byte int, followed by roundingOff in
			// the same form.
			writeFile.Write(this.rate);
			writeFile.Write(this.roundingOff);
			return (int)Err.ErrCode.None;
		}

		public int read(out string errMsg, out string logMsg, BinaryReader readFile, uint version) {
			errMsg = "";
			logMsg = "";
			this.id = readFile.ReadUInt32();
			this.name = CompLib.StrConv.encryptionXor(readFile.ReadString());
			this.rate = readFile.ReadInt32();
			this.roundingOff = readFile.ReadInt32();
			return (int)Err.ErrCode.None;
		}
	}

	/// <summary>
	/// 会社の基本情報
	/// </summary>
	public struct CompanyData {
		public string name;				// 会社名
		public int year;				// 年度（西暦）
		public int month;				// 期首の月（1～12）
		public string password;			// パスワード
		public bool useFreeItem;		// フリー項目を使う
		public string nameFreeItem;		// フリー項目名

		public int write(out string errMsg, out string logMsg, BinaryWriter writeFile) {
			errMsg = "";
			logMsg = "";
			// Fields go out as name, year, month, password, useFreeItem, nameFreeItem; read below
			// must keep that order.
			writeFile.Write(CompLib.StrConv.encryptionXor(this.name));
			writeFile.Write(this.year);
			writeFile.Write(this.month);
			writeFile.Write(CompLib.StrConv.encryptionXor(this.password));
			writeFile.Write(this.useFreeItem);
			writeFile.Write(CompLib.StrConv.encryptionXor(this.nameFreeItem));
			return (int)Err.ErrCode.None;
		}

		public int read(out string errMsg, out string logMsg, BinaryReader readFile, uint version) {
			errMsg = "";
			logMsg = "";
			this.name = CompLib.StrConv.encryptionXor(readFile.ReadString());
			this.year = readFile.ReadInt32();
			this.month = readFile.ReadInt32();
			this.password = CompLib.StrConv.encryptionXor(readFile.ReadString());
			this.useFreeItem = readFile.ReadBoolean();
			this.nameFreeItem = CompLib.StrConv.encryptionXor(readFile.ReadString());
			return (int)Err.ErrCode.None;
		}
	}
}
