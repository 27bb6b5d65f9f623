namespace SQLParameter
{
    partial class crlParameter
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkInclude = new System.Windows.Forms.CheckBox();
            this.splitVerticle = new System.Windows.Forms.SplitContainer();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtValue = new System.Windows.Forms.TextBox();
            this.txtParameterName = new System.Windows.Forms.TextBox();
            this.cboDirections = new System.Windows.Forms.ComboBox();
            this.picState = new System.Windows.Forms.PictureBox();
            this.txtVariableName = new System.Windows.Forms.TextBox();
            this.lblVariableName = new System.Windows.Forms.Label();
            this.splitVerticle.Panel1.SuspendLayout();
            this.splitVerticle.Panel2.SuspendLayout();
            this.splitVerticle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picState)).BeginInit();
            this.SuspendLayout();
            // 
            // chkInclude
            // 
            this.chkInclude.AutoSize = true;
            this.chkInclude.Location = new System.Drawing.Point(3, 5);
            this.chkInclude.Name = "chkInclude";
            this.chkInclude.Size = new System.Drawing.Size(15, 14);
            this.chkInclude.TabIndex = 0;
            this.chkInclude.UseVisualStyleBackColor = true;
            this.chkInclude.CheckedChanged += new System.EventHandler(this.chkInclude_CheckedChanged);
            // 
            // splitVerticle
            // 
            this.splitVerticle.Location = new System.Drawing.Point(3, 26);
            this.splitVerticle.Name = "splitVerticle";
            // 
            // splitVerticle.Panel1
            // 
            this.splitVerticle.Panel1.Controls.Add(this.label4);
            this.splitVerticle.Panel1.Controls.Add(this.label3);
            this.splitVerticle.Panel1.Controls.Add(this.label2);
            // 
            // splitVerticle.Panel2
            // 
            this.splitVerticle.Panel2.Controls.Add(this.txtValue);
            this.splitVerticle.Panel2.Controls.Add(this.txtParameterName);
            this.splitVerticle.Panel2.Controls.Add(this.cboDirections);
            this.splitVerticle.Size = new System.Drawing.Size(309, 78);
            this.splitVerticle.SplitterDistance = 103;
            this.splitVerticle.TabIndex = 12;
            this.splitVerticle.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitVerticle_SplitterMoved);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 52);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(34, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "&Value";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 30);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(83, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "&ParameterName";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "&Direction";
            // 
            // txtValue
            // 
            this.txtValue.Location = new System.Drawing.Point(4, 48);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(193, 20);
            this.txtValue.TabIndex = 2;
            this.txtValue.TextChanged += new System.EventHandler(this.txtValue_TextChanged);
            // 
            // txtParameterName
            // 
            this.txtParameterName.Location = new System.Drawing.Point(4, 26);
            this.txtParameterName.Name = "txtParameterName";
            this.txtParameterName.Size = new System.Drawing.Size(193, 20);
            this.txtParameterName.TabIndex = 1;
            this.txtParameterName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtParameterName_KeyUp);
            // 
            // cboDirections
            // 
            this.cboDirections.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDirections.FormattingEnabled = true;
            this.cboDirections.Location = new System.Drawing.Point(4, 3);
            this.cboDirections.Name = "cboDirections";
            this.cboDirections.Size = new System.Drawing.Size(193, 21);
            this.cboDirections.TabIndex = 0;
            this.cboDirections.SelectedIndexChanged += new System.EventHandler(this.cboDirections_SelectedIndexChanged);
            // 
            // picState
            // 
            this.picState.Image = global::SQLParameter.Properties.Resources.plus;
            this.picState.Location = new System.Drawing.Point(23, 8);
            this.picState.Name = "picState";
            this.picState.Size = new System.Drawing.Size(9, 9);
            this.picState.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picState.TabIndex = 13;
            this.picState.TabStop = false;
            this.picState.Click += new System.EventHandler(this.picState_Click);
            // 
            // txtVariableName
            // 
            this.txtVariableName.Enabled = false;
            this.txtVariableName.Location = new System.Drawing.Point(38, -15);
            this.txtVariableName.Name = "txtVariableName";
            this.txtVariableName.Size = new System.Drawing.Size(168, 20);
            this.txtVariableName.TabIndex = 14;
            this.txtVariableName.Visible = false;
            this.txtVariableName.TextChanged += new System.EventHandler(this.txtVariableName_TextChanged);
            // 
            // lblVariableName
            // 
            this.lblVariableName.AutoSize = true;
            this.lblVariableName.Location = new System.Drawing.Point(38, 6);
            this.lblVariableName.Name = "lblVariableName";
            this.lblVariableName.Size = new System.Drawing.Size(93, 13);
            this.lblVariableName.TabIndex = 15;
            this.lblVariableName.Text = "lblParameterName";
            // 
            // crlParameter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblVariableName);
            this.Controls.Add(this.txtVariableName);
            this.Controls.Add(this.picState);
            this.Controls.Add(this.splitVerticle);
            this.Controls.Add(this.chkInclude);
            this.Name = "crlParameter";
            this.Size = new System.Drawing.Size(316, 110);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.crlParameter_Paint);
            this.splitVerticle.Panel1.ResumeLayout(false);
            this.splitVerticle.Panel1.PerformLayout();
            this.splitVerticle.Panel2.ResumeLayout(false);
            this.splitVerticle.Panel2.PerformLayout();
            this.splitVerticle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picState)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox chkInclude;
        private System.Windows.Forms.SplitContainer splitVerticle;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtValue;
        private System.Windows.Forms.TextBox txtParameterName;
        private System.Windows.Forms.ComboBox cboDirections;
        private System.Windows.Forms.PictureBox picState;
        private System.Windows.Forms.TextBox txtVariableName;
        private System.Windows.Forms.Label lblVariableName;
    }
}
