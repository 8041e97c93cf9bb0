/*
 * Converts one command-line value between hexadecimal, decimal and ASCII text, with the mode
 * picked by the first argument. Main checks the argument count, runs the matching conversion,
 * prints the result and ends the process through Exit with code 0. A wrong count or an unknown
 * mode goes to Usage, which ends the process with code 1.
 */
using System;
using System.Linq;

namespace hexconvetor
{
    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Usage();
                return 1;
            }
            if (args[0] == "hex2dec")
            {
                // Parses base 16 into a signed 64-bit value, so "FF" prints 255.
                Console.WriteLine(Convert.ToInt64(args[1], 16));
                // Exit ends the process, so no later mode check runs.
                Exit();
            }
            if (args[0] == "dec2hex")
            {
                // The "X" format gives uppercase digits without padding, so 255 prints "FF".
                Console.WriteLine(Convert.ToInt64(args[1]).ToString("X"));
                Exit();
            }
            if (args[0] == "hex2ascii") {
                byte[] bytes = HexToBytes(args[1]);
                // ASCII decoding turns bytes above 0x7F into "?".
                Console.WriteLine(System.Text.Encoding.ASCII.GetString(bytes));
                Exit();
            }
            if (args[0] ==  "ascii2hex")
            {
                // Each character's code becomes two uppercase hex digits, so "Hi" prints "4869".
                Console.WriteLine(string.Join(string.Empty, args[1].Select(c => ((int)c).ToString("X2"))));
                Exit();
            }
            Usage();
            return 1;
        }
        private static int Usage()
        {
            Console.WriteLine("hexconvetor by 酷安@示例作者 2024.2.6\n使用方法:\nhexconvetor.exe hex2dec hex数值\nhexconvetor.exe dec2hex 十进制数值\nhexconvetor.exe hex2ascii hex数值\nhexconvetor.exe ascii2hex ascii字符");
            Environment.Exit(1);
            return 1;
        }
        private static int Exit()
        {
            Environment.Exit(0);
            return 0;
        }
        private static byte[] HexToBytes(string hex) {
            // Only whole pairs are read, so odd-length input is refused.
            if (hex.Length % 2 != 0)
            {
                throw new FormatException("Hex input needs whole byte pairs.");
            }
            int length = hex.Length / 2;
            byte[] bytes = new byte[length];

            for (int i = 0; i < length; i++)
            {
                // Byte i comes from the pair at offset i*2, so "4869" yields 0x48 and 0x69.
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }

            return bytes;
        }
    }
}
