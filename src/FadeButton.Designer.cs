using System;

namespace CustomButtons
{
    partial class FadeButton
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
            // FadeButton
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.DoubleBuffered = true;
            this.Name = "FadeButton";
            this.Size = new System.Drawing.Size(16, 16);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FadeButton_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FadeButton_MouseMove);
            this.MouseEnter += new System.EventHandler(this.FadeButton_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.FadeButton_MouseLeave);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FadeButton_MouseUp);
            this.ResumeLayout(false);

        }
        #endregion

        System.Windows.Forms.Timer timFade;
    }
}
