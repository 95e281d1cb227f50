/*
 * Starts the program: it loads the global settings and lets a first argument replace the
 * remembered plan file name. It then runs the pattern overview on the plan it read, or says which
 * file failed to read.
 */
using System;
using System.Windows.Forms;

namespace CutGuide
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// 引数があればそのファイル名、無ければ前回のファイル名（gloval.par の FILENAME）を Data フォルダから開く。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Setting envSet = new Setting();
            envSet.GlobalRead();
            if (args.Length > 0)
            {
                envSet.FileName = args[0];
            }
            CutData cd = new CutData();
            if (envSet.FileRead(envSet.FileName, ref cd))
            {
                FormPatterns f = new FormPatterns(envSet);
                f.Cd = cd;
                Application.Run(f);
            }
            else
            {
                FormNgMessage f = new FormNgMessage();
                f.Msg = "ファイルを読み込めませんでした。\n" + envSet.FileName;
                f.ShowDialog();
            }
            // Runs on both paths after the forms close, so the file name and anything the forms
            // changed are saved.
            envSet.GlobalWrite();
        }
    }
}
