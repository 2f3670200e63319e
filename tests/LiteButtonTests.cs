/*
 * Checks that LiteButton controls sharing a parent act as a radio group, with the checked one
 * turning pink and the other going back to the system control colour.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class LiteButtonTests
    {
        [Fact]
        public void CheckingOneUnchecksItsSiblingAndSwapsTheColours()
        {
            using (var form = new Form())
            {
                var first = new LiteButton.LiteButton();
                var second = new LiteButton.LiteButton();
                form.Controls.Add(first);
                form.Controls.Add(second);
                form.Show();

                first.Checked = true;
                second.Checked = true;

                Assert.False(first.Checked);
                Assert.Equal(Color.FromArgb(255, 128, 128), second.BackColor);
                // Compared by ARGB value, so the test does not depend on whether the colour keeps
                // its system colour name.
                Assert.Equal(SystemColors.Control.ToArgb(), first.BackColor.ToArgb());
            }
        }
    }
}
