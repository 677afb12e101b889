using System;
using System.IO;
namespace DeltaEncode
{
	class Program
	{
		static void Main(string[] args)
		{
			byte current;
			// The first byte is written unchanged because it is diffed against zero.
			byte last = 0;
			if (args.Length > 0)
			{
				// Open the file.
				using (FileStream input = File.OpenRead(args[0]))
				{
					// Open an output file, replacing the extension with ".dta"
					// or appending it to the filename.
					string output;
					if (args.Length > 1)
						output = args[1];
					else
						output = Path.GetFileNameWithoutExtension(args[0]) + ".dta";
					Console.WriteLine(output);
					using (FileStream f = File.Create(output))
					{
						// The loop stops on position rather than on ReadByte returning -1; an
						// empty input gives an empty output.
						while (input.Position < input.Length)
						{
							current = (byte)input.ReadByte();
							// Subtraction wraps modulo 256, so 10 after 250 is written as 16.
							f.WriteByte((byte)(current - last));
							last = current;
						}
					}
				}
			}
			else
				Console.WriteLine("DeltaEncode <input filename> [<output filname>]");
		}
	}
}
