// Runs a test in a process of its own, started from the test assembly's entry point (Main) with the test's class and
// method, on the shipped streaming assets that the tests' build writes (StreamingAssets.targets). For the jobs on the
// shipped game data: the program fills its game-data singletons once, and the other tests fill them with tables of their own.
using System;
using System.Diagnostics;
using System.Reflection;
using Xunit;

static class OwnProcess
{
    const string Variable = "GAME_TESTS_OWN_PROCESS";

    /// <summary>In the test run: runs the test <paramref name="test"/> (Class.Method) in its own process, fails with
    /// that process's output unless it passes, and returns false. In that process: returns true, and the test goes on.</summary>
    public static bool Inside(string test)
    {
        if (Environment.GetEnvironmentVariable(Variable) == test) return true;
        var info = new ProcessStartInfo("dotnet", "exec \"" + typeof(OwnProcess).Assembly.Location + "\" " + test)
            { RedirectStandardOutput = true, RedirectStandardError = true };
        info.Environment[Variable] = test;
        info.Environment["UNITY_STREAMING_ASSETS"] = AppContext.BaseDirectory + "StreamingAssets";
        using (var process = Process.Start(info))
        {
            var output = process.StandardOutput.ReadToEndAsync();
            var error = process.StandardError.ReadToEndAsync();
            bool ended = process.WaitForExit(60000);
            if (!ended) process.Kill(true);
            Assert.True(ended && process.ExitCode == 0, output.Result + error.Result);
        }
        return false;
    }

    static int Main(string[] args)
    {
        string[] name = args[0].Split('.');
        Type type = typeof(OwnProcess).Assembly.GetType(name[0]);
        try
        {
            type.GetMethod(name[1]).Invoke(Activator.CreateInstance(type), null);
            Environment.Exit(0);   // threads the game started do not hold the process
        }
        catch (TargetInvocationException e)
        {
            Console.Error.WriteLine(e.InnerException);
        }
        Environment.Exit(1);
        return 1;
    }
}
