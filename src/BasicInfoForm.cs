/*
 * Collects a company name, fiscal year, starting month, opening cash balance and password for a
 * new ledger file, checks them when 作成 is clicked, then asks for a save path. Only a completed
 * save dialog sets isOk, so a caller reads dialogIsOk before using the read-only properties below.
 * The initial-balance box keeps its text acceptable through key handlers that take a snapshot of
 * the text and a change handler that restores it. Its commas are removed on entry and restored on
 * leaving.
 */
using System;
using System.Windows.Forms;
using CompLib;


namespace ElnoZo {
	/// <summary>
	/// 基本情報ダイアログ
	/// 
	/// 新規現金取引管理ファイル作成時の基本情報登録をおこなう
	/// 
	/// </summary>
	public partial class BasicInfoForm : System.Windows.Forms.Form {
		private bool isOk = false;                          // 正常終了の場合はtrue
		private string strTempMoneyInput;

		// 正常終了かどうかをダイアログを呼び出したクラスに返す
		public bool dialogIsOk {
			get { return isOk; }
		}

		#region コンストラクタ
		public BasicInfoForm() {
			InitializeComponent();
			// Selecting index 0 makes month start at 1. The list is drop-down only, so the user
			// can only move between the twelve entries.
			this.cmBox_month.SelectedIndex = 0;
		}
		#endregion

		#region　基本情報作成処理
		/// <summary>
		/// Answering No keeps the form open with every input as entered.
		/// </summary>
		private void BasicInfo_Btn_can_Click(object sender, EventArgs e) {
			if (MessageBox.Show("新規作成を中止しても宜しいですか？", "確認",
                MessageBoxButtons.YesNo) == DialogResult.Yes) {
				// ダイアログを閉じる  ※isOkはfalseのままです
				Close();
			}
		}

		/// <summary>
		/// Checks run in this order: company, year, balance, password. The first one that fails
		/// shows a message, focuses its box and returns, so later checks wait for the next click.
		/// int.Parse runs only after isDate accepts year+"0101", because || stops at the first true
		/// operand. Two empty password boxes count as matching.
		/// </summary>
		private void Btn_Create_Click(object sender, EventArgs e) {
			// 会社名は必須入力とする
			if (this.texBox_company.Text.Trim() == "") {
				MessageBox.Show("会社名を入力してください");
				this.texBox_company.Focus();
				return;
			}
			// 年度の入力チェック
			if (!CompLib.StrCheck.isDate(this.texBox_year.Text + "0101")
				|| int.Parse(this.texBox_year.Text) < 2000
				|| int.Parse(this.texBox_year.Text) > 2030) {
				MessageBox.Show("年度は西暦形式で2000～2030の半角数字を入力してください");
				this.texBox_year.Focus();
				return;
			}

			// 初期現金残高の入力チェック
			if (!CompLib.StrCheck.isMoney(this.texBox_initialBalance.Text)) {
				MessageBox.Show("初期現金残高は1桁以上の半角数字を入力してください");
				this.texBox_initialBalance.Focus();
				return;
			}

			// パスワードの一致チェック
			if (this.texBox_password1.Text != this.texBox_password2.Text) {
				MessageBox.Show("パスワード（確認）が一致しません");
				this.texBox_password2.Focus();
				return;
			}


			// The suggested file name joins the year and company text, so "2015" and "ABC" give
			// "2015ABC". Cancelling the save dialog leaves the form open and isOk false.
			MessageBox.Show("データ保存用ファイルを作成します\n"
					+ "保存場所とファイル名を決定してください");

			// パスを整えてファイルダイアログに表示
			this.saveFileDialog1.FileName = this.texBox_year.Text
											+ this.texBox_company.Text;

			// ファイル保存用ファイルパスを取得 （ファイルダイアログを開く）
			if (this.saveFileDialog1.ShowDialog(this) == DialogResult.OK) {
				// ファイル名及び保存パスをプロパティにセットしてフォームを閉じる
				this.isOk = true;
				this.Close();
			}
	}
		#endregion
		#region プロパティ
		// 会社名
		public string company {
			get { return this.texBox_company.Text; }
		}

		// 年度
		public int year {
			// Parses the current text on every read, so it relies on the text having passed the
			// Create checks.
			get { return int.Parse(this.texBox_year.Text); }
		}

		// 月
		public int month {
			// Converts the zero-based index to a month, so "４月" at index 3 gives 4.
			get { return this.cmBox_month.SelectedIndex + 1; }
		}

		// 初期残高
		public decimal initialBalance {
			get { return decimal.Parse(this.texBox_initialBalance.Text); }
		}

		// パスワード
		public string password{
			get { return (this.texBox_password1.Text); }
		}

		// 作成ファイルのパス
		public string filePath {
			get { return this.saveFileDialog1.FileName; }
		}
		#endregion

		#region イベント時の処理
		// キーが押された直後        入力前の値を変数に入れる
		private void KeyDown_MoneyInput(object sender, KeyEventArgs e) {
			// 押されたキーによって動作に違いが出るので、
			// 動作が不定になるタイミングで入力欄の数値を保存しておく
			strTempMoneyInput = ((TextBox)sender).Text;
		}

		// キーが押されている間     入力前の値を変数に入れる
		private void KeyPress_MoneyInput(object sender, KeyPressEventArgs e) {
			// 押されたキーによって動作に違いが出るので、
			// 動作が不定になるタイミングで入力欄の数値を保存しておく
			strTempMoneyInput = ((TextBox)sender).Text;
		}

		// テキストが変更された際の動作
		private void TextChanged_MoneyInput(object sender, EventArgs e) {
			// 入力された文字が金額の入力可能な値であるか判定
			string strWk = ((TextBox)sender).Text;
			// Empty text and a lone "-" are let through as partial entries. Any other text that
			// isMoney rejects is replaced by the snapshot from KeyDown_MoneyInput or
			// KeyPress_MoneyInput. Assigning Text raises TextChanged again, which checks the
			// restored value.
			if (strWk != "" && strWk != "-" && !CompLib.StrCheck.isMoney(strWk)) {
				// 入力制限してある文字列以外が入力された場合、入力値を変更前の値に戻す
				((TextBox)sender).Text = strTempMoneyInput;
			}
		}

		// カーソルがやってきた場合 - （カンマ）を外す
		private void Enter_MoneyInput(object sender, EventArgs e) {
			((TextBox)sender).Text = ((TextBox)sender).Text.Replace(",", "");
		}

		// カーソルが抜けた場合 正しい金額表示に変更する
		private void Leave_MoneyInput(object sender, EventArgs e) {
			((TextBox)sender).Text = StrConv.toCommaMoney(((TextBox)sender).Text);
		}
		#endregion
	}
}
