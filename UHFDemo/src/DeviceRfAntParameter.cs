/*
 * Holds RF antenna configuration in two byte-per-field layouts, one for 16 antennas and one for
 * 64. Each antenna takes three consecutive bytes: enable flag, power and work time. The numeric
 * prefix of each field name counts those bytes up from 00. After the antenna bytes come region,
 * custom start and end frequency, a millisecond work time and reserved bytes. The two classes have
 * no methods and no link to each other, so a caller chooses between them.
 */
namespace UHFDemo
{
    /// <summary>
    /// 16-antenna layout: prefixes 00 to 51 are single bytes and 12 reserved bytes follow, 64 bytes
    /// in all.
    /// </summary>
    class DevicesRfAntParameter
    {
        /// <summary>
        /// Antenna n uses prefixes 3(n−1) to 3(n−1)+2, which for antenna 1 is 00 to 02. The enable
        /// flag is a plain byte, so this class keeps whatever value is stored and checks none.
        /// </summary>
        public byte A00_u8Ant01Enabled;                                 //天线01使能标志
        /// <summary>
        /// One byte, so the stored power ranges 0 to 255; its meaning depends on the model, and
        /// this class stores it unconverted.
        /// </summary>
        public byte A01_u8Ant01Power;                                   //天线01功率 (具体值根据机型来变化)
        /// <summary>
        /// Work time counts 20 ms steps: 5 gives 100 ms, 50 gives 1 s, and the byte maximum 255
        /// gives 5.1 s.
        /// </summary>
        public byte A02_u8Ant01WorkTimer;                               //天线01工作时间(20ms为单位)
        /// <summary>
        /// Antenna 2 starts at 3×(2−1) = 03.
        /// </summary>
        public byte A03_u8Ant02Enabled;                                 //天线02使能标志
        public byte A04_u8Ant02Power;                                   //天线02功率 (具体值根据机型来变化)
        public byte A05_u8Ant02WorkTimer;                               //天线02工作时间(20ms为单位)
        /// <summary>
        /// Antenna 3 starts at 3×2 = 06.
        /// </summary>
        public byte A06_u8Ant03Enabled;                                 //天线03使能标志
        public byte A07_u8Ant03Power;                                   //天线03功率 (具体值根据机型来变化)
        public byte A08_u8Ant03WorkTimer;                               //天线03工作时间(20ms为单位)
        /// <summary>
        /// Antenna 4 starts at 3×3 = 09.
        /// </summary>
        public byte A09_u8Ant04Enabled;                                 //天线04使能标志
        public byte A10_u8Ant04Power;                                   //天线04功率 (具体值根据机型来变化)
        public byte A11_u8Ant04WorkTimer;                               //天线04工作时间(20ms为单位)
        /// <summary>
        /// Antenna 5 starts at 3×4 = 12, matching the prefix.
        /// </summary>
        public byte A12_u8Ant05Enabled;                                 //天线05使能标志
        public byte A13_u8Ant05Power;                                   //天线05功率 (具体值根据机型来变化)
        public byte A14_u8Ant05WorkTimer;                               //天线05工作时间(20ms为单位)
        /// <summary>
        /// Antenna 6 starts at 3×5 = 15.
        /// </summary>
        public byte A15_u8Ant06Enabled;                                 //天线06使能标志
        public byte A16_u8Ant06Power;                                   //天线06功率 (具体值根据机型来变化)
        public byte A17_u8Ant06WorkTimer;                               //天线06工作时间(20ms为单位)
        /// <summary>
        /// Antenna 7 starts at 3×6 = 18.
        /// </summary>
        public byte A18_u8Ant07Enabled;                                 //天线07使能标志
        public byte A19_u8Ant07Power;                                   //天线07功率 (具体值根据机型来变化)
        public byte A20_u8Ant07WorkTimer;                               //天线07工作时间(20ms为单位)
        /// <summary>
        /// Antenna 8 takes 3×7 = 21 to 23, closing the first eight antennas at 24 bytes.
        /// </summary>
        public byte A21_u8Ant08Enabled;                                 //天线08使能标志
        public byte A22_u8Ant08Power;                                   //天线08功率 (具体值根据机型来变化)
        public byte A23_u8Ant08WorkTimer;                               //天线08工作时间(20ms为单位)
        /// <summary>
        /// Antenna 9 starts at 3×8 = 24.
        /// </summary>
        public byte A24_u8Ant09Enabled;                                 //天线09使能标志
        public byte A25_u8Ant09Power;                                   //天线09功率 (具体值根据机型来变化)
        public byte A26_u8Ant09WorkTimer;                               //天线09工作时间(20ms为单位)
        /// <summary>
        /// Antenna 10 starts at 3×9 = 27.
        /// </summary>
        public byte A27_u8Ant10Enabled;                                 //天线10使能标志
        public byte A28_u8Ant10Power;                                   //天线10功率 (具体值根据机型来变化)
        public byte A29_u8Ant10WorkTimer;                               //天线10工作时间(20ms为单位)
        /// <summary>
        /// Antenna 11 starts at 3×10 = 30.
        /// </summary>
        public byte A30_u8Ant11Enabled;                                 //天线11使能标志
        public byte A31_u8Ant11Power;                                   //天线11功率 (具体值根据机型来变化)
        public byte A32_u8Ant11WorkTimer;                               //天线11工作时间(20ms为单位)
        /// <summary>
        /// Antenna 12 starts at 3×11 = 33.
        /// </summary>
        public byte A33_u8Ant12Enabled;                                 //天线12使能标志
        public byte A34_u8Ant12Power;                                   //天线12功率 (具体值根据机型来变化)
        public byte A35_u8Ant12WorkTimer;                               //天线12工作时间(20ms为单位)
        /// <summary>
        /// Antenna 13 starts at 3×12 = 36.
        /// </summary>
        public byte A36_u8Ant13Enabled;                                 //天线13使能标志
        public byte A37_u8Ant13Power;                                   //天线13功率 (具体值根据机型来变化)
        public byte A38_u8Ant13WorkTimer;                               //天线13工作时间(20ms为单位)
        /// <summary>
        /// Antenna 14 starts at 3×13 = 39, so its power and time bytes are 40 and 41.
        /// </summary>
        public byte A39_u8Ant14Enabled;                                 //天线14使能标志
        public byte A40_u8Ant14Power;                                   //天线14功率 (具体值根据机型来变化)
        public byte A41_u8Ant14WorkTimer;                               //天线14工作时间(20ms为单位)
        /// <summary>
        /// Antenna 15 starts at 3×14 = 42.
        /// </summary>
        public byte A42_u8Ant15Enabled;                                 //天线15使能标志
        public byte A43_u8Ant15Power;                                   //天线15功率 (具体值根据机型来变化)
        public byte A44_u8Ant15WorkTimer;                               //天线15工作时间(20ms为单位)
        /// <summary>
        /// Antenna 16 is the last in this layout and takes 3×15 = 45 to 47, so the next prefix, 48,
        /// holds the region byte.
        /// </summary>
        public byte A45_u8Ant16Enabled;                                 //天线16使能标志
        public byte A46_u8Ant16Power;                                   //天线16功率 (具体值根据机型来变化)
        public byte A47_u8Ant16WorkTimer;                               //天线16工作时间(20ms为单位)
        /// <summary>
        /// Region is one byte, so the listed codes 0 to 9 use only part of its 0 to 255 range; this
        /// class does not restrict the value.
        /// </summary>
        public byte A48_u8Region;                                       //频段     <0:922.125-927.375 MHz, 1:840.125-844.875 MHz,  2:920.125-924.875 MHz,  3:917.1-921.9 MHz,  4:865.1-867.9 MHz,  5:Recalculated Channel,  6:Open Channel,     7:GB_920.5-924.5MHz,  8:IL_917.0-925.0MHz, 9:860.0-960.0MHz>
        /// <summary>
        /// Start and end are single bytes holding whatever encoding the device uses; the class
        /// stores them unchanged.
        /// </summary>
        public byte A49_u8FrequencyStart;                               //自定义频段起始频率 当bit0 = 1 自定义频段出现
        public byte A50_u8FrequencyEnd;                                 //自定义频段终止频率 当bit0 = 1 自定义频段出现
        /// <summary>
        /// Unlike the per-antenna timers, this one counts single milliseconds, so its byte range
        /// reaches only 255 ms.
        /// </summary>
        public byte A51_u8AntWorkTimerXms;                              //天线工作时间(1ms为单位)
        /// <summary>
        /// Twelve bytes that take prefixes 52 to 63 and complete the 64-byte count.
        /// </summary>
        public byte[] A52_u8Reserved = new byte[12];                    //保留

