/*
 * Sets up the print dialog for each kind of printout and prepares the data to print. Four methods,
 * chosen by ChangeStatus from printState or called directly for search results, show, hide, enable
 * or disable the form's controls for one kind. checkPreviewData loads rows into the shared static
 * PrintData, works out the total page count and, for page selection, parses the requested pages.
 * checkPreviewReload then shows those results on the preview labels and image. printPageSkip and
 * the per-kind proceed methods move PrintData.printPos past pages that are not selected, while
 * still adding their amounts to the running totals.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ElnoZo
{
    /// <summary>
    /// 印刷情報フォーム
    /// </summary>
    public partial class PrintForm : Form
    {
        #region 設計者コード
        /// <summary>
        /// 科目選択
        /// </summary>
        public void AccountTitlePrintStatus()
        {
            // Account title mode shows the account title picker, paper and month range, and the
            // print options. Options that need other settings first, such as NoTitle and the
            // page-count controls, are shown but disabled.
            this.label_TabKind.Visible      = false;
            this.cmBox_TabKind.Visible      = false;
            this.label_AccountTitle.Visible = true;
            this.cmBox_AccountTitle.Visible = true;
            this.label_TabName.Visible      = false;
            this.cmBox_TabName.Visible      = false;
            this.label_PaperSelect.Visible  = true;
            this.cmBox_Paper.Visible        = true;
            // The paper list is rebuilt on every call, so repeated calls do not add duplicates.
            // Index 0 is always selected, which means a combo box is never left without a
            // selection.
            this.cmBox_Paper.Items.Clear();
            this.cmBox_Paper.Items.Add("Ａ４普通紙");
            this.cmBox_Paper.Items.Add("Ｂ５普通紙");
            this.cmBox_Paper.Items.Add("コクヨ経費明細帳");
            this.cmBox_Paper.SelectedIndex  = 0;
            this.label_PrintMonth1.Visible  = true;
            this.label_PrintMonth2.Visible  = true;
            this.label_PrintMonth3.Visible  = true;
            this.cmBox_StartMonth.Visible   = true;
            this.cmBox_EndMonth.Visible     = true;
            this.label_PrintPageNumber.Visible   = true;
            this.label_PrintPageNumber.Enabled   = true;
            this.chkBox_PrintPageNumber.Visible  = true;
            this.chkBox_PrintPageNumber.Enabled  = true;
            this.chkBox_NoTitle.Text             = "科目名を印刷しない";
            this.chkBox_NoTitle.Visible          = true;
            // Unlike the other modes, this mode relabels chkBox_NoTitle so that it refers to the
            // account title name.
            this.chkBox_NoTitle.Enabled          = false;
            this.label_NoTitle.Visible           = true;
            this.label_NoTitle.Enabled           = false;
            this.chkBox_PrintMonth.Visible       = true;
            this.chkBox_PrintMonth.Enabled       = true;
            this.label_PrintMonth.Visible        = true;
            this.label_PrintMonth.Enabled        = true;
            this.chkBox_PrintCompany.Visible     = true;
            this.chkBox_PrintCompany.Enabled     = true;
            this.label_PrintCompany.Visible      = true;
            this.label_PrintCompany.Enabled      = true;
            this.chkBox_AccountingPeriod.Visible = true;
            this.chkBox_AccountingPeriod.Enabled = true;
            this.label_AccountingPeriod.Visible  = true;
            this.label_AccountingPeriod.Enabled  = true;
            // The page-count checkbox, its text box and its labels stay visible but disabled, so
            // the layout is kept while input is blocked.
            this.chkBox_NumPrintPage.Visible     = true;
            this.chkBox_NumPrintPage.Enabled     = false;
            this.label_NumPrintPage.Visible      = true;
            this.label_NumPrintPage.Enabled      = false;
            this.textBox_NumPrint.Visible        = true;
            this.textBox_NumPrint.Enabled        = false;
            this.label_NumPrint1.Visible         = true;
            this.label_NumPrint1.Enabled         = false;
            this.groupBoxPrintArea.Visible       = true;
            this.groupBoxPrintFace.Visible       = true;
            // The print face group is visible but disabled, so the hole-side radio buttons that
            // checkPreviewReload reads keep their current value here.
            this.groupBoxPrintFace.Enabled       = false;
            this.radioBtn_PageAll.Enabled        = true;
            this.groupBoxPrintOption.Visible     = true;
            this.groupBoxNumPrint.Visible        = true;
            this.cmBox_FontSize.Visible          = true;
            this.label_FontSize.Visible          = true;
            this.radioBtn_Creditor.Visible       = false;
            this.radioBtn_Debtor.Visible         = false;
            this.radioBtn_Both.Visible           = false;
            this.label_NoSettings.Visible        = false;
            btn_Print.Enabled                    = true;
            btn_Preview.Enabled                  = true;
            // Mode-switch methods hide the debit/credit selector, although
            // printAccountTitlePosProceed_Cost still reads its SelectedIndex.
            cmBox_DrCrSelect.Visible             = false;
            label_DrCrSelect.Visible             = false;
        }

        /// <summary>
        /// 年間科目明細帳選択
        /// </summary>
        public void YearAccountTitlePrintStatus()
        {
            // Yearly account mode hides almost every setting. It leaves only the creditor, debtor
            // and both radio buttons, which checkPreviewData reads to decide which yearly lists to
            // build.
            this.label_TabKind.Visible      = false;
            this.cmBox_TabKind.Visible      = false;
            this.label_AccountTitle.Visible = false;
            this.cmBox_AccountTitle.Visible = false;
            this.label_TabName.Visible      = false;
            this.cmBox_TabName.Visible      = false;
            this.label_PaperSelect.Visible  = false;
            this.cmBox_Paper.Visible        = false;
            this.label_PrintMonth1.Visible  = false;
            this.label_PrintMonth2.Visible  = false;
            this.label_PrintMonth3.Visible  = false;
            this.cmBox_StartMonth.Visible   = false;
            this.cmBox_EndMonth.Visible     = false;
            this.label_PrintPageNumber.Visible  = false;
            this.chkBox_PrintPageNumber.Visible = false;
            this.chkBox_NoTitle.Visible         = false;
            this.label_NoTitle.Visible          = false;
            this.chkBox_PrintMonth.Visible       = false;
            this.label_PrintMonth.Visible        = false;
            this.chkBox_PrintCompany.Visible     = false;
            this.label_PrintCompany.Visible      = false;
            this.chkBox_AccountingPeriod.Visible = false;
            this.label_AccountingPeriod.Visible  = false;
            this.chkBox_NumPrintPage.Visible     = false;
            this.label_NumPrintPage.Visible      = false;
            this.textBox_NumPrint.Visible        = false;
            this.label_NumPrint1.Visible         = false;
            this.groupBoxPrintArea.Visible       = false;
            this.groupBoxPrintFace.Visible       = false;
            this.groupBoxPrintOption.Visible     = false;
            this.groupBoxNumPrint.Visible        = false;
            this.cmBox_FontSize.Visible          = false;
            this.label_FontSize.Visible          = false;
            this.radioBtn_Creditor.Visible       = true;
            this.radioBtn_Debtor.Visible         = true;
            this.radioBtn_Both.Visible           = true;
            this.label_NoSettings.Visible        = false;
            btn_Print.Enabled                    = true;
            btn_Preview.Enabled                  = true;
            cmBox_DrCrSelect.Visible             = false;
            label_DrCrSelect.Visible             = false;
        }

        /// <summary>
        /// 支払・入金一覧表選択
        /// </summary>
        public void PayPrintStatus()
        {
            // Payment and deposit list mode hides every setting and shows only label_NoSettings,
            // but printing and preview stay enabled.
            this.label_TabKind.Visible      = false;
            this.cmBox_TabKind.Visible      = false;
            this.label_AccountTitle.Visible = false;
            this.cmBox_AccountTitle.Visible = false;
            this.label_TabName.Visible      = false;
            this.cmBox_TabName.Visible      = false;
            this.label_PaperSelect.Visible  = false;
            this.cmBox_Paper.Visible        = false;
            this.label_PrintMonth1.Visible  = false;
            this.label_PrintMonth2.Visible  = false;
            this.label_PrintMonth3.Visible  = false;
            this.cmBox_StartMonth.Visible   = false;
            this.cmBox_EndMonth.Visible     = false;
            this.label_PrintPageNumber.Visible  = false;
            this.chkBox_PrintPageNumber.Visible = false;
            this.chkBox_NoTitle.Visible         = false;
            this.label_NoTitle.Visible          = false;
            this.chkBox_PrintMonth.Visible       = false;
            this.label_PrintMonth.Visible        = false;
            this.chkBox_PrintCompany.Visible     = false;
            this.label_PrintCompany.Visible      = false;
            this.chkBox_AccountingPeriod.Visible = false;
            this.label_AccountingPeriod.Visible  = false;
            this.chkBox_NumPrintPage.Visible     = false;
            this.label_NumPrintPage.Visible      = false;
            this.textBox_NumPrint.Visible        = false;
            this.label_NumPrint1.Visible         = false;
            this.groupBoxPrintArea.Visible       = false;
            this.groupBoxPrintFace.Visible       = false;
            this.groupBoxPrintOption.Visible     = false;
            this.groupBoxNumPrint.Visible        = false;
            this.cmBox_FontSize.Visible          = false;
            this.label_FontSize.Visible          = false;
            this.radioBtn_Creditor.Visible       = false;
            this.radioBtn_Debtor.Visible         = false;
            this.radioBtn_Both.Visible           = false;
            // label_NoSettings is turned on only in this mode. Every other status method turns it
            // off.
            this.label_NoSettings.Visible        = true;
            btn_Print.Enabled                    = true;
            btn_Preview.Enabled                  = true;
            cmBox_DrCrSelect.Visible             = false;
            label_DrCrSelect.Visible             = false;
        }

        /// <summary>
        /// 検索結果印刷選択
        /// </summary>
        public void SearchPrintStatus()
        {
            this.label_TabKind.Visible      = false;
            this.cmBox_TabKind.Visible      = false;
            this.label_AccountTitle.Visible = false;
            this.cmBox_AccountTitle.Visible = false;
            this.label_TabName.Visible      = false;
            this.cmBox_TabName.Visible      = false;
            // Search mode moves the paper label and combo box to fixed coordinates, because the
            // tab and account title rows above them are hidden here.
            this.label_PaperSelect.Location = new Point(34, 40);
            this.cmBox_Paper.Location       = new Point(122, 37);
            this.label_PaperSelect.Visible  = true;
            this.cmBox_Paper.Visible        = true;
            // Only two papers are listed in this mode. The page-count switch for SEARCH in
            // checkPreviewData handles only these two indexes.
            this.cmBox_Paper.Items.Clear();
            this.cmBox_Paper.Items.Add("Ａ４普通紙");
            this.cmBox_Paper.Items.Add("Ｂ５普通紙");
            this.cmBox_Paper.SelectedIndex  = 0;
            this.label_PrintMonth1.Visible  = false;
            this.label_PrintMonth2.Visible  = false;
            this.label_PrintMonth3.Visible  = false;
            this.cmBox_StartMonth.Visible   = false;
            this.cmBox_EndMonth.Visible     = false;
            this.label_PrintPageNumber.Visible  = true;
            this.chkBox_PrintPageNumber.Visible = true;
            this.chkBox_NoTitle.Visible         = false;
            this.label_NoTitle.Visible          = false;
            this.chkBox_PrintMonth.Visible       = false;
            this.label_PrintMonth.Visible        = false;
            this.chkBox_PrintCompany.Visible     = true;
            this.label_PrintCompany.Visible      = true;
            this.chkBox_AccountingPeriod.Visible = true;
            this.label_AccountingPeriod.Visible  = true;
            this.chkBox_NumPrintPage.Visible     = false;
            this.label_NumPrintPage.Visible      = false;
            this.textBox_NumPrint.Visible        = false;
            this.label_NumPrint1.Visible         = false;
            this.groupBoxPrintArea.Visible       = true;
            // Search mode forces "all pages", so the page selection parser is skipped until the
            // user picks another option.
            this.radioBtn_PageAll.Checked        = true;
            this.groupBoxPrintFace.Visible       = false;
            this.groupBoxPrintOption.Visible     = true;
            this.groupBoxNumPrint.Visible        = false;
            this.cmBox_FontSize.Visible          = true;
            this.label_FontSize.Visible          = true;
            this.radioBtn_Creditor.Visible       = false;
            this.radioBtn_Debtor.Visible         = false;
            this.radioBtn_Both.Visible           = false;
            this.label_NoSettings.Visible        = false;
            btn_Print.Enabled                    = true;
            btn_Preview.Enabled                  = true;
            cmBox_DrCrSelect.Visible             = false;
            label_DrCrSelect.Visible             = false;

            // The new height is taken from the current size minus panel1's height, so every call
            // removes that height again.
            Size size = this.Size;
            size.Height -= this.panel1.Height;
            this.MinimumSize = size;
            this.MaximumSize = size;
            // MinimumSize and MaximumSize are both set to the same size before Size is assigned,
            // which pins the form at exactly this size.
            this.Size = size;
        } 

        /// <summary>
        /// 設計書にしたがい、フォームの各コンポーネントを表示・非表示・有効・無効などに設定する
        /// </summary>
        public void ChangeStatus()
        {
            // Only four states are dispatched here. Any other printState value, including SEARCH,
            // leaves the controls as they are.
            switch (this.printState) {
                // 内訳明細表
                case (int)PRINT_STATE.TAB:
                    this.TabPrintStatus();
                    break;
                // 科目明細表
                case (int)PRINT_STATE.ACCOUNT_TITLE:
                    this.AccountTitlePrintStatus();
                    break;
                // 年間科目明細表
                case (int)PRINT_STATE.YEAR_ACCOUNT:
                    this.YearAccountTitlePrintStatus();
                    break;
                // 支払・入金一覧表
                case (int)PRINT_STATE.PAY:
                    this.PayPrintStatus();
                    break;
            }
        }

        /**
        * @brief 印刷ページ選択数値設定メソッド
        * @param なし
        * @return 【bool：true】設定に問題なし
        * @return 【bool：false】設定に問題あり
        */
        private bool CreatePrintPageSelectNumList()
        {
            // When the select-pages option is not checked, the method returns true and leaves both
            // page lists as they were.
            if (radioBtn_PageSelect.Checked) {
                int i;

                // The text is checked by CompLib.StrCheck.isPagePrint before any parsing. When the
                // check rejects it, the user gets a message, focus moves back to the text box and
                // the method returns false.
                if (!CompLib.StrCheck.isPagePrint(textBox_PageSelect.Text)) {
                    MessageBox.Show("指定ページの入力形式に誤りがあります" + "\n" +
                                     "複数ページを指定する場合はカンマ(,)" + "\n" +
                                     "連続したページを指定する場合はハイフン(-)" + "\n" +
                                     "を入力してください", "確認");
                    this.textBox_PageSelect.Focus();
                    return     false;
                }
                else {
                    // The text is split on commas into items. Each item is either a single page
                    // such as "7" or a range such as "2-4".
                    printPageSelectStr = textBox_PageSelect.Text.Split(',');
                    printPageSelectTmpList.Clear();
                    printPageSelectNumList.Clear();

                    foreach (string str in printPageSelectStr) {
                        // IndexOf finds the first hyphen. The number before it is the start of the
                        // range and the number after it is the end.
                        int ind = str.IndexOf('-');

                        // ハイフンがある
                        if (ind >= 0) {
                            // A range must go strictly upward. For example, "5-3" and "4-4" are
                            // both rejected, and the method returns false with the lists only
                            // partly filled.
                            if (Int32.Parse(str.Substring(0, ind)) >= Int32.Parse(str.Substring(ind+1))) {
                                MessageBox.Show("ハイフン(-)の指定に誤りがあります");
                                return     false;
                            }

                            // A range is expanded into every page it covers. For example, "2-4"
                            // adds 2, 3 and 4 to the temporary list.
                            for (i = Int32.Parse(str.Substring(0, ind));
                                i <= Int32.Parse(str.Substring(ind+1));
                                i++) {
                                this.printPageSelectTmpList.Add(i);
                            }
                        }
                        // ハイフンがない
                        else {
                            printPageSelectTmpList.Add(Int32.Parse(str));
                        }
                    }

                    // Sorting puts duplicates next to each other, which lets the loop below drop
                    // them by comparing each page only with the last one it kept.
                    printPageSelectTmpList.Sort();

                    // Example: "3,1-3" produces [3,1,2,3], which sorts to [1,2,3,3] and is stored
                    // as [1,2,3].
                    for (i = 0; i < printPageSelectTmpList.Count; i++) {
                        // Every page must be within PrintData.printPageNum, so checkPreviewData
                        // must compute the page count before calling this method. The first page
                        // above the total stops the whole parse.
                        if (printPageSelectTmpList[i] <= PrintData.printPageNum) {
                            if (i > 0) {
                                // When i > 0, the list already holds at least one page, because
                                // index 0 either added a page or returned. Reading the last
                                // element is therefore within range.
                                if (this.printPageSelectNumList[this.printPageSelectNumList.Count - 1] != this.printPageSelectTmpList[i]) {
                                    this.printPageSelectNumList.Add(this.printPageSelectTmpList[i]);
                                }
                            }
                            else {
                                this.printPageSelectNumList.Add(this.printPageSelectTmpList[i]);
                            }
                        }
                        else {
                            // Because the list is sorted, the first page above the total is the
                            // smallest such page. Pages before it have already been stored when
                            // the method returns false.
                            MessageBox.Show("指定されたページが総ページ数を超えています" + "\n" +
                                PrintData.printPageNum + 
                                "ページ以内のページを指定してください");

                            return false;
                        }
                    }
                }
            }
            // This true covers both a successful parse and any mode other than page selection.
            return true;
        }

        /// <summary>
        /// 印刷ページ選択時のページ数を取得し、
        /// 印刷ページ指定ページ番号を超えたページとなった場合、
        /// 次のページに処理の対象ページを移す
        /// </summary>
        /// <param name="printPage">印刷ページ指定番号</param>
        /// <param name="LINE_NUM">１ページの行数</param>
        private void printPageSkip(int printPage, int LINE_NUM)
        {
            // The page number comes from the row position. For example, with 30 lines per page and
            // printPos 65, this gives 65/30+1 = 3.
            printPage = PrintData.printPos / LINE_NUM + 1;

            // Whole pages are skipped until the page at printPos is in printPageSelectNumList or
            // no rows are left. The printPage value worked out here stays inside this method.
            while (printPageSelectNumList.IndexOf(printPage) < 0 && 
                PrintData.printPos < PrintData.data.Count)
            {
                // Only the tab, account title and search states have a step that advances the
                // position here.
                switch (this.printState)
                {
                    // 内訳明細表
                    case (int)PRINT_STATE.TAB:
                        this.printTabPosProceed(LINE_NUM);
                        break;
                    // 科目明細表 
                    case (int)PRINT_STATE.ACCOUNT_TITLE:
                        // The expense ledger form has its own step, which adds to only one of the
                        // two totals.
                        int paperKind = this.getPrintPaperKind();
                        if (paperKind == (int)PRINT_PAPER.A4_CORRECT_COST_FORM) {
                            this.printAccountTitlePosProceed_Cost(LINE_NUM);
                        }
                        else {
                            this.printAccountTitlePosProceed(LINE_NUM);
                        }
                        break;
                    // 検索結果
                    case (int)PRINT_STATE.SEARCH: 
                        this.printSearchPosProceed(LINE_NUM);
                        break;
                }

                // The page number is worked out again after each step. Each step moves printPos
                // forward by at most one page of LINE_NUM rows.
                printPage = PrintData.printPos / LINE_NUM + 1;
            }
        }

        /// <summary>
        /// ページの印刷位置を進める
        /// （内訳明細表用）
        /// </summary>
        /// <param name="LINE_NUM">1ページの印刷行数</param>
        private void printTabPosProceed(int LINE_NUM)
        {
            // Skips one page of tab rows while updating the same totals and running balance that
            // printing would update, so later pages show correct carried amounts.
            int printLine = 0;

            while (printLine < LINE_NUM && PrintData.printPos < PrintData.data.Count)
            {
                // 借方金額を合計
                PrintData.totalDebtor   += PrintData.data[PrintData.printPos].debtor;
                // 貸方金額を合計
                PrintData.totalCreditor += PrintData.data[PrintData.printPos].creditor;
                // 累計額に貸借を反映させる                                      
                PrintData.balance       += PrintData.data[PrintData.printPos].debtor;
                // The running balance rises with debtor amounts and falls with creditor amounts.
                // For example, a balance of 1000 with debtor 200 and creditor 50 becomes 1150.
                PrintData.balance       -= PrintData.data[PrintData.printPos].creditor;

                // Both the line counter and printPos advance once per row. The loop stops after
                // LINE_NUM rows or at the end of the data, whichever comes first.
                printLine++;

                PrintData.printPos++;
            }
        }

        /// <summary>
        /// ページの印刷位置を進める
        /// （科目別明細表用）
        /// </summary>
        /// <param name="LINE_NUM">1ページの印刷行数</param>
        private void printAccountTitlePosProceed(int LINE_NUM)
        {
            // Skips one page of account title rows. The tab of each row is looked up by idTab,
            // because its kind decides which amount column counts toward which total.
            int printLine = 0;

            while (printLine < LINE_NUM && PrintData.printPos < PrintData.data.Count)
            {
                string errorString, warningString;
                TabData tmpTab;
                dataset.tab.getById(out errorString, out warningString,
                    out tmpTab, PrintData.data[PrintData.printPos].idTab);

                // When the tab kind is 4, debtor goes to totalDebtor and creditor to
                // totalCreditor. For any other kind the two columns are swapped.
                PrintData.totalDebtor   += (tmpTab.kind == 4) 
                                            ? PrintData.data[PrintData.printPos].debtor   
                                            : PrintData.data[PrintData.printPos].creditor;
                PrintData.totalCreditor += (tmpTab.kind == 4) 
                                            ? PrintData.data[PrintData.printPos].creditor 
                                            : PrintData.data[PrintData.printPos].debtor;

                printLine++;
                PrintData.printPos++;
            }
        }

        /// <summary>
        /// ページの印刷位置を進める
        /// （科目別明細表用（経費明細帳））
        /// </summary>
        /// <param name="LINE_NUM">1ページの印刷行数</param>
        private void printAccountTitlePosProceed_Cost(int LINE_NUM)
        {
            int printLine = 0;

            while (printLine < LINE_NUM && PrintData.printPos < PrintData.data.Count)
            {
                string errorString, warningString;
                TabData tmpTab;
                dataset.tab.getById(out errorString, out warningString,
                    out tmpTab, PrintData.data[PrintData.printPos].idTab);

                decimal tmp; 
                // Only one total changes per row. Selector index 0 adds to totalDebtor, and any
                // other index adds to totalCreditor.
                if (this.cmBox_DrCrSelect.SelectedIndex == 0) {
                    tmp = (tmpTab.kind == 4) 
                            ? PrintData.data[PrintData.printPos].debtor   
                            : PrintData.data[PrintData.printPos].creditor;
                    PrintData.totalDebtor   += tmp;
                }
                else {
                    // For index 0, the amount is debtor when the kind is 4 and creditor otherwise.
                    // This branch takes the opposite column.
                    tmp = (tmpTab.kind == 4) 
                            ? PrintData.data[PrintData.printPos].creditor   
                            : PrintData.data[PrintData.printPos].debtor;
                    PrintData.totalCreditor   += tmp;
                }

                printLine++;
                PrintData.printPos++;
            }
        }

        /// <summary>
        /// ページの印刷位置を進める
        /// （検索結果印刷用）
        /// </summary>
        /// <param name="LINE_NUM">1ページの印刷行数</param>
        private void printSearchPosProceed(int LINE_NUM)
        {
            // Uses the same per-row rule as printAccountTitlePosProceed: the tab kind 4 decides
            // how the two columns are assigned to the two totals.
            int printLine = 0;

            while (printLine < LINE_NUM && PrintData.printPos < PrintData.data.Count)
            {
                string errorString, warningString;
                TabData tmpTab;
                dataset.tab.getById(out errorString, out warningString,
                    out tmpTab, PrintData.data[PrintData.printPos].idTab);

                PrintData.totalDebtor   += (tmpTab.kind == 4) 
                                            ? PrintData.data[PrintData.printPos].debtor   
                                            : PrintData.data[PrintData.printPos].creditor;
                PrintData.totalCreditor += (tmpTab.kind == 4) 
                                            ? PrintData.data[PrintData.printPos].creditor 
                                            : PrintData.data[PrintData.printPos].debtor;

                printLine++;

                PrintData.printPos++;
            }
        }

        /// <summary>
        /// プレビュー表示できるか、
        /// 条件に合致する印刷データが存在するかをチェックする。
        /// データが1件も無い場合False
        /// </summary>
        /// <returns>True プレビューできる、
        /// False プレビューできない</returns>
        private bool checkPreviewData()
        {
            // Fills PrintData for the current printState and sets PrintData.printPageNum. Returns
            // false when there is nothing to print or the page selection is invalid.
            int debtorNum, creditorNum;
            int startDate, endDate, maxLine;
            maxLine = 0;

            string warningString, errorString;
            List<TransactionData>       tmpTransactionList;
            TabData                     tab;                    // テンポラリのデータ入力
            decimal      tmp;
            YearAccountTitleRow         tmpYearRow;
            bool                        findFlag;
            int                         j;
             
            // setPrintPaper is called before the switch, so the paper choice is applied before any
            // page counts are worked out.
            this.setPrintPaper();

            switch (this.printState)
            {
                // 内訳明細表
                case (int)PRINT_STATE.TAB:
                    // 時間関係の検索条件の決定
                    startDate   = this.getSelectDate(this.cmBox_StartMonth.SelectedIndex - 1, 1);
                    // The tab search uses 0 and endDate as its date bounds, so it returns every
                    // row up to the end month. Rows before startDate are then folded into the
                    // opening balance below.
                    endDate     = this.getSelectDate(this.cmBox_EndMonth.SelectedIndex - 1, 31);
                    // 検索処理
                    this.dataset.getSearchData(out errorString, out warningString, out PrintData.data, 
                        false, tabList[this.cmBox_TabName.SelectedIndex].id, true, 0, 
                        false, "", false, "", true, 0, endDate, false, 0, 0);

                    // 前月繰越のみ 
                    PrintData.balance = this.tabList[this.cmBox_TabName.SelectedIndex].initialBalance;

                    // 検索日が始まる前の取引を前月繰越に入れてから削除
                    while (PrintData.data.Count > 0 && PrintData.data[0].date < startDate) { 
                        // Starting from the tab's initialBalance, each early row adds its debtor
                        // and subtracts its creditor, and is then removed. Only leading rows are
                        // folded, so the carried balance matches when the rows come in date order.
                        PrintData.balance += PrintData.data[0].debtor;
                        PrintData.balance -= PrintData.data[0].creditor;
                        PrintData.data.RemoveAt(0);
                    }

                    // 総ページ数の計算
                    switch (this.cmBox_Paper.SelectedIndex)
                    {
                        case (int)PRINT_PAPER.A4_PLAIN:         { maxLine = LINE_NUM_TAB_A4; break; } // A4
                        case (int)PRINT_PAPER.B5_PLAIN:         { maxLine = LINE_NUM_TAB_B5; break; } // B5
                        case (int)PRINT_PAPER.A4_CORRECT_PAY:   { maxLine = LINE_NUM_TAB_CASH; break; } // A4ヨコ穴あり
                        case (int)PRINT_PAPER.A4_CORRECT_ACCOUNT:   { maxLine = LINE_NUM_TAB_BANK; break; } // A4ヨコ穴あり
                    }

                    // Page count is a ceiling division. For example, 61 rows at 30 lines per page
                    // gives 61/30 = 2, plus 1 for the remainder, which is 3 pages. The paper index
                    // must match a case above so that maxLine is not 0.
                    PrintData.printPageNum = PrintData.data.Count / maxLine + (PrintData.data.Count % maxLine == 0 ? 0 : 1);

                    // ページ選択
                    if (PrintData.printPos >= PrintData.data.Count)     return false;
                    else if (!this.CreatePrintPageSelectNumList())    return false;
                    // If printPos is already at or past the row count, as with an empty result
                    // when printPos is 0, the method returns false before the page selection is
                    // parsed.
                    break;
                // 科目別明細表
                case (int)PRINT_STATE.ACCOUNT_TITLE:
                    // 時間関係の検索条件の決定
                    startDate   = this.getSelectDate(this.cmBox_StartMonth.SelectedIndex - 1, 1);
                    // Unlike the tab case, the account title search is limited to startDate
                    // through endDate, and no balance is carried forward.
                    endDate     = this.getSelectDate(this.cmBox_EndMonth.SelectedIndex - 1, 31);
                    // 検索処理
                    this.dataset.getSearchData(out errorString, out warningString, out PrintData.data, 
                        true, 0, false, accountTitleList[this.cmBox_AccountTitle.SelectedIndex].id, 
                        false, "", false, "", true, startDate, endDate, false, 0, 0);

                    // 総ページ数の計算
                    switch (this.cmBox_Paper.SelectedIndex)
                    {
                        // Plain A4 and B5 use the same ceiling division as the tab case, each with
                        // its own line count.
                        case (int)PRINT_PAPER.A4_PLAIN:         
                            { 
                                maxLine = LINE_NUM_ACCOUNTTITLE_A4; 
                                PrintData.printPageNum = PrintData.data.Count / maxLine + (PrintData.data.Count % maxLine == 0 ? 0 : 1);
                                break;
                            } // A4
                        case (int)PRINT_PAPER.B5_PLAIN:         
                            { 
                                maxLine = LINE_NUM_ACCOUNTTITLE_B5; 
                                PrintData.printPageNum = PrintData.data.Count / maxLine + (PrintData.data.Count % maxLine == 0 ? 0 : 1);
                                break;
                            } // B5
                        case (int)PRINT_PAPER.A4_CORRECT_PAY:   
                            {
                                // This paper case fits one more row on the first page than on the
                                // pages after it.
                                maxLine = LINE_NUM_ACCOUNTTITLE_COST;
                                // Up to maxLine + 1 rows fit on one page. For example, with
                                // maxLine 20, 21 rows give one page.
                                if (PrintData.data.Count <= (maxLine + 1)) {
                                    PrintData.printPageNum = 1;
                                }
                                else {

                                    // After the first page, the remaining rows are divided by
                                    // maxLine and rounded up. For example, with maxLine 20 and 50
                                    // rows, 29 remain, so 1 + 1 + 1 = 3 pages (21, 20 and 9 rows).
                                    PrintData.printPageNum = 1 + ((PrintData.data.Count - maxLine - 1) / maxLine) + ((PrintData.data.Count - maxLine - 1) % maxLine == 0 ? 0 : 1);
                                }
                                break;
                            } // A4ヨコ穴あり
                    }

                    // ページ選択
                    if (PrintData.printPos >= PrintData.data.Count)     return false;
                    else if (!this.CreatePrintPageSelectNumList())    return false;
                    break;
                // 年間科目別明細票
                case (int)PRINT_STATE.YEAR_ACCOUNT: 
                    // The yearly mode builds lists of account titles rather than transaction rows,
                    // using a single search whose results are scanned once for each title.
                    tmpTransactionList = new List<TransactionData>();
                    // 検索処理
                    this.dataset.getSearchData(out errorString, out warningString, out tmpTransactionList, 
                        true, 0, true, 0, false, "", false, "", false, 0, 0, false, 0, 0);

                    // 総ページ数計算
                    if (this.radioBtn_Debtor.Checked || this.radioBtn_Both.Checked) {
                        // Titles are read in order by index. A title joins the debtor list if any
                        // of its transactions has a non-zero amount in the column chosen by its
                        // tab kind: debtor when the kind is 4, creditor otherwise.
                        for (uint i = 0; i < dataset.accountTitle.count; i++)  { 
                            tmpYearRow = new YearAccountTitleRow();
                            // A new YearAccountTitleRow is created for each title, so each entry
                            // added to a list is a separate object.
                            dataset.accountTitle.getByOrder(out errorString, out warningString,
                                out tmpYearRow.accountTitle, 0, i);

                            // 中間科目は無視
                            if (tmpYearRow.accountTitle.intendTab == false) {
                                // 貸借どちらかにあるかのチェック
                                findFlag = false;

                                // The inner loop scans every transaction for each title, which
                                // costs titles times transactions steps, with one tab lookup for
                                // each match.
                                for (j = 0; j < tmpTransactionList.Count; j++)
                                {
                                    // 同じ科目IDを発見したとき
                                    if (tmpTransactionList[j].idAccountTitle == 
                                        tmpYearRow.accountTitle.id) {
                                        dataset.tab.getById(out errorString, out warningString,
                                            out tab, tmpTransactionList[j].idTab);
                                        // A zero amount in the chosen column does not count. A
                                        // title with only such rows is left out of the list.
                                        tmp = (tab.kind == 4) 
                                                ? tmpTransactionList[j].debtor 
                                                : tmpTransactionList[j].creditor;
                                        // 借方貸方のいずれかに０以外の数字があれば、
                                        // レコードとして認める
                                        if (tmp != 0) {
                                            findFlag = true;
                                        }
                                    }
                                }

                                // 見つかった場合は、レコードに追加する
                                if (findFlag == true) {
                                    // Rows are added to PrintData's lists without clearing them
                                    // here, so whatever those lists held before this call is kept.
                                    PrintData.dataYearAccountTitleDebtor.Add(tmpYearRow);
                                }
                            }
                        }
                    }

                    // The creditor pass repeats the debtor pass with the columns swapped: creditor
                    // when the kind is 4, debtor otherwise.
                    if (this.radioBtn_Creditor.Checked || this.radioBtn_Both.Checked) {
                        for (uint i = 0; i < dataset.accountTitle.count; i++) {
                            tmpYearRow = new YearAccountTitleRow();
                            dataset.accountTitle.getByOrder(out errorString, out warningString,
                                out tmpYearRow.accountTitle, 0, i);

                            // 中間科目は無視
                            if (tmpYearRow.accountTitle.intendTab == false) {
                                // 貸借どちらかにあるかのチェック
                                findFlag = false;

                                for (j = 0; j < tmpTransactionList.Count; j++)
                                {
                                    // 同じ科目IDを発見したとき
                                    if (tmpTransactionList[j].idAccountTitle == 
                                        tmpYearRow.accountTitle.id) {
                                        dataset.tab.getById(out errorString, out warningString,
                                            out tab, tmpTransactionList[j].idTab);
                                        // This is the reverse of the debtor pass, so a single
                                        // transaction can make its title appear in both lists.
                                        tmp = (tab.kind == 4) 
                                                ? tmpTransactionList[j].creditor 
                                                : tmpTransactionList[j].debtor;
                                        // 借方貸方のいずれかに０以外の数字があれば、
                                        // レコードとして認める
                                        if (tmp != 0) {
                                            findFlag = true;
                                        }
                                    }
                                }

                                // 見つかった場合は、ページに追加する
                                if (findFlag == true) {
                                    PrintData.dataYearAccountTitleCreditor.Add(tmpYearRow);
                                }
                            }
                        }
                    }

                    // If neither list holds a title, there is nothing to preview and the method
                    // returns false.
                    if (PrintData.dataYearAccountTitleDebtor.Count <= 0 && 
                        PrintData.dataYearAccountTitleCreditor.Count <= 0) {
                        return false;
                    }

                    // Each yearly page holds 32 account titles.
                    maxLine = 32;

                    // A list counts toward the page total only if its radio button, or "both", is
                    // checked.
                    int creCount = (this.radioBtn_Creditor.Checked || 
                                        this.radioBtn_Both.Checked) 
                                    ? PrintData.dataYearAccountTitleCreditor.Count 
                                    : 0;
                    int debCount = (this.radioBtn_Debtor.Checked|| 
                                        this.radioBtn_Both.Checked) 
                                    ? PrintData.dataYearAccountTitleDebtor.Count 
                                    : 0;

                    // Debtor and creditor titles are paged separately and each is rounded up. For
                    // example, 40 debtor and 10 creditor titles with "both" give 2 + 1 = 3 pages.
                    creditorNum = creCount / maxLine + ((creCount % maxLine == 0) ? 0 : 1);
                    debtorNum = debCount / maxLine + ((debCount % maxLine == 0) ? 0 : 1);

                    // The yearly case does not check printPos or parse a page selection.
                    PrintData.printPageNum = creditorNum + debtorNum;

                    break;
                // Search printing reuses the rows the form has already searched. Assigning the
                // List shares the same object with searchData rather than copying it.
                case (int)PRINT_STATE.SEARCH: 
                    // 検索条件が決定されているので、データをそのまま移行させる
                    PrintData.data = this.searchData;

                    // Only the A4 and B5 plain papers are handled, which matches the two papers
                    // that SearchPrintStatus lists.
                    switch (this.cmBox_Paper.SelectedIndex)
                    {
                        case (int)PRINT_PAPER.A4_PLAIN:         { maxLine = LINE_NUM_SEARCH_A4; break;    } // A4
                        case (int)PRINT_PAPER.B5_PLAIN:         { maxLine = LINE_NUM_SEARCH_B5; break;    } // B5
                    }

                    // Same ceiling division as the tab case, using the search line counts.
                    PrintData.printPageNum = PrintData.data.Count / maxLine + (PrintData.data.Count % maxLine == 0 ? 0 : 1);

                    // Like the tab and account title cases, the page selection is parsed only
                    // after printPageNum is set, because the parser checks pages against it.
                    if (PrintData.printPos >= PrintData.data.Count)     return false;
                    else if (!this.CreatePrintPageSelectNumList())    return false;
                    break; 
            }
            // States without a case, such as PAY, reach here and return true without loading any
            // data.
            return true;
        }

        /// <summary>
        /// プレビュー表示画面をリロードする、
        /// （遷移状態・各パーツの設定状態などによって
        /// プレビュー表示内容を再描画させるような）
        /// </summary>
        private void checkPreviewReload()
        {
            // Refreshes the preview labels and image from the current control values and
            // PrintData.printPageNum, so checkPreviewData should run first for the totals to be
            // current.
            this.label_PrintPaper.Visible = true;
            this.label_TotalPage.Visible = true;
            this.label_PrintPage.Visible = true;
            this.label_CautionString.Visible = false;

            // The paper label shows the combo box text. A hole-side suffix is added further down
            // for the hole-punched papers.
            this.label_PrintPaper.Text = "[ 印刷用紙 ] " + this.cmBox_Paper.Text;
            this.label_TotalPage.Text = "[ 総ページ数 ] " +
                PrintData.printPageNum.ToString() + "ページ";

            this.label_PrintPage.Text = "[ 印刷対象 ] ";
            // The yearly account radio button also counts as "all pages" in this label.
            if (this.radioBtn_PageAll.Checked || 
                this.radioBtn_YearAccountTitle.Checked) {
                this.label_PrintPage.Text += "全ページ";
            }
            else if (this.radioBtn_PageOdd.Checked) {
                this.label_PrintPage.Text += "奇数ページ";
            }
            else if (this.radioBtn_PageEven.Checked) {
                this.label_PrintPage.Text += "偶数ページ";
            }
            else if (this.radioBtn_PageSelect.Checked) {
                // For a page selection, the sorted, duplicate-free list is turned into a short
                // string of ranges. The loop also records whether the selection mixes odd and even
                // pages.
                bool printCautionFlag = false;
                // 印刷ページ指定されたページ配列での奇数偶数ページ指定番号
                int tmp = 0;
                String tmpStr = "";

                // Example: [1,2,3,5,7,8] produces "1-", then nothing for 2, then "3, ", "5, ",
                // "7-", and finally "8", giving "1-3, 5, 7-8".
                for (int i = 0; i < this.printPageSelectNumList.Count; i++)
                {
                    // The first page is written and followed by "-" when the next page follows on
                    // directly, or by ", " otherwise.
                    if (i == 0) {
                        tmpStr = this.printPageSelectNumList[i].ToString();
                        if (this.printPageSelectNumList.Count > 1) {
                            tmpStr += ((this.printPageSelectNumList[i] + 1) ==
                                         this.printPageSelectNumList[i + 1])
                                         ? "-" 
                                         : ", ";
                            // The parity of the first page is stored only when more than one page
                            // is selected. A single page therefore never raises the caution flag.
                            tmp = this.printPageSelectNumList[i] % 2;
                        }
                    }
                    else if (i == (this.printPageSelectNumList.Count - 1)) {
                        // The last page is always written in full, closing any open range or
                        // standing on its own after ", ".
                        tmpStr += this.printPageSelectNumList[i];
                        // 連続ページが奇数偶数混じっていないかの判定                      
                        printCautionFlag = (tmp == (this.printPageSelectNumList[i] % 2))
                            ? printCautionFlag
                            : true;
                    }
                    else {
                        // A middle page is written with ", " when the next page does not follow
                        // it, with "-" when it starts a new run, and not at all when it lies
                        // inside a run.
                        tmpStr += (this.printPageSelectNumList[i] + 1) !=
                                    this.printPageSelectNumList[i + 1]
                                        ? this.printPageSelectNumList[i] + ", "
                                        : (this.printPageSelectNumList[i] - 1) !=
                                            this.printPageSelectNumList[i - 1]
                                                ? this.printPageSelectNumList[i] + "-"
                                                : "";
                        // 連続ページが奇数偶数混じっていないかの判定    
                        printCautionFlag = (tmp == (this.printPageSelectNumList[i] % 2))
                            ? printCautionFlag
                            : true;
                    }   

                }

                // Up to 33 characters of the page string are shown in the label.
                int maxNum = 33;

                // A longer string is cut at the last comma within the first 33 characters and ends
                // with "...ページ". This keeps whole page numbers and ranges in the label.
                this.label_PrintPage.Text += tmpStr.Length > maxNum
                    ? tmpStr.Substring(0, tmpStr.Substring(0, maxNum).LastIndexOf(','))
                        + "...ページ"
                    : tmpStr + "ページ";

                // コピー注意パーツ表示
                if ( (this.getPrintPaperKind() == (int)PRINT_PAPER.A4_CORRECT_PAY) ||
                     (this.getPrintPaperKind() == (int)PRINT_PAPER.A4_CORRECT_COST_FORM) ||
                     (this.getPrintPaperKind() == (int)PRINT_PAPER.A4_CORRECT_ACCOUNT)) {
                    // For the three hole-punched A4 paper kinds, the caution label appears when
                    // the selected pages are not all odd or all even.
                    if (printCautionFlag) {
                        this.label_CautionString.Visible = true;
                    }
                }
            }

            // Hole-punched papers show a left-hole or right-hole image depending on
            // radioBtn_LeftHole, and add the chosen side to the paper label.
            if ( (this.getPrintPaperKind() == (int)PRINT_PAPER.A4_CORRECT_PAY) ||
                 (this.getPrintPaperKind() == (int)PRINT_PAPER.A4_CORRECT_COST_FORM) ||
                 (this.getPrintPaperKind() == (int)PRINT_PAPER.A4_CORRECT_ACCOUNT)) {
                if (this.radioBtn_LeftHole.Checked) this.PreviewImage.Image = Properties.Resources.leftHole;
                else this.PreviewImage.Image = Properties.Resources.rightHole;

                this.label_PrintPaper.Text += this.radioBtn_LeftHole.Checked
                            ? "（左穴面）"
                            : "（右穴面）";
            }
            else {
                // Other papers show a landscape image for the yearly account mode and a portrait
                // image for every other mode.
                if (this.radioBtn_YearAccountTitle.Checked)
                    this.PreviewImage.Image = Properties.Resources.normal_landscape;
                else
                    this.PreviewImage.Image = Properties.Resources.normal_portrait;
            }
        }

        #endregion

        /// <summary>
        /// <para>フォームに配置されたコンポーネントを破棄します。</para>
        /// <para>[引数]</para>
        /// <para>コンポーネントを破棄する場合true、破棄しない場合false</para>
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer-created components are released only on explicit disposal, and only if the
            // container exists. Base disposal runs in every case.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
