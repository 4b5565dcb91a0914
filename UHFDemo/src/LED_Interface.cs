using System;
using System.Text;

namespace UHFDemo
{
    /// <summary>
    /// Builds the payloads that F_SubtitleTest sends to the LED screen with command 0x2A.
    /// Layout (text in Encoding.Default, colour as 4 bytes low first):
    ///   0x01 show text:     [01, row, mode, speed, delay, colour(4), times, textLen, text]
    ///   0x02 download text: [02, row, mode, speed, delay, colour(4), textLen, text]
    ///   0x03 play voices:   [03, times, textLen, text]   (voice names joined with ',')
    ///   0x04 set volume:    [04, volume]
    ///   0x05 default text:  [05, row, mode]              (the row shows its stored text again)
    /// </summary>
    public class LED_Interface
    {
        public struct BUF_TEXT_COUNT
        {
            public byte[] TextBuff;
            public int TextBufLen;
        }

        private const byte LED_SHOW_TEXT = 0x01;
        private const byte LED_DOWNLOAD_TEXT = 0x02;
        private const byte LED_PLAY_VOICE = 0x03;
        private const byte LED_SET_VOLUME = 0x04;
        private const byte LED_DEFAULT_TEXT = 0x05;

        public BUF_TEXT_COUNT LED_DisGuangGao(byte Line, byte DisMode)
        {
            return MakeBuf(new byte[] { LED_DEFAULT_TEXT, Line, DisMode });
        }

        public BUF_TEXT_COUNT Get_LED_DisTextBuf(byte Line, string Text, byte DisMode, byte EnterSpeed, byte DelayTime, UInt32 TextColor, byte DisTimes)
        {
            byte[] head = new byte[] { LED_SHOW_TEXT, Line, DisMode, EnterSpeed, DelayTime,
                (byte)TextColor, (byte)(TextColor >> 8), (byte)(TextColor >> 16), (byte)(TextColor >> 24), DisTimes };
            return MakeBuf(head, Text);
        }

        public BUF_TEXT_COUNT Get_LED_DownloadBuf(byte Line, string Text, byte DisMode, byte EnterSpeed, byte DelayTime, UInt32 TextColor)
        {
            byte[] head = new byte[] { LED_DOWNLOAD_TEXT, Line, DisMode, EnterSpeed, DelayTime,
                (byte)TextColor, (byte)(TextColor >> 8), (byte)(TextColor >> 16), (byte)(TextColor >> 24) };
            return MakeBuf(head, Text);
        }

        public BUF_TEXT_COUNT Get_LED_PlayVoice(string Voice, byte PlayTimes)
        {
            return MakeBuf(new byte[] { LED_PLAY_VOICE, PlayTimes }, Voice);
        }

        public BUF_TEXT_COUNT Get_LED_SetVolBuf(byte Volume)
        {
            return MakeBuf(new byte[] { LED_SET_VOLUME, Volume });
        }

        /// <summary>
        /// The head, then (when text is given) its length byte and the text, at most 255 bytes.
        /// </summary>
        private static BUF_TEXT_COUNT MakeBuf(byte[] head, string text = null)
        {
            byte[] btText = text == null ? new byte[0] : Encoding.Default.GetBytes(text);
            int nTextLen = Math.Min(btText.Length, 255);
            BUF_TEXT_COUNT buf;
            buf.TextBuff = new byte[head.Length + (text == null ? 0 : 1 + nTextLen)];
            head.CopyTo(buf.TextBuff, 0);
            if (text != null)
            {
                buf.TextBuff[head.Length] = (byte)nTextLen;
                Array.Copy(btText, 0, buf.TextBuff, head.Length + 1, nTextLen);
            }
            buf.TextBufLen = buf.TextBuff.Length;
            return buf;
        }
    }
}
