using System.Drawing;
using System.Windows.Forms;

namespace HControl
{
    /// <summary>
    /// LED-style number display: shows its Text in large green digits on black.
    /// </summary>
    public class LedControl : Label
    {
        public LedControl()
        {
            BackColor = Color.Black;
            ForeColor = Color.Lime;
            Font = new Font(FontFamily.GenericMonospace, 18F, FontStyle.Bold);
            TextAlign = ContentAlignment.MiddleRight;
        }
    }
}
