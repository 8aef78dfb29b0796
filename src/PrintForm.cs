/*
 * A Windows Forms dialog that gathers print settings for the accounting data: what to print,
 * paper, month range, page selection, alignment offsets and header options. It then previews or
 * prints through one PrintDocument. The dataset constructor fills its combo boxes from the data
 * managers and builds an inline preview at once; the search constructor starts from a given result
 * list and switches the form to search printing. Radio buttons store the chosen mode in printState
 * before calling ChangeStatus. Print and preview both run PrintData.init before makePrintData, and
 * differ in the flgPrint value they leave set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace ElnoZo
{
    public partial class PrintForm : Form
    {
        const int LINE_NUM_TAB_A4 = 22;
        const int LINE_NUM_TAB_B5 = 18;
        const int LINE_NUM_TAB_CASH = 27;
        const int LINE_NUM_TAB_BANK = 27;
        const int LINE_NUM_ACCOUNTTITLE_A4 = 22;
        const int LINE_NUM_ACCOUNTTITLE_B5 = 18;
        const int LINE_NUM_ACCOUNTTITLE_COST = 27;
        const int LINE_NUM_YEARACCOUNTTITLE_A4 = 36;
        const int LINE_NUM_DEBT_CREDIT_A4 = 4;
        const int LINE_NUM_SEARCH_A4 = 21;
        const int LINE_NUM_SEARCH_B5 = 17;

        //ＤＢからの拾ってきたデータ
        ElnoZoDatasetMgr dataset;			//分類
        OptionDataMgr optiondataset;		//オプションデータ
        /// <summary>
        /// Only set by the search constructor; the dataset constructor leaves it null.
        /// </summary>
        List<TransactionData> searchData;	//検索結果
        string searchStr;					//検索文字

        /// <summary>
        /// Maps each cmBox_TabKind index to the tab kind value it filters on; here index i holds
        /// value i, so 0, 1 and 2 line up with the three ledger names added in the constructor.
        /// </summary>
        List<int> tabKindList = new List<int>();
        /// <summary>
        /// Parallel to cmBox_TabName.Items: entry i is the TabData behind item i, rebuilt together
        /// in cmBox_TabName_ItemSet.
        /// </summary>
        List<TabData> tabList = new List<TabData>();
        /// <summary>
        /// Parallel to cmBox_AccountTitle.Items, filled in display order by the dataset
        /// constructor.
        /// </summary>
        List<AccountTitleData> accountTitleList = new List<AccountTitleData>();

        int printState; //帳簿印刷=0・・・1=科目印刷・・・2=科目・年印刷・・・3=科目・両立印刷・・・4=検索結果印刷・・・5=集計表印刷
        /// <summary>
        /// Set to true just before a real Print and to false just before a preview, so code reached
        /// through the PrintDocument can tell the two apart.
        /// </summary>
        bool flgPrint;	//印刷が実行されたかどうか

        string[] printPageSelectStr;								//指定ページ用　入力文字列配列
        List<int> printPageSelectTmpList = new List<int>();			//指定ページ用　入力文字列配列のリスト
        /// <summary>
        /// Page numbers read back when the preview caption is built; the caption joins runs of
        /// consecutive ascending numbers, so it reads best when this list is sorted.
        /// </summary>
        List<int> printPageSelectNumList = new List<int>();			//指定ページ用　入力文字列数値以内

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.RadioButton radioBtn_Pay;
        private System.Windows.Forms.RadioButton radioBtn_YearAccountTitle;
        private System.Windows.Forms.RadioButton radioBtn_AccountTitle;
        private System.Windows.Forms.RadioButton radioBtn_TabPrint;
        private System.Windows.Forms.Button btn_Preview;
        private System.Windows.Forms.Button btn_Print;
        private System.Windows.Forms.Button btn_Close;
        private System.Windows.Forms.Button btn_Top;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btn_Right;
        private System.Windows.Forms.Button btn_Left;
        private System.Windows.Forms.Button btn_Bottom;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label_TabKind;
        private System.Windows.Forms.Label label_PaperSelect;
        private System.Windows.Forms.Label label_PrintMonth1;
        private System.Windows.Forms.Label label_TabName;
        private System.Windows.Forms.GroupBox groupBoxPrintArea;
        private System.Windows.Forms.RadioButton radioBtn_PageEven;
        private System.Windows.Forms.RadioButton radioBtn_PageOdd;
        private System.Windows.Forms.RadioButton radioBtn_PageAll;
        private System.Windows.Forms.CheckBox chkBox_PrintPageNumber;
        private System.Windows.Forms.Label label_PrintPageNumber;
        private System.Windows.Forms.ComboBox cmBox_StartMonth;
        private System.Windows.Forms.ComboBox cmBox_Paper;
        private System.Windows.Forms.ComboBox cmBox_TabName;
        private System.Windows.Forms.ComboBox cmBox_TabKind;
        private System.Windows.Forms.GroupBox groupBoxPrintFace;
        private System.Windows.Forms.RadioButton radioBtn_RightHole;
        private System.Windows.Forms.RadioButton radioBtn_LeftHole;
        private System.Windows.Forms.RadioButton radioBtn_Debtor;
        private System.Windows.Forms.RadioButton radioBtn_Creditor;
        private System.Windows.Forms.RadioButton radioBtn_Both;
        private System.Windows.Forms.Label label_NoSettings;
        private System.Windows.Forms.Label label_PrintMonth3;
        private System.Windows.Forms.Label label_PrintMonth2;
        private System.Windows.Forms.ComboBox cmBox_EndMonth;
        private System.Windows.Forms.ComboBox cmBox_AccountTitle;
        private System.Windows.Forms.Label label_AccountTitle;
        private System.Drawing.Printing.PrintDocument printDocument;
        private System.Windows.Forms.PrintDialog printDialog;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog;
        private System.Windows.Forms.ComboBox cmBox_FontSize;
        private System.Windows.Forms.Label label_FontSize;
        private System.Windows.Forms.PageSetupDialog pageSetupDialog1;
        private System.Windows.Forms.Label label_AdjustY;
        private System.Windows.Forms.Label label_AdjustX;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckBox chkBox_NoTitle;
        private System.Windows.Forms.Label label_NoTitle;
        private System.Windows.Forms.Label label_NumPrint1;
        private System.Windows.Forms.TextBox textBox_NumPrint;
        private System.Windows.Forms.CheckBox chkBox_NumPrintPage;
        private System.Windows.Forms.Label label_NumPrintPage;
        private System.Windows.Forms.CheckBox chkBox_PrintMonth;
        private System.Windows.Forms.Label label_PrintMonth;
        private System.Windows.Forms.CheckBox chkBox_PrintCompany;
        private System.Windows.Forms.CheckBox chkBox_AccountingPeriod;
        private System.Windows.Forms.Label label_PrintCompany;
        private System.Windows.Forms.Label label_AccountingPeriod;
        private System.Windows.Forms.RadioButton radioBtn_PageSelect;
        private System.Windows.Forms.TextBox textBox_PageSelect;
        private System.Windows.Forms.GroupBox groupBoxPrintOption;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.GroupBox groupBoxNumPrint;
        private System.Windows.Forms.Label label_DrCrSelect;
        private System.Windows.Forms.ComboBox cmBox_DrCrSelect;
        private System.Windows.Forms.Label label_TotalPage;
        private System.Windows.Forms.Label label_CautionString;
        private System.Windows.Forms.Label label_PrintPage;
        private System.Windows.Forms.Label label_PrintPaper;
        private System.Windows.Forms.PictureBox PreviewImage;
        private System.Windows.Forms.Button btn_checkPreview;
        private System.Windows.Forms.Label label5;

        public PrintForm(ElnoZoDatasetMgr elnoZoDataset, OptionDataMgr optionDataset)
        {
            // The managers are stored before InitializeComponent so that everything after it can
            // read them.
            dataset = elnoZoDataset;
            optiondataset = optionDataset;

            InitializeComponent();

            //帳簿の種類
            tabKindList.Add(0);
            cmBox_TabKind.Items.Add("現金出納帳");
            tabKindList.Add(1);
            cmBox_TabKind.Items.Add("小口現金出納帳");
            tabKindList.Add(2);
            cmBox_TabKind.Items.Add("預金出納帳");
            cmBox_TabKind.SelectedIndex = 0;

            AccountTitleData accountTitleData;
            string stErrorMsg, stErrorItem;
            // Each title is fetched by its order, so the combo lists titles in the dataset's
            // display order; the error strings from getByOrder are not checked.
            for (uint i = 0; i < dataset.accountTitle.count; i++)
            {
                dataset.accountTitle.getByOrder(out stErrorMsg, out stErrorItem, out accountTitleData, 0, i);
                accountTitleList.Add(accountTitleData);
                cmBox_AccountTitle.Items.Add(accountTitleData.name);
            }
            cmBox_AccountTitle.SelectedIndex = 0;

            CompanyData companyData;
            dataset.companyData.get(out stErrorMsg, out stErrorItem, out companyData);
            cmBox_StartMonth.Items.Clear();
            cmBox_EndMonth.Items.Clear();
            // Lists the twelve months starting from the company's month, so index 0 is that month;
            // e.g. month = 4 gives i = -1 → (3 % 12) + 1 = 4 "4月", then 5 … 12, then i = 8 → (12 %
            // 12) + 1 = 1, ending at i = 10 → 3 "3月".
            for (int i = -1; i < 11; i++)
            {
                cmBox_StartMonth.Items.Add(((companyData.month + i) % 12 + 1) + "月");
                cmBox_EndMonth.Items.Add(((companyData.month + i) % 12 + 1) + "月");
            }
            cmBox_StartMonth.SelectedIndex = 0;
            cmBox_EndMonth.SelectedIndex = 0;
            cmBox_FontSize.SelectedIndex = 0;

            //PrintPreviewDialogの設定
            setPrintPreviewDialog();

            //オプションデータの読み込み
            loadPrintOptions();
            // The click handler is not raised by setting Checked from code, so it is called
            // directly to bring the related controls in line with the loaded value.
            if (chkBox_NumPrintPage.Checked) chkBox_NumPrintPage_Click(chkBox_NumPrintPage, EventArgs.Empty);	//開始ページ番号の欄にする

            DefaultStatus();

            // The print data is reset before checkPreviewData so the check and the inline preview
            // start from empty state.
            PrintData.init();
            if (checkPreviewData())
            {
                checkPreviewReload();	//プレビュー更新
            }
            else
            {
                // With nothing to print, the page count, page label and caution text are hidden
                // and any old preview image is cleared, leaving only this message.
                label_PrintPaper.Text = "指定した条件の範囲にデータが存在しません";
                label_TotalPage.Visible = false;
                label_PrintPage.Visible = false;
                label_CautionString.Visible = false;
                PreviewImage.Image = null;
            }
        }

        /// <summary>
        /// Search constructor: prints the supplied result list with the search string; it does not
        /// fill the ledger, account title or month combos.
        /// </summary>
        public PrintForm(ElnoZoDatasetMgr elnoZoDataset, List<TransactionData> searchDataList, string strSearch, OptionDataMgr optionDataset)
        {
            dataset = elnoZoDataset;
            optiondataset = optionDataset;
            searchData = searchDataList;
            searchStr = strSearch;

            InitializeComponent();

            //印刷タイトルの指定とか見せただとかのオブジェクトは消しておく
            panel1.Visible = false;

            cmBox_FontSize.SelectedIndex = 0;

            //PrintPreviewDialogの設定
            setPrintPreviewDialog();

            //オプションデータの読み込み（閉じるで保存するので、帳簿印刷と同じ値から始める）
            loadPrintOptions();

            SearchPrintStatus();
            // The state is set after SearchPrintStatus has run, so any code it reaches sees the
            // state left from before.
            printState = (int)PRINT_STATE.SEARCH;
        }

        // 保存した印刷オプションをチェックボックスに読み込む（btn_Close_Click で保存する6項目）
        private void loadPrintOptions()
        {
            chkBox_PrintPageNumber.Checked = optiondataset.printPageNum;
            chkBox_PrintCompany.Checked = optiondataset.printCompany;
            chkBox_AccountingPeriod.Checked = optiondataset.printAccountingPeriod;
            chkBox_PrintMonth.Checked = optiondataset.printMonth;
            chkBox_NoTitle.Checked = optiondataset.printTabName;
            chkBox_NumPrintPage.Checked = optiondataset.printNumPrintPage;
        }

        /// <summary>
        /// Fixes the preview window's look: centred on its parent, maximised, no control box, and a
        /// toolbar with its own print button hidden, so printing starts only from btn_Print.
        /// </summary>
        private void setPrintPreviewDialog()
        {
            printPreviewDialog.StartPosition = FormStartPosition.CenterParent;
            printPreviewDialog.WindowState = FormWindowState.Maximized;
            printPreviewDialog.ControlBox = false;

            //印刷ボタンを消したツールバー(印刷できないように)
            ToolStrip toolStrip1 = (ToolStrip)printPreviewDialog.Controls["toolStrip1"];

            if (toolStrip1 != null)
            {
                toolStrip1.Font = new System.Drawing.Font("MS ゴシック", 12);	//フォント変更(倍率用)
                toolStrip1.Height = 30;	//高さ変更(倍率用)
                toolStrip1.Items["printToolStripButton"].Visible = false;

                // Replaces the page label's default text; btn_Preview_Click later overwrites it
                // with the page count.
                toolStrip1.Items["pageToolStripLabel"].Text = "ページ中";
            }
        }

        /// <summary>
        /// Each mode handler stores its state and lets ChangeStatus adjust the form. CheckedChanged
        /// also fires on the button being cleared, so ChangeStatus can run twice for one switch.
        /// </summary>
        private void radioButtonTabPrint_CheckedChanged(object sender, EventArgs e)
        {
            printState = (int)PRINT_STATE.TAB;
            ChangeStatus();
        }
        private void radioButtonAccountTitle_CheckedChanged(object sender, EventArgs e)
        {
            printState = (int)PRINT_STATE.ACCOUNT_TITLE;
            ChangeStatus();
        }
        private void radioButtonYearAccountTitle_CheckedChanged(object sender, EventArgs e)
        {
            printState = (int)PRINT_STATE.YEAR_ACCOUNT;
            ChangeStatus();
        }
        private void radioButtonPay_CheckedChanged(object sender, EventArgs e)
        {
            printState = (int)PRINT_STATE.PAY;
            ChangeStatus();
        }

        /// <summary>
        /// Rebuilds the tab list for the selected ledger kind, keeping only tabs whose kind matches
        /// tabKindList at the combo index.
        /// </summary>
        private void cmBox_TabName_ItemSet()
        {
            tabList.Clear();
            cmBox_TabName.Items.Clear();
            string stErrorMsg, stErrorItem; TabData data;
            for (uint i = 0; i < dataset.tab.count; i++)
            {
                dataset.tab.getByOrder(out stErrorMsg, out stErrorItem, out data, i);
                if (tabKindList[cmBox_TabKind.SelectedIndex] == data.kind)
                {
                    tabList.Add(data);
                    cmBox_TabName.Items.Add(data.name);
                }
            }
            // With no matching tab the method returns before SelectedIndex = 0, which would fail
            // on an empty combo, and leaves all three print and preview buttons disabled until a
            // kind with tabs is chosen.
            if (tabList.Count == 0)
            {
                MessageBox.Show("帳簿が作成されていません");
                btn_Print.Enabled = false;	//プリント不可
                btn_Preview.Enabled = false;//プレビューを無効	
                btn_checkPreview.Enabled = false;//下のページにあるプレビュー表示を消去

                return;
            }

            // Picking the first tab and re-enabling the buttons undoes the disabled state left by
            // an earlier empty kind.
            cmBox_TabName.SelectedIndex = 0;
            btn_Print.Enabled = true;		//プリント許可
            btn_Preview.Enabled = true;		//プレビュー許可
            btn_checkPreview.Enabled = true;//下のページにあるプレビュー表示
        }
        /// <summary>
        /// Index 0 is debit (借方) and index 1 is credit (貸方), and debit is selected by default.
        /// </summary>
        private void cmBox_DrCrSelect_ItemSet()
        {
            cmBox_DrCrSelect.Items.Clear();
            cmBox_DrCrSelect.Items.Add("借方");
            cmBox_DrCrSelect.Items.Add("貸方");
            cmBox_DrCrSelect.SelectedIndex = 0;
        }

        private void cmBox_TabKind_SelectionChangeCommitted(object sender, EventArgs e)
        {
            cmBox_TabName_ItemSet();
        }
        private void cmBox_StartMonth_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The month combos share one order starting at the company's month, so comparing
            // indexes compares fiscal order; e.g. start 4月 (index 0) to end 3月 (index 11) is
            // valid. Here a start moved past the end drags the end along.
            if (cmBox_StartMonth.SelectedIndex > cmBox_EndMonth.SelectedIndex)
            {
                cmBox_EndMonth.SelectedIndex = cmBox_StartMonth.SelectedIndex;
            }
        }

        private void cmBox_EndMonth_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The mirror rule: an end moved before the start pulls the start back to it.
            if (cmBox_StartMonth.SelectedIndex > cmBox_EndMonth.SelectedIndex)
            {
                cmBox_StartMonth.SelectedIndex = cmBox_EndMonth.SelectedIndex;
            }
        }

        /// <summary>
        /// The face and option groups are updated first, then the page-range choice: paper index 2
        /// or above does not allow "all pages".
        /// </summary>
        private void cmBox_Paper_SelectionChangeCommitted(object sender, EventArgs e)
        {
            groupBoxPrintFace_SetEnabled();
            printConfig_SetEnabled();
            if (cmBox_Paper.SelectedIndex >= 2)
            {
                // A disabled but still checked "all" button would stay in effect, so the choice is
                // moved to odd pages first.
                if (radioBtn_PageAll.Checked)
                {
                    radioBtn_PageOdd.Checked = true;
                }
                radioBtn_PageAll.Enabled = false;
            }
            else
            {
                radioBtn_PageAll.Enabled = true;
            }
        }

        /// <summary>
        /// The hole-side and debit/credit/both group is only usable for paper kinds 2, 3 and 4, as
        /// returned by getPrintPaperKind.
        /// </summary>
        private void groupBoxPrintFace_SetEnabled()
        {
            int selectIndex = getPrintPaperKind();
            if (selectIndex == 2 || selectIndex == 3 || selectIndex == 4)
            {
                groupBoxPrintFace.Enabled = true;
            }
            else
            {
                groupBoxPrintFace.Enabled = false;
            }
        }

        /// <summary>
        /// Sets which print options apply for each paper kind. Kinds 2, 3 and 4 allow the title-off
        /// option and turn off page number, month, company and period. Only kind 2 also allows
        /// starting-number printing, and only kind 4 shows the debit/credit selector. Every other
        /// kind does the reverse: the header options are on, and title-off and numbering are off.
        /// </summary>
        private void printConfig_SetEnabled()
        {
            int selectKind = getPrintPaperKind();
            switch (selectKind)
            {
                case 2:
                    chkBox_PrintPageNumber.Enabled = false;
                    label_PrintPageNumber.Enabled = false;

                    chkBox_NoTitle.Enabled = true;
                    label_NoTitle.Enabled = true;

                    chkBox_PrintMonth.Enabled = false;
                    label_PrintMonth.Enabled = false;
                    chkBox_PrintCompany.Enabled = false;
                    label_PrintCompany.Enabled = false;

                    chkBox_AccountingPeriod.Enabled = false;
                    label_AccountingPeriod.Enabled = false;

                    chkBox_NumPrintPage.Enabled = true;
                    label_NumPrintPage.Enabled = true;

                    groupBoxNumPrint.Enabled = true;
                    textBox_NumPrint.Enabled = true;
                    label_NumPrint1.Enabled = true;

                    cmBox_DrCrSelect.Visible = false;
                    label_DrCrSelect.Visible = false;
                    break;
                case 3:
                    chkBox_PrintPageNumber.Enabled = false;
                    label_PrintPageNumber.Enabled = false;

                    chkBox_NoTitle.Enabled = true;
                    label_NoTitle.Enabled = true;

                    chkBox_PrintMonth.Enabled = false;
                    label_PrintMonth.Enabled = false;
                    chkBox_PrintCompany.Enabled = false;
                    label_PrintCompany.Enabled = false;
                    chkBox_AccountingPeriod.Enabled = false;
                    label_AccountingPeriod.Enabled = false;

                    chkBox_NumPrintPage.Enabled = false;
                    label_NumPrintPage.Enabled = false;

                    groupBoxNumPrint.Enabled = false;
                    textBox_NumPrint.Enabled = false;
                    label_NumPrint1.Enabled = false;

                    cmBox_DrCrSelect.Visible = false;
                    label_DrCrSelect.Visible = false;
                    break;
                case 4:
                    chkBox_PrintPageNumber.Enabled = false;
                    label_PrintPageNumber.Enabled = false;

                    chkBox_NoTitle.Enabled = true;
                    label_NoTitle.Enabled = true;

                    chkBox_PrintMonth.Enabled = false;
                    label_PrintMonth.Enabled = false;
                    chkBox_PrintCompany.Enabled = false;
                    label_PrintCompany.Enabled = false;
                    chkBox_AccountingPeriod.Enabled = false;
                    label_AccountingPeriod.Enabled = false;

                    chkBox_NumPrintPage.Enabled = false;
                    label_NumPrintPage.Enabled = false;

                    groupBoxNumPrint.Enabled = false;
                    textBox_NumPrint.Enabled = false;
                    label_NumPrint1.Enabled = false;

                    cmBox_DrCrSelect.Visible = true;
                    label_DrCrSelect.Visible = true;
                    break;
                default:
                    chkBox_PrintPageNumber.Enabled = true;
                    label_PrintPageNumber.Enabled = true;

                    chkBox_NoTitle.Enabled = false;
                    label_NoTitle.Enabled = false;

                    chkBox_PrintMonth.Enabled = true;
                    label_PrintMonth.Enabled = true;
                    chkBox_PrintCompany.Enabled = true;
                    label_PrintCompany.Enabled = true;
                    chkBox_AccountingPeriod.Enabled = true;
                    label_AccountingPeriod.Enabled = true;

                    chkBox_NumPrintPage.Enabled = false;
                    label_NumPrintPage.Enabled = false;

                    groupBoxNumPrint.Enabled = false;
                    textBox_NumPrint.Enabled = false;
                    label_NumPrint1.Enabled = false;

                    cmBox_DrCrSelect.Visible = false;
                    label_DrCrSelect.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// The offsets are kept as integer text in the labels. Top lowers Y by one and Bottom
        /// raises it, e.g. "0" → "-1" → "0", and Left and Right do the same for X; each click
        /// parses the current label text.
        /// </summary>
        private void btn_Top_Click(object sender, EventArgs e)
        {
            label_AdjustY.Text = (Convert.ToInt32(label_AdjustY.Text) - 1).ToString();
        }
        private void btn_Bottom_Click(object sender, EventArgs e)
        {
            label_AdjustY.Text = (Convert.ToInt32(label_AdjustY.Text) + 1).ToString();
        }

        private void btn_Left_Click(object sender, EventArgs e)
        {
            label_AdjustX.Text = (Convert.ToInt32(label_AdjustX.Text) - 1).ToString();
        }
        private void btn_Right_Click(object sender, EventArgs e)
        {
            label_AdjustX.Text = (Convert.ToInt32(label_AdjustX.Text) + 1).ToString();
        }

        /// <summary>
        /// Saves the six checkboxes that loadPrintOptions reads, in the same order, before the form
        /// closes, so the next dialog starts from them. The error strings returned by
        /// setPrintSettings are not checked.
        /// </summary>
        private void btn_Close_Click(object sender, EventArgs e)
        {
            string stErrorMsg, stErrorItem;
			optiondataset.setPrintSettings(out stErrorMsg, out stErrorItem, chkBox_PrintPageNumber.Checked, chkBox_PrintCompany.Checked, chkBox_AccountingPeriod.Checked, chkBox_PrintMonth.Checked, chkBox_NoTitle.Checked, chkBox_NumPrintPage.Checked);
            this.Close();
        }

        private void btn_Print_Click(object sender, EventArgs e)
        {
            // Nothing is built unless the printer dialog returns OK. A false result from
            // makePrintData aborts before flgPrint is set or anything prints.
            if (printDialog.ShowDialog(this) == DialogResult.OK)
            {
                PrintData.init();
                if (!makePrintData()) { return; }

                flgPrint = true;
                printDocument.Print();
            }

        }

        /// <summary>
        /// Builds the print data exactly as printing does, then shows the page count in the preview
        /// toolbar before opening the dialog.
        /// </summary>
        private void btn_Preview_Click(object sender, EventArgs e)
        {
            PrintData.init();
            if (!makePrintData()) { return; }

            //ツールバーのカスタム
            ToolStrip toolStrip1 = (ToolStrip)printPreviewDialog.Controls["toolStrip1"];
            if (toolStrip1 != null)
            {
                // Caption starts as "全N ページ", with N from the page count makePrintData has just
                // computed.
                string strShow = "全" + PrintData.printPageNum.ToString() + "ページ";

                //ページ番号指定ありのときは説明を追加
                if (radioBtn_TabPrint.Checked || radioBtn_AccountTitle.Checked || radioBtn_PageSelect.Checked)
                {
                    // The page filter is described only in the tab, account title and page-select
                    // modes; otherwise just the total is shown.
                    if (radioBtn_PageOdd.Checked) { strShow += "（奇数ページのみ印刷）"; }
                    else if (radioBtn_PageEven.Checked) { strShow += "（偶数ページのみ印刷）"; }
                    else if (radioBtn_PageSelect.Checked)
                    {
                        strShow += "（印刷対象：";
                        // Collapses consecutive runs into ranges. Trace for [1,2,3,5,7,8]: i=0
                        // writes "1-"; i=1 writes nothing inside a run; i=2 ends the run with "3,
                        // "; i=3 gives "5, "; i=4 starts a run with "7-"; the last writes "8". The
                        // result is "1-3, 5, 7-8".
                        for (int i = 0; i < printPageSelectNumList.Count; i++)
                        {
                            // Checking for the last item first means a one-item list prints just
                            // its number and never reads past the end at i + 1. An empty list
                            // gives "（印刷対象：ページ）".
                            if (i == printPageSelectNumList.Count - 1)
                            {
                                strShow += printPageSelectNumList[i];	//最後の数字
                            }
                            else if (i == 0)
                            {
                                strShow += printPageSelectNumList[i];	//最初の数字
                                strShow += printPageSelectNumList[i] + 1 == printPageSelectNumList[i + 1] ? "-" : ", ";//次の数字と参照し最初の文字を入力
                            }
                            else if (printPageSelectNumList[i] + 1 != printPageSelectNumList[i + 1])
                            {
                                strShow += printPageSelectNumList[i] + ", ";
                            }
                            else if (printPageSelectNumList[i] - 1 != printPageSelectNumList[i - 1])
                            {
                                strShow += printPageSelectNumList[i] + "-";
                            }
                        }
                        strShow += "ページ）";
                    }
                }

                toolStrip1.Items["pageToolStripLabel"].Text = strShow;
            }

            // Clearing the flag marks the coming page rendering as preview rather than a real
            // print.
            flgPrint = false;
            // Mono leaves the preview's controller on the document after the dialog closes (.NET
            // Framework puts the previous one back), so a later Print() would preview again.
            PrintController controller = printDocument.PrintController;
            printPreviewDialog.ShowDialog();//プレビュー表示
            printDocument.PrintController = controller;
        }
    }
}
