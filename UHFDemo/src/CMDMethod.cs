using System;
using System.Net.NetworkInformation;
using System.Text;
using System.Windows.Forms;

namespace UHFDemo
{
    /// <summary>
    /// Helpers shared by the form: status code texts, hex string conversions and control
    /// printing. The same helpers are also reached as CMDMethod.Function in namespace CMDMethod.
    /// </summary>
    public class CMDMethod
    {
        public class Function : CMDMethod { }

        public class PrintMsg : global::CMDMethod.PrintMsg { }

        /// <summary>
        /// 状态码转为简体中文说明
        /// </summary>
        public static string FormatErrorCodeCN(byte btErrorCode)
        {
            switch (btErrorCode)
            {
                case CMD.RET_SUCCESS: return "操作成功";
                case CMD.ERR_COMMAND: return "命令错误";
                case CMD.ERR_BCC: return "校验错误";
                case CMD.RET_FAILURE: return "操作失败";
                default: return "未知错误(0x" + btErrorCode.ToString("X2") + ")";
            }
        }

        /// <summary>
        /// 狀態碼轉為繁體中文說明
        /// </summary>
        public static string FormatErrorCodeBig5(byte btErrorCode)
        {
            switch (btErrorCode)
            {
                case CMD.RET_SUCCESS: return "操作成功";
                case CMD.ERR_COMMAND: return "命令錯誤";
                case CMD.ERR_BCC: return "校驗錯誤";
                case CMD.RET_FAILURE: return "操作失敗";
                default: return "未知錯誤(0x" + btErrorCode.ToString("X2") + ")";
            }
        }

        /// <summary>
        /// Status code as English text.
        /// </summary>
        public static string FormatErrorCodeEN(byte btErrorCode)
        {
            switch (btErrorCode)
            {
                case CMD.RET_SUCCESS: return "Success";
                case CMD.ERR_COMMAND: return "Command error";
                case CMD.ERR_BCC: return "Check byte error";
                case CMD.RET_FAILURE: return "Operation failed";
                default: return "Unknown error (0x" + btErrorCode.ToString("X2") + ")";
            }
        }

        /// <summary>
        /// True when the address answers a ping within one second.
        /// </summary>
        public static bool PingIp(string strIp)
        {
            try
            {
                using (Ping ping = new Ping())
                {
                    return ping.Send(strIp, 1000).Status == IPStatus.Success;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// nLen bytes from nStart as hex pairs separated by spaces, for example "E2 00 1A".
        /// </summary>
        public static string ByteArrayToString(byte[] btAryHex, int nStart, int nLen)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = nStart; i < nStart + nLen; i++)
            {
                if (sb.Length > 0) sb.Append(' ');
                sb.Append(btAryHex[i].ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Splits hex text into pieces of nLength characters, spaces removed. Null when the text
        /// is empty or holds a character that is not a hex digit.
        /// </summary>
        public static string[] StringToStringArray(string str, int nLength)
        {
            str = str.Replace(" ", "");
            if (str.Length == 0) return null;
            foreach (char c in str)
            {
                if (!Uri.IsHexDigit(c)) return null;
            }
            string[] strAry = new string[(str.Length + nLength - 1) / nLength];
            for (int i = 0; i < strAry.Length; i++)
            {
                strAry[i] = str.Substring(i * nLength, Math.Min(nLength, str.Length - i * nLength));
            }
            return strAry;
        }

        /// <summary>
        /// The first nLen hex strings as bytes; missing entries stay 0.
        /// </summary>
        public static byte[] StringArrayToByteArray(string[] strAryHex, int nLen)
        {
            byte[] btAryHex = new byte[nLen];
            for (int i = 0; i < nLen && i < strAryHex.Length; i++)
            {
                btAryHex[i] = Convert.ToByte(strAryHex[i], 16);
            }
            return btAryHex;
        }

        /// <summary>
        /// How often strSub occurs in str.
        /// </summary>
        public static int SubstringCount(string str, string strSub)
        {
            int nCount = 0;
            for (int i = str.IndexOf(strSub); i >= 0; i = str.IndexOf(strSub, i + strSub.Length))
            {
                nCount++;
            }
            return nCount;
        }

        /// <summary>
        /// Adds one to the number written in str in the given radix (10 or 16), keeping its
        /// length and spaces; the highest digit wraps round. A character that is not a digit of
        /// that radix throws a FormatException.
        /// </summary>
        public static string strinc(string str, int radix)
        {
            const string digits = "0123456789ABCDEF";
            char[] chars = str.ToUpper().ToCharArray();
            for (int i = chars.Length - 1; i >= 0; i--)
            {
                if (chars[i] == ' ') continue;
                int nDigit = digits.IndexOf(chars[i]);
                if (nDigit < 0 || nDigit >= radix) throw new FormatException(str);
                chars[i] = digits[(nDigit + 1) % radix];
                if (nDigit + 1 < radix) break;
            }
            return new string(chars);
        }

        /// <summary>
        /// Prints a control's name and caption to the log.
        /// </summary>
        public static void PrintFormControl(Control control)
        {
            PrintMsg.PrintMessage(control.Name + ":" + control.Text, 0);
        }
    }
}

namespace CMDMethod
{
    public delegate void UpdateMessageDelegate(string msg, int nType);

    public class Function : UHFDemo.CMDMethod { }

    /// <summary>
    /// Hands text to the log through UpdateMessage, which the form sets when it loads.
    /// </summary>
    public class PrintMsg
    {
        public static UpdateMessageDelegate UpdateMessage;

        public static void PrintMessage(string msg, int nType)
        {
            UpdateMessageDelegate update = UpdateMessage;
            if (update != null) update(msg, nType);
        }
    }
}
