// Console host of the ECU stand-in: runs an XCP slave on 127.0.0.1 beside the program.
using System;
using System.Globalization;
using System.IO;

namespace EcuStandIn
{
    public static class Program
    {
        /// <summary>
        /// Usage: EcuStandIn [--port N] [--base 0xADDRESS] [--image FILE | --size BYTES] [--msb-first]
        /// </summary>
        public static int Main(string[] args)
        {
            int port = 5555;
            uint baseAddress = 0x80000000;
            byte[] image = null;
            int size = 0x10000;
            bool msbFirst = false;
            for (int i = 0; i < args.Length; i++)
            {
                string value = i + 1 < args.Length ? args[i + 1] : null;
                switch (args[i])
                {
                    case "--port":
                        port = int.Parse(value, CultureInfo.InvariantCulture);
                        i++;
                        break;
                    case "--base":
                        baseAddress = value.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                            ? uint.Parse(value.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture)
                            : uint.Parse(value, CultureInfo.InvariantCulture);
                        i++;
                        break;
                    case "--image":
                        image = File.ReadAllBytes(value);
                        i++;
                        break;
                    case "--size":
                        size = int.Parse(value, CultureInfo.InvariantCulture);
                        i++;
                        break;
                    case "--msb-first":
                        msbFirst = true;
                        break;
                    default:
                        Console.Error.WriteLine("Usage: EcuStandIn [--port N] [--base 0xADDRESS] [--image FILE | --size BYTES] [--msb-first]");
                        return 2;
                }
            }
            using (EcuStandIn ecu = new EcuStandIn(baseAddress, image ?? new byte[size]) { MsbFirst = msbFirst })
            {
                ecu.Start(port);
                Console.WriteLine("ECU stand-in: XCP on UDP and TCP at 127.0.0.1:" + ecu.Port + ", memory 0x" + baseAddress.ToString("X8") + " (" + (image?.Length ?? size) + " bytes). Enter ends it.");
                Console.ReadLine();
            }
            return 0;
        }
    }
}