        /// <summary>
        /// Empty constructor: every byte field starts at 0, and only the reserved array, already
        /// created by its initialiser, is allocated.
        /// </summary>
        public DevicesRfAntParameter()
        {
        }
    }

    /// <summary>
    /// 64-antenna layout: 64 × 3 = 192 antenna bytes (prefixes 0 to 191), then four single bytes at
    /// 192 to 195 and four reserved bytes, 200 in all.
    /// </summary>
    class DevicesRfAnt64TParameter
    {
        /// <summary>
        /// Same three-byte pattern as the 16-antenna class, so prefixes 00 to 47 line up field for
        /// field with that class.
        /// </summary>
        public byte A00_u8Ant01Enabled;                                 //天线01使能标志
        public byte A01_u8Ant01Power;                                   //天线01功率 (具体值根据机型来变化)
        /// <summary>
        /// 20 ms per step, as in the other layout: 25 gives 500 ms.
        /// </summary>
        public byte A02_u8Ant01WorkTimer;                               //天线01工作时间(20ms为单位)
        /// <summary>
        /// Antenna 2 starts at 3×1 = 03.
        /// </summary>
        public byte A03_u8Ant02Enabled;                                 //天线02使能标志
        public byte A04_u8Ant02Power;                                   //天线02功率 (具体值根据机型来变化)
        public byte A05_u8Ant02WorkTimer;                               //天线02工作时间(20ms为单位)
        public byte A06_u8Ant03Enabled;                                 //天线03使能标志
        public byte A07_u8Ant03Power;                                   //天线03功率 (具体值根据机型来变化)
        public byte A08_u8Ant03WorkTimer;                               //天线03工作时间(20ms为单位)
        public byte A09_u8Ant04Enabled;                                 //天线04使能标志
        public byte A10_u8Ant04Power;                                   //天线04功率 (具体值根据机型来变化)
        public byte A11_u8Ant04WorkTimer;                               //天线04工作时间(20ms为单位)
        public byte A12_u8Ant05Enabled;                                 //天线05使能标志
        public byte A13_u8Ant05Power;                                   //天线05功率 (具体值根据机型来变化)
        public byte A14_u8Ant05WorkTimer;                               //天线05工作时间(20ms为单位)
        public byte A15_u8Ant06Enabled;                                 //天线06使能标志
        public byte A16_u8Ant06Power;                                   //天线06功率 (具体值根据机型来变化)
        public byte A17_u8Ant06WorkTimer;                               //天线06工作时间(20ms为单位)
        public byte A18_u8Ant07Enabled;                                 //天线07使能标志
        public byte A19_u8Ant07Power;                                   //天线07功率 (具体值根据机型来变化)
        public byte A20_u8Ant07WorkTimer;                               //天线07工作时间(20ms为单位)
        /// <summary>
        /// Antenna 8 takes 3×7 = 21 to 23.
        /// </summary>
        public byte A21_u8Ant08Enabled;                                 //天线08使能标志
        public byte A22_u8Ant08Power;                                   //天线08功率 (具体值根据机型来变化)
        public byte A23_u8Ant08WorkTimer;                               //天线08工作时间(20ms为单位)
        public byte A24_u8Ant09Enabled;                                 //天线09使能标志
        public byte A25_u8Ant09Power;                                   //天线09功率 (具体值根据机型来变化)
        public byte A26_u8Ant09WorkTimer;                               //天线09工作时间(20ms为单位)
        public byte A27_u8Ant10Enabled;                                 //天线10使能标志
        public byte A28_u8Ant10Power;                                   //天线10功率 (具体值根据机型来变化)
        public byte A29_u8Ant10WorkTimer;                               //天线10工作时间(20ms为单位)
        public byte A30_u8Ant11Enabled;                                 //天线11使能标志
        public byte A31_u8Ant11Power;                                   //天线11功率 (具体值根据机型来变化)
        public byte A32_u8Ant11WorkTimer;                               //天线11工作时间(20ms为单位)
        public byte A33_u8Ant12Enabled;                                 //天线12使能标志
        public byte A34_u8Ant12Power;                                   //天线12功率 (具体值根据机型来变化)
        public byte A35_u8Ant12WorkTimer;                               //天线12工作时间(20ms为单位)
        public byte A36_u8Ant13Enabled;                                 //天线13使能标志
        public byte A37_u8Ant13Power;                                   //天线13功率 (具体值根据机型来变化)
        public byte A38_u8Ant13WorkTimer;                               //天线13工作时间(20ms为单位)
        public byte A39_u8Ant14Enabled;                                 //天线14使能标志
        public byte A40_u8Ant14Power;                                   //天线14功率 (具体值根据机型来变化)
        public byte A41_u8Ant14WorkTimer;                               //天线14工作时间(20ms为单位)
        public byte A42_u8Ant15Enabled;                                 //天线15使能标志
        public byte A43_u8Ant15Power;                                   //天线15功率 (具体值根据机型来变化)
        public byte A44_u8Ant15WorkTimer;                               //天线15工作时间(20ms为单位)
        /// <summary>
        /// Antenna 16 takes 45 to 47, the last antenna the two layouts share.
        /// </summary>
        public byte A45_u8Ant16Enabled;                                 //天线16使能标志
        public byte A46_u8Ant16Power;                                   //天线16功率 (具体值根据机型来变化)
        public byte A47_u8Ant16WorkTimer;                               //天线16工作时间(20ms为单位)
        /// <summary>
        /// From antenna 17 on the layouts part ways. Prefix 48 is antenna 17's enable flag here but
        /// the region byte in the 16-antenna class, so past 47 one class's bytes cannot be read
        /// with the other's field names.
        /// </summary>
        public byte A48_u8Ant17Enabled;                                 //天线17使能标志
        public byte A49_u8Ant17Power;                                   //天线17功率 (具体值根据机型来变化)
        public byte A50_u8Ant17WorkTimer;                               //天线17工作时间(20ms为单位)
        public byte A51_u8Ant18Enabled;                                 //天线18使能标志
        public byte A52_u8Ant18Power;                                   //天线18功率 (具体值根据机型来变化)
        public byte A53_u8Ant18WorkTimer;                               //天线18工作时间(20ms为单位)
        public byte A54_u8Ant19Enabled;                                 //天线19使能标志
        public byte A55_u8Ant19Power;                                   //天线19功率 (具体值根据机型来变化)
        public byte A56_u8Ant19WorkTimer;                               //天线19工作时间(20ms为单位)
        public byte A57_u8Ant20Enabled;                                 //天线20使能标志
        public byte A58_u8Ant20Power;                                   //天线20功率 (具体值根据机型来变化)
        public byte A59_u8Ant20WorkTimer;                               //天线20工作时间(20ms为单位)
        public byte A60_u8Ant21Enabled;                                 //天线21使能标志
        public byte A61_u8Ant21Power;                                   //天线21功率 (具体值根据机型来变化)
        public byte A62_u8Ant21WorkTimer;                               //天线21工作时间(20ms为单位)
        public byte A63_u8Ant22Enabled;                                 //天线22使能标志
        public byte A64_u8Ant22Power;                                   //天线22功率 (具体值根据机型来变化)
        public byte A65_u8Ant22WorkTimer;                               //天线22工作时间(20ms为单位)
        public byte A66_u8Ant23Enabled;                                 //天线23使能标志
        public byte A67_u8Ant23Power;                                   //天线23功率 (具体值根据机型来变化)
        public byte A68_u8Ant23WorkTimer;                               //天线23工作时间(20ms为单位)
        /// <summary>
        /// Antenna 24 starts at 3×23 = 69.
        /// </summary>
        public byte A69_u8Ant24Enabled;                                 //天线24使能标志
        public byte A70_u8Ant24Power;                                   //天线24功率 (具体值根据机型来变化)
        public byte A71_u8Ant24WorkTimer;                               //天线24工作时间(20ms为单位)
        public byte A72_u8Ant25Enabled;                                 //天线25使能标志
        public byte A73_u8Ant25Power;                                   //天线25功率 (具体值根据机型来变化)
        public byte A74_u8Ant25WorkTimer;                               //天线25工作时间(20ms为单位)
        public byte A75_u8Ant26Enabled;                                 //天线26使能标志
        public byte A76_u8Ant26Power;                                   //天线26功率 (具体值根据机型来变化)
        public byte A77_u8Ant26WorkTimer;                               //天线26工作时间(20ms为单位)
        public byte A78_u8Ant27Enabled;                                 //天线27使能标志
        public byte A79_u8Ant27Power;                                   //天线27功率 (具体值根据机型来变化)
        public byte A80_u8Ant27WorkTimer;                               //天线27工作时间(20ms为单位)
        /// <summary>
        /// Antenna 28 starts at 3×27 = 81.
        /// </summary>
        public byte A81_u8Ant28Enabled;                                 //天线28使能标志
        public byte A82_u8Ant28Power;                                   //天线28功率 (具体值根据机型来变化)
        public byte A83_u8Ant28WorkTimer;                               //天线28工作时间(20ms为单位)
        public byte A84_u8Ant29Enabled;                                 //天线29使能标志
        public byte A85_u8Ant29Power;                                   //天线29功率 (具体值根据机型来变化)
        public byte A86_u8Ant29WorkTimer;                               //天线29工作时间(20ms为单位)
        public byte A87_u8Ant30Enabled;                                 //天线30使能标志
        public byte A88_u8Ant30Power;                                   //天线30功率 (具体值根据机型来变化)
        public byte A89_u8Ant30WorkTimer;                               //天线30工作时间(20ms为单位)
        public byte A90_u8Ant31Enabled;                                 //天线31使能标志
        public byte A91_u8Ant31Power;                                   //天线31功率 (具体值根据机型来变化)
        public byte A92_u8Ant31WorkTimer;                               //天线31工作时间(20ms为单位)
        /// <summary>
        /// Antenna 32 starts at 3×31 = 93; its three bytes end at 95, half of the 192 antenna
        /// bytes.
        /// </summary>
        public byte A93_u8Ant32Enabled;                                 //天线32使能标志
        public byte A94_u8Ant32Power;                                   //天线32功率 (具体值根据机型来变化)
        public byte A95_u8Ant32WorkTimer;                               //天线32工作时间(20ms为单位)
        public byte A96_u8Ant33Enabled;                                 //天线33使能标志
        public byte A97_u8Ant33Power;                                   //天线33功率 (具体值根据机型来变化)
        public byte A98_u8Ant33WorkTimer;                               //天线33工作时间(20ms为单位)
        public byte A99_u8Ant34Enabled;                                 //天线34使能标志
        /// <summary>
        /// From antenna 34 the prefixes have three digits (A100 onward), and the rule 3(n−1) still
        /// holds: 3×33 = 99 is the enable flag and 100 the power.
        /// </summary>
        public byte A100_u8Ant34Power;                                  //天线34功率 (具体值根据机型来变化)
        public byte A101_u8Ant34WorkTimer;                              //天线34工作时间(20ms为单位)
        public byte A102_u8Ant35Enabled;                                //天线35使能标志
        public byte A103_u8Ant35Power;                                  //天线35功率 (具体值根据机型来变化)
        public byte A104_u8Ant35WorkTimer;                              //天线35工作时间(20ms为单位)
        /// <summary>
        /// Antenna 36 starts at 3×35 = 105.
        /// </summary>
        public byte A105_u8Ant36Enabled;                                //天线36使能标志
        public byte A106_u8Ant36Power;                                  //天线36功率 (具体值根据机型来变化)
        public byte A107_u8Ant36WorkTimer;                              //天线36工作时间(20ms为单位)
        public byte A108_u8Ant37Enabled;                                //天线37使能标志
        public byte A109_u8Ant37Power;                                  //天线37功率 (具体值根据机型来变化)
        public byte A110_u8Ant37WorkTimer;                              //天线37工作时间(20ms为单位)
        public byte A111_u8Ant38Enabled;                                //天线38使能标志
        public byte A112_u8Ant38Power;                                  //天线38功率 (具体值根据机型来变化)
        public byte A113_u8Ant38WorkTimer;                              //天线38工作时间(20ms为单位)
        public byte A114_u8Ant39Enabled;                                //天线39使能标志
        public byte A115_u8Ant39Power;                                  //天线39功率 (具体值根据机型来变化)
        public byte A116_u8Ant39WorkTimer;                              //天线39工作时间(20ms为单位)
        public byte A117_u8Ant40Enabled;                                //天线40使能标志
        public byte A118_u8Ant40Power;                                  //天线40功率 (具体值根据机型来变化)
        public byte A119_u8Ant40WorkTimer;                              //天线40工作时间(20ms为单位)
        /// <summary>
        /// Antenna 41 starts at 3×40 = 120.
        /// </summary>
        public byte A120_u8Ant41Enabled;                                //天线41使能标志
        public byte A121_u8Ant41Power;                                  //天线41功率 (具体值根据机型来变化)
        public byte A122_u8Ant41WorkTimer;                              //天线41工作时间(20ms为单位)
        public byte A123_u8Ant42Enabled;                                //天线42使能标志
        public byte A124_u8Ant42Power;                                  //天线42功率 (具体值根据机型来变化)
        public byte A125_u8Ant42WorkTimer;                              //天线42工作时间(20ms为单位)
        public byte A126_u8Ant43Enabled;                                //天线43使能标志
        public byte A127_u8Ant43Power;                                  //天线43功率 (具体值根据机型来变化)
        public byte A128_u8Ant43WorkTimer;                              //天线43工作时间(20ms为单位)
        public byte A129_u8Ant44Enabled;                                //天线44使能标志
        public byte A130_u8Ant44Power;                                  //天线44功率 (具体值根据机型来变化)
        public byte A131_u8Ant44WorkTimer;                              //天线44工作时间(20ms为单位)
        /// <summary>
        /// Antenna 45 starts at 3×44 = 132.
        /// </summary>
        public byte A132_u8Ant45Enabled;                                //天线45使能标志
        public byte A133_u8Ant45Power;                                  //天线45功率 (具体值根据机型来变化)
        public byte A134_u8Ant45WorkTimer;                              //天线45工作时间(20ms为单位)
        public byte A135_u8Ant46Enabled;                                //天线46使能标志
        public byte A136_u8Ant46Power;                                  //天线46功率 (具体值根据机型来变化)
        public byte A137_u8Ant46WorkTimer;                              //天线46工作时间(20ms为单位)
        public byte A138_u8Ant47Enabled;                                //天线47使能标志
        public byte A139_u8Ant47Power;                                  //天线47功率 (具体值根据机型来变化)
        public byte A140_u8Ant47WorkTimer;                              //天线47工作时间(20ms为单位)
        /// <summary>
        /// Antenna 48 takes 3×47 = 141 to 143, ending three quarters of the way through the 192
        /// antenna bytes.
        /// </summary>
        public byte A141_u8Ant48Enabled;                                //天线48使能标志
        public byte A142_u8Ant48Power;                                  //天线48功率 (具体值根据机型来变化)
        public byte A143_u8Ant48WorkTimer;                              //天线48工作时间(20ms为单位)
        public byte A144_u8Ant49Enabled;                                //天线49使能标志
        public byte A145_u8Ant49Power;                                  //天线49功率 (具体值根据机型来变化)
        public byte A146_u8Ant49WorkTimer;                              //天线49工作时间(20ms为单位)
        public byte A147_u8Ant50Enabled;                                //天线50使能标志
        public byte A148_u8Ant50Power;                                  //天线50功率 (具体值根据机型来变化)
        public byte A149_u8Ant50WorkTimer;                              //天线50工作时间(20ms为单位)
        /// <summary>
        /// Antenna 51 starts at 3×50 = 150.
        /// </summary>
        public byte A150_u8Ant51Enabled;                                //天线51使能标志
        public byte A151_u8Ant51Power;                                  //天线51功率 (具体值根据机型来变化)
        public byte A152_u8Ant51WorkTimer;                              //天线51工作时间(20ms为单位)
        public byte A153_u8Ant52Enabled;                                //天线52使能标志
        public byte A154_u8Ant52Power;                                  //天线52功率 (具体值根据机型来变化)
        public byte A155_u8Ant52WorkTimer;                              //天线52工作时间(20ms为单位)
        public byte A156_u8Ant53Enabled;                                //天线53使能标志
        public byte A157_u8Ant53Power;                                  //天线53功率 (具体值根据机型来变化)
        public byte A158_u8Ant53WorkTimer;                              //天线53工作时间(20ms为单位)
        public byte A159_u8Ant54Enabled;                                //天线54使能标志
        public byte A160_u8Ant54Power;                                  //天线54功率 (具体值根据机型来变化)
        public byte A161_u8Ant54WorkTimer;                              //天线54工作时间(20ms为单位)
        public byte A162_u8Ant55Enabled;                                //天线55使能标志
        public byte A163_u8Ant55Power;                                  //天线55功率 (具体值根据机型来变化)
        public byte A164_u8Ant55WorkTimer;                              //天线55工作时间(20ms为单位)
        /// <summary>
        /// Antenna 56 starts at 3×55 = 165.
        /// </summary>
        public byte A165_u8Ant56Enabled;                                //天线56使能标志
        public byte A166_u8Ant56Power;                                  //天线56功率 (具体值根据机型来变化)
        public byte A167_u8Ant56WorkTimer;                              //天线56工作时间(20ms为单位)
        public byte A168_u8Ant57Enabled;                                //天线57使能标志
        public byte A169_u8Ant57Power;                                  //天线57功率 (具体值根据机型来变化)
        public byte A170_u8Ant57WorkTimer;                              //天线57工作时间(20ms为单位)
        public byte A171_u8Ant58Enabled;                                //天线58使能标志
        public byte A172_u8Ant58Power;                                  //天线58功率 (具体值根据机型来变化)
        public byte A173_u8Ant58WorkTimer;                              //天线58工作时间(20ms为单位)
        public byte A174_u8Ant59Enabled;                                //天线59使能标志
        public byte A175_u8Ant59Power;                                  //天线59功率 (具体值根据机型来变化)
        public byte A176_u8Ant59WorkTimer;                              //天线59工作时间(20ms为单位)
        /// <summary>
        /// Antenna 60 starts at 3×59 = 177.
        /// </summary>
        public byte A177_u8Ant60Enabled;                                //天线60使能标志
        public byte A178_u8Ant60Power;                                  //天线60功率 (具体值根据机型来变化)
        public byte A179_u8Ant60WorkTimer;                              //天线60工作时间(20ms为单位)
        public byte A180_u8Ant61Enabled;                                //天线61使能标志
        public byte A181_u8Ant61Power;                                  //天线61功率 (具体值根据机型来变化)
        public byte A182_u8Ant61WorkTimer;                              //天线61工作时间(20ms为单位)
        public byte A183_u8Ant62Enabled;                                //天线62使能标志
        public byte A184_u8Ant62Power;                                  //天线62功率 (具体值根据机型来变化)
        public byte A185_u8Ant62WorkTimer;                              //天线62工作时间(20ms为单位)
        public byte A186_u8Ant63Enabled;                                //天线63使能标志
        public byte A187_u8Ant63Power;                                  //天线63功率 (具体值根据机型来变化)
        public byte A188_u8Ant63WorkTimer;                              //天线63工作时间(20ms为单位)
        /// <summary>
        /// Antenna 64, the last, takes 3×63 = 189 to 191, so the antenna bytes end just before 192.
        /// </summary>
        public byte A189_u8Ant64Enabled;                                //天线64使能标志
        public byte A190_u8Ant64Power;                                  //天线64功率 (具体值根据机型来变化)
        public byte A191_u8Ant64WorkTimer;                              //天线64工作时间(20ms为单位)
        /// <summary>
        /// Region and the two custom-frequency bytes carry the same labels as prefixes 48 to 50 in
        /// the 16-antenna class, shifted here to 192 to 194.
        /// </summary>
        public byte A192_btRegion;                                      //频段
        public byte A193_btFrequencyStart;                              //自定义频段起始频率 
        public byte A194_btFrequencyEnd;                                //自定义频段终止频率 
        /// <summary>
        /// Counts 1 ms steps, so the longest value is 255 ms.
        /// </summary>
        public byte A195_u8AntWorkTimerXms;                             //天线工作时间(1ms为单位)
        /// <summary>
        /// Four bytes at 196 to 199 bring the total to 200.
        /// </summary>
        public byte[] A196_u8Reserved = new byte[4];                    //保留
        /// <summary>
        /// Empty constructor; all 196 single-byte fields start at 0.
        /// </summary>
        public DevicesRfAnt64TParameter()
        {
        }
    }
}
