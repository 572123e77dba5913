/*
 * Builds one demo window holding two TextButtons, a FadeButton and a label, then runs it as the
 * application's message loop. The enabled TextButton and the FadeButton each write to the label
 * when clicked, so the label shows whichever was clicked last. The disabled TextButton has no
 * handler and only shows its disabled look. The FadeButton's four looks are plain colour fills
 * made by Solid.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CustomButtons;

namespace Example
{
    /// <summary>
    /// The library's start: one form that hosts the real controls, with a label their clicks
    /// write to.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Windows Forms needs the UI thread in a single-threaded apartment, which this attribute
        /// sets for Main.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Visual styles must be enabled before any control is created, so this has to come
            // first.
            Application.EnableVisualStyles();

            Form form = new Form { Text = "CustomButtons", ClientSize = new Size(320, 200) };
            Label clicked = new Label { Location = new Point(12, 160), AutoSize = true, Text = "Click a button" };

            TextButton open = new TextButton
            {
                Location = new Point(12, 12),
                Size = new Size(120, 24),
                DefaultText = "Open",
                HoverText = "Open file",
                DownText = "Opening",
                HoverColor = Color.RoyalBlue,
                DownColor = Color.DarkBlue,
                ShadowColor = Color.Silver
            };
            open.Click += (sender, e) => clicked.Text = "TextButton clicked";

            // Enabled is false from the start, so of this button's texts only DisabledText is ever
            // shown.
            TextButton closed = new TextButton
            {
                Location = new Point(12, 48),
                Size = new Size(120, 40),
                DisabledText = "Unavailable",
                TextAlign = ContentAlignment.BottomLeft,
                Enabled = false
            };

            // No Size is set here; the FadeButton tests expect the button to take the largest
            // image size, which is 64 × 32 here.
            FadeButton fade = new FadeButton
            {
                Location = new Point(160, 12),
                DefaultImage = Solid(Color.SteelBlue),
                HoverImage = Solid(Color.LightSkyBlue),
                DownImage = Solid(Color.Navy),
                DisabledImage = Solid(Color.Gray)
            };
            fade.Click += (sender, e) => clicked.Text = "FadeButton clicked";

            // The label is positioned at y = 160, below both text buttons (the lower one ends at
            // 48 + 40 = 88), so nothing overlaps it.
            form.Controls.AddRange(new Control[] { open, closed, fade, clicked });
            // Run shows the form and blocks until it closes.
            Application.Run(form);
        }

        /// <summary>
        /// A 64 × 32 bitmap filled with one colour, standing in for a button image.
        /// </summary>
        static Bitmap Solid(Color color)
        {
            Bitmap image = new Bitmap(64, 32);
            // Only the Graphics is disposed; the bitmap is returned to the button that shows it.
            using (Graphics g = Graphics.FromImage(image))
            {
                g.Clear(color);
            }
            return image;
        }
    }
}
