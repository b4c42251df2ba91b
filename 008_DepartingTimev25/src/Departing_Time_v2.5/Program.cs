using System;
using System.Windows.Forms;

namespace DepartingTime
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイント（cfg.txtは現在のフォルダから読む）
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
