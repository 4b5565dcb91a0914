/*
 * Checks HexTextBox's key filter by sending each character through OnKeyPress and inserting it at
 * the caret only when the filter leaves it unhandled. The resulting Text therefore shows both
 * which characters the box refuses and how it spaces the ones it keeps.
 */
using System.Windows.Forms;
using CustomControl;
using Xunit;

namespace UHFDemo.Tests
{
    public class HexTextBoxTests
    {
        class TypedHexTextBox : HexTextBox
        {
            /// <summary>Types one character as the keyboard would: KeyPress, then insertion at the caret.</summary>
            public void Type(char c)
            {
                KeyPressEventArgs e = new KeyPressEventArgs(c);
                OnKeyPress(e);
                // Handled set by the filter means the key is refused; otherwise assigning
                // SelectedText replaces the selection at the caret, the way a typed key would.
                if (!e.Handled) SelectedText = c.ToString();
            }
        }

        [Fact]
        public void RefusesNonHexAndGroupsDigitsIntoBytes()
        {
            using (TypedHexTextBox box = new TypedHexTextBox())
            {
                foreach (char c in "1AgZ2b3") box.Type(c);
                // Tracing "1AgZ2b3": g and Z are refused, and the remaining 1, A, 2, b, 3 are
                // grouped in pairs with a space between bytes, so the text is "1A 2b 3". The
                // lower-case b is kept as typed, and the lone 3 starts an unfinished byte.
                Assert.Equal("1A 2b 3", box.Text);
            }
        }
    }
}
