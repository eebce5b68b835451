using System;
using System.Windows.Forms;

namespace ImageFormer
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new FrontPage());
        }
    }
}
