/*
 * Tests the built DeltaEncode and split programs by running each as a separate dotnet process in a
 * temporary directory, then checking what it prints and the files it leaves there. Each test
 * writes its input as data.bin through Run, which also asserts a zero exit code, and reads result
 * files back with Read. Dispose removes the directory and everything in it.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

public class ProgramTests : IDisposable
{
    // A fresh working directory of a test's own, holding data.bin.
    readonly string dir = Directory.CreateTempSubdirectory().FullName;

    // Runs a built program in that directory, as a user does, and returns what it prints.
    string Run(string program, byte[] input, params string[] args)
    {
        File.WriteAllBytes(Path.Combine(dir, "data.bin"), input);
        var info = new ProcessStartInfo("dotnet") { WorkingDirectory = dir, RedirectStandardOutput = true };
        info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, program + ".dll"));
        foreach (string arg in args)
            info.ArgumentList.Add(arg);
        using Process process = Process.Start(info);
        // Reading all output before WaitForExit keeps a full output pipe from stalling the child
        // process.
        string output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        Assert.Equal(0, process.ExitCode);
        return output;
    }

    public void Dispose() => Directory.Delete(dir, true);

    byte[] Read(string name) => File.ReadAllBytes(Path.Combine(dir, name));

    [Fact]
    public void DeltaEncodeWritesWrappedDifferencesToDefaultName()
    {
        Assert.Equal("data.dta\n", Run("DeltaEncode", new byte[] { 0x01, 0x05, 0xFA, 0x0A }, "data.bin"));
        // The first byte is kept, and each later byte is its difference from the previous input
        // byte modulo 256, so 0x0A-0xFA wraps to 0x10.
        Assert.Equal(new byte[] { 0x01, 0x04, 0xF5, 0x10 }, Read("data.dta"));
    }

    [Fact]
    public void DeltaEncodeWritesToGivenName()
    {
        Assert.Equal("out.x\n", Run("DeltaEncode", new byte[] { 0x07, 0x03 }, "data.bin", "out.x"));
        // 0x03-0x07 is -4, which wraps to 0xFC.
        Assert.Equal(new byte[] { 0x07, 0xFC }, Read("out.x"));
    }

    [Fact]
    public void DeltaEncodeWithoutArgumentsPrintsUsage()
    {
        Assert.Equal("DeltaEncode <input filename> [<output filname>]\n", Run("DeltaEncode", new byte[0]));
    }

    [Fact]
    public void SplitCutsFileIntoPartsWithRemainderLast()
    {
        byte[] data = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };
        // Ten bytes at size 4 give parts of 4, 4 and 2 bytes, numbered from 0.
        Assert.Equal("data_0.par\ndata_1.par\ndata_2.par\n", Run("split", data, "data.bin", "4"));
        Assert.Equal(data[0..4], Read("data_0.par"));
        Assert.Equal(data[4..8], Read("data_1.par"));
        Assert.Equal(data[8..], Read("data_2.par"));
    }

    [Fact]
    public void SplitWithOneArgumentPrintsUsage()
    {
        Assert.Equal("split <input filename> <size>\n", Run("split", new byte[0], "data.bin"));
    }

    [Fact]
    public void SplitWithSizeZeroWritesNoPart()
    {
        Assert.Equal("", Run("split", new byte[] { 1, 2, 3 }, "data.bin", "0"));
        // Only data.bin remains, so no part file was created.
        Assert.Single(Directory.GetFiles(dir));
    }
}
