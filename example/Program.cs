/*
 * Command-line demo that parses hex arguments into bytes and passes them to the checksum,
 * value-formatting or log routine of Methods, then prints the result; the first argument picks the
 * routine.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace GALDATIA
{
    //示例：代替主程序调用 Methods 的三项功能
    class Program
    {
        static byte[] Hex(string[] args, int skip)
        {
            // Every argument must be a hex byte such as 0A; anything else makes Convert.ToByte
            // throw.
            return args.Skip(skip).Select(s => Convert.ToByte(s, 16)).ToArray();
        }

        static void Main(string[] args)
        {
            switch (args.FirstOrDefault())
            {
                case "crc":
                    byte[] data = Hex(args, 1);
                    // Two spare bytes at the end receive the checksum, so "crc 01 03 00 00 00 0A"
                    // prints those bytes followed by C5 CD.
                    byte[] frame = new byte[data.Length + 2];
                    data.CopyTo(frame, 0);
                    Methods.MakeCRC(frame, 0, data.Length);
                    Console.WriteLine(string.Join(" ", frame.Select(b => b.ToString("X2"))));
                    break;
                case "value":
                    byte[] buf = Hex(args, 2);
                    // args[1] is the decimal-place count, so "value 2 04 D2" prints 12.34.
                    Console.WriteLine(Methods.GetDataXStr(buf, 0, buf.Length, int.Parse(args[1])));
                    break;
                case "log":
                    ToolStripComboBox box = new ToolStripComboBox();
                    foreach (string word in args.Skip(1))
                    {
                        Methods.TigText(box, word);
                    }
                    foreach (object item in box.Items)
                    {
                        Console.WriteLine(item);
                    }
                    Console.WriteLine(box.Text);
                    break;
                default:
                    Console.WriteLine("crc HEX... | value DOT HEX... | log WORD...");
                    break;
            }
        }
    }
}
