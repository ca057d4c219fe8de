// Stand-in for regasm.exe, the .NET Framework's COM registration tool, which Mono lacks (there is no COM
// here). UninstallAction (035) starts it from the runtime folder as "regasm.exe /codebase <dll>"; it records
// the registration as the line "RegAsm /codebase <dll>" on standard error. 035's project compiles it (mcs)
// into Mono's runtime folder where no regasm.exe is there.
class RegAsm
{
    static void Main(string[] a_args)
    {
        System.Console.Error.WriteLine("RegAsm " + string.Join(" ", a_args));
    }
}
