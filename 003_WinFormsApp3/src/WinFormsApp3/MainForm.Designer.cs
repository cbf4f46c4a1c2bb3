namespace WinFormsApp3
{
    partial class MainForm
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            listViewBets = new ListView();
            columnHeaderName = new ColumnHeader();
            columnHeaderCount = new ColumnHeader();
            comboBoxLotteries = new ComboBox();
            label1 = new Label();
            tabControl1 = new TabControl();
            tabPage1 = new TabPage();
            label2 = new Label();
            tbBets = new TextBox();
            tabPage2 = new TabPage();
            btnSend = new Button();
            lbVersion = new Label();
            tabControl1.SuspendLayout();
            tabPage1.SuspendLayout();
            tabPage2.SuspendLayout();
            SuspendLayout();
            // 
            // listViewBets
            // 
            listViewBets.Columns.AddRange(new ColumnHeader[] { columnHeaderName, columnHeaderCount });
            listViewBets.Location = new Point(23, 39);
            listViewBets.Name = "listViewBets";
            listViewBets.Size = new Size(609, 420);
            listViewBets.TabIndex = 4;
            listViewBets.UseCompatibleStateImageBehavior = false;
            listViewBets.View = View.Details;
            listViewBets.MouseDoubleClick += listView1_MouseDoubleClick;
            // 
            // columnHeaderName
            // 
            columnHeaderName.Text = "Nome da aposta";
            columnHeaderName.Width = 250;
            // 
            // columnHeaderCount
            // 
            columnHeaderCount.Text = "Apostas";
            columnHeaderCount.Width = 100;
            // 
            // comboBoxLotteries
            // 
            comboBoxLotteries.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxLotteries.FormattingEnabled = true;
            comboBoxLotteries.Location = new Point(13, 32);
            comboBoxLotteries.Name = "comboBoxLotteries";
            comboBoxLotteries.Size = new Size(680, 23);
            comboBoxLotteries.TabIndex = 7;
            comboBoxLotteries.SelectedIndexChanged += comboBoxLotteries_SelectedIndexChanged;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(13, 13);
            label1.Name = "label1";
            label1.Size = new Size(46, 15);
            label1.TabIndex = 8;
            label1.Text = "Loteria:";
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add(tabPage1);
            tabControl1.Controls.Add(tabPage2);
            tabControl1.Location = new Point(20, 78);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(673, 472);
            tabControl1.TabIndex = 9;
            // 
            // tabPage1
            // 
            tabPage1.Controls.Add(label2);
            tabPage1.Controls.Add(tbBets);
            tabPage1.Location = new Point(4, 24);
            tabPage1.Name = "tabPage1";
            tabPage1.Padding = new Padding(3);
            tabPage1.Size = new Size(665, 444);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "Geral";
            tabPage1.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(20, 28);
            label2.Name = "label2";
            label2.Size = new Size(199, 15);
            label2.TabIndex = 1;
            label2.Text = "Cole aqui a listagem de suas apostas";
            // 
            // tbBets
            // 
            tbBets.Location = new Point(20, 53);
            tbBets.Multiline = true;
            tbBets.Name = "tbBets";
            tbBets.ScrollBars = ScrollBars.Vertical;
            tbBets.Size = new Size(612, 353);
            tbBets.TabIndex = 0;
            // 
            // tabPage2
            // 
            tabPage2.Controls.Add(listViewBets);
            tabPage2.Location = new Point(4, 24);
            tabPage2.Name = "tabPage2";
            tabPage2.Padding = new Padding(3);
            tabPage2.Size = new Size(665, 444);
            tabPage2.TabIndex = 1;
            tabPage2.Text = "Apostas Selrivo";
            tabPage2.UseVisualStyleBackColor = true;
            // 
            // btnSend
            // 
            btnSend.Location = new Point(351, 565);
            btnSend.Name = "btnSend";
            btnSend.Size = new Size(338, 23);
            btnSend.TabIndex = 1;
            btnSend.Text = "Enviar para Loterias On Line";
            btnSend.UseVisualStyleBackColor = true;
            btnSend.Click += btnSend_Click;
            // 
            // lbVersion
            // 
            lbVersion.AutoSize = true;
            lbVersion.Location = new Point(5, 609);
            lbVersion.Name = "lbVersion";
            lbVersion.Size = new Size(41, 15);
            lbVersion.TabIndex = 10;
            lbVersion.Text = "Versão";
            // 
            // MainForm
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(717, 627);
            Controls.Add(lbVersion);
            Controls.Add(btnSend);
            Controls.Add(tabControl1);
            Controls.Add(label1);
            Controls.Add(comboBoxLotteries);
            Name = "MainForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Selrivo - Registrador de Apostas";
            tabControl1.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            tabPage1.PerformLayout();
            tabPage2.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ListView listViewBets;
        private System.Windows.Forms.ComboBox comboBoxLotteries;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderCount;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TextBox tbBets;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbVersion;
    }
}
