/*
 * A text-only button that draws a different string and colour for the default, hover, pressed and
 * disabled states, and fades between the default and hover text as the pointer enters and leaves.
 * The mouse handlers set _Hovering and _Down and start timFade. Each tick steps _Opacity toward 10
 * or 0, stops at the end and repaints. OnPaint first configures the shared StringFormat from
 * TextAlign and RightToLeft, then draws the text for the current state in the control's Font,
 * optionally over a shadow copy offset by one pixel. The property setters only store values and do
 * not repaint, so a change appears at the next paint.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;

namespace CustomButtons
{
    public partial class TextButton : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The styles are set before InitializeComponent because the designer assigns a transparent
        /// BackColor, which WinForms accepts only once SupportsTransparentBackColor is enabled.
        /// </summary>
        public TextButton()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.Selectable, false);
            SetStyle(ControlStyles.ResizeRedraw, true);
            InitializeComponent();
        }

        #region Property Fields

        /// <summary>
        /// Fade step from 0 (default text in ForeColor) to 10 (hover text in HoverColor); only
        /// timFade_Tick changes it.
        /// </summary>
        private int _Opacity = 0;

        private bool _Hovering = false;
        private bool _Down = false;

        #region Defaults

        /// <summary>
        /// These initial values match the DefaultValue attributes below, so the designer treats
        /// them as unchanged and does not serialize them.
        /// </summary>
        private string _DefaultText = "TextButton";
        private string _HoverText = "TextButton";
        private string _DownText = "TextButton";
        private string _DisabledText = "TextButton";

        /// <summary>
        /// The default state has no colour field; OnPaint draws it with the control's ForeColor.
        /// </summary>
        private Color _HoverColor = System.Drawing.SystemColors.ControlText;
        private Color _DownColor = System.Drawing.SystemColors.ControlText;
        private Color _DisabledColor = System.Drawing.SystemColors.ControlDark;
        /// <summary>
        /// The shadow is drawn with this colour one pixel right and down, beneath the text.
        /// </summary>
        private Color _ShadowColor = System.Drawing.SystemColors.Control;

        private bool _DrawShadow = true;

        private ContentAlignment _TextAlign = ContentAlignment.MiddleCenter;

        #endregion Defaults

        /// <summary>
        /// One StringFormat is reused for every paint. OnPaint overwrites both alignments on each
        /// call, but it only ever sets FormatFlags and never clears them.
        /// </summary>
        StringFormat _sf = new StringFormat();

        #endregion Property Fields

        #region Properties

        /// <summary>
        /// RefreshProperties.All makes the property grid re-read every property after this one
        /// changes. The setter itself does not invalidate the control.
        /// </summary>
        [DefaultValue("TextButton")]
        [RefreshProperties(RefreshProperties.All)]
        [Category("Appearance")]
        [Description("The default text for the button")]
        public string DefaultText
        {
            get { return _DefaultText; }
            set { _DefaultText = value; }
        }

        [Category("Appearance")]
        [DefaultValue("TextButton")]
        [Description("The text displayed when the mouse is hovering over the button")]
        public string HoverText
        {
            get { return _HoverText; }
            set { _HoverText = value; }
        }

        [Category("Appearance")]
        [DefaultValue("TextButton")]
        [Description("The text displayed when the button is being clicked")]
        public string DownText
        {
            get { return _DownText; }
            set { _DownText = value; }
        }

        [Category("Appearance")]
        [DefaultValue("TextButton")]
        [Description("The text displayed when the button is disabled")]
        public string DisabledText
        {
            get { return _DisabledText; }
            set { _DisabledText = value; }
        }

        /// <summary>
        /// DrawShadow affects the disabled, default, hover and mid-fade drawing. The pressed state
        /// never draws a shadow.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(true)]
        [Description("Indicates whether the button should draw a shadow behind the text")]
        public bool DrawShadow
        {
            get { return _DrawShadow; }
            set { _DrawShadow = value; }
        }

        /// <summary>
        /// Used as-is at step 10. Mid-fade, Color.FromArgb replaces its alpha with the fade alpha,
        /// so any transparency set here is ignored during the fade.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "ControlText")]
        [Description("The color of the text displayed when the mouse is hovering over the button")]
        public Color HoverColor
        {
            get { return _HoverColor; }
            set { _HoverColor = value; }
        }

        [Category("Appearance")]
        [DefaultValue(typeof(Color), "ControlText")]
        [Description("The color of the text displayed when the button is being clicked")]
        public Color DownColor
        {
            get { return _DownColor; }
            set { _DownColor = value; }
        }

        /// <summary>
        /// Used only when Enabled is false, together with DisabledText.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "ControlDark")]
        [Description("The color of the text displayed when the button is disabled")]
        public Color DisabledColor
        {
            get { return _DisabledColor; }
            set { _DisabledColor = value; }
        }

        [Category("Appearance")]
        [DefaultValue(typeof(Color), "Control")]
        [Description("The color of the text's shadow")]
        public Color ShadowColor
        {
            get { return _ShadowColor; }
            set { _ShadowColor = value; }
        }

        /// <summary>
        /// OnPaint converts this to the vertical and horizontal alignment of _sf on every paint.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(ContentAlignment.MiddleCenter)]
        [Description("The alignment of the text that will be displayed on the button")]
        public ContentAlignment TextAlign
        {
            get { return _TextAlign; }
            set { _TextAlign = value; }
        }

        #endregion Properties

        #region Events

        /// <summary>
        /// Steps the fade exactly like the image button: one step per 15 ms tick, clamped to 0–10,
        /// with the timer stopped at either end. Refresh forces an immediate repaint so each alpha
        /// level is drawn.
        /// </summary>
        private void timFade_Tick(object sender, EventArgs e)
        {
            if (_Hovering == true)
            {
                _Opacity++;

                if (_Opacity >= 10)
                {
                    _Opacity = 10;

                    timFade.Enabled = false;
                }

                Refresh();
            }
            else
            {
                _Opacity--;

                if (_Opacity <= 0)
                {
                    _Opacity = 0;

                    // A restart at step 0, which MouseMove can cause, briefly reaches -1 here and
                    // is clamped back.
                    timFade.Enabled = false;
                }

                Refresh();
            }
        }

        private void TextButton_MouseEnter(object sender, EventArgs e)
        {
            if (_Hovering == false)
            {
                _Hovering = true;

                timFade.Enabled = true;
            }
        }

        private void TextButton_MouseLeave(object sender, EventArgs e)
        {
            if (_Hovering == true)
            {
                _Hovering = false;
                // Leaving clears the pressed state, so the offset pressed text does not reappear
                // on the next entry.
                _Down = false;

                timFade.Enabled = true;
            }
        }

        /// <summary>
        /// The pressed drawing is used only while _Hovering is also true.
        /// </summary>
        private void TextButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            _Down = true;
            Refresh();
        }

        private void TextButton_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            _Down = false;
            Refresh();
        }

        private void TextButton_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // While a button is held, MouseMove keeps arriving with coordinates outside the
            // control. This branch then fades back to the default text but keeps _Down, so moving
            // back inside shows the pressed text again.
            if (e.X >= Width || e.X < 0 || e.Y >= Height || e.Y < 0)
            {
                _Hovering = false;

                timFade.Enabled = true;
            }
            else
            {
                if (_Hovering == false)
                {
                    _Hovering = true;

                    timFade.Enabled = true;
                }
            }
        }

        #endregion Events

        #region Drawing

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // DirectionRightToLeft is set only when RightToLeft is No and is never cleared, so it
            // stays set after that first paint. Under this flag, StringAlignment.Near is the right
            // edge and Far the left edge.
            if (RightToLeft == RightToLeft.No) _sf.FormatFlags = StringFormatFlags.DirectionRightToLeft;

            switch (_TextAlign)
            {
                // Vertical alignment maps Top to Near, Middle to Center and Bottom to Far.
                // Horizontal alignment maps Left to Far and Right to Near, while Center stays
                // Center. All nine ContentAlignment values are handled.
                case ContentAlignment.BottomLeft:
                    {
                        _sf.LineAlignment = StringAlignment.Far;
                        _sf.Alignment = StringAlignment.Far;

                        break;
                    }
                case ContentAlignment.BottomCenter:
                    {
                        _sf.LineAlignment = StringAlignment.Far;
                        _sf.Alignment = StringAlignment.Center;

                        break;
                    }
                case ContentAlignment.BottomRight:
                    {
                        _sf.LineAlignment = StringAlignment.Far;
                        _sf.Alignment = StringAlignment.Near;

                        break;
                    }
                case ContentAlignment.MiddleLeft:
                    {
                        _sf.LineAlignment = StringAlignment.Center;
                        _sf.Alignment = StringAlignment.Far;

                        break;
                    }
                case ContentAlignment.MiddleCenter:
                    {
                        _sf.LineAlignment = StringAlignment.Center;
                        _sf.Alignment = StringAlignment.Center;

                        break;
                    }
                case ContentAlignment.MiddleRight:
                    {
                        _sf.LineAlignment = StringAlignment.Center;
                        _sf.Alignment = StringAlignment.Near;

                        break;
                    }
                case ContentAlignment.TopLeft:
                    {
                        _sf.LineAlignment = StringAlignment.Near;
                        _sf.Alignment = StringAlignment.Far;

                        break;
                    }
                case ContentAlignment.TopCenter:
                    {
                        _sf.LineAlignment = StringAlignment.Near;
                        _sf.Alignment = StringAlignment.Center;

                        break;
                    }
                case ContentAlignment.TopRight:
                    {
                        _sf.LineAlignment = StringAlignment.Near;
                        _sf.Alignment = StringAlignment.Near;

                        break;
                    }
            }//TextAlign

            // Disabled state: the shadow is drawn first at (1,1), then DisabledText at (0,0) over
            // it. The 1-pixel offset rectangle reaches one pixel past the right and bottom edges,
            // and that part is clipped.
            if (!Enabled)
            {
                if (DrawShadow)
                {
                    using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(_ShadowColor))
                    {
                        e.Graphics.DrawString(_DisabledText, this.Font, brush,
                        new RectangleF(1, 1, Width, Height), _sf);
                    }
                }

                using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(_DisabledColor))
                {
                    e.Graphics.DrawString(_DisabledText, this.Font, brush,
                        new RectangleF(0, 0, Width, Height), _sf);
                }
            }
            else
            {
                // Pressed state: DownText in DownColor is shifted one pixel right and down to look
                // pushed in, with no shadow.
                if (_Down && _Hovering)
                {
                    using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(_DownColor))
                    {
                        e.Graphics.DrawString(_DownText, this.Font, brush,
                            new RectangleF(1, 1, Width, Height), _sf);
                    }
                }
                else
                {
                    // Step 0, the resting state: DefaultText in ForeColor, drawn over an optional
                    // full-strength shadow.
                    if (_Opacity == 0)
                    {
                        if (DrawShadow)
                        {
                            using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(_ShadowColor))
                            {
                                e.Graphics.DrawString(_DefaultText, this.Font, brush,
                            new RectangleF(1, 1, Width, Height), _sf); //Shadow
                            }
                        }

                        using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(this.ForeColor))
                        {
                            e.Graphics.DrawString(_DefaultText, this.Font, brush,
                            new RectangleF(0, 0, Width, Height), _sf);
                        }
                    }
                    else if (_Opacity == 10)
                    {
                        // Step 10, hover fully faded in: HoverText in HoverColor, drawn over an
                        // optional full-strength shadow.
                        if (DrawShadow)
                        {
                            using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(_ShadowColor))
                            {
                                e.Graphics.DrawString(_HoverText, this.Font, brush,
                            new RectangleF(1, 1, Width, Height), _sf); //Shadow
                            }
                        }

                        using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(_HoverColor))
                        {
                            e.Graphics.DrawString(_HoverText, this.Font, brush,
                            new RectangleF(0, 0, Width, Height), _sf);
                        }
                    }
                    else
                    {
                        // The drawing order is hover shadow, hover text, default shadow, then
                        // default text. The fading-out default text therefore sits on top, and its
                        // shadow is drawn over the hover text.
                        if (DrawShadow)
                        {
                            // Mid-fade, both texts are drawn, each shadow at its text's alpha.
                            // Hover alpha is 25 × step and default alpha is 250 − 25 × step, so
                            // step 4 gives 100 and 150. At steps 0 and 10 the branches above use
                            // full colours instead.
                            using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(25 * _Opacity, _ShadowColor)))
                            {
                                e.Graphics.DrawString(_HoverText, this.Font, brush,
                            new RectangleF(1, 1, Width, Height), _sf); //Shadow
                            }
                        }

                        // Color.FromArgb keeps HoverColor's RGB and replaces its alpha with the
                        // fade alpha.
                        using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(25 * _Opacity, _HoverColor)))
                        {
                            e.Graphics.DrawString(_HoverText, this.Font, brush,
                            new RectangleF(0, 0, Width, Height), _sf);
                        }

                        if (DrawShadow)
                        {
                            using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(250 - 25 * _Opacity, _ShadowColor)))
                            {
                                e.Graphics.DrawString(_DefaultText, this.Font, brush,
                            new RectangleF(1, 1, Width, Height), _sf); //Shadow
                            }
                        }

                        // The default text fades out from ForeColor, with its alpha replaced in
                        // the same way as the hover colour.
                        using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(250 - 25 * _Opacity, ForeColor)))
                        {
                            e.Graphics.DrawString(_DefaultText, this.Font, brush,
                            new RectangleF(0, 0, Width, Height), _sf);
                        }
                    }
                }
            }
        }

        #endregion Drawing
    }
}
