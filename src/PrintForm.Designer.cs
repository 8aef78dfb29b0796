namespace ElnoZo {
	partial class PrintForm {
		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.panel1 = new System.Windows.Forms.Panel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radioBtn_TabPrint = new System.Windows.Forms.RadioButton();
			this.radioBtn_AccountTitle = new System.Windows.Forms.RadioButton();
			this.radioBtn_YearAccountTitle = new System.Windows.Forms.RadioButton();
			this.radioBtn_Pay = new System.Windows.Forms.RadioButton();
			this.panel2 = new System.Windows.Forms.Panel();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label_TabKind = new System.Windows.Forms.Label();
			this.cmBox_TabKind = new System.Windows.Forms.ComboBox();
			this.label_AccountTitle = new System.Windows.Forms.Label();
			this.cmBox_AccountTitle = new System.Windows.Forms.ComboBox();
			this.label_TabName = new System.Windows.Forms.Label();
			this.cmBox_TabName = new System.Windows.Forms.ComboBox();
			this.label_PaperSelect = new System.Windows.Forms.Label();
			this.cmBox_Paper = new System.Windows.Forms.ComboBox();
			this.label_PrintMonth1 = new System.Windows.Forms.Label();
			this.cmBox_StartMonth = new System.Windows.Forms.ComboBox();
			this.label_DrCrSelect = new System.Windows.Forms.Label();
			this.cmBox_DrCrSelect = new System.Windows.Forms.ComboBox();
			this.label_PrintMonth2 = new System.Windows.Forms.Label();
			this.cmBox_EndMonth = new System.Windows.Forms.ComboBox();
			this.label_PrintMonth3 = new System.Windows.Forms.Label();
			this.radioBtn_Debtor = new System.Windows.Forms.RadioButton();
			this.radioBtn_Creditor = new System.Windows.Forms.RadioButton();
			this.radioBtn_Both = new System.Windows.Forms.RadioButton();
			this.label_NoSettings = new System.Windows.Forms.Label();
			this.groupBoxPrintOption = new System.Windows.Forms.GroupBox();
			this.chkBox_PrintPageNumber = new System.Windows.Forms.CheckBox();
			this.label_PrintPageNumber = new System.Windows.Forms.Label();
			this.chkBox_PrintCompany = new System.Windows.Forms.CheckBox();
			this.label_PrintCompany = new System.Windows.Forms.Label();
			this.chkBox_AccountingPeriod = new System.Windows.Forms.CheckBox();
			this.label_AccountingPeriod = new System.Windows.Forms.Label();
			this.chkBox_PrintMonth = new System.Windows.Forms.CheckBox();
			this.label_PrintMonth = new System.Windows.Forms.Label();
			this.chkBox_NoTitle = new System.Windows.Forms.CheckBox();
			this.label_NoTitle = new System.Windows.Forms.Label();
			this.label_FontSize = new System.Windows.Forms.Label();
			this.cmBox_FontSize = new System.Windows.Forms.ComboBox();
			this.groupBoxPrintArea = new System.Windows.Forms.GroupBox();
			this.radioBtn_PageAll = new System.Windows.Forms.RadioButton();
			this.radioBtn_PageOdd = new System.Windows.Forms.RadioButton();
			this.radioBtn_PageEven = new System.Windows.Forms.RadioButton();
			this.radioBtn_PageSelect = new System.Windows.Forms.RadioButton();
			this.textBox_PageSelect = new System.Windows.Forms.TextBox();
			this.groupBoxNumPrint = new System.Windows.Forms.GroupBox();
			this.chkBox_NumPrintPage = new System.Windows.Forms.CheckBox();
			this.label_NumPrintPage = new System.Windows.Forms.Label();
			this.label_NumPrint1 = new System.Windows.Forms.Label();
			this.textBox_NumPrint = new System.Windows.Forms.TextBox();
			this.groupBoxPrintFace = new System.Windows.Forms.GroupBox();
			this.radioBtn_LeftHole = new System.Windows.Forms.RadioButton();
			this.radioBtn_RightHole = new System.Windows.Forms.RadioButton();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.btn_Top = new System.Windows.Forms.Button();
			this.btn_Left = new System.Windows.Forms.Button();
			this.btn_Right = new System.Windows.Forms.Button();
			this.btn_Bottom = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label_AdjustX = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label_AdjustY = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label_PrintPaper = new System.Windows.Forms.Label();
			this.label_TotalPage = new System.Windows.Forms.Label();
			this.label_PrintPage = new System.Windows.Forms.Label();
			this.label_CautionString = new System.Windows.Forms.Label();
			this.PreviewImage = new System.Windows.Forms.PictureBox();
			this.btn_checkPreview = new System.Windows.Forms.Button();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.btn_Preview = new System.Windows.Forms.Button();
			this.btn_Print = new System.Windows.Forms.Button();
			this.btn_Close = new System.Windows.Forms.Button();
			this.printDocument = new System.Drawing.Printing.PrintDocument();
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.printPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
			this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
			this.panel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBoxPrintOption.SuspendLayout();
			this.groupBoxPrintArea.SuspendLayout();
			this.groupBoxNumPrint.SuspendLayout();
			this.groupBoxPrintFace.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PreviewImage)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Size = new System.Drawing.Size(780, 60);
			this.panel1.TabIndex = 0;
			this.panel1.Name = "panel1";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.radioBtn_TabPrint);
			this.groupBox1.Controls.Add(this.radioBtn_AccountTitle);
			this.groupBox1.Controls.Add(this.radioBtn_YearAccountTitle);
			this.groupBox1.Controls.Add(this.radioBtn_Pay);
			this.groupBox1.Location = new System.Drawing.Point(12, 5);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(756, 50);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.Text = "印刷する帳票";
			// 
			// radioBtn_TabPrint
			// 
			this.radioBtn_TabPrint.Location = new System.Drawing.Point(20, 20);
			this.radioBtn_TabPrint.Name = "radioBtn_TabPrint";
			this.radioBtn_TabPrint.Size = new System.Drawing.Size(130, 18);
			this.radioBtn_TabPrint.TabIndex = 0;
			this.radioBtn_TabPrint.Text = "帳簿";
			this.radioBtn_TabPrint.UseVisualStyleBackColor = true;
			this.radioBtn_TabPrint.CheckedChanged += new System.EventHandler(this.radioButtonTabPrint_CheckedChanged);
			// 
			// radioBtn_AccountTitle
			// 
			this.radioBtn_AccountTitle.Location = new System.Drawing.Point(160, 20);
			this.radioBtn_AccountTitle.Name = "radioBtn_AccountTitle";
			this.radioBtn_AccountTitle.Size = new System.Drawing.Size(130, 18);
			this.radioBtn_AccountTitle.TabIndex = 1;
			this.radioBtn_AccountTitle.Text = "科目";
			this.radioBtn_AccountTitle.UseVisualStyleBackColor = true;
			this.radioBtn_AccountTitle.CheckedChanged += new System.EventHandler(this.radioButtonAccountTitle_CheckedChanged);
			// 
			// radioBtn_YearAccountTitle
			// 
			this.radioBtn_YearAccountTitle.Location = new System.Drawing.Point(300, 20);
			this.radioBtn_YearAccountTitle.Name = "radioBtn_YearAccountTitle";
			this.radioBtn_YearAccountTitle.Size = new System.Drawing.Size(130, 18);
			this.radioBtn_YearAccountTitle.TabIndex = 2;
			this.radioBtn_YearAccountTitle.Text = "年間科目一覧";
			this.radioBtn_YearAccountTitle.UseVisualStyleBackColor = true;
			this.radioBtn_YearAccountTitle.CheckedChanged += new System.EventHandler(this.radioButtonYearAccountTitle_CheckedChanged);
			// 
			// radioBtn_Pay
			// 
			this.radioBtn_Pay.Location = new System.Drawing.Point(480, 20);
			this.radioBtn_Pay.Name = "radioBtn_Pay";
			this.radioBtn_Pay.Size = new System.Drawing.Size(130, 18);
			this.radioBtn_Pay.TabIndex = 3;
			this.radioBtn_Pay.Text = "支払・入金一覧表";
			this.radioBtn_Pay.UseVisualStyleBackColor = true;
			this.radioBtn_Pay.CheckedChanged += new System.EventHandler(this.radioButtonPay_CheckedChanged);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.groupBox2);
			this.panel2.Controls.Add(this.groupBoxPrintOption);
			this.panel2.Controls.Add(this.groupBoxPrintArea);
			this.panel2.Controls.Add(this.groupBoxNumPrint);
			this.panel2.Controls.Add(this.groupBoxPrintFace);
			this.panel2.Controls.Add(this.groupBox6);
			this.panel2.Controls.Add(this.groupBox3);
			this.panel2.Controls.Add(this.groupBox4);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Size = new System.Drawing.Size(780, 500);
			this.panel2.TabIndex = 1;
			this.panel2.Name = "panel2";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label_TabKind);
			this.groupBox2.Controls.Add(this.cmBox_TabKind);
			this.groupBox2.Controls.Add(this.label_AccountTitle);
			this.groupBox2.Controls.Add(this.cmBox_AccountTitle);
			this.groupBox2.Controls.Add(this.label_TabName);
			this.groupBox2.Controls.Add(this.cmBox_TabName);
			this.groupBox2.Controls.Add(this.label_PaperSelect);
			this.groupBox2.Controls.Add(this.cmBox_Paper);
			this.groupBox2.Controls.Add(this.label_PrintMonth1);
			this.groupBox2.Controls.Add(this.cmBox_StartMonth);
			this.groupBox2.Controls.Add(this.label_DrCrSelect);
			this.groupBox2.Controls.Add(this.cmBox_DrCrSelect);
			this.groupBox2.Controls.Add(this.label_PrintMonth2);
			this.groupBox2.Controls.Add(this.cmBox_EndMonth);
			this.groupBox2.Controls.Add(this.label_PrintMonth3);
			this.groupBox2.Controls.Add(this.radioBtn_Debtor);
			this.groupBox2.Controls.Add(this.radioBtn_Creditor);
			this.groupBox2.Controls.Add(this.radioBtn_Both);
			this.groupBox2.Controls.Add(this.label_NoSettings);
			this.groupBox2.Location = new System.Drawing.Point(12, 5);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(380, 200);
			this.groupBox2.TabIndex = 0;
			this.groupBox2.Text = "印刷内容";
			// 
			// label_TabKind
			// 
			this.label_TabKind.AutoSize = true;
			this.label_TabKind.Location = new System.Drawing.Point(34, 40);
			this.label_TabKind.Name = "label_TabKind";
			this.label_TabKind.TabIndex = 0;
			this.label_TabKind.Text = "帳簿の種類";
			// 
			// cmBox_TabKind
			// 
			this.cmBox_TabKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmBox_TabKind.FormattingEnabled = true;
			this.cmBox_TabKind.Location = new System.Drawing.Point(122, 37);
			this.cmBox_TabKind.Name = "cmBox_TabKind";
			this.cmBox_TabKind.Size = new System.Drawing.Size(230, 20);
			this.cmBox_TabKind.TabIndex = 1;
			this.cmBox_TabKind.SelectionChangeCommitted += new System.EventHandler(this.cmBox_TabKind_SelectionChangeCommitted);
			// 
			// label_AccountTitle
			// 
			this.label_AccountTitle.AutoSize = true;
			this.label_AccountTitle.Location = new System.Drawing.Point(34, 40);
			this.label_AccountTitle.Name = "label_AccountTitle";
			this.label_AccountTitle.TabIndex = 2;
			this.label_AccountTitle.Text = "科目";
			// 
			// cmBox_AccountTitle
			// 
			this.cmBox_AccountTitle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmBox_AccountTitle.FormattingEnabled = true;
			this.cmBox_AccountTitle.Location = new System.Drawing.Point(122, 37);
			this.cmBox_AccountTitle.Name = "cmBox_AccountTitle";
			this.cmBox_AccountTitle.Size = new System.Drawing.Size(230, 20);
			this.cmBox_AccountTitle.TabIndex = 3;
			// 
			// label_TabName
			// 
			this.label_TabName.AutoSize = true;
			this.label_TabName.Location = new System.Drawing.Point(34, 70);
			this.label_TabName.Name = "label_TabName";
			this.label_TabName.TabIndex = 4;
			this.label_TabName.Text = "帳簿名";
			// 
			// cmBox_TabName
			// 
			this.cmBox_TabName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmBox_TabName.FormattingEnabled = true;
			this.cmBox_TabName.Location = new System.Drawing.Point(122, 67);
			this.cmBox_TabName.Name = "cmBox_TabName";
			this.cmBox_TabName.Size = new System.Drawing.Size(230, 20);
			this.cmBox_TabName.TabIndex = 5;
			// 
			// label_PaperSelect
			// 
			this.label_PaperSelect.AutoSize = true;
			this.label_PaperSelect.Location = new System.Drawing.Point(34, 100);
			this.label_PaperSelect.Name = "label_PaperSelect";
			this.label_PaperSelect.TabIndex = 6;
			this.label_PaperSelect.Text = "用紙";
			// 
			// cmBox_Paper
			// 
			this.cmBox_Paper.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmBox_Paper.FormattingEnabled = true;
			this.cmBox_Paper.Location = new System.Drawing.Point(122, 97);
			this.cmBox_Paper.Name = "cmBox_Paper";
			this.cmBox_Paper.Size = new System.Drawing.Size(230, 20);
			this.cmBox_Paper.TabIndex = 7;
			this.cmBox_Paper.SelectionChangeCommitted += new System.EventHandler(this.cmBox_Paper_SelectionChangeCommitted);
			// 
			// label_PrintMonth1
			// 
			this.label_PrintMonth1.AutoSize = true;
			this.label_PrintMonth1.Location = new System.Drawing.Point(34, 130);
			this.label_PrintMonth1.Name = "label_PrintMonth1";
			this.label_PrintMonth1.TabIndex = 8;
			this.label_PrintMonth1.Text = "対象期間";
			// 
			// cmBox_StartMonth
			// 
			this.cmBox_StartMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmBox_StartMonth.FormattingEnabled = true;
			this.cmBox_StartMonth.Location = new System.Drawing.Point(122, 127);
			this.cmBox_StartMonth.Name = "cmBox_StartMonth";
			this.cmBox_StartMonth.Size = new System.Drawing.Size(70, 20);
			this.cmBox_StartMonth.TabIndex = 9;
			this.cmBox_StartMonth.SelectionChangeCommitted += new System.EventHandler(this.cmBox_StartMonth_SelectionChangeCommitted);
			// 
			// label_DrCrSelect
			// 
			this.label_DrCrSelect.AutoSize = true;
			this.label_DrCrSelect.Location = new System.Drawing.Point(34, 160);
			this.label_DrCrSelect.Name = "label_DrCrSelect";
			this.label_DrCrSelect.TabIndex = 10;
			this.label_DrCrSelect.Text = "借方・貸方";
			// 
			// cmBox_DrCrSelect
			// 
			this.cmBox_DrCrSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmBox_DrCrSelect.FormattingEnabled = true;
			this.cmBox_DrCrSelect.Location = new System.Drawing.Point(122, 157);
			this.cmBox_DrCrSelect.Name = "cmBox_DrCrSelect";
			this.cmBox_DrCrSelect.Size = new System.Drawing.Size(100, 20);
			this.cmBox_DrCrSelect.TabIndex = 11;
			// 
			// label_PrintMonth2
			// 
			this.label_PrintMonth2.AutoSize = true;
			this.label_PrintMonth2.Location = new System.Drawing.Point(198, 130);
			this.label_PrintMonth2.Name = "label_PrintMonth2";
			this.label_PrintMonth2.TabIndex = 12;
			this.label_PrintMonth2.Text = "～";
			// 
			// cmBox_EndMonth
			// 
			this.cmBox_EndMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmBox_EndMonth.FormattingEnabled = true;
			this.cmBox_EndMonth.Location = new System.Drawing.Point(220, 127);
			this.cmBox_EndMonth.Name = "cmBox_EndMonth";
			this.cmBox_EndMonth.Size = new System.Drawing.Size(70, 20);
			this.cmBox_EndMonth.TabIndex = 13;
			this.cmBox_EndMonth.SelectionChangeCommitted += new System.EventHandler(this.cmBox_EndMonth_SelectionChangeCommitted);
			// 
			// label_PrintMonth3
			// 
			this.label_PrintMonth3.AutoSize = true;
			this.label_PrintMonth3.Location = new System.Drawing.Point(296, 130);
			this.label_PrintMonth3.Name = "label_PrintMonth3";
			this.label_PrintMonth3.TabIndex = 14;
			this.label_PrintMonth3.Text = "まで";
			// 
			// radioBtn_Debtor
			// 
			this.radioBtn_Debtor.Location = new System.Drawing.Point(34, 40);
			this.radioBtn_Debtor.Name = "radioBtn_Debtor";
			this.radioBtn_Debtor.Size = new System.Drawing.Size(200, 18);
			this.radioBtn_Debtor.TabIndex = 15;
			this.radioBtn_Debtor.Text = "借方";
			this.radioBtn_Debtor.UseVisualStyleBackColor = true;
			// 
			// radioBtn_Creditor
			// 
			this.radioBtn_Creditor.Location = new System.Drawing.Point(34, 70);
			this.radioBtn_Creditor.Name = "radioBtn_Creditor";
			this.radioBtn_Creditor.Size = new System.Drawing.Size(200, 18);
			this.radioBtn_Creditor.TabIndex = 16;
			this.radioBtn_Creditor.Text = "貸方";
			this.radioBtn_Creditor.UseVisualStyleBackColor = true;
			// 
			// radioBtn_Both
			// 
			this.radioBtn_Both.Location = new System.Drawing.Point(34, 100);
			this.radioBtn_Both.Name = "radioBtn_Both";
			this.radioBtn_Both.Size = new System.Drawing.Size(200, 18);
			this.radioBtn_Both.TabIndex = 17;
			this.radioBtn_Both.Text = "借方・貸方の両方";
			this.radioBtn_Both.UseVisualStyleBackColor = true;
			// 
			// label_NoSettings
			// 
			this.label_NoSettings.AutoSize = true;
			this.label_NoSettings.Location = new System.Drawing.Point(34, 40);
			this.label_NoSettings.Name = "label_NoSettings";
			this.label_NoSettings.TabIndex = 18;
			this.label_NoSettings.Text = "設定する項目はありません";
			// 
			// groupBoxPrintOption
			// 
			this.groupBoxPrintOption.Controls.Add(this.chkBox_PrintPageNumber);
			this.groupBoxPrintOption.Controls.Add(this.label_PrintPageNumber);
			this.groupBoxPrintOption.Controls.Add(this.chkBox_PrintCompany);
			this.groupBoxPrintOption.Controls.Add(this.label_PrintCompany);
			this.groupBoxPrintOption.Controls.Add(this.chkBox_AccountingPeriod);
			this.groupBoxPrintOption.Controls.Add(this.label_AccountingPeriod);
			this.groupBoxPrintOption.Controls.Add(this.chkBox_PrintMonth);
			this.groupBoxPrintOption.Controls.Add(this.label_PrintMonth);
			this.groupBoxPrintOption.Controls.Add(this.chkBox_NoTitle);
			this.groupBoxPrintOption.Controls.Add(this.label_NoTitle);
			this.groupBoxPrintOption.Controls.Add(this.label_FontSize);
			this.groupBoxPrintOption.Controls.Add(this.cmBox_FontSize);
			this.groupBoxPrintOption.Location = new System.Drawing.Point(400, 5);
			this.groupBoxPrintOption.Name = "groupBoxPrintOption";
			this.groupBoxPrintOption.Size = new System.Drawing.Size(368, 200);
			this.groupBoxPrintOption.TabIndex = 1;
			this.groupBoxPrintOption.Text = "印刷オプション";
			// 
			// chkBox_PrintPageNumber
			// 
			this.chkBox_PrintPageNumber.Location = new System.Drawing.Point(15, 22);
			this.chkBox_PrintPageNumber.Name = "chkBox_PrintPageNumber";
			this.chkBox_PrintPageNumber.Size = new System.Drawing.Size(15, 14);
			this.chkBox_PrintPageNumber.TabIndex = 0;
			this.chkBox_PrintPageNumber.UseVisualStyleBackColor = true;
			// 
			// label_PrintPageNumber
			// 
			this.label_PrintPageNumber.AutoSize = true;
			this.label_PrintPageNumber.Location = new System.Drawing.Point(35, 23);
			this.label_PrintPageNumber.Name = "label_PrintPageNumber";
			this.label_PrintPageNumber.TabIndex = 1;
			this.label_PrintPageNumber.Text = "ページ番号を印刷する";
			// 
			// chkBox_PrintCompany
			// 
			this.chkBox_PrintCompany.Location = new System.Drawing.Point(15, 47);
			this.chkBox_PrintCompany.Name = "chkBox_PrintCompany";
			this.chkBox_PrintCompany.Size = new System.Drawing.Size(15, 14);
			this.chkBox_PrintCompany.TabIndex = 2;
			this.chkBox_PrintCompany.UseVisualStyleBackColor = true;
			// 
			// label_PrintCompany
			// 
			this.label_PrintCompany.AutoSize = true;
			this.label_PrintCompany.Location = new System.Drawing.Point(35, 48);
			this.label_PrintCompany.Name = "label_PrintCompany";
			this.label_PrintCompany.TabIndex = 3;
			this.label_PrintCompany.Text = "会社名を印刷する";
			// 
			// chkBox_AccountingPeriod
			// 
			this.chkBox_AccountingPeriod.Location = new System.Drawing.Point(15, 72);
			this.chkBox_AccountingPeriod.Name = "chkBox_AccountingPeriod";
			this.chkBox_AccountingPeriod.Size = new System.Drawing.Size(15, 14);
			this.chkBox_AccountingPeriod.TabIndex = 4;
			this.chkBox_AccountingPeriod.UseVisualStyleBackColor = true;
			// 
			// label_AccountingPeriod
			// 
			this.label_AccountingPeriod.AutoSize = true;
			this.label_AccountingPeriod.Location = new System.Drawing.Point(35, 73);
			this.label_AccountingPeriod.Name = "label_AccountingPeriod";
			this.label_AccountingPeriod.TabIndex = 5;
			this.label_AccountingPeriod.Text = "会計期間を印刷する";
			// 
			// chkBox_PrintMonth
			// 
			this.chkBox_PrintMonth.Location = new System.Drawing.Point(15, 97);
			this.chkBox_PrintMonth.Name = "chkBox_PrintMonth";
			this.chkBox_PrintMonth.Size = new System.Drawing.Size(15, 14);
			this.chkBox_PrintMonth.TabIndex = 6;
			this.chkBox_PrintMonth.UseVisualStyleBackColor = true;
			// 
			// label_PrintMonth
			// 
			this.label_PrintMonth.AutoSize = true;
			this.label_PrintMonth.Location = new System.Drawing.Point(35, 98);
			this.label_PrintMonth.Name = "label_PrintMonth";
			this.label_PrintMonth.TabIndex = 7;
			this.label_PrintMonth.Text = "印刷月を印刷する";
			// 
			// chkBox_NoTitle
			// 
			this.chkBox_NoTitle.AutoSize = true;
			this.chkBox_NoTitle.Location = new System.Drawing.Point(15, 121);
			this.chkBox_NoTitle.Name = "chkBox_NoTitle";
			this.chkBox_NoTitle.TabIndex = 8;
			this.chkBox_NoTitle.Text = "帳簿名を印刷しない";
			this.chkBox_NoTitle.UseVisualStyleBackColor = true;
			// 
			// label_NoTitle
			// 
			this.label_NoTitle.AutoSize = true;
			this.label_NoTitle.Location = new System.Drawing.Point(200, 123);
			this.label_NoTitle.Name = "label_NoTitle";
			this.label_NoTitle.TabIndex = 9;
			this.label_NoTitle.Text = "（コクヨ用紙）";
			// 
			// label_FontSize
			// 
			this.label_FontSize.AutoSize = true;
			this.label_FontSize.Location = new System.Drawing.Point(15, 160);
			this.label_FontSize.Name = "label_FontSize";
			this.label_FontSize.TabIndex = 10;
			this.label_FontSize.Text = "文字の大きさ";
			// 
			// cmBox_FontSize
			// 
			this.cmBox_FontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmBox_FontSize.FormattingEnabled = true;
			this.cmBox_FontSize.Items.AddRange(new object[] {
            "大",
            "普通",
            "小"});
			this.cmBox_FontSize.Location = new System.Drawing.Point(110, 157);
			this.cmBox_FontSize.Name = "cmBox_FontSize";
			this.cmBox_FontSize.Size = new System.Drawing.Size(80, 20);
			this.cmBox_FontSize.TabIndex = 11;
			// 
			// groupBoxPrintArea
			// 
			this.groupBoxPrintArea.Controls.Add(this.radioBtn_PageAll);
			this.groupBoxPrintArea.Controls.Add(this.radioBtn_PageOdd);
			this.groupBoxPrintArea.Controls.Add(this.radioBtn_PageEven);
			this.groupBoxPrintArea.Controls.Add(this.radioBtn_PageSelect);
			this.groupBoxPrintArea.Controls.Add(this.textBox_PageSelect);
			this.groupBoxPrintArea.Location = new System.Drawing.Point(12, 210);
			this.groupBoxPrintArea.Name = "groupBoxPrintArea";
			this.groupBoxPrintArea.Size = new System.Drawing.Size(380, 75);
			this.groupBoxPrintArea.TabIndex = 2;
			this.groupBoxPrintArea.Text = "印刷ページ";
			// 
			// radioBtn_PageAll
			// 
			this.radioBtn_PageAll.Location = new System.Drawing.Point(15, 20);
			this.radioBtn_PageAll.Name = "radioBtn_PageAll";
			this.radioBtn_PageAll.Size = new System.Drawing.Size(100, 18);
			this.radioBtn_PageAll.TabIndex = 0;
			this.radioBtn_PageAll.Text = "全ページ";
			this.radioBtn_PageAll.UseVisualStyleBackColor = true;
			this.radioBtn_PageAll.CheckedChanged += new System.EventHandler(this.radioBtn_Page_changed);
			// 
			// radioBtn_PageOdd
			// 
			this.radioBtn_PageOdd.Location = new System.Drawing.Point(125, 20);
			this.radioBtn_PageOdd.Name = "radioBtn_PageOdd";
			this.radioBtn_PageOdd.Size = new System.Drawing.Size(100, 18);
			this.radioBtn_PageOdd.TabIndex = 1;
			this.radioBtn_PageOdd.Text = "奇数ページ";
			this.radioBtn_PageOdd.UseVisualStyleBackColor = true;
			this.radioBtn_PageOdd.CheckedChanged += new System.EventHandler(this.radioBtn_Page_changed);
			// 
			// radioBtn_PageEven
			// 
			this.radioBtn_PageEven.Location = new System.Drawing.Point(245, 20);
			this.radioBtn_PageEven.Name = "radioBtn_PageEven";
			this.radioBtn_PageEven.Size = new System.Drawing.Size(100, 18);
			this.radioBtn_PageEven.TabIndex = 2;
			this.radioBtn_PageEven.Text = "偶数ページ";
			this.radioBtn_PageEven.UseVisualStyleBackColor = true;
			this.radioBtn_PageEven.CheckedChanged += new System.EventHandler(this.radioBtn_Page_changed);
			// 
			// radioBtn_PageSelect
			// 
			this.radioBtn_PageSelect.Location = new System.Drawing.Point(15, 46);
			this.radioBtn_PageSelect.Name = "radioBtn_PageSelect";
			this.radioBtn_PageSelect.Size = new System.Drawing.Size(100, 18);
			this.radioBtn_PageSelect.TabIndex = 3;
			this.radioBtn_PageSelect.Text = "指定ページ";
			this.radioBtn_PageSelect.UseVisualStyleBackColor = true;
			this.radioBtn_PageSelect.CheckedChanged += new System.EventHandler(this.radioBtn_Page_changed);
			// 
			// textBox_PageSelect
			// 
			this.textBox_PageSelect.Enabled = false;
			this.textBox_PageSelect.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.textBox_PageSelect.Location = new System.Drawing.Point(125, 44);
			this.textBox_PageSelect.Name = "textBox_PageSelect";
			this.textBox_PageSelect.Size = new System.Drawing.Size(240, 19);
			this.textBox_PageSelect.TabIndex = 4;
			// 
			// groupBoxNumPrint
			// 
			this.groupBoxNumPrint.Controls.Add(this.chkBox_NumPrintPage);
			this.groupBoxNumPrint.Controls.Add(this.label_NumPrintPage);
			this.groupBoxNumPrint.Controls.Add(this.label_NumPrint1);
			this.groupBoxNumPrint.Controls.Add(this.textBox_NumPrint);
			this.groupBoxNumPrint.Location = new System.Drawing.Point(400, 210);
			this.groupBoxNumPrint.Name = "groupBoxNumPrint";
			this.groupBoxNumPrint.Size = new System.Drawing.Size(368, 75);
			this.groupBoxNumPrint.TabIndex = 3;
			this.groupBoxNumPrint.Text = "ページ番号欄（コクヨ用紙）";
			// 
			// chkBox_NumPrintPage
			// 
			this.chkBox_NumPrintPage.Location = new System.Drawing.Point(15, 22);
			this.chkBox_NumPrintPage.Name = "chkBox_NumPrintPage";
			this.chkBox_NumPrintPage.Size = new System.Drawing.Size(15, 14);
			this.chkBox_NumPrintPage.TabIndex = 0;
			this.chkBox_NumPrintPage.UseVisualStyleBackColor = true;
			this.chkBox_NumPrintPage.Click += new System.EventHandler(this.chkBox_NumPrintPage_Click);
			// 
			// label_NumPrintPage
			// 
			this.label_NumPrintPage.AutoSize = true;
			this.label_NumPrintPage.Location = new System.Drawing.Point(35, 23);
			this.label_NumPrintPage.Name = "label_NumPrintPage";
			this.label_NumPrintPage.TabIndex = 1;
			this.label_NumPrintPage.Text = "印刷開始ページ番号を指定する";
			// 
			// label_NumPrint1
			// 
			this.label_NumPrint1.AutoSize = true;
			this.label_NumPrint1.Location = new System.Drawing.Point(15, 48);
			this.label_NumPrint1.Name = "label_NumPrint1";
			this.label_NumPrint1.TabIndex = 2;
			this.label_NumPrint1.Text = "印刷文字";
			// 
			// textBox_NumPrint
			// 
			this.textBox_NumPrint.Location = new System.Drawing.Point(140, 45);
			this.textBox_NumPrint.Name = "textBox_NumPrint";
			this.textBox_NumPrint.Size = new System.Drawing.Size(150, 19);
			this.textBox_NumPrint.TabIndex = 3;
			this.textBox_NumPrint.Leave += new System.EventHandler(this.textBox_NumPrint_Leave);
			// 
			// groupBoxPrintFace
			// 
			this.groupBoxPrintFace.Controls.Add(this.radioBtn_LeftHole);
			this.groupBoxPrintFace.Controls.Add(this.radioBtn_RightHole);
			this.groupBoxPrintFace.Location = new System.Drawing.Point(12, 290);
			this.groupBoxPrintFace.Name = "groupBoxPrintFace";
			this.groupBoxPrintFace.Size = new System.Drawing.Size(185, 50);
			this.groupBoxPrintFace.TabIndex = 4;
			this.groupBoxPrintFace.Text = "とじ穴（コクヨ用紙）";
			// 
			// radioBtn_LeftHole
			// 
			this.radioBtn_LeftHole.Location = new System.Drawing.Point(15, 20);
			this.radioBtn_LeftHole.Name = "radioBtn_LeftHole";
			this.radioBtn_LeftHole.Size = new System.Drawing.Size(75, 18);
			this.radioBtn_LeftHole.TabIndex = 0;
			this.radioBtn_LeftHole.Text = "左穴面";
			this.radioBtn_LeftHole.UseVisualStyleBackColor = true;
			// 
			// radioBtn_RightHole
			// 
			this.radioBtn_RightHole.Location = new System.Drawing.Point(100, 20);
			this.radioBtn_RightHole.Name = "radioBtn_RightHole";
			this.radioBtn_RightHole.Size = new System.Drawing.Size(75, 18);
			this.radioBtn_RightHole.TabIndex = 1;
			this.radioBtn_RightHole.Text = "右穴面";
			this.radioBtn_RightHole.UseVisualStyleBackColor = true;
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.btn_Top);
			this.groupBox6.Controls.Add(this.btn_Left);
			this.groupBox6.Controls.Add(this.btn_Right);
			this.groupBox6.Controls.Add(this.btn_Bottom);
			this.groupBox6.Controls.Add(this.label1);
			this.groupBox6.Controls.Add(this.label_AdjustX);
			this.groupBox6.Controls.Add(this.label3);
			this.groupBox6.Controls.Add(this.label2);
			this.groupBox6.Controls.Add(this.label_AdjustY);
			this.groupBox6.Controls.Add(this.label4);
			this.groupBox6.Controls.Add(this.label5);
			this.groupBox6.Location = new System.Drawing.Point(205, 290);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(187, 115);
			this.groupBox6.TabIndex = 5;
			this.groupBox6.Text = "印刷位置の調整";
			// 
			// btn_Top
			// 
			this.btn_Top.Location = new System.Drawing.Point(115, 16);
			this.btn_Top.Name = "btn_Top";
			this.btn_Top.Size = new System.Drawing.Size(30, 25);
			this.btn_Top.TabIndex = 0;
			this.btn_Top.Text = "↑";
			this.btn_Top.UseVisualStyleBackColor = true;
			this.btn_Top.Click += new System.EventHandler(this.btn_Top_Click);
			// 
			// btn_Left
			// 
			this.btn_Left.Location = new System.Drawing.Point(83, 42);
			this.btn_Left.Name = "btn_Left";
			this.btn_Left.Size = new System.Drawing.Size(30, 25);
			this.btn_Left.TabIndex = 1;
			this.btn_Left.Text = "←";
			this.btn_Left.UseVisualStyleBackColor = true;
			this.btn_Left.Click += new System.EventHandler(this.btn_Left_Click);
			// 
			// btn_Right
			// 
			this.btn_Right.Location = new System.Drawing.Point(147, 42);
			this.btn_Right.Name = "btn_Right";
			this.btn_Right.Size = new System.Drawing.Size(30, 25);
			this.btn_Right.TabIndex = 2;
			this.btn_Right.Text = "→";
			this.btn_Right.UseVisualStyleBackColor = true;
			this.btn_Right.Click += new System.EventHandler(this.btn_Right_Click);
			// 
			// btn_Bottom
			// 
			this.btn_Bottom.Location = new System.Drawing.Point(115, 68);
			this.btn_Bottom.Name = "btn_Bottom";
			this.btn_Bottom.Size = new System.Drawing.Size(30, 25);
			this.btn_Bottom.TabIndex = 3;
			this.btn_Bottom.Text = "↓";
			this.btn_Bottom.UseVisualStyleBackColor = true;
			this.btn_Bottom.Click += new System.EventHandler(this.btn_Bottom_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 30);
			this.label1.Name = "label1";
			this.label1.TabIndex = 4;
			this.label1.Text = "横";
			// 
			// label_AdjustX
			// 
			this.label_AdjustX.AutoSize = true;
			this.label_AdjustX.Location = new System.Drawing.Point(30, 30);
			this.label_AdjustX.Name = "label_AdjustX";
			this.label_AdjustX.TabIndex = 5;
			this.label_AdjustX.Text = "0";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(55, 30);
			this.label3.Name = "label3";
			this.label3.TabIndex = 6;
			this.label3.Text = "mm";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(8, 60);
			this.label2.Name = "label2";
			this.label2.TabIndex = 7;
			this.label2.Text = "縦";
			// 
			// label_AdjustY
			// 
			this.label_AdjustY.AutoSize = true;
			this.label_AdjustY.Location = new System.Drawing.Point(30, 60);
			this.label_AdjustY.Name = "label_AdjustY";
			this.label_AdjustY.TabIndex = 8;
			this.label_AdjustY.Text = "0";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(55, 60);
			this.label4.Name = "label4";
			this.label4.TabIndex = 9;
			this.label4.Text = "mm";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(8, 96);
			this.label5.Name = "label5";
			this.label5.TabIndex = 10;
			this.label5.Text = "※1mm単位で動きます";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.label_PrintPaper);
			this.groupBox3.Controls.Add(this.label_TotalPage);
			this.groupBox3.Controls.Add(this.label_PrintPage);
			this.groupBox3.Controls.Add(this.label_CautionString);
			this.groupBox3.Controls.Add(this.PreviewImage);
			this.groupBox3.Controls.Add(this.btn_checkPreview);
			this.groupBox3.Location = new System.Drawing.Point(400, 290);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(368, 200);
			this.groupBox3.TabIndex = 6;
			this.groupBox3.Text = "プレビュー";
			// 
			// label_PrintPaper
			// 
			this.label_PrintPaper.AutoSize = true;
			this.label_PrintPaper.Location = new System.Drawing.Point(12, 22);
			this.label_PrintPaper.Name = "label_PrintPaper";
			this.label_PrintPaper.TabIndex = 0;
			// 
			// label_TotalPage
			// 
			this.label_TotalPage.AutoSize = true;
			this.label_TotalPage.Location = new System.Drawing.Point(12, 44);
			this.label_TotalPage.Name = "label_TotalPage";
			this.label_TotalPage.TabIndex = 1;
			// 
			// label_PrintPage
			// 
			this.label_PrintPage.AutoSize = true;
			this.label_PrintPage.Location = new System.Drawing.Point(12, 66);
			this.label_PrintPage.Name = "label_PrintPage";
			this.label_PrintPage.TabIndex = 2;
			// 
			// label_CautionString
			// 
			this.label_CautionString.AutoSize = true;
			this.label_CautionString.ForeColor = System.Drawing.Color.Red;
			this.label_CautionString.Location = new System.Drawing.Point(12, 88);
			this.label_CautionString.Name = "label_CautionString";
			this.label_CautionString.TabIndex = 3;
			this.label_CautionString.Visible = false;
			this.label_CautionString.Text = "※奇数と偶数のページが混ざっています\n　穴あき用紙の表と裏に注意してください";
			// 
			// PreviewImage
			// 
			this.PreviewImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PreviewImage.Location = new System.Drawing.Point(268, 60);
			this.PreviewImage.Name = "PreviewImage";
			this.PreviewImage.Size = new System.Drawing.Size(88, 125);
			this.PreviewImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.PreviewImage.TabStop = false;
			// 
			// btn_checkPreview
			// 
			this.btn_checkPreview.Location = new System.Drawing.Point(12, 155);
			this.btn_checkPreview.Name = "btn_checkPreview";
			this.btn_checkPreview.Size = new System.Drawing.Size(110, 30);
			this.btn_checkPreview.TabIndex = 4;
			this.btn_checkPreview.Text = "再プレビュー";
			this.btn_checkPreview.UseVisualStyleBackColor = true;
			this.btn_checkPreview.Click += new System.EventHandler(this.btn_checkPreview_Click);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.btn_Preview);
			this.groupBox4.Controls.Add(this.btn_Print);
			this.groupBox4.Controls.Add(this.btn_Close);
			this.groupBox4.Location = new System.Drawing.Point(12, 410);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(380, 80);
			this.groupBox4.TabIndex = 7;
			// 
			// btn_Preview
			// 
			this.btn_Preview.Font = new System.Drawing.Font("MS UI Gothic", 12F);
			this.btn_Preview.Location = new System.Drawing.Point(20, 25);
			this.btn_Preview.Name = "btn_Preview";
			this.btn_Preview.Size = new System.Drawing.Size(105, 35);
			this.btn_Preview.TabIndex = 0;
			this.btn_Preview.Text = "プレビュー";
			this.btn_Preview.UseVisualStyleBackColor = true;
			this.btn_Preview.Click += new System.EventHandler(this.btn_Preview_Click);
			// 
			// btn_Print
			// 
			this.btn_Print.Font = new System.Drawing.Font("MS UI Gothic", 12F);
			this.btn_Print.Location = new System.Drawing.Point(138, 25);
			this.btn_Print.Name = "btn_Print";
			this.btn_Print.Size = new System.Drawing.Size(105, 35);
			this.btn_Print.TabIndex = 1;
			this.btn_Print.Text = "印刷";
			this.btn_Print.UseVisualStyleBackColor = true;
			this.btn_Print.Click += new System.EventHandler(this.btn_Print_Click);
			// 
			// btn_Close
			// 
			this.btn_Close.Font = new System.Drawing.Font("MS UI Gothic", 12F);
			this.btn_Close.Location = new System.Drawing.Point(256, 25);
			this.btn_Close.Name = "btn_Close";
			this.btn_Close.Size = new System.Drawing.Size(105, 35);
			this.btn_Close.TabIndex = 2;
			this.btn_Close.Text = "閉じる";
			this.btn_Close.UseVisualStyleBackColor = true;
			this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click);
			// 
			// printDocument
			// 
			this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
			// 
			// printDialog
			// 
			this.printDialog.Document = this.printDocument;
			this.printDialog.UseEXDialog = true;
			// 
			// printPreviewDialog
			// 
			this.printPreviewDialog.Document = this.printDocument;
			this.printPreviewDialog.Name = "printPreviewDialog";
			// 
			// pageSetupDialog1
			// 
			this.pageSetupDialog1.Document = this.printDocument;
			// 
			// PrintForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(780, 560);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "PrintForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "印刷";
			((System.ComponentModel.ISupportInitialize)(this.PreviewImage)).EndInit();
			this.panel1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBoxPrintOption.ResumeLayout(false);
			this.groupBoxPrintOption.PerformLayout();
			this.groupBoxPrintArea.ResumeLayout(false);
			this.groupBoxPrintArea.PerformLayout();
			this.groupBoxNumPrint.ResumeLayout(false);
			this.groupBoxNumPrint.PerformLayout();
			this.groupBoxPrintFace.ResumeLayout(false);
			this.groupBoxPrintFace.PerformLayout();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
