// Stand-in for the device (the time switch the program writes to), which these machines lack.
// It opens the far end of a pty pair that socat makes and speaks the program's reports
// (FormDeviceCommunication): 65 bytes, byte 0 zero, byte 1 a number. It answers the status query
// (number 0) with number 0, the level in byte 2 and the battery state in byte 3 (nonzero: low),
// both given on its command line; it keeps every other packet it receives under its number,
// prints it in hex on a line of its own, and acknowledges it with a report of that number.
// Usage: mono DeviceStandIn.exe <pty path> <level> <battery state>
using System;
using System.Collections.Generic;
using System.IO;

static class DeviceStandIn
{
    static int Main(string[] args)
    {
        byte level = byte.Parse(args[1]);
        byte battery = byte.Parse(args[2]);
        Dictionary<byte, byte[]> received = new Dictionary<byte, byte[]>();
        FileStream input = new FileStream(args[0], FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
        FileStream output = new FileStream(args[0], FileMode.Open, FileAccess.Write, FileShare.ReadWrite);
        while (true)
        {
            byte[] report = new byte[65];
            for (int got = 0; got < 65; )
            {
                int n = input.Read(report, got, 65 - got);
                if (n == 0)
                    return 0;
                got += n;
            }
            byte[] answer = new byte[65];
            answer[1] = report[1];
            if (report[1] == 0)
            {
                answer[2] = level;
                answer[3] = battery;
            }
            else
            {
                received[report[1]] = report;
                Console.WriteLine(BitConverter.ToString(received[report[1]]));
                Console.Out.Flush();
            }
            output.Write(answer, 0, 65);
            output.Flush();
        }
    }
}
