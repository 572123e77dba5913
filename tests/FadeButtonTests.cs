/*
 * Checks FadeButton through the Host helpers: how it sizes itself from its images, which image it
 * shows as pointer events arrive, and how far a cross-fade has got after a given number of steps.
 * Most tests give the four looks solid images of one size in distinct colours, so the centre pixel
 * alone tells which look is drawn. Tick calls the fade handler directly for an exact number of
 * steps, while WaitUntil lets the real timer finish a fade.
 */
using System.Drawing;
using Xunit;

namespace CustomButtons.Tests
{
    public class FadeButtonTests
    {
        private static Bitmap Solid(Color color, int width, int height)
        {
            Bitmap image = new Bitmap(width, height);
            using (Graphics graphics = Graphics.FromImage(image))
            {
                graphics.Clear(color);
            }
            return image;
        }

        /// <summary>
        /// Four images of one size, each a colour of its own.
        /// </summary>
        private static FadeButton NewButton()
        {
            return new FadeButton
            {
                DefaultImage = Solid(Color.Blue, 40, 20),
                HoverImage = Solid(Color.Red, 40, 20),
                DownImage = Solid(Color.Magenta, 40, 20),
                DisabledImage = Solid(Color.Black, 40, 20)
            };
        }

        /// <summary>
        /// (20, 10) is the centre of the 40 × 20 images NewButton uses, so this only means
        /// something for buttons built that way.
        /// </summary>
        private static Color Middle(FadeButton button)
        {
            // Colours are compared through ToArgb, because Color equality also compares whether a
            // colour is named, and a drawn pixel never is.
            return Host.Draw(button).GetPixel(20, 10);
        }

        [Fact]
        public void SizesToTheLargestWidthAndHeightAssignedAndNeverShrinks()
        {
            // Width comes from the first image and height from the second: 40 × 20, then 30 × 50,
            // gives 40 × 50.
            FadeButton button = new FadeButton();
            button.DefaultImage = Solid(Color.Blue, 40, 20);
            button.HoverImage = Solid(Color.Red, 30, 50);
            Assert.Equal(new Size(40, 50), button.Size);

            // A smaller image and a null image must both leave the size at 40 × 50.
            button.DownImage = Solid(Color.Magenta, 10, 10);
            button.DisabledImage = null;
            Assert.Equal(new Size(40, 50), button.Size);
        }

        [Fact]
        public void HoverCrossFadesToHoverImageAndBack()
        {
            FadeButton button = NewButton();
            using (Host.Show(button))
            {
                Host.Enter(button);
                Host.WaitUntil(button, image => image.GetPixel(20, 10).ToArgb() == Color.Red.ToArgb());

                Host.Leave(button);
                Host.WaitUntil(button, image => image.GetPixel(20, 10).ToArgb() == Color.Blue.ToArgb());
            }
        }

        [Fact]
        public void PressedShowsDownImageWhileHoveringAndDisabledImageWinsOverAll()
        {
            FadeButton button = NewButton();
            using (Host.Show(button))
            {
                Host.Enter(button);
                // Ten steps complete the fade-in, so the presses below start from a settled hover.
                Host.Tick(button, 10);
                Host.Down(button);
                Assert.Equal(Color.Magenta.ToArgb(), Middle(button).ToArgb());

                // x = -5 lies left of the button and y = Height lies just below it, since valid y
                // runs from 0 to Height - 1; each return to (10, 10) must bring the down image
                // back.
                Host.Move(button, -5, 10);
                Assert.NotEqual(Color.Magenta.ToArgb(), Middle(button).ToArgb());
                Host.Move(button, 10, 10);
                Assert.Equal(Color.Magenta.ToArgb(), Middle(button).ToArgb());
                Host.Move(button, 10, button.Height);
                Assert.NotEqual(Color.Magenta.ToArgb(), Middle(button).ToArgb());
                Host.Move(button, 10, 10);

                // The disabled image must win even while the button is held and hovered.
                button.Enabled = false;
                Assert.Equal(Color.Black.ToArgb(), Middle(button).ToArgb());
                button.Enabled = true;

                Host.Up(button);
                Assert.Equal(Color.Red.ToArgb(), Middle(button).ToArgb());
                // Leaving while held must clear the press, so on re-entry the down image must not
                // return.
                Host.Down(button);
                Host.Leave(button);
                Host.Enter(button);
                Assert.NotEqual(Color.Magenta.ToArgb(), Middle(button).ToArgb());
            }
        }

        /// <summary>
        /// On white, 255 less the green where only the hover image lies is the hover image's
        /// alpha, and the red where both lie is what the default image on top lets through.
        /// </summary>
        [Fact]
        public void MidFadeDrawsHoverAtATenthPerStepUnderDefaultAtTheRest()
        {
            // The button is 60 × 30. At x = 45 only the red hover image lies over the white form,
            // and at x = 15 the blue default image is drawn over it.
            FadeButton button = new FadeButton
            {
                DefaultImage = Solid(Color.Blue, 30, 30),
                HoverImage = Solid(Color.Red, 60, 30)
            };
            using (Host.Show(button))
            {
                Host.Enter(button);
                // Three steps at a tenth each give hover alpha 0.3 × 255 ≈ 77, so green at (45,
                // 15) is 255 - 77 = 178. Under the default image at alpha 0.7, red is 255 × 0.3 ≈
                // 77. The ±3 allows for rounding.
                Host.Tick(button, 3);
                Bitmap drawn = Host.Draw(button);

                Assert.InRange(drawn.GetPixel(45, 15).G, 255 - 77 - 3, 255 - 77 + 3);
                Assert.InRange(drawn.GetPixel(15, 15).R, 77 - 3, 77 + 3);
            }
        }
    }
}
