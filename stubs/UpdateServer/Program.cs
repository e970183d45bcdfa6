// Stand-in for the product's update server: a console program that serves the manifests of one folder.
using System;
using System.Threading;

namespace Stubs
{
    public static class Program
    {
        /// <summary>
        /// Arguments: the address to listen on (e.g. http://127.0.0.1:8731/) and the manifest folder.
        /// </summary>
        public static void Main(string[] args)
        {
            using (var server = new UpdateServer(args[0], args[1], Console.Out))
            {
                server.Start();
                Console.WriteLine("Update server stand-in listening on " + args[0]);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
