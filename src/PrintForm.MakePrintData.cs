/*
 * Builds the data for one of five printouts and then draws it page by page. The five printouts are
 * a tab's transactions with a carried-forward balance, an account title's transactions in a date
 * range, per-title monthly totals with included tax, per-tab cut-off sums laid out by pay month,
 * and the form's existing search results. makePrintData picks the paper through setPrintPaper and
 * fills PrintData with rows, a page count, a starting row position and running totals, returning
 * false with a message when nothing is left to print. printDocument_PrintPage then hands each page
 * event to a layout routine chosen by the same printState and paper index. Small helpers turn
 * fiscal month offsets into YYYYMMDD, dates into fiscal month slots, and tax-inclusive amounts
 * into their tax.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing.Printing;

namespace ElnoZo
{
    public partial class PrintForm : Form
    {
        /// <summary>
        /// 印刷の為のデータを作成する
        /// </summary>
        /// <returns></returns>
        private bool makePrintData()
        {
            // The paper is set before any rows are gathered, from the same printState and
            // cmBox_Paper values that choose the rows per page below, so a new paper option has to
            // be added to getPrintPaperKind, setPrintPaper, this method and
            // printDocument_PrintPage together.
            this.setPrintPaper();

            #region 出納帳・集計表の為のデータ作成
            // Tabの現金出納帳の為のデータ作成
            if(printState == (int)PRINT_STATE.TAB)
            {
                // The month boxes are offset by one, so index 0 gives an adjustment of -1, which
                // getSelectDate turns back into the business year's first month: with
                // companyData.month 4, index 0 gives (4 - 1) % 12 + 1 = 4, so the range starts on
                // day 1 of that month.
                int startDate = this.getSelectDate(this.cmBox_StartMonth.SelectedIndex - 1, 1);
                // Day 31 is used for every month; as the inclusive upper end of a YYYYMMDD
                // comparison it still sorts after every real day of the month, short months
                // included.
                int endDate = this.getSelectDate(this.cmBox_EndMonth.SelectedIndex - 1, 31);
                string errorMessage, errorCaption;

                // The lower date bound passed here is 0, so the tab's rows from before startDate
                // come back too; the loop below needs them to build the opening balance before it
                // drops them.
                dataset.getSearchData(out errorMessage, out errorCaption
                    , out PrintData.data               // 取得したデータ格納
                    , false                            // 条件 : 他科目検索
                    , tabList[cmBox_TabName.SelectedIndex].id // 条件 : 指定したTabのID
                    , true                             // 条件 : 全期間で検索
                    , 0                                // 条件 : 検索対象から除外する科目
                    , false                            // 条件 : 全Tabで検索
                    , ""                               // 条件 : 件名
                    , false                            // 条件 : '件名'の文字列で検索
                    , ""                               // 条件 : [詳細]のテキスト
                    , true                             // 条件 : 日付で絞り込む
                    , 0                                // 条件 : 引数で指定した印刷開始日より前の期間を検索対象から除外
                    , endDate                       // 条件 : 引数で指定した印刷終了日より後の期間を検索対象から除外
                    , false                            // 条件 : 金額で絞り込む
                    , 0                                // 条件 : 指定した金額の最小値
                    , 0                                // 条件 : 指定した金額の最大値
                    );

                // The opening balance starts from the tab's initial balance and changes by debtor
                // minus creditor for each earlier row.
                PrintData.balance = this.tabList[this.cmBox_TabName.SelectedIndex].initialBalance;
                // Only leading rows are folded in and removed, and the loop stops at the first row
                // dated on or after startDate, so the carry-forward is complete only when rows
                // come back in ascending date order. Example: initial balance 1000 and two earlier
                // rows, debtor 500 and creditor 200, leave a balance of 1300, and both rows are
                // removed.
                while (PrintData.data.Count > 0 && PrintData.data[0].date < startDate)
                {
                    PrintData.balance += PrintData.data[0].debtor;
                    PrintData.balance -= PrintData.data[0].creditor;
                    PrintData.data.RemoveAt(0);
                }

                int lineNum = 0;
                // These four indexes map to the same layouts that getPrintPaperKind and
                // printDocument_PrintPage use for this state; an index with no case leaves lineNum
                // at 0.
                switch (this.cmBox_Paper.SelectedIndex)
                {
                    case 0: // A4
                        lineNum = LINE_NUM_TAB_A4;
                        break;
                    case 1: // B5
                        lineNum = LINE_NUM_TAB_B5;
                        break;
                    case 2: // コクヨB5_101（横）
                        lineNum = LINE_NUM_TAB_CASH;
                        break;
                    case 3: // コクヨB5_108（横）
                        lineNum = LINE_NUM_TAB_BANK;
                        break;
                }
                // Ceiling division: 45 rows at 20 per page give 2 + 1 = 3 pages, while exactly 40
                // rows give 2. A lineNum of 0 would make this division throw.
                PrintData.printPageNum = PrintData.data.Count / lineNum + (PrintData.data.Count % lineNum == 0 ? 0 : 1);

                // 奇数行印刷チェック用
                if (this.radioBtn_PageEven.Checked)
                {
                    // With this option the first page's rows are consumed before printing starts.
                    // Each row is added to the totals and the balance, and printPos moves past it,
                    // so output from printPos begins on the second page and carries the figures
                    // the first page would have left.
                    for (int i = 0; i < PrintData.data.Count && i < lineNum; i++)
                    {
                        PrintData.totalDebtor += PrintData.data[i].debtor;
                        PrintData.totalCreditor += PrintData.data[i].creditor;
                        PrintData.balance += PrintData.data[i].debtor;
                        PrintData.balance -= PrintData.data[i].creditor;
                        PrintData.printPos++;
                    }
                }

                // Reached when the date range left no rows, or when the skipped first page already
                // used every row; the caller gets false and no page is drawn.
                if(PrintData.printPos >= PrintData.data.Count)
                {
                    MessageBox.Show("指定した印刷条件の範囲に\nデータが存在しない為、印刷が出来ません");
                    return false;
                }

                // 指定したページの印刷データ作成
                if (!this.CreatePrintPageSelectNumList())
                {
                    // A false result here ends preparation with no further message from this
                    // method.
                    return false;
                }
                if (this.radioBtn_PageSelect.Checked)
                {
                    // Whole pages are consumed until pageChk is a selected page, and pageChk is
                    // recomputed from printPos after each one. Example with 20 rows per page and
                    // pages 3 and 5 selected: page 1 consumes rows 0 to 19 and printPos becomes
                    // 20, so pageChk is 2; that page consumes up to 40, so pageChk is 3, which is
                    // selected and stops the walk.
                    for (int pageChk = 1; this.printPageSelectNumList.IndexOf(pageChk) < 0; pageChk = PrintData.printPos / lineNum + 1)
                    {
                        // The inner loop also stops at the last row, so a final partial page
                        // leaves printPos off a page boundary.
                        for(int i = 0; PrintData.printPos < PrintData.data.Count && i < lineNum; i++)
                        {
                            PrintData.totalDebtor += PrintData.data[PrintData.printPos].debtor;
                            PrintData.totalCreditor += PrintData.data[PrintData.printPos].creditor;
                            PrintData.balance += PrintData.data[PrintData.printPos].debtor;
                            PrintData.balance -= PrintData.data[PrintData.printPos].creditor;
                            PrintData.printPos++;
                        }
                    }
                }
            }
            // AccountTitle科目出納帳の為のデータ作成
            else if(printState == (int)PRINT_STATE.ACCOUNT_TITLE)
            {
                int startDate = this.getSelectDate(this.cmBox_StartMonth.SelectedIndex - 1, 1);
                int endDate = this.getSelectDate(this.cmBox_EndMonth.SelectedIndex - 1, 31);
                string errorMessage, errorCaption;

                // Here startDate is passed as the lower bound, so rows before the range are never
                // fetched. No opening balance is built in this branch; only the debit and credit
                // totals are carried.
                dataset.getSearchData(out errorMessage, out errorCaption
                    , out PrintData.data               // 取得したデータ格納
                    , true                             // 条件 : 全科目検索
                    , 0                                // 条件 : 指定した科目ID
                    , false                            // 条件 : 指定した科目で検索
                    , this.accountTitleList[this.cmBox_AccountTitle.SelectedIndex].id // 条件 : 指定した科目で検索
                    , false                            // 条件 : 全Tabで検索
                    , ""                               // 条件 : 件名
                    , false                            // 条件 : '件名'の文字列で検索
                    , ""                               // 条件 : [詳細]のテキスト
                    , true                             // 条件 : 日付で絞り込む
                    , startDate                        // 条件 : 引数で指定した印刷開始日より前の期間を検索対象から除外
                    , endDate                          // 条件 : 引数で指定した印刷終了日より後の期間を検索対象から除外
                    , false                            // 条件 : 金額で絞り込む
                    , 0                                // 条件 : 指定した金額の最小値
                    , 0                                // 条件 : 指定した金額の最大値
                    );

                int lineNum = 0;
                // Index 2 here is a different fixed form from index 2 in the tab branch, and this
                // state has no index 3.
                switch (this.cmBox_Paper.SelectedIndex)
                {
                    case 0: // A4
                        lineNum = LINE_NUM_ACCOUNTTITLE_A4;
                        PrintData.printPageNum = PrintData.data.Count / lineNum + (PrintData.data.Count % lineNum == 0 ? 0 : 1);
                        break;
                    case 1: // B5
                        lineNum = LINE_NUM_ACCOUNTTITLE_B5;
                        PrintData.printPageNum = PrintData.data.Count / lineNum + (PrintData.data.Count % lineNum == 0 ? 0 : 1);
                        break;
                    case 2: // コクヨB5_113（横）
                        lineNum = LINE_NUM_ACCOUNTTITLE_COST;
                        // On this form the first page holds lineNum + 1 rows and later pages hold
                        // lineNum.
                        if (PrintData.data.Count > lineNum + 1)
                        {
                            // Example with lineNum 20: 21 rows fit on one page through the else
                            // branch. 22 rows leave 1 over the first page, giving 1 + 0 + 1 = 2
                            // pages; 41 rows leave 20, giving 1 + 1 + 0 = 2; 42 rows give 3.
                            PrintData.printPageNum = (1 + (PrintData.data.Count - lineNum - 1) / lineNum) + ((PrintData.data.Count - lineNum - 1) % lineNum == 0 ? 0 : 1);
                        }
                        else
                        {
                            PrintData.printPageNum = 1;
                        }
                        break;
                }

                // 奇数行印刷チェック用
                if (this.radioBtn_PageEven.Checked)
                {
                    TabData tabData;
                    // The skipped first page holds one extra row on the third paper choice,
                    // matching the page count above.
                    for (int i = 0; i < PrintData.data.Count && i < ((this.cmBox_Paper.SelectedIndex != 2) ? lineNum : (lineNum + 1)); i++)
                    {
                        // Each row's tab is looked up by idTab. For a tab whose kind is 4, debtor
                        // goes to totalDebtor and creditor to totalCreditor; for any other kind
                        // the two are swapped.
                        this.dataset.tab.getById(out errorMessage, out errorCaption, out tabData, PrintData.data[i].idTab);
                        PrintData.totalDebtor += (tabData.kind == 4) ? PrintData.data[i].debtor : PrintData.data[i].creditor;
                        PrintData.totalCreditor += (tabData.kind == 4) ? PrintData.data[i].creditor : PrintData.data[i].debtor;
                        PrintData.printPos++;
                    }
                }

                if (PrintData.printPos >= PrintData.data.Count)
                {
                    MessageBox.Show("指定した印刷条件の範囲に\nデータが存在しない為、印刷が出来ません");
                    return false;
                }

                // 指定したページの印刷データ作成
                if (!this.CreatePrintPageSelectNumList())
                {
                    return false;
                }
                if (this.radioBtn_PageSelect.Checked)
                {
                    TabData tabData;
                    // The extra first-page row does not upset the page number: with lineNum 20,
                    // printPos is 21 after page 1 and 21 / 20 + 1 = 2, then 41 after page 2 and 41
                    // / 20 + 1 = 3. The leftover row only stays in the remainder of the division.
                    for (int pageChk = 1; this.printPageSelectNumList.IndexOf(pageChk) < 0; pageChk = PrintData.printPos / lineNum + 1)
                    {
                        // On the third paper choice only page 1 holds lineNum + 1 rows; later pages hold lineNum.
                        for (int i = 0; PrintData.printPos < PrintData.data.Count && i < ((this.cmBox_Paper.SelectedIndex != 2 || pageChk > 1) ? lineNum : (lineNum + 1)); i++)
                        {
                            this.dataset.tab.getById(out errorMessage, out errorCaption, out tabData, PrintData.data[PrintData.printPos].idTab);
                            PrintData.totalDebtor += (tabData.kind == 4) ? PrintData.data[PrintData.printPos].debtor : PrintData.data[PrintData.printPos].creditor;
                            PrintData.totalCreditor += (tabData.kind == 4) ? PrintData.data[PrintData.printPos].creditor : PrintData.data[PrintData.printPos].debtor;
                            PrintData.printPos++;
                        }
                    }
                }
            }
            // 科目集計表の為のデータ作成
            else if (printState == (int)PRINT_STATE.YEAR_ACCOUNT)
            {
                string errorMessage, errorCaption;
                // The search replaces this list through its out argument. No date bounds are
                // passed, so months are told apart only by getMonthIndex below.
                List<TransactionData> yearData = new List<TransactionData>();
                
                // 1年分のデータを取得
                dataset.getSearchData(out errorMessage, out errorCaption
                    , out yearData                     // 検索結果を格納

                    , true                          // 条件 : 全科目検索
                    , 0                                // 条件 : 科目ID
                    , true                             // 条件 : 全期間検索
                    , 0                                // 条件 : 科目ID
                    , false                            // 条件 : 指定科目を除外する
                    , ""                               // 条件 : 件名
                    , false                            // 条件 : 件名を検索キーに使う
                    , ""                               // 条件 : 詳細
                    , false                            // 条件 : 日付を検索キーに使う
                    , 0                                // 条件 : 指定日より前を検索対象から除外する
                    , 0                                // 条件 : 指定日より後を検索対象から除外する
                    , false                            // 条件 : 金額を検索キーに使う
                    , 0                                // 条件 : 指定金額より小さい数を検索対象から除外する
                    , 0                                // 条件 : 指定金額より大きい数を検索対象から除外する
                    );

                // 取得したデータを借方と貸方に振り分ける
                if (this.radioBtn_Debtor.Checked || this.radioBtn_Both.Checked)
                {
                    // Titles are visited in the order getByOrder gives for each index i, and each
                    // title scans the whole yearData list, so the work grows with titles times
                    // rows.
                    for (uint i = 0; i < this.dataset.accountTitle.count; i++)
                    {
                        PrintForm.YearAccountTitleRow rowData = new YearAccountTitleRow();
                        this.dataset.accountTitle.getByOrder( out errorMessage
                                                            , out errorCaption
                                                            , out rowData.accountTitle
                                                            , 0
                                                            , i);
                        // 資金移動科目は除く
                        if (!rowData.accountTitle.intendTab)
                        {
                            // setData records whether any nonzero amount was summed for this
                            // title, so a title with no movement on this side gets no row.
                            bool setData = false;
                            for (int idx = 0; idx < yearData.Count; idx++)
                            {
                                if (yearData[idx].idAccountTitle == rowData.accountTitle.id)
                                {
                                    TabData tabData;
                                    this.dataset.tab.getById( out errorMessage
                                                            , out errorCaption
                                                            , out tabData
                                                            , yearData[idx].idTab);
                                    // The tab's kind decides which column counts as the debit
                                    // side: kind 4 takes debtor and any other kind takes creditor.
                                    // The creditor pass below makes the opposite choice.
                                    decimal setMoney = (tabData.kind == 4)? yearData[idx].debtor: yearData[idx].creditor;
                                    if (setMoney != 0)
                                    {
                                        // The slot comes from the month digits alone, so the year
                                        // in the date plays no part in where the amount is summed.
                                        int monthIdx = this.getMonthIndex(yearData[idx].date);

                                        rowData.totalMonth[monthIdx] += setMoney;

                                        TaxingDistrictData taxingDistrict;
                                        this.dataset.taxingDistrict.getById( out errorMessage
                                                                           , out errorCaption
                                                                           , out taxingDistrict
                                                                           , yearData[idx].idTaxingDistrict);

                                        // Tax is worked out and rounded row by row before it is
                                        // summed, so a month's tax can differ from the tax on the
                                        // month's total by the per-row rounding.
                                        rowData.totalMonthTax[monthIdx] += this.calculationTax(setMoney, taxingDistrict);

                                        setData = true;
                                    }
                                }
                            }
                            if (setData)
                            {
                                PrintData.dataYearAccountTitleDebtor.Add(rowData);
                            }
                        }
                    }
                }
                // This pass runs independently of the debtor pass, so with both sides selected one
                // title can appear in both lists.
                if (this.radioBtn_Creditor.Checked || this.radioBtn_Both.Checked)
                {
                    for (uint i = 0; i < this.dataset.accountTitle.count; i++)
                    {
                        PrintForm.YearAccountTitleRow rowData = new YearAccountTitleRow();
                        this.dataset.accountTitle.getByOrder( out errorMessage
                                                            , out errorCaption
                                                            , out rowData.accountTitle
                                                            , 0
                                                            , i);
                        // 資金移動科目は除く
                        if (!rowData.accountTitle.intendTab)
                        {
                            bool setData = false;
                            for (int idx = 0; idx < yearData.Count; idx++)
                            {
                                if (yearData[idx].idAccountTitle == rowData.accountTitle.id)
                                {
                                    TabData tabData;
                                    this.dataset.tab.getById( out errorMessage
                                                            , out errorCaption
                                                            , out tabData
                                                            , yearData[idx].idTab);
                                    decimal setMoney = (tabData.kind == 4) ? yearData[idx].creditor : yearData[idx].debtor;
                                    if (setMoney != 0)
                                    {
                                        int monthIdx = this.getMonthIndex(yearData[idx].date);

                                        rowData.totalMonth[monthIdx] += setMoney;


                                        TaxingDistrictData taxingDistrict;
                                        this.dataset.taxingDistrict.getById(out errorMessage
                                                                           , out errorCaption
                                                                           , out taxingDistrict
                                                                           , yearData[idx].idTaxingDistrict);

                                        rowData.totalMonthTax[monthIdx] += this.calculationTax(setMoney, taxingDistrict);

                                        setData = true;
                                    }
                                }
                            }
                            if (setData)
                            {
                                PrintData.dataYearAccountTitleCreditor.Add(rowData);
                            }
                        }
                    }
                }

                // Each row was added only when it had a nonzero amount, so two empty lists mean
                // nothing moved on any selected side.
                if (PrintData.dataYearAccountTitleDebtor.Count <= 0 && PrintData.dataYearAccountTitleCreditor.Count <= 0)
                {
                    MessageBox.Show("指定した印刷条件の範囲に\nデータが存在しない為、印刷が出来ません");
                    return false;
                }

                int lineNum = 32;
                // Each side is counted in whole pages of 32 rows, as if each list starts on its
                // own page: 33 rows on one side and 10 on the other give 2 + 1 = 3 pages. A side
                // whose radio button is off counts 0 rows.
                int debtorNum = (this.radioBtn_Creditor.Checked || this.radioBtn_Both.Checked)? PrintData.dataYearAccountTitleCreditor.Count : 0;
                int creditorNum = (this.radioBtn_Debtor.Checked || this.radioBtn_Both.Checked) ? PrintData.dataYearAccountTitleDebtor.Count : 0;

                int debtorPageCount = (debtorNum / lineNum) + ((debtorNum % lineNum == 0) ? 0 : 1);
                int creditorPageCount = (creditorNum / lineNum) + ((creditorNum % lineNum == 0) ? 0 : 1);
                PrintData.printPageNum = debtorPageCount + creditorPageCount;
            }
            else if (printState == (int)PRINT_STATE.PAY)
            {
                string errorMessage, errorCaption;

                // Every tab is visited in order, and only tabs of kind 3 or 4 with a nonzero
                // cutoffDate produce a row.
                for (uint i = 0; i < dataset.tab.count; i++)
                {
                    TabData tabData;
                    this.dataset.tab.getByOrder(out errorMessage, out errorCaption, out tabData, i);

                    if ((tabData.kind == 3) || (tabData.kind == 4))
                    {
                        if (tabData.cutoffDate != 0)
                        {
                            CompanyData companyData;
                            // The company record supplies the business year's first month, which
                            // both date tables below count from.
                            this.dataset.companyData.get(out errorMessage, out errorCaption, out companyData);

                            PrintForm.DebtCreditRow rowData = new DebtCreditRow();
                            // All 19 slots start as "0", so a column that no cut-off period
                            // reaches still prints a value. payDate gets one pay date per slot,
                            // starting at the business year's first month.
                            for (int idx = 0; idx < 19; idx++)
                            {
                                rowData.totalMonth[idx] = "0";
                                DateTime setDay = new DateTime(companyData.year, companyData.month, 1);
                                setDay = setDay.AddMonths(idx);
                                // A payDate of 0 means month end, found as the first day plus one
                                // month minus one day. Any other value n gives day n through
                                // AddDays(n - 1), and AddDays does not clamp, so 31 in a 30-day
                                // month rolls over to the next month's first day.
                                if (tabData.payDate == 0)
                                {
                                    setDay = setDay.AddMonths(1);
                                    setDay = setDay.AddDays(-1);
                                }
                                else
                                {
                                    setDay = setDay.AddDays(tabData.payDate - 1);
                                }
                                // Written as year/month/day with month and day zero-padded to two
                                // digits, so month 4 and day 5 print as 04/05 after the year.
                                rowData.payDate[idx] = setDay.Year.ToString()
                                                     + "/"
                                                     + ((setDay.Month < 10) ? "0" : "") + setDay.Month.ToString()
                                                     + "/"
                                                     + ((setDay.Day < 10) ? "0" : "") + setDay.Day.ToString();
                            }
                            rowData.tabData = tabData;

                            List<TransactionData> searchData = new List<TransactionData>();
                            // No date bound is passed, so every row of the tab comes back; the
                            // cursor below splits them into cut-off periods.
                            dataset.getSearchData(out errorMessage, out errorCaption

                                , out searchData                // 検索結果格納

                                , false                         // 条件 : 全科目検索
                                , tabData.id                    // 条件 : Tabデータ
                                , true                          // 条件 : 全期間検索
                                , 0                             // 条件 : 検索対象から除く科目のID

                                , false                         // 条件 : 全Tabで検索
                                , ""                            // 条件 : 件名
                                , false                         // 条件 : 件名を検索条件にする
                                , ""                            // 条件 : 詳細（メモ）

                                , false                         // 条件 : 日付で絞り込む
                                , 0                             // 条件 : 検索で絞り込む日付（YYYYMMDD）
                                , 0                             // 条件 : 検索で絞り込む最終日（YYYYMMDD）

                                , false                         // 条件 : 金額で絞り込む
                                , 0                             // 条件 : 金額最小値
                                , 0                             // 条件 : 金額最大値

                                );

                            int searchIdx = 0;
                            // Thirteen cut-off periods are summed, one for each month counted from
                            // the business year's first month.
                            for (int idx = 0; idx < 13; idx++)
                            {
                                DateTime targetDay = new DateTime(companyData.year, companyData.month, 1);
                                targetDay = targetDay.AddMonths(idx);
                                // cutoffDate is stored one above the day. A value of 1 means month
                                // end, and any other value n gives day n - 1 through AddDays(n -
                                // 2), so 21 yields the 20th.
                                if (tabData.cutoffDate == 1)
                                {
                                    targetDay = targetDay.AddMonths(1);
                                    targetDay = targetDay.AddDays(-1);
                                }
                                else
                                {
                                    targetDay = targetDay.AddDays(tabData.cutoffDate - 2);
                                }
                                // Packed as YYYYMMDD so it compares directly with the rows'
                                // integer dates.
                                int targetDate = targetDay.Year * 10000 + targetDay.Month * 100 + targetDay.Day;

                                decimal sum = 0;
                                // searchIdx is never reset between periods, so each row counts
                                // once, in the first period whose cut-off it falls on or before.
                                // Earlier rows all go into period 0, and rows after the thirteenth
                                // cut-off are never summed. This relies on ascending date order,
                                // and only the debtor column is summed.
                                while (searchIdx < searchData.Count && searchData[searchIdx].date <= targetDate)
                                {
                                    sum += searchData[searchIdx].debtor;
                                    searchIdx++;
                                }
                                // Each period's sum is placed payMonth slots later so it lines up
                                // with its pay date column; with 13 periods and 19 slots the index
                                // stays in range while payMonth is at most 6. Kind 4 sums are
                                // negated before CompLib.StrConv.toCommaMoney formats them.
                                rowData.totalMonth[idx + tabData.payMonth] = CompLib.StrConv.toCommaMoney((sum * ((rowData.tabData.kind == 4)? (-1): (1))).ToString());
                            }

                            // Each kind 3 row is inserted after the last kind 3 row already in the
                            // list, or at the front when there is none yet, so kind 3 rows stay
                            // grouped ahead of kind 4 rows while keeping their tab order.
                            if (rowData.tabData.kind == 3)
                            {
                                // The scan runs from the end, so the first kind 3 row it meets is
                                // the last one in the list; idx ends at -1 only when no kind 3 row
                                // exists.
                                int idx = PrintData.dataDebtCredit.Count - 1;
                                for (; idx >= 0; idx--)
                                {
                                    if (PrintData.dataDebtCredit[idx].tabData.kind == 3)
                                    {
                                        PrintData.dataDebtCredit.Insert(idx + 1, rowData);
                                        break;
                                    }
                                }
                                if (idx == -1)
                                {
                                    PrintData.dataDebtCredit.Insert(0, rowData);
                                }
                            }
                            else
                            {
                                PrintData.dataDebtCredit.Add(rowData);
                            }
                        }
                    }
                }

                if (PrintData.dataDebtCredit.Count <= 0)
                {
                    MessageBox.Show("指定した印刷条件の範囲に\nデータが存在しない為、印刷が出来ません");
                    return false;
                }

                // それぞれのページ数の取得
                int denomination = LINE_NUM_DEBT_CREDIT_A4;   // 一枚辺のページ数
                // Ceiling division over LINE_NUM_DEBT_CREDIT_A4 rows per page; the list is known
                // to be non-empty here, so there is at least one page.
                PrintData.printPageNum = (PrintData.dataDebtCredit.Count / denomination) + ((PrintData.dataDebtCredit.Count % denomination == 0) ? 0 : 1);
            }
            #endregion

            #region 検索結果表示の為のデータ作成
            // This is a plain if rather than another else-if, but printState holds one value, so
            // only one report's data is built per call.
            if(this.printState == (int)PRINT_STATE.SEARCH)
            {
                // The rows are the search results the form already holds, with no new query, no
                // date trimming and no balance.
                PrintData.data = this.searchData;

                int lineNum = 0;
                // Search output offers only A4 and B5; any other index leaves lineNum 0, and the
                // division below would throw.
                switch (this.cmBox_Paper.SelectedIndex)
                {
                    case 0: // A4
                        lineNum = PrintForm.LINE_NUM_SEARCH_A4;
                        break;
                    case 1: // B5
                        lineNum = PrintForm.LINE_NUM_SEARCH_B5;
                        break;
                }
                PrintData.printPageNum = PrintData.data.Count / lineNum + ((PrintData.data.Count % lineNum == 0) ? 0 : 1);

                // 奇数行印刷チェック用
                string errorMessage = null, errorCaption = null;
                if (this.radioBtn_PageEven.Checked)
                {
                    TabData tabData;
                    // This is the same first-page skip as in the account title branch: debtor and
                    // creditor are swapped into the totals for tabs whose kind is not 4.
                    for (int i = 0; i < PrintData.data.Count && i < lineNum; i++)
                    {
                        this.dataset.tab.getById(out errorMessage, out errorCaption, out tabData, PrintData.data[i].idTab);
                        PrintData.totalDebtor += (tabData.kind == 4) ? PrintData.data[i].debtor : PrintData.data[i].creditor;
                        PrintData.totalCreditor += (tabData.kind == 4) ? PrintData.data[i].creditor : PrintData.data[i].debtor;
                        PrintData.printPos++;
                    }
                }

                // Reached for an empty result set, or when the skipped first page used every row.
                if (PrintData.printPos >= PrintData.data.Count)
                {
                    MessageBox.Show("指定した印刷条件の範囲に\nデータが存在しない為、印刷が出来ません");
                    return false;
                }

                // 指定したページの印刷データ作成
                if (!this.CreatePrintPageSelectNumList())
                {
                    return false;
                }
                if (this.radioBtn_PageSelect.Checked)
                {
                    TabData tabData;
                    // This is the same page-skipping walk as in the tab branch, with pageChk
                    // recomputed from printPos after each consumed page.
                    for (int pageChk = 1; this.printPageSelectNumList.IndexOf(pageChk) < 0; pageChk = PrintData.printPos / lineNum + 1)
                    {
                        for (int i = 0; PrintData.printPos < PrintData.data.Count && i < lineNum; i++)
                        {
                            this.dataset.tab.getById(out errorMessage, out errorCaption, out tabData, PrintData.data[PrintData.printPos].idTab);
                            PrintData.totalDebtor += (tabData.kind == 4) ? PrintData.data[PrintData.printPos].debtor : PrintData.data[PrintData.printPos].creditor;
                            PrintData.totalCreditor += (tabData.kind == 4) ? PrintData.data[PrintData.printPos].creditor : PrintData.data[PrintData.printPos].debtor;
                            PrintData.printPos++;
                        }
                    }
                }
            }
            #endregion
            // True is also returned when printState matches none of the branches; in that case
            // nothing was filled.
            return true;
        }

        /// <summary>
        /// 会計月を参照して月を番号に変換する
        /// </summary>
        private int getMonthIndex(int date)
        {
            string errorMessage, errorCaption;
            CompanyData companyData;
            // The company record is read again on every call, which happens once per summed row in
            // the yearly totals.
            this.dataset.companyData.get(out errorMessage, out errorCaption, out companyData);

            // This expects an eight-digit YYYYMMDD value; characters 4 and 5 hold the month, so a
            // date written YYYY03DD gives 3.
            int month = int.Parse(date.ToString().Substring(4, 2));
            int settlement = companyData.month;

            // This counts months from the business year's first month. With settlement 4, April
            // gives 0, December gives 8, and March gives 12 - 4 + 3 = 11, so the result runs from
            // 0 to 11 for months 1 to 12.
            if (month >= settlement)
            {
                return month - settlement;
            }
            else
            {
                return 12 - settlement + month;
            }
        }

        /// <summary>
        /// The tax is taken out of a tax-inclusive amount as money × rate / (100 + rate), then
        /// rounded by the district's roundingOff setting.
        /// </summary>
        private decimal calculationTax(decimal money, TaxingDistrictData taxRate)
        {
            // Example: 1100 at rate 10 gives 11000 / 110 = 100 exactly, while 1000 at rate 8 gives
            // 74.07…
            decimal setTax = ((money * taxRate.rate) / (100 + taxRate.rate));
            // With 74.07…, values 2 and 0 give 74 and value 1 gives 75. Floor and Ceiling follow
            // the number line, so -74.07… floors to -75. Any other roundingOff value returns the
            // unrounded fraction.
            switch (taxRate.roundingOff)
            {
                case 2: // 四捨五入
                    setTax = Math.Round(setTax, 0, MidpointRounding.AwayFromZero);
                    break;
                case 0: // 切り捨て
                    setTax = Math.Floor(setTax);
                    break;
                case 1: // 切り上げ
                    setTax = Math.Ceiling(setTax);
                    break;
            }

            return setTax;
        }


        /// <summary>
        /// 印刷
        /// </summary>
        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            // （ｙ＾ー゛）ｙ☆ 100分の1インチ単位で移動する
            e.Graphics.TranslateTransform(this.printDocument.DefaultPageSettings.HardMarginX * (-1) / 100f, this.printDocument.DefaultPageSettings.HardMarginY * (-1) / 100f);

            // The origin was just moved back by the printer's hard margins, which are reported in
            // hundredths of an inch and divided by 100, so layout positions are measured from the
            // paper edge. Each routine draws one page and returns whether another follows. An
            // unmatched paper index leaves HasMorePages false, ending the job.
            switch (printState)
            {
                case (int)PRINT_STATE.TAB:
                    switch (this.cmBox_Paper.SelectedIndex)
                    {
                        case 0: // A4
                            e.HasMorePages = this.printTab_A4_B5(e, (int)PAPER_KIND.A4);
                            break;
                        case 1: // B5
                            e.HasMorePages = this.printTab_A4_B5(e, (int)PAPER_KIND.B5);
                            break;
                        case 2: // コクヨB5_101(横)
                            e.HasMorePages = this.printTab_Cash(e);
                            break;
                        case 3: // コクヨB5_108(横)
                            e.HasMorePages = this.printTab_Bank(e);
                            break;
                    }
                    break;
                case (int)PRINT_STATE.ACCOUNT_TITLE:
                    switch (this.cmBox_Paper.SelectedIndex)
                    {
                        case 0: // A4
                            e.HasMorePages = this.printAccountTitle_A4_B5(e, (int)PAPER_KIND.A4);
                            break;
                        case 1: // B5
                            e.HasMorePages = this.printAccountTitle_A4_B5(e, (int)PAPER_KIND.B5);
                            break;
                        case 2: // コクヨB5_113(横)
                            e.HasMorePages = this.printAccountTitle_Cost(e);
                            break;
                    }
                    break;
                case (int)PRINT_STATE.YEAR_ACCOUNT:
                    e.HasMorePages = this.printYearAccountTitle_A4(e);
                    break;
                case (int)PRINT_STATE.PAY:
                    e.HasMorePages = this.printDebtCredit_A4(e);
                    break;
                case (int)PRINT_STATE.SEARCH:
                    switch (this.cmBox_Paper.SelectedIndex)
                    {
                        case 0: // A4
                            e.HasMorePages = this.printSearch_A4_B5(e, (int)PAPER_KIND.A4);
                            break;
                        case 1: // B5
                            e.HasMorePages = this.printSearch_A4_B5(e, (int)PAPER_KIND.B5);
                            break;
                    }
                    break;
            }
        }

        private void setPrintPaper()
        {
            // Landscape is reset first so that a setting from an earlier print does not carry
            // over; only A4 in the yearly summary and payment states turns it back on.
            this.printDocument.DefaultPageSettings.Landscape = false;
            switch (this.getPrintPaperKind())
            {
                case (int)PAPER_KIND.A4:
                    // If the printer lists no A4 size, the current paper size is kept.
                    // Mono gives the CUPS printer's sizes Kind Custom (RawKind 0), so there they are also found by name.
                    foreach (PaperSize windowsPaperSize in this.printDocument.PrinterSettings.PaperSizes)
                    {
                        // No break follows a match, so when several listed sizes match, the last
                        // one wins.
                        if (windowsPaperSize.Kind == PaperKind.A4 || windowsPaperSize.PaperName == "A4")
                        {
                            this.printDocument.DefaultPageSettings.PaperSize = windowsPaperSize;
                        }
                        // This is set inside the loop, so landscape is applied whenever the
                        // printer lists any size at all, matched or not; an empty list leaves the
                        // page portrait.
                        if (printState == (int)PRINT_STATE.YEAR_ACCOUNT || printState == (int)PRINT_STATE.PAY)
                        {
                            this.printDocument.DefaultPageSettings.Landscape = true;
                        }
                    }
                    break;
                case (int)PAPER_KIND.B5:
                    foreach (PaperSize windowsPaperSize in this.printDocument.PrinterSettings.PaperSizes)
                    {
                        // B5 is matched by kind or by the name "B5 (JIS)", with the last match
                        // winning; B5 output always stays portrait.
                        if (windowsPaperSize.Kind == PaperKind.B5 || windowsPaperSize.PaperName == "B5 (JIS)")
                        {
                            this.printDocument.DefaultPageSettings.PaperSize = windowsPaperSize;
                        }
                    }
                    break;
                case (int)PAPER_KIND.B5_KOKUYO_101: // コクヨB5_101横
                    // PaperSize takes hundredths of an inch, so each fixed form is 7.36 by 10.11
                    // inches in portrait; the three forms share this size and differ only in name.
                    this.printDocument.DefaultPageSettings.PaperSize = new PaperSize("KokuyoB5_101", 736, 1011);
                    this.printDocument.DefaultPageSettings.PaperSize.RawKind = 256;
                    break;
                case (int)PAPER_KIND.B5_KOKUYO_108: // コクヨB5_108横
                    this.printDocument.DefaultPageSettings.PaperSize = new PaperSize("KokuyoB5_108", 736, 1011);
                    this.printDocument.DefaultPageSettings.PaperSize.RawKind = 256;
                    break;
                case (int)PAPER_KIND.B5_KOKUYO_113: // コクヨB5_113横
                    this.printDocument.DefaultPageSettings.PaperSize = new PaperSize("KokuyoB5_113", 736, 1011);
                    this.printDocument.DefaultPageSettings.PaperSize.RawKind = 256;
                    break;
            }
        }

        private int getPrintPaperKind()
        {
            // States or paper indexes with no case fall back to A4.
            int returnKind = (int)PAPER_KIND.A4;
            switch (this.printState)
            {
                case (int)PRINT_STATE.TAB:
                    switch (this.cmBox_Paper.SelectedIndex)
                    {
                        case 0: // A4
                            returnKind = (int)PAPER_KIND.A4;
                            break;
                        case 1: // B5
                            returnKind = (int)PAPER_KIND.B5;
                            break;
                        case 2: // コクヨB5_101(横)
                            // Index 2 is this form only under the tab state; under the account
                            // title state the same index selects a different form.
                            returnKind = (int)PAPER_KIND.B5_KOKUYO_101;
                            break;
                        case 3: // コクヨB5_108(横)
                            returnKind = (int)PAPER_KIND.B5_KOKUYO_108;
                            break;
                    }
                    break;
                case (int)PRINT_STATE.ACCOUNT_TITLE:
                    switch (this.cmBox_Paper.SelectedIndex)
                    {
                        case 0: // A4
                            returnKind = (int)PAPER_KIND.A4;
                            break;
                        case 1: // B5
                            returnKind = (int)PAPER_KIND.B5;
                            break;
                        case 2: // コクヨB5_113(横)
                            returnKind = (int)PAPER_KIND.B5_KOKUYO_113;
                            break;
                    }
                    break;
                case (int)PRINT_STATE.YEAR_ACCOUNT:
                    returnKind = (int)PAPER_KIND.A4;
                    break;
                case (int)PRINT_STATE.PAY:
                    returnKind = (int)PAPER_KIND.A4;
                    break;
                case (int)PRINT_STATE.SEARCH:
                    switch (this.cmBox_Paper.SelectedIndex)
                    {
                        case 0: // A4
                            returnKind = (int)PAPER_KIND.A4;
                            break;
                        case 1: // B5
                            returnKind = (int)PAPER_KIND.B5;
                            break;
                    }
                    break;
            }
            return returnKind;
        }


        /// <summary>
        /// 指定した会計月の差を入力し、指定した日の日付(YYYYMMDD)を返す
        /// </summary>
        private int getSelectDate(int adjustMonth, int day)
        {
            string errorMessage, errorCaption;
            CompanyData companyData;

            // The company record's year and month mark the start of the business year.
            this.dataset.companyData.get(out errorMessage, out errorCaption, out companyData);

            // Months are counted from the business year's first month, with year carry by integer
            // division. Example: with companyData.month 4 and adjustMonth 8, 12 / 12 = 1 adds a
            // year and 12 % 12 + 1 = 1 gives January, so the result is (year + 1) × 10000 + 100 +
            // day.
            return (companyData.year + ((companyData.month + adjustMonth) / 12)) * (10000)
                 + (((companyData.month + adjustMonth) % 12) + 1) * 100
                 + (day);
        }
    }
}
