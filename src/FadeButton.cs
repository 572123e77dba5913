/*
 * A borderless image button that cross-fades between a default and a hover image as the pointer
 * enters and leaves, and shows a pressed image while clicked and a separate image when disabled.
 * The mouse handlers only set the _Hovering and _Down flags and start timFade. Each tick moves
 * _Opacity one step toward 10 (hovering) or 0 (not hovering), stops the timer at either end and
 * repaints. OnPaint reads the flags and the step to pick the image, blending the two images at
 * steps 1 to 9. Each image setter can only enlarge the control, up to the largest width and height
 * seen so far.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;

namespace CustomButtons
{
    public partial class FadeButton : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The styles are set before InitializeComponent because the designer code assigns
        /// BackColor = Transparent, which WinForms rejects unless SupportsTransparentBackColor is
        /// already on.
        /// </summary>
        public FadeButton()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            // The control does not take focus when clicked, so it never draws or needs a focus
            // state.
            SetStyle(ControlStyles.Selectable, false);
            // ResizeRedraw repaints the whole control when its size changes, for example when an
            // image setter grows it.
            SetStyle(ControlStyles.ResizeRedraw, true);
            InitializeComponent();
        }

        #region Property Fields

        private Image _DefaultImage;
        private Image _HoverImage;
        private Image _DownImage;
        private Image _DisabledImage;

        /// <summary>
        /// Fade step from 0 (default image only) to 10 (hover image only); only timFade_Tick
        /// changes it.
        /// </summary>
        private int _Opacity = 0;

        /// <summary>
        /// _Hovering sets the direction of the fade, and together with _Down it decides whether the
        /// pressed image shows.
        /// </summary>
        private bool _Hovering = false;
        private bool _Down = false;

        /// <summary>
        /// used to set the Width
        /// </summary>
        private int _MaxWidth = 0;

        /// <summary>
        /// used to set the Height
        /// </summary>
        private int _MaxHeight = 0;

        #endregion Property fields

        #region Properties
        /// <summary>
        /// The setter stores the image and then grows the control to fit it. Width and height grow
        /// separately: a 16×32 default image followed by a 24×20 hover image leaves the control
        /// 24×32. A null value is still stored, but reading its size throws and the empty catch
        /// leaves the size unchanged. All four image setters follow this rule.
        /// </summary>
        [Category("Appearance")]
        [Description("The default image for the button")]
        public System.Drawing.Image DefaultImage
        {
            get { return _DefaultImage; }
            set
            {
                _DefaultImage = value;
                try
                {
                    // Only a larger dimension is applied, so assigning a smaller image never
                    // shrinks the control.
                    if (value.Height > _MaxHeight)
                    {
                        _MaxHeight = value.Height;
                        Height = _MaxHeight;
                    }

                    if (value.Width > _MaxWidth)
                    {
                        _MaxWidth = value.Width;
                        Width = _MaxWidth;
                    }
                }
                catch { }
            }
        }//DefaultImage

        [Category("Appearance")]
        [Description("The image displayed when the mouse is hovering over the button")]
        public System.Drawing.Image HoverImage
        {
            get { return _HoverImage; }
            set
            {
                _HoverImage = value;
                try
                {
                    if (value.Height > _MaxHeight)
                    {
                        _MaxHeight = value.Height;
                        Height = _MaxHeight;
                    }

                    if (value.Width > _MaxWidth)
                    {
                        _MaxWidth = value.Width;
                        Width = _MaxWidth;
                    }
                }
                catch { }
            }
        }//HoverImage

        [Category("Appearance")]
        [Description("The image displayed when the button is being clicked")]
        public System.Drawing.Image DownImage
        {
            get { return _DownImage; }
            set
            {
                _DownImage = value;
                try
                {
                    if (value.Height > _MaxHeight)
                    {
                        _MaxHeight = value.Height;
                        Height = _MaxHeight;
                    }

                    if (value.Width > _MaxWidth)
                    {
                        _MaxWidth = value.Width;
                        Width = _MaxWidth;
                    }
                }
                catch { }
            }
        }//DownImage

        [Category("Appearance")]
        [Description("The image for the button when it is disabled")]
        public Image DisabledImage
        {
            get { return _DisabledImage; }
            set
            {
                _DisabledImage = value;
                try
                {
                    if (value.Height > _MaxHeight)
                    {
                        _MaxHeight = value.Height;
                        Height = _MaxHeight;
                    }

                    if (value.Width > _MaxWidth)
                    {
                        _MaxWidth = value.Width;
                        Width = _MaxWidth;
                    }
                }
                catch { }
            }
        }//DisabledImage

        #endregion Properties

        #region Events

        /// <summary>
        /// The fade moves one step per tick at the 15 ms interval, so a full fade takes ten ticks.
        /// A reversal mid-fade continues from the current step: leaving at step 6 fades back out
        /// over six ticks.
        /// </summary>
        private void timFade_Tick(object sender, EventArgs e)
        {
            if (_Hovering == true)
            {
                _Opacity++;

                if (_Opacity >= 10)
                {
                    _Opacity = 10;

                    // The timer stops at the end so it does not keep repainting an image that no
                    // longer changes.
                    timFade.Enabled = false;
                }

                // Refresh repaints at once instead of waiting for a queued invalidation, so every
                // step is shown.
                Refresh();
            }
            else
            {
                _Opacity--;

                if (_Opacity <= 0)
                {
                    _Opacity = 0;

                    // MouseMove can restart the timer when the step is already 0. In that case
                    // this tick goes to -1, clamps back to 0 and stops after a single repaint.
                    timFade.Enabled = false;
                }

                Refresh();
            }
        }

        private void FadeButton_MouseEnter(object sender, EventArgs e)
        {
            if (_Hovering == false)
            {
                _Hovering = true;

                timFade.Enabled = true;
            }
        }

        private void FadeButton_MouseLeave(object sender, EventArgs e)
        {
            if (_Hovering == true)
            {
                _Hovering = false;
                // Leaving also clears the pressed state, so the next entry shows the hover fade
                // until a new MouseDown.
                _Down = false;

                timFade.Enabled = true;
            }
        }

        private void FadeButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The pressed image appears only while _Hovering is also true; see OnPaint.
            _Down = true;
            Refresh();
        }

        private void FadeButton_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            _Down = false;
            Refresh();
        }

        private void FadeButton_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // While a mouse button is held, the control keeps receiving MouseMove with coordinates
            // outside its bounds. This branch fades out in that case but keeps _Down, so dragging
            // back inside shows the pressed image again.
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

        /// <summary>
        /// The image is chosen in this order: the disabled image, then the pressed image when both
        /// flags are set, then the default, hover or blended images by step. Images are drawn
        /// unscaled at the top-left corner. A null image makes DrawImage throw, and the empty catch
        /// leaves that area undrawn.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            if (!Enabled)
            {
                try
                {
                    e.Graphics.DrawImage(_DisabledImage, 0, 0);
                }
                catch { }
            }
            else
            {
                if (_Down && _Hovering)
                {
                    try
                    {
                        e.Graphics.DrawImage(_DownImage, 0, 0);
                    }
                    catch { }
                }
                else
                {
                    if (_Opacity == 0)
                    {
                        try
                        {
                            e.Graphics.DrawImage(_DefaultImage, 0, 0);
                        }
                        catch { }
                    }
                    else if (_Opacity == 10)
                    {
                        try
                        {
                            e.Graphics.DrawImage(_HoverImage, 0, 0);
                        }
                        catch { }
                    }
                    else
                    {
                        // An identity colour matrix except for the alpha scale at row 3, column 3.
                        // The hover image is drawn at 0.1 × step opacity, so step 3 gives 0.3.
                        float[][] matrix = 
                        {
                            new float[] {1, 0, 0, 0, 0},
                            new float[] {0, 1, 0, 0, 0},
                            new float[] {0, 0, 1, 0, 0},
                            new float[] {0, 0, 0, 0.1f * _Opacity, 0},
                            new float[] {0, 0, 0, 0, 1}
                        };

                        ColorMatrix CMatrixHover = new ColorMatrix(matrix);
                        ImageAttributes IAttrHover = new ImageAttributes();
                        IAttrHover.SetColorMatrix(CMatrixHover, ColorMatrixFlag.Default,
                            ColorAdjustType.Bitmap);

                        // The same array is reused with the alpha scale flipped to 1 − 0.1 × step,
                        // so at step 3 the default image is drawn at 0.7 and the two weights sum
                        // to 1.
                        matrix[3][3] = 1f - matrix[3][3];

                        ColorMatrix CMatrixDefault = new ColorMatrix(matrix);
                        ImageAttributes IAttrDefault = new ImageAttributes();
                        IAttrDefault.SetColorMatrix(CMatrixDefault, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

                        try
                        {
                            // The hover image is drawn first and the default image over it. A null
                            // image throws inside the try when its size is read, so only the other
                            // image appears.
                            e.Graphics.DrawImage(_HoverImage,
                                   new Rectangle(0, 0, _HoverImage.Width, _HoverImage.Height),
                                   0, 0, _HoverImage.Width, _HoverImage.Height, GraphicsUnit.Pixel, IAttrHover);
                        }
                        catch { }
                        try
                        {
                            e.Graphics.DrawImage(_DefaultImage,
                                new Rectangle(0, 0, _DefaultImage.Width, _DefaultImage.Height),
                                0, 0, _DefaultImage.Width, _DefaultImage.Height, GraphicsUnit.Pixel, IAttrDefault);
                        }
                        catch { }

                        // Both draws catch their own exceptions, so these ImageAttributes objects
                        // are disposed on every pass through this branch.
                        IAttrHover.Dispose();
                        IAttrDefault.Dispose();
                    }
                }
            }
        }

        #endregion Drawing
    }
}
