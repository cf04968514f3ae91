using System.Diagnostics;

namespace RedirectToConsole
{
    class Program
    {
        static void Main(string[] args)
        {
            // The session of this process is the one being moved; it identifies the caller's
            // session.
            int id = Process.GetCurrentProcess().SessionId;
            
            // Started without waiting, so the program exits regardless of whether tscon succeeds.
            Process.Start(new ProcessStartInfo { FileName = "tscon", 
                Arguments = id + " /dest:console"});
        }

    }
}
