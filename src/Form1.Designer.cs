namespace IDETest
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.buttonGetListDLL = new System.Windows.Forms.Button();
            this.buttonStart = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbFileDebug = new System.Windows.Forms.TextBox();
            this.buttonChonFileDebug = new System.Windows.Forms.Button();
            this.tbCommandline = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonCallGDB = new System.Windows.Forms.Button();
            this.tbOutput = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label1.Location = new System.Drawing.Point(155, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 24);
            this.label1.TabIndex = 0;
            this.label1.Text = "IDE TEST";
            // 
            // buttonGetListDLL
            // 
            this.buttonGetListDLL.Location = new System.Drawing.Point(65, 44);
            this.buttonGetListDLL.Name = "buttonGetListDLL";
            this.buttonGetListDLL.Size = new System.Drawing.Size(83, 23);
            this.buttonGetListDLL.TabIndex = 1;
            this.buttonGetListDLL.Text = "Get List DLL";
            this.buttonGetListDLL.UseVisualStyleBackColor = true;
            this.buttonGetListDLL.Click += new System.EventHandler(this.buttonGetListDLL_Click);
            // 
            // buttonStart
            // 
            this.buttonStart.Enabled = false;
            this.buttonStart.Location = new System.Drawing.Point(209, 44);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(83, 23);
            this.buttonStart.TabIndex = 1;
            this.buttonStart.Text = "Start Debug";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(12, 169);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(405, 264);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Danh Sach Parameter";
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(12, 73);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(405, 42);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Loai debug";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 134);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "File Debug";
            // 
            // tbFileDebug
            // 
            this.tbFileDebug.Location = new System.Drawing.Point(76, 127);
            this.tbFileDebug.Name = "tbFileDebug";
            this.tbFileDebug.ReadOnly = true;
            this.tbFileDebug.Size = new System.Drawing.Size(260, 20);
            this.tbFileDebug.TabIndex = 5;
            // 
            // buttonChonFileDebug
            // 
            this.buttonChonFileDebug.Location = new System.Drawing.Point(342, 125);
            this.buttonChonFileDebug.Name = "buttonChonFileDebug";
            this.buttonChonFileDebug.Size = new System.Drawing.Size(59, 23);
            this.buttonChonFileDebug.TabIndex = 6;
            this.buttonChonFileDebug.Text = "Chon";
            this.buttonChonFileDebug.UseVisualStyleBackColor = true;
            this.buttonChonFileDebug.Click += new System.EventHandler(this.buttonChonFileDebug_Click);
            // 
            // tbCommandline
            // 
            this.tbCommandline.Enabled = false;
            this.tbCommandline.Location = new System.Drawing.Point(445, 95);
            this.tbCommandline.Name = "tbCommandline";
            this.tbCommandline.Size = new System.Drawing.Size(243, 20);
            this.tbCommandline.TabIndex = 7;
            this.tbCommandline.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbCommandline_KeyUp);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(442, 79);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(70, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Commandline";
            // 
            // buttonCallGDB
            // 
            this.buttonCallGDB.Location = new System.Drawing.Point(548, 44);
            this.buttonCallGDB.Name = "buttonCallGDB";
            this.buttonCallGDB.Size = new System.Drawing.Size(83, 23);
            this.buttonCallGDB.TabIndex = 1;
            this.buttonCallGDB.Text = "Call GDB";
            this.buttonCallGDB.UseVisualStyleBackColor = true;
            this.buttonCallGDB.Click += new System.EventHandler(this.buttonCallGDB_Click);
            // 
            // tbOutput
            // 
            this.tbOutput.Location = new System.Drawing.Point(445, 169);
            this.tbOutput.Multiline = true;
            this.tbOutput.Name = "tbOutput";
            this.tbOutput.ReadOnly = true;
            this.tbOutput.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbOutput.Size = new System.Drawing.Size(318, 264);
            this.tbOutput.TabIndex = 9;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(442, 153);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(39, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Output";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(775, 449);
            this.Controls.Add(this.tbOutput);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbCommandline);
            this.Controls.Add(this.buttonChonFileDebug);
            this.Controls.Add(this.tbFileDebug);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonCallGDB);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.buttonGetListDLL);
            this.Controls.Add(this.label1);
            this.Name = "Form1";
            this.Text = "Form1";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonGetListDLL;
        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbFileDebug;
        private System.Windows.Forms.Button buttonChonFileDebug;
        private System.Windows.Forms.TextBox tbCommandline;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonCallGDB;
        private System.Windows.Forms.TextBox tbOutput;
        private System.Windows.Forms.Label label4;
    }
}
