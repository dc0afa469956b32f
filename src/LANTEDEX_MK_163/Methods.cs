/*
 * Static helpers for a Windows Forms program. One keeps a rolling, numbered debug log in a toolbar
 * combo box. One appends a Modbus RTU CRC-16 after a byte range. One turns big-endian bytes into a
 * scaled decimal string. Only the debug counter is shared state.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace GALDATIA
{
    class Methods
    {
        //记录调试信息序号
        public static int TigNumber = 0;
        //设置调试信息
        public static void TigText(ToolStripComboBox tscbx, string str)
        {
            // Once 20 or more entries exist, the oldest entry (index 0) is dropped. The items are
            // copied out, the list is cleared, and they are re-added from index 1.
            if (20 <= tscbx.Items.Count)
            {
                int n = tscbx.Items.Count;
                string[] strItem = new string[102];
                for (int i = 0; i < n; i++)
                {
                    strItem[i] = tscbx.Items[i].ToString();
                }
                tscbx.Items.Clear();
                for (int i = 1; i < n; i++)
                {
                    tscbx.Items.Add(strItem[i]);
                }
            }
            // The static counter is never reset, so each message gets an increasing prefix; the
            // third message becomes "3,text".
            TigNumber++;
            str = TigNumber.ToString() + "," + str;
            tscbx.Items.Add(str);
            tscbx.Text = str;
        }
        

        /// <summary>
        /// buf的offset之前为地址码+功能码，(offset ~ n)为数据。进行后面按Modbus RTU数检验类型计算、添加校验码
        /// </summary>
        /// <param name="buf">添加CRC码的buf，CRC码添加后，差1位
        /// <param name="offset">数据域偏移值
        /// <param name="n">数据域(offset ~ n)结束</param>
        public static void MakeCRC(byte[] buf, int offset, int n)
        {
            int i = offset;
            // The CRC starts at 0xFFFF. For each bit it shifts right and XORs with 0xA001 when the
            // bit shifted out was 1.
            ushort uiCrc = 0xffff;
            for (; i < n; i++)
            {
                uiCrc ^= buf[i];
                for (int j = 0; j < 8; j++)
                {
                    byte ucB = Convert.ToByte(uiCrc & 0x01);
                    uiCrc = Convert.ToUInt16(uiCrc >> 1 & 0x7fff);
                    if (ucB == 1)
                    {
                        uiCrc = Convert.ToUInt16(uiCrc ^ 0xa001);
                    }
                }
            }
            // The CRC is written low byte first at buf[n] and buf[n+1], so buf needs at least n+2
            // bytes. Bytes before offset are not included in the CRC.
            buf[i] = Convert.ToByte(uiCrc % 256);
            buf[i + 1] = Convert.ToByte(uiCrc / 256);
        }
        /// <summary>
        /// 合成数据
        /// 根据数据位数解析buf中指定偏移处的数据
        /// </summary>
        /// <param name="buf">数据存储buf</param>
        /// <param name="offset">buf中指定偏移位置</param>
        /// <param name="len">数据字节数</param>
        /// <param name="dot">数据中小数点显示</param>
        public static string GetDataXStr(byte[] buf, int offset, int len, int dot)
        {
            float fData = 0;
            // Bytes combine big-endian, so {0x01,0x02} gives 1*256+2 = 258.
            for (int i = 0; i < len; i++)
            {
                fData = fData * 256 + buf[offset + i];
            }
            // dot picks the divisor and decimal places, so 258 with dot 2 gives "2.58". Case 5
            // divides by 3200, and case 6 divides by 10000 but shows three places.
            switch (dot)
            {
                case 0:
                    return fData.ToString("#0");
                case 1:
                    fData = fData / 10f;
                    return fData.ToString("#0.0");
                case 2:
                    fData = fData / 100f;
                    return fData.ToString("#0.00");
                case 3:
                    fData = fData / 1000f;
                    return fData.ToString("#0.000");
                case 4:
                    fData = fData / 10000f;
                    return fData.ToString("#0.0000");
                case 5:
                    fData = fData / 3200f;
                    return fData.ToString("#0.00");
                case 6:
                    fData = fData / 10000f;
                    return fData.ToString("#0.000");
                default:
                    return fData.ToString("#0");
            }
        }       

        
    }
}
