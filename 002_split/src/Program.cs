/*
 * Splits the input file into consecutive parts of at most the given byte count, copied one byte at
 * a time. Parts are written to the current directory as name_0.par, name_1.par and so on.
 */
using System;
using System.IO;

namespace split
{
    class Program
    {
        static void Main(string[] args)
        {
            if (args.Length > 1)
            {
                using (FileStream file = File.OpenRead(args[0]))
                {
                    int n = 0;
                    while (file.Position < file.Length)
                    {
                        string trg = Path.GetFileNameWithoutExtension(args[0])+"_"+n+".par";
                        // Parsed on each pass: a non-numeric size throws, and zero or negative
                        // ends the loop before any part is created.
                        int size = Convert.ToInt32(args[1]);
                        int i = 0;
                        if (size <= 0)
                        {
                            break;
                        }

                        Console.WriteLine(trg);
                        using (FileStream part = File.Create(trg))
                        {
                            // Stops at size bytes or at the input's end, so a 10-byte file with
                            // size 4 gives parts of 4, 4 and 2 bytes.
                            while (i < size && file.Position < file.Length)
                            {
                                part.WriteByte((byte)file.ReadByte());
                                i++;
                            }
                            part.Close();
                        }
                        n++;
                    }
                }
            }
            else
            {
                Console.WriteLine("split <input filename> <size>");
            }
        }
    }
}
