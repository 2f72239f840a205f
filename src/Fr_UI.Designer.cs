namespace Actualitzador_NORVOLIO
{
    partial class Fr_UI
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button BtnActualitzar;
        private System.Windows.Forms.Label Label_Titol;
        private System.Windows.Forms.ListBox ListBox_Log;
        private System.Windows.Forms.ProgressBar ProgressBar_Actualitzacio;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.Button Button_Tancar;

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
            BtnActualitzar = new Button();
            Label_Titol = new Label();
            ListBox_Log = new ListBox();
            ProgressBar_Actualitzacio = new ProgressBar();
            helpProvider1 = new HelpProvider();
            Button_Tancar = new Button();
            SuspendLayout();
            // 
            // BtnActualitzar
            // 
            BtnActualitzar.Location = new Point(262, 51);
            BtnActualitzar.Margin = new Padding(3, 2, 3, 2);
            BtnActualitzar.Name = "BtnActualitzar";
            BtnActualitzar.Size = new Size(175, 63);
            BtnActualitzar.TabIndex = 0;
            BtnActualitzar.Text = "Update";
            BtnActualitzar.UseVisualStyleBackColor = true;
            BtnActualitzar.Click += BtnActualitzar_Click;
            // 
            // Label_Titol
            // 
            Label_Titol.AutoSize = true;
            Label_Titol.Font = new Font("Roboto", 16F);
            Label_Titol.Location = new Point(50, 9);
            Label_Titol.Name = "Label_Titol";
            Label_Titol.Size = new Size(228, 27);
            Label_Titol.TabIndex = 1;
            Label_Titol.Text = "NORVOLIO UPDATER";
            // 
            // ListBox_Log
            // 
            ListBox_Log.FormattingEnabled = true;
            ListBox_Log.ItemHeight = 15;
            ListBox_Log.Location = new Point(50, 51);
            ListBox_Log.Margin = new Padding(3, 2, 3, 2);
            ListBox_Log.Name = "ListBox_Log";
            ListBox_Log.Size = new Size(188, 154);
            ListBox_Log.TabIndex = 2;
            // 
            // ProgressBar_Actualitzacio
            // 
            ProgressBar_Actualitzacio.Location = new Point(50, 209);
            ProgressBar_Actualitzacio.Margin = new Padding(3, 2, 3, 2);
            ProgressBar_Actualitzacio.Name = "ProgressBar_Actualitzacio";
            ProgressBar_Actualitzacio.Size = new Size(188, 22);
            ProgressBar_Actualitzacio.TabIndex = 3;
            // 
            // Button_Tancar
            // 
            Button_Tancar.Location = new Point(262, 209);
            Button_Tancar.Margin = new Padding(3, 2, 3, 2);
            Button_Tancar.Name = "Button_Tancar";
            Button_Tancar.Size = new Size(175, 22);
            Button_Tancar.TabIndex = 4;
            Button_Tancar.Text = "Close";
            Button_Tancar.UseVisualStyleBackColor = true;
            Button_Tancar.Click += Button_Tancar_Click;
            // 
            // Fr_UI
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(480, 246);
            Controls.Add(Button_Tancar);
            Controls.Add(ProgressBar_Actualitzacio);
            Controls.Add(ListBox_Log);
            Controls.Add(Label_Titol);
            Controls.Add(BtnActualitzar);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Margin = new Padding(3, 2, 3, 2);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Fr_UI";
            ShowIcon = false;
            Text = "ACTUALITZADOR NORVOLIO";
            Load += Fr_UI_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
