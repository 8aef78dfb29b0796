/*
 * Drives the print screen the way a user would, by reading private fields and invoking event
 * handlers by name through reflection, and by reading and setting the static fields of the nested
 * PrintData type. RunPreview resets PrintData, calls makePrintData, then prints the form's
 * printDocument through a PreviewPrintController. During that run, Record wraps the form's
 * PrintPage handler so that each page's starting print position and final origin offset land in
 * the shared static lists. CloseDialogs runs an action while a 50 ms timer closes message boxes
 * and preview dialogs and accepts the print dialog, so modal dialogs raised by the action do not
 * wait for a user.
 */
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
		/// <summary>
		/// Covers public and non-public, instance and static members, so the lookups below also
		/// find private fields and handlers.
		/// </summary>
		const BindingFlags ALL = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;

		public static string SamplePath { get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample.gsv5"); } }

		public static T Get<T>(object form, string name) {
			// GetField returns null for an unknown name, so a misspelt field fails here with a
			// NullReferenceException; the cast fails if the field is not a T.
			return (T)form.GetType().GetField(name, ALL).GetValue(form);
		}

		public static object Call(object form, string name, params object[] args) {
			try {
				return form.GetType().GetMethod(name, ALL).Invoke(form, args);
			} catch (TargetInvocationException ex) {
				// Unwraps the reflection wrapper so the test sees the handler's own exception
				// type.
				throw ex.InnerException;
			}
		}

		// PrintForm.PrintData の静的フィールド
		public static T Data<T>(string name) {
			// GetField without binding flags finds only public fields; null is passed as the
			// instance because the fields are static.
			return (T)typeof(PrintForm).GetNestedType("PrintData", ALL).GetField(name).GetValue(null);
		}

		public static void SetData(string name, object value) {
			typeof(PrintForm).GetNestedType("PrintData", ALL).GetField(name).SetValue(null, value);
		}

		/// <summary>
		/// 起動処理と同じように帳簿ファイルを読み込む
		/// </summary>
		public static ElnoZoDatasetMgr ReadLedger(string path) {
			string errMsg, logMsg;
			ElnoZoDatasetMgr dataset = new ElnoZoDatasetMgr();
			// Fails the calling test right here on any code other than None, so callers only ever
			// get a loaded dataset.
			Assert.Equal((int)Err.ErrCode.None, dataset.read(out errMsg, out logMsg, path));
			return dataset;
		}

		public static OptionDataMgr Options(string file = null) {
			string errMsg, logMsg;
			// With no file given, each call gets a new uniquely named .ini in the temp folder, so
			// options saved by one test are not read by another.
			OptionDataMgr options = new OptionDataMgr(file ?? Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ini"));
			options.read(out errMsg, out logMsg);
			return options;
		}

		public static PrintForm OpenSample() {
			return new PrintForm(ReadLedger(SamplePath), Options());
		}

		// 利用者が選ぶのと同じく、値を変えてから SelectionChangeCommitted を送る
		public static void Choose(PrintForm form, string comboName, int index) {
			// Setting SelectedIndex in code does not raise SelectionChangeCommitted, which
			// WinForms raises only for user choices, so the handler is invoked by name afterwards
			// when the form has one.
			Get<ComboBox>(form, comboName).SelectedIndex = index;
			string handler = comboName + "_SelectionChangeCommitted";
			if (form.GetType().GetMethod(handler, ALL) != null) Call(form, handler, null, EventArgs.Empty);
		}

		public static void Check(PrintForm form, string radioName) {
			// Unlike Choose, no handler is invoked; only the Checked property changes.
			Get<RadioButton>(form, radioName).Checked = true;
		}

		/// <summary>
		/// プレビューと同じ手順（PrintData.init → makePrintData）で印刷データを作り、
		/// printDocument をプレビュー用コントローラで最後まで流す。描いたページ数を返す（作れなければ -1）
		/// </summary>
		public static void InitPrintData() {
			typeof(PrintForm).GetNestedType("PrintData", ALL).GetMethod("init").Invoke(null, null);
		}

		public static int RunPreview(PrintForm form) {
			InitPrintData();
			// A false result from makePrintData means no print data could be built, and it is
			// reported as -1 instead of a page count.
			if (!(bool)Call(form, "makePrintData")) return -1;
			PrintDocument document = Get<PrintDocument>(form, "printDocument");
			PreviewPrintController controller = new PreviewPrintController();
			document.PrintController = controller;
			// The recorders are attached only for this Print call, so PageStarts and PageOffsets
			// describe exactly this preview's pages.
			using (Record(form)) document.Print();
			return controller.GetPreviewPageInfo().Length;
		}

		// 各ページの書き始めの印刷位置と、書き終えたときの原点のずれ（mm）
		public static List<int> PageStarts = new List<int>();
		public static List<System.Drawing.PointF> PageOffsets = new List<System.Drawing.PointF>();

		/// <summary>
		/// 印刷画面の PrintPage の前後に記録を差し込む（Dispose で元に戻す）
		/// </summary>
		public static IDisposable Record(PrintForm form) {
			PrintDocument document = Get<PrintDocument>(form, "printDocument");
			// The form's handler is rebuilt as a delegate bound to this form so it can be removed
			// and added again between the recorders, giving the order before, form, after.
			PrintPageEventHandler formHandler = (PrintPageEventHandler)Delegate.CreateDelegate(typeof(PrintPageEventHandler), form,
				typeof(PrintForm).GetMethod("printDocument_PrintPage", ALL));
			// Runs before the form draws, so it captures PrintData.printPos as the row the page
			// starts from.
			PrintPageEventHandler before = delegate { PageStarts.Add(Data<int>("printPos")); };
			PrintPageEventHandler after = delegate(object sender, PrintPageEventArgs e) {
				// Runs after the form has drawn, so any translation the form applied to the
				// Graphics shows up as the page's origin offset.
				PageOffsets.Add(new System.Drawing.PointF(e.Graphics.Transform.OffsetX, e.Graphics.Transform.OffsetY));
			};
			// Clearing here means each Record starts a fresh log and drops the previous preview's
			// entries.
			PageStarts.Clear();
			PageOffsets.Clear();
			document.PrintPage -= formHandler;
			document.PrintPage += before;
			document.PrintPage += formHandler;
			document.PrintPage += after;
			// Disposal removes only the two recorders and leaves the form's own handler subscribed
			// once.
			return new Restore(delegate { document.PrintPage -= before; document.PrintPage -= after; });
		}

		/// <summary>
		/// Runs the given action on Dispose so Record can be used in a using block.
		/// </summary>
		class Restore : IDisposable {
			Action action;
			public Restore(Action action) { this.action = action; }
			public void Dispose() { action(); }
		}

		/// <summary>
		/// action の間に出た MessageBox とプレビューのダイアログを閉じ、印刷ダイアログは OK で閉じる。
		/// 出た MessageBox の本文を返す（出なければ空のリスト）
		/// </summary>
		public static List<string> CloseDialogs(Action action, PrintForm form = null) {
			List<string> texts = new List<string>();
			// Counts timer ticks while a preview dialog is open: 5 ticks (about 250 ms) once any
			// page has been recorded, otherwise 60 ticks (about 3 s), so the pages are drawn
			// before the dialog is closed.
			int previewTicks = 0;
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate {
				// Copied into a list first because closing a form changes Application.OpenForms
				// during the loop.
				foreach (Form open in new List<Form>(OpenForms())) {
					if (open.GetType().Name == "MessageBoxForm") {
						texts.Add(MessageText(open));
						open.Close();
					} else if (open is PrintPreviewDialog && ++previewTicks > (PageStarts.Count > 0 ? 5 : 60)) {
						open.Close();	// ページを描き終えてから閉じる
					}
				}
				if (form != null) {
					// When a form is passed, its print dialog's inner form is polled and its
					// accept button clicked once that form is visible.
					PrintDialog printDialog = Get<PrintDialog>(form, "printDialog");
					Form dialogForm = Get<Form>(printDialog, "form");
					if (dialogForm != null && dialogForm.Visible) Get<Button>(printDialog, "accept_button").PerformClick();
				}
			};
			timer.Start();
			try {
				action();
			} finally {
				// Stopped and disposed even if the action throws, so no stray timer keeps closing
				// forms in later tests.
				timer.Stop();
				timer.Dispose();
			}
			return texts;
		}

		static IEnumerable<Form> OpenForms() {
			// Application.OpenForms is a non-generic collection; yielding each item as Form lets
			// it be copied into a List<Form>.
			foreach (Form open in Application.OpenForms) yield return open;
		}

		// Mono の MessageBox は本文を msgbox_text に持つ
		static string MessageText(Form box) {
			return (string)box.GetType().GetField("msgbox_text", ALL).GetValue(box);
		}
	}
}
