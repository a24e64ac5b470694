namespace IXMEBEX.Aurora.MasterController.Services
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
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.licence_textBox = new System.Windows.Forms.TextBox();
            this.Activate_button = new System.Windows.Forms.Button();
            this.offline_button = new System.Windows.Forms.Button();
            this.responcepath_textBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(164, 159);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(89, 211);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(150, 23);
            this.button2.TabIndex = 1;
            this.button2.Text = "Generate Test Template";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // licence_textBox
            // 
            this.licence_textBox.Location = new System.Drawing.Point(4, 2);
            this.licence_textBox.Name = "licence_textBox";
            this.licence_textBox.Size = new System.Drawing.Size(276, 20);
            this.licence_textBox.TabIndex = 2;
            // 
            // Activate_button
            // 
            this.Activate_button.Location = new System.Drawing.Point(13, 29);
            this.Activate_button.Name = "Activate_button";
            this.Activate_button.Size = new System.Drawing.Size(115, 23);
            this.Activate_button.TabIndex = 3;
            this.Activate_button.Text = "Activate with key";
            this.Activate_button.UseVisualStyleBackColor = true;
            this.Activate_button.Click += new System.EventHandler(this.Activate_button_Click);
            // 
            // offline_button
            // 
            this.offline_button.Location = new System.Drawing.Point(4, 94);
            this.offline_button.Name = "offline_button";
            this.offline_button.Size = new System.Drawing.Size(142, 23);
            this.offline_button.TabIndex = 4;
            this.offline_button.Text = "OFFline activation";
            this.offline_button.UseVisualStyleBackColor = true;
            this.offline_button.Click += new System.EventHandler(this.offline_button_Click);
            // 
            // responcepath_textBox
            // 
            this.responcepath_textBox.Location = new System.Drawing.Point(4, 68);
            this.responcepath_textBox.Name = "responcepath_textBox";
            this.responcepath_textBox.Size = new System.Drawing.Size(276, 20);
            this.responcepath_textBox.TabIndex = 5;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Controls.Add(this.responcepath_textBox);
            this.Controls.Add(this.offline_button);
            this.Controls.Add(this.Activate_button);
            this.Controls.Add(this.licence_textBox);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Name = "Form1";
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox licence_textBox;
        private System.Windows.Forms.Button Activate_button;
        private System.Windows.Forms.Button offline_button;
        private System.Windows.Forms.TextBox responcepath_textBox;
    }
}
