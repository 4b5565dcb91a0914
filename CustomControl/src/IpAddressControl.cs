using System.Windows.Forms;

namespace HControl
{
    /// <summary>
    /// IP address input: the dotted address the user types is read and written as IpAddressStr.
    /// </summary>
    public class IpAddressControl : TextBox
    {
        public string IpAddressStr
        {
            get { return Text.Trim(); }
            set { Text = value; }
        }
    }
}
