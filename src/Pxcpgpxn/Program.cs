using System;
using System.Windows.Forms;

namespace Pxcpgpxn
{
    /// <summary>
    /// Início do gerador de classes
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Abre a janela principal na base indicada no primeiro argumento, ou na base padrão
        /// </summary>
        /// <param name="args">Caminho da base de dados</param>
        [STAThread]
        static void Main(string[] args)
        {
            Application.Run(new Pxcwgpxn(args.Length > 0 ? args[0] : @"C:\soft\pxc\data\Pxcz01da.mdb"));
        }
    }
}
