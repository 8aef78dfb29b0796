using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;
using Xunit;

// WinForms のフォームと PrintForm の静的な印刷データを共有するので、テストは順に走らせる
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ElnoZo.Tests {
	/// <summary>
	/// 印刷画面を利用者と同じ入口（コントロールとイベントハンドラ）で動かす手伝い
	/// </summary>
	static class FormDriver {
		const BindingFlags ALL = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;

		public static string SamplePath { get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample.gsv5"); } }

		public static T Get<T>(object form, string name) {
			return (T)form.GetType().GetField(name, ALL).GetValue(form);
		}

		public static object Call(object form, string name, params object[] args) {
			try {
				return form.GetType().GetMethod(name, ALL).Invoke(form, args);
			} catch (TargetInvocationException ex) {
				throw ex.InnerException;
			}
		}

		// PrintForm.PrintData の静的フィールド
		public static T Data<T>(string name) {
			return (T)typeof(PrintForm).GetNestedType("PrintData", ALL).GetField(name).GetValue(null);
		}

		/// <summary>
		/// 起動処理と同じように帳簿ファイルを読み込む
		/// </summary>
		public static ElnoZoDatasetMgr ReadLedger(string path) {
			string errMsg, logMsg;
			ElnoZoDatasetMgr dataset = new ElnoZoDatasetMgr();
			Assert.Equal((int)Err.ErrCode.None, dataset.read(out errMsg, out logMsg, path));
			return dataset;
		}

		public static OptionDataMgr Options(string file = null) {
			string errMsg, logMsg;
			OptionDataMgr options = new OptionDataMgr(file ?? Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ini"));
			options.read(out errMsg, out logMsg);
			return options;
		}

		public static PrintForm OpenSample() {
			return new PrintForm(ReadLedger(SamplePath), Options());
		}

		// 利用者が選ぶのと同じく、値を変えてから SelectionChangeCommitted を送る
		public static void Choose(PrintForm form, string comboName, int index) {
			Get<ComboBox>(form, comboName).SelectedIndex = index;
			string handler = comboName + "_SelectionChangeCommitted";
			if (form.GetType().GetMethod(handler, ALL) != null) Call(form, handler, null, EventArgs.Empty);
		}

		public static void Check(PrintForm form, string radioName) {
			Get<RadioButton>(form, radioName).Checked = true;
		}

		/// <summary>
		/// プレビューと同じ手順（PrintData.init → makePrintData）で印刷データを作り、
		/// printDocument をプレビュー用コントローラで最後まで流す。描いたページ数を返す（作れなければ -1）
		/// </summary>
		public static int RunPreview(PrintForm form) {
			typeof(PrintForm).GetNestedType("PrintData", ALL).GetMethod("init").Invoke(null, null);
			if (!(bool)Call(form, "makePrintData")) return -1;
			PrintDocument document = Get<PrintDocument>(form, "printDocument");
			PreviewPrintController controller = new PreviewPrintController();
			document.PrintController = controller;
			document.Print();
			return controller.GetPreviewPageInfo().Length;
		}

		/// <summary>
		/// action の間に出た MessageBox を閉じ、その本文を返す（出なければ空のリスト）
		/// </summary>
		public static List<string> CloseMessageBoxes(Action action) {
			List<string> texts = new List<string>();
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate {
				foreach (Form open in new List<Form>(OpenForms())) {
					if (open.GetType().Name == "MessageBoxForm") {
						texts.Add(MessageText(open));
						open.Close();
					}
				}
			};
			timer.Start();
			try {
				action();
			} finally {
				timer.Stop();
				timer.Dispose();
			}
			return texts;
		}

		static IEnumerable<Form> OpenForms() {
			foreach (Form open in Application.OpenForms) yield return open;
		}

		// Mono の MessageBox は本文を msgbox_text に持つ
		static string MessageText(Form box) {
			return (string)box.GetType().GetField("msgbox_text", ALL).GetValue(box);
		}
	}
}
