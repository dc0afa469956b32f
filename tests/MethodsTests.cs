/*
 * Tests pin three behaviours of Methods: numbered log entries capped at twenty, where the checksum
 * bytes are written, and decimal-point formatting of big-endian values.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace GALDATIA
{
    public class MethodsTests
    {
        [Fact]
        public void TigTextKeepsLastTwentyNumberedLines()
        {
            // The counter is static, so it is reset to make numbering start at 1 whatever ran
            // before.
            Methods.TigNumber = 0;
            ToolStripComboBox box = new ToolStripComboBox();
            for (int i = 1; i <= 25; i++)
            {
                Methods.TigText(box, "m" + i);
            }
            Assert.Equal(20, box.Items.Count);
            // Of 25 entries the oldest five are dropped, leaving m6 first.
            Assert.Equal("6,m6", box.Items[0]);
            Assert.Equal("25,m25", box.Items[19]);
            Assert.Equal("25,m25", box.Text);
        }

        [Fact]
        public void MakeCRCAppendsLowByteFirst()
        {
            byte[] frame = { 0x01, 0x03, 0x00, 0x00, 0x00, 0x0A, 0, 0 };
            Methods.MakeCRC(frame, 0, 6);
            Assert.Equal(new byte[] { 0xC5, 0xCD }, frame.Skip(6));
            //offset 之前的字节不参与计算
            byte[] buf = { 0xFF, 0x01, 0x03, 0x00, 0x00, 0x00, 0x0A, 0, 0 };
            // Offset 1 excludes the leading FF and the checksum lands at index 7, giving the same
            // bytes as the first frame.
            Methods.MakeCRC(buf, 1, 7);
            Assert.Equal(new byte[] { 0xC5, 0xCD }, buf.Skip(7));
        }

        [Theory]
        [InlineData(0, "1234")]
        [InlineData(1, "123.4")]
        [InlineData(2, "12.34")]
        [InlineData(3, "1.234")]
        [InlineData(4, "0.1234")]
        [InlineData(5, "0.39")]
        [InlineData(6, "0.123")]
        [InlineData(9, "1234")]
        public void GetDataXStrShowsDot(int dot, string expected)
        {
            Assert.Equal(expected, Methods.GetDataXStr(new byte[] { 0x04, 0xD2 }, 0, 2, dot));
        }

        [Fact]
        public void GetDataXStrReadsHighByteFirstInsideBuffer()
        {
            byte[] buf = { 0xAA, 0x01, 0x00, 0x02, 0xBB };
            // Bytes 01 00 02 from index 1 read as 0x010002 = 65538; AA and BB lie outside the
            // range.
            Assert.Equal("65538", Methods.GetDataXStr(buf, 1, 3, 0));
        }
    }
}
