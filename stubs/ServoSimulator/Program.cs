// Stands in for the servos (and later the robot board) on the wire. It connects to the named
// pipe "DevelopPipe" that the serial manager opens for the virtual port NULL0, reads the bytes the
// programs write to NULL0 (frames: 2-byte big-endian length + bytes) and writes back the replies
// of a ServoBus in the same framing.
//   ServoSimulator.exe [--baud N] [--model HEX] [--version HEX] [id ...]     (default: 115200 baud, IDs 1 2 3;
//   --model/--version: see Bootloader.cs)
//   ServoSimulator.exe --board [id ...]   plays the robot board instead (RobotBoard.cs), its servos'
//   IDs stream << 4 | order, decimal or 0x.. (default 0x11 0x12 0x13 0x21 0x22 0x23)
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Threading;

namespace ServoSimulator
{
    public static class Program
    {
        private const string PipeName = "DevelopPipe";

        /// <summary>The bauds of baud index 1-8.</summary>
        private static readonly int[] Bauds = { 9600, 19200, 38400, 57600, 115200, 250000, 500000, 1000000 };

        public static int Main(string[] args)
        {
            int baud = 115200;
            bool isBoard = false;
            List<byte> ids = new List<byte>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--baud" && i + 1 < args.Length)
                {
                    baud = int.Parse(args[++i]);
                }
                else if (Bootloader.TakeArg(args, ref i))
                {
                }
                else if (args[i] == "--board")
                {
                    isBoard = true;
                }
                else
                {
                    ids.Add(Convert.ToByte(args[i], args[i].StartsWith("0x") ? 16 : 10));
                }
            }
            if (Array.IndexOf(Bauds, baud) < 0)
            {
                Console.Error.WriteLine("baud must be one of " + string.Join(", ", Bauds));
                return 1;
            }
            if (ids.Count == 0)
            {
                ids.AddRange(isBoard ? new byte[] { 0x11, 0x12, 0x13, 0x21, 0x22, 0x23 } : new byte[] { 1, 2, 3 });
            }
            ServoBus bus = new ServoBus(ids, (byte)(Array.IndexOf(Bauds, baud) + 1));
            Bootloader.Apply(bus);
            RobotBoard board = isBoard ? new RobotBoard(ids) : null;
            Console.WriteLine("Servos {0} at {1} baud; waiting for pipe {2} (open NULL0 in the serial manager)",
                string.Join(" ", ids), baud, PipeName);

            while (true)
            {
                using (NamedPipeClientStream pipe = new NamedPipeClientStream(".", PipeName, PipeDirection.InOut))
                {
                    try
                    {
                        pipe.Connect(1000);
                    }
                    catch (Exception ex) when (ex is TimeoutException || ex is IOException)
                    {
                        Thread.Sleep(500);
                        continue;
                    }
                    Console.WriteLine("Connected");
                    try
                    {
                        Serve(pipe, bus, board);
                    }
                    catch (IOException)
                    {
                    }
                    Console.WriteLine("Disconnected");
                }
            }
        }

        /// <summary>Answers each frame from the pipe until it closes.</summary>
        private static void Serve(Stream pipe, ServoBus bus, RobotBoard board)
        {
            // The robot board also reports its released servos unasked, twice a second.
            using (Timer reports = board == null ? null : new Timer(_ => Send(pipe, board.Report()), null, 500, 500))
            {
                byte[] header = new byte[2];
                while (ReadFully(pipe, header))
                {
                    byte[] data = new byte[header[0] << 8 | header[1]];
                    if (!ReadFully(pipe, data))
                    {
                        return;
                    }
                    byte[] reply = board != null ? board.Receive(data) : bus.Receive(data);
                    Console.WriteLine("rx {0}{1}", Hex(data), reply.Length > 0 ? Environment.NewLine + "tx " + Hex(reply) : "");
                    Send(pipe, reply);
                }
            }
        }

        private static void Send(Stream pipe, byte[] reply)
        {
            if (reply.Length == 0)
            {
                return;
            }
            // One write per frame, so the reader gets the length and the bytes together.
            byte[] frame = new byte[] { (byte)(reply.Length >> 8), (byte)reply.Length }.Concat(reply).ToArray();
            lock (pipe)
            {
                try
                {
                    pipe.Write(frame, 0, frame.Length);
                    pipe.Flush();
                }
                catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException)
                {
                    // The pipe closed; the read loop ends on it.
                }
            }
        }

        private static bool ReadFully(Stream stream, byte[] buffer)
        {
            for (int read = 0, n; read < buffer.Length; read += n)
            {
                n = stream.Read(buffer, read, buffer.Length - read);
                if (n <= 0)
                {
                    return false;
                }
            }
            return true;
        }

        private static string Hex(byte[] data)
        {
            return BitConverter.ToString(data).Replace('-', ' ');
        }
    }
}
