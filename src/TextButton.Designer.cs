using System;

namespace CustomButtons
{
    partial class TextButton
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
            this.components = new System.ComponentModel.Container();
            this.timFade = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // timFade
            // 
            this.timFade.Interval = 15;
            this.timFade.Tick += new System.EventHandler(this.timFade_Tick);
            // 
            // TextButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "TextButton";
            this.Size = new System.Drawing.Size(66, 18);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TextButton_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TextButton_MouseMove);
            this.MouseEnter += new System.EventHandler(this.TextButton_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.TextButton_MouseLeave);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TextButton_MouseUp);
            this.ResumeLayout(false);

        }
        #endregion

        System.Windows.Forms.Timer timFade;
    }
}
