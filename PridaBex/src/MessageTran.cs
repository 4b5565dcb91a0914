/*
 * Builds and parses frames for a reader protocol. The sending constructors lay out a 6-byte header
 * (packet type 0x1B, command, sequence or group, reader address, 16-bit length low then high),
 * then the data bytes and a trailing check byte. The receiving constructors copy a buffer, verify
 * that check byte and split it back into fields. CheckSum is shared by both directions, so sender
 * and receiver check the same bytes. Received frames report through CheckReciveDataFlag, which
 * stays at the failure value unless the length and check both pass; only then are the header
 * fields and data filled in.
 */
using System;
using System.Collections.Generic;

namespace PridaBex
{
    public class MessageTran
    {
        /// <summary>
        /// 成功
        /// </summary>
        private const byte RET_SUCCESS = 0x00;
        /// <summary>
        /// 失败
        /// </summary>
        private const byte RET_FAILURE = 0x80;

        /// <summary>
        /// 发送给解释的字符串
        /// </summary>
        private byte[] btAryTranData = null;
        private byte btPacketType;
        private byte btCmd;
        private byte btSequence;
        /// <summary>
        /// On parsed frames this holds byte 3, which the receiving constructors also copy into
        /// btReaderAddr.
        /// </summary>
        private byte btOpcode;
        private byte btLen_Low;
        private byte btLen_High;
        private byte btCheck;
        private byte btReaderAddr;

        /// <summary>
        /// 读写器分组号
        /// </summary>
        private byte btReaderGroupNo;

        /// <summary>
        /// 收到的数据是否合法
        /// </summary>
        private byte btCheckReciveDataFlag;
        /// <summary>
        /// Data area between the header and the check byte; it stays null when a received frame is
        /// shorter than 8 bytes or fails the check.
        /// </summary>
        private byte[] btAryData = null;
        /// <summary>
        /// Set only by the TCP receiving constructor, and only after the check passes.
        /// </summary>
        private string sSocketIp_Port;
        #region 属性
        public byte[] AryTranData
        {
            get
            {
                return btAryTranData;
            }
        }
        /// <summary>
        /// 帧数据域
        /// </summary>
        public byte[] AryData
        {
            get { return btAryData; }
        }
        /// <summary>
        /// 读写器ID
        /// </summary>
        public byte ReadId
        {
            get
            {
                return btReaderAddr;
            }
        }
        /// <summary>
        /// 读写器分组编号
        /// </summary>
        public byte ReaderGroupNo
        {
            get
            {
                return btReaderGroupNo;
            }
        }
        public byte Cmd { get { return btCmd; } }
        public byte PacketType
        {
            get { return btPacketType; }
        }
        public byte Sequence
        {
            get
            {
                return btSequence;
            }
        }
        public byte Opcode
        {
            get
            {
                return btOpcode;
            }
        }
        public byte Len_Low
        {
            get
            {
                return btLen_Low;
            }
        }
        public byte Len_High
        {
            get
            {
                return btLen_High;
            }
        }
        /// <summary>
        /// 0x00 when a received frame passed the length and check tests, 0x80 otherwise; frames
        /// built for sending leave it at the byte default 0x00.
        /// </summary>
        public byte CheckReciveDataFlag
        {
            get { return btCheckReciveDataFlag; }
        }
        public string SocketIp_Port
        {
            get { return sSocketIp_Port; }
        }
        #endregion
        /// <summary>
        /// Leaves every field at its default, so AryTranData and AryData are null.
        /// </summary>
        public MessageTran()
        { }

