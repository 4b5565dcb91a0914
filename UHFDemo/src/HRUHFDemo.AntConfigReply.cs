/*
 * Handles the reader's reply to the get-antenna-parameters request and chooses the layout only
 * from the length of msgTran.AryData. A payload of exactly 64 bytes fills the 16-port parameter
 * set. A longer payload fills the separate 64-port set and records the device type as 64. Anything
 * shorter is treated as a failure reply. Both success paths copy bytes into fields one by one,
 * then call RefreshReadSetting with the command byte and log a success line, while the failure
 * path builds an error text and logs it. Every log line comes in one of three languages picked by
 * m_FontIdx.
 */
using System.Windows.Forms;
using System.Net.Sockets;
using System.IO.Ports;
using PridaBex;

namespace UHFDemo
{
    public partial class HRUHFDemo : Form
    {
                    /// <summary>
                    /// 获取
                    /// </summary>
                    /// <param name="msgTran"></param>
                    private void ProcessGetUserAntConfig(MessageTran msgTran)
                    {
                        // Stays empty on both success paths. It is only filled when the payload
                        // length is neither 64 nor above 64.
                        string errorCode = string.Empty;

                        // A payload of exactly 64 bytes is taken as the 16-port layout. Each port
                        // takes three bytes in the order enabled, power and work timer. Port n
                        // (counting from 1) starts at byte 3*(n-1). For example, port 5 uses bytes
                        // 12, 13 and 14, and port 16 uses bytes 45, 46 and 47. Bytes 48 to 51 hold
                        // the shared settings. Bytes 52 to 63 are never read.
                        if (msgTran.AryData.Length == 64)
                        {
                            // Every byte is copied into the stored parameter set as it arrives. No
                            // value is checked against a range here, so whatever the reader sends
                            // is kept.
                            m_curRfAntParameter.A00_u8Ant01Enabled = msgTran.AryData[0];
                            // The number after the leading A in each field name equals the byte
                            // index it is read from, so A01 takes byte 1. Power for port n sits at
                            // 3*(n-1)+1. For port 16 that is 3*15+1 = 46, which matches the A46
                            // assignment below.
                            m_curRfAntParameter.A01_u8Ant01Power = msgTran.AryData[1];
                            m_curRfAntParameter.A02_u8Ant01WorkTimer = msgTran.AryData[2];
                            m_curRfAntParameter.A03_u8Ant02Enabled = msgTran.AryData[3];
                            m_curRfAntParameter.A04_u8Ant02Power = msgTran.AryData[4];
                            m_curRfAntParameter.A05_u8Ant02WorkTimer = msgTran.AryData[5];
                            m_curRfAntParameter.A06_u8Ant03Enabled = msgTran.AryData[6];
                            m_curRfAntParameter.A07_u8Ant03Power = msgTran.AryData[7];
                            m_curRfAntParameter.A08_u8Ant03WorkTimer = msgTran.AryData[8];
                            // Port 4 starts at 3*(4-1) = 9, so bytes 9, 10 and 11 hold its enabled
                            // flag, power and timer.
                            m_curRfAntParameter.A09_u8Ant04Enabled = msgTran.AryData[9];
                            m_curRfAntParameter.A10_u8Ant04Power = msgTran.AryData[10];
                            m_curRfAntParameter.A11_u8Ant04WorkTimer = msgTran.AryData[11];
                            m_curRfAntParameter.A12_u8Ant05Enabled = msgTran.AryData[12];
                            m_curRfAntParameter.A13_u8Ant05Power = msgTran.AryData[13];
                            m_curRfAntParameter.A14_u8Ant05WorkTimer = msgTran.AryData[14];
                            // Port 6 starts at 3*5 = 15. Its work timer is the third byte of the
                            // triple, at 15+2 = 17.
                            m_curRfAntParameter.A15_u8Ant06Enabled = msgTran.AryData[15];
                            m_curRfAntParameter.A16_u8Ant06Power = msgTran.AryData[16];
                            m_curRfAntParameter.A17_u8Ant06WorkTimer = msgTran.AryData[17];
                            m_curRfAntParameter.A18_u8Ant07Enabled = msgTran.AryData[18];
                            m_curRfAntParameter.A19_u8Ant07Power = msgTran.AryData[19];
                            m_curRfAntParameter.A20_u8Ant07WorkTimer = msgTran.AryData[20];
                            m_curRfAntParameter.A21_u8Ant08Enabled = msgTran.AryData[21];
                            m_curRfAntParameter.A22_u8Ant08Power = msgTran.AryData[22];
                            m_curRfAntParameter.A23_u8Ant08WorkTimer = msgTran.AryData[23];
                            // Port 9 starts at 3*8 = 24, which is exactly halfway through the 48
                            // port bytes of this layout.
                            m_curRfAntParameter.A24_u8Ant09Enabled = msgTran.AryData[24];
                            m_curRfAntParameter.A25_u8Ant09Power = msgTran.AryData[25];
                            m_curRfAntParameter.A26_u8Ant09WorkTimer = msgTran.AryData[26];
                            m_curRfAntParameter.A27_u8Ant10Enabled = msgTran.AryData[27];
                            m_curRfAntParameter.A28_u8Ant10Power = msgTran.AryData[28];
                            m_curRfAntParameter.A29_u8Ant10WorkTimer = msgTran.AryData[29];
                            m_curRfAntParameter.A30_u8Ant11Enabled = msgTran.AryData[30];
                            m_curRfAntParameter.A31_u8Ant11Power = msgTran.AryData[31];
                            m_curRfAntParameter.A32_u8Ant11WorkTimer = msgTran.AryData[32];
                            // Port 12 starts at 3*11 = 33. The timer at 35 is the last byte of the
                            // first twelve triples.
                            m_curRfAntParameter.A33_u8Ant12Enabled = msgTran.AryData[33];
                            m_curRfAntParameter.A34_u8Ant12Power = msgTran.AryData[34];
                            m_curRfAntParameter.A35_u8Ant12WorkTimer = msgTran.AryData[35];
                            m_curRfAntParameter.A36_u8Ant13Enabled = msgTran.AryData[36];
                            m_curRfAntParameter.A37_u8Ant13Power = msgTran.AryData[37];
                            m_curRfAntParameter.A38_u8Ant13WorkTimer = msgTran.AryData[38];
                            m_curRfAntParameter.A39_u8Ant14Enabled = msgTran.AryData[39];
                            m_curRfAntParameter.A40_u8Ant14Power = msgTran.AryData[40];
                            m_curRfAntParameter.A41_u8Ant14WorkTimer = msgTran.AryData[41];
                            // Port 15 starts at 3*14 = 42, so two triples remain before the shared
                            // settings.
                            m_curRfAntParameter.A42_u8Ant15Enabled = msgTran.AryData[42];
                            m_curRfAntParameter.A43_u8Ant15Power = msgTran.AryData[43];
                            m_curRfAntParameter.A44_u8Ant15WorkTimer = msgTran.AryData[44];
                            // The last triple ends at 3*16-1 = 47, which is why the shared block
                            // below begins at 48.
                            m_curRfAntParameter.A45_u8Ant16Enabled = msgTran.AryData[45];
                            m_curRfAntParameter.A46_u8Ant16Power = msgTran.AryData[46];
                            m_curRfAntParameter.A47_u8Ant16WorkTimer = msgTran.AryData[47];
                            // The shared settings follow directly after the 16 port triples. They
                            // are region at 48, start frequency at 49, end frequency at 50 and
                            // antenna switching time at 51. Changing the port count would move all
                            // four of these indexes.
                            m_curRfAntParameter.A48_u8Region = msgTran.AryData[48];
                            // These four bytes only reach m_curRfAntParameter. The region and
                            // frequency fields of m_curRfAnt64TParameter are not touched by a
                            // 64-byte reply.
                            m_curRfAntParameter.A49_u8FrequencyStart = msgTran.AryData[49];
                            m_curRfAntParameter.A50_u8FrequencyEnd = msgTran.AryData[50];
                            // Counting the bytes read gives 16*3 = 48 port bytes plus these 4, so
                            // 52 bytes in total.
                            m_curRfAntParameter.A51_u8AntWorkTimerXms = msgTran.AryData[51];

                            // Runs only after every field above is stored, so the refresh sees the
                            // new values and not a mix of old and new. Moving this call earlier
                            // would show stale settings.
                            RefreshReadSetting(msgTran.Cmd);

                            // m_FontIdx picks the log language. A value of 0 gives Simplified
                            // Chinese, 1 gives Traditional Chinese, and any other value gives
                            // English.
                            if (m_FontIdx == 0)
                            {
                                // The last argument is 0 on both success paths and 1 on the
                                // failure path.
                                WriteLog(lrtxtLog, "获取设备RF天线参数->成功", 0);
                            }
                            else if (m_FontIdx == 1)
                            {
                                WriteLog(lrtxtLog, "獲取設備RF天線參數->成功", 0);
                            }
                            else
                            {
                                WriteLog(lrtxtLog, "Get device RfAntenna parameters->success", 0);
                            }

                        }
                        else if (msgTran.AryData.Length > 64)
                        {
                            // Only this branch sets the device type. The 16-port branch leaves
                            // MyDeviceAntType as it was before.
                            MyDeviceAntType = 64;
                        
                            // Uses the same three-bytes-per-port order as the 16-port branch, but
                            // the target is the separate 64-port parameter object. The 16-port
                            // object is left as it was.
                            m_curRfAnt64TParameter.A00_u8Ant01Enabled = msgTran.AryData[0];
                            // Any payload of 65 bytes or more takes this branch, because the test
                            // above is Length > 64. Port 1 power is byte 1 here as well, and the
                            // A-number in each field name again matches the index read.
                            m_curRfAnt64TParameter.A01_u8Ant01Power = msgTran.AryData[1];
                            m_curRfAnt64TParameter.A02_u8Ant01WorkTimer = msgTran.AryData[2];
                            m_curRfAnt64TParameter.A03_u8Ant02Enabled = msgTran.AryData[3];
                            m_curRfAnt64TParameter.A04_u8Ant02Power = msgTran.AryData[4];
                            m_curRfAnt64TParameter.A05_u8Ant02WorkTimer = msgTran.AryData[5];
                            m_curRfAnt64TParameter.A06_u8Ant03Enabled = msgTran.AryData[6];
                            m_curRfAnt64TParameter.A07_u8Ant03Power = msgTran.AryData[7];
                            m_curRfAnt64TParameter.A08_u8Ant03WorkTimer = msgTran.AryData[8];
                            m_curRfAnt64TParameter.A09_u8Ant04Enabled = msgTran.AryData[9];
                            m_curRfAnt64TParameter.A10_u8Ant04Power = msgTran.AryData[10];
                            m_curRfAnt64TParameter.A11_u8Ant04WorkTimer = msgTran.AryData[11];
                            m_curRfAnt64TParameter.A12_u8Ant05Enabled = msgTran.AryData[12];
                            m_curRfAnt64TParameter.A13_u8Ant05Power = msgTran.AryData[13];
                            m_curRfAnt64TParameter.A14_u8Ant05WorkTimer = msgTran.AryData[14];
                            m_curRfAnt64TParameter.A15_u8Ant06Enabled = msgTran.AryData[15];
                            m_curRfAnt64TParameter.A16_u8Ant06Power = msgTran.AryData[16];
                            m_curRfAnt64TParameter.A17_u8Ant06WorkTimer = msgTran.AryData[17];
                            // Port 7 starts at 3*6 = 18, the same offset it has in the 16-port
                            // layout.
                            m_curRfAnt64TParameter.A18_u8Ant07Enabled = msgTran.AryData[18];
                            m_curRfAnt64TParameter.A19_u8Ant07Power = msgTran.AryData[19];
                            m_curRfAnt64TParameter.A20_u8Ant07WorkTimer = msgTran.AryData[20];
                            m_curRfAnt64TParameter.A21_u8Ant08Enabled = msgTran.AryData[21];
                            m_curRfAnt64TParameter.A22_u8Ant08Power = msgTran.AryData[22];
                            m_curRfAnt64TParameter.A23_u8Ant08WorkTimer = msgTran.AryData[23];
                            m_curRfAnt64TParameter.A24_u8Ant09Enabled = msgTran.AryData[24];
                            m_curRfAnt64TParameter.A25_u8Ant09Power = msgTran.AryData[25];
                            m_curRfAnt64TParameter.A26_u8Ant09WorkTimer = msgTran.AryData[26];
                            // Port 10 starts at 3*9 = 27. Up to port 16 both layouts place each
                            // port at identical indexes.
                            m_curRfAnt64TParameter.A27_u8Ant10Enabled = msgTran.AryData[27];
                            m_curRfAnt64TParameter.A28_u8Ant10Power = msgTran.AryData[28];
                            m_curRfAnt64TParameter.A29_u8Ant10WorkTimer = msgTran.AryData[29];
                            m_curRfAnt64TParameter.A30_u8Ant11Enabled = msgTran.AryData[30];
                            m_curRfAnt64TParameter.A31_u8Ant11Power = msgTran.AryData[31];
                            m_curRfAnt64TParameter.A32_u8Ant11WorkTimer = msgTran.AryData[32];
                            m_curRfAnt64TParameter.A33_u8Ant12Enabled = msgTran.AryData[33];
                            m_curRfAnt64TParameter.A34_u8Ant12Power = msgTran.AryData[34];
                            m_curRfAnt64TParameter.A35_u8Ant12WorkTimer = msgTran.AryData[35];
                            // Port 13 starts at 3*12 = 36.
                            m_curRfAnt64TParameter.A36_u8Ant13Enabled = msgTran.AryData[36];
                            m_curRfAnt64TParameter.A37_u8Ant13Power = msgTran.AryData[37];
                            m_curRfAnt64TParameter.A38_u8Ant13WorkTimer = msgTran.AryData[38];
                            m_curRfAnt64TParameter.A39_u8Ant14Enabled = msgTran.AryData[39];
                            m_curRfAnt64TParameter.A40_u8Ant14Power = msgTran.AryData[40];
                            m_curRfAnt64TParameter.A41_u8Ant14WorkTimer = msgTran.AryData[41];
                            m_curRfAnt64TParameter.A42_u8Ant15Enabled = msgTran.AryData[42];
                            m_curRfAnt64TParameter.A43_u8Ant15Power = msgTran.AryData[43];
                            m_curRfAnt64TParameter.A44_u8Ant15WorkTimer = msgTran.AryData[44];
                            // Port 16 starts at 3*15 = 45 and ends at 47. This is the last index
                            // the two layouts share with the same meaning.
                            m_curRfAnt64TParameter.A45_u8Ant16Enabled = msgTran.AryData[45];
                            m_curRfAnt64TParameter.A46_u8Ant16Power = msgTran.AryData[46];
                            m_curRfAnt64TParameter.A47_u8Ant16WorkTimer = msgTran.AryData[47];
                            // Port 17 starts at byte 48. In the 16-port layout that byte is the
                            // region, so the same index means different things depending on which
                            // branch ran.
                            m_curRfAnt64TParameter.A48_u8Ant17Enabled = msgTran.AryData[48];
                            m_curRfAnt64TParameter.A49_u8Ant17Power = msgTran.AryData[49];
                            m_curRfAnt64TParameter.A50_u8Ant17WorkTimer = msgTran.AryData[50];
                            m_curRfAnt64TParameter.A51_u8Ant18Enabled = msgTran.AryData[51];
                            m_curRfAnt64TParameter.A52_u8Ant18Power = msgTran.AryData[52];
                            m_curRfAnt64TParameter.A53_u8Ant18WorkTimer = msgTran.AryData[53];
                            m_curRfAnt64TParameter.A54_u8Ant19Enabled = msgTran.AryData[54];
                            m_curRfAnt64TParameter.A55_u8Ant19Power = msgTran.AryData[55];
                            m_curRfAnt64TParameter.A56_u8Ant19WorkTimer = msgTran.AryData[56];
                            m_curRfAnt64TParameter.A57_u8Ant20Enabled = msgTran.AryData[57];
                            m_curRfAnt64TParameter.A58_u8Ant20Power = msgTran.AryData[58];
                            m_curRfAnt64TParameter.A59_u8Ant20WorkTimer = msgTran.AryData[59];
                            // Port 21 starts at 3*20 = 60, so its timer at 62 is the last index a
                            // 64-byte payload would still contain.
                            m_curRfAnt64TParameter.A60_u8Ant21Enabled = msgTran.AryData[60];
                            m_curRfAnt64TParameter.A61_u8Ant21Power = msgTran.AryData[61];
                            m_curRfAnt64TParameter.A62_u8Ant21WorkTimer = msgTran.AryData[62];
                            m_curRfAnt64TParameter.A63_u8Ant22Enabled = msgTran.AryData[63];
                            // Port 22 straddles the 64-byte mark. Its enabled byte is at 63, and
                            // its power and timer are at 64 and 65. This is why the 64-port layout
                            // cannot fit in a 64-byte payload.
                            m_curRfAnt64TParameter.A64_u8Ant22Power = msgTran.AryData[64];
                            m_curRfAnt64TParameter.A65_u8Ant22WorkTimer = msgTran.AryData[65];
                            // Port 23 starts at 3*22 = 66. Every index from 64 upward exists only
                            // in this longer reply.
                            m_curRfAnt64TParameter.A66_u8Ant23Enabled = msgTran.AryData[66];
                            m_curRfAnt64TParameter.A67_u8Ant23Power = msgTran.AryData[67];
                            m_curRfAnt64TParameter.A68_u8Ant23WorkTimer = msgTran.AryData[68];
                            m_curRfAnt64TParameter.A69_u8Ant24Enabled = msgTran.AryData[69];
                            m_curRfAnt64TParameter.A70_u8Ant24Power = msgTran.AryData[70];
                            m_curRfAnt64TParameter.A71_u8Ant24WorkTimer = msgTran.AryData[71];
                            m_curRfAnt64TParameter.A72_u8Ant25Enabled = msgTran.AryData[72];
                            m_curRfAnt64TParameter.A73_u8Ant25Power = msgTran.AryData[73];
                            m_curRfAnt64TParameter.A74_u8Ant25WorkTimer = msgTran.AryData[74];
                            m_curRfAnt64TParameter.A75_u8Ant26Enabled = msgTran.AryData[75];
                            m_curRfAnt64TParameter.A76_u8Ant26Power = msgTran.AryData[76];
                            m_curRfAnt64TParameter.A77_u8Ant26WorkTimer = msgTran.AryData[77];
                            m_curRfAnt64TParameter.A78_u8Ant27Enabled = msgTran.AryData[78];
                            m_curRfAnt64TParameter.A79_u8Ant27Power = msgTran.AryData[79];
                            m_curRfAnt64TParameter.A80_u8Ant27WorkTimer = msgTran.AryData[80];
                            m_curRfAnt64TParameter.A81_u8Ant28Enabled = msgTran.AryData[81];
                            m_curRfAnt64TParameter.A82_u8Ant28Power = msgTran.AryData[82];
                            m_curRfAnt64TParameter.A83_u8Ant28WorkTimer = msgTran.AryData[83];
                            m_curRfAnt64TParameter.A84_u8Ant29Enabled = msgTran.AryData[84];
                            m_curRfAnt64TParameter.A85_u8Ant29Power = msgTran.AryData[85];
                            m_curRfAnt64TParameter.A86_u8Ant29WorkTimer = msgTran.AryData[86];
                            // Port 30 starts at 3*29 = 87.
                            m_curRfAnt64TParameter.A87_u8Ant30Enabled = msgTran.AryData[87];
                            m_curRfAnt64TParameter.A88_u8Ant30Power = msgTran.AryData[88];
                            m_curRfAnt64TParameter.A89_u8Ant30WorkTimer = msgTran.AryData[89];
                            m_curRfAnt64TParameter.A90_u8Ant31Enabled = msgTran.AryData[90];
                            m_curRfAnt64TParameter.A91_u8Ant31Power = msgTran.AryData[91];
                            m_curRfAnt64TParameter.A92_u8Ant31WorkTimer = msgTran.AryData[92];
                            m_curRfAnt64TParameter.A93_u8Ant32Enabled = msgTran.AryData[93];
                            m_curRfAnt64TParameter.A94_u8Ant32Power = msgTran.AryData[94];
                            m_curRfAnt64TParameter.A95_u8Ant32WorkTimer = msgTran.AryData[95];
                            m_curRfAnt64TParameter.A96_u8Ant33Enabled = msgTran.AryData[96];
                            m_curRfAnt64TParameter.A97_u8Ant33Power = msgTran.AryData[97];
                            m_curRfAnt64TParameter.A98_u8Ant33WorkTimer = msgTran.AryData[98];
                            m_curRfAnt64TParameter.A99_u8Ant34Enabled = msgTran.AryData[99];
                            // From here the A-prefix has three digits, but it still equals the
                            // byte index. Port 34 starts at 3*33 = 99, so its power is byte 100.
                            m_curRfAnt64TParameter.A100_u8Ant34Power = msgTran.AryData[100];
                            m_curRfAnt64TParameter.A101_u8Ant34WorkTimer = msgTran.AryData[101];
                            m_curRfAnt64TParameter.A102_u8Ant35Enabled = msgTran.AryData[102];
                            m_curRfAnt64TParameter.A103_u8Ant35Power = msgTran.AryData[103];
                            m_curRfAnt64TParameter.A104_u8Ant35WorkTimer = msgTran.AryData[104];
                            m_curRfAnt64TParameter.A105_u8Ant36Enabled = msgTran.AryData[105];
                            m_curRfAnt64TParameter.A106_u8Ant36Power = msgTran.AryData[106];
                            m_curRfAnt64TParameter.A107_u8Ant36WorkTimer = msgTran.AryData[107];
                            m_curRfAnt64TParameter.A108_u8Ant37Enabled = msgTran.AryData[108];
                            m_curRfAnt64TParameter.A109_u8Ant37Power = msgTran.AryData[109];
                            m_curRfAnt64TParameter.A110_u8Ant37WorkTimer = msgTran.AryData[110];
                            m_curRfAnt64TParameter.A111_u8Ant38Enabled = msgTran.AryData[111];
                            m_curRfAnt64TParameter.A112_u8Ant38Power = msgTran.AryData[112];
                            m_curRfAnt64TParameter.A113_u8Ant38WorkTimer = msgTran.AryData[113];
                            m_curRfAnt64TParameter.A114_u8Ant39Enabled = msgTran.AryData[114];
                            m_curRfAnt64TParameter.A115_u8Ant39Power = msgTran.AryData[115];
                            m_curRfAnt64TParameter.A116_u8Ant39WorkTimer = msgTran.AryData[116];
                            // Port 40 starts at 3*39 = 117.
                            m_curRfAnt64TParameter.A117_u8Ant40Enabled = msgTran.AryData[117];
                            m_curRfAnt64TParameter.A118_u8Ant40Power = msgTran.AryData[118];
                            m_curRfAnt64TParameter.A119_u8Ant40WorkTimer = msgTran.AryData[119];
                            m_curRfAnt64TParameter.A120_u8Ant41Enabled = msgTran.AryData[120];
                            m_curRfAnt64TParameter.A121_u8Ant41Power = msgTran.AryData[121];
                            m_curRfAnt64TParameter.A122_u8Ant41WorkTimer = msgTran.AryData[122];
                            m_curRfAnt64TParameter.A123_u8Ant42Enabled = msgTran.AryData[123];
                            m_curRfAnt64TParameter.A124_u8Ant42Power = msgTran.AryData[124];
                            m_curRfAnt64TParameter.A125_u8Ant42WorkTimer = msgTran.AryData[125];
                            m_curRfAnt64TParameter.A126_u8Ant43Enabled = msgTran.AryData[126];
                            m_curRfAnt64TParameter.A127_u8Ant43Power = msgTran.AryData[127];
                            m_curRfAnt64TParameter.A128_u8Ant43WorkTimer = msgTran.AryData[128];
                            m_curRfAnt64TParameter.A129_u8Ant44Enabled = msgTran.AryData[129];
                            m_curRfAnt64TParameter.A130_u8Ant44Power = msgTran.AryData[130];
                            m_curRfAnt64TParameter.A131_u8Ant44WorkTimer = msgTran.AryData[131];
                            // Port 45 starts at 3*44 = 132.
                            m_curRfAnt64TParameter.A132_u8Ant45Enabled = msgTran.AryData[132];
                            m_curRfAnt64TParameter.A133_u8Ant45Power = msgTran.AryData[133];
                            m_curRfAnt64TParameter.A134_u8Ant45WorkTimer = msgTran.AryData[134];
                            m_curRfAnt64TParameter.A135_u8Ant46Enabled = msgTran.AryData[135];
                            m_curRfAnt64TParameter.A136_u8Ant46Power = msgTran.AryData[136];
                            m_curRfAnt64TParameter.A137_u8Ant46WorkTimer = msgTran.AryData[137];
                            m_curRfAnt64TParameter.A138_u8Ant47Enabled = msgTran.AryData[138];
                            m_curRfAnt64TParameter.A139_u8Ant47Power = msgTran.AryData[139];
                            m_curRfAnt64TParameter.A140_u8Ant47WorkTimer = msgTran.AryData[140];
                            m_curRfAnt64TParameter.A141_u8Ant48Enabled = msgTran.AryData[141];
                            m_curRfAnt64TParameter.A142_u8Ant48Power = msgTran.AryData[142];
                            m_curRfAnt64TParameter.A143_u8Ant48WorkTimer = msgTran.AryData[143];
                            m_curRfAnt64TParameter.A144_u8Ant49Enabled = msgTran.AryData[144];
                            m_curRfAnt64TParameter.A145_u8Ant49Power = msgTran.AryData[145];
                            m_curRfAnt64TParameter.A146_u8Ant49WorkTimer = msgTran.AryData[146];
                            // Port 50 starts at 3*49 = 147.
                            m_curRfAnt64TParameter.A147_u8Ant50Enabled = msgTran.AryData[147];
                            m_curRfAnt64TParameter.A148_u8Ant50Power = msgTran.AryData[148];
                            m_curRfAnt64TParameter.A149_u8Ant50WorkTimer = msgTran.AryData[149];
                            m_curRfAnt64TParameter.A150_u8Ant51Enabled = msgTran.AryData[150];
                            m_curRfAnt64TParameter.A151_u8Ant51Power = msgTran.AryData[151];
                            m_curRfAnt64TParameter.A152_u8Ant51WorkTimer = msgTran.AryData[152];
                            m_curRfAnt64TParameter.A153_u8Ant52Enabled = msgTran.AryData[153];
                            m_curRfAnt64TParameter.A154_u8Ant52Power = msgTran.AryData[154];
                            m_curRfAnt64TParameter.A155_u8Ant52WorkTimer = msgTran.AryData[155];
                            m_curRfAnt64TParameter.A156_u8Ant53Enabled = msgTran.AryData[156];
                            m_curRfAnt64TParameter.A157_u8Ant53Power = msgTran.AryData[157];
                            m_curRfAnt64TParameter.A158_u8Ant53WorkTimer = msgTran.AryData[158];
                            m_curRfAnt64TParameter.A159_u8Ant54Enabled = msgTran.AryData[159];
                            m_curRfAnt64TParameter.A160_u8Ant54Power = msgTran.AryData[160];
                            m_curRfAnt64TParameter.A161_u8Ant54WorkTimer = msgTran.AryData[161];
                            m_curRfAnt64TParameter.A162_u8Ant55Enabled = msgTran.AryData[162];
                            m_curRfAnt64TParameter.A163_u8Ant55Power = msgTran.AryData[163];
                            m_curRfAnt64TParameter.A164_u8Ant55WorkTimer = msgTran.AryData[164];
                            // Port 56 starts at 3*55 = 165.
                            m_curRfAnt64TParameter.A165_u8Ant56Enabled = msgTran.AryData[165];
                            m_curRfAnt64TParameter.A166_u8Ant56Power = msgTran.AryData[166];
                            m_curRfAnt64TParameter.A167_u8Ant56WorkTimer = msgTran.AryData[167];
                            m_curRfAnt64TParameter.A168_u8Ant57Enabled = msgTran.AryData[168];
                            m_curRfAnt64TParameter.A169_u8Ant57Power = msgTran.AryData[169];
                            m_curRfAnt64TParameter.A170_u8Ant57WorkTimer = msgTran.AryData[170];
                            m_curRfAnt64TParameter.A171_u8Ant58Enabled = msgTran.AryData[171];
                            m_curRfAnt64TParameter.A172_u8Ant58Power = msgTran.AryData[172];
                            m_curRfAnt64TParameter.A173_u8Ant58WorkTimer = msgTran.AryData[173];
                            m_curRfAnt64TParameter.A174_u8Ant59Enabled = msgTran.AryData[174];
                            m_curRfAnt64TParameter.A175_u8Ant59Power = msgTran.AryData[175];
                            m_curRfAnt64TParameter.A176_u8Ant59WorkTimer = msgTran.AryData[176];
                            m_curRfAnt64TParameter.A177_u8Ant60Enabled = msgTran.AryData[177];
                            m_curRfAnt64TParameter.A178_u8Ant60Power = msgTran.AryData[178];
                            m_curRfAnt64TParameter.A179_u8Ant60WorkTimer = msgTran.AryData[179];
                            // Port 61 starts at 3*60 = 180, which leaves four triples before the
                            // shared block.
                            m_curRfAnt64TParameter.A180_u8Ant61Enabled = msgTran.AryData[180];
                            m_curRfAnt64TParameter.A181_u8Ant61Power = msgTran.AryData[181];
                            m_curRfAnt64TParameter.A182_u8Ant61WorkTimer = msgTran.AryData[182];
                            m_curRfAnt64TParameter.A183_u8Ant62Enabled = msgTran.AryData[183];
                            m_curRfAnt64TParameter.A184_u8Ant62Power = msgTran.AryData[184];
                            m_curRfAnt64TParameter.A185_u8Ant62WorkTimer = msgTran.AryData[185];
                            m_curRfAnt64TParameter.A186_u8Ant63Enabled = msgTran.AryData[186];
                            m_curRfAnt64TParameter.A187_u8Ant63Power = msgTran.AryData[187];
                            m_curRfAnt64TParameter.A188_u8Ant63WorkTimer = msgTran.AryData[188];
                            // Port 64 starts at 3*63 = 189, and its triple ends at 3*64-1 = 191,
                            // right before the shared block at 192.
                            m_curRfAnt64TParameter.A189_u8Ant64Enabled = msgTran.AryData[189];
                            m_curRfAnt64TParameter.A190_u8Ant64Power = msgTran.AryData[190];
                            m_curRfAnt64TParameter.A191_u8Ant64WorkTimer = msgTran.AryData[191];
                            // The shared settings come after all 64 triples. They are region at
                            // 192, start frequency at 193, end frequency at 194 and switching time
                            // at 195. The field order matches the 16-port branch.
                            m_curRfAnt64TParameter.A192_btRegion = msgTran.AryData[192];
                            // These region and frequency fields are separate from the 16-port
                            // ones, so a 64-port reply leaves the 16-port region and frequencies
                            // unchanged.
                            m_curRfAnt64TParameter.A193_btFrequencyStart = msgTran.AryData[193];
                            m_curRfAnt64TParameter.A194_btFrequencyEnd = msgTran.AryData[194];
                            // This is the last byte read. The branch reads 64*3 = 192 port bytes
                            // plus 4 shared bytes, 196 in total, indexes 0 to 195.
                            m_curRfAnt64TParameter.A195_u8AntWorkTimerXms = msgTran.AryData[195];

                            // As in the 16-port branch, this refresh comes after all fields are
                            // stored.
                            RefreshReadSetting(msgTran.Cmd);
                            // Uses the same three-way language choice and success text as the
                            // 16-port branch.
                            if (m_FontIdx == 0)
                            {
                                WriteLog(lrtxtLog, "获取设备RF天线参数->成功", 0);
                            }
                            else if (m_FontIdx == 1)
                            {
                                WriteLog(lrtxtLog, "獲取設備RF天線參數->成功", 0);
                            }
                            else
                            {
                                // The 64-port success message is word for word the 16-port one, so
                                // the log alone does not show which layout was parsed.
                                // MyDeviceAntType and the refreshed settings do show it.
                                WriteLog(lrtxtLog, "Get device RfAntenna parameters->success", 0);
                            }
                       }
                        else
                        {
                            // Any length below 64 other than 1 lands in this branch, and that
                            // includes an empty payload. A single byte is read as the reader's
                            // error code. The message is built in the language chosen by
                            // m_FontIdx.
                            if (msgTran.AryData.Length == 1)
                            {
                                // Only a one-byte payload reaches the formatters. A payload of 2
                                // to 63 bytes skips them even if its first byte would be a valid
                                // code. On this whole failure path neither parameter set nor
                                // MyDeviceAntType changes, and RefreshReadSetting is not called.
                                if (m_FontIdx == 0)
                                {
                                    // m_FontIdx 0 uses the Simplified Chinese formatter, 1 the
                                    // Big5 (Traditional Chinese) formatter, and any other value the
                                    // English formatter. The choice matches the log languages
                                    // below.
                                    errorCode = CMDMethod.FormatErrorCodeCN(msgTran.AryData[0]);
                                }
                                else if (m_FontIdx == 1)
                                {
                                    // Each formatter gets the raw byte unchanged. How a byte
                                    // becomes text is decided inside CMDMethod.
                                    errorCode = CMDMethod.FormatErrorCodeBig5(msgTran.AryData[0]);
                                }
                                else
                                {
                                    errorCode = CMDMethod.FormatErrorCodeEN(msgTran.AryData[0]);
                                }

                            }
                            else
                            {
                                // This text is English in every language setting. It applies to
                                // any failure payload whose length is not 1, from 0 up to 63
                                // bytes.
                                errorCode = "Unknown Error";
                            }

                            // Writes the failure entry with level 1, followed by the error text
                            // chosen above.
                            if (m_FontIdx == 0)
                            {
                                // The error text is added after the fixed prefix, so the reason
                                // shows after the colon.
                                WriteLog(lrtxtLog, "获取设备RF天线参数->失败,失败原因: " + errorCode, 1);
                            }
                            else if (m_FontIdx == 1)
                            {
                                // In the Traditional Chinese line, errorCode comes from
                                // FormatErrorCodeBig5 only for a one-byte payload. Otherwise it is
                                // the English text "Unknown Error", so the line mixes two
                                // languages.
                                WriteLog(lrtxtLog, "獲取設備RF天線參數->失敗,失敗原因: " + errorCode, 1);
                            }
                            else
                            {
                                // With m_FontIdx outside 0 and 1, both the prefix and a one-byte
                                // error text come from the English variants, so the whole line is
                                // English.
                                WriteLog(lrtxtLog, "Get device RfAntenna parameters-> failed, failure reason: " + errorCode, 1);
                            }

                        }
               }
    }
}
