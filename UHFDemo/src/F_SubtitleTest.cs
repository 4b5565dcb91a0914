/*
 * A WinForms test form turns user choices into byte frames built by LED_Interface and sends each
 * frame through HRUHFDemo.MyReader.SendDataToDevice. Every send uses the same arguments, 0xFF, 42
 * and 0. Each handler creates a fresh LED_Interface, asks it for a BUF_TEXT_COUNT, copies the
 * first TextBufLen bytes into an exact-size array and sends that array. No state is kept between
 * calls apart from the controls themselves. Loading the form sets the combo defaults and sends a
 * volume frame, and closing it first sends the default text for both rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using PridaBex;
using System.Drawing.Drawing2D;
 


namespace UHFDemo
      
{        
	/// <summary>
	/// Test form that pushes row text, voice prompts and volume to the screen through the reader.
	/// </summary>
	public class F_SubtitleTest:Form
	{
		/// <summary>
		/// The shown code never assigns this, so Dispose skips it while it stays null.
		/// </summary>
		private IContainer components = null;
        public Button butNo;
        public Label FSubtitle__lbRow01;
        private TextBox FSubtitle_txRow01Text;
        public ComboBox FSubtitle_cbRow01FontColor;
        public ComboBox FSubtitle_cbRow01DisMode;
        private NumericUpDown FSubtitle_nuRow01DelayTime;
        public Button FSubtitle_butRow01Up;
        public Label FSubtitle_lb01FontColor;
        public Label FSubtitle_lb01DisMode;
        public Label FSubtitle_lb01DelayTime;
        public Button FSubtitle_butRow02Up;
        private NumericUpDown FSubtitle_nuRow02DelayTime;
        public ComboBox FSubtitle_cbRow02DisMode;
        public ComboBox FSubtitle_cbRow02FontColor;
        private TextBox FSubtitle_txRow02Text;
        public Label FSubtitle__lbRow02;
        public CheckBox FSubtitle_ckRow01WriteFlashEn;
        public CheckBox FSubtitle_ckRow02WriteFlashEn;
        public Label FSubtitle_lb02FontColor;
        public Label FSubtitle_lb02DelayTime;
        public Label FSubtitle_lb02DisMode;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        public Label label1;
        public ComboBox cbTxetTestVoice1;
        public ComboBox cbTxetTestVoice3;
        public ComboBox cbTxetTestVoice2;
        public Button butPlayVoice;
        public ComboBox cbVol;


        /// <summary>
        /// InitializeComponent creates every control and wires the handlers, so no handler can run
        /// before it finishes.
        /// </summary>
        public F_SubtitleTest()
        { 
			
			InitializeComponent();            
		  
		}
			
		private void butClose_Click(object sender, EventArgs e)
        {
            // Restores the default text on both rows before closing. If sending throws, the form
            // stays open.
            SendGuangGaoToSubtitle();
			this.Close();
		}

        /// <summary>
        /// These defaults make row 0 green (index 1 gives 0xFF00) with display mode 1, and make row
        /// 1 red (index 0 gives 0xFF) with display mode 3. Without them, a click before any choice
        /// would leave the colour at 0xFF and cast index -1 to display mode 255.
        /// </summary>
        private void F_SubtitleTest_Load(object sender, EventArgs e)
        {
            FSubtitle_cbRow01FontColor.SelectedIndex = 1;
            FSubtitle_cbRow01DisMode.SelectedIndex = 1;
            FSubtitle_cbRow02FontColor.SelectedIndex = 0;
            FSubtitle_cbRow02DisMode.SelectedIndex = 3;
            // Changing the index from -1 to 0 raises cbVol_SelectedIndexChanged, so opening the
            // form already sends a volume frame.
            cbVol.SelectedIndex=0;
        }

        /// <summary>
        /// Rebuilds the default frame for row 0 and then for row 1, sending each to the same
        /// destination.
        /// </summary>
        private void SendGuangGaoToSubtitle()
        {
            // A new instance is built for each call, so frames do not depend on earlier calls.
            LED_Interface objLED_Interface = new LED_Interface();
            LED_Interface.BUF_TEXT_COUNT ReturnBUF;
            ReturnBUF = objLED_Interface.LED_DisGuangGao(0, 0);
            // Copies only the first TextBufLen bytes of the buffer. ConstrainedCopy throws if the
            // length is larger than TextBuff and leaves buf untouched.
            byte[] buf = new byte[ReturnBUF.TextBufLen];
            Array.ConstrainedCopy(ReturnBUF.TextBuff, 0, buf, 0, ReturnBUF.TextBufLen);
            HRUHFDemo.MyReader.SendDataToDevice(0xFF, 42, 0, buf);
            // Waits half a second after the row 0 frame so the two frames do not reach the device
            // back to back.
            HRUHFDemo.timeDelayMs(500);

            // Repeats the row 0 steps with row index 1, reusing the same LED_Interface and
            // overwriting ReturnBUF and buf.
            ReturnBUF = objLED_Interface.LED_DisGuangGao(1, 0);
            buf = new byte[ReturnBUF.TextBufLen];
            Array.ConstrainedCopy(ReturnBUF.TextBuff, 0, buf, 0, ReturnBUF.TextBufLen);
            HRUHFDemo.MyReader.SendDataToDevice(0xFF, 42, 0, buf);
        }

        /// <summary>
        /// Both row buttons end here. Line selects the row, and the other arguments pass straight
        /// to the chosen LED_Interface builder. If the builder or the send throws, nothing is
        /// caught here.
        /// </summary>
        private void TransmissionDataToSubtitle(byte Line, string Text, byte DisMode, byte EnterSpeed, byte DelayTime
            , UInt32 TextColor, byte DisTimes, byte WriteFlashEn)
        {
            LED_Interface objLED_Interface = new LED_Interface();
            LED_Interface.BUF_TEXT_COUNT ReturnBUF;
            // A flash write builds a download buffer, and that buffer takes no DisTimes.
            if (WriteFlashEn == 1)
            {
                ReturnBUF = objLED_Interface.Get_LED_DownloadBuf(Line, Text, DisMode, EnterSpeed, DelayTime,
                TextColor);
            }
            else
            {
                ReturnBUF = objLED_Interface.Get_LED_DisTextBuf(Line, Text, DisMode, EnterSpeed, DelayTime,
                TextColor, DisTimes);
            }
            byte[] buf = new byte[ReturnBUF.TextBufLen];
            Array.ConstrainedCopy(ReturnBUF.TextBuff, 0, buf, 0, ReturnBUF.TextBufLen);
            HRUHFDemo.MyReader.SendDataToDevice(0xFF, 42, 0, buf);
        }

        /// <summary>
        /// Collects the row 0 controls into the arguments for TransmissionDataToSubtitle.
        /// </summary>
        private void FSubtitle_butRow01Up_Click(object sender, EventArgs e)
        {
            byte WriteFlashEn = 0;
            if (FSubtitle_ckRow01WriteFlashEn.Checked)
                WriteFlashEn = 1;
            // Index 0 gives 0xFF, 1 gives 0xFF00 and 2 gives 0xFFFF. With nothing selected (-1)
            // the colour stays 0xFF.
            UInt32 TextColor = 0xFF;
            if (FSubtitle_cbRow01FontColor.SelectedIndex == 0)
                TextColor = 0xFF;
            else if (FSubtitle_cbRow01FontColor.SelectedIndex == 1)
                TextColor = 0xFF00;
            else if (FSubtitle_cbRow01FontColor.SelectedIndex == 2)
                TextColor = 0xFFFF;
            // Row 0 uses the combo index as its display mode, with enter speed 1 and display count
            // 0. The hold time is cast to byte, which only works while the spinner stays within
            // 0–255.
            TransmissionDataToSubtitle(0, FSubtitle_txRow01Text.Text,
                (byte)FSubtitle_cbRow01DisMode.SelectedIndex,
                1, (byte)FSubtitle_nuRow01DelayTime.Value, TextColor,0, WriteFlashEn);
        }

        /// <summary>
        /// Uses the same colour mapping and defaults as row 0, but reads the row 2 controls.
        /// </summary>
        private void FSubtitle_butRow02Up_Click(object sender, EventArgs e)
        {
            byte WriteFlashEn = 0;
            if (FSubtitle_ckRow02WriteFlashEn.Checked)
                WriteFlashEn = 1;
            UInt32 TextColor = 0xFF;
            if (FSubtitle_cbRow02FontColor.SelectedIndex == 0)
                TextColor = 0xFF;
            else if (FSubtitle_cbRow02FontColor.SelectedIndex == 1)
                TextColor = 0xFF00;
            else if (FSubtitle_cbRow02FontColor.SelectedIndex == 2)
                TextColor = 0xFFFF;
            // Sends the same frame as row 0, but for row 1.
            TransmissionDataToSubtitle(1, FSubtitle_txRow02Text.Text,
                (byte)FSubtitle_cbRow02DisMode.SelectedIndex,
                1, (byte)FSubtitle_nuRow02DelayTime.Value, TextColor,0, WriteFlashEn);

        }

        /// <summary>
        /// Joins up to three prompt strings from the voice combos and sends them as a single play
        /// frame.
        /// </summary>
        private void butPlayVoice_Click(object sender, EventArgs e)
        {
            LED_Interface objLED_Interface = new LED_Interface();
            LED_Interface.BUF_TEXT_COUNT ReturnBUF;
            string voicestr = "";
            // Empty boxes are skipped and the rest are joined with commas. "A", "", "B" gives
            // "A,B". An empty first box with "B" in the second gives ",B".
            if (cbTxetTestVoice1.Text != "") voicestr += cbTxetTestVoice1.Text;
            if (cbTxetTestVoice2.Text != "") voicestr = voicestr + "," + cbTxetTestVoice2.Text;
            if (cbTxetTestVoice3.Text != "") voicestr = voicestr + "," + cbTxetTestVoice3.Text;
            // When all three boxes are empty, an empty string is still passed and a frame is still
            // sent.
            ReturnBUF = objLED_Interface.Get_LED_PlayVoice(voicestr,1);
            byte[] buf = new byte[ReturnBUF.TextBufLen];
            Array.ConstrainedCopy(ReturnBUF.TextBuff, 0, buf, 0, ReturnBUF.TextBufLen);
            HRUHFDemo.MyReader.SendDataToDevice(0xFF, 42, 0, buf);
        }

        /// <summary>
        /// This runs on every index change, including the one made by the Load handler. If the
        /// index ever becomes -1, (-1 + 1) * 10 sends 0.
        /// </summary>
        private void cbVol_SelectedIndexChanged(object sender, EventArgs e)
        {
            LED_Interface objLED_Interface = new LED_Interface();
            LED_Interface.BUF_TEXT_COUNT ReturnBUF;
            // Sends the percent the entry shows: index 0 gives 10 and index 9 gives 100.
            ReturnBUF = objLED_Interface.Get_LED_SetVolBuf((byte)((cbVol.SelectedIndex + 1) * 10 ));
            byte[] buf = new byte[ReturnBUF.TextBufLen];
            Array.ConstrainedCopy(ReturnBUF.TextBuff, 0, buf, 0, ReturnBUF.TextBufLen);
            HRUHFDemo.MyReader.SendDataToDevice(0xFF, 42, 0, buf);
        }
 

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// Disposes the container only on an explicit dispose, then lets Form release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The order of items here sets the indices the handlers rely on. The colour lists go red,
        /// green, blue to match 0xFF, 0xFF00, 0xFFFF. The display mode items 0–8 are sent directly
        /// as DisMode. The ten cbVol entries map to 10–100. Both spinners start at 3 and keep the
        /// NumericUpDown default range of 0–100, so the byte casts cannot overflow. Each voice list
        /// starts with an empty item, which the play handler skips.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(F_SubtitleTest));
            this.butNo = new System.Windows.Forms.Button();
            this.FSubtitle__lbRow01 = new System.Windows.Forms.Label();
            this.FSubtitle_txRow01Text = new System.Windows.Forms.TextBox();
            this.FSubtitle_cbRow01FontColor = new System.Windows.Forms.ComboBox();
            this.FSubtitle_cbRow01DisMode = new System.Windows.Forms.ComboBox();
            this.FSubtitle_nuRow01DelayTime = new System.Windows.Forms.NumericUpDown();
            this.FSubtitle_butRow01Up = new System.Windows.Forms.Button();
            this.FSubtitle_ckRow01WriteFlashEn = new System.Windows.Forms.CheckBox();
            this.FSubtitle_lb01FontColor = new System.Windows.Forms.Label();
            this.FSubtitle_lb01DisMode = new System.Windows.Forms.Label();
            this.FSubtitle_lb01DelayTime = new System.Windows.Forms.Label();
            this.FSubtitle_ckRow02WriteFlashEn = new System.Windows.Forms.CheckBox();
            this.FSubtitle_butRow02Up = new System.Windows.Forms.Button();
            this.FSubtitle_nuRow02DelayTime = new System.Windows.Forms.NumericUpDown();
            this.FSubtitle_cbRow02DisMode = new System.Windows.Forms.ComboBox();
            this.FSubtitle_cbRow02FontColor = new System.Windows.Forms.ComboBox();
            this.FSubtitle_txRow02Text = new System.Windows.Forms.TextBox();
            this.FSubtitle__lbRow02 = new System.Windows.Forms.Label();
            this.FSubtitle_lb02FontColor = new System.Windows.Forms.Label();
            this.FSubtitle_lb02DelayTime = new System.Windows.Forms.Label();
            this.FSubtitle_lb02DisMode = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cbVol = new System.Windows.Forms.ComboBox();
            this.butPlayVoice = new System.Windows.Forms.Button();
            this.cbTxetTestVoice3 = new System.Windows.Forms.ComboBox();
            this.cbTxetTestVoice2 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbTxetTestVoice1 = new System.Windows.Forms.ComboBox();
            this.panel3 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.FSubtitle_nuRow01DelayTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FSubtitle_nuRow02DelayTime)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // butNo
            // 
            this.butNo.Image = ((System.Drawing.Image)(resources.GetObject("butNo.Image")));
            this.butNo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butNo.Location = new System.Drawing.Point(501, 259);
            this.butNo.Margin = new System.Windows.Forms.Padding(4);
            this.butNo.Name = "butNo";
            this.butNo.Size = new System.Drawing.Size(100, 38);
            this.butNo.TabIndex = 3;
            this.butNo.Text = "关闭页面";
            this.butNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.butNo.UseVisualStyleBackColor = false;
            this.butNo.Click += new System.EventHandler(this.butClose_Click);
            // 
            // FSubtitle__lbRow01
            // 
            this.FSubtitle__lbRow01.AutoSize = true;
            this.FSubtitle__lbRow01.Font = new System.Drawing.Font("新宋体", 10F);
            this.FSubtitle__lbRow01.Location = new System.Drawing.Point(15, 15);
            this.FSubtitle__lbRow01.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.FSubtitle__lbRow01.Name = "FSubtitle__lbRow01";
            this.FSubtitle__lbRow01.Size = new System.Drawing.Size(105, 14);
            this.FSubtitle__lbRow01.TabIndex = 11;
            this.FSubtitle__lbRow01.Text = "第1行文字内容:";
            // 
            // FSubtitle_txRow01Text
            // 
            this.FSubtitle_txRow01Text.Location = new System.Drawing.Point(127, 11);
            this.FSubtitle_txRow01Text.Name = "FSubtitle_txRow01Text";
            this.FSubtitle_txRow01Text.Size = new System.Drawing.Size(153, 23);
            this.FSubtitle_txRow01Text.TabIndex = 12;
            this.FSubtitle_txRow01Text.Text = "自动识别无需取卡";
            // 
            // FSubtitle_cbRow01FontColor
            // 
            this.FSubtitle_cbRow01FontColor.FormattingEnabled = true;
            this.FSubtitle_cbRow01FontColor.Items.AddRange(new object[] {
            "红色",
            "绿色",
            "蓝色"});
            this.FSubtitle_cbRow01FontColor.Location = new System.Drawing.Point(357, 12);
            this.FSubtitle_cbRow01FontColor.Name = "FSubtitle_cbRow01FontColor";
            this.FSubtitle_cbRow01FontColor.Size = new System.Drawing.Size(82, 21);
            this.FSubtitle_cbRow01FontColor.TabIndex = 13;
            // 
            // FSubtitle_cbRow01DisMode
            // 
            this.FSubtitle_cbRow01DisMode.FormattingEnabled = true;
            this.FSubtitle_cbRow01DisMode.Items.AddRange(new object[] {
            "0:立即显示,整行显示不完的字符,自动下一屏显示.",
            "1:从右向左移动显示,每移动完一满行会停留.",
            "2:从左向右移动显示,每移动完一满行会停留.",
            "3:从下往上移动显示,每移动完一满行会停留.",
            "4:从上往下移动显示,每移动完一满行会停留.",
            "5:从上下往中间拉开显示,每满行会停留.",
            "6:从中间往上下拉开显示,每满行会停留.",
            "7:从左右往中间拉开显示,每满行会停留.",
            "8:从中间往左右拉开显示,每满行会停留."});
            this.FSubtitle_cbRow01DisMode.Location = new System.Drawing.Point(85, 47);
            this.FSubtitle_cbRow01DisMode.Name = "FSubtitle_cbRow01DisMode";
            this.FSubtitle_cbRow01DisMode.Size = new System.Drawing.Size(318, 21);
            this.FSubtitle_cbRow01DisMode.TabIndex = 14;
            // 
            // FSubtitle_nuRow01DelayTime
            // 
            this.FSubtitle_nuRow01DelayTime.Location = new System.Drawing.Point(516, 11);
            this.FSubtitle_nuRow01DelayTime.Name = "FSubtitle_nuRow01DelayTime";
            this.FSubtitle_nuRow01DelayTime.Size = new System.Drawing.Size(72, 23);
            this.FSubtitle_nuRow01DelayTime.TabIndex = 15;
            this.FSubtitle_nuRow01DelayTime.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // FSubtitle_butRow01Up
            // 
            this.FSubtitle_butRow01Up.Image = ((System.Drawing.Image)(resources.GetObject("FSubtitle_butRow01Up.Image")));
            this.FSubtitle_butRow01Up.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.FSubtitle_butRow01Up.Location = new System.Drawing.Point(516, 41);
            this.FSubtitle_butRow01Up.Margin = new System.Windows.Forms.Padding(4);
            this.FSubtitle_butRow01Up.Name = "FSubtitle_butRow01Up";
            this.FSubtitle_butRow01Up.Size = new System.Drawing.Size(70, 30);
            this.FSubtitle_butRow01Up.TabIndex = 17;
            this.FSubtitle_butRow01Up.Text = "更新";
            this.FSubtitle_butRow01Up.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.FSubtitle_butRow01Up.UseVisualStyleBackColor = false;
            this.FSubtitle_butRow01Up.Click += new System.EventHandler(this.FSubtitle_butRow01Up_Click);
            // 
            // FSubtitle_ckRow01WriteFlashEn
            // 
            this.FSubtitle_ckRow01WriteFlashEn.AutoSize = true;
            this.FSubtitle_ckRow01WriteFlashEn.Location = new System.Drawing.Point(409, 48);
            this.FSubtitle_ckRow01WriteFlashEn.Name = "FSubtitle_ckRow01WriteFlashEn";
            this.FSubtitle_ckRow01WriteFlashEn.Size = new System.Drawing.Size(82, 18);
            this.FSubtitle_ckRow01WriteFlashEn.TabIndex = 18;
            this.FSubtitle_ckRow01WriteFlashEn.Text = "写入内存";
            this.FSubtitle_ckRow01WriteFlashEn.UseVisualStyleBackColor = true;
            // 
            // FSubtitle_lb01FontColor
            // 
            this.FSubtitle_lb01FontColor.AutoSize = true;
            this.FSubtitle_lb01FontColor.Font = new System.Drawing.Font("新宋体", 10F);
            this.FSubtitle_lb01FontColor.Location = new System.Drawing.Point(287, 15);
            this.FSubtitle_lb01FontColor.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.FSubtitle_lb01FontColor.Name = "FSubtitle_lb01FontColor";
            this.FSubtitle_lb01FontColor.Size = new System.Drawing.Size(63, 14);
            this.FSubtitle_lb01FontColor.TabIndex = 20;
            this.FSubtitle_lb01FontColor.Text = "字体颜色";
            // 
            // FSubtitle_lb01DisMode
            // 
            this.FSubtitle_lb01DisMode.AutoSize = true;
            this.FSubtitle_lb01DisMode.Font = new System.Drawing.Font("新宋体", 10F);
            this.FSubtitle_lb01DisMode.Location = new System.Drawing.Point(15, 50);
            this.FSubtitle_lb01DisMode.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.FSubtitle_lb01DisMode.Name = "FSubtitle_lb01DisMode";
            this.FSubtitle_lb01DisMode.Size = new System.Drawing.Size(63, 14);
            this.FSubtitle_lb01DisMode.TabIndex = 21;
            this.FSubtitle_lb01DisMode.Text = "显示方式";
            // 
            // FSubtitle_lb01DelayTime
            // 
            this.FSubtitle_lb01DelayTime.AutoSize = true;
            this.FSubtitle_lb01DelayTime.Font = new System.Drawing.Font("新宋体", 10F);
            this.FSubtitle_lb01DelayTime.Location = new System.Drawing.Point(446, 15);
            this.FSubtitle_lb01DelayTime.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.FSubtitle_lb01DelayTime.Name = "FSubtitle_lb01DelayTime";
            this.FSubtitle_lb01DelayTime.Size = new System.Drawing.Size(63, 14);
            this.FSubtitle_lb01DelayTime.TabIndex = 22;
            this.FSubtitle_lb01DelayTime.Text = "停留时间";
            // 
            // FSubtitle_ckRow02WriteFlashEn
            // 
            this.FSubtitle_ckRow02WriteFlashEn.AutoSize = true;
            this.FSubtitle_ckRow02WriteFlashEn.Location = new System.Drawing.Point(409, 154);
            this.FSubtitle_ckRow02WriteFlashEn.Name = "FSubtitle_ckRow02WriteFlashEn";
            this.FSubtitle_ckRow02WriteFlashEn.Size = new System.Drawing.Size(82, 18);
            this.FSubtitle_ckRow02WriteFlashEn.TabIndex = 31;
            this.FSubtitle_ckRow02WriteFlashEn.Text = "写入内存";
            this.FSubtitle_ckRow02WriteFlashEn.UseVisualStyleBackColor = true;
            // 
            // FSubtitle_butRow02Up
            // 
            this.FSubtitle_butRow02Up.Image = ((System.Drawing.Image)(resources.GetObject("FSubtitle_butRow02Up.Image")));
            this.FSubtitle_butRow02Up.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.FSubtitle_butRow02Up.Location = new System.Drawing.Point(516, 148);
            this.FSubtitle_butRow02Up.Margin = new System.Windows.Forms.Padding(4);
            this.FSubtitle_butRow02Up.Name = "FSubtitle_butRow02Up";
            this.FSubtitle_butRow02Up.Size = new System.Drawing.Size(70, 30);
            this.FSubtitle_butRow02Up.TabIndex = 30;
            this.FSubtitle_butRow02Up.Text = "更新";
            this.FSubtitle_butRow02Up.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.FSubtitle_butRow02Up.UseVisualStyleBackColor = false;
            this.FSubtitle_butRow02Up.Click += new System.EventHandler(this.FSubtitle_butRow02Up_Click);
            // 
            // FSubtitle_nuRow02DelayTime
            // 
            this.FSubtitle_nuRow02DelayTime.Location = new System.Drawing.Point(516, 109);
            this.FSubtitle_nuRow02DelayTime.Name = "FSubtitle_nuRow02DelayTime";
            this.FSubtitle_nuRow02DelayTime.Size = new System.Drawing.Size(70, 23);
            this.FSubtitle_nuRow02DelayTime.TabIndex = 28;
            this.FSubtitle_nuRow02DelayTime.UseWaitCursor = true;
            this.FSubtitle_nuRow02DelayTime.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // FSubtitle_cbRow02DisMode
            // 
            this.FSubtitle_cbRow02DisMode.FormattingEnabled = true;
            this.FSubtitle_cbRow02DisMode.Items.AddRange(new object[] {
            "0:立即显示,整行显示不完的字符,自动下一屏显示.",
            "1:从右向左移动显示,每移动完一满行会停留.",
            "2:从左向右移动显示,每移动完一满行会停留.",
            "3:从下往上移动显示,每移动完一满行会停留.",
            "4:从上往下移动显示,每移动完一满行会停留.",
            "5:从上下往中间拉开显示,每满行会停留.",
            "6:从中间往上下拉开显示,每满行会停留.",
            "7:从左右往中间拉开显示,每满行会停留.",
            "8:从中间往左右拉开显示,每满行会停留."});
            this.FSubtitle_cbRow02DisMode.Location = new System.Drawing.Point(85, 153);
            this.FSubtitle_cbRow02DisMode.Name = "FSubtitle_cbRow02DisMode";
            this.FSubtitle_cbRow02DisMode.Size = new System.Drawing.Size(318, 21);
            this.FSubtitle_cbRow02DisMode.TabIndex = 27;
            // 
            // FSubtitle_cbRow02FontColor
            // 
            this.FSubtitle_cbRow02FontColor.FormattingEnabled = true;
            this.FSubtitle_cbRow02FontColor.Items.AddRange(new object[] {
            "红色",
            "绿色",
            "蓝色"});
            this.FSubtitle_cbRow02FontColor.Location = new System.Drawing.Point(357, 110);
            this.FSubtitle_cbRow02FontColor.Name = "FSubtitle_cbRow02FontColor";
            this.FSubtitle_cbRow02FontColor.Size = new System.Drawing.Size(82, 21);
            this.FSubtitle_cbRow02FontColor.TabIndex = 26;
            // 
            // FSubtitle_txRow02Text
            // 
            this.FSubtitle_txRow02Text.Location = new System.Drawing.Point(127, 109);
            this.FSubtitle_txRow02Text.Name = "FSubtitle_txRow02Text";
            this.FSubtitle_txRow02Text.Size = new System.Drawing.Size(153, 23);
            this.FSubtitle_txRow02Text.TabIndex = 25;
            this.FSubtitle_txRow02Text.Text = "减速慢行请勿跟车";
            // 
            // FSubtitle__lbRow02
            // 
            this.FSubtitle__lbRow02.AutoSize = true;
            this.FSubtitle__lbRow02.Font = new System.Drawing.Font("新宋体", 10F);
            this.FSubtitle__lbRow02.Location = new System.Drawing.Point(15, 113);
            this.FSubtitle__lbRow02.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.FSubtitle__lbRow02.Name = "FSubtitle__lbRow02";
            this.FSubtitle__lbRow02.Size = new System.Drawing.Size(105, 14);
            this.FSubtitle__lbRow02.TabIndex = 24;
            this.FSubtitle__lbRow02.Text = "第2行文字内容:";
            // 
            // FSubtitle_lb02FontColor
            // 
            this.FSubtitle_lb02FontColor.AutoSize = true;
            this.FSubtitle_lb02FontColor.Font = new System.Drawing.Font("新宋体", 10F);
            this.FSubtitle_lb02FontColor.Location = new System.Drawing.Point(287, 113);
            this.FSubtitle_lb02FontColor.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.FSubtitle_lb02FontColor.Name = "FSubtitle_lb02FontColor";
            this.FSubtitle_lb02FontColor.Size = new System.Drawing.Size(63, 14);
            this.FSubtitle_lb02FontColor.TabIndex = 33;
            this.FSubtitle_lb02FontColor.Text = "字体颜色";
            // 
            // FSubtitle_lb02DelayTime
            // 
            this.FSubtitle_lb02DelayTime.AutoSize = true;
            this.FSubtitle_lb02DelayTime.Font = new System.Drawing.Font("新宋体", 10F);
            this.FSubtitle_lb02DelayTime.Location = new System.Drawing.Point(446, 113);
            this.FSubtitle_lb02DelayTime.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.FSubtitle_lb02DelayTime.Name = "FSubtitle_lb02DelayTime";
            this.FSubtitle_lb02DelayTime.Size = new System.Drawing.Size(63, 14);
            this.FSubtitle_lb02DelayTime.TabIndex = 34;
            this.FSubtitle_lb02DelayTime.Text = "停留时间";
            // 
            // FSubtitle_lb02DisMode
            // 
            this.FSubtitle_lb02DisMode.AutoSize = true;
            this.FSubtitle_lb02DisMode.Font = new System.Drawing.Font("新宋体", 10F);
            this.FSubtitle_lb02DisMode.Location = new System.Drawing.Point(15, 156);
            this.FSubtitle_lb02DisMode.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.FSubtitle_lb02DisMode.Name = "FSubtitle_lb02DisMode";
            this.FSubtitle_lb02DisMode.Size = new System.Drawing.Size(63, 14);
            this.FSubtitle_lb02DisMode.TabIndex = 35;
            this.FSubtitle_lb02DisMode.Text = "显示方式";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Gray;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Location = new System.Drawing.Point(14, 85);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(574, 4);
            this.panel1.TabIndex = 36;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.cbVol);
            this.panel2.Controls.Add(this.butPlayVoice);
            this.panel2.Controls.Add(this.cbTxetTestVoice3);
            this.panel2.Controls.Add(this.cbTxetTestVoice2);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.cbTxetTestVoice1);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.FSubtitle__lbRow01);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.FSubtitle_lb02DisMode);
            this.panel2.Controls.Add(this.FSubtitle_txRow01Text);
            this.panel2.Controls.Add(this.FSubtitle_lb02DelayTime);
            this.panel2.Controls.Add(this.FSubtitle_cbRow01FontColor);
            this.panel2.Controls.Add(this.FSubtitle_lb02FontColor);
            this.panel2.Controls.Add(this.FSubtitle_cbRow01DisMode);
            this.panel2.Controls.Add(this.FSubtitle_ckRow02WriteFlashEn);
            this.panel2.Controls.Add(this.FSubtitle_nuRow01DelayTime);
            this.panel2.Controls.Add(this.FSubtitle_butRow02Up);
            this.panel2.Controls.Add(this.FSubtitle_butRow01Up);
            this.panel2.Controls.Add(this.FSubtitle_nuRow02DelayTime);
            this.panel2.Controls.Add(this.FSubtitle_ckRow01WriteFlashEn);
            this.panel2.Controls.Add(this.FSubtitle_cbRow02DisMode);
            this.panel2.Controls.Add(this.FSubtitle_lb01FontColor);
            this.panel2.Controls.Add(this.FSubtitle_cbRow02FontColor);
            this.panel2.Controls.Add(this.FSubtitle_lb01DisMode);
            this.panel2.Controls.Add(this.FSubtitle_txRow02Text);
            this.panel2.Controls.Add(this.FSubtitle_lb01DelayTime);
            this.panel2.Controls.Add(this.FSubtitle__lbRow02);
            this.panel2.Location = new System.Drawing.Point(12, 12);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(596, 240);
            this.panel2.TabIndex = 37;
            // 
            // cbVol
            // 
            this.cbVol.FormattingEnabled = true;
            this.cbVol.Items.AddRange(new object[] {
            "10%",
            "20%",
            "30%",
            "40%",
            "50%",
            "60%",
            "70%",
            "80%",
            "90%",
            "100%"});
            this.cbVol.Location = new System.Drawing.Point(432, 202);
            this.cbVol.Name = "cbVol";
            this.cbVol.Size = new System.Drawing.Size(77, 21);
            this.cbVol.TabIndex = 43;
            this.cbVol.SelectedIndexChanged += new System.EventHandler(this.cbVol_SelectedIndexChanged);
            // 
            // butPlayVoice
            // 
            this.butPlayVoice.Image = ((System.Drawing.Image)(resources.GetObject("butPlayVoice.Image")));
            this.butPlayVoice.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butPlayVoice.Location = new System.Drawing.Point(516, 198);
            this.butPlayVoice.Margin = new System.Windows.Forms.Padding(4);
            this.butPlayVoice.Name = "butPlayVoice";
            this.butPlayVoice.Size = new System.Drawing.Size(70, 30);
            this.butPlayVoice.TabIndex = 42;
            this.butPlayVoice.Text = "播放";
            this.butPlayVoice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.butPlayVoice.UseVisualStyleBackColor = false;
            this.butPlayVoice.Click += new System.EventHandler(this.butPlayVoice_Click);
            // 
            // cbTxetTestVoice3
            // 
            this.cbTxetTestVoice3.FormattingEnabled = true;
            this.cbTxetTestVoice3.Items.AddRange(new object[] {
            "",
            "祝你早日康复",
            "祝您一路顺风",
            "祝您一路平安",
            "注意安全",
            "注册成功",
            "重复外出允许",
            "重复外出不允许",
            "重复外出",
            "重复进入允许",
            "重复进入不允许",
            "重复进入",
            "重复读卡",
            "纸票机故障",
            "闸杆下落",
            "暂停使用",
            "载客人数",
            "月租车到期",
            "月租欠费",
            "月租快到期",
            "月租车未授权",
            "月租车剩余",
            "月卡车",
            "余额不足请及时充值",
            "余额不足",
            "有效期至",
            "已缴费",
            "已过期",
            "已超过",
            "一路顺风",
            "一路平安",
            "星期",
            "信息已确认",
            "谢谢惠顾",
            "谢谢",
            "写卡成功",
            "小时",
            "现在时间",
            "现在",
            "系统过期",
            "无效卡",
            "无权入场",
            "无权出场",
            "无牌车",
            "无卡请加卡",
            "未注册卡",
            "未授权卡",
            "未授权",
            "停车时长",
            "停车",
            "抬闸保持",
            "手工落闸",
            "收费中",
            "收费",
            "识别成功",
            "时间",
            "剩余金额",
            "剩余车位",
            "剩余",
            "设备地址为",
            "入口",
            "入场时间",
            "人工停闸",
            "人工入场",
            "人工放行",
            "人工出场",
            "区已满",
            "请自检",
            "请注意",
            "请与管理员联系",
            "请勿取卡",
            "请往入口处刷卡入场",
            "请往其他停车场",
            "请往出口处刷卡出场",
            "请通行",
            "请通过",
            "请刷卡或取卡",
            "请刷卡",
            "请稍后",
            "请稍候",
            "请塞卡出场",
            "请入场停车",
            "请入场",
            "请取卡入场",
            "请取卡",
            "请靠边停车检查",
            "请尽快延期",
            "请交还卡片",
            "请交费",
            "请将卡片投入卡箱内",
            "请见谅",
            "请减速慢行",
            "请付现金",
            "请读卡取卡",
            "请读卡交费",
            "请读卡",
            "请等待确认",
            "请充值",
            "请插入卡片",
            "请泊车",
            "欠费外出",
            "欠费进入",
            "您好",
            "内存已满请及时上传",
            "内存故障",
            "内部车场不允许进入",
            "免费停车",
            "免费卡",
            "密码错误",
            "临时车无入场记录",
            "临时车无权限",
            "临时车辆",
            "临时车",
            "扣款成功",
            "可用日期",
            "卡已锁定",
            "卡已过期",
            "卡箱已空",
            "卡片不足",
            "军警车免费通行",
            "禁止通行",
            "禁止入场",
            "禁止出场",
            "进出延时",
            "解挂成功",
            "交费",
            "加密成功",
            "即将过期",
            "欢迎再次光临",
            "欢迎下次光临",
            "欢迎使用车牌识别",
            "欢迎使用",
            "欢迎入场",
            "欢迎光临",
            "欢迎泊车",
            "过期用户",
            "挂失成功",
            "固定车",
            "该时段不允许进入",
            "发卡器有故障",
            "对不起",
            "读卡有效",
            "读卡器故障",
            "读卡交费",
            "读卡成功",
            "电量过低",
            "电量正常",
            "地址",
            "道闸已开启",
            "单双号限行",
            "此卡余额不足",
            "此卡有效期至",
            "此卡已入场",
            "此卡已解挂",
            "此卡已挂失",
            "此卡已出场",
            "此卡已被使用",
            "此卡无效",
            "此卡无权出入",
            "此卡未入场",
            "此卡剩余天数为",
            "此卡剩余试用期",
            "此卡剩余金额",
            "此卡可用时间",
            "此卡机缺卡",
            "此卡还未使用",
            "此卡不符",
            "此卡被禁用",
            "此卡已超时",
            "此卡已被锁定",
            "此车位车辆已经入场",
            "此车位车辆已进场",
            "此车为黑名单车辆",
            "此车可用日期",
            "此车号无效",
            "储值车",
            "出入平安",
            "出口",
            "出口机故障",
            "出场",
            "车已在场",
            "车已过期",
            "车位有余",
            "车位已满",
            "车未入场",
            "车未发行",
            "车牌号为",
            "车牌不符",
            "超时交费",
            "操作成功",
            "本车位已停车",
            "正",
            "整",
            "浙",
            "云",
            "粤",
            "月",
            "元",
            "豫",
            "渝",
            "寅",
            "乙",
            "学",
            "戌",
            "新",
            "辛",
            "湘",
            "午",
            "位",
            "未",
            "为",
            "万",
            "皖",
            "天",
            "台",
            "苏",
            "使",
            "时",
            "十",
            "沈",
            "深",
            "申",
            "陕",
            "日",
            "壬",
            "人",
            "琼",
            "青",
            "千",
            "农",
            "宁",
            "年",
            "南",
            "闽",
            "秒",
            "蒙",
            "鲁",
            "辽",
            "两",
            "兰",
            "空",
            "军",
            "警",
            "京",
            "晋",
            "津",
            "角",
            "甲",
            "冀",
            "济",
            "己",
            "吉",
            "沪",
            "黑",
            "号",
            "海",
            "桂",
            "广",
            "挂",
            "庚",
            "个",
            "港",
            "赣",
            "甘",
            "负",
            "分钟",
            "分",
            "鄂",
            "点",
            "川",
            "成",
            "辰",
            "藏",
            "丙",
            "北",
            "半",
            "百",
            "澳",
            "A",
            "B",
            "C",
            "D",
            "E",
            "F",
            "G",
            "H",
            "L",
            "J",
            "K",
            "L",
            "M",
            "N",
            "O",
            "P",
            "Q",
            "R",
            "S",
            "T",
            "U",
            "V",
            "W",
            "X",
            "Y",
            "Z"});
            this.cbTxetTestVoice3.Location = new System.Drawing.Point(290, 202);
            this.cbTxetTestVoice3.Name = "cbTxetTestVoice3";
            this.cbTxetTestVoice3.Size = new System.Drawing.Size(136, 21);
            this.cbTxetTestVoice3.TabIndex = 41;
            // 
            // cbTxetTestVoice2
            // 
            this.cbTxetTestVoice2.FormattingEnabled = true;
            this.cbTxetTestVoice2.Items.AddRange(new object[] {
            "",
            "祝你早日康复",
            "祝您一路顺风",
            "祝您一路平安",
            "注意安全",
            "注册成功",
            "重复外出允许",
            "重复外出不允许",
            "重复外出",
            "重复进入允许",
            "重复进入不允许",
            "重复进入",
            "重复读卡",
            "纸票机故障",
            "闸杆下落",
            "暂停使用",
            "载客人数",
            "月租车到期",
            "月租欠费",
            "月租快到期",
            "月租车未授权",
            "月租车剩余",
            "月卡车",
            "余额不足请及时充值",
            "余额不足",
            "有效期至",
            "已缴费",
            "已过期",
            "已超过",
            "一路顺风",
            "一路平安",
            "星期",
            "信息已确认",
            "谢谢惠顾",
            "谢谢",
            "写卡成功",
            "小时",
            "现在时间",
            "现在",
            "系统过期",
            "无效卡",
            "无权入场",
            "无权出场",
            "无牌车",
            "无卡请加卡",
            "未注册卡",
            "未授权卡",
            "未授权",
            "停车时长",
            "停车",
            "抬闸保持",
            "手工落闸",
            "收费中",
            "收费",
            "识别成功",
            "时间",
            "剩余金额",
            "剩余车位",
            "剩余",
            "设备地址为",
            "入口",
            "入场时间",
            "人工停闸",
            "人工入场",
            "人工放行",
            "人工出场",
            "区已满",
            "请自检",
            "请注意",
            "请与管理员联系",
            "请勿取卡",
            "请往入口处刷卡入场",
            "请往其他停车场",
            "请往出口处刷卡出场",
            "请通行",
            "请通过",
            "请刷卡或取卡",
            "请刷卡",
            "请稍后",
            "请稍候",
            "请塞卡出场",
            "请入场停车",
            "请入场",
            "请取卡入场",
            "请取卡",
            "请靠边停车检查",
            "请尽快延期",
            "请交还卡片",
            "请交费",
            "请将卡片投入卡箱内",
            "请见谅",
            "请减速慢行",
            "请付现金",
            "请读卡取卡",
            "请读卡交费",
            "请读卡",
            "请等待确认",
            "请充值",
            "请插入卡片",
            "请泊车",
            "欠费外出",
            "欠费进入",
            "您好",
            "内存已满请及时上传",
            "内存故障",
            "内部车场不允许进入",
            "免费停车",
            "免费卡",
            "密码错误",
            "临时车无入场记录",
            "临时车无权限",
            "临时车辆",
            "临时车",
            "扣款成功",
            "可用日期",
            "卡已锁定",
            "卡已过期",
            "卡箱已空",
            "卡片不足",
            "军警车免费通行",
            "禁止通行",
            "禁止入场",
            "禁止出场",
            "进出延时",
            "解挂成功",
            "交费",
            "加密成功",
            "即将过期",
            "欢迎再次光临",
            "欢迎下次光临",
            "欢迎使用车牌识别",
            "欢迎使用",
            "欢迎入场",
            "欢迎光临",
            "欢迎泊车",
            "过期用户",
            "挂失成功",
            "固定车",
            "该时段不允许进入",
            "发卡器有故障",
            "对不起",
            "读卡有效",
            "读卡器故障",
            "读卡交费",
            "读卡成功",
            "电量过低",
            "电量正常",
            "地址",
            "道闸已开启",
            "单双号限行",
            "此卡余额不足",
            "此卡有效期至",
            "此卡已入场",
            "此卡已解挂",
            "此卡已挂失",
            "此卡已出场",
            "此卡已被使用",
            "此卡无效",
            "此卡无权出入",
            "此卡未入场",
            "此卡剩余天数为",
            "此卡剩余试用期",
            "此卡剩余金额",
            "此卡可用时间",
            "此卡机缺卡",
            "此卡还未使用",
            "此卡不符",
            "此卡被禁用",
            "此卡已超时",
            "此卡已被锁定",
            "此车位车辆已经入场",
            "此车位车辆已进场",
            "此车为黑名单车辆",
            "此车可用日期",
            "此车号无效",
            "储值车",
            "出入平安",
            "出口",
            "出口机故障",
            "出场",
            "车已在场",
            "车已过期",
            "车位有余",
            "车位已满",
            "车未入场",
            "车未发行",
            "车牌号为",
            "车牌不符",
            "超时交费",
            "操作成功",
            "本车位已停车",
            "正",
            "整",
            "浙",
            "云",
            "粤",
            "月",
            "元",
            "豫",
            "渝",
            "寅",
            "乙",
            "学",
            "戌",
            "新",
            "辛",
            "湘",
            "午",
            "位",
            "未",
            "为",
            "万",
            "皖",
            "天",
            "台",
            "苏",
            "使",
            "时",
            "十",
            "沈",
            "深",
            "申",
            "陕",
            "日",
            "壬",
            "人",
            "琼",
            "青",
            "千",
            "农",
            "宁",
            "年",
            "南",
            "闽",
            "秒",
            "蒙",
            "鲁",
            "辽",
            "两",
            "兰",
            "空",
            "军",
            "警",
            "京",
            "晋",
            "津",
            "角",
            "甲",
            "冀",
            "济",
            "己",
            "吉",
            "沪",
            "黑",
            "号",
            "海",
            "桂",
            "广",
            "挂",
            "庚",
            "个",
            "港",
            "赣",
            "甘",
            "负",
            "分钟",
            "分",
            "鄂",
            "点",
            "川",
            "成",
            "辰",
            "藏",
            "丙",
            "北",
            "半",
            "百",
            "澳",
            "A",
            "B",
            "C",
            "D",
            "E",
            "F",
            "G",
            "H",
            "L",
            "J",
            "K",
            "L",
            "M",
            "N",
            "O",
            "P",
            "Q",
            "R",
            "S",
            "T",
            "U",
            "V",
            "W",
            "X",
            "Y",
            "Z"});
            this.cbTxetTestVoice2.Location = new System.Drawing.Point(188, 202);
            this.cbTxetTestVoice2.Name = "cbTxetTestVoice2";
            this.cbTxetTestVoice2.Size = new System.Drawing.Size(96, 21);
            this.cbTxetTestVoice2.TabIndex = 40;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("新宋体", 10F);
            this.label1.Location = new System.Drawing.Point(11, 205);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 14);
            this.label1.TabIndex = 39;
            this.label1.Text = "语音:";
            // 
            // cbTxetTestVoice1
            // 
            this.cbTxetTestVoice1.FormattingEnabled = true;
            this.cbTxetTestVoice1.Items.AddRange(new object[] {
            "",
            "祝你早日康复",
            "祝您一路顺风",
            "祝您一路平安",
            "注意安全",
            "注册成功",
            "重复外出允许",
            "重复外出不允许",
            "重复外出",
            "重复进入允许",
            "重复进入不允许",
            "重复进入",
            "重复读卡",
            "纸票机故障",
            "闸杆下落",
            "暂停使用",
            "载客人数",
            "月租车到期",
            "月租欠费",
            "月租快到期",
            "月租车未授权",
            "月租车剩余",
            "月卡车",
            "余额不足请及时充值",
            "余额不足",
            "有效期至",
            "已缴费",
            "已过期",
            "已超过",
            "一路顺风",
            "一路平安",
            "星期",
            "信息已确认",
            "谢谢惠顾",
            "谢谢",
            "写卡成功",
            "小时",
            "现在时间",
            "现在",
            "系统过期",
            "无效卡",
            "无权入场",
            "无权出场",
            "无牌车",
            "无卡请加卡",
            "未注册卡",
            "未授权卡",
            "未授权",
            "停车时长",
            "停车",
            "抬闸保持",
            "手工落闸",
            "收费中",
            "收费",
            "识别成功",
            "时间",
            "剩余金额",
            "剩余车位",
            "剩余",
            "设备地址为",
            "入口",
            "入场时间",
            "人工停闸",
            "人工入场",
            "人工放行",
            "人工出场",
            "区已满",
            "请自检",
            "请注意",
            "请与管理员联系",
            "请勿取卡",
            "请往入口处刷卡入场",
            "请往其他停车场",
            "请往出口处刷卡出场",
            "请通行",
            "请通过",
            "请刷卡或取卡",
            "请刷卡",
            "请稍后",
            "请稍候",
            "请塞卡出场",
            "请入场停车",
            "请入场",
            "请取卡入场",
            "请取卡",
            "请靠边停车检查",
            "请尽快延期",
            "请交还卡片",
            "请交费",
            "请将卡片投入卡箱内",
            "请见谅",
            "请减速慢行",
            "请付现金",
            "请读卡取卡",
            "请读卡交费",
            "请读卡",
            "请等待确认",
            "请充值",
            "请插入卡片",
            "请泊车",
            "欠费外出",
            "欠费进入",
            "您好",
            "内存已满请及时上传",
            "内存故障",
            "内部车场不允许进入",
            "免费停车",
            "免费卡",
            "密码错误",
            "临时车无入场记录",
            "临时车无权限",
            "临时车辆",
            "临时车",
            "扣款成功",
            "可用日期",
            "卡已锁定",
            "卡已过期",
            "卡箱已空",
            "卡片不足",
            "军警车免费通行",
            "禁止通行",
            "禁止入场",
            "禁止出场",
            "进出延时",
            "解挂成功",
            "交费",
            "加密成功",
            "即将过期",
            "欢迎再次光临",
            "欢迎下次光临",
            "欢迎使用车牌识别",
            "欢迎使用",
            "欢迎入场",
            "欢迎光临",
            "欢迎泊车",
            "过期用户",
            "挂失成功",
            "固定车",
            "该时段不允许进入",
            "发卡器有故障",
            "对不起",
            "读卡有效",
            "读卡器故障",
            "读卡交费",
            "读卡成功",
            "电量过低",
            "电量正常",
            "地址",
            "道闸已开启",
            "单双号限行",
            "此卡余额不足",
            "此卡有效期至",
            "此卡已入场",
            "此卡已解挂",
            "此卡已挂失",
            "此卡已出场",
            "此卡已被使用",
            "此卡无效",
            "此卡无权出入",
            "此卡未入场",
            "此卡剩余天数为",
            "此卡剩余试用期",
            "此卡剩余金额",
            "此卡可用时间",
            "此卡机缺卡",
            "此卡还未使用",
            "此卡不符",
            "此卡被禁用",
            "此卡已超时",
            "此卡已被锁定",
            "此车位车辆已经入场",
            "此车位车辆已进场",
            "此车为黑名单车辆",
            "此车可用日期",
            "此车号无效",
            "储值车",
            "出入平安",
            "出口",
            "出口机故障",
            "出场",
            "车已在场",
            "车已过期",
            "车位有余",
            "车位已满",
            "车未入场",
            "车未发行",
            "车牌号为",
            "车牌不符",
            "超时交费",
            "操作成功",
            "本车位已停车",
            "正",
            "整",
            "浙",
            "云",
            "粤",
            "月",
            "元",
            "豫",
            "渝",
            "寅",
            "乙",
            "学",
            "戌",
            "新",
            "辛",
            "湘",
            "午",
            "位",
            "未",
            "为",
            "万",
            "皖",
            "天",
            "台",
            "苏",
            "使",
            "时",
            "十",
            "沈",
            "深",
            "申",
            "陕",
            "日",
            "壬",
            "人",
            "琼",
            "青",
            "千",
            "农",
            "宁",
            "年",
            "南",
            "闽",
            "秒",
            "蒙",
            "鲁",
            "辽",
            "两",
            "兰",
            "空",
            "军",
            "警",
            "京",
            "晋",
            "津",
            "角",
            "甲",
            "冀",
            "济",
            "己",
            "吉",
            "沪",
            "黑",
            "号",
            "海",
            "桂",
            "广",
            "挂",
            "庚",
            "个",
            "港",
            "赣",
            "甘",
            "负",
            "分钟",
            "分",
            "鄂",
            "点",
            "川",
            "成",
            "辰",
            "藏",
            "丙",
            "北",
            "半",
            "百",
            "澳",
            "A",
            "B",
            "C",
            "D",
            "E",
            "F",
            "G",
            "H",
            "L",
            "J",
            "K",
            "L",
            "M",
            "N",
            "O",
            "P",
            "Q",
            "R",
            "S",
            "T",
            "U",
            "V",
            "W",
            "X",
            "Y",
            "Z"});
            this.cbTxetTestVoice1.Location = new System.Drawing.Point(53, 202);
            this.cbTxetTestVoice1.Name = "cbTxetTestVoice1";
            this.cbTxetTestVoice1.Size = new System.Drawing.Size(129, 21);
            this.cbTxetTestVoice1.TabIndex = 38;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Gray;
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Location = new System.Drawing.Point(14, 189);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(574, 4);
            this.panel3.TabIndex = 37;
            // 
            // F_SubtitleTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ClientSize = new System.Drawing.Size(620, 303);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.butNo);
            this.Font = new System.Drawing.Font("新宋体", 10F);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "F_SubtitleTest";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SubtitleTest";
            this.Load += new System.EventHandler(this.F_SubtitleTest_Load);
            ((System.ComponentModel.ISupportInitialize)(this.FSubtitle_nuRow01DelayTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FSubtitle_nuRow02DelayTime)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