        /// <summary>
        /// 用于RS485中，发送给解释器的。带组序号的
        /// </summary>
        /// <param name="btReadId">读写器地址</param>
        /// <param name="btCmd">命令</param>
        /// <param name="uSequence">读写器分组编号</param>
        /// <param name="btAryData">命令中的数据</param>
        public MessageTran(byte btReadId, byte btCmd, byte uSequence, byte[] btAryData)
        {
            // The data length is carried in bytes 4 and 5; Convert.ToByte throws OverflowException
            // when the length is 65536 or more.
            int nLen = btAryData.Length;
            this.btPacketType = 0x1B;
            this.btLen_Low = (byte)nLen;
            this.btLen_High = Convert.ToByte(nLen >> 8);
            this.btCmd = btCmd;
            this.btAryData = new byte[nLen];
            btAryData.CopyTo(this.btAryData, 0);
            // The frame is 6 header bytes, then the data, then 1 check byte; for example, data
            // {0x01,0x02} gives a 9-byte frame.
            btAryTranData = new byte[nLen + 7];
            this.btAryTranData[0] = this.btPacketType;
            this.btAryTranData[1] = this.btCmd;
            // The group number goes into byte 2 and the address into byte 3; neither is kept in
            // btSequence or btReaderAddr, so Sequence and ReadId return 0 for this object.
            this.btAryTranData[2] = uSequence;
            this.btAryTranData[3] = btReadId;
            this.btAryTranData[4] = this.btLen_Low;
            this.btAryTranData[5] = this.btLen_High;
            this.btAryData.CopyTo(btAryTranData, 6);
            // CheckSum XORs from index 6 up to nLen+5, which covers only the data bytes; for
            // {0x01,0x02} it gives 0x03, stored at index 8.
            this.btCheck = CheckSum(btAryTranData, 0, nLen + 6);
            this.btAryTranData[nLen + 6] = this.btCheck;

        }

        /// <summary>
        /// 用于Tcp中
        /// </summary>
        /// <param name="btReaderAddr"></param>
        /// <param name="btCmd"></param>
        /// <param name="btAryData"></param>
        public MessageTran(byte btReaderAddr, byte btCmd, byte[] btAryData)
        {
            int nLen = btAryData.Length;
            this.btPacketType = 0x1B;
            this.btLen_Low = (byte)nLen;
            this.btLen_High = Convert.ToByte(nLen >> 8);
            this.btReaderAddr = btReaderAddr;
            this.btCmd = btCmd;
            this.btAryData = new byte[nLen];
            btAryData.CopyTo(this.btAryData, 0);
            btAryTranData = new byte[nLen + 7];
            this.btAryTranData[0] = this.btPacketType;
            this.btAryTranData[1] = this.btCmd;
            // In this form the sequence byte is always 0.
            this.btAryTranData[2] = 0x00;
            this.btAryTranData[3] = this.btReaderAddr;
            this.btAryTranData[4] = this.btLen_Low;
            this.btAryTranData[5] = this.btLen_High;
            this.btAryData.CopyTo(btAryTranData, 6);
            this.btCheck = CheckSum(btAryTranData, 0, nLen + 6);
            this.btAryTranData[nLen + 6] = this.btCheck;

        }

        /// <summary>
        /// 用于发送确认指令给读写器
        /// </summary>
        /// <param name="btReadId"></param>
        /// <param name="btCmd"></param>
        public MessageTran(byte btReadId, byte btCmd)
        {
            this.btCmd = btCmd;
            this.btPacketType = 0x1B;
            // This is a bare 7-byte frame with no data. Both length bytes and the check are 0,
            // which matches CheckSum over an empty data area, since an XOR over nothing is 0.
            btAryTranData = new byte[7];
            this.btAryTranData[0] = this.btPacketType;
            this.btAryTranData[1] = this.btCmd;
            this.btAryTranData[2] = 0x00;
            this.btAryTranData[3] = btReadId;
            this.btAryTranData[4] = 0x00;
            this.btAryTranData[5] = 0x00;
            this.btAryTranData[6] = 0x00;
        }



