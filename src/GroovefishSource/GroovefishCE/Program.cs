/*
 * Starts the application by turning off Expect: 100-continue for HTTP requests, then running
 * MainForm's message loop.
 */
using System;
using System.Net;
using System.Windows.Forms;

namespace Groovefish
{
    static class Program
    {
        [MTAThread]
        static void Main()
        {
            ServicePointManager.Expect100Continue = false;
            Application.Run(new MainForm());
        }
    }
}
