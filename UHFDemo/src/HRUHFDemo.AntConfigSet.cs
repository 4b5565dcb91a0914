/*
 * Turns the antenna settings on the form into one byte frame and sends it to the reader with
 * MyReader.SetRfAntParameter. It also logs the reader's one-byte status reply, and it lets a
 * double-click copy one antenna's power or dwell time to its group. MyDeviceAntType picks the
 * frame size (64 or 200 bytes). m_curDevicesActivityParameter.btReaderAddr picks the target
 * reader, and m_FontIdx picks the language of every prompt and log line. Sending happens in a
 * click handler. ProcessSetUserAntConfig works on its own, taking a MessageTran and writing a
 * success or failure line through WriteLog at level 0 or 1.
 */
using System;
using System.Windows.Forms;
using PridaBex;

namespace UHFDemo
{
    public partial class HRUHFDemo : System.Windows.Forms.Form
    {
        /// <summary>
        /// 设置天线配置
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnSetAntParameter_Click(object sender, EventArgs e)
        {
            // Declared without a size because each branch allocates its own array: 64 bytes for up
            // to 16 antennas and 200 bytes above that. Each branch sends only the array it built
            // itself.
            byte[] SendData;
            int pFrequencyStart;
            int pFrequencyEnd;

            // Both indexes start at 0 and are overwritten from the combo boxes inside whichever
            // branch runs. Because they are ints, a -1 from an empty combo survives here and fails
            // only when Convert.ToByte reaches it.
            pFrequencyStart = 0;
            pFrequencyEnd = 0;

            // Readers with 16 or fewer antenna ports take the short 64-byte frame; any larger
            // count takes the 200-byte, 64-port frame. No other sizes are built.
            if (MyDeviceAntType <= 16)
            {
                // The try also encloses the validation returns. Those leave the method normally
                // without a message from the catch, so only thrown conversion or send errors reach
                // the catch.
                try
                {
                    // Frame layout: three bytes per antenna (enabled flag, power, dwell time), so
                    // antenna n starts at 3*(n-1). Antennas 1-16 fill bytes 0-47. Bytes 48-51
                    // carry region, start index, end index and the dwell-unit flag. Bytes 52-63
                    // stay zero.
                    SendData = new byte[64];

                    // Worked case for an empty selection: start -1 and end 3 give a difference of
                    // 4, so the range check passes and the later Convert.ToByte(-1) throws. Start
                    // 3 and end -1 give -4, which is refused by the check below with the range
                    // message.
                    pFrequencyStart = cmbFrequencyStart.SelectedIndex;
                    pFrequencyEnd = cmbFrequencyEnd.SelectedIndex;

                    // The end index may equal the start index, which gives a single-channel range.
                    // Only an end below the start is rejected, and it returns before anything is
                    // sent to the reader.
                    if ((pFrequencyEnd - pFrequencyStart) < 0)
                    {
                        // m_FontIdx chooses the prompt language: 0 and 1 select the two Chinese
                        // texts, and any other value falls through to English.
                        if(m_FontIdx==0)
                        MessageBox.Show("频谱范围不符合规范!");
                        else if (m_FontIdx == 1)
                            MessageBox.Show("頻譜範圍不符合規範!");
                        else
                            MessageBox.Show("Spectrum range does not meet specifications!");
                        // Returning here drops the partly built frame. It was never handed to
                        // MyReader, so the reader's current settings stay as they were.
                        return;
                    }

                    // Convert.ToByte on a spin box's Text throws FormatException for non-numeric
                    // text and OverflowException for values outside 0-255. The catch below shows
                    // the message, and nothing is sent, because SetRfAntParameter is only reached
                    // after every byte converts.
                    if (cbRealWorkant01.Checked) SendData[0] = 1; else SendData[0] = 0;
                    // The power byte is parsed from the box's Text, not its Value, so whatever
                    // text the box shows is what gets parsed. Text with a decimal part such as
                    // 20.5 cannot be parsed as a byte and throws.
                    SendData[1] = System.Convert.ToByte(nudAntPower01.Text);
                    // The dwell byte is sent as a bare number. Its unit is set separately by the
                    // flag in byte 51, so the same 5 here means a different time once that flag
                    // changes.
                    SendData[2] = System.Convert.ToByte(nudAntWorkTimer01.Text);
                    // An unchecked antenna still has its power and dwell converted and written.
                    // All sixteen triples are therefore always in the frame, and a bad value in a
                    // disabled antenna's box still aborts the send.
                    if (cbRealWorkant02.Checked) SendData[3] = 1; else SendData[3] = 0;
                    SendData[4] = System.Convert.ToByte(nudAntPower02.Text);
                    SendData[5] = System.Convert.ToByte(nudAntWorkTimer02.Text);
                    if (cbRealWorkant03.Checked) SendData[6] = 1; else SendData[6] = 0;
                    SendData[7] = System.Convert.ToByte(nudAntPower03.Text);
                    SendData[8] = System.Convert.ToByte(nudAntWorkTimer03.Text);
                    if (cbRealWorkant04.Checked) SendData[9] = 1; else SendData[9] = 0;
                    SendData[10] = System.Convert.ToByte(nudAntPower04.Text);
                    SendData[11] = System.Convert.ToByte(nudAntWorkTimer04.Text);
                    // Offset check for antenna 5: 3*(5-1) = 12, so its flag, power and dwell land
                    // in bytes 12, 13 and 14, as written here.
                    if (cbRealWorkant05.Checked) SendData[12] = 1; else SendData[12] = 0;
                    SendData[13] = System.Convert.ToByte(nudAntPower05.Text);
                    SendData[14] = System.Convert.ToByte(nudAntWorkTimer05.Text);
                    if (cbRealWorkant06.Checked) SendData[15] = 1; else SendData[15] = 0;
                    SendData[16] = System.Convert.ToByte(nudAntPower06.Text);
                    SendData[17] = System.Convert.ToByte(nudAntWorkTimer06.Text);
                    if (cbRealWorkant07.Checked) SendData[18] = 1; else SendData[18] = 0;
                    SendData[19] = System.Convert.ToByte(nudAntPower07.Text);
                    SendData[20] = System.Convert.ToByte(nudAntWorkTimer07.Text);
                    if (cbRealWorkant08.Checked) SendData[21] = 1; else SendData[21] = 0;
                    SendData[22] = System.Convert.ToByte(nudAntPower08.Text);
                    SendData[23] = System.Convert.ToByte(nudAntWorkTimer08.Text);
                    if (cbRealWorkant09.Checked) SendData[24] = 1; else SendData[24] = 0;
                    SendData[25] = System.Convert.ToByte(nudAntPower09.Text);
                    SendData[26] = System.Convert.ToByte(nudAntWorkTimer09.Text);
                    if (cbRealWorkant10.Checked) SendData[27] = 1; else SendData[27] = 0;
                    SendData[28] = System.Convert.ToByte(nudAntPower10.Text);
                    SendData[29] = System.Convert.ToByte(nudAntWorkTimer10.Text);
                    if (cbRealWorkant11.Checked) SendData[30] = 1; else SendData[30] = 0;
                    SendData[31] = System.Convert.ToByte(nudAntPower11.Text);
                    SendData[32] = System.Convert.ToByte(nudAntWorkTimer11.Text);
                    if (cbRealWorkant12.Checked) SendData[33] = 1; else SendData[33] = 0;
                    SendData[34] = System.Convert.ToByte(nudAntPower12.Text);
                    SendData[35] = System.Convert.ToByte(nudAntWorkTimer12.Text);
                    if (cbRealWorkant13.Checked) SendData[36] = 1; else SendData[36] = 0;
                    SendData[37] = System.Convert.ToByte(nudAntPower13.Text);
                    SendData[38] = System.Convert.ToByte(nudAntWorkTimer13.Text);
                    if (cbRealWorkant14.Checked) SendData[39] = 1; else SendData[39] = 0;
                    SendData[40] = System.Convert.ToByte(nudAntPower14.Text);
                    SendData[41] = System.Convert.ToByte(nudAntWorkTimer14.Text);
                    if (cbRealWorkant15.Checked) SendData[42] = 1; else SendData[42] = 0;
                    SendData[43] = System.Convert.ToByte(nudAntPower15.Text);
                    SendData[44] = System.Convert.ToByte(nudAntWorkTimer15.Text);
                    // Antenna 16 is the last triple: 3*15 = 45, giving bytes 45-47. The next free
                    // byte is 48, where the region code goes.
                    if (cbRealWorkant16.Checked) SendData[45] = 1; else SendData[45] = 0;
                    SendData[46] = System.Convert.ToByte(nudAntPower16.Text);
                    SendData[47] = System.Convert.ToByte(nudAntWorkTimer16.Text);
                    // The region is checked only after all antenna bytes are filled. An unselected
                    // region (SelectedIndex -1) or an index above 3 still returns before sending.
                    if (cbRegion.SelectedIndex == 0)
                    {
                        // The region code written is the same number as the combo index. The four
                        // branches differ only in this byte, and all of them write start and end
                        // to 49 and 50.
                        SendData[48] = 0;
                        // Combo indexes are sent as they are, not as frequencies. For example,
                        // start 0 and end 5 put bytes 0 and 5 into positions 49 and 50. A negative
                        // index from an empty selection throws on conversion and lands in the
                        // catch.
                        SendData[49] = System.Convert.ToByte(pFrequencyStart);
                        SendData[50] = System.Convert.ToByte(pFrequencyEnd);
                    }
                    else if (cbRegion.SelectedIndex == 1)
                    {
                        // For example, with the second region entry selected, byte 48 becomes 1,
                        // and the two frequency indexes follow unchanged.
                        SendData[48] = 1;
                        SendData[49] = System.Convert.ToByte(pFrequencyStart);
                        SendData[50] = System.Convert.ToByte(pFrequencyEnd);
                    }
                    else if (cbRegion.SelectedIndex == 2)
                    {
                        SendData[48] = 2;
                        SendData[49] = System.Convert.ToByte(pFrequencyStart);
                        SendData[50] = System.Convert.ToByte(pFrequencyEnd);
                    }
                    else if (cbRegion.SelectedIndex == 3)
                    {
                        SendData[48] = 3;
                        SendData[49] = System.Convert.ToByte(pFrequencyStart);
                        SendData[50] = System.Convert.ToByte(pFrequencyEnd);
                    }
                    else
                    {
                        // This check runs after all antenna conversions. If an antenna box also
                        // holds bad text, the conversion exception's message appears instead of
                        // this prompt.
                        if(m_FontIdx==0)
                        MessageBox.Show("请选择射频规范!");
                        else if (m_FontIdx == 1)
                            MessageBox.Show("請選擇射頻規範!");
                        else
                            MessageBox.Show("Please select RF specification!");
                        // Leaving here means an unset region never produces a frame, even when
                        // every antenna value converted cleanly.
                        return;
                    }
                    // Byte 51 is 1 when the x10ms dwell unit is selected and 0 otherwise. The same
                    // dwell number therefore means a different time depending on this radio
                    // button.
                    if (raAntWorkTimerX10ms.Checked)
                    {
                        // A value of 1 marks the x10ms unit. Any other state of the radio button
                        // sends 0, so byte 51 is never anything but 0 or 1.
                        SendData[51] = 1;
                    }
                    else
                    {
                        SendData[51] = 0;
                    }
                    // The frame length follows from the array size, so the reader's parsing
                    // depends on the 64 bytes staying fixed.
                    MyReader.SetRfAntParameter(m_curDevicesActivityParameter.btReaderAddr, SendData);
                }
                catch (System.Exception ex)
                {
                    // Any conversion or send exception ends up here as a plain message box, and no
                    // partial frame is sent.
                    MessageBox.Show(ex.Message);
                }
            }
            else if (MyDeviceAntType > 16)
            {
                // The two conditions on MyDeviceAntType cover every int value, so exactly one of
                // the two branches runs on each click.
                try
                {
                    // Same layout extended to 64 antennas. Antenna n starts at 3*(n-1), so antenna
                    // 17 starts at 48 and antenna 64 at 189, and 64*3 = 192 bytes. Region, start,
                    // end and unit flag follow at 192-195, and bytes 196-199 stay zero.
                    SendData = new byte[200];

                    // The long frame reads the same two combo boxes. For example, start 2 and end
                    // 7 pass the range check and are later written to bytes 193 and 194.
                    pFrequencyStart = cmbFrequencyStart.SelectedIndex;
                    pFrequencyEnd = cmbFrequencyEnd.SelectedIndex;

                    // Same range rule as the short frame: an end index below the start index is
                    // refused before sending.
                    if ((pFrequencyEnd - pFrequencyStart) < 0)
                    {
                        // Same language selection as in the short frame. The range prompt text is
                        // the same in both frames.
                        if (m_FontIdx == 0)
                            MessageBox.Show("频谱范围不符合规范!");
                        else if (m_FontIdx == 1)
                            MessageBox.Show("頻譜範圍不符合規範!");
                        else
                            MessageBox.Show("Spectrum range does not meet specifications!");
                        // As in the short frame, the array built so far is discarded and nothing
                        // reaches the reader.
                        return;
                    }

                    // Antennas 1-16 use the same offsets as the short frame, so bytes 0-47 match
                    // between the two layouts.
                    if (cbRealWorkant01.Checked) SendData[0] = 1; else SendData[0] = 0;
                    // Keeping antennas 1-16 at the same offsets means the first 48 bytes of the
                    // two frames are built the same way from the same controls.
                    SendData[1] = System.Convert.ToByte(nudAntPower01.Text);
                    SendData[2] = System.Convert.ToByte(nudAntWorkTimer01.Text);
                    if (cbRealWorkant02.Checked) SendData[3] = 1; else SendData[3] = 0;
                    SendData[4] = System.Convert.ToByte(nudAntPower02.Text);
                    SendData[5] = System.Convert.ToByte(nudAntWorkTimer02.Text);
                    if (cbRealWorkant03.Checked) SendData[6] = 1; else SendData[6] = 0;
                    SendData[7] = System.Convert.ToByte(nudAntPower03.Text);
                    SendData[8] = System.Convert.ToByte(nudAntWorkTimer03.Text);
                    if (cbRealWorkant04.Checked) SendData[9] = 1; else SendData[9] = 0;
                    SendData[10] = System.Convert.ToByte(nudAntPower04.Text);
                    SendData[11] = System.Convert.ToByte(nudAntWorkTimer04.Text);
                    if (cbRealWorkant05.Checked) SendData[12] = 1; else SendData[12] = 0;
                    SendData[13] = System.Convert.ToByte(nudAntPower05.Text);
                    SendData[14] = System.Convert.ToByte(nudAntWorkTimer05.Text);
                    if (cbRealWorkant06.Checked) SendData[15] = 1; else SendData[15] = 0;
                    SendData[16] = System.Convert.ToByte(nudAntPower06.Text);
                    SendData[17] = System.Convert.ToByte(nudAntWorkTimer06.Text);
                    if (cbRealWorkant07.Checked) SendData[18] = 1; else SendData[18] = 0;
                    SendData[19] = System.Convert.ToByte(nudAntPower07.Text);
                    SendData[20] = System.Convert.ToByte(nudAntWorkTimer07.Text);
                    if (cbRealWorkant08.Checked) SendData[21] = 1; else SendData[21] = 0;
                    SendData[22] = System.Convert.ToByte(nudAntPower08.Text);
                    SendData[23] = System.Convert.ToByte(nudAntWorkTimer08.Text);
                    if (cbRealWorkant09.Checked) SendData[24] = 1; else SendData[24] = 0;
                    SendData[25] = System.Convert.ToByte(nudAntPower09.Text);
                    SendData[26] = System.Convert.ToByte(nudAntWorkTimer09.Text);
                    if (cbRealWorkant10.Checked) SendData[27] = 1; else SendData[27] = 0;
                    SendData[28] = System.Convert.ToByte(nudAntPower10.Text);
                    SendData[29] = System.Convert.ToByte(nudAntWorkTimer10.Text);
                    if (cbRealWorkant11.Checked) SendData[30] = 1; else SendData[30] = 0;
                    SendData[31] = System.Convert.ToByte(nudAntPower11.Text);
                    SendData[32] = System.Convert.ToByte(nudAntWorkTimer11.Text);
                    if (cbRealWorkant12.Checked) SendData[33] = 1; else SendData[33] = 0;
                    SendData[34] = System.Convert.ToByte(nudAntPower12.Text);
                    SendData[35] = System.Convert.ToByte(nudAntWorkTimer12.Text);
                    if (cbRealWorkant13.Checked) SendData[36] = 1; else SendData[36] = 0;
                    SendData[37] = System.Convert.ToByte(nudAntPower13.Text);
                    SendData[38] = System.Convert.ToByte(nudAntWorkTimer13.Text);
                    if (cbRealWorkant14.Checked) SendData[39] = 1; else SendData[39] = 0;
                    SendData[40] = System.Convert.ToByte(nudAntPower14.Text);
                    SendData[41] = System.Convert.ToByte(nudAntWorkTimer14.Text);
                    if (cbRealWorkant15.Checked) SendData[42] = 1; else SendData[42] = 0;
                    SendData[43] = System.Convert.ToByte(nudAntPower15.Text);
                    SendData[44] = System.Convert.ToByte(nudAntWorkTimer15.Text);
                    if (cbRealWorkant16.Checked) SendData[45] = 1; else SendData[45] = 0;
                    SendData[46] = System.Convert.ToByte(nudAntPower16.Text);
                    SendData[47] = System.Convert.ToByte(nudAntWorkTimer16.Text);
                    // Antenna 17 begins where the short frame's region byte sat. That is why the
                    // trailer moves to 192 here.
                    if (cbRealWorkant17.Checked) SendData[48] = 1; else SendData[48] = 0;
                    // Antenna 17 power: 3*(17-1) = 48, so flag 48, power 49 and dwell 50. These
                    // positions held region, start and end in the 64-byte frame.
                    SendData[49] = System.Convert.ToByte(nudAntPower17.Text);
                    SendData[50] = System.Convert.ToByte(nudAntWorkTimer17.Text);
                    if (cbRealWorkant18.Checked) SendData[51] = 1; else SendData[51] = 0;
                    SendData[52] = System.Convert.ToByte(nudAntPower18.Text);
                    SendData[53] = System.Convert.ToByte(nudAntWorkTimer18.Text);
                    if (cbRealWorkant19.Checked) SendData[54] = 1; else SendData[54] = 0;
                    SendData[55] = System.Convert.ToByte(nudAntPower19.Text);
                    SendData[56] = System.Convert.ToByte(nudAntWorkTimer19.Text);
                    if (cbRealWorkant20.Checked) SendData[57] = 1; else SendData[57] = 0;
                    SendData[58] = System.Convert.ToByte(nudAntPower20.Text);
                    SendData[59] = System.Convert.ToByte(nudAntWorkTimer20.Text);
                    if (cbRealWorkant21.Checked) SendData[60] = 1; else SendData[60] = 0;
                    SendData[61] = System.Convert.ToByte(nudAntPower21.Text);
                    SendData[62] = System.Convert.ToByte(nudAntWorkTimer21.Text);
                    if (cbRealWorkant22.Checked) SendData[63] = 1; else SendData[63] = 0;
                    // Antenna 22 is the first antenna whose data runs past byte 63: its flag sits
                    // at 63, which is the last byte of the short frame, and its power sits here at
                    // 64.
                    SendData[64] = System.Convert.ToByte(nudAntPower22.Text);
                    SendData[65] = System.Convert.ToByte(nudAntWorkTimer22.Text);
                    if (cbRealWorkant23.Checked) SendData[66] = 1; else SendData[66] = 0;
                    SendData[67] = System.Convert.ToByte(nudAntPower23.Text);
                    SendData[68] = System.Convert.ToByte(nudAntWorkTimer23.Text);
                    if (cbRealWorkant24.Checked) SendData[69] = 1; else SendData[69] = 0;
                    SendData[70] = System.Convert.ToByte(nudAntPower24.Text);
                    SendData[71] = System.Convert.ToByte(nudAntWorkTimer24.Text);
                    if (cbRealWorkant25.Checked) SendData[72] = 1; else SendData[72] = 0;
                    SendData[73] = System.Convert.ToByte(nudAntPower25.Text);
                    SendData[74] = System.Convert.ToByte(nudAntWorkTimer25.Text);
                    if (cbRealWorkant26.Checked) SendData[75] = 1; else SendData[75] = 0;
                    SendData[76] = System.Convert.ToByte(nudAntPower26.Text);
                    SendData[77] = System.Convert.ToByte(nudAntWorkTimer26.Text);
                    if (cbRealWorkant27.Checked) SendData[78] = 1; else SendData[78] = 0;
                    SendData[79] = System.Convert.ToByte(nudAntPower27.Text);
                    SendData[80] = System.Convert.ToByte(nudAntWorkTimer27.Text);
                    if (cbRealWorkant28.Checked) SendData[81] = 1; else SendData[81] = 0;
                    SendData[82] = System.Convert.ToByte(nudAntPower28.Text);
                    SendData[83] = System.Convert.ToByte(nudAntWorkTimer28.Text);
                    if (cbRealWorkant29.Checked) SendData[84] = 1; else SendData[84] = 0;
                    SendData[85] = System.Convert.ToByte(nudAntPower29.Text);
                    SendData[86] = System.Convert.ToByte(nudAntWorkTimer29.Text);
                    if (cbRealWorkant30.Checked) SendData[87] = 1; else SendData[87] = 0;
                    SendData[88] = System.Convert.ToByte(nudAntPower30.Text);
                    SendData[89] = System.Convert.ToByte(nudAntWorkTimer30.Text);
                    if (cbRealWorkant31.Checked) SendData[90] = 1; else SendData[90] = 0;
                    SendData[91] = System.Convert.ToByte(nudAntPower31.Text);
                    SendData[92] = System.Convert.ToByte(nudAntWorkTimer31.Text);
                    if (cbRealWorkant32.Checked) SendData[93] = 1; else SendData[93] = 0;
                    SendData[94] = System.Convert.ToByte(nudAntPower32.Text);
                    SendData[95] = System.Convert.ToByte(nudAntWorkTimer32.Text);
                    if (cbRealWorkant33.Checked) SendData[96] = 1; else SendData[96] = 0;
                    SendData[97] = System.Convert.ToByte(nudAntPower33.Text);
                    SendData[98] = System.Convert.ToByte(nudAntWorkTimer33.Text);
                    if (cbRealWorkant34.Checked) SendData[99] = 1; else SendData[99] = 0;
                    // Offset check for antenna 34: 3*33 = 99, so the flag is at 99, the power at
                    // 100 and the dwell at 101.
                    SendData[100] = System.Convert.ToByte(nudAntPower34.Text);
                    SendData[101] = System.Convert.ToByte(nudAntWorkTimer34.Text);
                    if (cbRealWorkant35.Checked) SendData[102] = 1; else SendData[102] = 0;
                    SendData[103] = System.Convert.ToByte(nudAntPower35.Text);
                    SendData[104] = System.Convert.ToByte(nudAntWorkTimer35.Text);
                    if (cbRealWorkant36.Checked) SendData[105] = 1; else SendData[105] = 0;
                    SendData[106] = System.Convert.ToByte(nudAntPower36.Text);
                    SendData[107] = System.Convert.ToByte(nudAntWorkTimer36.Text);
                    if (cbRealWorkant37.Checked) SendData[108] = 1; else SendData[108] = 0;
                    SendData[109] = System.Convert.ToByte(nudAntPower37.Text);
                    SendData[110] = System.Convert.ToByte(nudAntWorkTimer37.Text);
                    if (cbRealWorkant38.Checked) SendData[111] = 1; else SendData[111] = 0;
                    SendData[112] = System.Convert.ToByte(nudAntPower38.Text);
                    SendData[113] = System.Convert.ToByte(nudAntWorkTimer38.Text);
                    if (cbRealWorkant39.Checked) SendData[114] = 1; else SendData[114] = 0;
                    SendData[115] = System.Convert.ToByte(nudAntPower39.Text);
                    SendData[116] = System.Convert.ToByte(nudAntWorkTimer39.Text);
                    if (cbRealWorkant40.Checked) SendData[117] = 1; else SendData[117] = 0;
                    SendData[118] = System.Convert.ToByte(nudAntPower40.Text);
                    SendData[119] = System.Convert.ToByte(nudAntWorkTimer40.Text);
                    if (cbRealWorkant41.Checked) SendData[120] = 1; else SendData[120] = 0;
                    SendData[121] = System.Convert.ToByte(nudAntPower41.Text);
                    SendData[122] = System.Convert.ToByte(nudAntWorkTimer41.Text);
                    if (cbRealWorkant42.Checked) SendData[123] = 1; else SendData[123] = 0;
                    SendData[124] = System.Convert.ToByte(nudAntPower42.Text);
                    SendData[125] = System.Convert.ToByte(nudAntWorkTimer42.Text);
                    if (cbRealWorkant43.Checked) SendData[126] = 1; else SendData[126] = 0;
                    SendData[127] = System.Convert.ToByte(nudAntPower43.Text);
                    SendData[128] = System.Convert.ToByte(nudAntWorkTimer43.Text);
                    if (cbRealWorkant44.Checked) SendData[129] = 1; else SendData[129] = 0;
                    SendData[130] = System.Convert.ToByte(nudAntPower44.Text);
                    SendData[131] = System.Convert.ToByte(nudAntWorkTimer44.Text);
                    if (cbRealWorkant45.Checked) SendData[132] = 1; else SendData[132] = 0;
                    SendData[133] = System.Convert.ToByte(nudAntPower45.Text);
                    SendData[134] = System.Convert.ToByte(nudAntWorkTimer45.Text);
                    if (cbRealWorkant46.Checked) SendData[135] = 1; else SendData[135] = 0;
                    SendData[136] = System.Convert.ToByte(nudAntPower46.Text);
                    SendData[137] = System.Convert.ToByte(nudAntWorkTimer46.Text);
                    if (cbRealWorkant47.Checked) SendData[138] = 1; else SendData[138] = 0;
                    SendData[139] = System.Convert.ToByte(nudAntPower47.Text);
                    SendData[140] = System.Convert.ToByte(nudAntWorkTimer47.Text);
                    if (cbRealWorkant48.Checked) SendData[141] = 1; else SendData[141] = 0;
                    SendData[142] = System.Convert.ToByte(nudAntPower48.Text);
                    SendData[143] = System.Convert.ToByte(nudAntWorkTimer48.Text);
                    if (cbRealWorkant49.Checked) SendData[144] = 1; else SendData[144] = 0;
                    SendData[145] = System.Convert.ToByte(nudAntPower49.Text);
                    SendData[146] = System.Convert.ToByte(nudAntWorkTimer49.Text);
                    if (cbRealWorkant50.Checked) SendData[147] = 1; else SendData[147] = 0;
                    SendData[148] = System.Convert.ToByte(nudAntPower50.Text);
                    SendData[149] = System.Convert.ToByte(nudAntWorkTimer50.Text);
                    if (cbRealWorkant51.Checked) SendData[150] = 1; else SendData[150] = 0;
                    SendData[151] = System.Convert.ToByte(nudAntPower51.Text);
                    SendData[152] = System.Convert.ToByte(nudAntWorkTimer51.Text);
                    if (cbRealWorkant52.Checked) SendData[153] = 1; else SendData[153] = 0;
                    SendData[154] = System.Convert.ToByte(nudAntPower52.Text);
                    SendData[155] = System.Convert.ToByte(nudAntWorkTimer52.Text);
                    if (cbRealWorkant53.Checked) SendData[156] = 1; else SendData[156] = 0;
                    SendData[157] = System.Convert.ToByte(nudAntPower53.Text);
                    SendData[158] = System.Convert.ToByte(nudAntWorkTimer53.Text);
                    if (cbRealWorkant54.Checked) SendData[159] = 1; else SendData[159] = 0;
                    SendData[160] = System.Convert.ToByte(nudAntPower54.Text);
                    SendData[161] = System.Convert.ToByte(nudAntWorkTimer54.Text);
                    if (cbRealWorkant55.Checked) SendData[162] = 1; else SendData[162] = 0;
                    SendData[163] = System.Convert.ToByte(nudAntPower55.Text);
                    SendData[164] = System.Convert.ToByte(nudAntWorkTimer55.Text);
                    if (cbRealWorkant56.Checked) SendData[165] = 1; else SendData[165] = 0;
                    SendData[166] = System.Convert.ToByte(nudAntPower56.Text);
                    SendData[167] = System.Convert.ToByte(nudAntWorkTimer56.Text);
                    if (cbRealWorkant57.Checked) SendData[168] = 1; else SendData[168] = 0;
                    SendData[169] = System.Convert.ToByte(nudAntPower57.Text);
                    SendData[170] = System.Convert.ToByte(nudAntWorkTimer57.Text);
                    if (cbRealWorkant58.Checked) SendData[171] = 1; else SendData[171] = 0;
                    SendData[172] = System.Convert.ToByte(nudAntPower58.Text);
                    SendData[173] = System.Convert.ToByte(nudAntWorkTimer58.Text);
                    if (cbRealWorkant59.Checked) SendData[174] = 1; else SendData[174] = 0;
                    SendData[175] = System.Convert.ToByte(nudAntPower59.Text);
                    SendData[176] = System.Convert.ToByte(nudAntWorkTimer59.Text);
                    if (cbRealWorkant60.Checked) SendData[177] = 1; else SendData[177] = 0;
                    SendData[178] = System.Convert.ToByte(nudAntPower60.Text);
                    SendData[179] = System.Convert.ToByte(nudAntWorkTimer60.Text);
                    if (cbRealWorkant61.Checked) SendData[180] = 1; else SendData[180] = 0;
                    SendData[181] = System.Convert.ToByte(nudAntPower61.Text);
                    SendData[182] = System.Convert.ToByte(nudAntWorkTimer61.Text);
                    if (cbRealWorkant62.Checked) SendData[183] = 1; else SendData[183] = 0;
                    SendData[184] = System.Convert.ToByte(nudAntPower62.Text);
                    SendData[185] = System.Convert.ToByte(nudAntWorkTimer62.Text);
                    if (cbRealWorkant63.Checked) SendData[186] = 1; else SendData[186] = 0;
                    SendData[187] = System.Convert.ToByte(nudAntPower63.Text);
                    SendData[188] = System.Convert.ToByte(nudAntWorkTimer63.Text);
                    if (cbRealWorkant64.Checked) SendData[189] = 1; else SendData[189] = 0;
                    // Antenna 64 fills bytes 189-191. 64 triples end at byte 191, so the region
                    // block below starts at 192 with no gap.
                    SendData[190] = System.Convert.ToByte(nudAntPower64.Text);
                    SendData[191] = System.Convert.ToByte(nudAntWorkTimer64.Text);
                    // Region codes 0-3 equal the combo index. Any other selection shows a prompt
                    // and sends nothing.
                    if (cbRegion.SelectedIndex == 0)
                    {
                        // Same region mapping as the short frame, moved from byte 48 to byte 192.
                        // Combo index 0 writes code 0.
                        SendData[192] = 0;
                        // The start and end combo indexes are converted to bytes here. A -1 from
                        // an empty start box throws and goes to the catch, the same as in the
                        // short frame.
                        SendData[193] = System.Convert.ToByte(pFrequencyStart);
                        SendData[194] = System.Convert.ToByte(pFrequencyEnd);
                    }
                    else if (cbRegion.SelectedIndex == 1)
                    {
                        SendData[192] = 1;
                        SendData[193] = System.Convert.ToByte(pFrequencyStart);
                        SendData[194] = System.Convert.ToByte(pFrequencyEnd);
                    }
                    else if (cbRegion.SelectedIndex == 2)
                    {
                        SendData[192] = 2;
                        SendData[193] = System.Convert.ToByte(pFrequencyStart);
                        SendData[194] = System.Convert.ToByte(pFrequencyEnd);
                    }
                    else if (cbRegion.SelectedIndex == 3)
                    {
                        SendData[192] = 3;
                        SendData[193] = System.Convert.ToByte(pFrequencyStart);
                        SendData[194] = System.Convert.ToByte(pFrequencyEnd);
                    }
                    else
                    {
                        // Reached when the region combo has no selection or an index above 3. At
                        // this point all 64 antenna triples have already converted without error.
                        if (m_FontIdx == 0)
                            MessageBox.Show("请选择射频规范!");
                        else if (m_FontIdx == 1)
                            MessageBox.Show("請選擇射頻規範!");
                        else
                            MessageBox.Show("Please select RF specification!");
                        // Returning leaves the reader untouched. The 200-byte array goes out of
                        // scope unsent.
                        return;
                    }
                    // Byte 195 is the dwell-unit flag in the long frame, with the same meaning as
                    // byte 51 in the short one.
                    if (raAntWorkTimerX10ms.Checked)
                    {
                        // The long frame's unit flag uses the same radio button as the short
                        // frame, so switching frame size never changes how dwell numbers are read.
                        SendData[195] = 1;
                    }
                    else
                    {
                        SendData[195] = 0;
                    }
                    // The reader address comes from the currently active device parameters, so the
                    // frame goes to whichever reader is selected at click time.
                    MyReader.SetRfAntParameter(m_curDevicesActivityParameter.btReaderAddr, SendData);
                }
                catch (System.Exception ex)
                {
                    // A conversion failure on any of the 64 antennas stops the whole frame, and
                    // the reader keeps its previous settings.
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Handles the reader's reply to the antenna-parameter command. A one-byte payload of 0
        /// means success, and any other single byte is an error code. A payload of any other length
        /// is logged as unknown.
        /// </summary>
        void ProcessSetUserAntConfig(MessageTran msgTran)
        {
            // Starts empty and is assigned on every path that reaches the failure log. The success
            // path returns before it is used.
            String strErrorCode = string.Empty;
            // Only a single-byte reply is treated as a status. An empty or longer payload falls
            // through to the generic failure text.
            if (msgTran.AryData.Length == 1)
            {
                // Success is logged at level 0 and returns early, so the failure log below is
                // written only for non-zero codes or odd lengths.
                if (msgTran.AryData[0] == CMD.RET_SUCCESS)
                {
                    // Only the exact success code counts as success. Any other single byte goes on
                    // to the error-text lookup below.
                    if (m_FontIdx == 0)
                        WriteLog(lrtxtLog, "设置设备RF天线参数->" + "成功", 0);
                    else if (m_FontIdx == 1)
                        WriteLog(lrtxtLog, "設置設備RF天線參數->" + "成功", 0);
                    else
                        WriteLog(lrtxtLog, "Set device RfAntenna parameters->" + "success", 0);
                    // The early return keeps a success from also writing the failure line at level
                    // 1.
                    return;
                }

                // The error code text is chosen by the same language index as the messages: 0
                // simplified Chinese, 1 traditional Chinese, anything else English.
                if (m_FontIdx == 0)
                    strErrorCode = CMDMethod.FormatErrorCodeCN(msgTran.AryData[0]);
                else if (m_FontIdx == 1)
                    strErrorCode = CMDMethod.FormatErrorCodeBig5(msgTran.AryData[0]);
                else
                    strErrorCode = CMDMethod.FormatErrorCodeEN(msgTran.AryData[0]);
            }
            else
            {
                // This text stays in English whatever language index is active.
                strErrorCode = "Unknown Error";
            }

            // Failures are logged at level 1, against level 0 for success, and include the decoded
            // reason.
            if (m_FontIdx == 0)
                WriteLog(lrtxtLog, "设置设备RF天线参数->" + "失败,失败原因: " + strErrorCode, 1);
            else if (m_FontIdx == 1)
                WriteLog(lrtxtLog, "設置設備RF天線參數->" + "失敗,失敗原因: " + strErrorCode, 1);
            else
                WriteLog(lrtxtLog, "Set device RfAntenna parameters-> " + "failed, failure reason: " + strErrorCode, 1);
        }

        //工作天线1
        private void nudAntPower01_DoubleClick(object sender, EventArgs e)
        {
            // The source box's Value is what the copies below read. The copies use Value, not the
            // Text that the send handler parses.
            nudAntPower01.Value = nudAntPower01.Value;
            // Double-clicking antenna 1's power copies its value to power boxes 1-16. Each box
            // keeps its own value range, so a value outside a target box's range causes the
            // assignment to throw.
            nudAntPower02.Value = nudAntPower01.Value;
            // If one assignment throws because the value lies outside that box's range, the boxes
            // before it have already changed and the boxes after it keep their old values.
            nudAntPower03.Value = nudAntPower01.Value;
            nudAntPower04.Value = nudAntPower01.Value;
            nudAntPower05.Value = nudAntPower01.Value;
            nudAntPower06.Value = nudAntPower01.Value;
            nudAntPower07.Value = nudAntPower01.Value;
            nudAntPower08.Value = nudAntPower01.Value;
            nudAntPower09.Value = nudAntPower01.Value;
            nudAntPower10.Value = nudAntPower01.Value;
            nudAntPower11.Value = nudAntPower01.Value;
            nudAntPower12.Value = nudAntPower01.Value;
            nudAntPower13.Value = nudAntPower01.Value;
            nudAntPower14.Value = nudAntPower01.Value;
            nudAntPower15.Value = nudAntPower01.Value;
            // The fill stops at antenna 16. Antennas 17 and above keep their values unless their
            // own group's handler is double-clicked.
            nudAntPower16.Value = nudAntPower01.Value;
        }
        /// <summary>
        /// Double-clicking antenna 1's dwell box copies its number to dwell boxes 1-16. The unit is
        /// unaffected because the unit lives in the radio button, not in these boxes.
        /// </summary>
        private void nudAntWorkTimer01_DoubleClick(object sender, EventArgs e)
        {
            // The read here uses the source box's Value, so the copies below receive the same
            // number the source box holds.
            nudAntWorkTimer01.Value = nudAntWorkTimer01.Value;
            // Same fill for dwell times of antennas 1-16, taken from antenna 1's box.
            nudAntWorkTimer02.Value = nudAntWorkTimer01.Value;
            // Range rule as for power: a dwell value outside a target box's limits throws at that
            // box, and the later boxes keep their old values.
            nudAntWorkTimer03.Value = nudAntWorkTimer01.Value;
            nudAntWorkTimer04.Value = nudAntWorkTimer01.Value;
            nudAntWorkTimer05.Value = nudAntWorkTimer01.Value;
            nudAntWorkTimer06.Value = nudAntWorkTimer01.Value;
            nudAntWorkTimer07.Value = nudAntWorkTimer01.Value;
            nudAntWorkTimer08.Value = nudAntWorkTimer01.Value;
            nudAntWorkTimer09.Value = nudAntWorkTimer01.Value;
            nudAntWorkTimer10.Value = nudAntWorkTimer01.Value;
            nudAntWorkTimer11.Value = nudAntWorkTimer01.Value;
            nudAntWorkTimer12.Value = nudAntWorkTimer01.Value;
            nudAntWorkTimer13.Value = nudAntWorkTimer01.Value;
            nudAntWorkTimer14.Value = nudAntWorkTimer01.Value;
            nudAntWorkTimer15.Value = nudAntWorkTimer01.Value;
            // The last box filled is antenna 16. The second group is filled only by the handler on
            // antenna 17's dwell box.
            nudAntWorkTimer16.Value = nudAntWorkTimer01.Value;
        }

        //工作天线二
        private void nudAntPower17_DoubleClick(object sender, EventArgs e)
        {
            // Each group handler reads its source from the first antenna of its own group. Antenna
            // 17's power here is independent of antenna 1's.
            nudAntPower17.Value = nudAntPower17.Value;
            // Double-click fill for the second group of sixteen: power from antenna 17 to antennas
            // 17-32.
            nudAntPower18.Value = nudAntPower17.Value;
            nudAntPower19.Value = nudAntPower17.Value;
            nudAntPower20.Value = nudAntPower17.Value;
            nudAntPower21.Value = nudAntPower17.Value;
            nudAntPower22.Value = nudAntPower17.Value;
            nudAntPower23.Value = nudAntPower17.Value;
            nudAntPower24.Value = nudAntPower17.Value;
            nudAntPower25.Value = nudAntPower17.Value;
            nudAntPower26.Value = nudAntPower17.Value;
            nudAntPower27.Value = nudAntPower17.Value;
            nudAntPower28.Value = nudAntPower17.Value;
            nudAntPower29.Value = nudAntPower17.Value;
            nudAntPower30.Value = nudAntPower17.Value;
            nudAntPower31.Value = nudAntPower17.Value;
            // Stops at 32, so double-clicking antenna 17 never changes antennas 1-16 or 33 onward.
            nudAntPower32.Value = nudAntPower17.Value;
        }
        /// <summary>
        /// Dwell fill for the second group. It copies antenna 17's dwell number to antennas 18-32
        /// through the same Value assignments.
        /// </summary>
        private void nudAntWorkTimer17_DoubleClick(object sender, EventArgs e)
        {
            // The source is antenna 17's own box. The first group's dwell setting plays no part
            // here.
            nudAntWorkTimer17.Value = nudAntWorkTimer17.Value;
            // Dwell time from antenna 17 copied to antennas 17-32.
            nudAntWorkTimer18.Value = nudAntWorkTimer17.Value;
            nudAntWorkTimer19.Value = nudAntWorkTimer17.Value;
            nudAntWorkTimer20.Value = nudAntWorkTimer17.Value;
            nudAntWorkTimer21.Value = nudAntWorkTimer17.Value;
            nudAntWorkTimer22.Value = nudAntWorkTimer17.Value;
            nudAntWorkTimer23.Value = nudAntWorkTimer17.Value;
            nudAntWorkTimer24.Value = nudAntWorkTimer17.Value;
            nudAntWorkTimer25.Value = nudAntWorkTimer17.Value;
            nudAntWorkTimer26.Value = nudAntWorkTimer17.Value;
            nudAntWorkTimer27.Value = nudAntWorkTimer17.Value;
            nudAntWorkTimer28.Value = nudAntWorkTimer17.Value;
            nudAntWorkTimer29.Value = nudAntWorkTimer17.Value;
            nudAntWorkTimer30.Value = nudAntWorkTimer17.Value;
            nudAntWorkTimer31.Value = nudAntWorkTimer17.Value;
            // Antenna 32 ends the second group. Values copied here are sent only when the 200-byte
            // frame is built, because the 64-byte frame reads antennas 1-16 only.
            nudAntWorkTimer32.Value = nudAntWorkTimer17.Value;
        }

        //工作天线三
        private void nudAntPower33_DoubleClick(object sender, EventArgs e)
        {
            // Third group, read from antenna 33. Like the second group, these boxes matter only
            // when MyDeviceAntType is above 16.
            nudAntPower33.Value = nudAntPower33.Value;
            // Third group: power from antenna 33 copied to antennas 33-48.
            nudAntPower34.Value = nudAntPower33.Value;
            // Each assignment is checked against the target box's own limits, so a box set up with
            // a narrower range can stop the fill partway.
            nudAntPower35.Value = nudAntPower33.Value;
            nudAntPower36.Value = nudAntPower33.Value;
            nudAntPower37.Value = nudAntPower33.Value;
            nudAntPower38.Value = nudAntPower33.Value;
            nudAntPower39.Value = nudAntPower33.Value;
            nudAntPower40.Value = nudAntPower33.Value;
            nudAntPower41.Value = nudAntPower33.Value;
            nudAntPower42.Value = nudAntPower33.Value;
            nudAntPower43.Value = nudAntPower33.Value;
            nudAntPower44.Value = nudAntPower33.Value;
            nudAntPower45.Value = nudAntPower33.Value;
            nudAntPower46.Value = nudAntPower33.Value;
            nudAntPower47.Value = nudAntPower33.Value;
            // The power fill stops at 48. Antennas 49-64 are not touched by this handler.
            nudAntPower48.Value = nudAntPower33.Value;
        }
    }
}