        /// <summary>
        /// 用于串口收到的数据处理
        /// </summary>
        /// <param name="btAryTranData">收到的数据</param>
        public MessageTran(byte[] btAryTranData)
        {
            // The buffer is copied into a new array, so later changes by the caller do not alter
            // the stored frame.
            int nLen = btAryTranData.Length;
            this.btAryTranData = new byte[nLen];
            btAryTranData.CopyTo(this.btAryTranData, 0);
            btCheckReciveDataFlag = RET_FAILURE;//预设错误

            // Anything shorter than the header plus the check byte stays marked as failed, with
            // all other fields at their defaults.
            if (nLen < 7)
            {
                return;
            }

            // Compares the XOR of bytes 6 through the one before last with the last byte; changes
            // in bytes 0 to 5 do not alter this result.
            byte btCheck = CheckSum(this.btAryTranData, 0, this.btAryTranData.Length - 1);// 校验码

            bool bRet = btCheck == btAryTranData[nLen - 1];
            if (!bRet)
            {
                btCheckReciveDataFlag = RET_FAILURE;//预设错误

                return;
            }
            else
            {
                this.btPacketType = btAryTranData[0];
                this.btCmd = btAryTranData[1];
                this.btSequence = btAryTranData[2];
                this.btOpcode = btAryTranData[3];
                this.btLen_Low = btAryTranData[4];
                this.btLen_High = btAryTranData[5];
                this.btCheck = btAryTranData[nLen - 1];
                this.btCheckReciveDataFlag = RET_SUCCESS;

                // Byte 3 doubles as the reader address and byte 2 as the group number.
                this.btReaderAddr = this.btOpcode;
                this.btReaderGroupNo = this.btSequence;
                // The data length comes from the buffer size, not from bytes 4 and 5; a 7-byte
                // frame has no data and leaves AryData null.
                bRet = nLen > 7;
                if (bRet)
                {
                    btAryData = new byte[nLen - 7];
                    Array.Copy(btAryTranData, 6, btAryData, 0, nLen - 7);
                }
            }
        }


        /// <summary>
        /// 用于TCP收到的数据处理
        /// </summary>
        /// <param name="btAryTranData">收到的数据</param>
        /// <param name="SocketIpPort">收到数据的IP和端口号</param>
        public MessageTran(byte[] btAryTranData, string SocketIpPort)
        {
            // Parses the same way as the serial constructor, and also keeps the sender's address
            // string.
            int nLen = btAryTranData.Length;
            this.btAryTranData = new byte[nLen];
            btAryTranData.CopyTo(this.btAryTranData, 0);
            btCheckReciveDataFlag = RET_FAILURE;//预设错误

            if (nLen < 7)
            {
                return;
            }

            byte btCheck = CheckSum(this.btAryTranData, 0, this.btAryTranData.Length - 1);// 校验码

            bool bRet = btCheck == btAryTranData[nLen - 1];
            if (!bRet)
            {
                btCheckReciveDataFlag = RET_FAILURE;//预设错误

                return;
            }
            else
            {
                this.btPacketType = btAryTranData[0];
                this.btCmd = btAryTranData[1];
                this.btSequence = btAryTranData[2];
                this.btOpcode = btAryTranData[3];
                this.btLen_Low = btAryTranData[4];
                this.btLen_High = btAryTranData[5];
                this.btCheck = btAryTranData[nLen - 1];
                this.btCheckReciveDataFlag = RET_SUCCESS;

                this.btReaderAddr = this.btOpcode;
                this.btReaderGroupNo = this.btSequence;
                bRet = nLen > 7;
                if (bRet)
                {
                    btAryData = new byte[nLen - 7];
                    Array.Copy(btAryTranData, 6, btAryData, 0, nLen - 7);
                }

                this.sSocketIp_Port = SocketIpPort;
            }
        }

        /// <summary>
        /// 检查校验和
        /// </summary>
        /// <param name="btAryBuffer"></param>
        /// <param name="nStartPos"></param>
        /// <param name="nLen"></param>
        /// <returns></returns>
        public byte CheckSum(byte[] btAryBuffer, int nStartPos, int nLen)
        {
            // The loop starts at index 6 whatever nStartPos is, so it covers indices 6 through
            // nStartPos+nLen-1; with nStartPos 0 and nLen 8 it XORs bytes 6 and 7.
            byte btSum = 0;
            for (int i = 6; i < nStartPos + nLen; i++)
            {
                btSum ^= btAryBuffer[i];
            }
            return btSum;
        }
    }
}
