/*
 * Works as a log view: each AppendTextEx call adds a timestamped entry on its own line and colours
 * it. Every text change moves the caret to the end and scrolls there, so the newest entry stays
 * visible. Entries are separated by a leading newline, except when the box is empty, so the first
 * line never starts blank.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace CustomControl
{
    public class LogRichTextBox : RichTextBox
    {
        #region 建構、解構函式
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// If true, release both managed and unmanaged resources; Otherwise, release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion

        private System.ComponentModel.IContainer components = null;


        public LogRichTextBox()
        {
            InitializeComponent();
        }
        #endregion
        public void AppendTextEx(string strText,Color clAppend)
        {
            // The old length marks where the new entry begins. The coloured range runs from here
            // to the new end, so it covers the leading newline, the timestamp and the text.
            int intStartIndex = this.TextLength;
            if (intStartIndex == 0)
            {
                this.AppendText(
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + strText);
            }
            else
            {
                this.AppendText(
                Environment.NewLine + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + strText);
            }
            // This runs after AppendText has already fired OnTextChanged, so that handler's move
            // of the caret to the end does not cancel this selection.
            this.Select(intStartIndex, this.TextLength - intStartIndex);
            this.SelectionColor = clAppend;
        }

        /// <summary>
        /// Behaves like the two-argument overload, except that any positive msEn adds milliseconds
        /// to the timestamp, while zero or a negative value gives whole seconds.
        /// </summary>
        public void AppendTextEx(string strText, Color clAppend,int msEn)
        {
            int intStartIndex = this.TextLength;
            if (intStartIndex != 0)
            {
                if (msEn > 0)
                    this.AppendText(
                        Environment.NewLine + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + strText);
                else
                    this.AppendText(
                        Environment.NewLine + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + strText);
            }
            else
            {
                if(msEn>0)
                    this.AppendText(
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + strText);
                else
                    this.AppendText(
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + strText);
            }
            this.Select(intStartIndex, this.TextLength - intStartIndex);
            this.SelectionColor = clAppend;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // An empty selection at TextLength places the caret after the last character, which
            // ScrollToCaret then brings into view.
            this.Select(this.TextLength, 0);
            this.ScrollToCaret();
        }


    }
}
