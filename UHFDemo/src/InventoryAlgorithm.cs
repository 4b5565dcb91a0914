/*
 * Holds inventory algorithm settings as eight bytes: Q value, fixed or dynamic choice, two
 * parameter bytes, a query rate code, a loop count and two reserved bytes.
 */
namespace UHFDemo
{
    class InventoryAlgorithm
    {
        public byte Query;                                           // <0～15>  
        public byte AlgorithmSelect;                                 // <0:固定; 1:动态>
        public byte AlgorithmParameterL;                             // 算法参数L.
        public byte AlgorithmParameterH;                             // 算法参数H.
        public byte QueryCount;                                      // <0:正常; 1:DR; 2:1/3DR; 3:6.25% ; 4:12.5DR;>
        public byte ABTum;                                           // 循环盘存次数<0~255>
        public byte[] u8Reserved = new byte[2];                      // 保留
    }
}
