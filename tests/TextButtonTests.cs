/*
 * Checks TextButton's drawing by colour. Each look gets its own pure colour and the shadow is
 * lime, so Host.Bounds on a drawn bitmap finds where each text or shadow lies. The tests cover the
 * shadow offset, the nine alignments, the hover fade over ten steps, the pressed look, the
 * precedence of the disabled look, the alpha of each text mid-fade, and that a new button gives
 * the designer nothing to serialize. Tick gives exact fade steps, and WaitUntil is used where the
 * real timer must finish a fade.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Xunit;

namespace CustomButtons.Tests
{
    public class TextButtonTests
    {
        /// <summary>
        /// A large bold font, so the middle of each stroke is drawn in the text's full colour, and
        /// a colour of its own for each look.
        /// </summary>
        private static TextButton NewButton()
        {
            // HoverText "Ab Ab" is wider than the other texts. The mid-fade test relies on this:
            // right of the default text, only hover text falls.
            return new TextButton
            {
                Font = new Font(FontFamily.GenericSansSerif, 24, FontStyle.Bold),
                Size = new Size(240, 80),
                DefaultText = "Ab",
                HoverText = "Ab Ab",
                DownText = "Ab",
                DisabledText = "Ab",
                ForeColor = Color.Blue,
                HoverColor = Color.Red,
                DownColor = Color.Magenta,
                DisabledColor = Color.Black,
                ShadowColor = Color.Lime,
                TextAlign = ContentAlignment.TopLeft
            };
        }

        [Fact]
        public void DrawsDefaultTextInForeColorWithShadowOnePixelDownAndRight()
        {
            TextButton button = NewButton();
            using (Host.Show(button))
            {
                Bitmap drawn = Host.Draw(button);
                Rectangle text = Host.Bounds(drawn, Color.Blue);
                Rectangle shadow = Host.Bounds(drawn, Color.Lime);

                Assert.False(text.IsEmpty);
                // Only the far edges are compared, so the check does not depend on which shadow
                // pixels the text itself covers.
                Assert.Equal(text.Right + 1, shadow.Right);
                Assert.Equal(text.Bottom + 1, shadow.Bottom);

                button.DrawShadow = false;
                drawn = Host.Draw(button);
                // Turning the shadow off must not move the text.
                Assert.Equal(text, Host.Bounds(drawn, Color.Blue));
                Assert.False(Host.Has(drawn, Color.Lime));
            }
        }

        [Fact]
        public void PlacesTextByEachOfTheNineAlignments()
        {
            TextButton button = NewButton();
            using (Host.Show(button))
            {
                // ContentAlignment has nine values, and each name's prefix (Top, Middle, Bottom)
                // and suffix (Left, Center, Right) give the expected third on each axis.
                foreach (ContentAlignment align in Enum.GetValues(typeof(ContentAlignment)))
                {
                    button.TextAlign = align;
                    Rectangle text = Host.Bounds(Host.Draw(button), Color.Blue);
                    string name = align.ToString();

                    Assert.True(Third(text.Left + text.Width / 2, button.Width)
                        == (name.EndsWith("Left") ? 0 : name.EndsWith("Center") ? 1 : 2), name);
                    Assert.True(Third(text.Top + text.Height / 2, button.Height)
                        == (name.StartsWith("Top") ? 0 : name.StartsWith("Middle") ? 1 : 2), name);
                }
            }
        }

        private static int Third(int position, int length)
        {
            // This is integer division of the button length into thirds. On a width of 240,
            // position 79 gives 237 / 240 = 0, 120 gives 1, and 200 gives 2.
            return 3 * position / length;
        }

        [Fact]
        public void HoverFadesInOverTenTicksAndOutOnLeavingOrMovingOutWhileHeld()
        {
            TextButton button = NewButton();
            using (Host.Show(button))
            {
                Host.Enter(button);
                // After nine steps, no pixel is yet within 10 of pure red. The tenth step must
                // complete the fade and leave no blue.
                Host.Tick(button, 9);
                Assert.False(Host.Has(Host.Draw(button), Color.Red));
                Host.Tick(button, 1);
                Bitmap drawn = Host.Draw(button);
                Assert.True(Host.Has(drawn, Color.Red));
                Assert.False(Host.Has(drawn, Color.Blue));

                Host.Leave(button);
                Host.WaitUntil(button, image => Host.Has(image, Color.Blue) && !Host.Has(image, Color.Red));

                Host.Enter(button);
                Host.WaitUntil(button, image => Host.Has(image, Color.Red) && !Host.Has(image, Color.Blue));
                Host.Down(button);
                // Moving out to the right while the button is still held must fade the hover out
                // just as leaving does.
                Host.Move(button, button.Width + 5, 10);
                Host.WaitUntil(button, image => Host.Has(image, Color.Blue) && !Host.Has(image, Color.Red));
            }
        }

        [Fact]
        public void PressedDrawsDownTextOnePixelShiftedWithoutShadowUntilMouseUp()
        {
            TextButton button = NewButton();
            using (Host.Show(button))
            {
                // The default text's bounds are taken before any pointer event, as the reference
                // for the pressed position.
                Rectangle text = Host.Bounds(Host.Draw(button), Color.Blue);

                Host.Enter(button);
                Host.Down(button);
                Bitmap drawn = Host.Draw(button);
                Rectangle down = Host.Bounds(drawn, Color.Magenta);
                // The down text is the same "Ab", so it must have the same size, moved one pixel
                // right and down, with no shadow.
                Assert.Equal(new Point(text.X + 1, text.Y + 1), down.Location);
                Assert.Equal(text.Size, down.Size);
                Assert.False(Host.Has(drawn, Color.Lime));

                Host.Up(button);
                Assert.False(Host.Has(Host.Draw(button), Color.Magenta));
            }
        }

        [Fact]
        public void PressedShowsOnlyWhileHoveringAndLeavingClearsThePress()
        {
            TextButton button = NewButton();
            using (Host.Show(button))
            {
                Host.Enter(button);
                Host.Down(button);
                // x = -5 and x = Width both lie outside the button, since valid x runs from 0 to
                // Width - 1.
                Host.Move(button, -5, 10);
                Assert.False(Host.Has(Host.Draw(button), Color.Magenta));
                Host.Move(button, 10, 10);
                Assert.True(Host.Has(Host.Draw(button), Color.Magenta));
                Host.Move(button, button.Width, 10);
                Assert.False(Host.Has(Host.Draw(button), Color.Magenta));
                Host.Move(button, 10, 10);

                // Leave then Enter with no Up in between must drop the press.
                Host.Leave(button);
                Host.Enter(button);
                Assert.False(Host.Has(Host.Draw(button), Color.Magenta));
            }
        }

        [Fact]
        public void DisabledDrawsDisabledTextWithShadowOverPressedAndHover()
        {
            TextButton button = NewButton();
            using (Host.Show(button))
            {
                Host.Enter(button);
                Host.Tick(button, 10);
                Host.Down(button);
                // The button is disabled while fully hovered and held, so the disabled look must
                // override both.
                button.Enabled = false;

                Bitmap drawn = Host.Draw(button);
                Assert.True(Host.Has(drawn, Color.Black));
                Assert.True(Host.Has(drawn, Color.Lime));
                Assert.False(Host.Has(drawn, Color.Magenta));
                Assert.False(Host.Has(drawn, Color.Red));
            }
        }

        /// <summary>
        /// Where strokes are fully covered, 255 less the green of a hover-only pixel is the hover
        /// text's alpha, and 255 less the red of a pixel under both texts is the default text's.
        /// Right of the default text, only the hover text and its shadow fall, so at step 1 no
        /// pixel there comes near ShadowColor.
        /// </summary>
        [Fact]
        public void MidFadeDrawsHoverAt25TimesStepUnderDefaultAt250LessThatWithShadowsAlike()
        {
            TextButton button = NewButton();
            using (Host.Show(button))
            {
                Rectangle text = Host.Bounds(Host.Draw(button), Color.Blue);

                Host.Enter(button);
                Host.Tick(button, 1);
                // At step 1 the hover text and its shadow have alpha 25. Lime at that alpha over
                // white has red 255 - 25 = 230, far beyond a tolerance of 100 from lime's 0, so no
                // pixel there may come near lime.
                Assert.DoesNotContain(Pixels(Host.Draw(button), text.Right + 2, button.Width),
                    pixel => Host.Near(pixel, Color.Lime, 100));

                // The shadow is turned off so shadow pixels cannot pull down the minimum green
                // read below.
                button.DrawShadow = false;
                Host.Tick(button, 3);
                Bitmap drawn = Host.Draw(button);
                // After four steps in all, hover alpha is 25 × 4 = 100. The most covered
                // hover-only pixel therefore has green 255 - 100 = 155.
                Assert.InRange(Pixels(drawn, text.Right + 2, button.Width).Min(pixel => pixel.G), 255 - 100 - 2, 255 - 100 + 2);
                // The pixel with the least green lies under both texts. Default alpha there is 250
                // - 100 = 150, so red over the hover red is 255 - 150 = 105.
                Color both = Pixels(drawn, 0, text.Right).OrderBy(pixel => pixel.G).First();
                Assert.InRange(both.R, 255 - 150 - 2, 255 - 150 + 2);
            }
        }

        private static Color[] Pixels(Bitmap image, int left, int right)
        {
            // Columns left to right - 1 are read top to bottom, every row included; the right
            // bound is exclusive.
            return Enumerable.Range(left, right - left)
                .SelectMany(x => Enumerable.Range(0, image.Height).Select(y => image.GetPixel(x, y))).ToArray();
        }

        [Fact]
        public void DesignerSerializesNoPropertyOfANewButton()
        {
            TextButton button = new TextButton();
            // Only the properties TextButton itself declares are counted, not inherited ones.
            PropertyDescriptor[] properties = TypeDescriptor.GetProperties(button).Cast<PropertyDescriptor>()
                .Where(property => property.ComponentType == typeof(TextButton)).ToArray();

            Assert.Equal(10, properties.Length);
            // Each of the ten must report nothing to serialize on a new button, so each starts at
            // its designer default.
            Assert.All(properties, property => Assert.False(property.ShouldSerializeValue(button), property.Name));
        }
    }
}
